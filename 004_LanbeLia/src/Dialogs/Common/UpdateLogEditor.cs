/*
 * Shows update log entries from a SQL Server table in a grid and lets the user add, edit and
 * delete them through a detail dialog. Loading waits until the form is shown: the filter controls
 * are bound first, then the table is filled, optionally restricted to the application chosen in
 * the combo box. Each change is written to the database as its own SQL statement on a fresh
 * connection. After a successful insert or delete the table is reloaded. The grid turns the stored
 * application and priority numbers into display text while each cell is formatted.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using MelveTor.Data.SqlClient;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Tools;

namespace LanbeLia.Dialogs.Common
{
    [Obsolete("Please use the version of this in MelveTor now.")]
    public static class UpdateLogPriorityStrings
    {
        /// <summary>
        /// Index order matters: a stored priority of 2 maps to "Medium Priority" here, and 0 maps
        /// to "Critical".
        /// </summary>
        public static readonly string[] Values = new string[] { "Critical", "High Priority", "Medium Priority", "Low Priority" };
    }

    public class UpdateLogEditor : BRALANORForm
    {
        /// <summary>
        /// The application this editor opened for; it is the default filter and the idApplication
        /// given to new rows.
        /// </summary>
        private ApplicationType applicationType;
        private int _ApplicationTypeFilterIndex;

        private System.ComponentModel.IContainer components;
        private BButton btnClose;
        private BevelLine bevelLine1;
        private GroupPanel groupPanel1;
        private BComboBoxWithLabel cbApplicationName;
        private BCheckBox cbFilterByApplication;
        private BDataGridWithButtons dgUpdateLogData;
        private GroupPanel groupPanel2;
        private DataGridViewBTextBoxColumn idApplication;
        private DataGridViewBDateTextBoxColumn versionDate;
        private DataGridViewBTextBoxColumn priority;
        private DataGridViewBTextBoxColumn addedBy;
        private DataGridViewBCheckBoxColumn visible;
        private DataGridViewBTextBoxColumn details;

        /// <summary>
        /// Bound to the combo box's SelectedValue in SetupBinding; the setter ignores an unchanged
        /// value and raises no change event of its own.
        /// </summary>
        public int ApplicationTypeFilterIndex
        {
            get { return _ApplicationTypeFilterIndex; }
            set
            {
                if (_ApplicationTypeFilterIndex == value)
                {
                    return;
                }
                _ApplicationTypeFilterIndex = value;
            }
        }
        
        /// <summary>
        /// Shared by LoadData, which clears and refills it, the grid's bindings, and AddClick,
        /// which appends new rows to it.
        /// </summary>
        private DataTable updateLogDataTable = new DataTable("UpdateLogDetails");
        /// <summary>
        /// Stays true until a load returns at least one row, so an empty first load still gets the
        /// descending date sort on a later reload.
        /// </summary>
        private bool initialLoad = true;

        /// <summary>
        /// Only wires events here; no data is read until OnShown.
        /// </summary>
        public UpdateLogEditor(ApplicationType applicationType)
            : base(true)
        {
            InitializeComponent();
            this.applicationType = applicationType;
            dgUpdateLogData.CellFormatting += dgUpdateLogData_CellFormatting;
            dgUpdateLogData.AddClick += dgUpdateLogData_AddClick;
            dgUpdateLogData.DeleteClick += dgUpdateLogData_DeleteClick;
            dgUpdateLogData.EditClick += dgUpdateLogData_EditClick;
            CommitControlData += UpdateLogEditor_CommitControlData;
        }

        /// <summary>
        /// If opening the connection fails, the message is shown and the table keeps its previous
        /// rows, which are then rebound to the grid unchanged.
        /// </summary>
        private void LoadData()
        {
            string sqlCommand = "SELECT * FROM UpdateLogDetails " + GetWhereClause();
            using (SqlConnection connection = new SqlConnection("uid=updateLogWebService;pwd=<password>;server=updatelog.example;database=UpdateLog;Pooling=true;Connection Lifetime=30;Max Pool Size=100;Min Pool Size=5;Connection Timeout=20;"))
            {
                try
                {
                    connection.Open();

                    using (SqlCommand command = new SqlCommand(sqlCommand, connection))
                    {
                        // Clearing before Fill keeps a reload from appending duplicate rows to the
                        // last result.
                        updateLogDataTable.Clear();
                        SqlDataAdapter da = new SqlDataAdapter(command);
                        da.Fill(updateLogDataTable);
                    }
                }
                catch (Exception ex)
                {
                    BMessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            dgUpdateLogData.UpdateDataBindings(updateLogDataTable);
            if (initialLoad && updateLogDataTable != null && updateLogDataTable.Rows.Count > 0)
            {
                dgUpdateLogData.Sort(dgUpdateLogData.Columns["versionDate"], System.ComponentModel.ListSortDirection.Descending);
                initialLoad = false;
            }
        }

        /// <summary>
        /// Returns an empty string when the filter is unchecked or nothing is selected, so every
        /// row is loaded. SelectedValue must be a boxed short for the cast to succeed; a value of 3
        /// yields " WHERE idApplication=3 ".
        /// </summary>
        private string GetWhereClause()
        {
            string returnValue = string.Empty;

            if(cbFilterByApplication.Checked && ((BComboBox)cbApplicationName.EditControl).SelectedValue != null)
            {
                returnValue = " WHERE idApplication=" + ((short)((BComboBox)cbApplicationName.EditControl).SelectedValue).ToString() + " ";
            }
            return returnValue;
        }

        /// <summary>
        /// Order matters: the filter index is set and the items are filled before the binding is
        /// added, so the combo box can start on the editor's own application. Linking Enabled to
        /// Checked greys out the combo box whenever filtering is off.
        /// </summary>
        private void SetupBinding()
        {
            cbFilterByApplication.Checked = true;
            ApplicationTypeFilterIndex = (int)applicationType;
            ControlTools.AddObjectLink(cbApplicationName, "Enabled", "Checked", cbFilterByApplication);
            ControlTools.SetComboBoxItemsForApplicationTypes((BComboBox)cbApplicationName.EditControl);
            cbApplicationName.EditControl.DataBindings.Add("SelectedValue", this, "ApplicationTypeFilterIndex");
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Pending messages, such as the form's first paint, are processed before the blocking
            // load starts.
            Application.DoEvents();
            SetupBinding();
            LoadData();
        }

        /// <summary>
        /// Re-queries whenever either filter control commits a new value, so the grid always
        /// matches the current filter.
        /// </summary>
        private void UpdateLogEditor_CommitControlData(object previousValue, Control control, System.ComponentModel.CancelEventArgs e)
        {
            if (control.Equals(cbApplicationName.EditControl) || control.Equals(cbFilterByApplication))
            {
                LoadData();
            }            
        }

        /// <summary>
        /// Column indexes follow the order of AddRange in InitializeComponent: 0 is idApplication
        /// and 2 is priority. Moving a column there breaks these checks.
        /// </summary>
        void dgUpdateLogData_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                if (e.ColumnIndex == 0)
                {
                    DataRowView _View = (DataRowView)dgUpdateLogData.Rows[e.RowIndex].DataBoundItem;
                    if(_View != null)
                    {
                        // The stored value is a short, so it is widened to int before the cast to
                        // ApplicationType.
                        e.Value = ApplicationTypeStrings.GetString((ApplicationType)((int)DataTools.ToType<short>(_View["idApplication"])));
                    }
                }
                if (e.ColumnIndex == 2)
                {
                    DataRowView _View = (DataRowView)dgUpdateLogData.Rows[e.RowIndex].DataBoundItem;
                    short priorityIndex = DataTools.ToType<short>(_View["priority"]);
                    if (_View != null)
                    {
                        // The stored priority indexes
                        // MelveTor.UpdateLogPriorityStrings.Values, so it must lie within
                        // that array's bounds.
                        e.Value = MelveTor.UpdateLogPriorityStrings.Values[priorityIndex];
                    }
                }
            }
        }

        /// <summary>
        /// The dialog edits the bound row in place. Saving sends an UPDATE keyed on "id", and
        /// cancelling calls RejectChanges to restore the row's last accepted values. The grid is
        /// not reloaded after an update.
        /// </summary>
        void dgUpdateLogData_EditClick(object sender, DataRow row, int gridRowIndex)
        {
            if (row == null)
            {
                return;
            }
            using (UpdateLogDetailEdit _Dialog = new UpdateLogDetailEdit(row, true))
            {
                _Dialog.ShowDialog();
                if (_Dialog.SaveInfo)
                {
                    string sqlCommand = DataSetTools.GenerateUpdateStatementFromRow(row, "id", DatabaseType.Microsoft_SQL);
                    this.PerformIO(sqlCommand);
                }
                else
                {
                    row.RejectChanges();
                }
            }
        }

        void dgUpdateLogData_DeleteClick(object sender, DataRow row, int gridRowIndex, System.ComponentModel.CancelEventArgs e)
        {
            if (row == null)
            {
                return;
            }
            // Cancelling stops the grid from removing the row itself; the row disappears only when
            // LoadData runs after a successful database delete.
            e.Cancel = true;

            string details = DataTools.ToType<string>(row["details"]);
            long id = DataTools.ToType<long>(row["id"]);
            // For an id of 42 this builds "DELETE FROM UpdateLogDetails WHERE id=42".
            string sqlCommand = string.Format("DELETE FROM {0} WHERE {1}={2}", "UpdateLogDetails", "id", id);
            if (BMessageBox.Show("Delete item: " + details, "Delete?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                if (this.PerformIO(sqlCommand))
                {
                    LoadData();
                }
            }
        }

        /// <summary>
        /// The new row gets defaults and is added to the table before the dialog opens, so the
        /// dialog edits an attached row. Cancelling calls RejectChanges on the whole table, which
        /// drops this added row and undoes any other pending changes in the table.
        /// </summary>
        void dgUpdateLogData_AddClick(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DataRow _NewRow = updateLogDataTable.NewRow();
            _NewRow["visible"] = 1;
            _NewRow["idApplication"] = applicationType;
            // Default priority index 2; CellFormatting shows it as the label at that position in
            // the priority strings.
            _NewRow["priority"] = (short)2;
            _NewRow["versionDate"] = DateTime.Now;
            updateLogDataTable.Rows.Add(_NewRow);

            using (UpdateLogDetailEdit _Dialog = new UpdateLogDetailEdit(_NewRow, true))
            {
                _Dialog.ShowDialog();
                if (_Dialog.SaveInfo)
                {
                    string sqlCommand = DataSetTools.GenerateInsertStatementFromRow(_NewRow, DatabaseType.Microsoft_SQL);
                    if (this.PerformIO(sqlCommand))
                    {
                        LoadData();
                    }
                }
                else
                {
                    updateLogDataTable.RejectChanges();
                }
            }
        }

        /// <summary>
        /// Returns false when the command is null or empty, or when opening or executing throws;
        /// the exception message is shown to the user. It returns true only after ExecuteNonQuery
        /// completes.
        /// </summary>
        private bool PerformIO(string cmd)
        {
            bool returnValue = false;

            if(string.IsNullOrEmpty(cmd))
            {
                return false;
            }
            using (SqlConnection connection = new SqlConnection("uid=updateLogWebService;pwd=<password>;server=updatelog.example;database=UpdateLog;Pooling=true;Connection Lifetime=30;Max Pool Size=100;Min Pool Size=5;Connection Timeout=20;"))
            {
                try
                {
                    connection.Open();

                    using (SqlCommand command = new SqlCommand(cmd, connection))
                    {
                        command.ExecuteNonQuery();
                        returnValue = true;
                    }
                }
                catch (Exception ex)
                {
                    BMessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return returnValue;
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is read-only and UseDataBindings is false, so changes happen only through the
        /// add, edit and delete handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle alternatingRowStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle columnHeaderStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowStyle = new DataGridViewCellStyle();
            this.btnClose = new BButton();
            this.bevelLine1 = new BevelLine();
            this.groupPanel1 = new GroupPanel();
            this.cbApplicationName = new BComboBoxWithLabel();
            this.cbFilterByApplication = new BCheckBox();
            this.dgUpdateLogData = new BDataGridWithButtons();
            this.groupPanel2 = new GroupPanel();
            this.idApplication = new DataGridViewBTextBoxColumn();
            this.versionDate = new DataGridViewBDateTextBoxColumn();
            this.priority = new DataGridViewBTextBoxColumn();
            this.addedBy = new DataGridViewBTextBoxColumn();
            this.visible = new DataGridViewBCheckBoxColumn();
            this.details = new DataGridViewBTextBoxColumn();
            this.groupPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgUpdateLogData)).BeginInit();
            this.groupPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.ForeColor = System.Drawing.Color.Black;
            this.btnClose.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClose.Location = new System.Drawing.Point(666, 502);
            this.btnClose.Name = "btnClose";
            this.btnClose.ReadOnly = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 494);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(729, 2);
            this.bevelLine1.TabIndex = 2;
            this.bevelLine1.TabStop = false;
            // 
            // groupPanel1
            // 
            this.groupPanel1.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.groupPanel1.ContentColor = System.Drawing.Color.LightGray;
            this.groupPanel1.Controls.Add(this.cbApplicationName);
            this.groupPanel1.Controls.Add(this.cbFilterByApplication);
            this.groupPanel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderBackgroundColor = System.Drawing.Color.Gray;
            this.groupPanel1.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderFontColor = System.Drawing.SystemColors.ControlText;
            this.groupPanel1.HeaderText = "Filter Options";
            this.groupPanel1.Location = new System.Drawing.Point(12, 12);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.PanelType = GroupPanelType.PanelBox;
            this.groupPanel1.ReadOnly = false;
            this.groupPanel1.ShowHeader = true;
            this.groupPanel1.Size = new System.Drawing.Size(729, 52);
            this.groupPanel1.TabIndex = 4;
            // 
            // cbApplicationName
            // 
            this.cbApplicationName.DataField = null;
            this.cbApplicationName.DataTable = null;
            this.cbApplicationName.EditControlWidth = 225;
            this.cbApplicationName.IndexBased = false;
            this.cbApplicationName.LabelText = "Application Name:";
            this.cbApplicationName.Location = new System.Drawing.Point(130, 21);
            this.cbApplicationName.Name = "cbApplicationName";
            this.cbApplicationName.Size = new System.Drawing.Size(324, 22);
            this.cbApplicationName.TabIndex = 3;
            // 
            // cbFilterByApplication
            // 
            this.cbFilterByApplication.AutoSize = true;
            this.cbFilterByApplication.EditingControlDataGridView = null;
            this.cbFilterByApplication.EditingControlFormattedValue = false;
            this.cbFilterByApplication.EditingControlRowIndex = 0;
            this.cbFilterByApplication.EditingControlValueChanged = false;
            this.cbFilterByApplication.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbFilterByApplication.Location = new System.Drawing.Point(6, 24);
            this.cbFilterByApplication.Name = "cbFilterByApplication";
            this.cbFilterByApplication.ReadOnly = false;
            this.cbFilterByApplication.Size = new System.Drawing.Size(119, 17);
            this.cbFilterByApplication.TabIndex = 2;
            this.cbFilterByApplication.Text = "Filter by application";
            this.cbFilterByApplication.UseVisualStyleBackColor = true;
            // 
            // dgUpdateLogData
            // 
            this.dgUpdateLogData.AllowCustomStyle = false;
            this.dgUpdateLogData.AllowUserToAddRows = false;
            this.dgUpdateLogData.AllowUserToDeleteRows = false;
            this.dgUpdateLogData.AllowUserToResizeRows = false;
            alternatingRowStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(245)))), ((int)(((byte)(251)))));
            this.dgUpdateLogData.AlternatingRowsDefaultCellStyle = alternatingRowStyle;
            this.dgUpdateLogData.BackgroundColor = System.Drawing.Color.Silver;
            this.dgUpdateLogData.BorderStyle = BorderStyle.Fixed3D;
            this.dgUpdateLogData.CellBorderStyle = DataGridViewCellBorderStyle.None;
            columnHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnHeaderStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(240)))));
            columnHeaderStyle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            columnHeaderStyle.ForeColor = System.Drawing.Color.Black;
            columnHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            columnHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            columnHeaderStyle.WrapMode = DataGridViewTriState.True;
            this.dgUpdateLogData.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            this.dgUpdateLogData.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgUpdateLogData.Columns.AddRange(new DataGridViewColumn[] {
            this.idApplication,
            this.versionDate,
            this.priority,
            this.addedBy,
            this.visible,
            this.details});
            this.dgUpdateLogData.DeletionDefaultText = "Are you sure you wish to delete this row?";
            this.dgUpdateLogData.EnableHeadersVisualStyles = false;
            this.dgUpdateLogData.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgUpdateLogData.GridColor = System.Drawing.Color.Silver;
            this.dgUpdateLogData.InstantDelete = true;
            this.dgUpdateLogData.Location = new System.Drawing.Point(6, 49);
            this.dgUpdateLogData.MultiSelect = false;
            this.dgUpdateLogData.Name = "dgUpdateLogData";
            this.dgUpdateLogData.ReadOnly = true;
            this.dgUpdateLogData.RowHeadersVisible = false;
            this.dgUpdateLogData.RowLineCount = 1;
            rowStyle.BackColor = System.Drawing.Color.White;
            this.dgUpdateLogData.RowsDefaultCellStyle = rowStyle;
            this.dgUpdateLogData.RowTemplate.Height = 18;
            this.dgUpdateLogData.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgUpdateLogData.Size = new System.Drawing.Size(717, 343);
            this.dgUpdateLogData.TabIndex = 5;
            this.dgUpdateLogData.UseDataBindings = false;
            // 
            // groupPanel2
            // 
            this.groupPanel2.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.groupPanel2.ContentColor = System.Drawing.Color.LightGray;
            this.groupPanel2.Controls.Add(this.dgUpdateLogData);
            this.groupPanel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel2.HeaderBackgroundColor = System.Drawing.Color.Gray;
            this.groupPanel2.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel2.HeaderFontColor = System.Drawing.SystemColors.ControlText;
            this.groupPanel2.HeaderText = "Update Log Entries";
            this.groupPanel2.Location = new System.Drawing.Point(12, 70);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.PanelType = GroupPanelType.PanelBox;
            this.groupPanel2.ReadOnly = false;
            this.groupPanel2.ShowHeader = true;
            this.groupPanel2.Size = new System.Drawing.Size(729, 418);
            this.groupPanel2.TabIndex = 7;
            // 
            // idApplication
            // 
            this.idApplication.HeaderText = "Application";
            this.idApplication.Name = "idApplication";
            this.idApplication.ReadOnly = true;
            this.idApplication.Resizable = DataGridViewTriState.True;
            this.idApplication.Width = 110;
            // 
            // versionDate
            // 
            this.versionDate.HeaderText = "Version";
            this.versionDate.Mask = "##/##/####";
            this.versionDate.Name = "versionDate";
            this.versionDate.ReadOnly = true;
            this.versionDate.Width = 80;
            // 
            // priority
            // 
            this.priority.HeaderText = "Priority";
            this.priority.Name = "priority";
            this.priority.ReadOnly = true;
            this.priority.Resizable = DataGridViewTriState.True;
            this.priority.Width = 80;
            // 
            // addedBy
            // 
            this.addedBy.HeaderText = "Created By";
            this.addedBy.Name = "addedBy";
            this.addedBy.ReadOnly = true;
            this.addedBy.Width = 80;
            // 
            // visible
            // 
            this.visible.HeaderText = "Visible";
            this.visible.Name = "visible";
            this.visible.ReadOnly = true;
            this.visible.Resizable = DataGridViewTriState.True;
            this.visible.Width = 40;
            // 
            // details
            // 
            this.details.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.details.HeaderText = "Details";
            this.details.Name = "details";
            this.details.ReadOnly = true;
            // 
            // UpdateLogEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(753, 533);
            this.Controls.Add(this.groupPanel1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.groupPanel2);
            this.Controls.Add(this.bevelLine1);
            this.Name = "UpdateLogEditor";
            this.Text = "Update Log Editor";
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgUpdateLogData)).EndInit();
            this.groupPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
