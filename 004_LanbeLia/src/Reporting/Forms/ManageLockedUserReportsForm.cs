using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Interfaces;
using MelveTor.Reporting;
using MelveTor.Settings;

namespace LanbeLia.Reporting.Forms
{
    /// <summary>
    /// Locks reports against editing: the checked reports of each category are recorded in the
    /// administration settings' ReportEditingLockedMap, saved on OK and reloaded on Cancel.
    /// </summary>
    public class ManageLockedUserReportsForm : BRALANORForm
    {
        private readonly IReportManager reportManager;
        private readonly AdministrationSettings administrationSettings;
        private readonly string initialCategoryName;
        private ListBox listCategories;
        private CheckedListBox listReports;
        private BButton btnOK;
        private BButton btnCancel;

        public ManageLockedUserReportsForm(IReportManager reportManager, AdministrationSettings administrationSettings, string initialCategoryName)
        {
            this.reportManager = reportManager;
            this.administrationSettings = administrationSettings;
            this.initialCategoryName = initialCategoryName;
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            foreach (ReportCategory category in from cat in reportManager.Categories.Values where cat.VisibleToUser orderby cat.Name select cat)
            {
                listCategories.Items.Add(category);
            }
            if (listCategories.Items.Count > 0)
            {
                object initialSelection = !string.IsNullOrEmpty(initialCategoryName) && reportManager.Categories.ContainsKey(initialCategoryName)
                    ? reportManager.Categories[initialCategoryName] : null;
                // Falls back to the first category when no name was given, the name is unknown, or
                // its category is hidden.
                listCategories.SelectedIndex = initialSelection != null && listCategories.Items.Contains(initialSelection) ? listCategories.Items.IndexOf(initialSelection) : 0;
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // The map is edited live as boxes are ticked. Any close other than OK, including the
            // title-bar close, reloads the settings and drops those edits.
            if (DialogResult == DialogResult.OK)
            {
                BaseSettingsManager.Save(administrationSettings);
                return;
            }
            BaseSettingsManager.Load(administrationSettings);
        }

        private void listCategories_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Detached while the list is refilled, so setting each report's initial check from the
            // settings cannot reach listReports_ItemCheck and rewrite the map.
            listReports.ItemCheck -= new ItemCheckEventHandler(listReports_ItemCheck);
            listReports.BeginUpdate();
            listReports.Items.Clear();
            ReportCategory category = listCategories.SelectedItem as ReportCategory;
            if (category != null)
            {
                foreach (ReportObject report in from report in category.Reports where report.VisibleToUser orderby report.Name select report)
                {
                    listReports.Items.Add(report, report.IsLocked(administrationSettings));
                }
            }
            listReports.EndUpdate();
            listReports.ItemCheck += new ItemCheckEventHandler(listReports_ItemCheck);
        }

        private void listReports_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            ReportObject report = listReports.Items[e.Index] as ReportObject;
            if (report == null)
            {
                return;
            }
            // Removing first keeps at most one entry per key, so the Add below never meets an
            // existing key, and an unchecked report ends with no entry.
            administrationSettings.ReportEditingLockedMap.Remove(report.LibraryKey);
            if (e.NewValue == CheckState.Checked)
            {
                administrationSettings.ReportEditingLockedMap.Add(report.LibraryKey, true);
            }
        }

        private void InitializeComponent()
        {
            Label lbCategories = new Label();
            Label lbReports = new Label();
            this.listCategories = new ListBox();
            this.listReports = new CheckedListBox();
            this.btnOK = new BButton();
            this.btnCancel = new BButton();
            this.SuspendLayout();
            this.Font = new Font("Tahoma", 8.25F);
            lbCategories.AutoSize = true;
            lbCategories.Location = new Point(10, 10);
            lbCategories.Text = "Categories";
            lbReports.AutoSize = true;
            lbReports.Location = new Point(200, 10);
            lbReports.Text = "Reports (check to lock from editing)";
            this.listCategories.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.listCategories.IntegralHeight = false;
            this.listCategories.Location = new Point(10, 28);
            this.listCategories.Size = new Size(180, 230);
            this.listCategories.SelectedIndexChanged += new EventHandler(this.listCategories_SelectedIndexChanged);
            this.listReports.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listReports.CheckOnClick = true;
            this.listReports.IntegralHeight = false;
            this.listReports.Location = new Point(200, 28);
            this.listReports.Size = new Size(280, 230);
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(324, 266);
            this.btnOK.Size = new Size(75, 24);
            this.btnOK.Text = "&OK";
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(405, 266);
            this.btnCancel.Size = new Size(75, 24);
            this.btnCancel.Text = "&Cancel";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(490, 300);
            this.Controls.AddRange(new Control[] { lbCategories, lbReports, listCategories, listReports, btnOK, btnCancel });
            this.Name = "ManageLockedUserReportsForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Lock User Reports from Editing";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
