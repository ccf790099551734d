using System;
using System.Runtime.Serialization;
using MelveTor.Web.Dtos.Cd;
using Xunit;

namespace CalleDor.MelveTor.Tests.Web
{
    public class ByteArraySerializerTests
    {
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
        public void DeserializeBuildsOnlyTheAskedType()
        {
            Assert.Equal("token key", "token key".SerializeToByteArray().Deserialize<string>());

            Assert.Null(new Note().SerializeToByteArray().Deserialize<string>());
            Assert.Equal(0, Note.Built);
        }
    }
}
