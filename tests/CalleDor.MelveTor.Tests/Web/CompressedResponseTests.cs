using System;
using System.Data;
using System.IO;
using System.Text;
using MelveTor.Tools;
using MelveTor.Web;
using Xunit;

namespace CalleDor.MelveTor.Tests.Web
{
    public class CompressedResponseTests
    {
        private static DataSet Parcels(int rows)
        {
            var dataSet = new DataSet("Result");
            var table = dataSet.Tables.Add("Parcels");
            table.Columns.Add("parcelNumber", typeof(string));
            table.Columns.Add("taxableValue", typeof(decimal));
            for (int i = 0; i < rows; i++)
                table.Rows.Add("41-" + i.ToString("D6"), 1000m + i);
            return dataSet;
        }

        [Fact]
        public void DataSet_RoundTripsThroughTheCompressedWebBuffer()
        {
            var sent = Parcels(200);
            byte[] data = BaseWebTools.SerializeDataSetWithSchema(sent);

            // The second byte of the buffer records compression: 1 compressed, 0 not.
            byte[] buffer = data.BuildAndCompressWebResponseBuffer(true);
            var response = new WebStreamResponseAsDataSet(WebStreamTools.ProcessResultStream(new MemoryStream(buffer)));

            Assert.Equal(1, buffer[1]);
            // 200 rows of schema-bearing data shrink when compressed.
            Assert.True(buffer.Length < data.Length);
            Assert.True(response.ErrorCode.Success);
            Assert.Equal(200, response.DataSet.Tables["Parcels"].Rows.Count);
            Assert.Equal("41-000199", response.DataSet.Tables["Parcels"].Rows[199]["parcelNumber"]);
            Assert.Equal(1199m, response.DataSet.Tables["Parcels"].Rows[199]["taxableValue"]);
        }

        [Fact]
        public void SmallBuffersGoOutUncompressed_AndStreamsRoundTripAtMaximumCompression()
        {
            byte[] small = { 1, 2, 3 };
            byte[] data = BaseWebTools.SerializeDataSetWithSchema(Parcels(50));

            // Three bytes are too few to gain from compression, so they go out as they are, with
            // the flag byte 0.
            byte[] smallBuffer = small.BuildAndCompressWebResponseBuffer(true);
            byte[] streamed;
            // The bytes are written compressed and read back, and must be identical.
            var error = StreamTools.GetBytesFromOutputStreamCompressed(StreamTools.WriteBytesToStreamCompressed(data), out streamed);

            Assert.Equal(0, smallBuffer[1]);
            Assert.Equal(small, WebStreamTools.ProcessResultStream(new MemoryStream(smallBuffer)).Result);
            Assert.True(error.Success);
            Assert.Equal(data, streamed);
        }

        /// <summary>A response stream whose payload cannot be decompressed is reported as failed, not as success with no bytes.</summary>
        [Fact]
        public void UndecompressableResponseIsReportedAsFailed()
        {
            byte[] streamed;
            // Plain ASCII with no compression header must give a failed result.
            var error = StreamTools.GetBytesFromOutputStreamCompressed(StreamTools.CreateStream(Encoding.ASCII.GetBytes("not compressed")), out streamed);

            Assert.False(error.Success);
        }
    }
}
