/*
 * Holds the settings for an audit report: a date range and a switch to use it, user and detail
 * switches, two connection information switches, a linked table and record, and the summary
 * display type. Each setter stores the value only when it differs from the current one and raises
 * no change notification here.
 */
using MelveTor.RecordManagement;
using System;

namespace MelveTor.Reporting.Options
{
    public class AuditReportOptions : ReportOptionsBase
    {
        /// <summary>
        /// Start date of range
        /// </summary>
        private DateTime _StartDate;
        /// <summary>
        /// DateTime equality compares ticks only, so assigning the same moment with a different
        /// Kind counts as no change and keeps the old Kind. An unset date holds DateTime.MinValue.
        /// </summary>
        public DateTime StartDate
        {
            get { return _StartDate; }
            set 
            {
                if (_StartDate == value)
                {
                    return;
                }
                _StartDate = value;
            }
        }
        /// <summary>
        /// End date of range
        /// </summary>
        private DateTime _EndDate;
        /// <summary>
        /// Uses the same tick-only comparison as StartDate, and no ordering against StartDate is
        /// enforced here.
        /// </summary>
        public DateTime EndDate
        {
            get { return _EndDate; }
            set 
            {
                if (_EndDate == value)
                {
                    return;
                }
                _EndDate = value;
            }
        }
        /// <summary>
        /// Use a date range for the supervisor audit report
        /// </summary>
        private bool _UseDateRange;
        public bool UseDateRange
        {
            get { return _UseDateRange; }
            set 
            {
                if (_UseDateRange == value)
                {
                    return;
                }
                _UseDateRange = value;
            }
        }

        /// <summary>
        /// ShowAllUsers starts false, like the other switches in this class.
        /// </summary>
        private bool _ShowAllUsers;
        public bool ShowAllUsers
        {
            get { return _ShowAllUsers; }
            set 
            {
                if (_ShowAllUsers == value)
                {
                    return;
                }

                _ShowAllUsers = value;
            }
        }

        /// <summary>
        /// Switch to only show logging summary and run report options
        /// </summary>
        private bool _DoNotShowDetails;
        public bool DoNotShowDetails
        {
            get { return _DoNotShowDetails; }
            set 
            { 
                if (_DoNotShowDetails == value)
                {
                    return;
                }
                _DoNotShowDetails = value;
            }
        }

        /// <summary>
        /// Use tax history connection information
        /// </summary>
        private bool _UseTaxHistoryConnectionInfo;
        /// <summary>
        /// This flag and UseAdminConnectionInfo are separate fields, so setting one leaves the
        /// other as it was.
        /// </summary>
        public bool UseTaxHistoryConnectionInfo
        {
            get { return _UseTaxHistoryConnectionInfo; }
            set 
            {
                if (_UseTaxHistoryConnectionInfo == value)
                {
                    return;
                }
                _UseTaxHistoryConnectionInfo = value;
            }
        }

        private bool _UseAdminConnectionInfo;
        public bool UseAdminConnectionInfo
        {
            get { return _UseAdminConnectionInfo; }
            set
            {
                if(_UseAdminConnectionInfo == value)
                {
                    return;
                }
                _UseAdminConnectionInfo = value;
            }
        }

        /// <summary>
        /// Table name associated with the linked record ID
        /// </summary>
        private string _LinkedTableName;
        public string LinkedTableName
        {
            get { return _LinkedTableName; }
            set 
            { 
                // String == compares contents, so an equal string in a new instance counts as no
                // change; null and the empty string count as different.
                if(_LinkedTableName == value)
                {
                    return;
                }
                _LinkedTableName = value;
            }
        }
        /// <summary>
        /// Record ID of a linked record in the table defined by the linked table name
        /// </summary>
        private Object _LinkedRecordID;
        public Object LinkedRecordID
        {
            get { return _LinkedRecordID; }
            set
            {
                // On object, == compares references, so a boxed value equal to the stored one but
                // in a new box is still assigned; the stored value ends up the same either way.
                if(_LinkedRecordID == value)
                {
                    return;
                }
                _LinkedRecordID = value;
            }
        }
        /// <summary>
        /// Type of print format used to summarize the audit history
        /// </summary>
        private AuditSummaryDisplayType _DisplayType;
        public AuditSummaryDisplayType DisplayType
        {
            get { return _DisplayType; }
            set 
            {
                // Enum values compare by their underlying number.
                if (_DisplayType == value)
                {
                    return;
                }
                _DisplayType = value;
            }
        }

        public AuditReportOptions(IReportView report)
            : base(report)
        {
            
        }

        public AuditReportOptions()
        {
            
        }

        /// <summary>
        /// Fixed at false for every instance, whatever options are set.
        /// </summary>
        public override bool ShouldLoadObject
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Also fixed at false, so this class answers no to both loading and saving.
        /// </summary>
        public override bool ShouldSaveObject
        {
            get
            {
                return false;
            }
        }
    }
}
