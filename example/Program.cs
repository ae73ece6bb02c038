/*
 * Command-line example that prints the operating-system checks and reports whether PrireNor Xpress
 * is found, using the folder argument. It then zips the folder into the zip-file argument and, if
 * a third argument is given, opens it with OS.OpenUrl. A zip failure is caught and passed to a
 * console-styled LogManager rather than ending the program, so the URL step still runs.
 */
using System;
using System.Globalization;
using PrireNor.PM.Util;

namespace PrireNor.PM.Example
{
    class Program
    {
        static void Main(string[] args)
        {
            // The folder and zip path are required and the URL is optional, so two arguments are
            // enough.
            if (args.Length < 2)
            {
                Console.WriteLine("Usage: Example.exe FOLDER ZIPFILE [URL]");
                return;
            }

            Console.WriteLine("IsVistaOrGreater: {0} IsSevenOrGreater: {1} IsVistaOrGreaterX64: {2} IsSevenOrGreaterX64: {3} IsX64: {4} IsX32: {5}",
                OS.IsVistaOrGreater(), OS.IsSevenOrGreater(), OS.IsVistaOrGreaterX64(), OS.IsSevenOrGreaterX64(), OS.IsX64(), OS.IsX32());

            // All three start as null and are passed by ref so the install check can fill them.
            string exeFileName = null, path = null, version = null;
            bool installed = OS.IsPrireNorXpressInstalled(args[0], ref exeFileName, ref path, ref version);
            Console.WriteLine("PrireNor Xpress installed: {0} Exe: {1} Path: {2} Version: {3}", installed, exeFileName, path, version);

            try
            {
                new Zip().CreateZip(args[0], args[1]);
                Console.WriteLine("Zipped {0} into {1}", args[0], args[1]);
            }
            catch (Exception ex)
            {
                LogManager log = new LogManager();
                log.Color = "Default";
                log.Culture = CultureInfo.CurrentCulture.Name;
                log.Mode = "Deployment";
                log.Style = "Console";
                log.LogException(ex);
            }

            if (args.Length > 2)
            {
                OS.OpenUrl(args[2]);
            }
        }
    }
}
