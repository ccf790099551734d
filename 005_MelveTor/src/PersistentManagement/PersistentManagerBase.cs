using MelveTor.Interfaces;

namespace MelveTor.PersistentManagement
{
    /// <summary>
    /// The editing engine behind an IPersistentView, which the applications' persistent managers
    /// derive from.
    /// </summary>
    public abstract class PersistentManagerBase
    {
        protected IPersistentView persistentView;

        protected PersistentManagerBase(IPersistentView persistentView)
        {
            this.persistentView = persistentView;
        }
    }
}
