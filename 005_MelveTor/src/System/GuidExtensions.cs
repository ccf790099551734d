namespace System
{
    /// <summary>
    /// A set of methods used to validade a Guid object
    /// </summary>
    public static class GuidExtensions
    {

        /// <summary>
        /// Used to validade if an ID object is empty
        /// </summary>
        /// <returns>True if Id contains Empty value which means is not valid </returns>
        public static bool IsEmpty(this Guid guid)
        {
            // A Guid defaults to Guid.Empty, so this also catches unset values.
            return guid == Guid.Empty;
        }

        /// <summary>
        /// Validade if the input Guid Id is empty and returns the result. Returns false if its empty.
        /// </summary>
        /// <param name="guid">The input guid Id to be validated</param>
        /// <returns>True if guid != Empty (value is valid)</returns>
        public static bool HasValue(this Guid guid)
        {
            // Exact opposite of IsEmpty.
            return guid != Guid.Empty;
        }
    }
}
