/*
 * Holds the layout and output settings for a list report, including the rows to print as a typed
 * list table. By default each instance gets a fresh empty table, a 9.75 font size, an empty header
 * row and export name, and portrait orientation. Page numbers, user and database page info and the
 * column header line start switched on, and the remaining switches start off. Setters store only
 * changed values and raise no notification.
 */
using MelveTor.Reporting.DataSets;

namespace MelveTor.Reporting.Options
{
    /// <summary>
    /// Report options for the list report
    /// </summary>
    public class ListReportOptions : ReportOptionsBase
    {
        /// <summary>
        /// Each instance starts with its own empty table. Assigning ListTable stores the reference,
        /// so later edits to that table's rows through either reference show up here.
        /// </summary>
        private ListReportDataSet.ListDataTable _ListTable = new ListReportDataSet.ListDataTable();
        public ListReportDataSet.ListDataTable ListTable
        {
            get { return _ListTable; }
            set 
            { 
                if(_ListTable == value)
                {
                    return;
                }
                _ListTable = value;
            }
        }

        /// <summary>
        /// TitleText and HeaderDetailsText start null, unlike ColumnHeadersRow and ExportFileName,
        /// which start as empty strings.
        /// </summary>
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

        private string _HeaderDetailsText;
        public string HeaderDetailsText
        {
            get { return _HeaderDetailsText; }
            set
            {
                if (_HeaderDetailsText == value)
                {
                    return;
                }
                _HeaderDetailsText = value;
            }
        }

        /// <summary>
        /// Compared as an exact double; 9.75 is exactly representable in binary, so assigning 9.75
        /// again counts as no change.
        /// </summary>
        private double _FontSize = 9.75;
        public double FontSize
        {
            get { return _FontSize; }
            set 
            {
                if(_FontSize == value)
                {
                    return;
                }
                _FontSize = value;
            }
        }

        /// <summary>
        /// Holds the column header row as one string.
        /// </summary>
        private string _ColumnHeadersRow = string.Empty;
        public string ColumnHeadersRow
        {
            get { return _ColumnHeadersRow; }
            set 
            {
                if(_ColumnHeadersRow == value)
                {
                    return;
                }
                _ColumnHeadersRow = value;
            }
        }

        private string _ExportFileName = string.Empty;
        public string ExportFileName
        {
            get { return _ExportFileName; }
            set 
            {
                if (_ExportFileName == value)
                {
                    return;
                }
                _ExportFileName = value;
            }
        }

        /// <summary>
        /// PrintPageNumbers, AddUserAndDBToPageInfoTime and PrintColumnHeaderLine all default to
        /// true.
        /// </summary>
        private bool _PrintPageNumbers = true;
        public bool PrintPageNumbers
        {
            get { return _PrintPageNumbers; }
            set 
            { 
                if(_PrintPageNumbers == value)
                {
                    return;
                }
                _PrintPageNumbers = value;
            }
        }

        private bool _AddUserAndDBToPageInfoTime = true;
        public bool AddUserAndDBToPageInfoTime
        {
            get { return _AddUserAndDBToPageInfoTime; }
            set 
            { 
                if(_AddUserAndDBToPageInfoTime == value)
                {
                    return;
                }
                _AddUserAndDBToPageInfoTime = value;
            }
        }

        private bool _PrintColumnHeaderLine = true;
        public bool PrintColumnHeaderLine
        {
            get { return _PrintColumnHeaderLine; }
            set 
            {
                if (_PrintColumnHeaderLine == value)
                {
                    return;
                }
                _PrintColumnHeaderLine = value;
            }
        }

        /// <summary>
        /// PromptDestination, UseWordWrap and RenderHTML default to false.
        /// </summary>
        private bool _PromptDestination;
        public bool PromptDestination
        {
            get { return _PromptDestination; }
            set 
            { 
                if (_PromptDestination == value)
                {
                    return;
                }

                _PromptDestination = value;
            }
        }

        private bool _UseWordWrap;
        public bool UseWordWrap
        {
            get { return _UseWordWrap; }
            set 
            { 
                if(_UseWordWrap == value)
                {
                    return;
                }
                _UseWordWrap = value;
            }
        }

        private bool _RenderHTML;
        public bool RenderHTML
        {
            get { return _RenderHTML; }
            set 
            {
                if (_RenderHTML == value)
                {
                    return;
                }

                _RenderHTML = value;
            }
        }

        /// <summary>
        /// Both constructors set Orientation to Portrait, so a list report stays portrait unless it
        /// is changed after construction.
        /// </summary>
        public ListReportOptions(IReportView report)
            : base(report)
        {
            Orientation = ReportOrientation.Portrait;
        }

        public ListReportOptions()
        {
            Orientation = ReportOrientation.Portrait;
        }

        /// <summary>
        /// Fixed at false for every instance; ShouldSaveObject below is the same.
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
