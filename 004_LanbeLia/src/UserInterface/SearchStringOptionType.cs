namespace LanbeLia.UserInterface
{
    /// <summary>
    /// The SearchStringOption enum is used to indicate how a search will search a value that has been supplied by a user.
    /// </summary>
    public enum SearchStringOptionType
    {
        /// <summary>
        /// Represents a start search.
        /// </summary>
        BeginsWith = 0,
        /// <summary>
        /// Represents a contains search.
        /// </summary>
        Contains = 1,
        /// <summary>
        /// Represents an "is between" numeric search.
        /// </summary>
        IsBetween = 2
    }
}
