/*
 * Holds an options view for a viewer, hands control lookups on to it, records a viewer type and
 * gives subclasses empty load and binding hooks to override.
 */
using System;

namespace MelveTor.Reporting
{
    public class ReportOptionsViewerBase : MelveTor.Interfaces.IViewer
    {

        /// <summary>
        /// Gets or sets a value indicating whether [is post back].
        /// </summary>
        /// <value><c>true</c> if [is post back]; otherwise, <c>false</c>.</value>
        public bool IsPostBack
        {
            get { return _IsPostBack; }
            set
            {
                if (_IsPostBack == value)
                {
                    return;
                }

                _IsPostBack = value;
            }
        }

        public ViewerType ViewerType
        {
            get { return _ViewerType; }
        }

        public IReportOptionsView ReportOptionsView
        {
            get { return _ReportOptionsView; }
        }

        private bool _IsPostBack = false;
        /// <summary>
        /// Keeps the enum's default value until SetRecordViewerType is called.
        /// </summary>
        private ViewerType _ViewerType;
        private IReportOptionsView _ReportOptionsView;

        public ReportOptionsViewerBase(IReportOptionsView reportOptionsView)
        {
            _ReportOptionsView = reportOptionsView;
        }

        #region IDisposable Members

        /// <summary>
        /// Dispose only drops the reference and does not dispose the view, so GetControl cannot be
        /// used afterwards because ReportOptionsView is then null.
        /// </summary>
        public void Dispose()
        {
            _ReportOptionsView = null;
        }

        #endregion

        /// <summary>
        /// Empty by default; subclasses add their work after the view has loaded.
        /// </summary>
        public virtual void OnViewLoaded()
        {
        }

        public virtual T GetControl<T>(string controlName)
        {
            return ReportOptionsView.GetControl<T>(controlName);
        }

        public void SetRecordViewerType(ViewerType viewerType)
        {
            _ViewerType = viewerType;
        }

        /// <summary>
        /// Empty by default; subclasses set up data binding here.
        /// </summary>
        public virtual void SetupBinding()
        {
        }
    }
}
