using System.IO;
using System.Runtime.InteropServices;
using LanbeLia.Database.Conversion;
using Xunit;

namespace CalleDor.LanbeLia.Tests
{
    /// <summary>The record file reader of the conversions: a record is read into its struct.</summary>
    public class TextFileTests
    {
        /// <summary>
        /// Pack = 1 keeps the struct at 6 bytes, the record length given to TextFile, with no
        /// padding after Code.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Record
        {
            public int Id;
            public short Code;
        }

        [Fact]
        public void ReadRecordFillsAStructFromTheFile()
        {
            string path = Path.GetTempFileName();
            // Little-endian bytes: the int 7 followed by the short 3.
            File.WriteAllBytes(path, new byte[] { 7, 0, 0, 0, 3, 0 });
            try
            {
                using (TextFile file = new TextFile(path, 6))
                {
                    // OpenFile returns 0 on success, the same value Status holds after a good
                    // read.
                    Assert.Equal(0, file.OpenFile());
                    Record record = file.ReadRecord<Record>();
                    Assert.Equal(0, file.Status);
                    Assert.Equal(7, record.Id);
                    Assert.Equal(3, record.Code);
                }
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
