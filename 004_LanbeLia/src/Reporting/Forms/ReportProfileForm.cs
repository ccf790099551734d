using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using LanbeLia.Controls.Internal;
using LanbeLia.Dialog.Base;
using LanbeLia.Dialog.Common;
using LanbeLia.Reporting.Other;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Data;
using MelveTor.Reporting;
using MelveTor.Tools;

namespace LanbeLia.Reporting.Forms
{
    /// <summary>
    /// The report profiles of the program (Reports › Report Profiles...): named lists of reports,
    /// each with its own options, that run together. Profiles and their reports are the admin
    /// database's ReportProfile and ReportProfileDetails rows.
    /// </summary>
    public class ReportProfileForm : BRALANORForm
    {
        private readonly ReportProfileDataSet dataSet = new ReportProfileDataSet();
        private readonly ListBox listProfiles = new ListBox { Dock = DockStyle.Left, Width = 200, DisplayMember = "profileName" };
        private readonly BDoubleBufferDataGridView gridReports = new BDoubleBufferDataGridView
        {
            Dock = DockStyle.Fill, AutoGenerateColumns = false, ReadOnly = true, AllowUserToAddRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false
        };

        public ReportProfileForm()
        {
            Text = "Report Profiles";
            Width = 760;
            Height = 440;
            gridReports.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "reportDisplayName", HeaderText = "Display Name", Width = 200 });
            gridReports.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "reportCategory", HeaderText = "Category", Width = 150 });
            gridReports.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "reportName", HeaderText = "Report", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34 };
            ReportFilterDialog.AddButton(buttons, "New Profile...", NewProfile);
            ReportFilterDialog.AddButton(buttons, "Delete Profile", DeleteProfile);
            ReportFilterDialog.AddButton(buttons, "Add Report...", AddReport);
            ReportFilterDialog.AddButton(buttons, "Remove Report", RemoveReport);
            ReportFilterDialog.AddButton(buttons, "Report Options...", EditOptions);
            ReportFilterDialog.AddButton(buttons, "Run Profile", RunProfile);
            ReportFilterDialog.AddButton(buttons, "Close", (sender, e) => Close());
            Controls.Add(gridReports);
            Controls.Add(listProfiles);
            Controls.Add(buttons);

            LoadProfiles();
            listProfiles.DataSource = dataSet.ReportProfile;
            // One view over all details, sorted by orderIndex; ShowProfileReports narrows it to
            // the selected profile with RowFilter.
            gridReports.DataSource = new DataView(dataSet.ReportProfileDetails) { Sort = "orderIndex" };
            // Subscribed after binding; the call below shows the reports of the profile selected
            // at start.
            listProfiles.SelectedIndexChanged += (sender, e) => ShowProfileReports();
            ShowProfileReports();
        }

        DatabaseConnectionInformation AdminDatabase
        {
            get { return ApplicationGlobal.DatabaseSettings.AdminConnectionInformation; }
        }

        ReportProfileDataSet.ReportProfileRow CurrentProfile
        {
            // listProfiles is bound to a DataTable, so its items are DataRowView. The result is
            // null when nothing is selected.
            get { return listProfiles.SelectedItem is DataRowView ? (ReportProfileDataSet.ReportProfileRow)((DataRowView)listProfiles.SelectedItem).Row : null; }
        }

        ReportProfileDataSet.ReportProfileDetailsRow CurrentReport
        {
            get { return gridReports.CurrentRow != null ? (ReportProfileDataSet.ReportProfileDetailsRow)((DataRowView)gridReports.CurrentRow.DataBoundItem).Row : null; }
        }

        /// <summary>The program's profiles and the reports of each.</summary>
        void LoadProfiles()
        {
            // Only this program's profiles, ordered by name.
            DataTable profiles = DataTools.GetDataSet(AdminDatabase, "*", "ReportProfile", "application", ((int)ApplicationGlobal.ApplicationConstants.ApplicationType).ToString(), "profileName").Tables[0];
            foreach (DataRow profile in profiles.Rows)
            {
                // Values go in column order: id, then profileName.
                dataSet.ReportProfile.Rows.Add(profile["id"], profile["profileName"]);
                foreach (DataRow detail in DataTools.GetDataSet(AdminDatabase, "*", "ReportProfileDetails", "ReportProfileID", StringTools.GetString(profile["id"]), "orderIndex").Tables[0].Rows)
                {
                    DataRow row = dataSet.ReportProfileDetails.NewRow();
                    foreach (DataColumn column in dataSet.ReportProfileDetails.Columns)
                        row[column] = detail.Table.Columns.Contains(column.ColumnName) ? detail[column.ColumnName] : DBNull.Value;
                    dataSet.ReportProfileDetails.Rows.Add(row);
                }
            }
        }

        void ShowProfileReports()
        {
            ReportProfileDataSet.ReportProfileRow profile = CurrentProfile;
            ((DataView)gridReports.DataSource).RowFilter = "ReportProfileID = " + (profile != null ? profile.id : -1);
        }

        void NewProfile(object sender, EventArgs e)
        {
            using (var form = new GetValue("Please enter the name of the new report profile", typeof(string)))
            {
                form.Text = "New Report Profile";
                string name = form.ShowDialog() == DialogResult.OK ? StringTools.GetString(form.Value).Trim() : string.Empty;
                if (name.Length == 0)
                    return;
                var values = new System.Collections.Generic.Dictionary<string, object>
                {
                    { "profileName", name },
                    { "application", (int)ApplicationGlobal.ApplicationConstants.ApplicationType }
                };
                // InsertRecord's result is taken as the new profile's id.
                long id = DataTools.ToType<long>(DataTools.InsertRecord(AdminDatabase, "ReportProfile", values));
                dataSet.ReportProfile.Rows.Add(id, name);
                // The new row was added last, so it is the last item in the list.
                listProfiles.SelectedIndex = listProfiles.Items.Count - 1;
            }
        }

        void DeleteProfile(object sender, EventArgs e)
        {
            ReportProfileDataSet.ReportProfileRow profile = CurrentProfile;
            if (profile == null || BMessageBox.ShowYesNoQuestion("Delete the report profile '" + profile.profileName + "' and its reports?") != DialogResult.Yes)
                return;
            // The details are gathered through the dataset relation and deleted while the profile
            // row is still intact.
            foreach (DataRow detail in profile.GetChildRows("ReportProfile_ReportProfileDetails"))
                DataTools.DeleteRecord(AdminDatabase, "ReportProfileDetails", "id", detail["id"]);
            DataTools.DeleteRecord(AdminDatabase, "ReportProfile", "id", profile.id);
            profile.Delete();
            // AcceptChanges takes the deleted rows out of the tables. The database was already
            // written directly, so the dataset keeps no pending changes.
            dataSet.AcceptChanges();
            ShowProfileReports();
        }

        void AddReport(object sender, EventArgs e)
        {
            if (CurrentProfile == null)
                return;
            using (var form = new ReportProfileAddReportForm(CurrentProfile.id, dataSet, gridReports))
            {
                form.ShowDialog();
            }
        }

        void RemoveReport(object sender, EventArgs e)
        {
            ReportProfileDataSet.ReportProfileDetailsRow report = CurrentReport;
            if (report == null)
                return;
            DataTools.DeleteRecord(AdminDatabase, "ReportProfileDetails", "id", report.id);
            report.Delete();
            dataSet.AcceptChanges();
        }

        void EditOptions(object sender, EventArgs e)
        {
            ReportProfileDataSet.ReportProfileDetailsRow report = CurrentReport;
            if (report == null)
                return;
            using (var form = new ReportProfileOptionsForm(report.reportName, report.reportCategory, report.reportDisplayName, report.id))
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Runs the profile's reports in order, each with its profile options; those for the screen
        /// open together in one window.
        /// </summary>
        void RunProfile(object sender, EventArgs e)
        {
            ReportProfileDataSet.ReportProfileRow profile = CurrentProfile;
            if (profile == null)
                return;
            var status = new StatusList();
            ReportProfileToScreenContainerForm container = null;
            foreach (ReportProfileDataSet.ReportProfileDetailsRow report in profile.GetChildRows("ReportProfile_ReportProfileDetails").Cast<ReportProfileDataSet.ReportProfileDetailsRow>().OrderBy(r => r.orderIndex))
            {
                IReportView reportView = ApplicationGlobal.ReportManager.GetReportInstance(report.reportCategory, report.reportName, report.id);
                // A missing report becomes a failure in the status list instead of stopping the
                // run.
                ErrorCode error = reportView == null ? new ErrorCode(false, "The report '" + report.reportName + "' was not found.") : null;
                // Screen reports are not disposed because the container shows them. Reports sent
                // elsewhere are disposed right after running.
                if (reportView != null && reportView.ReportOptions.ReportDestination == ReportDestination.Screen)
                {
                    error = reportView.LoadReportData();
                    if (error.Success)
                    {
                        // The container is made for the first screen report that loads, and shown
                        // once after the loop.
                        container = container ?? new ReportProfileToScreenContainerForm(profile.profileName);
                        container.AddReportToContainer(reportView, report.reportDisplayName);
                    }
                }
                else if (reportView != null)
                {
                    error = ApplicationGlobal.ReportManager.RunReportSilent(reportView, reportView.ReportOptions.ReportDestination);
                    reportView.Dispose();
                }
                status.AddErrorCode(error);
            }
            if (container != null)
                container.Show();
            // The status report appears only if some report did not succeed.
            if (status.Statuses.Any(code => code.StatusType != StatusType.Success))
                ApplicationGlobal.ReportManager.RunStatusListReport(status, "Report Profile '" + profile.profileName + "'");
        }
    }
}
