namespace MelveTor.Processes.ACH
{
    /// <summary>
    /// Parameterless void delegate, invoked only for its side effects.
    /// </summary>
    public delegate void WriteOffsettingEntriesByItem();
}
