using System;
using System.Data;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using MelveTor.Tools;
using MelveTor.Web.Dtos.Cd;
using Xunit;

namespace CalleDor.MelveTor.Tests.Web
{
    public class ByteExtensionsTests
    {
        private class ParcelsDataSet : DataSet
        {
            public ParcelsDataSet()
            {
                DataSetName = "Result";
                Tables.Add("Parcels").Columns.Add("parcelNumber", typeof(string));
            }
        }

        [Serializable]
        private class Note
        {
            public static int Built;

            [OnDeserialized]
            private void CountBuilt(StreamingContext context)
            {
                Built++;
            }
        }

        [Fact]
        public void TypedDeserializeReturnsTheSentRows()
        {
            var sent = new ParcelsDataSet();
            sent.Tables["Parcels"].Rows.Add("41-000001");
            byte[] bytes = DataSetSerializer.Serialize(sent, DataSetSerializationOption.IncludeSchema);

            Assert.True(bytes.Deserialize(out ParcelsDataSet received).Success);
            Assert.Equal("41-000001", received.Tables["Parcels"].Rows[0]["parcelNumber"]);
        }

        [Fact]
        public void BinaryContentOfAnotherTypeIsNotBuilt()
        {
            var stream = new MemoryStream();
            stream.WriteByte((byte)DataSetSerializeContentType.WithSchema);
            new BinaryFormatter().Serialize(stream, new Note());

            Assert.False(stream.ToArray().Deserialize(out ParcelsDataSet received).Success);
            Assert.Equal(0, Note.Built);
        }

        [Fact]
        public void DeserializeBuildsOnlyTheAskedType()
        {
            Assert.Equal("token key", "token key".SerializeToByteArray().Deserialize<string>());

            Assert.Null(new Note().SerializeToByteArray().Deserialize<string>());
            Assert.Equal(0, Note.Built);
        }
    }
}
