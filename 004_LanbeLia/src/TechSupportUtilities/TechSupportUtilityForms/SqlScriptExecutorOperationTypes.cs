namespace LanbeLia.TechSupportUtilities.TechSupportUtilityForms
{
    /// <summary>
    /// Execute runs the script; FetchDataMode returns rows.
    /// </summary>
    public enum SqlScriptExecutorOperationTypes { ExecuteMode, FetchDataMode }

    /// <summary>
    /// The operation combo box's texts, in the order of SqlScriptExecutorOperationTypes.
    /// </summary>
    public static class SqlScriptExecutorOperationTypeStrings
    {
        public static readonly string[] Values = { "Execute", "Fetch Data" };
    }
}
