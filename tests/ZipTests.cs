/*
 * Tests Zip.CreateZip by building a temporary folder with one file at the top and one in a
 * subfolder, zipping it, and reading the archive back with SharpZipLib. A second test shows that a
 * missing source folder raises DirectoryNotFoundException.
 */
using System;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using PrireNor.PM.Util;
using Xunit;

namespace PrireNor.PM.Tests
{
    public class ZipTests
    {
        [Fact]
        public void CreateZipHoldsTheFolderWithItsSubfolders()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(folder, "sub"));
            File.WriteAllText(Path.Combine(folder, "top.txt"), "top");
            File.WriteAllText(Path.Combine(folder, "sub", "inner.txt"), "inner");
            // The zip path lies beside the folder, outside it.
            string zipFile = folder + ".zip";

            new Zip().CreateZip(folder, zipFile);

            using (ZipFile zip = new ZipFile(zipFile))
            {
                // Entry names are relative to the folder and use forward slashes, and directory
                // entries are filtered out. Ordinal ordering puts sub/inner.txt before top.txt
                // because s sorts before t.
                Assert.Equal(new[] { "sub/inner.txt", "top.txt" }, zip.Cast<ZipEntry>().Where(e => e.IsFile).Select(e => e.Name).OrderBy(n => n, StringComparer.Ordinal));
                // Reading the nested file back shows that its content, not just its name, was
                // stored.
                using (StreamReader reader = new StreamReader(zip.GetInputStream(zip.GetEntry("sub/inner.txt"))))
                {
                    Assert.Equal("inner", reader.ReadToEnd());
                }
            }
        }

        [Fact]
        public void CreateZipOfAMissingFolderThrows()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

            Assert.Throws<DirectoryNotFoundException>(() => new Zip().CreateZip(folder, folder + ".zip"));
        }
    }
}
