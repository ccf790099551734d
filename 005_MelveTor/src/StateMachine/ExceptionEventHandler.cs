namespace MelveTor.StateMachine
{
    /// <summary>
    /// A delegate used to handle exception occurred during action execution
    /// </summary>
    /// <param name="sender">the StateMachine object where exception occurs</param>
    /// <param name="e"></param>
    public delegate void ExceptionEventHandler(object sender, ExceptionEventArgs e);
}
