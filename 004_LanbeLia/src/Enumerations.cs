namespace LanbeLia
{
    /// <summary>
    /// Member order sets the values 0 to 5. Inserting a member shifts any stored value.
    /// </summary>
    public enum InvalidLookupAction
    {
        Nothing,
        Notify,
        PromptLookup,
        AutoLookup,
        StrictPromptLookup,
        StrictAutoLookup
    }

    public enum TableViewDisplayTypes
    {
        UseSingleTableViewNode,
        CustomNodes
    }

    public enum UpdateChildWindowType
    {
        UpdateRecord,
        ReloadRecord
    }

    /// <summary>
    /// An int setting read as a yes/no choice (AdministrationSettings.AllowActiveDirectoryAutoLogin: 1 is yes).
    /// </summary>
    public enum YesNoFlag
    {
        No,
        Yes
    }
}
