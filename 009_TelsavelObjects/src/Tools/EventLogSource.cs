/*
 * Defines event log sources; Application, Database, EventViewer and RTMonitor all equal DllWatcher
 * (1).
 */
namespace Telsavel.Objects.Tools
{
    public enum EventLogSource
    {
        TelsavelService,
		DllWatcher,
        ServiceManager,
        Application = DllWatcher,
        Database = DllWatcher,
        EventViewer = DllWatcher,
        RTMonitor = DllWatcher,
    };
}
