/*
 * Runs a dialog in which the user picks a sort index column from a table view and enters a start
 * and end value for a block, or, when built with isRange, edits the table's current range. The
 * constructor fills the sort index combo from the table view's visible columns, sorted by header
 * text. Choosing an item runs comboSortIndex_SelectedIndexChanged, which builds fresh start and
 * end input controls from the column's index metadata and puts them in startPanel and endPanel.
 * The public properties read those controls back after the dialog closes. For boolean columns only
 * one value is asked for, and EndValue returns the start value. tviObject and the string
 * dictionaries must be set before LoadSortIndexFields runs, because its selection is what triggers
 * the control building.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using MelveTor;
using MelveTor.Data;
using MelveTor.TableViewInformation;
using LanbeLia.UserInterface;
using static LanbeLia.UserInterface.ControlTools;

namespace LanbeLia.Dialog.Common
{
    public partial class QuickBlock : LanbeLia.Dialog.Base.BRALANORForm
    {
        /// <summary>
        /// Quick Block Start Value
        /// </summary>
        public object StartValue
        {
            // The value comes from whichever control the most recent selection change built and
            // placed in startPanel; how it is converted is left to ControlManager.GetValue.
            // startControl stays null until a column has been selected.
            get { return ControlManager.GetValue(startControl); } 
        }

        /// <summary>
        /// Quick Block End Value
        /// </summary>
        public object EndValue
        {
            get 
            {
                // useEndValue is false only after a boolean column was chosen; returning the start
                // value then makes the block span that single value.
                if (this.useEndValue == false)
                    return this.StartValue;

                return ControlManager.GetValue(endControl); 
            } 
        }

        /// <summary>
        /// Quick Block Start Value Text (Not formatted for copy operations)
        /// </summary>
        public string StartValueText
        {
            // Reads the control's Text directly, so masks, padding or display formatting in that
            // control show up as typed.
            get { return startControl.Text; } 
        }

        /// <summary>
        /// Quick Block End Value Text (Not formatted for copy operations)
        /// </summary>
        public string EndValueText
        {
            get 
            {
                // A boolean column has no end control in use, so callers get an empty string
                // rather than the text of a hidden control left over from an earlier column.
                if (this.useEndValue == false) return "";

                return endControl.Text; 
            } 
        }

        /// <summary>
        /// Selected Sort Index Friendly Name
        /// </summary>
        public string SelectedIndexFriendlyName
        {
            get
            {
                // Either property returns null when nothing is selected or the item is not one of
                // the DisplayValuePair entries added by LoadSortIndexFields.
                if (this.comboSortIndex.SelectedItem == null ||
                    !(this.comboSortIndex.SelectedItem is DisplayValuePair))
                    return null;
                
                DisplayValuePair pair = comboSortIndex.SelectedItem as DisplayValuePair;
                return pair.Display.ToString();
            }
        }

        /// <summary>
        /// Selected Sort Index Column Name
        /// </summary>
        public string SelectedIndex
        {
            get
            {
                if (this.comboSortIndex.SelectedItem == null ||
                    !(this.comboSortIndex.SelectedItem is DisplayValuePair))
                    return null;

                DisplayValuePair pair = comboSortIndex.SelectedItem as DisplayValuePair;
                // This Value is the DataGridViewColumn.Name passed in LoadSortIndexFields, the
                // same key the selection handler uses for fieldStrings lookups.
                return pair.Value.ToString();
            }
        }

        /// <summary>
        /// Data Type of Selected Column
        /// </summary>
        public Type SelectedIndexDataType
        {
            get
            {
                // Null when no table view information was supplied or no pair is selected.
                if (this.tviObject == null ||
                    this.comboSortIndex.SelectedItem == null ||
                    !(this.comboSortIndex.SelectedItem is DisplayValuePair))
                    return null;

                DisplayValuePair pair = comboSortIndex.SelectedItem as DisplayValuePair;
                // The type is looked up by the column name in the pair, without the
                // alternate-search-field substitution that the selection handler applies before
                // choosing a control.
                return this.tviObject.TableInformation.GetColumnDataTypes(pair.Value.ToString()).DataType;
            }
        }

        /// <summary>
        /// Sort Index Combo
        /// </summary>
        public BComboBox comboSortIndex
        {
            get
            {
                // The designer sets EditingControlType to ComboBox, which makes the toggle text
                // box's edit control a BComboBox; any other edit control would make this property
                // null.
                return this.ttComboSortIndex.EditControl as BComboBox;
            }
        }

        /// <summary>
        /// Supplies the column list, the marked field name, per-column index metadata and the
        /// current range; most of the class dereferences it once a column is selected.
        /// </summary>
        private TableViewInformationBase tviObject;
        /// <summary>
        /// Both input controls are replaced on every sort index change, so references to an old
        /// control go stale after a new selection.
        /// </summary>
        private Control startControl;
        private Control endControl;
        private string initialSelectedColumn = string.Empty;
        /// <summary>
        /// DataTables for the custom combo values, one for the start control and one for the end
        /// control. They are created once and refilled, with their rows cleared, on later
        /// selections.
        /// </summary>
        private DataTable customDataSource1 = null;
        private DataTable customDataSource2 = null;
        /// <summary>
        /// Set per selection: true unless the chosen column's type is bool.
        /// </summary>
        private bool useEndValue = true;
        /// <summary>
        /// Stored from the constructor; the range layout is applied there through LoadRangeDefault.
        /// </summary>
        private bool isRange = false;
        /// <summary>
        /// Caller-supplied string lists keyed by column name. A key present here forces the
        /// column's inputs to be combo boxes filled with these strings.
        /// </summary>
        private Dictionary<string, string[]> fieldStrings;
        /// <summary>
        /// The case-insensitive dictionary created here is replaced in the constructor by the
        /// caller's dictionary, so key matching then follows whatever comparer the caller's
        /// dictionary uses.
        /// </summary>
        private Dictionary<string, ColumnStringsTypes> fieldStringsTypes
            = new Dictionary<string, ColumnStringsTypes>(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// Quick Block Constructor
        /// </summary>
        /// <param name="tableViewInformationObject">TableViewInformation Object</param>
        public QuickBlock(TableViewInformationBase tableViewInformationObject, string intialColumn,
            Dictionary<string, string[]> strings, Dictionary<string, ColumnStringsTypes> stringTypes)
            : this(tableViewInformationObject, intialColumn, strings, stringTypes, false)
        {

        }

        /// <summary>
        /// Quick Block Constructor
        /// </summary>
        /// <param name="tableViewInformationObject">TableViewInformation Object</param>
        public QuickBlock(TableViewInformationBase tableViewInformationObject, string intialColumn,
            Dictionary<string, string[]> strings, Dictionary<string, ColumnStringsTypes> stringTypes, bool isRange)
        {
            // InitializeComponent must run first, since ttComboSortIndex and its edit control only
            // exist after it.
            this.InitializeComponent();

            // The handler is attached before LoadSortIndexFields so that the selection made there
            // builds the start and end controls.
            this.comboSortIndex.SelectedIndexChanged += new EventHandler(comboSortIndex_SelectedIndexChanged);

            this.isRange = isRange; 
            
            // In normal mode the read-only variant of the toggle box is turned off;
            // LoadRangeDefault turns it back on for the range form.
            this.ttComboSortIndex.ShowReadOnlyControl(false);
            this.fieldStrings = strings;
            this.fieldStringsTypes = stringTypes;

            this.tviObject = tableViewInformationObject;
            this.initialSelectedColumn = intialColumn;

            // tviObject, initialSelectedColumn and both dictionaries are assigned just above
            // because this call selects an item, and the handler that selection runs reads all of
            // them.
            this.LoadSortIndexFields();

            // Runs after the initial selection so that start and end controls already exist to
            // receive the stored range keys.
            if (isRange == true)
                this.LoadRangeDefault(); 
        }
        /// <summary>
        /// Load Range Defaults
        /// </summary>
        private void LoadRangeDefault()
        {
            // The range form hides the explanatory group panel and shrinks the window to fit just
            // the index and value rows.
            this.groupPanel1.Visible = false;
            this.Size = new Size(304, 174);
            this.Text = "Enter Range"; 

            this.ttComboSortIndex.ShowReadOnlyControl(true);

            // Only a range that is not clear is copied in. The null checks cover the case where no
            // column could be selected, for example an empty column list, so no controls were
            // built.
            if(tviObject.TableInformation.Range.IsClear == false)
            {
                if(this.startControl != null)
                    ControlManager.SetValue(this.startControl, tviObject.TableInformation.Range.StartKey);

                if (this.endControl != null)
                    ControlManager.SetValue(this.endControl, tviObject.TableInformation.Range.EndKey);
            }
        }

        /// <summary>
        /// Load Sort Index Combo
        /// </summary>
        private void LoadSortIndexFields()
        {
            // Cleared first so the combo holds only the columns of the current table view.
            this.comboSortIndex.Items.Clear();

            // With no table view information the combo stays empty, nothing is selected, and
            // startControl and endControl remain null.
            if (this.tviObject == null)
            {
                return;
            }

            var tableViewInformationColumns 
                = this.tviObject.GetTableViewColumns();
            
            var dataGridViewColumns = 
                TableViewInformationColumnConverter.Convert(tableViewInformationColumns);
            
            // The SortedList orders entries by header text and drops later columns whose header
            // repeats an earlier one. For example, visible headers "Name", "Date", "Amount" are
            // listed as Amount, Date, Name.
            SortedList<string, DataGridViewColumn> sortedColumns = 
                new SortedList<string, DataGridViewColumn>();

            foreach (DataGridViewColumn column in dataGridViewColumns)
            {
                if (column.Visible && !sortedColumns.ContainsKey(column.HeaderText))
                    sortedColumns.Add(column.HeaderText, column);
            }

            int selectIndex = 0;
            
            foreach (DataGridViewColumn column in sortedColumns.Values)
            {
                // The table view's marked field is never offered as a sort index.
                if (column == null || column.HeaderText == tviObject.MarkedFieldName || column.Visible == false)
                    continue;

                int index = this.comboSortIndex.Items.Add(
                    new DisplayValuePair(column.HeaderText, column.Name));

                // The initial column is matched on the column name, ignoring case, so the item
                // whose name matches "date" is selected when the caller passed "Date". Without a
                // match the first item is used.
                if (!string.IsNullOrEmpty(this.initialSelectedColumn) &&
                    this.initialSelectedColumn.Equals(column.Name, StringComparison.InvariantCultureIgnoreCase))
                {
                    selectIndex = index;
                }
            }

            this.comboSortIndex.DisplayMember = "Display";
            this.comboSortIndex.ValueMember = "Value";

            // With an empty list neither branch runs, so no selection change occurs and no input
            // controls are built.
            if (this.comboSortIndex.Items.Count > selectIndex)
            {
                this.comboSortIndex.SelectedIndex = selectIndex;
            }
            else if (this.comboSortIndex.Items.Count > 0)
            {
                this.comboSortIndex.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Sort Combo Box Index Changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboSortIndex_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.comboSortIndex.SelectedItem == null ||
                !(this.comboSortIndex.SelectedItem is DisplayValuePair))
                    return;

            DisplayValuePair pair = comboSortIndex.SelectedItem as DisplayValuePair;
            // key is the displayed column's name and is used for the caller's dictionaries;
            // searchKey starts the same but may be redirected below and is used for all
            // IndexColumns and data type lookups.
            string key = pair.Value.ToString();
            string searchKey = pair.Value.ToString();

            // When the index column defines an alternate search field, its database column name
            // becomes the lookup key for the rest of this method.
            if (this.tviObject.TableInformation.IndexColumns[searchKey].UseAlternateSearchField)
            {
                searchKey = this.tviObject.TableInformation.IndexColumns[searchKey].AlternateSearchField.DataBaseColumnName;
            }

            Type selectedColumnType = this.tviObject.TableInformation.GetColumnDataTypes(searchKey).DataType;

            // typeof(BComboBox) serves here as a marker rather than a data type: index-based
            // fields and columns with caller-supplied strings get combo inputs from
            // ControlManager.GetControl.
            if (this.tviObject.TableInformation.IndexColumns[searchKey].IsIndexBasedField == true)
            {
                selectedColumnType = typeof(BComboBox);
            }

            if (this.fieldStrings != null && this.fieldStrings.ContainsKey(key))
            {
                selectedColumnType = typeof(BComboBox);
            }

            string[] searchMasks = null;

            // A single mask becomes a one-element array. If a multi-mask delegate is also set, its
            // list replaces that array.
            if (this.tviObject.TableInformation.IndexColumns[searchKey].SearchMaskDelegate != null)
            {
                searchMasks = new string[] 
                    { 
                        this.tviObject.TableInformation.IndexColumns[searchKey].SearchMaskDelegate.Invoke() 
                    };
            }

            if (this.tviObject.TableInformation.IndexColumns[searchKey].SearchMasksDelegate != null)
            {
                searchMasks = this.tviObject.TableInformation.IndexColumns[searchKey].SearchMasksDelegate.Invoke().ToArray();
            }

            this.startControl = null;

            // Control precedence for the start input: a custom control from
            // GetCustomSearchControl, if it returns a Control; otherwise a combo filled from
            // CustomComboBoxValuesSearchDelegate; otherwise a mask-based control; otherwise a
            // control for the column type.
            if (this.tviObject.TableInformation.IndexColumns[searchKey] != null &&
                this.tviObject.TableInformation.IndexColumns[searchKey].GetCustomSearchControl != null)
            {
                var result = this.tviObject.TableInformation.IndexColumns[searchKey].GetCustomSearchControl.Invoke(this.tviObject.TableInformation.IndexColumns[searchKey], searchKey);

                if (result is Control)
                {
                    this.startControl = result as Control;
                }
            }

            if (this.startControl == null)
            {
                if (this.tviObject.TableInformation.IndexColumns[searchKey] != null &&
                    this.tviObject.TableInformation.IndexColumns[searchKey].CustomComboBoxValuesSearchDelegate != null)
                {

                    // BeginUpdate stops the combo from redrawing while it is bound; the matching
                    // EndUpdate follows the binding below.
                    BComboBox startCombo1 = new BComboBox();
                    startCombo1.Items.Clear();
                    startCombo1.Name = "StartControl1";
                    startCombo1.BeginUpdate();

                    var searchValues = this.tviObject.TableInformation.IndexColumns[searchKey].
                        CustomComboBoxValuesSearchDelegate.Invoke();

                    // The table is kept across selections, so later selections only clear and
                    // refill its rows.
                    if (this.customDataSource1 == null)
                    {
                        this.customDataSource1 = new DataTable("table1");

                        this.customDataSource1.Columns.Add("Display", typeof(string));
                        this.customDataSource1.Columns.Add("Value", typeof(string));
                    }
                    else
                    {
                        this.customDataSource1.Rows.Clear();
                    }

                    foreach (CustomComboBoxSearchValue val in searchValues)
                    {
                        DataRow row = this.customDataSource1.NewRow();
                        row["Display"] = val.Display;
                        row["Value"] = val.Value;

                        this.customDataSource1.Rows.Add(row);
                    }

                    startCombo1.DataSource = this.customDataSource1;
                    startCombo1.DisplayMember = "Display";
                    startCombo1.ValueMember = "Value";
                    startCombo1.EndUpdate();

                    this.startControl = startCombo1;
                }
                else
                {
                    // Date columns ignore any search masks and always get the control for their
                    // type.
                    if (searchMasks != null && selectedColumnType != typeof(DateTime))
                    {
                        this.startControl = ControlManager.GetControl(searchMasks);
                    }
                    else
                    {
                        this.startControl = ControlManager.GetControl(selectedColumnType);
                    }
                }
            }

            // Fixed names and Fill docking let the new control take over the whole panel in place
            // of the one cleared next.
            this.startControl.Name = "controlStart";
            this.startControl.Dock = DockStyle.Fill;

            this.startPanel.Controls.Clear();
            this.startPanel.Controls.Add(this.startControl);

            // Boolean columns take a single value; every other type gets a second control for the
            // end of the block.
            if (selectedColumnType != typeof(bool))
            {
                this.endControl = null;

                if (this.tviObject.TableInformation.IndexColumns[searchKey] != null &&
                    this.tviObject.TableInformation.IndexColumns[searchKey].GetCustomSearchControl != null)
                {
                    // GetCustomSearchControl is invoked a second time so the end panel receives
                    // its own control from the delegate.
                    var result = this.tviObject.TableInformation.IndexColumns[searchKey].GetCustomSearchControl.Invoke(
                        this.tviObject.TableInformation.IndexColumns[searchKey], searchKey);

                    if (result is Control)
                    {
                        this.endControl = result as Control;
                    }
                }

                if (this.endControl == null)
                {
                    if (this.tviObject.TableInformation.IndexColumns[searchKey] != null &&
                        this.tviObject.TableInformation.IndexColumns[searchKey].CustomComboBoxValuesSearchDelegate != null)
                    {

                        BComboBox endCombo1 = new BComboBox();
                        endCombo1.Name = "EndControl1";
                        endCombo1.Items.Clear();
                        endCombo1.BeginUpdate();

                        var searchValues = this.tviObject.TableInformation.IndexColumns[searchKey].
                            CustomComboBoxValuesSearchDelegate.Invoke();

                        // The end combo is bound to a separate table; two combos bound to one
                        // DataTable on the same form would share a binding position and move
                        // together.
                        if (this.customDataSource2 == null)
                        {
                            this.customDataSource2 = new DataTable("table2");

                            this.customDataSource2.Columns.Add("Display", typeof(string));
                            this.customDataSource2.Columns.Add("Value", typeof(string));
                        }
                        else
                        {
                            this.customDataSource2.Rows.Clear();
                        }

                        foreach (CustomComboBoxSearchValue val in searchValues)
                        {
                            DataRow row = this.customDataSource2.NewRow();
                            row["Display"] = val.Display;
                            row["Value"] = val.Value;

                            this.customDataSource2.Rows.Add(row);
                        }

                        endCombo1.DataSource = this.customDataSource2;
                        endCombo1.DisplayMember = "Display";
                        endCombo1.ValueMember = "Value";
                        endCombo1.EndUpdate();

                        this.endControl = endCombo1;
                    }
                    else
                    {
                        if (searchMasks != null && selectedColumnType != typeof(DateTime))
                        {
                            this.endControl = ControlManager.GetControl(searchMasks);
                        }
                        else
                        {
                            this.endControl = ControlManager.GetControl(selectedColumnType);
                        }
                    }
                }

                this.endControl.Name = "controlEnd";
                this.endControl.Dock = DockStyle.Fill;
                this.endPanel.Controls.Clear();
                this.endPanel.Controls.Add(this.endControl);

                // The start label loses its ampersand position between the two cases: "Start
                // &Value" here, "&Value" in the boolean case.
                this.stcStartLabel.Text = "Start &Value: ";
                this.stcEndLabel.Visible = true;
                this.endControl.Visible = true;

                this.useEndValue = true;
            }
            else
            {
                this.stcStartLabel.Text = "&Value: ";
                this.stcEndLabel.Visible = false;

                // The end control from an earlier selection stays in endPanel, only hidden.
                if (this.endControl != null)
                    this.endControl.Visible = false;

                // This makes EndValue return StartValue and EndValueText return an empty string.
                this.useEndValue = false;
            }

            if (this.tviObject.TableInformation.IndexColumns.ContainsKey(searchKey))
            {
                // MaxFieldLength is applied to both inputs when they are BTextBox or derived from
                // it; the pad character is set only when the index column asks for padded search
                // values.
                int maxLength = this.tviObject.TableInformation.IndexColumns[searchKey].MaxFieldLength;

                if (this.startControl != null && (this.startControl) is BTextBox)
                {
                    if (this.tviObject.TableInformation.IndexColumns[searchKey].PadSearchValues == true)
                        ((this.startControl) as BTextBox).PadCharacter =
                            this.tviObject.TableInformation.IndexColumns[searchKey].PadSearchCharacter;
                    
                    ((this.startControl) as BTextBox).MaxLength = maxLength;
                }

                if (this.endControl != null && (this.endControl) is BTextBox)
                {
                    if (this.tviObject.TableInformation.IndexColumns[searchKey].PadSearchValues == true)
                        ((this.endControl) as BTextBox).PadCharacter =
                            this.tviObject.TableInformation.IndexColumns[searchKey].PadSearchCharacter;

                    ((this.endControl) as BTextBox).MaxLength = maxLength;
                }
            }

            // Only when both inputs are number boxes does the column's cell format set their comma
            // and decimal display, so start and end always format alike.
            if ((this.startControl is BNumberBox) &&
                (this.endControl is BNumberBox) &&
                !string.IsNullOrEmpty(this.tviObject.TableInformation.IndexColumns[searchKey].CellFormat))
            {
                var startNumber = this.startControl as BNumberBox;
                var endNumber = this.endControl as BNumberBox;

                string formatString = this.tviObject.TableInformation.IndexColumns[searchKey].CellFormat;

                bool comma = startNumber.UseComma;
                int decimals = startNumber.DecimalPlaces;

                // The checks are case-sensitive: "n" and "C" turn commas on, while "N" or "c"
                // leave the number box's existing setting.
                if (formatString.Contains("n") ||
                    formatString.Contains("C"))
                {
                    comma = true;
                }

                // All digit characters in the format are collected in order and parsed as the
                // decimal count. For "n2" the digit 2 is collected; if parsing fails the number
                // box's current DecimalPlaces is kept.
                char[] digits = new char[formatString.Length];
                int counter = 0;

                foreach (char c in formatString.ToCharArray())
                {
                    if (char.IsDigit(c))
                    {
                        digits[counter] = c;
                        counter++;
                    }
                }

                if (counter > 0)
                {
                    int outResult = decimals;
                    if (Int32.TryParse(new string(digits), out outResult))
                    {
                        decimals = outResult;
                    }
                }

                // A currency format with no digits, such as "C", defaults to 2 decimals; "C0" has
                // a digit and gives 0.
                if (formatString.Contains("C") &&
                    counter <= 0)
                {
                    decimals = 2;
                }

                startNumber.UseComma = comma;
                startNumber.DecimalPlaces = decimals;
                endNumber.UseComma = comma;
                endNumber.DecimalPlaces = decimals;
            }

            // The exact type test excludes controls derived from BComboBox, so only plain combos
            // built here or by ControlManager are filled with the string lists.
            if (this.startControl.GetType() == typeof(BComboBox))
            {
                if ((this.fieldStrings != null && this.fieldStrings.ContainsKey(key)) ||
                    (this.tviObject.TableInformation.IndexColumns[searchKey].IndexBasedStringValues != null &&
                    this.tviObject.TableInformation.IndexColumns[searchKey].IndexBasedStringValues.Length > 0))
                {
                    BComboBox startCombo = this.startControl as BComboBox;

                    // When custom values exist, the combo is rebound to a refilled
                    // customDataSource1 instead of being given the string list.
                    if (this.tviObject.TableInformation.IndexColumns[searchKey].CustomComboBoxValuesSearchDelegate != null)
                    {
                        var searchValues = this.tviObject.TableInformation.IndexColumns[searchKey].
                            CustomComboBoxValuesSearchDelegate.Invoke();

                        if (this.customDataSource1 == null)
                        {
                            this.customDataSource1 = new DataTable("table1");

                            this.customDataSource1.Columns.Add("Display", typeof(string));
                            this.customDataSource1.Columns.Add("Value", typeof(string));
                        }
                        else
                        {
                            this.customDataSource1.Rows.Clear();
                        }

                        foreach (CustomComboBoxSearchValue val in searchValues)
                        {
                            DataRow row = this.customDataSource1.NewRow();
                            row["Display"] = val.Display;
                            row["Value"] = val.Value;

                            this.customDataSource1.Rows.Add(row);
                        }

                        startCombo.DataSource = this.customDataSource1;
                        startCombo.DisplayMember = "Display";
                        startCombo.ValueMember = "Value";
                        startCombo.EndUpdate();
                    }
                    else
                    {
                        // IndexBased starts true and is cleared for display-only columns. A
                        // setting in the caller's fieldStringsTypes takes precedence over the
                        // column's own ColumnStringType.
                        startCombo.IndexBased = true;

                        if (this.fieldStringsTypes.ContainsKey(key))
                        {
                            if (this.fieldStringsTypes[key] == ColumnStringsTypes.DisplayOnly)
                            {
                                startCombo.IndexBased = false;
                            }
                        }
                        else if (this.tviObject.TableInformation.IndexColumns[searchKey].ColumnStringType == ColumnStringsTypes.DisplayOnly)
                        {
                            startCombo.IndexBased = false;
                        }

                        startCombo.BeginUpdate();

                        // Caller strings for the column win over the column's
                        // IndexBasedStringValues.
                        if (this.fieldStrings != null && this.fieldStrings.ContainsKey(key))
                        {
                            startCombo.Items.AddRange(this.fieldStrings[key]);
                        }
                        else
                        {
                            startCombo.Items.AddRange(this.tviObject.TableInformation.IndexColumns[searchKey].IndexBasedStringValues);
                        }

                        // The first string is selected by default so the start value is never
                        // blank, and autocompletion then matches typed text against the loaded
                        // items.
                        startCombo.SelectedIndex = 0;
                        startCombo.EndUpdate();
                        startCombo.AutoCompleteSource = AutoCompleteSource.ListItems;
                        startCombo.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    }
                }
            }

            // Checking useEndValue first also avoids touching endControl when a boolean column was
            // the first selection and no end control was ever built.
            if (this.useEndValue &&
                this.endControl.GetType() == typeof(BComboBox))
            {
                if ((this.fieldStrings != null && this.fieldStrings.ContainsKey(key)) ||
                    (this.tviObject.TableInformation.IndexColumns[searchKey].IndexBasedStringValues != null &&
                    this.tviObject.TableInformation.IndexColumns[searchKey].IndexBasedStringValues.Length > 0))
                {
                    BComboBox endCombo = this.endControl as BComboBox;

                    // Same filling as for the start combo, but using customDataSource2 so the end
                    // combo keeps its own binding.
                    if (this.tviObject.TableInformation.IndexColumns[searchKey].CustomComboBoxValuesSearchDelegate != null)
                    {
                        var searchValues = this.tviObject.TableInformation.IndexColumns[searchKey].
                            CustomComboBoxValuesSearchDelegate.Invoke();

                        if (this.customDataSource2 == null)
                        {
                            this.customDataSource2 = new DataTable("table2");

                            this.customDataSource2.Columns.Add("Display", typeof(string));
                            this.customDataSource2.Columns.Add("Value", typeof(string));
                        }
                        else
                        {
                            this.customDataSource2.Rows.Clear();
                        }

                        foreach (CustomComboBoxSearchValue val in searchValues)
                        {
                            DataRow row = this.customDataSource2.NewRow();
                            row["Display"] = val.Display;
                            row["Value"] = val.Value;

                            this.customDataSource2.Rows.Add(row);
                        }

                        endCombo.DataSource = this.customDataSource2;
                        endCombo.DisplayMember = "Display";
                        endCombo.ValueMember = "Value";
                        endCombo.EndUpdate();
                    }
                    else
                    {
                        endCombo.IndexBased = true;

                        if (this.fieldStringsTypes.ContainsKey(key))
                        {
                            if (this.fieldStringsTypes[key] == ColumnStringsTypes.DisplayOnly)
                            {
                                endCombo.IndexBased = false;
                            }
                        }
                        else if (this.tviObject.TableInformation.IndexColumns[searchKey].ColumnStringType == ColumnStringsTypes.DisplayOnly)
                        {
                            endCombo.IndexBased = false;
                        }

                        endCombo.BeginUpdate();

                        if (this.fieldStrings != null && this.fieldStrings.ContainsKey(key))
                        {
                            endCombo.Items.AddRange(this.fieldStrings[key]);
                        }
                        else
                        {
                            endCombo.Items.AddRange(this.tviObject.TableInformation.IndexColumns[searchKey].IndexBasedStringValues);
                        }

                        endCombo.SelectedIndex = 0;
                        endCombo.EndUpdate();
                        endCombo.AutoCompleteSource = AutoCompleteSource.ListItems;
                        endCombo.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    }
                }
            }
        }
    }
}
