namespace LanbeLia.TechSupportUtilities.TechSupportUtilityForms
{
    /// <summary>
    /// Execute runs the script; FetchDataMode returns rows.
    /// </summary>
    public enum SqlScriptExecutorOperationTypes { ExecuteMode, FetchDataMode }
}
