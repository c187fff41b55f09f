// Stand-in for an Evralin setup that a channel serves: it only says that it ran.
using System;

namespace EvralinSetup
{
    static class Program
    {
        static void Main()
        {
            Console.WriteLine("Evralin setup stand-in ran from " + Environment.GetCommandLineArgs()[0]);
        }
    }
}
