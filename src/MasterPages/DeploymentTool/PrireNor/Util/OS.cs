/*
 * Static helpers for checking the Windows version and process bitness, finding whether a suitable
 * studio install is registered under HKLM, and opening a URL. Version checks read the major and
 * minor numbers of Environment.OSVersion. Bitness comes from the pointer size of the current
 * process, so a 32-bit process on 64-bit Windows reports x32. Both install checks apply one rule:
 * the registry key must hold Path and Version, the version must be newer than a fixed minimum, and
 * the studio executable must exist under Path.
 */
using System;
using System.IO;
using System.Diagnostics;
using Microsoft.Win32;

namespace PrireNor.PM.Util
{
    public class OS
    {
        public static bool IsVistaOrGreater()
        {
            // Any major version of 6 or above passes; for example, 6.0 gives true and 5.1 gives
            // false.
            if (Environment.OSVersion.Version.Major >= 6)
            {
                return true;
            }

            return false;
        }

        public static bool IsSevenOrGreater()
        {
            // Major 6 needs a minor of 1 or more, and any higher major passes; for example, 6.0
            // gives false while 6.1 and 10.0 give true.
            if ((Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor >= 1) || Environment.OSVersion.Version.Major > 6)
            {
                return true;
            }

            return false;
        }

        public static bool IsVistaOrGreaterX64()
        {
            if (IsVistaOrGreater() && IsX64())
            {
                return true;
            }

            return false;
        }

        public static bool IsSevenOrGreaterX64()
        {
            if (IsSevenOrGreater() && IsX64())
            {
                return true;
            }

            return false;
        }

        public static bool IsX64()
        {
            // This reflects the process, not the OS: 8-byte pointers mean a 64-bit process.
            if (IntPtr.Size == 8)
            {
                return true;
            }

            return false;
        }

        public static bool IsX32()
        {
            if (IntPtr.Size == 4)
            {
                return true;
            }

            return false;
        }

        public static bool IsPrireNorXpressInstalled()
        {
            RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\PrireNor\PrireNor Xpress");

            if (key != null)
            {
                string path = key.GetValue("Path") as string;
                string version = key.GetValue("Version") as string;

                if (path != null && version != null)
                {
                    // new Version throws on a string it cannot parse, so a malformed registry
                    // Version surfaces as an exception to the caller.
                    Version installedVersion = new Version(version);

                    // The comparison is strict, so a version equal to the minimum returns false,
                    // while 9.1.0.1039 passes.
                    if (installedVersion.CompareTo(new Version("9.1.0.1038")) > 0)
                    {
                        string exeFileName = Path.Combine(path, @"Studio\PrireNorStudio.exe");

                        if (File.Exists(exeFileName))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Runs the same checks as the overload above but reports its findings through the ref
        /// arguments. path and version are overwritten whenever the key exists, even when the
        /// result is false, and exeFileName is set only once the version passes. projectPath is not
        /// read.
        /// </summary>
        public static bool IsPrireNorXpressInstalled(string projectPath, ref string exeFileName, ref string path, ref string version)
        {
            RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\PrireNor\PrireNor Xpress");

            if (key != null)
            {
                path = key.GetValue("Path") as string;
                version = key.GetValue("Version") as string;

                if (path != null && version != null)
                {
                    Version installedVersion = new Version(version);

                    if (installedVersion.CompareTo(new Version("9.1.0.1038")) > 0)
                    {
                        exeFileName = Path.Combine(path, @"Studio\PrireNorStudio.exe");

                        if (File.Exists(exeFileName))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Any exception from starting the process is caught and ignored, so the caller gets no
        /// signal that the open failed.
        /// </summary>
        public static void OpenUrl(string url)
        {
            try
            {
                Process process = new Process();
                process.StartInfo.FileName = url;
                process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                process.Start();
            }
            catch
            {
            }
        }
    }
}
