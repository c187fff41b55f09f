/*
 * Prints every version a download channel offers, then downloads and runs the installer of the
 * last one listed.
 */
using System;
using System.Linq;

namespace DrabeRel
{
    static class Program
    {
        static void Main(string[] args)
        {
            // With no command-line argument, args[0] throws.
            var channel = new EvralinDownloadChannel(args[0]);
            var links = channel.GetAvailableVersions();
            foreach (var link in links)
            {
                Console.WriteLine(link.Version);
            }
            // Last throws if the channel lists no versions.
            channel.DownloadAndRunInstaller(links.Last());
        }
    }
}
