using System;
using MelveTor.Interfaces;

namespace MelveTor.PersistentManagement
{
    /// <summary>
    /// The viewer of an IPersistentView, as RecordViewerBase is for record views: it routes the
    /// view's SetupBindings event to the overridable SetupBinding until RemoveSubscriptions.
    /// </summary>
    public class PersistentViewerBase
    {
        private readonly IPersistentView _PersistentView;
        public IPersistentView PersistentView
        {
            get { return _PersistentView; }
        }

        private ViewerType _ViewerType;
        public ViewerType ViewerType
        {
            get { return _ViewerType; }
        }

        public PersistentViewerBase(IPersistentView persistentView)
        {
            _PersistentView = persistentView;
            if (_PersistentView != null)
                _PersistentView.SetupBindings += PersistentView_SetupBindings;
        }

        void PersistentView_SetupBindings(object sender, EventArgs e)
        {
            this.SetupBinding();
        }

        /// <summary>
        /// Stops listening to the view, so the view no longer holds this viewer.
        /// </summary>
        public void RemoveSubscriptions()
        {
            if (_PersistentView != null)
                _PersistentView.SetupBindings -= PersistentView_SetupBindings;
        }

        public virtual void OnViewLoaded() { }

        public void SetRecordViewerType(ViewerType viewerType)
        {
            this._ViewerType = viewerType;
        }

        public virtual void SetupBinding() { }
    }
}
