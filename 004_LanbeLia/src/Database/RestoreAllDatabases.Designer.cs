namespace LanbeLia.Database
{
    using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;
    
    
	//'NOTE: The following procedure is required by the Windows Form Designer
    //'It can be modified using the Windows Form Designer.  
    //'Do not modify it using the code editor.
    partial class RestoreAllDatabases : LanbeLia.Dialog.Base.BRALANORForm
    {
        
        private System.ComponentModel.IContainer components = null;

        private OkCancel okCancel1;
        private BevelLine bevelLine1;
        private BLabel lbAvailableDatabases;
        private BLabel bLabel3;
        private BReadOnlyField lbCurrentServer;
        private BButton btnBrowse;
        public BTextBox tbFileName;
        private BTextBox tbRestoreDatabaseTo;
        private BRadioButton rbExitingDB;
        private BRadioButton rbNewDatabase;
        private BComboBox comboExistingDatabases;
        private GroupPanel gpDestination;
        private BDataGridViewEdit gridRestore;
        private DataGridViewBCheckBoxColumn selected;
        private DataGridViewBTextBoxColumn Application;
        private DataGridViewComboBoxColumn restoreToType;
        private DataGridViewBMultiControlColumn RestoreToDatabase;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RestoreAllDatabases));
            this.okCancel1 = new LanbeLia.Controls.OkCancel();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.lbAvailableDatabases = new LanbeLia.Controls.Common.BLabel();
            this.bLabel3 = new LanbeLia.Controls.Common.BLabel();
            this.lbCurrentServer = new LanbeLia.Controls.Common.BReadOnlyField();
            this.btnBrowse = new LanbeLia.Controls.Common.BButton();
            this.tbFileName = new LanbeLia.Controls.Common.BTextBox();
            this.tbRestoreDatabaseTo = new LanbeLia.Controls.Common.BTextBox();
            this.rbExitingDB = new LanbeLia.Controls.Common.BRadioButton();
            this.rbNewDatabase = new LanbeLia.Controls.Common.BRadioButton();
            this.comboExistingDatabases = new LanbeLia.Controls.Common.BComboBox();
            this.gpDestination = new LanbeLia.Controls.GroupPanel();
            this.gridRestore = new LanbeLia.Controls.Common.BDataGridViewEdit();
            this.selected = new LanbeLia.Controls.Common.DataGridViewBCheckBoxColumn();
            this.Application = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.restoreToType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.RestoreToDatabase = new LanbeLia.Controls.Common.DataGridViewBMultiControlColumn();
            this.gpDestination.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridRestore)).BeginInit();
            this.SuspendLayout();
            // 
            // okCancel1
            // 
            this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Cancel";
            this.okCancel1.CanceledEnabled = true;
            this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
            this.okCancel1.Location = new System.Drawing.Point(506, 481);
            this.okCancel1.MaximumSize = new System.Drawing.Size(0, 23);
            this.okCancel1.MinimumSize = new System.Drawing.Size(176, 25);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&OK";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = true;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new System.Drawing.Size(176, 25);
            this.okCancel1.TabIndex = 1;
            this.okCancel1.OkClicked += new System.EventHandler(this.okCancel1_OkClicked);
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(14, 473);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(668, 2);
            this.bevelLine1.TabIndex = 2;
            this.bevelLine1.TabStop = false;
            // 
            // lbAvailableDatabases
            // 
            this.lbAvailableDatabases.AssociatedControl = null;
            this.lbAvailableDatabases.AutoSize = true;
            this.lbAvailableDatabases.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lbAvailableDatabases.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbAvailableDatabases.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbAvailableDatabases.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbAvailableDatabases.Location = new System.Drawing.Point(67, 15);
            this.lbAvailableDatabases.Name = "lbAvailableDatabases";
            this.lbAvailableDatabases.ReadOnly = false;
            this.lbAvailableDatabases.RequiredField = false;
            this.lbAvailableDatabases.Size = new System.Drawing.Size(83, 13);
            this.lbAvailableDatabases.TabIndex = 9;
            this.lbAvailableDatabases.Text = "Current Server:";
            this.lbAvailableDatabases.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // bLabel3
            // 
            this.bLabel3.AssociatedControl = null;
            this.bLabel3.AutoSize = true;
            this.bLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel3.Location = new System.Drawing.Point(8, 39);
            this.bLabel3.Name = "bLabel3";
            this.bLabel3.ReadOnly = false;
            this.bLabel3.RequiredField = false;
            this.bLabel3.Size = new System.Drawing.Size(145, 13);
            this.bLabel3.TabIndex = 15;
            this.bLabel3.Text = "Database Group Backup File:";
            this.bLabel3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbCurrentServer
            // 
            this.lbCurrentServer.AssociatedLabel = null;
            this.lbCurrentServer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lbCurrentServer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbCurrentServer.ForeColor = System.Drawing.Color.Navy;
            this.lbCurrentServer.Location = new System.Drawing.Point(156, 10);
            this.lbCurrentServer.Name = "lbCurrentServer";
            this.lbCurrentServer.ReadOnly = false;
            this.lbCurrentServer.Size = new System.Drawing.Size(380, 23);
            this.lbCurrentServer.TabIndex = 10;
            this.lbCurrentServer.Text = "ServerName";
            this.lbCurrentServer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbCurrentServer.Underline = false;
            this.lbCurrentServer.UseMnemonic = false;
            // 
            // btnBrowse
            // 
            this.btnBrowse.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnBrowse.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowse.ForeColor = System.Drawing.Color.Black;
            this.btnBrowse.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBrowse.Location = new System.Drawing.Point(529, 34);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.ReadOnly = false;
            this.btnBrowse.Size = new System.Drawing.Size(31, 23);
            this.btnBrowse.TabIndex = 17;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = false;
            // 
            // tbFileName
            // 
            this.tbFileName.AssociatedLabel = null;
            this.tbFileName.BackColor = System.Drawing.SystemColors.Window;
            this.tbFileName.EditingControlDataGridView = null;
            this.tbFileName.EditingControlFormattedValue = "";
            this.tbFileName.EditingControlRowIndex = 0;
            this.tbFileName.EditingControlValueChanged = false;
            this.tbFileName.EmptyValueMessage = "";
            this.tbFileName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbFileName.ForeColor = System.Drawing.Color.Maroon;
            this.tbFileName.Location = new System.Drawing.Point(159, 36);
            this.tbFileName.Name = "tbFileName";
            this.tbFileName.NotUniqueMessage = "";
            this.tbFileName.PadCharacter = null;
            this.tbFileName.RequiredField = false;
            this.tbFileName.RequireUnique = false;
            this.tbFileName.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbFileName.Size = new System.Drawing.Size(364, 20);
            this.tbFileName.TabIndex = 16;
            this.tbFileName.ValidateField = true;
            // 
            // tbRestoreDatabaseTo
            // 
            this.tbRestoreDatabaseTo.AssociatedLabel = null;
            this.tbRestoreDatabaseTo.BackColor = System.Drawing.SystemColors.Window;
            this.tbRestoreDatabaseTo.EditingControlDataGridView = null;
            this.tbRestoreDatabaseTo.EditingControlFormattedValue = "";
            this.tbRestoreDatabaseTo.EditingControlRowIndex = 0;
            this.tbRestoreDatabaseTo.EditingControlValueChanged = false;
            this.tbRestoreDatabaseTo.EmptyValueMessage = "";
            this.tbRestoreDatabaseTo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbRestoreDatabaseTo.ForeColor = System.Drawing.Color.Maroon;
            this.tbRestoreDatabaseTo.Location = new System.Drawing.Point(181, 51);
            this.tbRestoreDatabaseTo.Name = "tbRestoreDatabaseTo";
            this.tbRestoreDatabaseTo.NotUniqueMessage = "";
            this.tbRestoreDatabaseTo.PadCharacter = null;
            this.tbRestoreDatabaseTo.RequiredField = false;
            this.tbRestoreDatabaseTo.RequireUnique = false;
            this.tbRestoreDatabaseTo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbRestoreDatabaseTo.Size = new System.Drawing.Size(330, 20);
            this.tbRestoreDatabaseTo.TabIndex = 14;
            this.tbRestoreDatabaseTo.ValidateField = true;
            // 
            // rbExitingDB
            // 
            this.rbExitingDB.AutoSize = true;
            this.rbExitingDB.BackColor = System.Drawing.Color.Transparent;
            this.rbExitingDB.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbExitingDB.ForeColor = System.Drawing.Color.DodgerBlue;
            this.rbExitingDB.Location = new System.Drawing.Point(6, 24);
            this.rbExitingDB.Name = "rbExitingDB";
            this.rbExitingDB.SelectedValue = null;
            this.rbExitingDB.Size = new System.Drawing.Size(169, 17);
            this.rbExitingDB.TabIndex = 18;
            this.rbExitingDB.TabStop = true;
            this.rbExitingDB.Text = "Restore To Existing Database:";
            this.rbExitingDB.UseVisualStyleBackColor = false;
            this.rbExitingDB.Value = "Restore To Existing Database:";
            // 
            // rbNewDatabase
            // 
            this.rbNewDatabase.AutoSize = true;
            this.rbNewDatabase.BackColor = System.Drawing.Color.Transparent;
            this.rbNewDatabase.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbNewDatabase.ForeColor = System.Drawing.Color.DodgerBlue;
            this.rbNewDatabase.Location = new System.Drawing.Point(6, 52);
            this.rbNewDatabase.Name = "rbNewDatabase";
            this.rbNewDatabase.SelectedValue = null;
            this.rbNewDatabase.Size = new System.Drawing.Size(155, 17);
            this.rbNewDatabase.TabIndex = 19;
            this.rbNewDatabase.TabStop = true;
            this.rbNewDatabase.Text = "Restore To New Database:";
            this.rbNewDatabase.UseVisualStyleBackColor = false;
            this.rbNewDatabase.Value = "bRadioButton1";
            // 
            // comboExistingDatabases
            // 
            this.comboExistingDatabases.AssociatedLabel = null;
            this.comboExistingDatabases.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboExistingDatabases.EditingControlDataGridView = null;
            this.comboExistingDatabases.EditingControlFormattedValue = "";
            this.comboExistingDatabases.EditingControlRowIndex = 0;
            this.comboExistingDatabases.EditingControlValueChanged = false;
            this.comboExistingDatabases.EmptyValueMessage = "";
            this.comboExistingDatabases.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboExistingDatabases.ForeColor = System.Drawing.Color.Green;
            this.comboExistingDatabases.FormattingEnabled = true;
            this.comboExistingDatabases.IndexBased = false;
            this.comboExistingDatabases.Location = new System.Drawing.Point(181, 24);
            this.comboExistingDatabases.Name = "comboExistingDatabases";
            this.comboExistingDatabases.NotUniqueMessage = "";
            this.comboExistingDatabases.ReadOnly = false;
            this.comboExistingDatabases.RequiredField = false;
            this.comboExistingDatabases.RequireUnique = false;
            this.comboExistingDatabases.Size = new System.Drawing.Size(330, 21);
            this.comboExistingDatabases.TabIndex = 20;
            this.comboExistingDatabases.ValidateField = true;
            // 
            // gpDestination
            // 
            this.gpDestination.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.gpDestination.ContentColor = System.Drawing.Color.LightGray;
            this.gpDestination.Controls.Add(this.gridRestore);
            this.gpDestination.Controls.Add(this.comboExistingDatabases);
            this.gpDestination.Controls.Add(this.rbExitingDB);
            this.gpDestination.Controls.Add(this.tbRestoreDatabaseTo);
            this.gpDestination.Controls.Add(this.rbNewDatabase);
            this.gpDestination.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpDestination.HeaderBackgroundColor = System.Drawing.Color.Gray;
            this.gpDestination.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpDestination.HeaderFontColor = System.Drawing.SystemColors.ControlText;
            this.gpDestination.HeaderText = "Destination";
            this.gpDestination.Location = new System.Drawing.Point(12, 62);
            this.gpDestination.Name = "gpDestination";
            this.gpDestination.PanelType = LanbeLia.Controls.GroupPanelType.PanelBox;
            this.gpDestination.ReadOnly = false;
            this.gpDestination.ShowHeader = true;
            this.gpDestination.Size = new System.Drawing.Size(670, 405);
            this.gpDestination.TabIndex = 22;
            // 
            // gridRestore
            // 
            this.gridRestore.AllowCustomStyle = false;
            this.gridRestore.AllowUserToAddRows = false;
            this.gridRestore.AllowUserToDeleteRows = false;
            this.gridRestore.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(245)))), ((int)(((byte)(251)))));
            this.gridRestore.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridRestore.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)
                        | System.Windows.Forms.AnchorStyles.Bottom)));
            this.gridRestore.AutoOpenNextRow = false;
            this.gridRestore.BackgroundColor = System.Drawing.Color.Silver;
            this.gridRestore.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridRestore.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridRestore.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridRestore.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.selected,
            this.Application,
            this.restoreToType,
            this.RestoreToDatabase});
            this.gridRestore.DeletionDefaultText = "Are you sure you wish to delete this row?";
            this.gridRestore.EnableHeadersVisualStyles = false;
            this.gridRestore.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridRestore.GridColor = System.Drawing.Color.Silver;
            this.gridRestore.IsValidatingCell = false;
            this.gridRestore.Location = new System.Drawing.Point(6, 77);
            this.gridRestore.MultiSelect = false;
            this.gridRestore.Name = "gridRestore";
            this.gridRestore.NewRowText = "row";
            this.gridRestore.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            this.gridRestore.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridRestore.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gridRestore.ShowDeleteRowButton = false;
            this.gridRestore.ShowDialogAsModal = false;
            this.gridRestore.ShowNewRowString = false;
            this.gridRestore.Size = new System.Drawing.Size(658, 322);
            this.gridRestore.SkipColumns = ((System.Collections.Generic.List<string>)(resources.GetObject("gridRestore.SkipColumns")));
            this.gridRestore.TabIndex = 22;
            this.gridRestore.UseDataBindings = false;
            // 
            // selected
            // 
            this.selected.FillWeight = 25F;
            this.selected.HeaderText = "";
            this.selected.Name = "selected";
            this.selected.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.selected.Width = 25;
            // 
            // Application
            // 
            this.Application.HeaderText = "Application";
            this.Application.Name = "Application";
            this.Application.Width = 150;
            // 
            // restoreToType
            // 
            this.restoreToType.HeaderText = "Restore To";
            this.restoreToType.Name = "restoreToType";
            this.restoreToType.Width = 150;
            // 
            // RestoreToDatabase
            // 
            this.RestoreToDatabase.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.RestoreToDatabase.HeaderText = "Database";
            this.RestoreToDatabase.Name = "RestoreToDatabase";
            this.RestoreToDatabase.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.RestoreToDatabase.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // RestoreAllDatabases
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(694, 518);
            this.Controls.Add(this.okCancel1);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.lbAvailableDatabases);
            this.Controls.Add(this.lbCurrentServer);
            this.Controls.Add(this.tbFileName);
            this.Controls.Add(this.bLabel3);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.gpDestination);
            this.Name = "RestoreAllDatabases";
            this.Text = "Select Database Group To Restore";
            this.gpDestination.ResumeLayout(false);
            this.gpDestination.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridRestore)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
