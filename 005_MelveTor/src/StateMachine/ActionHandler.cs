namespace MelveTor.StateMachine
{
    /// <summary>
    /// A handler used to delegate calling the corresponding action of a message
    /// </summary>
    /// <param name="args">arguments of a message (if any)</param>
    public delegate void ActionHandler(object[] args);
}
