/*
 * A modal search dialog that asks for two values, each matched to an indexed column of one table.
 * The constructor looks up both columns in the table's IndexColumns and then has UpdateControls
 * build one value control per column, chosen from the column's data type or a BComboBox for
 * index-based columns, and placed into panel1 and panel2. Value1 and Value2 read and write those
 * controls through ControlManager. Committing a value moves focus from the first field to the
 * second and then to OK. Clicking OK stores any text-box entries in a static per-column history,
 * which later dialogs load into autocomplete.
 */
using System;
using System.Windows.Forms;
using MelveTor.Data;
using LanbeLia.UserInterface;
using LanbeLia.Controls;
using LanbeLia.Dialog.Base;
using System.ComponentModel;
using MelveTor;
using System.Collections.Generic;
using LanbeLia.Controls.Common;

namespace LanbeLia.Dialog.Common
{
    public partial class GetTwoSearchValues : BRALANORForm
    {
        /// <summary>
        /// Static, so every dialog instance in the process shares it. Entries are added in
        /// okCancel1_OkClicked and read in UpdateControls to fill text-box autocomplete.
        /// </summary>
        private static Dictionary<TableFieldInformation, List<string>> recentSearches = new Dictionary<TableFieldInformation, List<string>>();
        private Control valueControl1;
        private Control valueControl2;
        private TableFieldInformation tableFieldInfo1;
        private TableFieldInformation tableFieldInfo2;
        private TableInformation tableInformation;
        /// <summary>
        /// Kept so the getter returns the last value set, even though only BTextBox controls
        /// receive it.
        /// </summary>
        private char _PasswordChar;

        public string TitleText
        {
            get { return this.Text; }
            set { if (this.Text != value) { this.Text = value; } }
        }

        /// <summary>
        /// True when the control built for the first column is a BComboBox, which UpdateControls
        /// picks for index-based columns.
        /// </summary>
        public bool Field1ExactMatch
        {
            get { return (this.valueControl1 is BComboBox); }
        }

        public bool Field2ExactMatch
        {
            get { return (this.valueControl2 is BComboBox); }
        }
        
        public object Value1
        {
            get { return ControlManager.GetValue(this.valueControl1); }
            set { ControlManager.SetValue(this.valueControl1, value); }
        }

        public object Value2
        {
            get { return ControlManager.GetValue(this.valueControl2); }
            set { ControlManager.SetValue(this.valueControl2, value); }
        }

        /// <summary>
        /// Both value controls must already exist when this is set. The check compares exact types
        /// rather than using "is", so a class derived from BTextBox does not get the character.
        /// </summary>
        public char PasswordChar
        {
            get { return this._PasswordChar; }
            set
            {
                this._PasswordChar = value;

                if (this.valueControl1.GetType() == typeof(BTextBox)) {
                    (this.valueControl1 as BTextBox).PasswordChar = this._PasswordChar;
                }
                if (this.valueControl2.GetType() == typeof(BTextBox)) {
                    (this.valueControl2 as BTextBox).PasswordChar = this._PasswordChar;
                }
            }
        }

        /// <summary>
        /// field1 and field2 are keys into tableInformation.IndexColumns. An empty label argument
        /// keeps the designer text, such as "Search Value One:".
        /// </summary>
        public GetTwoSearchValues(TableInformation tableInformation, string fieldLabel1, string fieldLabel2, string field1, string field2)
        {
            InitializeComponent();

            if (!string.IsNullOrEmpty(fieldLabel1)) {
                this.labelFieldName1.Text = fieldLabel1;
            }
            if (!string.IsNullOrEmpty(fieldLabel2)) {
                this.labelFieldName2.Text = fieldLabel2;
            }

            this.tableInformation = tableInformation;

            // Returning here leaves both value controls null and the commit handler unsubscribed.
            // UpdateControls reads both field infos, so it may run only after both lookups
            // succeed.
            if (tableInformation == null) { return; }
            if (!tableInformation.IndexColumns.ContainsKey(field1)) { return; }
            if (!tableInformation.IndexColumns.ContainsKey(field2)) { return; }


            this.tableFieldInfo1 = tableInformation.IndexColumns[field1];
            this.tableFieldInfo2 = tableInformation.IndexColumns[field2];

            UpdateControls();

            DataEntryMode = false;

            // Subscribed after UpdateControls, so the handler compares against the controls that
            // now exist.
            this.CommitControlData += new CommitControlDataEvent(GetTwoSearchValues_CommitControlData);

        }

        /// <summary>
        /// Runs twice: i = 0 fills panel1 from tableFieldInfo1 with btnDateLookup1, and i = 1 fills
        /// panel2 from tableFieldInfo2 with btnDateLookup2.
        /// </summary>
        private void UpdateControls()
        {
            for (int i = 0; i < 2; i++)
            {
                BPanel targetPanel = null;
                Control newControl = null;
                TableFieldInformation fieldInfo = null;
                BDateLookupButton btnDateLookup = null;

                if (i == 0) {
                    targetPanel = panel1;
                    fieldInfo = this.tableFieldInfo1;
                    btnDateLookup = this.btnDateLookup1;
                }
                else {
                    targetPanel = panel2;
                    fieldInfo = tableFieldInfo2;
                    btnDateLookup = this.btnDateLookup2;
                }

                
                string[] indexBasedValues = null;
                ColumnStringsTypes columnStringsType=ColumnStringsTypes.Standard;

                System.Type valueControlType = fieldInfo.DataType;

                // An index-based column overrides its data type, so it always gets a combo box
                // filled with its string values.
                if (fieldInfo.IsIndexBasedField)
                {
                    indexBasedValues = fieldInfo.IndexBasedStringValues;
                    columnStringsType = fieldInfo.ColumnStringType;
                    valueControlType = typeof(BComboBox);
                }
                newControl = ControlManager.GetControl(valueControlType);

                newControl.Name = "controlValue" + (i+1).ToString();

                // Text boxes take the column's maximum length and suggest earlier searches that
                // were recorded for this same column.
                if (newControl is TextBox)
                {
                    (newControl as TextBox).MaxLength = fieldInfo.MaxFieldLength;
                    (newControl as TextBox).AutoCompleteMode =  AutoCompleteMode.Suggest;
                    (newControl as TextBox).AutoCompleteSource =  AutoCompleteSource.CustomSource;
                    if (GetTwoSearchValues.recentSearches.ContainsKey(fieldInfo)) {
                        foreach (string recentSearch in GetTwoSearchValues.recentSearches[fieldInfo]) {
                            (newControl as TextBox).AutoCompleteCustomSource.Add(recentSearch);
                        }
                    }
                }

                // A date text box is narrowed to 74 pixels, and the lookup button moves to x = 74
                // + 6 = 80 on its original row. Its tab index comes after the text box inside the
                // panel. ResultControl links the button to the text box it fills.
                if (newControl.GetType() == typeof(BDateTextBox))
                {
                    btnDateLookup.TabIndex = 1;
                    newControl.TabIndex = 0;
                    
                    
                    btnDateLookup.ResultControl = newControl as BDateTextBox;
                    btnDateLookup.Visible = true;

                    newControl.Size = new System.Drawing.Size(74, newControl.Size.Height);

                    btnDateLookup.Location = new System.Drawing.Point(newControl.Size.Width + 6, btnDateLookup.Location.Y);
                }
                else
                {
                    btnDateLookup.ResultControl = null;
                    btnDateLookup.Visible = false;
                }


                // Every other control stretches to the panel width, which is 285 pixels in the
                // designer.
                if (newControl.GetType() != typeof(BDateTextBox))
                {
                    newControl.Size = new System.Drawing.Size(targetPanel.Width, newControl.Size.Height);
                }

                targetPanel.Controls.Add(newControl);

                newControl.Location = new System.Drawing.Point(0, 2);

                // IndexBased is false only for Standard column strings. BeginUpdate and EndUpdate
                // wrap the AddRange call so the list is not repainted item by item, and the first
                // item starts selected.
                if (newControl.GetType() == typeof(BComboBox) && indexBasedValues != null)
                {
                    BComboBox combo = newControl as BComboBox;
                    if (columnStringsType == ColumnStringsTypes.Standard)
                    {
                        combo.IndexBased = false;
                    }
                    else
                    {
                        combo.IndexBased = true;
                    }
                    combo.BeginUpdate();
                    combo.Items.AddRange(indexBasedValues as object[]);
                    combo.SelectedIndex = 0;
                    combo.EndUpdate();

                    combo.AutoCompleteSource = AutoCompleteSource.ListItems; 
                    combo.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                }

                string labelDataBindField = fieldInfo.DataBaseColumnName;

                // Padding applies only to BTextBox controls of columns marked PadSearchValues.
                if (fieldInfo.PadSearchValues && newControl is BTextBox)
                {
                    (newControl as BTextBox).PadCharacter = fieldInfo.PadSearchCharacter;
                    (newControl as BTextBox).MaxLength = fieldInfo.MaxFieldLength;
                }


                if (i == 0) {
                    this.valueControl1 = newControl;
                }
                else {
                    this.valueControl2 = newControl;
                }
            }          


            // Tab order is reset once both controls exist: panel1, then panel2, then OK. Each
            // value control is first inside its own panel.
            this.panel1.TabIndex = 0;
            this.panel2.TabIndex = 1;
            this.valueControl1.TabIndex = 0;
            this.valueControl2.TabIndex = 0;
            this.okCancel1.TabIndex = 2;
            this.labelFieldName1.TabIndex = 4;
            this.bevelLine1.TabIndex = 5;
            
        }

        /// <summary>
        /// Committing the first value moves focus to the second, and committing the second moves
        /// focus to the OK button. Any other control is ignored.
        /// </summary>
        private void GetTwoSearchValues_CommitControlData(object previousValue, Control control, CancelEventArgs e)
        {
            if (control == this.valueControl1)
            {
                this.valueControl2.Focus();
            }
            else if (control == this.valueControl2)
            {
                this.okCancel1.OKButton.Focus();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Null when the constructor returned early, so there is nothing to focus.
            if (this.valueControl1 != null)
            {
                this.valueControl1.Focus();
                this.valueControl1.Select();
            }
        }

        /// <summary>
        /// For each TextBoxBase value control, the list for its column is created on first use and
        /// the entered text is appended unless already present. List.Contains compares strings
        /// exactly, so entering "ABC" twice stores it once, while "abc" is stored separately. An
        /// empty entry is recorded too.
        /// </summary>
        private void okCancel1_OkClicked(object sender, EventArgs e)
        {
            if (this.valueControl1 is TextBoxBase) {
                string text = (this.valueControl1 as TextBoxBase).Text;
                if (!recentSearches.ContainsKey(this.tableFieldInfo1)) {
                    recentSearches.Add(this.tableFieldInfo1, new List<string>());
                }
                if (!recentSearches[this.tableFieldInfo1].Contains(text)) {
                    recentSearches[this.tableFieldInfo1].Add(text);
                }
            }
            if (this.valueControl2 is TextBoxBase) {
                string text = (this.valueControl2 as TextBoxBase).Text;
                if (!recentSearches.ContainsKey(this.tableFieldInfo2)) {
                    recentSearches.Add(this.tableFieldInfo2, new List<string>());
                }
                if (!recentSearches[this.tableFieldInfo2].Contains(text)) {
                    recentSearches[this.tableFieldInfo2].Add(text);
                }
            }
        }
    }
}
