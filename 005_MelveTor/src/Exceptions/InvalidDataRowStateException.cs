/*
 * Exception for an invalid data row state; besides the usual message and inner-exception
 * constructors it has the SerializationInfo constructor that lets this [Serializable] type be
 * rebuilt when it is deserialized.
 */
using System;
using System.Runtime.Serialization;

namespace MelveTor.Exceptions
{
    [Serializable]
    public class InvalidDataRowStateException : Exception
    {
        public InvalidDataRowStateException()
        {
        }

        public InvalidDataRowStateException(string message) : base(message)
        {
        }

        public InvalidDataRowStateException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public InvalidDataRowStateException(SerializationInfo serializationInfo, StreamingContext context) : base(serializationInfo, context)
        {
        }
    }
}
