using System;
using System.Data;
using MelveTor.Tools;
using Xunit;

namespace CalleDor.MelveTor.Tests.Web
{
    public class ByteExtensionsTests
    {
        private class ParcelsDataSet : DataSet
        {
            public ParcelsDataSet()
            {
                // The same data set name as the data sets built in the compressed-response tests.
                DataSetName = "Result";
                Tables.Add("Parcels").Columns.Add("parcelNumber", typeof(string));
            }
        }

        [Fact]
        public void TypedDeserializeReturnsTheSentRows()
        {
            var sent = new ParcelsDataSet();
            sent.Tables["Parcels"].Rows.Add("41-000001");
            // The schema travels with the rows, so the receiver can rebuild the column and its
            // type.
            byte[] bytes = DataSetSerializer.Serialize(sent, DataSetSerializationOption.IncludeSchema);

            // The typed set's constructor defines the table, and the rows are filled in from the
            // bytes.
            Assert.True(bytes.Deserialize(out ParcelsDataSet received).Success);
            Assert.Equal("41-000001", received.Tables["Parcels"].Rows[0]["parcelNumber"]);
        }
    }
}
