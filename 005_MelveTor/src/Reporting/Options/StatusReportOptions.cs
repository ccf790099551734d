/*
 * Holds the settings for a status report: the status list to report, a title, and a switch for a
 * page break after each status type. Setters skip values equal to the current one, and both load
 * and save flags return false.
 */
namespace MelveTor.Reporting.Options
{
    public class StatusReportOptions : ReportOptionsBase
    {
        /// <summary>
        /// StatusList and TitleText start null until assigned.
        /// </summary>
        private StatusList _StatusList;
        public StatusList StatusList
        {
            get { return _StatusList; }
            set 
            {
                if (_StatusList == value)
                {
                    return;
                }
                _StatusList = value;
            }
        }
        private string _TitleText;
        public string TitleText
        {
            get { return _TitleText; }
            set 
            {
                if (_TitleText == value)
                {
                    return;
                }
                _TitleText = value;
            }
        }
        /// <summary>
        /// Starts false, so no page breaks are requested unless set.
        /// </summary>
        private bool _PageBreakAfterEachStatusType;
        public bool PageBreakAfterEachStatusType
        {
            get { return _PageBreakAfterEachStatusType; }
            set 
            {
                if (_PageBreakAfterEachStatusType == value)
                {
                    return;
                }
                _PageBreakAfterEachStatusType = value;
            }
        }

        public StatusReportOptions(IReportView report)
            : base(report)
        {
            
        }

        public StatusReportOptions()
        {
            
        }

        /// <summary>
        /// Fixed at false for every instance.
        /// </summary>
        public override bool ShouldLoadObject
        {
            get
            {
                return false;
            }
        }

        public override bool ShouldSaveObject
        {
            get
            {
                return false;
            }
        }
    }
}
