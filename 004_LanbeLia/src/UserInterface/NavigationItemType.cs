namespace LanbeLia.UserInterface
{
    /// <summary>
    /// The NavigationItemType enum represents the various types of navigation views as well as setup views.
    /// </summary>
    public enum NavigationItemType
    {
        /// <summary>
        /// Represents a standard PC card edit view.
        /// </summary>
        Standard = 0,
        /// <summary>
        /// Represents a PC card table view.
        /// </summary>
        TableView = 1,
        /// <summary>
        /// Represents a program setup view.
        /// </summary>
        ProgramSetup = 2,
        /// <summary>
        /// Represents a GIS view.
        /// </summary>
        GISView = 3
    }
}
