namespace MelveTor.Web
{
    /// <summary>
    /// Parses and answers the commands of one application's command handler; the handler creates
    /// it in OnCreateIsCommandProcessor and hands each command to Process.
    /// </summary>
    public abstract class IsCommandProcessorBase
    {
        public ISCommandHandlerBase CommandHandler { get; private set; }

        protected IsCommandProcessorBase(ISCommandHandlerBase commandHandler)
        {
            CommandHandler = commandHandler;
        }

        public abstract IsCommandHandlerResponse Process(int functionId, byte[] paramBytes);
    }
}
