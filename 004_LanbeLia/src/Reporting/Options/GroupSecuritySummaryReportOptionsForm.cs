/*
 * Options form that, in SetupBinding, links two checkboxes through the base form's AddObjectLink
 * to the option names ShowAllApplications and ShowNoAccessItems.
 */
using System.Windows.Forms;
using LanbeLia.Reporting.Forms;
using MelveTor.Reporting;

namespace LanbeLia.Reporting.Options
{
    public partial class GroupSecuritySummaryReportOptionsForm : ReportOptionsBaseForm
    {

        public GroupSecuritySummaryReportOptionsForm(IReportView reportView) : base(reportView)
        {
            InitializeComponent();
        }

        public override void SetupBinding()
        {
            AddObjectLink(ckShowAllApps, "ShowAllApplications");
            AddObjectLink(ckShowNoAccess, "ShowNoAccessItems");
        }


    }
}
