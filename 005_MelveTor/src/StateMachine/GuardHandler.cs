namespace MelveTor.StateMachine
{
    /// <summary>
    /// A handler used to decide whether a message may be handled
    /// </summary>
    /// <param name="args">arguments of a message (if any)</param>
    public delegate bool GuardHandler(object[] args);
}
