/*
 * Shows a drop-down list of table names and reports which one is selected. Callers fill the list
 * with ClearTables and AddTable. A selection change, either committed through the base class's
 * CommitControlData event or forced by SetActiveTable, reaches OnTableViewChanged. That method
 * saves the name to UserDatabaseSettings.TableViewTableName and raises TableViewChanged unless
 * events are suspended. On load the control reselects the last saved table if it is still in the
 * list, with InitialLoad true during that step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using MelveTor;

namespace LanbeLia.Controls
{
    public class TableViewLeftControl : LanbeLia.Controls.Base.BRALANORUserControl
    {
        #region Public Variables
        #region Fields
        /// <summary>
        /// True only while OnLoad restores the saved table; a TableViewChanged handler raised
        /// during that step can read it through InitialLoad.
        /// </summary>
        private bool _InitialLoad = false;

        public event TableViewChangedEvent TableViewChanged;

        public bool InitialLoad
        {
            get { return _InitialLoad; }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the selected table.
        /// </summary>
        /// <value>The selected table.</value>
        public string SelectedTable
        {
            get
            {
                // An empty list gives an empty string; otherwise a missing or empty selection is
                // replaced by the first item before its text is returned.
                if(cbTableViews.Items.Count == 0)
                { return string.Empty; }
                // The selection is changed with events suspended, so any OnTableViewChanged
                // reached meanwhile saves the name without raising TableViewChanged. ResumeEvents
                // then leaves events active, even if a caller had suspended them before.
                SuspendEvents();
                if(cbTableViews.SelectedItem == null && cbTableViews.Items.Count > 0)
                {
                    cbTableViews.SelectedIndex = 0;
                }
                else if(cbTableViews.SelectedItem.ToString().Length <= 0)
                {
                    cbTableViews.SelectedIndex = 0;
                }
                ResumeEvents();

                return cbTableViews.SelectedItem.ToString();
            }
        }
        #endregion
        #endregion

        #region Construction Methods
        public TableViewLeftControl()
        {
            InitializeComponent();
        }
        #endregion

        #region Events
        private bool eventsActive = true;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            CommitControlData += new LanbeLia.Dialog.Base.CommitControlDataEvent(TableViewLeftControl_CommitControlData);

            _InitialLoad = true;

            //Set the last table name used if it exists
            if(LanbeLia.Settings.ApplicationGlobal.UserDatabaseSettings.TableViewTableName != string.Empty && cbTableViews.Items.Contains(LanbeLia.Settings.ApplicationGlobal.UserDatabaseSettings.TableViewTableName))
            {
                SetActiveTable(LanbeLia.Settings.ApplicationGlobal.UserDatabaseSettings.TableViewTableName);
            }

            _InitialLoad = false;
        }

        private void TableViewLeftControl_CommitControlData(object previousValue, Control control, System.ComponentModel.CancelEventArgs e)
        {
            if(control == this.cbTableViews)
            {
                // Counts as a change when the previous and current values differ, with null
                // handled on either side; both null counts as no change.
                if((previousValue == null && LanbeLia.UserInterface.ControlManager.GetValue(control) != null) ||
                    (previousValue != null && !previousValue.Equals(LanbeLia.UserInterface.ControlManager.GetValue(control))))
                {
                    UpdateSelectedTableView();
                }
            }
        }

        #endregion

        #region Public Methods
        public List<string> Tables()
        {
            // Builds a new list of each item's text on every call, so changes to the returned list
            // do not affect the combo box.
            List<string> tableNames = new List<string>();
            foreach(var item in cbTableViews.Items)
            {
                tableNames.Add(item.ToString());
            }
            return tableNames;
        }

        /// <summary>
        /// Clears the table list
        /// </summary>
        public void ClearTables()
        {
            this.cbTableViews.Items.Clear();
        }

        /// <summary>
        /// Adds a table name to the list
        /// </summary>
        /// <param name="treeNode"></param>
        public void AddTable(string treeNode)
        {
            this.cbTableViews.Items.Add(treeNode);
        }

        /// <summary>
        /// Selects the given table if it is in the list
        /// and raises the table view changed event.
        /// </summary>
        public void SetActiveTable(string tableName)
        {
            if(tableName == null)
            { return; }
            if(tableName.Trim().Length == 0)
            { return; }
            if(cbTableViews.Items.Count <= 0)
            { return; }

            // A name not in the list keeps the current selection, yet UpdateSelectedTableView
            // below still reports that selection.
            int index = cbTableViews.Items.IndexOf(tableName);
            if(index >= 0)
            {
                cbTableViews.SelectedIndex = index;
            }

            UpdateSelectedTableView();            
        }

        public void SuspendEvents()
        {
            this.eventsActive = false;
        }
        public void ResumeEvents()
        {
            this.eventsActive = true;
        }
        public void OpenTableSelectorDropDown()
        {
            this.cbTableViews.EnterEditMode();
        }
        #endregion

        #region Event Methods

        private void OnTableViewChanged(string tableViewName)
        {
            // Saved before the eventsActive check, so the setting tracks the selection even while
            // events are suspended.
            LanbeLia.Settings.ApplicationGlobal.UserDatabaseSettings.TableViewTableName = tableViewName;

            if(!eventsActive)
            { return; }

            if(TableViewChanged != null)
            {
                TableViewChanged(tableViewName);
            }
        }

        public void UpdateSelectedTableView()
        {
            // Nothing is reported when no item is selected.
            if(cbTableViews.Items.Count > 0 && cbTableViews.SelectedItem != null)
            {
                OnTableViewChanged(cbTableViews.SelectedItem.ToString());    
            }
        }

        public void UpdateTableViewLabel(LanbeLia.Interfaces.IMainForm mainFormControl)
        {
            // Does nothing when mainFormControl is null or no table is selected.
            if(cbTableViews.Items.Count > 0 && cbTableViews.SelectedItem != null && mainFormControl != null)
            {
                mainFormControl.UpdateTableViewLabel(cbTableViews.SelectedItem.ToString());
            }
        }
        #endregion

        #region Component Designer generated code
        private System.ComponentModel.IContainer components = null;
        private LanbeLia.Controls.Common.BLabel label1;
        /// <summary>
        /// The DropDownList style set below means only listed names can be selected.
        /// </summary>
        private LanbeLia.Controls.Common.BComboBox cbTableViews;
        private LanbeLia.Controls.Common.BTableLayoutPanel bTableLayoutPanel1;

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new LanbeLia.Controls.Common.BLabel();
            this.cbTableViews = new LanbeLia.Controls.Common.BComboBox();
            this.bTableLayoutPanel1 = new LanbeLia.Controls.Common.BTableLayoutPanel();
            this.bTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.label1.FlatStyle = FlatStyle.System;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(8, 5);
            this.label1.Margin = new Padding(3, 0, 3, 1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(182, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Current Table (CTRL+T)";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // cbTableViews
            // 
            this.cbTableViews.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.cbTableViews.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbTableViews.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.cbTableViews.ForeColor = System.Drawing.Color.Green;
            this.cbTableViews.FormattingEnabled = true;
            this.cbTableViews.Location = new System.Drawing.Point(8, 23);
            this.cbTableViews.Name = "cbTableViews";
            this.cbTableViews.Size = new System.Drawing.Size(182, 21);
            this.cbTableViews.TabIndex = 8;
            // 
            // bTableLayoutPanel1
            // 
            this.bTableLayoutPanel1.AutoSize = true;
            this.bTableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.bTableLayoutPanel1.ColumnCount = 1;
            this.bTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.bTableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.bTableLayoutPanel1.Controls.Add(this.cbTableViews, 0, 1);
            this.bTableLayoutPanel1.Dock = DockStyle.Fill;
            this.bTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.bTableLayoutPanel1.Name = "bTableLayoutPanel1";
            this.bTableLayoutPanel1.Padding = new Padding(5);
            this.bTableLayoutPanel1.RowCount = 2;
            this.bTableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.bTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.bTableLayoutPanel1.Size = new System.Drawing.Size(198, 53);
            this.bTableLayoutPanel1.TabIndex = 10;
            // 
            // TableViewLeftControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.Controls.Add(this.bTableLayoutPanel1);
            this.Name = "TableViewLeftControl";
            this.Size = new System.Drawing.Size(198, 53);
            this.Tag = "Program Table View(s)";
            this.bTableLayoutPanel1.ResumeLayout(false);
            this.bTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }
}
