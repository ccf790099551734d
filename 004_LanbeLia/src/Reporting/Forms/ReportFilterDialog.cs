using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

using LanbeLia.Dialog.Base;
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
    /// The advanced filters of a report on its master table: the ticked filters limit the report's
    /// population, all or any of them; each filter is a named list of conditions (EditFilterDialog,
    /// EditConditionDialog), and saved as a filter set or loaded from one. Filters and conditions are the
    /// admin database's ReportFilters and FilterConditions rows; the choice of filters is kept in
    /// the report's options.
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
            // The combo items must stay in the order of FilterConditionOperator's values, since
            // the index and the enum are cast to each other. The index is set before the handler
            // is attached, so the initial value does not count as a change.
            comboOperator.SelectedIndex = (int)reportView.ReportOptions.FilterConditionOperator;
            comboOperator.SelectedIndexChanged += (sender, e) => { reportView.ReportOptions.FilterConditionOperator = (FilterConditionOperator)comboOperator.SelectedIndex; HasChanges = true; };

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34 };
            AddButton(buttons, "New Filter...", NewFilter);
            AddButton(buttons, "Rename Filter...", RenameFilter);
            AddButton(buttons, "Delete Filter", DeleteFilter);
            AddButton(buttons, "Add Condition...", AddCondition);
            AddButton(buttons, "Edit Condition...", EditCondition);
            AddButton(buttons, "Delete Condition", DeleteCondition);
            AddButton(buttons, "Load Saved Filters...", LoadSavedFilters);
            AddButton(buttons, "Save Filters...", SaveFilters);
            AddButton(buttons, "Close", (sender, e) => Close());
            Controls.Add(listConditions);
            Controls.Add(listFilters);
            Controls.Add(comboOperator);
            Controls.Add(buttons);

            foreach (ReportFilter filter in reportFilterManager.ReportFilters.Values.Where(IsReportFilter).OrderBy(filter => filter.Name))
                listFilters.Items.Add(filter, reportView.ReportOptions.ReportFilterIDs.Contains(filter.Id));
            // Subscribed only after the saved ticks are set, so loading neither rewrites
            // ReportFilterIDs nor sets HasChanges.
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

        /// <summary>A filter of this report (and report profile entry) on its master table.</summary>
        bool IsReportFilter(ReportFilter filter)
        {
            // The master table name is matched case-insensitively; the report name and profile id
            // must match exactly.
            return string.Equals(filter.MasterTableName, reportView.MasterTableName, StringComparison.InvariantCultureIgnoreCase)
                   && filter.ReportName == reportView.ReportName && filter.ReportProfileDetailId == ReportCategory.GetReportProfileID(reportView);
        }

        ReportFilter SelectedFilter
        {
            get { return listFilters.SelectedItem as ReportFilter; }
        }

        void listFilters_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            long id = ((ReportFilter)listFilters.Items[e.Index]).Id;
            List<long> ids = reportView.ReportOptions.ReportFilterIDs;
            // ItemCheck is raised before the tick changes, and e.NewValue holds the new state.
            // Removing first keeps each id at most once. Advanced filters apply to the population
            // only while at least one filter is ticked.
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
            // Each entry pairs the condition with its text. DisplayMember shows the text, and
            // EditCondition and DeleteCondition read the condition from Key.
            listConditions.DisplayMember = "Value";
        }

        void NewFilter(object sender, EventArgs e)
        {
            using (var dialog = new EditFilterDialog { FilterEnabled = true })
            {
                // OK with a blank name adds nothing.
                if (dialog.ShowDialog() != DialogResult.OK || string.IsNullOrWhiteSpace(dialog.FilterName))
                    return;
                var filter = new ReportFilter(reportView.AdminConnectionInformation, reportView.ConnectionInformation, reportView.ApplicationType, ApplicationGlobal.User, ApplicationGlobal.TableInformationDictionary)
                {
                    Name = dialog.FilterName,
                    MasterTableName = reportView.MasterTableName,
                    ReportName = reportView.ReportName,
                    ReportProfileDetailId = ReportCategory.GetReportProfileID(reportView),
                    UserId = -1,
                    ConditionOperator = FilterConditionOperator.All
                };
                if (!filter.Insert())
                {
                    BMessageBox.ShowError("Adding the filter '" + filter.Name + "' failed.");
                    return;
                }
                // Keyed by the id the filter has after Insert.
                reportFilterManager.ReportFilters[filter.Id] = filter;
                // Items.Add returns the new index; selecting it shows the new filter's conditions.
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
                // Raises ItemCheck when the tick changes, so ReportFilterIDs follows the dialog's
                // choice.
                listFilters.SetItemChecked(listFilters.SelectedIndex, dialog.FilterEnabled);
                // Assigning the same object back makes the list redraw the entry under its new
                // name.
                listFilters.Items[listFilters.SelectedIndex] = filter;
                HasChanges = true;
            }
        }

        void DeleteFilter(object sender, EventArgs e)
        {
            ReportFilter filter = SelectedFilter;
            if (filter == null || BMessageBox.ShowYesNoQuestion("Delete the filter '" + filter.Name + "'?") != DialogResult.Yes)
                return;
            // Unticking first runs listFilters_ItemCheck while the item is still in the list. This
            // takes the deleted filter's id out of ReportFilterIDs and recomputes
            // ApplyAdvancedFiltersToPopulation.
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
            // The condition row exists before the dialog opens and is deleted again if the dialog
            // is cancelled, so a cancelled add leaves no row behind.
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
                // A dialog that disposed itself while being built counts as cancelled.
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
            // listConditions only holds conditions of the selected filter, so SelectedFilter is
            // set here.
            SelectedFilter.Conditions.Remove(condition);
            ShowConditions();
            HasChanges = true;
        }

        /// <summary>
        /// Adds the filters of a saved filter set of the master table to the report's filters,
        /// ticked as they were saved, with the set's all/any choice.
        /// </summary>
        void LoadSavedFilters(object sender, EventArgs e)
        {
            var savedFilters = ReportFilterManager.LoadSavedReportFilters(reportView.ApplicationType, reportView.AdminConnectionInformation, reportView.MasterTableName);
            using (var dialog = new ReportFilterManagementDialog(reportFilterManager, reportView, savedFilters, "Select the saved filters to load:", false))
            {
                if (dialog.ShowDialog() != DialogResult.OK || string.IsNullOrEmpty(dialog.SelectedFiltersXML))
                    return;
                List<ReportFilter> filters;
                FilterConditionOperator filterOperator;
                List<long> tickedFilterIds;
                ErrorCode error = GetReportFiltersFromXMLString(dialog.SelectedFiltersXML, reportView, out filters, out filterOperator, dialog.SelectedFiltersName, out tickedFilterIds, false);
                if (!error.Success)
                {
                    MiscTools.DisplayError(error, true, false);
                    return;
                }
                foreach (ReportFilter filter in filters)
                {
                    // Read before Insert, against the ids as they stand in the loaded set.
                    bool ticked = tickedFilterIds.Contains(filter.Id);
                    filter.Insert();
                    reportFilterManager.ReportFilters[filter.Id] = filter;
                    listFilters.Items.Add(filter, ticked);
                }
                // Fires the combo's handler when the index changes, which writes the set's all/any
                // choice into the report options.
                comboOperator.SelectedIndex = (int)filterOperator;
                HasChanges = true;
            }
        }

        /// <summary>
        /// Saves the master table's filters, which of them are ticked and the all/any choice as a
        /// filter set under a new name or over a saved one.
        /// </summary>
        void SaveFilters(object sender, EventArgs e)
        {
            DatabaseConnectionInformation admin = reportView.AdminConnectionInformation;
            var savedFilters = ReportFilterManager.LoadSavedReportFilters(reportView.ApplicationType, admin, reportView.MasterTableName);
            using (var dialog = new ReportFilterSaveForm(reportFilterManager, reportView, savedFilters, string.Empty))
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                string xml = GetFiltersXMLString(dialog.SelectedName);
                var savedSet = new Dictionary<string, object>
                {
                    { "name", dialog.SelectedName },
                    { "application", (int)reportView.ApplicationType },
                    { "MasterTableName", reportView.MasterTableName }
                };
                // savedSet doubles as the match on name, application and master table for an
                // update. For a new set it also gets the XML column.
                if (dialog.ExistingQuery)
                {
                    DataTools.UpdateRecord(admin, "SavedReportFilters", new Dictionary<string, object> { { "filtersXMLData", xml } }, savedSet);
                }
                else
                {
                    savedSet.Add("filtersXMLData", xml);
                    DataTools.InsertRecord(admin, "SavedReportFilters", savedSet);
                }
            }
        }

        /// <summary>The filter set as GetReportFiltersFromXMLString reads it.</summary>
        string GetFiltersXMLString(string queryName)
        {
            var stream = new MemoryStream();
            // UTF-8 without a byte order mark, so the string returned below does not begin with
            // one. The stream is read only after the writer is disposed and has flushed.
            using (XmlWriter xml = XmlWriter.Create(stream, new XmlWriterSettings { Indent = true, Encoding = new System.Text.UTF8Encoding(false) }))
            {
                xml.WriteStartDocument();
                xml.WriteStartElement("ReportFilters");
                xml.WriteStartElement("Application");
                xml.WriteElementString("ApplicationType", reportView.ApplicationType.ToString());
                xml.WriteEndElement();
                xml.WriteStartElement("Queries");
                xml.WriteStartElement("Query");
                xml.WriteElementString("QueryName", queryName);
                // Every item in listFilters is a ReportFilter, and all of them are written, ticked
                // or not.
                foreach (ReportFilter filter in listFilters.Items)
                {
                    xml.WriteStartElement("ReportFilter");
                    xml.WriteElementString("filterID", filter.Id.ToString());
                    xml.WriteElementString("filterName", filter.Name);
                    xml.WriteElementString("FilterConditionOperator", filter.ConditionOperator.ToString());
                    xml.WriteElementString("masterTableName", filter.MasterTableName);
                    xml.WriteStartElement("FilterConditions");
                    foreach (FilterCondition condition in filter.Conditions)
                    {
                        xml.WriteStartElement("FilterCondition");
                        xml.WriteElementString("conditionFieldName", condition.FieldName);
                        xml.WriteElementString("conditionFieldTable", condition.FieldTable);
                        xml.WriteElementString("conditionDisplayName", condition.DisplayName);
                        xml.WriteElementString("conditionOperator", condition.Operator.ToString());
                        // A null value is written as *NULL*, keeping it apart from an empty
                        // string.
                        xml.WriteElementString("conditionValue", condition.Value == null ? "*NULL*" : StringTools.GetString(condition.Value));
                        xml.WriteElementString("conditionValueType", condition.ValueType.ToString());
                        xml.WriteElementString("conditionValueDisplayString", condition.ValueDisplayString);
                        xml.WriteElementString("conditionValue2", condition.Value2 == null ? "*NULL*" : StringTools.GetString(condition.Value2));
                        xml.WriteElementString("conditionValue2DisplayString", condition.Value2DisplayString);
                        xml.WriteElementString("conditionFilterConditionDateModifierNumber", condition.FilterConditionDateModifierNumber.ToString());
                        xml.WriteElementString("conditionFilterConditionDateModifierType", condition.FilterConditionDateModifierType.ToString());
                        xml.WriteElementString("conditionFilterConditionDateModifierBeforeAfter", condition.FilterConditionDateModifierBeforeAfter.ToString());
                        xml.WriteElementString("conditionPeriodSpecifier", condition.PeriodSpecifier.ToString());
                        xml.WriteElementString("conditionPeriodNumber", condition.PeriodNumber.ToString());
                        xml.WriteElementString("conditionPeriodType", condition.PeriodType.ToString());
                        xml.WriteEndElement();
                    }
                    xml.WriteEndElement();
                    xml.WriteEndElement();
                }
                xml.WriteStartElement("EnabledFilters");
                // Ticked filters are listed again, by id only.
                foreach (ReportFilter filter in listFilters.CheckedItems)
                    xml.WriteElementString("filterID", filter.Id.ToString());
                xml.WriteEndElement();
                xml.WriteStartElement("MasterFilterConditionOperator");
                xml.WriteElementString("MasterFilterConditionOperatorValue", reportView.ReportOptions.FilterConditionOperator.ToString());
                // Also closes every element still open: MasterFilterConditionOperator, Query,
                // Queries and ReportFilters.
                xml.WriteEndDocument();
            }
            return new System.Text.UTF8Encoding(false).GetString(stream.ToArray());
        }

        /// <summary>
        /// Reads the filters of a saved filter set (its XML) for the report, keeping their ids, with
        /// the all/any choice and the ids of the filters that were ticked.
        /// </summary>
        public static ErrorCode GetReportFiltersFromXMLString(string xmlString, IReportView reportView, out List<ReportFilter> reportFilters,
            out FilterConditionOperator masterFilterConditionOperatorValue, string queryName, out List<long> listEnabledFilters, bool savePerUserReportFilters)
        {
            var manager = new ReportFilterManager(ApplicationGlobal.User, ApplicationGlobal.TableInformationDictionary);
            // Each call builds its own manager. It passes true and the current user's id along
            // with the caller's choice of per-user saving.
            return manager.GetReportFiltersFromXMLString(xmlString, reportView, out reportFilters, out masterFilterConditionOperatorValue, queryName,
                out listEnabledFilters, true, ApplicationGlobal.ApplicationConstants.ApplicationType, savePerUserReportFilters, ApplicationGlobal.User.Id);
        }
    }
}
