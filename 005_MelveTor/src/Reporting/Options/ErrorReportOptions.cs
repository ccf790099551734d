namespace MelveTor.Reporting.Options
{
    /// <summary>
    /// Report options object template for the error report
    /// </summary>
    public class ErrorReportOptions : ReportOptionsBase
    {
        /// <summary>
        /// Which error to report; Error detail Code
        /// </summary>
        private ErrorCode _Error;
        /// <summary>
        /// Identifies which error is reported. Equality uses the ErrorCode type's == operator.
        /// </summary>
        public ErrorCode Error
        {
            get { return _Error; }
            set
            {
                if (_Error == value)
                {
                    return;
                }
                _Error = value;
            }
        }

        /// <summary>
        /// Descriptive text to appear at the top of the PDF error report
        /// </summary>
        private string _TitleText;
        /// <summary>
        /// Printed at the top of the PDF error report. It starts as null.
        /// </summary>
        public string TitleText
        {
            get { return _TitleText; }
            set 
            { 
                if(_TitleText == value)
                {
                    return;
                }
                _TitleText = value;
            }
        }
        /// <summary>
        /// Main error message to be reported
        /// </summary>
        private ErrorMessage _MainErrorMessage;
        /// <summary>
        /// The main message shown in the report, kept separate from the Error code above.
        /// </summary>
        public ErrorMessage MainErrorMessage
        {
            get { return _MainErrorMessage; }
            set
            {
                if (_MainErrorMessage == value)
                {
                    return;
                }
                _MainErrorMessage = value;
            }
        }
        
        public ErrorReportOptions(IReportView report)
            : base(report)
        {
            
        }

        public ErrorReportOptions()
        {
            
        }

        /// <summary>
        /// Always false, so error report options are never loaded or saved.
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
