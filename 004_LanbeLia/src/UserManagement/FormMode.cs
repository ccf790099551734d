namespace LanbeLia.UserManagement
{
    /// <summary>
    /// The FromMode enum is used to communicate whether a form is in Add or Edit mode.
    /// </summary>
    public enum FormMode
    {
        /// <summary>
        /// Values are explicit, so renumbering changes what any cast integer means.
        /// </summary>
        Add = 0,
        Edit = 1
    }
}
