/*
 * Options form that, in SetupBinding, links a single checkbox through the base form's
 * AddObjectLink to the option name ShowUsersForEachDepartment.
 */
using System.Windows.Forms;
using LanbeLia.Reporting.Forms;
using MelveTor.Reporting;

namespace LanbeLia.Reporting.Options
{
    public partial class WorkFlowBaseReportOptionsForm : ReportOptionsBaseForm
    {
        public WorkFlowBaseReportOptionsForm(IReportView reportView) : base(reportView)
        {
            InitializeComponent();
        }

        public override void SetupBinding()
        {
            AddObjectLink(ckShowUsersForEachDepartment, "ShowUsersForEachDepartment");
        }
    }
}
