/*
 * Dialog that edits the addresses a report profile is emailed to after a run. The constructor
 * copies the addresses from the report options into a one-column DataTable that the grid edits.
 * OnOkClicked reads the table back when OK is pressed.
 */
using System.Windows.Forms;
using System.Data;
using LanbeLia.Controls.Common;

namespace LanbeLia.Reporting.Forms.Options
{
    public partial class ReportProfileEmailAddresses : ReportOptionsBaseForm
    {
        #region Fields

        /// <summary>
        /// Shared with the handlers in the Events part of this class; it is the only store of edits
        /// until OK.
        /// </summary>
        private DataTable tableEmailAddreses = null;
        #endregion

        #region Constructors

        public ReportProfileEmailAddresses(MelveTor.Reporting.IReportView reportView)
            : base(reportView)
        {
            InitializeComponent();
            
            tableEmailAddreses = new DataTable("EmailAddresses");
            tableEmailAddreses.Columns.Add("EmailAddress", typeof(string));
            // Matches the table's column name, so the grid column displays and edits that column.
            columnEmailAddress.DataPropertyName = "EmailAddress";

            if (ReportView != null && ReportView.ReportOptions != null && ReportView.ReportOptions.EmailReportProfileAfterRunAddresses != null)
            {
                foreach (string emai1 in ReportView.ReportOptions.EmailReportProfileAfterRunAddresses)
                {
                    tableEmailAddreses.Rows.Add(emai1);
                }
            }
            gridEmailAddresses.UpdateDataBindings(tableEmailAddreses);

            // Removing before adding keeps exactly one subscription for this instance.
            tableEmailAddreses.ColumnChanged -= new DataColumnChangeEventHandler(tableEmailAddreses_ColumnChanged);
            tableEmailAddreses.ColumnChanged += new DataColumnChangeEventHandler(tableEmailAddreses_ColumnChanged);
            llAddEmailFromUser.LinkClicked += new LinkLabelLinkClickedEventHandler(llAddEmailFromUser_LinkClicked);

            // Hides base-form buttons that this dialog does not use.
            btnEraseValues.Visible = false;
            btnReportFonts.Visible = false;
            btnResetReportFonts.Visible = false;
        }
        #endregion
    }
}
