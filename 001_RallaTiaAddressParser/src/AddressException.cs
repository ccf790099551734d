using System;

namespace RallaTia.AddressParser
{
    /// <summary>
    /// The one exception type the parser throws; the original error, if any, is the inner
    /// exception.
    /// </summary>
    [Serializable]
    public class AddressException : Exception
    {
        public AddressException(string message) : base(message)
        {
        }

        public AddressException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
