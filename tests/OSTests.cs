/*
 * Tests the OS helpers against the running machine and a staged install. The version and bitness
 * checks are compared with Environment.OSVersion and Environment.Is64BitProcess, so they hold on
 * any machine. The install test writes a temporary folder, an executable and a key under
 * HKEY_LOCAL_MACHINE. It then lowers the version value and deletes the file to show that each
 * change makes the check fail. The URL test starts the program at stubs/browser and waits for the
 * file named by BROWSER_LOG to begin with browser:.
 */
using System;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using PrireNor.PM.Util;
using Xunit;

namespace PrireNor.PM.Tests
{
    public class OSTests
    {
        [Fact]
        public void ChecksAgreeWithTheRunningMachine()
        {
            Version version = Environment.OSVersion.Version;
            bool x64 = Environment.Is64BitProcess;

            Assert.Equal(version.Major >= 6, OS.IsVistaOrGreater());
            // Major version 6 is the bound for the Vista checks and version 6.1 for the Seven
            // checks; the X64 variants also require a 64-bit process.
            Assert.Equal(version >= new Version(6, 1), OS.IsSevenOrGreater());
            Assert.Equal(version.Major >= 6 && x64, OS.IsVistaOrGreaterX64());
            Assert.Equal(version >= new Version(6, 1) && x64, OS.IsSevenOrGreaterX64());
            Assert.Equal(x64, OS.IsX64());
            Assert.Equal(!x64, OS.IsX32());
        }

        [Fact]
        public void PrireNorXpressIsFoundThroughTheRegistry()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(path);
            string exe = Path.Combine(path, @"Studio\PrireNorStudio.exe");
            File.WriteAllText(exe, "");
            // The check reads Path and Version from this key and is expected to find the
            // executable at Studio\PrireNorStudio.exe under Path.
            RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\PrireNor\PrireNor Xpress");
            key.SetValue("Path", path);
            key.SetValue("Version", "9.1.0.1039");
            string exeFileName = null, foundPath = null, foundVersion = null;

            Assert.True(OS.IsPrireNorXpressInstalled());
            // An empty folder argument still finds the install through the registry, and the ref
            // strings receive the executable, folder and version.
            Assert.True(OS.IsPrireNorXpressInstalled("", ref exeFileName, ref foundPath, ref foundVersion));
            Assert.Equal(new[] { exe, path, "9.1.0.1039" }, new[] { exeFileName, foundPath, foundVersion });

            // A lower version, 9.1.0.1038, is expected to make the check fail.
            key.SetValue("Version", "9.1.0.1038");
            Assert.False(OS.IsPrireNorXpressInstalled());

            key.SetValue("Version", "9.1.0.1039");
            // With the version restored, removing the executable alone must also make the check
            // fail.
            File.Delete(exe);
            Assert.False(OS.IsPrireNorXpressInstalled("", ref exeFileName, ref foundPath, ref foundVersion));
        }

        [Fact]
        public void OpenUrlStartsTheGivenProgramAndSwallowsErrors()
        {
            string log = Path.GetTempFileName();
            Environment.SetEnvironmentVariable("BROWSER_LOG", log);

            // The path climbs four folders above the test output folder.
            OS.OpenUrl(Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/browser")));
            // An empty target must not throw.
            OS.OpenUrl("");

            // The started program runs separately, so the log is polled up to 100 times every 100
            // ms, about ten seconds, until it is non-empty.
            for (int i = 0; i < 100 && new FileInfo(log).Length == 0; i++)
            {
                Thread.Sleep(100);
            }
            Assert.StartsWith("browser:", File.ReadAllText(log));
        }
    }
}
