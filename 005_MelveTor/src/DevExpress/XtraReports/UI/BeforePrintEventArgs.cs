/*
 * Carries the data row a report band is about to print, plus five boolean options a before-print
 * handler can read or set. Because it extends PrintEventArgs, it also carries that class's cancel
 * flag. The row is fixed at construction, from either a DataRowView or a DataRow, and has no
 * setter. Each option starts out false, and its setter stores a new value only when it differs
 * from the current one.
 */
using System.Data;
using System.Drawing.Printing;

namespace DevExpress.XtraReports.UI
{
    public class BeforePrintEventArgs : PrintEventArgs
    {
        #region Local Variables
        private DataRow _CurrentDataRow;
        /// <summary>
        /// All five option fields are left uninitialized, so each reads false until a handler
        /// assigns it; nothing in this class reads them itself.
        /// </summary>
        private bool _UseBeforePrintOnEmptyDataSource;
        private bool _PrintOnEmptyDataSource;
        private bool _RevertToOriginalStateAfterBandPrint;
        private bool _ForExcel;
        private bool _PrintingPageHeaderForReportFooter;
        #endregion

        #region Constructor(s)
        /// <summary>
        /// A null view gives a null CurrentDataRow rather than an exception. Otherwise the view's
        /// underlying Row is kept, not the view, so later reads go to the DataRow directly.
        /// </summary>
        public BeforePrintEventArgs(DataRowView currentDataRowView)
        {
            if (currentDataRowView != null)
            {
                _CurrentDataRow = currentDataRowView.Row;
            }
            else
            {
                _CurrentDataRow = null;
            }
        }

        /// <summary>
        /// The row is stored exactly as passed, null included, with no check.
        /// </summary>
        public BeforePrintEventArgs(DataRow currentDataRow)
        {
            _CurrentDataRow = currentDataRow;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Read-only by design of the shown members: the row can be supplied only through one of
        /// the two constructors.
        /// </summary>
        public DataRow CurrentDataRow
        {
            get { return _CurrentDataRow; }
        }

        public bool UseBeforePrintOnEmptyDataSource
        {
            get { return _UseBeforePrintOnEmptyDataSource; }
            set
            {
                if (_UseBeforePrintOnEmptyDataSource == value)
                {
                    return;
                }

                _UseBeforePrintOnEmptyDataSource = value;
            }
        }

        public bool PrintOnEmptyDataSource
        {
            get { return _PrintOnEmptyDataSource; }
            set
            {
                if (_PrintOnEmptyDataSource == value)
                {
                    return;
                }

                _PrintOnEmptyDataSource = value;
            }
        }

        public bool RevertToOriginalStateAfterBandPrint
        {
            get { return _RevertToOriginalStateAfterBandPrint; }
            set
            {
                if (_RevertToOriginalStateAfterBandPrint == value)
                {
                    return;
                }

                _RevertToOriginalStateAfterBandPrint = value;
            }
        }

        public bool ForExcel
        {
            get { return _ForExcel; }
            set
            {
                if (_ForExcel == value)
                {
                    return;
                }

                _ForExcel = value;
            }
        }

        public bool PrintingPageHeaderForReportFooter
        {
            get { return _PrintingPageHeaderForReportFooter; }
            set
            {
                if (_PrintingPageHeaderForReportFooter == value)
                {
                    return;
                }

                _PrintingPageHeaderForReportFooter = value;
            }
        }
        #endregion
    }
}
