/*
 * Options dialog for the audit summary report. The all-users checkbox is hidden and disabled
 * unless the report options are AuditReportOptions linked to the Users table. The dialog's
 * checkboxes and date boxes are bound to the matching option properties.
 */
using System.Windows.Forms;

using LanbeLia.Controls.Common;


namespace LanbeLia.Reporting.Forms.Options
{
    public partial class AuditSummaryReportOptionsForm : ReportOptionsBaseForm
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AuditSummaryReportOptionsForm(MelveTor.Reporting.IReportView reportView)
            : base(reportView)
        {
            InitializeComponent();
            if (!(reportView.ReportOptions is MelveTor.Reporting.Options.AuditReportOptions)
                || ((reportView.ReportOptions as MelveTor.Reporting.Options.AuditReportOptions).LinkedTableName != "Users"))
            {
                ckShowAllUsers.Visible = false;
                ckShowAllUsers.Enabled = false;
            }
        }

        public override void SetupBinding()
        {
            // Clearing first lets SetupBinding run again without adding a second Enabled binding,
            // which WinForms rejects.
            dtbEndDate.DataBindings.Clear();
            dtbStartDate.DataBindings.Clear();
            
            this.AddObjectLink(bCheckBoxWithBinding1, "DoNotShowDetails");
            this.AddObjectLink(ckShowAllUsers, "ShowAllUsers");
            this.AddObjectLink(cbUseDateFilter, "UseDateRange");
            this.AddObjectLink(dtbStartDate, "StartDate");
            this.AddObjectLink(dtbEndDate, "EndDate");
 
            // The start and end date boxes are enabled only while the date filter box is checked.
            dtbStartDate.DataBindings.Add("Enabled", cbUseDateFilter, "Checked");
            dtbEndDate.DataBindings.Add("Enabled", cbUseDateFilter, "Checked");
           

        }
    }
}
