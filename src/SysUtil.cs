/*
 * Reports whether a file is held open by trying to open it read-write with no sharing; a missing
 * file reports false.
 */
using System.IO;

namespace BelvaNor.SoldeNix
{
    public static class SysUtil
    {
        public static bool FileInUse(string FilePath)
        {
            if (File.Exists(FilePath))
            {
                try
                {
                    using (FileStream ExistanceTestStream = File.Open(FilePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                    {
                        ExistanceTestStream.Close();
                    }
                }
                catch
                {
                    // Any open failure counts as in use, including a permission failure.
                    return true;
                }
            }

            return false;
        }
    }
}
