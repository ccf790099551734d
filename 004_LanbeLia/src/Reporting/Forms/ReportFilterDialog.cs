using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Reporting;

namespace LanbeLia.Reporting.Forms
{
    /// <summary>
    /// The advanced filters of a report's master table: the ticked filters limit the report's
    /// population, all or any of them; each filter is a named list of conditions (EditFilterDialog,
    /// EditConditionDialog). Filters and conditions are the admin database's ReportFilters and
    /// FilterConditions rows; the choice of filters is kept in the report's options.
    /// </summary>
    public class ReportFilterDialog : BRALANORForm
    {
        private readonly IReportView reportView;
        private readonly ReportFilterManager reportFilterManager;
        private readonly CheckedListBox listFilters = new CheckedListBox { Dock = DockStyle.Left, Width = 220, CheckOnClick = true };
        private readonly ListBox listConditions = new ListBox { Dock = DockStyle.Fill };
        private readonly ComboBox comboOperator = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };

        /// <summary>True once a filter, condition or the choice of filters changed.</summary>
        public bool HasChanges { get; private set; }

        public ReportFilterDialog(IReportView reportView)
        {
            this.reportView = reportView;
            Text = "Report Filters - " + reportView.ReportName;
            Width = 700;
            Height = 420;
            reportFilterManager = new ReportFilterManager(ApplicationGlobal.User, ApplicationGlobal.TableInformationDictionary);
            reportFilterManager.ForceFilterListReload(reportView.AdminConnectionInformation, reportView.ConnectionInformation, reportView.ApplicationType);

            comboOperator.Items.AddRange(new object[] { "Records must match all ticked filters", "Records may match any ticked filter" });
            comboOperator.SelectedIndex = (int)reportView.ReportOptions.FilterConditionOperator;
            comboOperator.SelectedIndexChanged += (sender, e) => { reportView.ReportOptions.FilterConditionOperator = (FilterConditionOperator)comboOperator.SelectedIndex; HasChanges = true; };

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34 };
            AddButton(buttons, "New Filter...", NewFilter);
            AddButton(buttons, "Rename Filter...", RenameFilter);
            AddButton(buttons, "Delete Filter", DeleteFilter);
            AddButton(buttons, "Add Condition...", AddCondition);
            AddButton(buttons, "Edit Condition...", EditCondition);
            AddButton(buttons, "Delete Condition", DeleteCondition);
            AddButton(buttons, "Close", (sender, e) => Close());
            Controls.Add(listConditions);
            Controls.Add(listFilters);
            Controls.Add(comboOperator);
            Controls.Add(buttons);

            foreach (ReportFilter filter in reportFilterManager.ReportFilters.Values.Where(IsReportFilter).OrderBy(filter => filter.Name))
                listFilters.Items.Add(filter, reportView.ReportOptions.ReportFilterIDs.Contains(filter.Id));
            listFilters.ItemCheck += listFilters_ItemCheck;
            listFilters.SelectedIndexChanged += (sender, e) => ShowConditions();
        }

        /// <summary>Adds a button to the dialog's button row.</summary>
        internal static void AddButton(FlowLayoutPanel panel, string text, EventHandler click)
        {
            var button = new Button { Text = text, AutoSize = true };
            button.Click += click;
            panel.Controls.Add(button);
        }

        /// <summary>A filter of the report's master table, for every report or for this one.</summary>
        bool IsReportFilter(ReportFilter filter)
        {
            return string.Equals(filter.MasterTableName, reportView.MasterTableName, StringComparison.InvariantCultureIgnoreCase)
                   && (string.IsNullOrEmpty(filter.ReportName) || filter.ReportName == reportView.ReportName);
        }

        ReportFilter SelectedFilter
        {
            get { return listFilters.SelectedItem as ReportFilter; }
        }

        void listFilters_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            long id = ((ReportFilter)listFilters.Items[e.Index]).Id;
            List<long> ids = reportView.ReportOptions.ReportFilterIDs;
            ids.Remove(id);
            if (e.NewValue == CheckState.Checked)
                ids.Add(id);
            reportView.ReportOptions.ApplyAdvancedFiltersToPopulation = ids.Count > 0;
            HasChanges = true;
        }

        void ShowConditions()
        {
            listConditions.Items.Clear();
            if (SelectedFilter != null)
                foreach (FilterCondition condition in SelectedFilter.Conditions)
                    listConditions.Items.Add(new KeyValuePair<FilterCondition, string>(condition, condition.DisplayName + " " + condition.Operator + " " + condition.ValueDisplayString + " " + condition.Value2DisplayString));
            listConditions.DisplayMember = "Value";
        }

        void NewFilter(object sender, EventArgs e)
        {
            using (var dialog = new EditFilterDialog { FilterEnabled = true })
            {
                if (dialog.ShowDialog() != DialogResult.OK || string.IsNullOrWhiteSpace(dialog.FilterName))
                    return;
                var filter = new ReportFilter(reportView.AdminConnectionInformation, reportView.ConnectionInformation, reportView.ApplicationType, ApplicationGlobal.User, ApplicationGlobal.TableInformationDictionary)
                {
                    Name = dialog.FilterName,
                    MasterTableName = reportView.MasterTableName,
                    ReportName = string.Empty,
                    ReportProfileDetailId = -1,
                    ConditionOperator = FilterConditionOperator.All
                };
                if (!filter.Insert())
                {
                    BMessageBox.ShowError("Adding the filter '" + filter.Name + "' failed.");
                    return;
                }
                reportFilterManager.ReportFilters[filter.Id] = filter;
                listFilters.SelectedIndex = listFilters.Items.Add(filter, dialog.FilterEnabled);
                HasChanges = true;
            }
        }

        void RenameFilter(object sender, EventArgs e)
        {
            ReportFilter filter = SelectedFilter;
            if (filter == null)
                return;
            using (var dialog = new EditFilterDialog { FilterName = filter.Name, FilterEnabled = listFilters.GetItemChecked(listFilters.SelectedIndex) })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                filter.Name = dialog.FilterName;
                filter.Save();
                listFilters.SetItemChecked(listFilters.SelectedIndex, dialog.FilterEnabled);
                listFilters.Items[listFilters.SelectedIndex] = filter;
                HasChanges = true;
            }
        }

        void DeleteFilter(object sender, EventArgs e)
        {
            ReportFilter filter = SelectedFilter;
            if (filter == null || BMessageBox.ShowYesNoQuestion("Delete the filter '" + filter.Name + "'?") != DialogResult.Yes)
                return;
            listFilters.SetItemChecked(listFilters.SelectedIndex, false);
            filter.Delete();
            reportFilterManager.ReportFilters.Remove(filter.Id);
            listFilters.Items.Remove(filter);
            ShowConditions();
            HasChanges = true;
        }

        void AddCondition(object sender, EventArgs e)
        {
            ReportFilter filter = SelectedFilter;
            if (filter == null)
                return;
            var condition = new FilterCondition(reportView.AdminConnectionInformation, reportView.ConnectionInformation, filter);
            condition.Insert(null, null);
            if (EditCondition(condition))
            {
                filter.Conditions.Add(condition);
                ShowConditions();
            }
            else
            {
                condition.Delete(null, null);
            }
        }

        void EditCondition(object sender, EventArgs e)
        {
            if (listConditions.SelectedItem != null && EditCondition(((KeyValuePair<FilterCondition, string>)listConditions.SelectedItem).Key))
                ShowConditions();
        }

        /// <summary>The condition dialog saves the condition when it closes with OK.</summary>
        bool EditCondition(FilterCondition condition)
        {
            using (var dialog = new EditConditionDialog(reportView, condition))
            {
                if (dialog.IsDisposed || dialog.ShowDialog() != DialogResult.OK)
                    return false;
                HasChanges = true;
                return true;
            }
        }

        void DeleteCondition(object sender, EventArgs e)
        {
            if (listConditions.SelectedItem == null)
                return;
            FilterCondition condition = ((KeyValuePair<FilterCondition, string>)listConditions.SelectedItem).Key;
            condition.Delete(null, null);
            SelectedFilter.Conditions.Remove(condition);
            ShowConditions();
            HasChanges = true;
        }

        /// <summary>
        /// Reads the filters of a saved filter set (its XML) for the report, keeping their ids, with
        /// the all/any choice and the ids of the filters that were ticked.
        /// </summary>
        public static ErrorCode GetReportFiltersFromXMLString(string xmlString, IReportView reportView, out List<ReportFilter> reportFilters,
            out FilterConditionOperator masterFilterConditionOperatorValue, string queryName, out List<long> listEnabledFilters, bool savePerUserReportFilters)
        {
            var manager = new ReportFilterManager(ApplicationGlobal.User, ApplicationGlobal.TableInformationDictionary);
            return manager.GetReportFiltersFromXMLString(xmlString, reportView, out reportFilters, out masterFilterConditionOperatorValue, queryName,
                out listEnabledFilters, true, ApplicationGlobal.ApplicationConstants.ApplicationType, savePerUserReportFilters, ApplicationGlobal.User.Id);
        }
    }
}
