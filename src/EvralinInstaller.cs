/*
 * Reads an HTML index page for installer links, parses a three-part version out of each link, and
 * can download a chosen installer to the temp folder and start it. GetAvailableVersions sorts its
 * result oldest first, so its last element is the newest; DownloadAndRunInstaller takes one of
 * those links.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Net;

namespace DrabeRel
{
    class EvralinDownloadChannel
    {
        private readonly string _channelUrl;

        public EvralinDownloadChannel(string channelUrl)
        {
            _channelUrl = channelUrl;
        }

        public VersionedDownloadLink[] GetAvailableVersions()
        {
            using (var client = new WebClient())
            {
                var indexPageContent = client.DownloadString(_channelUrl);

                // A link matches only if "%20" and a dotted three-number version follow
                // "Evralin%20Setup" and it ends in a digit then ".exe". For example,
                // "Evralin%20Setup%201.2.3.exe" yields Version 1.2.3. Relative links resolve
                // against the channel URL.
                return Regex.Matches(indexPageContent, "href=\"(?<link>Evralin%20Setup(?=[^\\\"]*%20\\d+\\.\\d+\\.\\d+)[^\\\"]+\\d+\\.exe)\"")
                    .OfType<Match>()
                    .Select(m => m.Groups["link"].ToString())
                    .Select(link => new VersionedDownloadLink()
                    {
                        Url = new Uri(new Uri(_channelUrl), link),
                        Version = new Version(Regex.Match(link, "%20(?<version>\\d+\\.\\d+\\.\\d+)").Groups["version"].Value),
                    })
                    .OrderBy(link => link.Version)
                    .ToArray();
            }
        }

        public void DownloadAndRunInstaller(VersionedDownloadLink link)
        {
            var fileName = link.Url.Segments.Last();
            // The file keeps the URL's last segment as its name, so a newer download with the same
            // name overwrites the old file.
            var filePath = Environment.ExpandEnvironmentVariables( "%temp%" ) + "\\" + fileName;
            using (var client = new WebClient())
            {
                client.DownloadFile(link.Url.AbsoluteUri, filePath);
            }
            // The process starts only after DownloadFile has returned, so the file is fully
            // written before it runs.
            Process.Start(filePath);

        }
    }

    public class VersionedDownloadLink
    {
        public Uri Url { get; set; }

        public Version Version { get; set; }
    }
}
