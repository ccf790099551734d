using System.ComponentModel;
using MelveTor.Reporting.DataSources;

namespace MelveTor.Reporting.Options
{
    /// <summary>
    /// Report options for the Group Security Summary report
    /// </summary>
    public class GroupSecuritySummaryReportOptions : ReportOptionsBase
    {
        /// <summary>
        /// Indicates if all application security settings will be included in the report
        /// </summary>
        private bool _ShowAllApplications;
        /// <summary>
        /// Changing this raises a change notification only when the value actually differs, so
        /// repeated assignments do not re-trigger listeners.
        /// </summary>
        public bool ShowAllApplications
        {
            get { return _ShowAllApplications; }
            set 
            { 
                if(_ShowAllApplications == value)
                {
                    return;
                }
                _ShowAllApplications = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ShowAllApplications"));
            }
        }

        /// <summary>
        /// When false, the data source keeps only privilege rows where the group has hasAccess = 1
        /// or securityAccess = 1.
        /// </summary>
        private bool _ShowNoAccessItems;
        public bool ShowNoAccessItems
        {
            get { return _ShowNoAccessItems; }
            set
            {
                if (_ShowNoAccessItems == value)
                {
                    return;
                }
                _ShowNoAccessItems = value;
                OnPropertyChanged(new PropertyChangedEventArgs("ShowNoAccessItems"));
            }
        }
        

        /// <summary>
        /// Initializes a new instance of GroupSecuritySummaryReportOptions
        /// </summary>
        public GroupSecuritySummaryReportOptions(IReportView report)
            : base(report)
        {
            // Both constructors set this, so it holds however the options object is created.
            ReportPopulationLocked = true;
        }

        public GroupSecuritySummaryReportOptions()
        {
            ReportPopulationLocked = true;
        }
    }
}
