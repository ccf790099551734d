namespace MelveTor.StateMachine
{
    /// <summary>
    /// How a composite state resumes when it is entered again.
    /// </summary>
    public enum HistoryType
    {
        /// <summary>
        /// No history: the state retains the stateless semantic and 
        /// sub-states are all disregarded
        /// </summary>
        None,

        /// <summary>
        /// History is preserved only for its immediate sub-states
        /// </summary>
        Shallow,
            
        /// <summary>
        /// History is preserved down the nested hierarchy of state
        /// </summary>
        Deep
    }
}
