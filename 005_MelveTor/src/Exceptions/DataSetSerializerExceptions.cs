/*
 * Nests an exception type, carrying only a message, for a DataSet that could not be deserialized.
 */
using System;

namespace MelveTor.Exceptions
{
    public class DataSetSerializerExceptions
    {
        public class UnableToDeserializeDataSet : Exception
        {
            public UnableToDeserializeDataSet(string message) : base(message) { }
        }
    }
}
