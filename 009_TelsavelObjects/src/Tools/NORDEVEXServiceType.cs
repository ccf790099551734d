using System.ServiceProcess;

namespace Telsavel.Objects.Tools
{
    /// <summary>
    /// Names the installed background services; these match members of EventLogSource except
    /// ServiceManager.
    /// </summary>
    public enum NORDEVEXServiceType
    {
        TelsavelService,
		DllWatcher
    }
}
