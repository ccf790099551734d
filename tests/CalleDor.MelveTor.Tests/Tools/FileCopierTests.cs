using System.IO;
using MelveTor.Tools;
using Xunit;

namespace CalleDor.MelveTor.Tests.Tools
{
    public class FileCopierTests
    {
        /// <summary>A batch copy with a lock file fails, copying nothing, while another copier holds the lock.</summary>
        [Fact]
        public void CopyWithLockFileFailsWhileTheLockIsHeldElsewhere()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string target = Path.Combine(folder, "target");
            Directory.CreateDirectory(target);
            try
            {
                string file = Path.Combine(folder, "Online.dll");
                File.WriteAllText(file, "dll");
                // The lock is held here in the same process, so a held lock is refused even to
                // another copier of this process.
                using (var held = new LockFile(target))
                {
                    Assert.True(held.HasLock);
                    // The lock is still held, so Copy must fail rather than wait for it, and must
                    // not copy the file first.
                    var result = new FileCopier(null) { UseLockFile = true }.Copy(file, target);

                    Assert.False(result.Success);
                    Assert.False(File.Exists(Path.Combine(target, "Online.dll")));
                }
            }
            finally
            {
                // The using block has already ended here, so the lock is released before its
                // folder is deleted.
                Directory.Delete(folder, true);
            }
        }
    }
}
