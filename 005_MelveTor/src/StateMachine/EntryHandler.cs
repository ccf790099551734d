namespace MelveTor.StateMachine
{
    /// <summary>
    /// A handler used to execute the entry procedure of a state
    /// </summary>
    public delegate void EntryHandler();
}
