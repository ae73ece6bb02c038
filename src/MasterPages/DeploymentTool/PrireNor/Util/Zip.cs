/*
 * Packs every file under a directory, recursively, into a new zip at the given path using
 * SharpZipLib's FastZip, replacing any existing file.
 */
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace PrireNor.PM.Util
{
    public class Zip
    {
        public Zip()
        {
        }

        public void CreateZip(string filesPath, string zipFilePath)
        {
            FileStream fs = null;

            try
            {
                fs = new FileStream(zipFilePath, FileMode.Create);

                FastZip fZip = new FastZip();
                // Recursion is on, and the file filter .*$ matches every name.
                fZip.CreateZip(fs, filesPath + Path.DirectorySeparatorChar, true, ".*$", "");
            }
            finally
            {
                // Closing in finally releases the output file even when zipping throws, which can
                // leave a partial zip behind.
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }
            }
        }
    }
}
