/*
 * Tests that SysUtil.FileInUse reports a temporary file as in use only while a stream to it is
 * open, and as not in use once the file is deleted.
 */
#region "Using"
using System.IO;
using Xunit;
#endregion

namespace BelvaNor.SoldeNix.Tests
{
    public class SysUtilTests
    {
        [Fact]
        public void FileInUseOnlyWhileHeldOpen()
        {
            string FilePath = Path.GetTempFileName();
            try
            {
                Assert.False(SysUtil.FileInUse(FilePath));
                // Even though FileShare.Read is given, the check is still expected to report the
                // file as in use.
                using (FileStream Held = File.Open(FilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    Assert.True(SysUtil.FileInUse(FilePath));
                }
                Assert.False(SysUtil.FileInUse(FilePath));
            }
            finally
            {
                File.Delete(FilePath);
            }
            Assert.False(SysUtil.FileInUse(FilePath));
        }
    }
}
