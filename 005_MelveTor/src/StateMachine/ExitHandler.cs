namespace MelveTor.StateMachine
{
    /// <summary>
    /// A handler used to execute the exit procedure of a state
    /// </summary>
    public delegate void ExitHandler();
}
