using System;
using MelveTor.Data;
using MelveTor.Reporting;

namespace MelveTor.Web.Reporting
{
    /// <summary>
    /// Provides a general template for implementing "report processing event" handleers for reports
    /// outside of the /Reports directory.  In particular, the webservice requires the following methods:
    /// Dispose()
    /// InitializeForReportProfiles( reportGenerator, reportToRunObject )
    /// and optionally
    /// OnReportBeforePrint() (return bool)
    /// OnReportAfterPrint()
    /// OnBeforeReportDataSetDisposed()
    /// OnReportBeforePreview( ref ReportView reportView ) - this is used to replace the report view if necessary
    /// OnReportPreviewLinkClicked( eventArgs )
    /// 
    /// Derived classes are expected to define separate classes to handle each interface function, no need to define them all in
    /// one giant event handler class
    /// </summary>
    public class IsReportClickHandlerBase : IReportProcessingEventHandlerBase
    {
        /// <summary>
        /// This gets set when OnReportBeforePreview replaced ReportView with a new ReportView.
        /// </summary>
        public Boolean ReplaceReportViewIfNecessary {
            get {
                return _ReplaceReportViewIfNecessary;
            }
            set {
                if (_ReplaceReportViewIfNecessary == value) return;

                _ReplaceReportViewIfNecessary = value;
            }
        }
        /// <summary>
        /// Stays false unless a caller sets it. Nothing in this base class sets it.
        /// </summary>
        private Boolean _ReplaceReportViewIfNecessary = false;


        public Boolean? ShowProgress {
            get {
                return _ShowProgress;
            }
            set {
                if (_ShowProgress == value) return;

                _ShowProgress = value;
            }
        }
        /// <summary>
        /// Null means no preference is set, which is different from false.
        /// </summary>
        private Boolean? _ShowProgress = null;


        public ReportDestination? ReportDestination {
            get {
                return _ReportDestination;
            }
            set {
                if (_ReportDestination == value) return;

                _ReportDestination = value;
            }
        }
        /// <summary>
        /// Null means no destination was chosen by this handler.
        /// </summary>
        private ReportDestination? _ReportDestination = null;



        /// <summary>
        /// Provides access to the ReportView object that is passed to the constructor
        /// </summary>
        public IReportView ReportView {
            get {
                return _ReportView;
            }
            protected set {
                if (_ReportView == value) return;

                _ReportView = value;
            }
        }
        private IReportView _ReportView = null;



        /// <summary>
        /// Provides access to the report options of the ReportView, or null when there is no ReportView
        /// </summary>
        public ReportOptionsBase ReportOptions {
            get {
                // Returns null after Dispose, because Dispose clears the view.
                if( _ReportView != null) {
                    return _ReportView.ReportOptions;
                } else {
                    return null;
                }
            }
        }

        // These get set by InitializeForReportProfiles - when it has been set it won't be null
        public Object ReportGeneratorObject {
            get {
                return _ReportGeneratorObject;
            }
        }
        /// <summary>
        /// Stays null until InitializeForReportProfiles runs.
        /// </summary>
        private Object _ReportGeneratorObject = null;
        
        
        public Object ReportToRunObject {
            get {
                return _ReportToRunObject;
            }
        }
        private Object _ReportToRunObject = null;



        /// <summary>
        /// Stores the report view to work with
        /// </summary>
        public IsReportClickHandlerBase( IReportView reportView )
        {
            this._ReportView = reportView;
        }



        /// <summary>
        /// Resets the Report View
        /// </summary>
        public void Dispose()
        {
            // Only the view is released. The generator and report-to-run references are kept.
            _ReportView = null;
        }



        /// <summary>
        /// This functions is expected to cache the report generator and reportToRunObject passed 
        /// in, so they may be referenced later.
        /// </summary>
        public virtual void InitializeForReportProfiles( object reportGenerator, object reportToRunObject )
        {
            _ReportToRunObject = reportToRunObject;
            _ReportGeneratorObject = reportGenerator;
        }



        /// <summary>
        /// Performs an action AFTER the report has been generated within the report engine, but prior to it being displayed
        /// in the Report Viewer or being set in an email, etc.  Returning FALSE tells the processor not to output the report;
        /// returning TRUE, the default behavior, allows the report output.
        /// </summary>
        public virtual Boolean OnReportBeforePrint()
        {
            // The default always allows output. An override returning false stops the output.
            return true;
        }

        public virtual void OnReportAfterPrint()
        {
            // Do nothing
        }

        /// <summary>
        /// This is called when the datasets are about to be disposed, so that the derived class may
        /// read any datasets that can't be read after the fact... ie: proc calls.
        /// </summary>
        public virtual void OnBeforeReportDataSetDisposed()
        {
            // Do nothing
        }



        /// <summary>
        /// This function is expected to be overridden when replacing the output report view with
        /// a different report instance.  It gets called immediately before the Report View system 
        /// previews the report to the user (via the WYSIWIG preview.  
        /// </summary>
        public virtual void OnReportBeforePreview( ref IReportView reportView )
        {
            // Not used
        }



        /// <summary>
        /// This function is expected to be overridden for rows that are clicked on and have URL's that deliver an "activity"
        /// flag (for PREVIEWCTRL).
        /// </summary>
        public virtual void OnReportPreviewLinkClicked( ReportPreviewLinkClickedArgs args )
        {
        }
    }
}
