using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using MelveTor;
using MelveTor.Data.SqlClient;
using MelveTor.Reporting;
using MelveTor.TableViewInformation;
using LanbeLia.Data.SqlClient;
using LanbeLia.Dialog.Common;
using LanbeLia.Settings;
using LanbeLia.UserInterface;
using MelveTor.Tools;
using LanbeLia.Controls.Common;
using MelveTor.Data;
using System.Text;

using DisplayValuePair = LanbeLia.UserInterface.ControlTools.DisplayValuePair;
using Label = LanbeLia.Controls.Common.BLabel;

namespace LanbeLia.Reporting.Forms
{
    public partial class EditConditionDialog : LanbeLia.Dialog.Base.BRALANORForm
    {
        //
        // Class Members
        //
        FilterCondition currentCondition;
        /// <summary>
        /// Rebuilt by SetValueControl whenever the field changes, and hosted in panelValue and
        /// panelValue2. The second control is only shown for the PERIOD operator.
        /// </summary>
        Control valueControl;
        Control valueControl2;
        /// <summary>
        /// OnClosing refuses to close unless this is set or the result is Cancel. Every early
        /// return in the OK handler leaves it false, so the dialog stays open.
        /// </summary>
        bool bOkToClose;
        IReportView reportView;

        //
        // Properties
        //
        public DataTable DataTable
        {
            get
            {
                // Null when there is no report view, no filter options or no table selected.
                // Callers check for null before reading columns.
                if (reportView == null || FilterOptions == null || comboDataTables.BComboBox.SelectedItem == null)
                    return null;

                DataTable dt = (comboDataTables.BComboBox.SelectedItem as ReportDataTableFilters).GetDataTable(reportView);
                if (dt != null)
                    return dt;

                return null;
            }
        }

        public ReportDataSourceFilterOptions FilterOptions
        {
            get
            {
                // Without a report view there are no filter options. The constructor treats that
                // the same as having no filterable tables.
                if (reportView == null)
                    return null;

                return reportView.ReportDataSource.FilterOptions;
            }
        }

        bool _TableSelectionEnabled = true;
        public bool TableSelectionEnabled
        {
            get { return _TableSelectionEnabled; }
            set
            {
                // The early return skips touching the controls when nothing changes.
                if (_TableSelectionEnabled == value)
                    return;

                _TableSelectionEnabled = value;
                // FieldSelectionEnabled drives the same table combo, search button and favorites
                // link, so whichever of the two properties is set last decides their state.
                comboDataTables.Enabled = _TableSelectionEnabled;
                btnSearch.Visible = _TableSelectionEnabled;
                linkReportFavorites.Visible = _TableSelectionEnabled;
            }
        }

        bool _FieldSelectionEnabled = true;
        public bool FieldSelectionEnabled
        {
            get { return _FieldSelectionEnabled; }
            set
            {
                if (_FieldSelectionEnabled == value)
                    return;

                _FieldSelectionEnabled = value;
                comboField.Enabled = _FieldSelectionEnabled;
                comboDataTables.Enabled = _FieldSelectionEnabled;
                btnSearch.Visible = _FieldSelectionEnabled;
                linkReportFavorites.Visible = _FieldSelectionEnabled;
            }
        }

        //
        // Methods
        //
        public EditConditionDialog(IReportView reportView, FilterCondition condition)
        {
            InitializeComponent();
            this.reportView = reportView;

            currentCondition = condition;

            //
            // Make sure there are tables that allow filtering
            //
            if (FilterOptions == null || FilterOptions.FiltersAllowed.Count == 0)
            {
                // Without a filterable table the rest of the constructor cannot run, because it
                // reads FilterOptions.FiltersAllowed and the selected table.
                BMessageBox.ShowError("There currently no tables setup to allow filtering for this report.");
                Close();
                return;
            }
            
            //
            // Setup Control Data Bindings
            //
            SetupBindings();

            //
            // Fill the data
            //
            FillDataTablesComboBox();
            LoadFieldList();
            // This runs before the change handlers at the end of the constructor are attached.
            // Setting the radio buttons and the modifier type here therefore does not fire them.
            InitializeControlValues();

            //
            // We need to adjust the form size for the date modifier group
            //
            if (ApplicationGlobal.ApplicationConstants.UseAdvancedDateFiltering)
                this.Height += rbCurrentDate.Height + rbCurrentDate.Margin.Top + rbCurrentDate.Margin.Bottom;

            //
            // Setup event handlers
            //
            rbValue.CheckedChanged += rbValue_CheckedChanged;
            rbCurrentDate.CheckedChanged += rbCurrentDate_CheckedChanged;
            cbDateModifierType.SelectedIndexChanged += cbDateModifierType_SelectedIndexChanged;
        }

        void InitializeControlValues()
        {
            //
            // Setup the value/field/promptForValue radio buttons
            //
            if (currentCondition.ValueType == ReportFilterValueType.Field)
            {
                rbValue.Checked = false;
                rbField.Checked = true;
                rbPromptForValue.Checked = false;
                rbCurrentDate.Checked = false;
            }
            else if (currentCondition.ValueType == ReportFilterValueType.Value)
            {
                rbValue.Checked = true;
                rbField.Checked = false;
                rbPromptForValue.Checked = false;
                rbCurrentDate.Checked = false;
            }
            else if (currentCondition.ValueType == ReportFilterValueType.PromptForValue)
            {
                rbValue.Checked = false;
                rbField.Checked = false;
                rbPromptForValue.Checked = true;
                rbCurrentDate.Checked = false;
            }
            else if (currentCondition.ValueType == ReportFilterValueType.CurrentDate)
            {
                rbValue.Checked = false;
                rbField.Checked = false;
                rbPromptForValue.Checked = false;
                rbCurrentDate.Checked = true;
            }

            //
            // Make sure the field combobox index is valid
            //
            if (comboField.SelectedIndex == -1 && comboField.Items.Count > 0)
                comboField.SelectedIndex = 0;

            //
            // Setup the initial control and the operator
            //
            SetValueControl();
            // SetValueControl must run first, because it fills the operator list. If the
            // condition's operator is not in that list, IndexOf gives -1 and the operator chosen
            // while filling the list stays selected.
            int operatorIndex = comboOperator.Items.IndexOf(currentCondition.OperatorVerboseStrings[currentCondition.Operator]);
            if (operatorIndex >= 0)
                comboOperator.SelectedIndex = operatorIndex;

            //
            // If the value is there, then show it
            //
            if (valueControl != null)
            {
                // Stored values are copied into the controls only in Value mode. In Field mode the
                // compare combos are restored later by LoadCompareFieldList, matching on display
                // text.
                if (rbValue.Checked)
                {
                    ControlManager.SetValue(valueControl, currentCondition.Value);
                    ControlManager.SetValue(valueControl2, currentCondition.Value2);
                }
            }

            //
            // Setup Date Modifier Section
            //
            nbDateModifier.Value = currentCondition.FilterConditionDateModifierNumber;
            // This is called directly because the type combo's change handler is not attached yet.
            // It sets the bound and clamps the stored number to it.
            SetDateModifierMaxValues(currentCondition.FilterConditionDateModifierType);
            nbDateModifier.Minimum = 0;

            // The combo index is cast straight back to the enum at 1091 and in the OK handler.
            // That only works while the enum values run 0, 1, 2 and so on in declaration order,
            // since GetNames lists names in value order.
            cbDateModifierType.Items.AddRange(
                Enum.GetNames(typeof(FilterConditionDateModifierType))
                .Select(name => name.ToLower())
                .ToArray());
            cbDateModifierType.SelectedIndex = (int)currentCondition.FilterConditionDateModifierType;

            cbDateModifierBeforeAfter.Items.AddRange(
                Enum.GetNames(typeof(FilterConditionDateModifierBeforeAfter))
                .Select(name => name.ToLower())
                .ToArray());
            // This relies on the same rule: the combo position must equal the enum value.
            cbDateModifierBeforeAfter.SelectedIndex = (int)currentCondition.FilterConditionDateModifierBeforeAfter;

            //
            // Setup Period group
            //
            cbPeriodSpecifier.Items.AddRange(Enum.GetNames(typeof(PeriodSpecifier)));
            cbPeriodSpecifier.SelectedIndex = (int) currentCondition.PeriodSpecifier;

            nbPeriodNumber.Value = currentCondition.PeriodNumber;

            // Each entry keeps an "(s)" marker. GetPeriodTypeDescription removes it when the
            // period number is 1. The index-to-enum rule applies here too.
            cbPeriodType.Items.AddRange(
                Enum.GetNames(typeof (PeriodType))
                    .Select(
                        name =>
                        String.Join("-", MelveTor.Tools.StringTools.SpaceString(name.Replace("s", "(s)")).Split(' '))
                                .ToLower())
                    .ToArray());
            cbPeriodType.SelectedIndex = (int) currentCondition.PeriodType;

            UpdateAdvancedDateControls();
        }

        private void SetDateModifierMaxValues(FilterConditionDateModifierType filterConditionDateModifierType)
        {
            // Upper bounds per unit: 730 days, 250 weeks, 120 months, 50 years or 100 quarters.
            // Any other type leaves the current maximum in place.
            if (filterConditionDateModifierType == FilterConditionDateModifierType.Days)
                nbDateModifier.Maximum = 365 * 2;
            else if (filterConditionDateModifierType == FilterConditionDateModifierType.Weeks)
                nbDateModifier.Maximum = 250;
            else if (filterConditionDateModifierType == FilterConditionDateModifierType.Months)
                nbDateModifier.Maximum = 12 * 10;
            else if (filterConditionDateModifierType == FilterConditionDateModifierType.Years)
                nbDateModifier.Maximum = 50;
            else if (filterConditionDateModifierType == FilterConditionDateModifierType.Quarters)
                nbDateModifier.Maximum = 100;

            // The number is clamped down so a unit change never leaves it above the new bound. For
            // example, 400 with days becomes 250 after switching to weeks.
            if (nbDateModifier.Maximum < nbDateModifier.Value)
                nbDateModifier.Value = nbDateModifier.Maximum;
        }

        /// <summary>
        /// Fills the data tables combo box.  The user can select which table they want to filter on.
        /// </summary>
        void FillDataTablesComboBox()
        {
            comboDataTables.BComboBox.Items.Clear();

            // Items are added in the order the FiltersAllowed dictionary gives its values.
            foreach (ReportDataTableFilters df in FilterOptions.FiltersAllowed.Values)
                comboDataTables.BComboBox.Items.Add(df);

            //
            // Check if this report only has one option for filtering.  If so, we don't want to allow modification...
            //
            if (FilterOptions.FiltersAllowed.Count == 1)
            {
                var myData = comboDataTables.BComboBox.Items[0].ToString();
                comboDataTables.ShowReadOnlyControl(true);
                comboDataTables.Text = myData;
            }
            else
            {
                comboDataTables.ShowReadOnlyControl(false);

                //
                // If current condition is empty then just select the first table in the list of data tables.
                //
                if (currentCondition == null || string.IsNullOrEmpty(currentCondition.FieldTable) || !FilterOptions.FiltersAllowed.ContainsKey(currentCondition.FieldTable))
                {
                    // This falls back to the first table when the condition has no table, or when
                    // its table is not among the filterable ones.
                    comboDataTables.BComboBox.SelectedIndex = 0;
                    return;
                }

                comboDataTables.BComboBox.SelectedItem = FilterOptions.FiltersAllowed[currentCondition.FieldTable];
            }
        }

        void SetupBindings()
        {
            // The value editors follow rbValue and the compare-field editors follow rbField.
            // Prompt and Current Date have no binding, so choosing either leaves both groups
            // disabled.
            panelValue.DataBindings.Add("Enabled", rbValue, "Checked");
            panelValue2.DataBindings.Add("Enabled", rbValue, "Checked");
            lbValueAnd.DataBindings.Add("Enabled", rbValue, "Checked");

            comboCompareField.DataBindings.Add("Enabled", rbField, "Checked");
            comboCompareField2.DataBindings.Add("Enabled", rbField, "Checked");
            btnSearch1.DataBindings.Add("Enabled", rbField, "Checked");
            btnSearch2.DataBindings.Add("Enabled", rbField, "Checked");
            lbFieldAnd.DataBindings.Add("Enabled", rbField, "Checked");
        }

        /// <summary>
        /// This will load the operator list with verbose strings.
        /// </summary>
        void LoadOperatorList(DataColumn column)
        {
            Type columnType = column.DataType;

            // The current operator text is remembered before the list is cleared. It is reselected
            // if the new column still supports it; otherwise the first operator is chosen.
            string selectedOperator = comboOperator.SelectedItem.ToType<string>();
            comboOperator.Items.Clear();

            //
            // Get table and field information for the selected field.  If it's Indexable then set the type to int so it shows the correct operators
            //
            var tableViewInformation = ApplicationGlobal.TableViewInformationManager.GetTableViewInformation(DataTable.TableName);
            // Index-based fields are offered the operators of an int column, whatever their stored
            // type.
            if (tableViewInformation != null && tableViewInformation.TableInformation != null && tableViewInformation.TableInformation.IndexColumns.ContainsKey(column.ColumnName) && tableViewInformation.TableInformation.IndexColumns[column.ColumnName].IsIndexBasedField)
                columnType = typeof(int);

            //
            // Loop through the Enums to get all the operators
            //
            foreach (FilterOperatorType foType in Enum.GetValues(typeof(FilterOperatorType)))
                //
                // Make sure that this column supports the filter operator type before we add it
                //
                if (currentCondition.ControlSupportsFilterOperator(columnType, foType) && reportView.ReportDataSource.ColumnSupportsFilterOperator(column, foType))
                    comboOperator.Items.Add(currentCondition.OperatorVerboseStrings[foType]);

            // Operators are compared by their verbose text, the same strings that were added to
            // the list.
            if (comboOperator.Items.Contains(selectedOperator))
            {
                comboOperator.SelectedIndex = comboOperator.Items.IndexOf(selectedOperator);
            }
            else
            {
                comboOperator.SelectedIndex = 0;
            }

            UpdateAdvancedDateControls();
        }

        void LoadFieldList()
        {
            comboField.BeginUpdate();
            comboField.Items.Clear();

            if (DataTable == null)
                return;

            //
            // We want to pull out the field names we need.
            // But we also need to determine if the data we are filtering on in
            // the report contains a column name on the list of allowable columns.
            // If it does we will allow filtering on it, if not then we will
            // not allow filtering on it.
            // Pulling these out and storing it will help us achieve this.
            //
            ReportDataTableFilters current = FilterOptions.FiltersAllowed[DataTable.TableName];
            // With ColumnsExcluded, ColumnNames lists the columns to hide. With ColumnsIncluded,
            // it lists the only columns to show. Any other usage type shows every column.
            List<string> columnsNeeded = current.ColumnNames;
            List<string> currentFieldNames = new List<string>();

            foreach (DataColumn dc in DataTable.Columns)
            {
                if (current.ColumnNamesUsageType == ColumnNameUsageType.ExcludeColumnNamesListed)
                {
                    if (columnsNeeded.Contains(dc.ColumnName))
                        continue;
                }
                else if (current.ColumnNamesUsageType == ColumnNameUsageType.IncludeColumnNamesListed)
                {
                    if (!columnsNeeded.Contains(dc.ColumnName))
                        continue;
                }

                //
                // Only allow each column once if we have to...
                //
                if (!currentFieldNames.Contains(dc.ColumnName.Trim()))
                {
                    //
                    // Get display string, usually from database
                    //
                    string displayName = ApplicationGlobal.FieldManager.GetDisplayString(DataTable.TableName, dc.ColumnName);

                    //
                    // Add to list as a DisplayValuePair object so we can use the display member for display
                    // and the value member for the real value.
                    //
                    comboField.Items.Add(new DisplayValuePair(displayName, dc.ColumnName));
                    currentFieldNames.Add(dc.ColumnName.Trim());
                }
            }
            comboField.EndUpdate();
            
            //
            // Set the combobox display and value members
            //
            comboField.DisplayMember = "Display";
            comboField.ValueMember = "Value";

            //
            // If the field in the combobox is equivalent to the column being edited, select the item in the combobox
            //
            for (int i = 0; i < comboField.Items.Count; i++)
            {
                DisplayValuePair dvp = comboField.Items[i] as DisplayValuePair;
                // The match is on column name, but selection happens by setting Text to the
                // condition's display name. If that text matches no item, nothing is selected and
                // the fallback below picks the first item.
                if (dvp.Value.ToString() == currentCondition.FieldName)
                {
                    comboField.Text = currentCondition.DisplayName;
                    break;
                }
            }

            //
            // Set the combobox to index 0 if we didn't find it.
            //
            if (comboField.SelectedIndex == -1 && comboField.Items.Count > 0)
                comboField.SelectedIndex = 0;

            //
            // Update the controls for the advanced date options options
            //
            UpdateAdvancedDateControls();
        }

        /// <summary>
        /// Both compare combos get the same DisplayValuePair instances. The saved compare fields
        /// are found again by display text, not by column name.
        /// </summary>
        void LoadCompareFieldList()
        {
            DisplayValuePair dvpValue = null;
            DisplayValuePair dvpValue2 = null;
            comboCompareField.Items.Clear();
            comboCompareField2.Items.Clear();

            //
            // Store them in a list and check if they are available
            // when we need to select them
            //
            List<DataColumn> compatableColumns = GetComparableFields();

            if (compatableColumns.Count <= 0)
                return;

            foreach (DataColumn dc in compatableColumns)
            {
                //
                // Get display string, usually from database
                //
                string displayName = ApplicationGlobal.FieldManager.GetDisplayString(DataTable.TableName, dc.ColumnName);

                //
                // Add to list as a DisplayValuePair object so we can use the display member for display
                // and the value member for the real value.
                //
                DisplayValuePair dvp = new DisplayValuePair(displayName, dc.ColumnName);

                // Every column is added to the second combo as well, even while it is hidden. It
                // only becomes visible for PERIOD.
                comboCompareField.Items.Add(dvp);
                comboCompareField2.Items.Add(dvp);

                if (currentCondition.ValueDisplayString == displayName)
                    dvpValue = dvp;

                if (currentCondition.Value2DisplayString == displayName)
                    dvpValue2 = dvp;
            }

            //
            // Set combo box display and value members
            //
            comboCompareField.DisplayMember = "Display";
            comboCompareField.ValueMember = "Value";
            comboCompareField2.DisplayMember = "Display";
            comboCompareField2.ValueMember = "Value";

            //
            // Disable "Another Field" if there are no fields to compare to
            //
            if (comboCompareField.Items.Count == 0)
            {
                if (rbField.Checked)
                    rbField.Checked = false;

                if (!rbValue.Checked)
                    rbValue.Checked = true;

                if (rbField.Enabled)
                {
                    rbField.Enabled = false;
                    comboCompareField.Enabled = false;
                    comboCompareField2.Enabled = false;
                }
            }
            else
            {
                //
                // Enable "Another Field".
                //
                if (!rbField.Enabled)
                {
                    rbField.Enabled = true;
                    comboCompareField.Enabled = rbField.Checked;
                    comboCompareField2.Enabled = rbField.Checked;
                }

                //
                // If we found the previous value
                //
                if (dvpValue != null && comboCompareField.SelectedItem != dvpValue)
                    comboCompareField.SelectedItem = dvpValue;
                else
                    comboCompareField.SelectedIndex = 0;

                if (dvpValue2 != null && comboCompareField2.SelectedItem != dvpValue2)
                    comboCompareField2.SelectedItem = dvpValue2;
                else
                    comboCompareField2.SelectedIndex = 0;
            }
        }

        List<DataColumn> GetComparableFields()
        {
            List<DataColumn> compatableColumns = new List<DataColumn>();

            if (DataTable == null)
                return compatableColumns;

            // With items present but none selected there is nothing to compare against, so the
            // list stays empty.
            if (comboField.SelectedIndex == -1 && comboField.Items.Count > 0)
                return compatableColumns;
            
            DisplayValuePair dvp = comboField.SelectedItem as DisplayValuePair;
            if (dvp == null)
                return compatableColumns;

            // If the selected column is not found, this stays null. No column then matches by
            // type, and none counts as numeric.
            Type currentColumnType = null;
            foreach (DataColumn dc in DataTable.Columns)
            {
                if (dc.ColumnName != null && dc.ColumnName.Equals(dvp.Value))
                {
                    currentColumnType = dc.DataType;
                    break;
                }
            }

            //
            // Check to ensure that this data source allows either excluding the specific column
            // names, or including the specific column names.  If a specific column name is 
            // required then we need to check to make sure it's there.
            //
            ReportDataTableFilters current = FilterOptions.FiltersAllowed[DataTable.TableName];
            List<string> columnsNeeded = current.ColumnNames;
            // The same include and exclude rules as LoadFieldList apply, so a compare field is
            // always a field the user could also filter on.
            foreach (DataColumn dc in DataTable.Columns)
            {
                //
                // Skip this column if need be...
                //
                if (current.ColumnNamesUsageType == ColumnNameUsageType.ExcludeColumnNamesListed)
                {
                    if (columnsNeeded.Contains(dc.ColumnName))
                        continue;
                }
                else if (current.ColumnNamesUsageType == ColumnNameUsageType.IncludeColumnNamesListed)
                {
                    if (!columnsNeeded.Contains(dc.ColumnName))
                        continue;
                }
                
                //
                // Pass initially, we will now check if the column is numeric, since it isn't
                // an exact match...
                //
                bool isCompatable = false;

                //
                // Match if they are the same type
                //
                if (currentColumnType == dc.DataType)
                    isCompatable = true;
                
                //
                // But if they aren't the same type, match if they are both numeric...
                //
                if (!isCompatable && IsNumericType(currentColumnType) && IsNumericType(dc.DataType))
                    isCompatable = true;

                //
                // Only compare about if they are the same column or not.  Even if we match two fields are the same column it won't be valid...
                //
                if (isCompatable && !dc.ColumnName.Equals(dvp.Value))
                    compatableColumns.Add(dc);
            }

            return compatableColumns;
        }

        bool IsNumericType(Type type)
        {
            // Only these six types count as numeric. Byte, the unsigned integers and any other
            // type match only a column of the very same type.
            if (type == typeof(double) ||
                type == typeof(Int16) ||
                type == typeof(Int32) ||
                type == typeof(Int64) ||
                type == typeof(decimal) ||
                type == typeof(float))
                return true;

            return false;
        }

        /// <summary>
        /// This function sets up the value controls for the selected field.
        /// </summary>
        void SetValueControl()
        {
            //
            // First, remember the type of the current control
            //
            Type cType = null;

            // The old control type is kept so the operator list is reloaded only when the kind of
            // editor changes. On the first call it is null, so the list is always loaded.
            if (valueControl != null)
                cType = valueControl.GetType();

            //
            // Remove this control and setup a new one...
            //
            if (panelValue.Controls.Contains(valueControl))
                panelValue.Controls.Remove(valueControl);

            if (panelValue2.Controls.Contains(valueControl2))
                panelValue2.Controls.Remove(valueControl2);

            //
            // If no data table is loaded, don't attempt to load data columns.
            //
            if (DataTable == null)
                return;

            //
            // First hide all lookup buttons
            //
            btnLookup.Visible = btnLookup2.Visible = false;

            //
            // Now load the control that corresponds to the data field
            //
            TableViewInformationBase tableViewInformation = ApplicationGlobal.TableViewInformationManager.GetTableViewInformation(DataTable.TableName);
            DisplayValuePair dvp = comboField.SelectedItem as DisplayValuePair;

            // nothing selected so bail
            if (dvp == null)
                return;

            // The column is looked up by the name stored in the selected item. The field list only
            // holds columns of this table.
            DataColumn dataColumn = DataTable.Columns[dvp.Value.ToString()];
            
            Type dataType = dataColumn.DataType;
            
            //
            // If this column exists in the index columns then we need to get the data type from the index column.
            //
            if (tableViewInformation != null && tableViewInformation.TableInformation != null && tableViewInformation.TableInformation.IndexColumns.ContainsKey(dataColumn.ColumnName))
            {
                dataType = tableViewInformation.TableInformation.GetColumnDataTypes(dataColumn.ColumnName).DataType;
                    // Index-based fields are asked for a BComboBox editor, which is then filled
                    // with their string values below.
                    if (tableViewInformation.TableInformation.IndexColumns[dataColumn.ColumnName].IsIndexBasedField)
                        dataType = typeof(BComboBox);
            }

            valueControl = GetValueControl(dataType, dataColumn);

            valueControl2 = GetValueControl(dataType, dataColumn);
            
            //
            // If it's marked then we need to have marked be an option...
            //
            if ((tableViewInformation != null && dvp.Value.ToString().ToLower() == tableViewInformation.MarkedFieldName) || (tableViewInformation == null && dvp.Value.ToString().ToLower() == "marked"))
            {
                // The OK handler recognises this editor by its "Marked" text and saves the user's
                // marking id in place of the check state.
                valueControl = new CheckBox();
                valueControl.Text = "Marked";

                valueControl2 = new CheckBox();
                valueControl2.Text = "Marked";
            }

            //
            // Populate the combo box with the index based bound values
            //
            if (valueControl.GetType() == typeof(BComboBox) && tableViewInformation != null && tableViewInformation.TableInformation != null && tableViewInformation.TableInformation.IndexColumns.ContainsKey(dataColumn.ColumnName) && tableViewInformation.TableInformation.IndexColumns[dataColumn.ColumnName].IndexBasedStringValues != null && tableViewInformation.TableInformation.IndexColumns[dataColumn.ColumnName].IndexBasedStringValues.Length > 0)
            {
                BComboBox bcb = (valueControl as BComboBox);
                bcb.IndexBased = true;

                //
                // If this is a number based index then hide numbers and display text
                //
                if (tableViewInformation.TableInformation.IndexColumns[dataColumn.ColumnName].ColumnStringType == ColumnStringsTypes.Enumeration
                    )
                    bcb.IndexBased = false;

                bcb.BeginUpdate();
                bcb.Items.AddRange(tableViewInformation.TableInformation.IndexColumns[dataColumn.ColumnName].IndexBasedStringValues);
                // The first string is preselected, so an index-based value is never empty when OK
                // is pressed.
                bcb.SelectedIndex = 0;
                bcb.EndUpdate();

                bcb.AutoCompleteSource = AutoCompleteSource.ListItems;
                bcb.AutoCompleteMode = AutoCompleteMode.SuggestAppend;

                //
                // Populate the 2nd control with all the same information
                //
                BComboBox bcb2 = (valueControl2 as BComboBox);
                bcb2.IndexBased = true;

                //
                // If this is a number based index then hide numbers and display text
                //
                if (tableViewInformation.TableInformation.IndexColumns[dataColumn.ColumnName].ColumnStringType == ColumnStringsTypes.Enumeration
                    )
                    bcb2.IndexBased = false;

                bcb2.BeginUpdate();
                bcb2.Items.AddRange(tableViewInformation.TableInformation.IndexColumns[dataColumn.ColumnName].IndexBasedStringValues);
                bcb2.SelectedIndex = 0;
                bcb2.EndUpdate();

                bcb2.AutoCompleteSource = AutoCompleteSource.ListItems;
                bcb2.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            }

            //
            // If it's a number box then use comma's
            //
            if (valueControl != null && (valueControl is BNumberBox))
                (valueControl as BNumberBox).UseComma = true;

            if (valueControl2 != null && (valueControl2 is BNumberBox))
                (valueControl2 as BNumberBox).UseComma = true;

            //
            // If it's a date then we want to pull the date look button and throw it on
            // 
            if (valueControl.GetType() == typeof(BDateTextBox))
            {
                // The text box comes first in the tab order, then its date button.
                btnDateLookup.TabIndex = 1;
                valueControl.TabIndex = 0;
                btnDateLookup.ResultControl = valueControl as BDateTextBox;
                btnDateLookup.Visible = true;

                //
                // This date button doesn't automatically resize the control because
                // it's only a 24 size.
                //
                valueControl.Size = new Size(74, valueControl.Size.Height);
                // With the text box 74 wide, the button is placed at x 80, leaving a 6 pixel gap.
                btnDateLookup.Location = new Point(valueControl.Size.Width + 6, btnDateLookup.Location.Y);

                // Do the same for the 2nd text box
                btnDateLookup2.TabIndex = 1;
                valueControl2.TabIndex = 0;
                btnDateLookup2.ResultControl = valueControl2 as BDateTextBox;
                btnDateLookup2.Visible = true;

                //
                // This date button doesn't automatically resize the control because
                // it's only a 24 size.
                //
                valueControl2.Size = new Size(74, valueControl2.Size.Height);
                btnDateLookup2.Location = new Point(valueControl2.Size.Width + 6, btnDateLookup2.Location.Y);
            }
            else
            {
                ReportDataTableFilters c = FilterOptions.FiltersAllowed[DataTable.TableName];

                //
                // Setup the Lookup button for lookup tables
                //
                if (c.ColumnLookups.ContainsKey(dataColumn.ColumnName))
                {
                    // Lookup buttons appear only for columns listed in the table's ColumnLookups;
                    // all other fields keep them hidden.
                    btnLookup.Visible = btnLookup2.Visible = true;
                    var lookupInfo = c.ColumnLookups[dataColumn.ColumnName];

                    btnLookup.TableName = btnLookup2.TableName = lookupInfo.LookupTable;
                    btnLookup.ResultField = btnLookup2.ResultField = lookupInfo.LookupColumn;
                    
                    if (lookupInfo.Distinct == true)
                    {
                        //Get Provider so delimiters work with other SQL than just MS SQL Server
                        LorreviaProvider provider = LanbeLia.Data.SqlClient.LorreviaProviderFactory.GetProvider();
                        
                        //Cannot use pre-defined search methods.  Need to use custom select with distinct.
                        btnLookup.UseCustomDataTable = btnLookup2.UseCustomDataTable = true;
                        
                        // The query is built when the button asks for data, using the provider's
                        // delimiters for the column and table. The where clause follows WHERE
                        // exactly as given, so a distinct lookup needs a non-empty clause.
                        btnLookup.GetCustomDataSet = btnLookup2.GetCustomDataSet = sender =>
                        {
                            BLookupButton b = sender as BLookupButton;
                            b.CustomResultsDataTable = DataTools.GetDataTable(ApplicationGlobal.ApplicationDatabaseSettings.DbInfo,
                                    string.Format("SELECT DISTINCT {0} FROM {1} WHERE {2}", 
                                            provider.DelimitColumn(lookupInfo.LookupColumn), 
                                            provider.DelimitTable(lookupInfo.LookupTable), 
                                            lookupInfo.WhereClause));
                            return true;
                        };
                    }
                    else
                    {
                        //cannot have a custom datatable defined AND use a lookup clause
                        btnLookup.UseCustomDataTable = btnLookup2.UseCustomDataTable = false;
                        // A custom data set and a lookup where clause are not used together, so
                        // the delegate is cleared before the clause is set.
                        btnLookup.GetCustomDataSet = btnLookup2.GetCustomDataSet = null;

                        btnLookup.GetLookupWhereClause = btnLookup2.GetLookupWhereClause = () =>
                        {
                            return lookupInfo.WhereClause;
                        };
                    }

                    // The cast gives null when the editor is not a text box, for example a combo
                    // or check box.
                    btnLookup.ResultControl = valueControl as TextBoxBase;
                    btnLookup2.ResultControl = valueControl2 as TextBoxBase;
                }

                btnDateLookup.ResultControl = null;
                btnDateLookup.Visible = false;

                btnDateLookup2.ResultControl = null;
                btnDateLookup2.Visible = false;

                //
                // We have to resize the valueControl because the comboCompareField is an odd size
                //
                valueControl.Size = new Size(comboCompareField.Width, valueControl.Height);
                valueControl2.Size = new Size(comboCompareField.Width, valueControl2.Height);
            }

            //
            //Call Modify Report Condition Control to allow users to change the control 
            //
            if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                ApplicationGlobal.MainForm.Startup.OnModifyReportConditionControls(dataColumn, ref valueControl, ref valueControl2);

            //
            // Add the control to the panelValue
            //
            panelValue.Controls.Add(valueControl);
            panelValue2.Controls.Add(valueControl2);

            //
            // If the control type is different (such as when tables changed), then re-load the operators to ensure they are correct for this control.
            //
            if (valueControl.GetType() != cType)
            {
                LoadOperatorList(dataColumn);
            }
        }
        
        /// <summary>
        /// This method will load the report favorites for this report.
        /// </summary>
        List<ReportFavoriteObjectHolder> GetReportFavorites()
        {
            List<ReportFavoriteObjectHolder> favoriteObjs = new List<ReportFavoriteObjectHolder>();

            foreach (object key in ApplicationGlobal.ApplicationDatabaseSettings.ReportDataFieldsFavorites.Keys)
            {
                // The key is passed on as the favorite's file name.
                string fileName = key.ToType<string>();

                //
                // get the table name and the column name and the display name
                //
                var favorite =
                    ApplicationGlobal.ApplicationDatabaseSettings.ReportDataFieldsFavorites[key].ToType<string>();

                // Each stored favorite is "table@@@%%%column", and the 6 skips the separator. For
                // example, "Orders@@@%%%Total" gives table "Orders" and column "Total": start 12,
                // length 17 - 6 - 6 = 5. Every stored value must contain the separator.
                string tableName = favorite.Substring(0, favorite.IndexOf("@@@%%%"));
                string columnName = favorite.Substring(favorite.IndexOf("@@@%%%") + 6,
                                                       favorite.Length - favorite.IndexOf("@@@%%%") - 6);

                //
                // Check if filter options allows for this field, otherwise we will not show it.
                //
                if (!string.IsNullOrEmpty(tableName) && !string.IsNullOrEmpty(columnName) && FilterOptions.FiltersAllowed.ContainsKey(tableName))
                {
                    //
                    // Ensure we can apply the savedfield favorite to this 
                    //
                    if (FilterOptions.FiltersAllowed[tableName].ColumnNamesUsageType == ColumnNameUsageType.ExcludeColumnNamesListed && FilterOptions.FiltersAllowed[tableName].ColumnNames.Contains(columnName))
                        continue;

                    if (FilterOptions.FiltersAllowed[tableName].ColumnNamesUsageType == ColumnNameUsageType.IncludeColumnNamesListed && !FilterOptions.FiltersAllowed[tableName].ColumnNames.Contains(columnName))
                        continue;

                    //
                    // Create an object holder, and add it to the list
                    //
                    ReportFavoriteObjectHolder obj = new ReportFavoriteObjectHolder(fileName, tableName, columnName);
                    favoriteObjs.Add(obj);
                }
            }

            return favoriteObjs;
        }

        //
        // Events
        //

        void btnSearch1_Click(object sender, EventArgs e)
        {
            //
            // This will pop up an instance of the select field form that will allow us to select the fields for this report.
            //
            using (SelectFieldForm sff = new SelectFieldForm(reportView, GetComparableFields()))
            {
                //
                // If the user closed by hitting cancel or x we don't need to run the routine that sets the table fields...
                //
                if (sff.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return;

                //
                // If there is no field name selected then no dice.
                //
                if (string.IsNullOrEmpty(sff.SelectedFieldName))
                    return;

                // The comparable fields list limits the search form to columns whose type fits the
                // main field.
                UpdateSecondaryFieldWithSelectedFields(comboCompareField, sff.SelectedTableName, sff.SelectedFieldName, sff.SelectedDisplayName);
            }
        }

        private void btnSearch2_Click(object sender, EventArgs e)
        {
            //
            // This will pop up an instance of the select field form that will allow us to select the fields for this report.
            //
            using (SelectFieldForm sff = new SelectFieldForm(reportView, GetComparableFields()))
            {
                //
                // If the user closed by hitting cancel or x we don't need to run the routine that sets the table fields...
                //
                if (sff.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return;

                //
                // If there is no field name selected then no dice.
                //
                if (string.IsNullOrEmpty(sff.SelectedFieldName))
                    return;

                UpdateSecondaryFieldWithSelectedFields(comboCompareField2, sff.SelectedTableName, sff.SelectedFieldName, sff.SelectedDisplayName);
            }
        }

        /// <summary>
        /// This method takes in the combobox containing the fieldnames and selects the display name in the combobox.
        /// </summary>
        /// <param name="comboBox"></param>
        /// <param name="fieldName"></param>
        /// <param name="displayName"></param>
        void UpdateSecondaryFieldWithSelectedFields(BComboBox comboBox, string tableName, string fieldName, string displayName)
        {
            // Only the display text is compared; tableName and fieldName do not take part. The
            // first item with that text is selected, and the selection is left unchanged when none
            // matches.
            foreach (var item in comboBox.Items)
            {
                DisplayValuePair dvp = (DisplayValuePair)item;

                if (dvp.Display == displayName)
                {
                    comboBox.SelectedItem = item;
                    return;
                }
            }
        }

        void UpdateAdvancedDateControls()
        {
            // When advanced date filtering is off, only the modifier panel is hidden. The Current
            // Date radio keeps its designer state, which is hidden and disabled.
            if (!ApplicationGlobal.ApplicationConstants.UseAdvancedDateFiltering)
            {
                panelDateModifier.Visible = false;
                return;
            }
            
            //Set "CurrentDate" visible and active by default
            rbCurrentDate.Visible = rbCurrentDate.Enabled = true;

            //
            // Get the TableInformation
            //
            if (DataTable == null)
            {
                BMessageBox.ShowError(string.Format("Failed updating advanced date controls: Cannot find table for report {0}.", reportView.ReportName));
                return;
            }

            TableViewInformationBase tableViewInformation = ApplicationGlobal.TableViewInformationManager.GetTableViewInformation(DataTable.TableName);
            DisplayValuePair dvp = comboField.SelectedItem as DisplayValuePair;

            // nothing selected so bail
            if (dvp == null)
            {
                panelDateModifier.Visible = false;
                return;
            }

            var columnData = DataTable.Columns[dvp.Value.ToString()];

            bool isDateField = columnData.DataType == typeof (DateTime);
            bool isPeriodOperator = comboOperator.SelectedItem.ToString() == (FilterOperatorType.PERIOD).ToString();

            bool showDateModifier = isDateField && !isPeriodOperator && !FieldIsTimeSpan(columnData.ColumnName);

            // A hidden modifier is reset to 0 and the first entries, because the OK handler saves
            // these values whether or not they are visible.
            if (!showDateModifier)
            {
                nbDateModifier.Value = 0;
                if (cbDateModifierType.Items.Count > 0)
                    cbDateModifierType.SelectedIndex = 0;

                if (cbDateModifierBeforeAfter.Items.Count > 0)
                    cbDateModifierBeforeAfter.SelectedIndex = 0;
            }

            panelDateModifier.Visible = showDateModifier;

            // The number and unit show only when the before/after choice is not its first entry.
            cbDateModifierType.Visible = nbDateModifier.Visible = cbDateModifierBeforeAfter.SelectedIndex != 0;
            
            //Period or CurrentDate Option
            rbCurrentDate.Visible = rbCurrentDate.Enabled = isDateField;
            rbCurrentDate.Enabled = isDateField;
            rbCurrentDate.Text = isPeriodOperator ? "Period" : "Current Date";
            
            //Place use to select for period
            panelPeriod.Visible = isDateField && isPeriodOperator;
            // Period inputs can be edited only while the Current Date/Period radio is checked.
            // rbCurrentDate_CheckedChanged keeps this in step afterwards.
            panelPeriod.Enabled = rbCurrentDate.Checked;
            cbPeriodType.BringToFront();
            nbPeriodNumber.BringToFront();
            cbPeriodSpecifier.BringToFront();

            //Turn off period specifier if the period is TODATE i.e. like 'January to Date'
            PeriodSpecifier periodSpecifierType = (PeriodSpecifier) cbPeriodSpecifier.SelectedIndex;
            PeriodType periodType = (PeriodType) cbPeriodType.SelectedIndex;
            bool periodIsToDate = FilterCondition.PeriodIsToDate(periodType);
            // A to-date period has no specifier or count of its own, so the specifier is forced to
            // Current and both inputs are hidden.
            if (periodIsToDate)
            {
                cbPeriodSpecifier.SelectedIndex = (int)PeriodSpecifier.This;
            }
            nbPeriodNumber.Visible = cbPeriodSpecifier.Visible = !(periodIsToDate);

            // A period of 1 is used whenever no count applies, so the display text drops the
            // number and the plural marker.
            if (FilterCondition.PeriodIsToDate(periodType) || periodSpecifierType == PeriodSpecifier.This)
                nbPeriodNumber.Value = 1;
       }

        /// <summary>
        /// This reads the modifier from the condition, not from the controls, so the OK handler
        /// must store the modifier before calling it. For example, "&lt;Current Date&gt;" with
        /// After, 3 and Days becomes "&lt;Current Date&gt; + &lt;3 Days&gt;".
        /// </summary>
        private string AdjustDate(string valueString)
        {
            // Non-date fields never get the modifier suffix.
            if (GetFieldDataType() != typeof (DateTime))
                return valueString;

            if (currentCondition.FilterConditionDateModifierBeforeAfter != FilterConditionDateModifierBeforeAfter.Exactly)
            {
                string positiveOrNegative = currentCondition.FilterConditionDateModifierBeforeAfter == FilterConditionDateModifierBeforeAfter.After ? "+" : "-";
                return string.Format(@"{0} {1} <{2} {3}>", valueString, positiveOrNegative, currentCondition.FilterConditionDateModifierNumber, currentCondition.FilterConditionDateModifierType);        
            }

            return valueString;
        }

        private Type GetFieldDataType()
        {
            var dvp = comboField.SelectedItem as DisplayValuePair;
            if (dvp == null)
                return null;

            var dc = DataTable.Columns[dvp.Value.ToString()];
            return dc.DataType;
        }

        private string GetPeriodTypeDescription()
        {
            string periodTypeDescription = cbPeriodType.SelectedItem.ToString();
            // With a count of 1, "(s)" is removed, so an entry such as "year(s)" is shown without
            // the plural marker.
            if (nbPeriodNumber.Value == 1)
            {
                //Not pluralizing the period type if the period is 1, i.e '2 Years', '1 Year'
                periodTypeDescription = periodTypeDescription.Replace("(s)", string.Empty);
            }

            return periodTypeDescription;
        }

        private TableInformation GetTableInformation()
        {
            TableViewInformationBase tableViewInformation =
                ApplicationGlobal.TableViewInformationManager.GetTableViewInformation(DataTable.TableName);

            if (tableViewInformation != null && tableViewInformation.TableInformation != null)
            {
                return tableViewInformation.TableInformation;
            }

            // A missing view or missing table information is reported by this exception.
            // GetTableFieldInformation turns it into its own exception, and FieldIsTimeSpan turns
            // that into false.
            throw new TableInformation.UnableToGetTableInformationException();
        }

        private TableFieldInformation GetTableFieldInformation(string fieldName)
        {
            try
            {
                return GetTableInformation().GetTableFieldInformation(fieldName);
            }
            catch (MelveTor.Data.TableInformation.UnableToGetTableInformationException)
            {
                throw new TableFieldInformation.UnableToGetTableFieldInformationException();
            }
        }

        private Control GetValueControl(Type dataType, DataColumn column)
        {
            // Time-span fields always get the time-span editor, whatever their column type.
            if (FieldIsTimeSpan(column.ColumnName))
                return new LorreViaMedianTimeSpanTextBox();

            return ControlManager.GetControl(dataType);
        }

        private void ModifyTimeSpanCurrentCondition( FilterCondition currentCondition)
        {
            // These display strings replace the ones set by the OK handler. TimeSpan.ToString
            // gives forms like "01:30:00" for 90 minutes.
            currentCondition.ValueDisplayString = currentCondition.Value.ToType<TimeSpan>().ToString();
            currentCondition.Value2DisplayString = currentCondition.Value2.ToType<TimeSpan>().ToString();
        }

        private bool FieldIsTimeSpan(string fieldName)
        {
            try
            {
                return GetTableFieldInformation(fieldName).IsTimeSpan;
            }
            catch (MelveTor.Data.TableFieldInformation.UnableToGetTableFieldInformationException)
            {
                // Only the missing-information exception is handled here; any other exception from
                // the lookup propagates.
                return false;
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            //
            // Focus on the first control
            //
            if (comboField.Enabled)
                comboField.Focus();
            else if (panelValue.Controls.Count > 2)
                panelValue.Controls[2].Focus();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            if (DialogResult != System.Windows.Forms.DialogResult.Cancel && !bOkToClose)
            {
                e.Cancel = true;
            }
            else
            {
                base.OnClosing(e);
            }
        }

        protected internal override void OnCommitControlData(object previousValue, Control control, CancelEventArgs e)
        {
            base.OnCommitControlData(previousValue, control, e);

            //
            // Changed the selected table
            //
            if (control == comboDataTables.BComboBox)
            {
                // Table names are compared case-insensitively. Re-selecting the same table does
                // not reload the field lists.
                if (previousValue == null || !previousValue.ToString().Equals(comboDataTables.BComboBox.SelectedItem.ToString(), StringComparison.InvariantCultureIgnoreCase))
                {
                    LoadFieldList();
                    LoadCompareFieldList();
                }
            }

            //
            // Changed the selected field
            // Changed the selected operator
            //
            if (control == comboField || control == comboOperator || control == cbDateModifierBeforeAfter || control == cbPeriodSpecifier || control == cbPeriodType)
                UpdateAdvancedDateControls();
        }

        void cbDateModifierType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switching the unit changes the allowed maximum and may clamp the number already
            // entered.
            SetDateModifierMaxValues(cbDateModifierType.SelectedIndex.ToType<FilterConditionDateModifierType>());
        }

        void rbValue_CheckedChanged(object sender, EventArgs e)
        {
            if (rbValue.Checked)
            {
                // Only the editors that are enabled and visible are re-enabled, so the hidden
                // second value for non-PERIOD operators stays as it is.
                if (panelValue.Enabled && panelValue.Visible && valueControl != null)
                {
                    valueControl.Enabled = true;

                    if (btnDateLookup.Visible)
                        btnDateLookup.Enabled = true;
                }

                if (panelValue2.Enabled && panelValue2.Visible && valueControl2 != null)
                {
                    valueControl2.Enabled = true;

                    if (btnDateLookup2.Visible)
                        btnDateLookup2.Enabled = true;
                }
            }
        }

        void rbCurrentDate_CheckedChanged(object sender, EventArgs e)
        {
            bool isPeriodOperator = comboOperator.SelectedItem.ToString() == (FilterOperatorType.PERIOD).ToString();
            // The period inputs are editable only for the PERIOD operator with this radio checked.
            panelPeriod.Enabled = isPeriodOperator && rbCurrentDate.Checked;
        }

        void okCancel1_OkClicked(object sender, EventArgs e)
        {
            DisplayValuePair dvp = comboField.SelectedItem as DisplayValuePair;
            DisplayValuePair cpf = comboCompareField.SelectedItem as DisplayValuePair;
            DisplayValuePair cpf2 = comboCompareField2.SelectedItem as DisplayValuePair;

            // With no field selected, nothing is saved and the dialog stays open.
            if (dvp == null)
                return;

            //
            // Basic stuff
            //
            currentCondition.FieldName = dvp.Value.ToString();
            currentCondition.FieldTable = DataTable.TableName;
            currentCondition.DisplayName = dvp.Display;

            //
            // Date Modifier
            //
            currentCondition.FilterConditionDateModifierNumber = nbDateModifier.Value.ToType<int>();
            if (cbDateModifierType.SelectedIndex >= 0)
                currentCondition.FilterConditionDateModifierType = (FilterConditionDateModifierType)cbDateModifierType.SelectedIndex;

            if (cbDateModifierBeforeAfter.SelectedIndex >= 0)
                currentCondition.FilterConditionDateModifierBeforeAfter = (FilterConditionDateModifierBeforeAfter)cbDateModifierBeforeAfter.SelectedIndex;

            //
            // Period group
            //
            if (cbPeriodSpecifier.SelectedIndex >= 0)
                currentCondition.PeriodSpecifier = (PeriodSpecifier)cbPeriodSpecifier.SelectedIndex;

            currentCondition.PeriodNumber = nbPeriodNumber.Value.ToType<int>();

            if (cbPeriodType.SelectedIndex >= 0)
                currentCondition.PeriodType = (PeriodType)cbPeriodType.SelectedIndex;

            //
            // This will iterate through each one and find the correct operator.
            //
            foreach (var kvpData in currentCondition.OperatorVerboseStrings)
            {
                // The operator is found by its verbose text. If no entry matches, the condition
                // keeps its previous operator.
                if (comboOperator.SelectedItem.ToType<string>() == kvpData.Value)
                {
                    currentCondition.Operator = kvpData.Key;
                    break;
                }
            }

            //
            // Set the fields and value types
            //

            if (rbPromptForValue.Checked)
            {
                currentCondition.ValueType = ReportFilterValueType.PromptForValue;
                currentCondition.Value = null;
                currentCondition.Value2 = null;
                currentCondition.ValueDisplayString = AdjustDate("<Prompt For Value>");
                currentCondition.Value2DisplayString = "<Prompt For Value>";
            }
            else if (rbCurrentDate.Checked)
            {
                currentCondition.ValueType = ReportFilterValueType.CurrentDate;
                currentCondition.Value = null;
                currentCondition.Value2 = null;

                //Check for period, which uses different display
                if (currentCondition.Operator == FilterOperatorType.PERIOD)
                {
                    StringBuilder periodDisplayInfo = new StringBuilder();
                    periodDisplayInfo.AppendFormat(@"<{0}", cbPeriodSpecifier.SelectedItem.ToString());
                    
                    // The number appears only above 1. For example, a count of 3 shows "<specifier
                    // 3 type>", while a count of 1 shows "<specifier type>" with "(s)" removed.
                    if (nbPeriodNumber.Value > 1)
                    periodDisplayInfo.AppendFormat(@" {0}", nbPeriodNumber.Value);
                    
                    periodDisplayInfo.AppendFormat(@" {0}>", GetPeriodTypeDescription());
                    
                    currentCondition.ValueDisplayString = periodDisplayInfo.ToString();
                }
                else //IT's not a Period, so normal display
                {
                    currentCondition.ValueDisplayString = AdjustDate("<Current Date>");
                }
                
                currentCondition.Value2DisplayString = "";
            }
            else if (rbValue.Checked || cpf == null)
            {
                object oVal = ControlManager.GetValue(valueControl);
                
                //
                // If the text is equal to 'Marked' we need to get the marking ID from the database.  We are using
                // the check box as the control to say that we want to mark with the marking id.
                //
                if (valueControl != null && valueControl.Text.Equals("Marked"))
                {
                    oVal = ApplicationGlobal.UserApplicationSettings.MarkingId;
                }

                object oVal2 = ControlManager.GetValue(valueControl2);

                DisplayValuePair field = comboField.SelectedItem as DisplayValuePair;
                DataColumn dc = DataTable.Columns[field.Value.ToString()];

                //
                // Data has not been entered
                //

                if ((oVal == null || ( oVal is string && string.IsNullOrEmpty(oVal as string) ) || ( oVal is DateTime && oVal.ToType<DateTime>() == DateTime.MinValue )) &&
                    (currentCondition.Operator != FilterOperatorType.GreaterThan && currentCondition.Operator != FilterOperatorType.LessThan))
                {
                    string msg;
                    string ttl;

                    msg = "You must enter a value for the condition.";
                    ttl = "Error";

                    BalloonTip bt = BalloonTip.GetBallonTip();
                    bt.Format(valueControl, BalloonTipType.MessageBalloon, ttl, msg, BalloonAlignment.BottomRight, BalloonTipIcon.Error);
                    bt.Show();
                    return;
                }

                // A second value is required only for PERIOD, because only then is its editor
                // shown.
                if (currentCondition.Operator == FilterOperatorType.PERIOD)
                {
                    if ((oVal2 == null || (oVal2 is string && string.IsNullOrEmpty(oVal2 as string)) || (oVal2 is DateTime && oVal2.ToType<DateTime>() == DateTime.MinValue)))
                    {
                        string message = "You must enter a value for the condition.";
                        string title = "Error";

                        BalloonTip balloonTip = BalloonTip.GetBallonTip();
                        balloonTip.Format(valueControl2, BalloonTipType.MessageBalloon, title, message, BalloonAlignment.BottomRight, BalloonTipIcon.Error);
                        balloonTip.Show();
                        return;
                    }
                }

                //
                // If they are both equal...
                //
                if (currentCondition.Operator == FilterOperatorType.PERIOD && oVal != null  && oVal.Equals(oVal2) && !(oVal is DateTime))
                {
                    string msg;
                    string ttl;

                    msg = "You must enter two different values for the condition.";
                    ttl = "Error";

                    BalloonTip bt = BalloonTip.GetBallonTip();
                    bt.Format(valueControl2, BalloonTipType.MessageBalloon, ttl, msg, BalloonAlignment.BottomRight, BalloonTipIcon.Error);
                    bt.Show();
                    return;
                }

                //
                // Setup some stuff
                //
                if (oVal is DateTime && oVal.ToType<DateTime>() == DateTime.MinValue)
                    oVal = null;

                if (oVal2 is DateTime && oVal2.ToType<DateTime>() == DateTime.MinValue)
                    oVal2 = null;

                currentCondition.Value = oVal;
                currentCondition.Value2 = oVal2;
                currentCondition.ValueType = ReportFilterValueType.Value;

                var tableViewInformation = ApplicationGlobal.TableViewInformationManager.GetTableViewInformation(DataTable.TableName);

                if (tableViewInformation != null && tableViewInformation.TableInformation != null && tableViewInformation.TableInformation.IndexColumns.ContainsKey(dc.ColumnName) && tableViewInformation.TableInformation.IndexColumns[dc.ColumnName].IsIndexBasedField && dc.DataType == typeof(string) && 
                    tableViewInformation.TableInformation.IndexColumns[dc.ColumnName].ColumnStringType == ColumnStringsTypes.NumberBased)
                {
                    // For number-based index columns, the stored value is a position in the string
                    // list. A value of 2, for example, displays the third string.
                    currentCondition.ValueDisplayString = tableViewInformation.TableInformation.IndexColumns[dc.ColumnName].IndexBasedStringValues[oVal.ToType<int>()];
                    currentCondition.Value2DisplayString = tableViewInformation.TableInformation.IndexColumns[dc.ColumnName].IndexBasedStringValues[oVal2.ToType<int>()];
                }
                else if (dc.DataType == typeof(bool))
                {
                    // For boolean fields, 0 displays as "No" and any other number as "Yes".
                    if (oVal.ToType<int>() == 0)
                        currentCondition.ValueDisplayString = "No";
                    else
                        currentCondition.ValueDisplayString = "Yes";

                    if (oVal2.ToType<int>() == 0)
                        currentCondition.Value2DisplayString = "No";
                    else
                        currentCondition.Value2DisplayString = "Yes";
                }
                else
                {
                    currentCondition.ValueDisplayString = string.Empty;
                    currentCondition.Value2DisplayString = string.Empty;

                    if (oVal != null)
                    {
                        if (oVal.GetType().Equals(typeof (DateTime)))
                        {
                            // Only the first value gets the modifier suffix. In a custom format,
                            // "/" is the current culture's date separator, so the text follows the
                            // machine's culture.
                            currentCondition.ValueDisplayString = AdjustDate(((DateTime) oVal).ToString("MM/dd/yyyy"));
                        }
                        else
                        {
                            currentCondition.ValueDisplayString = oVal.ToString();
                        }
                    }
                    
                    if (oVal2 != null)
                    {
                        currentCondition.Value2DisplayString =  oVal2.ToString();

                        if (oVal2.GetType().Equals(typeof (DateTime)))
                            currentCondition.Value2DisplayString = ((DateTime) oVal2).ToString("MM/dd/yyyy");
                    }

                    // An empty display string becomes "<Empty>", so the condition never shows
                    // blank text.
                    if (string.IsNullOrEmpty(currentCondition.ValueDisplayString))
                        currentCondition.ValueDisplayString = "<Empty>";

                    if (string.IsNullOrEmpty(currentCondition.Value2DisplayString))
                        currentCondition.Value2DisplayString = "<Empty>";
                }

            }
            else
            {
                // For PERIOD, the two compare fields must differ. They are compared by column
                // name.
                if (currentCondition.Operator == FilterOperatorType.PERIOD && cpf.Value != null && cpf.Value.Equals(cpf2.Value))
                {
                    string msg;
                    string ttl;

                    msg = "You must enter two different values for the condition.";
                    ttl = "Error";

                    BalloonTip bt = BalloonTip.GetBallonTip();
                    bt.Format(comboCompareField2, BalloonTipType.MessageBalloon, ttl, msg, BalloonAlignment.BottomRight, BalloonTipIcon.Error);
                    bt.Show();
                    return;
                }

                // In field mode, Value and Value2 hold column names as strings, and only the first
                // display string gets the date modifier.
                currentCondition.Value = cpf.Value.ToString();
                currentCondition.Value2 = cpf2.Value.ToString();
                currentCondition.ValueDisplayString = AdjustDate(cpf.Display);
                currentCondition.Value2DisplayString = cpf2.Display;
                currentCondition.ValueType = ReportFilterValueType.Field;
            }

            // Time-span fields have their display strings rebuilt from the stored values after any
            // branch has set them.
            if (FieldIsTimeSpan(currentCondition.FieldName))
                ModifyTimeSpanCurrentCondition(currentCondition);
            
            //
            //Call ModifyReportCondition to allow users to change the Condition  
            //
            if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
                ApplicationGlobal.MainForm.Startup.OnModifyReportCondition(currentCondition);

            // The flag is set before Save, so OnClosing lets the dialog close. If Save throws, the
            // error is shown and the flag stays set.
            bOkToClose = true;
            try
            {
                currentCondition.Save(null, null);
            }
            catch (Exception ex)
            {
                BMessageBoxWithDetails.ShowError("Saving the selected filter failed.", ex);
            }
        }

        /// <summary>
        /// This method will be called when the user has selected an item in the combobox for selecting the field from the data table.
        /// We will need to populate the primary field, and compare to fields.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboField_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetValueControl();
            LoadCompareFieldList();
        }

        /// <summary>
        /// Have to make some changes when we change modifiers in the GUI to ensure it's displaying properly.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboOperator_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This compares against OperatorStrings for PERIOD. The second-value controls are
            // toggled only when their visibility actually changes.
            if (comboOperator.SelectedItem.ToType<string>() == currentCondition.OperatorStrings[FilterOperatorType.PERIOD])
            {
                if (!panelValue2.Visible)
                {
                    // The prompt label is made plural because PERIOD prompts for two values.
                    rbPromptForValue.Text = "Prompt For Values";
                    panelValue2.Visible = true;
                    valueControl2.Visible = true;
                    comboCompareField2.Visible = true;
                    lbValueAnd.Visible = true;
                    lbFieldAnd.Visible = true;
                    btnSearch2.Visible = true;
                }
            }
            else
            {
                if (panelValue2.Visible)
                {
                    rbPromptForValue.Text = "Prompt For Value";
                    panelValue2.Visible = false;
                    valueControl2.Visible = false;
                    comboCompareField2.Visible = false;
                    lbValueAnd.Visible = false;
                    lbFieldAnd.Visible = false;
                    btnSearch2.Visible = false;
                }
            }
        }

        /// <summary>
        /// This method will be called when the user selects a Report Favorite Field that will be used to filter
        /// a field in this report.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkReportFavorites_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            List<ReportFavoriteObjectHolder> results = GetReportFavorites();
            if (results.Count <= 0)
            {
                BMessageBox.ShowInformation("There are currently no Report Favorites that can be used for this Report Filter.");
                return;
            }    
           

            ReportFavoriteObjectHolder selectedObj = null;

            GetListItem gli = new GetListItem(results.ToArray(), "Select a field");

            //
            // Show it now
            //
            try
            {
                gli.ShowDialog();
                //
                // Make sure the user clicked ok...
                //
                if (gli.DialogResult != DialogResult.OK)
                    return;

                //
                // We hide the listview and then show it again so we don't see some paint action when selected
                //
                gli.Visible = false;
                // The list is hidden and pending messages are processed before the selection is
                // read, so its repaint is not seen.
                Application.DoEvents();

                selectedObj = (ReportFavoriteObjectHolder)gli.SelectedValue;
            }
            finally
            {
                // The list form is disposed even when the user cancels.
                if (gli != null)
                    gli.Dispose();
            }
            
            var tableName = selectedObj.TableName;
            var fieldName = selectedObj.FieldName;
            var displayName = selectedObj.DisplayName;
            
            UpdateWithSelectedFields(tableName, fieldName, displayName);

         }

        /// <summary>
        /// This method sets up all the comboboxes for a selected field name pair.
        /// </summary> 
        /// <param name="tableName"></param>
        /// <param name="fieldName"></param>
        /// <param name="displayName"></param>
        void UpdateWithSelectedFields(string tableName, string fieldName, string displayName)
        {
            // Painting stays frozen while the table, field and compare lists are rebuilt, and is
            // released at the end.
            this.FreezePainting(true);

            //
            // First read through the combobox and find the what we want to display
            // and bind the singlefield, and comparefield control objects
            //
            foreach (var item in comboDataTables.BComboBox.Items)
            {
                ReportDataTableFilters c = (ReportDataTableFilters)item;

                //
                // if the table names equal then lets put the select into the combobox
                //
                if (c.TableName.Equals(tableName, StringComparison.InvariantCultureIgnoreCase))
                {
                    //
                    // Verify that the column we chose is allowable based on the current settings that were set by this report's
                    // development team using ReportTableFilter
                    //
                    if (c.ColumnNamesUsageType == ColumnNameUsageType.IncludeColumnNamesListed)
                        if (!c.ColumnNames.Contains(fieldName))
                            continue;

                    if (c.ColumnNamesUsageType == ColumnNameUsageType.ExcludeColumnNamesListed)
                        if (c.ColumnNames.Contains(fieldName))
                            continue;

                    //
                    // Select the table then update the datasources
                    comboDataTables.BComboBox.SelectedItem = item;

                    LoadFieldList();
                    LoadCompareFieldList();

                    bool bFound = false;

                    // The field is matched first on its column name. The second pass also accepts
                    // a match on display text, both lowercased.
                    for (int i = 0; i < comboField.Items.Count; i++)
                    {
                        DisplayValuePair dvp = comboField.Items[i] as DisplayValuePair;

                        if (dvp.Value.ToString().Equals(fieldName, StringComparison.InvariantCultureIgnoreCase))
                        {
                            bFound = true;
                            comboField.Text = fieldName;
                            comboField.SelectedIndex = i;
                            break;
                        }
                    }

                    if (!bFound)
                    {
                        for (int i = 0; i < comboField.Items.Count; i++)
                        {
                            DisplayValuePair dvp = comboField.Items[i] as DisplayValuePair;

                            if (fieldName.ToLower() == dvp.Value.ToString().ToLower() || fieldName.ToLower() == dvp.Display.ToString().ToLower())
                            {
                                bFound = true;
                                comboField.Text = fieldName;
                                comboField.SelectedIndex = i;
                                break;
                            }
                        }
                    }

                    //
                    // If we didn't find it, then bomb out
                    //
                    if (!bFound)
                        BMessageBox.Show("Unable to determine which column corresponds to '" +
                                         displayName + "'.", "Error Selecting Column", MessageBoxButtons.OK,
                                         MessageBoxIcon.Asterisk);
                    
                    //
                    // We found it we get to break out of the loop...
                    //
                    break;
                }
            }

            this.FreezePainting(false);
            Refresh();
        }

        /// <summary>
        /// This method will be triggered when the user selects the Search... button after selecting the table names in the
        /// combobox.  We will have to update the combobox with the selected results...
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            //
            // This will pop up an instance of the select field form that will allow us to select the fields for this report.
            //
            using (SelectFieldForm sff = new SelectFieldForm(reportView))
            {
                //
                // If the user closed by hitting cancel or x we don't need to run the routine that sets the table fields...
                //
                if (sff.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return;

                //
                // If there is no field name selected then no dice.
                //
                if (string.IsNullOrEmpty(sff.SelectedFieldName))
                    return;

                //
                // Process it...
                //
                UpdateWithSelectedFields(sff.SelectedTableName, sff.SelectedFieldName, sff.SelectedDisplayName);
            }
        }

        /// <summary>
        /// Set the selected table in the combobox
        /// </summary>
        /// <param name="tableName"></param>
        /// 
        public void SetSelectedTable(string tableName)
        {        
            //
            // First search for the table and set the selected item
            //
            foreach (var item in comboDataTables.BComboBox.Items)
                if ((item as ReportDataTableFilters).TableName.Equals(tableName, StringComparison.InvariantCultureIgnoreCase))
                {
                    // The lists are reloaded here because setting SelectedItem in code does not go
                    // through the table commit handler. An unknown table name leaves the dialog
                    // unchanged.
                    comboDataTables.BComboBox.SelectedItem = item;
                    LoadFieldList();
                    LoadCompareFieldList();
                    return;
                }
        }
    }
}
