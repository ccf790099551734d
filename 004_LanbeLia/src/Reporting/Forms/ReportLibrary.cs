/*
 * Lets the user browse report categories and check reports on or off, storing each choice in the
 * user settings' enablement map only when it differs from the report's default. Loading fills the
 * category list. Selecting a category, or typing in the search box, rebuilds the report list.
 * Closing with OK saves the settings; any other close reloads them, which discards check-box
 * changes made while the form was open.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using LanbeLia.Dialog.Base;
using LanbeLia.Interfaces;
using MelveTor.Reporting;
using MelveTor.Settings;

namespace LanbeLia.Reporting.Forms {
    public partial class ReportLibrary : BRALANORForm {
        private IReportManager reportManager;
        private string initialCategoryName;
        private UserApplicationSettings userApplicationSettings;
        private String Filter {
            get { return tbFilter.Text; }
            set { tbFilter.Text = value; }
        }

        private ReportLibrary() {
            InitializeComponent();
        }

        public ReportLibrary(IReportManager reportManager, UserApplicationSettings userApplicationSettings, String initialCategoryName) : this() {
            this.userApplicationSettings = userApplicationSettings;
            this.reportManager = reportManager;
            this.initialCategoryName = initialCategoryName;
        }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            FillCategoryList();
        }

        protected override void OnClosed(EventArgs e) {
            base.OnClosed(e);
            // Check-box edits change userApplicationSettings as they happen, so a close other than
            // OK has to reload it to undo them.
            if(DialogResult == DialogResult.OK) {
                BaseSettingsManager.Save(userApplicationSettings);
                return;
            }
            BaseSettingsManager.Load(userApplicationSettings);
        }

        private void FillCategoryList() {
            try {
                listCategories.BeginUpdate();
                listCategories.Items.Clear();
                foreach(var category in (from cat in reportManager.Categories.Values
                                         where cat.VisibleToUser
                                         orderby cat.Name
                                         select cat))
                    listCategories.Items.Add(category);

                if(listCategories.Items.Count > 0) {
                    object initialSelection = listCategories.Items[0];
                    // Falls back to the first category when the name is empty, unknown, or names a
                    // hidden category; a hidden one is not in Items, so Contains fails and index 0
                    // is chosen.
                    if(initialCategoryName.HasValue() && reportManager.Categories.ContainsKey(initialCategoryName))
                        initialSelection = reportManager.Categories[initialCategoryName];
                    // Setting the selection raises SelectedIndexChanged, which loads that
                    // category's reports.
                    if(listCategories.Items.Contains(initialSelection))
                        listCategories.SelectedItem = initialSelection;
                    else
                        listCategories.SelectedIndex = 0;
                }
            } finally {
                listCategories.EndUpdate();
            }

        }
        private void btnOk_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.OK;
        }

        private void listCategories_SelectedIndexChanged(object sender, EventArgs e) {
            // The search text is cleared before loading so the new category is not filtered by the
            // previous search.
            Filter = string.Empty;
            LoadCurrentCategory();
        }
        
        private void LoadCurrentCategory() {
            try {
                listReports.BeginUpdate();
                listReports.Items.Clear();
                ReportCategory category = listCategories.SelectedItem as ReportCategory;
                // With no category selected, the finally block still calls EndUpdate and the
                // report list is left empty.
                if(category == null)
                    return;
                // An empty filter shows every visible report; otherwise a name must contain the
                // filter text, ignoring case.
                foreach (var report in (from report in category.Reports where report.VisibleToUser && reportManager.ShouldReportBeVisibleInReportLibrary(report) && (report.Name.ContainsCaseInsensitive(Filter) || string.IsNullOrEmpty(Filter)) orderby report.Name select report))
                    listReports.Items.Add(report, report.IsEnabled(userApplicationSettings));
            } finally {
                listReports.EndUpdate();
            }
        }

        private void listReports_ItemCheck(object sender, ItemCheckEventArgs e) {
            ReportObject report = listReports.Items[e.Index] as ReportObject;
            if(report == null)
                return;
            string key = report.LibraryKey;
            if(userApplicationSettings.ReportEnablementMap.ContainsKey(key))
                userApplicationSettings.ReportEnablementMap.Remove(key);
            // ItemCheck fires before the check state changes, so the incoming state is read from
            // NewValue.
            bool isChecked = e.NewValue == CheckState.Checked;
            // Only deviations are stored: if a report is enabled by default and the user unchecks
            // it, false is stored; if the user checks it again, the entry is removed and nothing
            // is added.
            if(isChecked != report.IsEnabledByDefault)
                userApplicationSettings.ReportEnablementMap.Add(key, isChecked);
        }

        private void tbFilter_TextChanged(object sender, EventArgs e) {
            LoadCurrentCategory();
        }
    }
}
