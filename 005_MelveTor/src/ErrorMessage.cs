/*
 * Pairs a message with its details as one value whose equality and hash depend on both strings, so
 * two separately built instances with the same text count as the same; ErrorCode relies on this
 * when its MainErrorMessage setter skips an unchanged value and when RemoveDuplicates calls
 * Distinct.
 */
using System;

namespace MelveTor
{
    /// <summary>
    /// Combination of error message and error details, used in ErrorCode
    /// </summary>
    [Serializable]
    public class ErrorMessage : IEquatable<ErrorMessage>
    {
        public bool Equals(ErrorMessage other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            return string.Equals(_Message, other._Message) && string.Equals(_Details, other._Details);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The exact type check keeps Equals symmetric, because a subclass instance never
            // equals a base instance.
            if (obj.GetType() != GetType()) return false;
            return Equals((ErrorMessage)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Multiplying the message hash by 397 keeps swapped pairs such as ("a","b") and
                // ("b","a") from colliding the way a plain XOR would; null fields hash as 0.
                return ((_Message != null ? _Message.GetHashCode() : 0) * 397) ^ (_Details != null ? _Details.GetHashCode() : 0);
            }
        }

        public static bool operator ==(ErrorMessage left, ErrorMessage right)
        {
            // The static object.Equals handles a null on either side before calling the override,
            // so null == null is true and nothing throws.
            return Equals(left, right);
        }

        public static bool operator !=(ErrorMessage left, ErrorMessage right)
        {
            return !Equals(left, right);
        }

        private string _Message;
        private string _Details;

        /// <summary>
        /// A user visible message that describes this error.
        /// </summary>
        public string Message
        {
            get { return _Message; }
            set { _Message = value; }
        }

        /// <summary>
        /// A user visible message that has additional details.
        /// </summary>
        public string Details
        {
            get { return _Details; }
            set { _Details = value; }
        }

        /// <summary>
        /// Details stays null here, and Equals treats null and an empty string as different.
        /// </summary>
        public ErrorMessage(string message)
        {
            _Message = message;
        }

        public ErrorMessage(string message, string details): this(message)
        {
            _Details = details;
        }
    }
}
