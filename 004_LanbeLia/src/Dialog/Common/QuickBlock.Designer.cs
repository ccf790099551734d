namespace LanbeLia.Dialog.Common
{
    partial class QuickBlock
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.stcStartLabel = new LanbeLia.Controls.Common.BLabel();
            this.stcEndLabel = new LanbeLia.Controls.Common.BLabel();
            this.startPanel = new LanbeLia.Controls.Common.BPanel();
            this.endPanel = new LanbeLia.Controls.Common.BPanel();
            this.okCancel1 = new LanbeLia.Controls.OkCancel();
            this.stcSortLabel = new LanbeLia.Controls.Common.BLabel();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.lbQuickText = new LanbeLia.Controls.Common.BLabel();
            this.groupPanel1 = new LanbeLia.Controls.GroupPanel();
            this.lbNoteWarning = new LanbeLia.Controls.Common.BLabel();
            this.ttComboSortIndex = new LanbeLia.Controls.Common.BToggleTextBox();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // StartLabel
            // 
            this.stcStartLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.stcStartLabel.AssociatedControl = null;
            this.stcStartLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.stcStartLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.stcStartLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stcStartLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.stcStartLabel.Location = new System.Drawing.Point(10, 169);
            this.stcStartLabel.Name = "stcStartLabel";
            this.stcStartLabel.ReadOnly = false;
            this.stcStartLabel.RequiredField = false;
            this.stcStartLabel.Size = new System.Drawing.Size(64, 13);
            this.stcStartLabel.TabIndex = 2;
            this.stcStartLabel.Text = "&Start Value:";
            this.stcStartLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // EndLabel
            // 
            this.stcEndLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.stcEndLabel.AssociatedControl = null;
            this.stcEndLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.stcEndLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.stcEndLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stcEndLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.stcEndLabel.Location = new System.Drawing.Point(10, 196);
            this.stcEndLabel.Name = "stcEndLabel";
            this.stcEndLabel.ReadOnly = false;
            this.stcEndLabel.RequiredField = false;
            this.stcEndLabel.Size = new System.Drawing.Size(64, 13);
            this.stcEndLabel.TabIndex = 4;
            this.stcEndLabel.Text = "&End Value:";
            this.stcEndLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // startPanel
            // 
            this.startPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.startPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.startPanel.Location = new System.Drawing.Point(80, 166);
            this.startPanel.Name = "startPanel";
            this.startPanel.Size = new System.Drawing.Size(206, 21);
            this.startPanel.TabIndex = 3;
            // 
            // endPanel
            // 
            this.endPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.endPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.endPanel.Location = new System.Drawing.Point(80, 193);
            this.endPanel.Name = "endPanel";
            this.endPanel.Size = new System.Drawing.Size(206, 21);
            this.endPanel.TabIndex = 5;
            // 
            // okCancel1
            // 
            this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okCancel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Cancel";
            this.okCancel1.CanceledEnabled = true;
            this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
            this.okCancel1.Location = new System.Drawing.Point(110, 234);
            this.okCancel1.MaximumSize = new System.Drawing.Size(0, 30);
            this.okCancel1.MinimumSize = new System.Drawing.Size(176, 30);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&OK";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = true;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new System.Drawing.Size(176, 30);
            this.okCancel1.TabIndex = 6;
            // 
            // SortIndexLabel
            // 
            this.stcSortLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.stcSortLabel.AssociatedControl = null;
            this.stcSortLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.stcSortLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.stcSortLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stcSortLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.stcSortLabel.Location = new System.Drawing.Point(10, 142);
            this.stcSortLabel.Name = "stcSortLabel";
            this.stcSortLabel.ReadOnly = false;
            this.stcSortLabel.RequiredField = false;
            this.stcSortLabel.Size = new System.Drawing.Size(64, 13);
            this.stcSortLabel.TabIndex = 0;
            this.stcSortLabel.Text = "Sort Index:";
            this.stcSortLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 226);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(274, 2);
            this.bevelLine1.TabIndex = 13;
            this.bevelLine1.TabStop = false;
            // 
            // quickText
            // 
            this.lbQuickText.AssociatedControl = null;
            this.lbQuickText.BackColor = System.Drawing.Color.LightGray;
            this.lbQuickText.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbQuickText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbQuickText.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbQuickText.Location = new System.Drawing.Point(6, 27);
            this.lbQuickText.Name = "lbQuickText";
            this.lbQuickText.ReadOnly = false;
            this.lbQuickText.RequiredField = false;
            this.lbQuickText.Size = new System.Drawing.Size(262, 52);
            this.lbQuickText.TabIndex = 14;
            this.lbQuickText.Text = "Quick Block allows you to set a block based on a value range.  For example, if you" +
    "r current sort index is a date you can set a block that spans a specified date r" +
    "ange.";
            // 
            // groupPanel1
            // 
            this.groupPanel1.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.groupPanel1.ContentColor = System.Drawing.Color.LightGray;
            this.groupPanel1.Controls.Add(this.lbNoteWarning);
            this.groupPanel1.Controls.Add(this.lbQuickText);
            this.groupPanel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderBackgroundColor = System.Drawing.Color.Gray;
            this.groupPanel1.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderFontColor = System.Drawing.SystemColors.ControlText;
            this.groupPanel1.HeaderText = "Quick Block Info";
            this.groupPanel1.Location = new System.Drawing.Point(12, 12);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.PanelType = LanbeLia.Controls.GroupPanelType.PanelBox;
            this.groupPanel1.ReadOnly = false;
            this.groupPanel1.ShowHeader = true;
            this.groupPanel1.Size = new System.Drawing.Size(274, 121);
            this.groupPanel1.TabIndex = 15;
            // 
            // lbNoteWarning
            // 
            this.lbNoteWarning.AssociatedControl = null;
            this.lbNoteWarning.BackColor = System.Drawing.Color.LightGray;
            this.lbNoteWarning.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbNoteWarning.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbNoteWarning.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbNoteWarning.Location = new System.Drawing.Point(6, 83);
            this.lbNoteWarning.Name = "lbNoteWarning";
            this.lbNoteWarning.ReadOnly = false;
            this.lbNoteWarning.RequiredField = false;
            this.lbNoteWarning.Size = new System.Drawing.Size(262, 34);
            this.lbNoteWarning.TabIndex = 15;
            this.lbNoteWarning.Text = "** Note: Changing the sort index will resort the table.";
            // 
            // ttComboSortIndex
            // 
            this.ttComboSortIndex.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ttComboSortIndex.AssociatedLabel = null;
            this.ttComboSortIndex.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            // 
            // 
            // 
            this.ttComboSortIndex.BCityTextBox.AssociatedLabel = null;
            this.ttComboSortIndex.BCityTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.ttComboSortIndex.BCityTextBox.DoValidateAndLookup = true;
            this.ttComboSortIndex.BCityTextBox.EditingControlDataGridView = null;
            this.ttComboSortIndex.BCityTextBox.EditingControlFormattedValue = "";
            this.ttComboSortIndex.BCityTextBox.EditingControlRowIndex = 0;
            this.ttComboSortIndex.BCityTextBox.EditingControlValueChanged = false;
            this.ttComboSortIndex.BCityTextBox.EmptyValueMessage = "";
            this.ttComboSortIndex.BCityTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ttComboSortIndex.BCityTextBox.ForeColor = System.Drawing.Color.Maroon;
            this.ttComboSortIndex.BCityTextBox.Location = new System.Drawing.Point(0, 0);
            this.ttComboSortIndex.BCityTextBox.MaxLength = 25;
            this.ttComboSortIndex.BCityTextBox.Name = "CityTextBox";
            this.ttComboSortIndex.BCityTextBox.NotUniqueMessage = "";
            this.ttComboSortIndex.BCityTextBox.RequiredField = false;
            this.ttComboSortIndex.BCityTextBox.RequireUnique = false;
            this.ttComboSortIndex.BCityTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ttComboSortIndex.BCityTextBox.StateControl = null;
            this.ttComboSortIndex.BCityTextBox.TabIndex = 17;
            this.ttComboSortIndex.BCityTextBox.ValidateField = true;
            this.ttComboSortIndex.BCityTextBox.Visible = false;
            this.ttComboSortIndex.BCityTextBox.ZipControl = null;
            // 
            // 
            // 
            this.ttComboSortIndex.BComboBox.AssociatedLabel = null;
            this.ttComboSortIndex.BComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ttComboSortIndex.BComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ttComboSortIndex.BComboBox.EditingControlDataGridView = null;
            this.ttComboSortIndex.BComboBox.EditingControlFormattedValue = "";
            this.ttComboSortIndex.BComboBox.EditingControlRowIndex = 0;
            this.ttComboSortIndex.BComboBox.EditingControlValueChanged = false;
            this.ttComboSortIndex.BComboBox.EmptyValueMessage = "";
            this.ttComboSortIndex.BComboBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ttComboSortIndex.BComboBox.ForeColor = System.Drawing.Color.Green;
            this.ttComboSortIndex.BComboBox.FormattingEnabled = true;
            this.ttComboSortIndex.BComboBox.IndexBased = false;
            this.ttComboSortIndex.BComboBox.Location = new System.Drawing.Point(0, 0);
            this.ttComboSortIndex.BComboBox.Name = "ComboBox";
            this.ttComboSortIndex.BComboBox.NotUniqueMessage = "";
            this.ttComboSortIndex.BComboBox.ReadOnly = false;
            this.ttComboSortIndex.BComboBox.RequiredField = false;
            this.ttComboSortIndex.BComboBox.RequireUnique = false;
            this.ttComboSortIndex.BComboBox.Size = new System.Drawing.Size(206, 21);
            this.ttComboSortIndex.BComboBox.TabIndex = 5;
            this.ttComboSortIndex.BComboBox.ValidateField = true;
            // 
            // 
            // 
            this.ttComboSortIndex.BDateTextBoxWithLookup.AssociatedLabel = null;
            this.ttComboSortIndex.BDateTextBoxWithLookup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            // 
            // 
            // 
            this.ttComboSortIndex.BDateTextBoxWithLookup.DateLookupButton.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ttComboSortIndex.BDateTextBoxWithLookup.DateLookupButton.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ttComboSortIndex.BDateTextBoxWithLookup.DateLookupButton.ForeColor = System.Drawing.Color.Black;
            this.ttComboSortIndex.BDateTextBoxWithLookup.DateLookupButton.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.ttComboSortIndex.BDateTextBoxWithLookup.DateLookupButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ttComboSortIndex.BDateTextBoxWithLookup.DateLookupButton.Location = new System.Drawing.Point(78, -1);
            this.ttComboSortIndex.BDateTextBoxWithLookup.DateLookupButton.Name = "bDateLookupButton";
            this.ttComboSortIndex.BDateTextBoxWithLookup.DateLookupButton.Placement = LanbeLia.Controls.Common.CalendarLocation.BelowDateControl;
            this.ttComboSortIndex.BDateTextBoxWithLookup.DateLookupButton.ReadOnly = false;
            this.ttComboSortIndex.BDateTextBoxWithLookup.DateLookupButton.Result = null;
            this.ttComboSortIndex.BDateTextBoxWithLookup.DateLookupButton.ResultControl = null;
            this.ttComboSortIndex.BDateTextBoxWithLookup.DateLookupButton.Size = new System.Drawing.Size(24, 21);
            this.ttComboSortIndex.BDateTextBoxWithLookup.DateLookupButton.TabIndex = 1;
            this.ttComboSortIndex.BDateTextBoxWithLookup.DateLookupButton.TabStop = false;
            this.ttComboSortIndex.BDateTextBoxWithLookup.DateLookupButton.UseVisualStyleBackColor = false;
            // 
            // 
            // 
            this.ttComboSortIndex.BDateTextBoxWithLookup.DateTextbox.AssociatedLabel = null;
            this.ttComboSortIndex.BDateTextBoxWithLookup.DateTextbox.BackColor = System.Drawing.SystemColors.Window;
            this.ttComboSortIndex.BDateTextBoxWithLookup.DateTextbox.DateTime = null;
            this.ttComboSortIndex.BDateTextBoxWithLookup.DateTextbox.DateTimeNotNull = new System.DateTime(((long)(0)));
            this.ttComboSortIndex.BDateTextBoxWithLookup.DateTextbox.EditingControlDataGridView = null;
            this.ttComboSortIndex.BDateTextBoxWithLookup.DateTextbox.EditingControlFormattedValue = null;
            this.ttComboSortIndex.BDateTextBoxWithLookup.DateTextbox.EditingControlRowIndex = 0;
            this.ttComboSortIndex.BDateTextBoxWithLookup.DateTextbox.EditingControlValueChanged = false;
            this.ttComboSortIndex.BDateTextBoxWithLookup.DateTextbox.EmptyValueMessage = "";
            this.ttComboSortIndex.BDateTextBoxWithLookup.DateTextbox.ForeColor = System.Drawing.Color.Maroon;
            this.ttComboSortIndex.BDateTextBoxWithLookup.DateTextbox.Location = new System.Drawing.Point(0, 0);
            this.ttComboSortIndex.BDateTextBoxWithLookup.DateTextbox.Mask = "##/##/####";
            this.ttComboSortIndex.BDateTextBoxWithLookup.DateTextbox.Name = "bDateTextBox";
            this.ttComboSortIndex.BDateTextBoxWithLookup.DateTextbox.NotUniqueMessage = "";
            this.ttComboSortIndex.BDateTextBoxWithLookup.DateTextbox.OptionalEnding = null;
            this.ttComboSortIndex.BDateTextBoxWithLookup.DateTextbox.PromptChar = ' ';
            this.ttComboSortIndex.BDateTextBoxWithLookup.DateTextbox.RequiredField = false;
            this.ttComboSortIndex.BDateTextBoxWithLookup.DateTextbox.RequireUnique = false;
            this.ttComboSortIndex.BDateTextBoxWithLookup.DateTextbox.Size = new System.Drawing.Size(72, 21);
            this.ttComboSortIndex.BDateTextBoxWithLookup.DateTextbox.SkipLiterals = false;
            this.ttComboSortIndex.BDateTextBoxWithLookup.DateTextbox.TabIndex = 0;
            this.ttComboSortIndex.BDateTextBoxWithLookup.DateTextbox.TextANSIDate = "  /  /    ";
            this.ttComboSortIndex.BDateTextBoxWithLookup.DateTextbox.ValidateField = true;
            this.ttComboSortIndex.BDateTextBoxWithLookup.DateTime = null;
            this.ttComboSortIndex.BDateTextBoxWithLookup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ttComboSortIndex.BDateTextBoxWithLookup.EditingControlDataGridView = null;
            this.ttComboSortIndex.BDateTextBoxWithLookup.EditingControlFormattedValue = null;
            this.ttComboSortIndex.BDateTextBoxWithLookup.EditingControlRowIndex = 0;
            this.ttComboSortIndex.BDateTextBoxWithLookup.EditingControlValueChanged = false;
            this.ttComboSortIndex.BDateTextBoxWithLookup.HideLookupButton = false;
            this.ttComboSortIndex.BDateTextBoxWithLookup.Location = new System.Drawing.Point(0, 0);
            this.ttComboSortIndex.BDateTextBoxWithLookup.MinimumSize = new System.Drawing.Size(102, 21);
            this.ttComboSortIndex.BDateTextBoxWithLookup.Name = "DateTextBoxWithLookup";
            this.ttComboSortIndex.BDateTextBoxWithLookup.ReadOnly = false;
            this.ttComboSortIndex.BDateTextBoxWithLookup.RequiredField = false;
            this.ttComboSortIndex.BDateTextBoxWithLookup.Size = new System.Drawing.Size(102, 21);
            this.ttComboSortIndex.BDateTextBoxWithLookup.TabIndex = 9;
            this.ttComboSortIndex.BDateTextBoxWithLookup.Visible = false;
            // 
            // 
            // 
            this.ttComboSortIndex.BGLNumber.AllowIndexChange = true;
            this.ttComboSortIndex.BGLNumber.AssociatedLabel = null;
            this.ttComboSortIndex.BGLNumber.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.ttComboSortIndex.BGLNumber.DisableLookup = false;
            this.ttComboSortIndex.BGLNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ttComboSortIndex.BGLNumber.EditingControlDataGridView = null;
            this.ttComboSortIndex.BGLNumber.EditingControlRowIndex = 0;
            this.ttComboSortIndex.BGLNumber.EditingControlValueChanged = false;
            this.ttComboSortIndex.BGLNumber.EmptyValueMessage = "";
            this.ttComboSortIndex.BGLNumber.IncludeAccount = true;
            this.ttComboSortIndex.BGLNumber.IncludeDepartment = true;
            this.ttComboSortIndex.BGLNumber.IncludeFund = true;
            this.ttComboSortIndex.BGLNumber.IncludeProject = true;
            this.ttComboSortIndex.BGLNumber.InputType = LanbeLia.Controls.Common.BGLNumber.GLInputType.GLNumber;
            this.ttComboSortIndex.BGLNumber.InvalidLookupAction = LanbeLia.InvalidLookupAction.StrictPromptLookup;
            this.ttComboSortIndex.BGLNumber.LeaveInEditMode = false;
            this.ttComboSortIndex.BGLNumber.Location = new System.Drawing.Point(0, 0);
            this.ttComboSortIndex.BGLNumber.MinimumSize = new System.Drawing.Size(50, 21);
            this.ttComboSortIndex.BGLNumber.Name = "GLNumber";
            this.ttComboSortIndex.BGLNumber.NotUniqueMessage = "";
            this.ttComboSortIndex.BGLNumber.ReadOnly = false;
            this.ttComboSortIndex.BGLNumber.RequiredField = false;
            this.ttComboSortIndex.BGLNumber.RequireUnique = false;
            this.ttComboSortIndex.BGLNumber.Size = new System.Drawing.Size(101, 21);
            this.ttComboSortIndex.BGLNumber.TabIndex = 6;
            this.ttComboSortIndex.BGLNumber.UseAccessFilters = false;
            this.ttComboSortIndex.BGLNumber.ValidateField = true;
            this.ttComboSortIndex.BGLNumber.Visible = false;
            // 
            // 
            // 
            this.ttComboSortIndex.BLinkLabel.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.ttComboSortIndex.BLinkLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.ttComboSortIndex.BLinkLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ttComboSortIndex.BLinkLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ttComboSortIndex.BLinkLabel.ForeColor = System.Drawing.Color.Blue;
            this.ttComboSortIndex.BLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.ttComboSortIndex.BLinkLabel.LinkColor = System.Drawing.Color.Green;
            this.ttComboSortIndex.BLinkLabel.Location = new System.Drawing.Point(0, 0);
            this.ttComboSortIndex.BLinkLabel.Name = "LinkLabel";
            this.ttComboSortIndex.BLinkLabel.Size = new System.Drawing.Size(101, 21);
            this.ttComboSortIndex.BLinkLabel.TabIndex = 13;
            this.ttComboSortIndex.BLinkLabel.TabStop = true;
            this.ttComboSortIndex.BLinkLabel.Text = "bLinkLabel1";
            this.ttComboSortIndex.BLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ttComboSortIndex.BLinkLabel.Visible = false;
            // 
            // 
            // 
            this.ttComboSortIndex.BLookupMaskedTextBox.AllowIndexChange = true;
            this.ttComboSortIndex.BLookupMaskedTextBox.AssociatedLabel = null;
            this.ttComboSortIndex.BLookupMaskedTextBox.DisableLookup = false;
            this.ttComboSortIndex.BLookupMaskedTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ttComboSortIndex.BLookupMaskedTextBox.EditingControlDataGridView = null;
            this.ttComboSortIndex.BLookupMaskedTextBox.EditingControlFormattedValue = "";
            this.ttComboSortIndex.BLookupMaskedTextBox.EditingControlRowIndex = 0;
            this.ttComboSortIndex.BLookupMaskedTextBox.EditingControlValueChanged = false;
            this.ttComboSortIndex.BLookupMaskedTextBox.EmptyValueMessage = "";
            this.ttComboSortIndex.BLookupMaskedTextBox.InputMask = "";
            this.ttComboSortIndex.BLookupMaskedTextBox.InvalidLookupAction = LanbeLia.InvalidLookupAction.StrictAutoLookup;
            this.ttComboSortIndex.BLookupMaskedTextBox.LeaveInEditMode = false;
            this.ttComboSortIndex.BLookupMaskedTextBox.Location = new System.Drawing.Point(0, 0);
            this.ttComboSortIndex.BLookupMaskedTextBox.MaskList = new string[0];
            this.ttComboSortIndex.BLookupMaskedTextBox.MinimumSize = new System.Drawing.Size(50, 21);
            this.ttComboSortIndex.BLookupMaskedTextBox.Name = "LookupMaskedTextBox";
            this.ttComboSortIndex.BLookupMaskedTextBox.NotUniqueMessage = "";
            this.ttComboSortIndex.BLookupMaskedTextBox.ReadOnly = false;
            this.ttComboSortIndex.BLookupMaskedTextBox.RequiredField = false;
            this.ttComboSortIndex.BLookupMaskedTextBox.RequireUnique = false;
            this.ttComboSortIndex.BLookupMaskedTextBox.ResultField = null;
            this.ttComboSortIndex.BLookupMaskedTextBox.Size = new System.Drawing.Size(101, 21);
            this.ttComboSortIndex.BLookupMaskedTextBox.TabIndex = 15;
            this.ttComboSortIndex.BLookupMaskedTextBox.TableName = "";
            this.ttComboSortIndex.BLookupMaskedTextBox.ValidateField = true;
            this.ttComboSortIndex.BLookupMaskedTextBox.Visible = false;
            // 
            // 
            // 
            this.ttComboSortIndex.BLookupTextBox.AllowIndexChange = true;
            this.ttComboSortIndex.BLookupTextBox.AssociatedLabel = null;
            this.ttComboSortIndex.BLookupTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.ttComboSortIndex.BLookupTextBox.DisableLookup = false;
            this.ttComboSortIndex.BLookupTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ttComboSortIndex.BLookupTextBox.EditingControlDataGridView = null;
            this.ttComboSortIndex.BLookupTextBox.EditingControlFormattedValue = "";
            this.ttComboSortIndex.BLookupTextBox.EditingControlRowIndex = 0;
            this.ttComboSortIndex.BLookupTextBox.EditingControlValueChanged = false;
            this.ttComboSortIndex.BLookupTextBox.EmptyValueMessage = "";
            this.ttComboSortIndex.BLookupTextBox.InvalidLookupAction = LanbeLia.InvalidLookupAction.StrictAutoLookup;
            this.ttComboSortIndex.BLookupTextBox.LeaveInEditMode = false;
            this.ttComboSortIndex.BLookupTextBox.Location = new System.Drawing.Point(0, 0);
            this.ttComboSortIndex.BLookupTextBox.MinimumSize = new System.Drawing.Size(50, 21);
            this.ttComboSortIndex.BLookupTextBox.Name = "LookupTextBox";
            this.ttComboSortIndex.BLookupTextBox.NotUniqueMessage = "";
            this.ttComboSortIndex.BLookupTextBox.ReadOnly = false;
            this.ttComboSortIndex.BLookupTextBox.RequiredField = false;
            this.ttComboSortIndex.BLookupTextBox.RequireUnique = false;
            this.ttComboSortIndex.BLookupTextBox.ResultField = null;
            this.ttComboSortIndex.BLookupTextBox.Size = new System.Drawing.Size(101, 21);
            this.ttComboSortIndex.BLookupTextBox.TabIndex = 11;
            this.ttComboSortIndex.BLookupTextBox.TableName = null;
            this.ttComboSortIndex.BLookupTextBox.ValidateField = true;
            this.ttComboSortIndex.BLookupTextBox.Visible = false;
            // 
            // 
            // 
            this.ttComboSortIndex.BMaskedTextBox.AssociatedLabel = null;
            this.ttComboSortIndex.BMaskedTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.ttComboSortIndex.BMaskedTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ttComboSortIndex.BMaskedTextBox.EditingControlDataGridView = null;
            this.ttComboSortIndex.BMaskedTextBox.EditingControlFormattedValue = "";
            this.ttComboSortIndex.BMaskedTextBox.EditingControlRowIndex = 0;
            this.ttComboSortIndex.BMaskedTextBox.EditingControlValueChanged = false;
            this.ttComboSortIndex.BMaskedTextBox.EmptyValueMessage = "";
            this.ttComboSortIndex.BMaskedTextBox.ForeColor = System.Drawing.Color.Maroon;
            this.ttComboSortIndex.BMaskedTextBox.Location = new System.Drawing.Point(0, 0);
            this.ttComboSortIndex.BMaskedTextBox.Name = "MaskedTextBox";
            this.ttComboSortIndex.BMaskedTextBox.NotUniqueMessage = "";
            this.ttComboSortIndex.BMaskedTextBox.OptionalEnding = null;
            this.ttComboSortIndex.BMaskedTextBox.RequiredField = false;
            this.ttComboSortIndex.BMaskedTextBox.RequireUnique = false;
            this.ttComboSortIndex.BMaskedTextBox.Size = new System.Drawing.Size(101, 21);
            this.ttComboSortIndex.BMaskedTextBox.SkipLiterals = false;
            this.ttComboSortIndex.BMaskedTextBox.TabIndex = 2;
            this.ttComboSortIndex.BMaskedTextBox.ValidateField = true;
            this.ttComboSortIndex.BMaskedTextBox.Visible = false;
            // 
            // 
            // 
            this.ttComboSortIndex.BMultiMaskedTextBox.AssociatedLabel = null;
            this.ttComboSortIndex.BMultiMaskedTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.ttComboSortIndex.BMultiMaskedTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ttComboSortIndex.BMultiMaskedTextBox.EditingControlDataGridView = null;
            this.ttComboSortIndex.BMultiMaskedTextBox.EditingControlFormattedValue = "";
            this.ttComboSortIndex.BMultiMaskedTextBox.EditingControlRowIndex = 0;
            this.ttComboSortIndex.BMultiMaskedTextBox.EditingControlValueChanged = false;
            this.ttComboSortIndex.BMultiMaskedTextBox.EmptyValueMessage = "";
            this.ttComboSortIndex.BMultiMaskedTextBox.ForeColor = System.Drawing.Color.Maroon;
            this.ttComboSortIndex.BMultiMaskedTextBox.Location = new System.Drawing.Point(0, 0);
            this.ttComboSortIndex.BMultiMaskedTextBox.MaskList = new string[0];
            this.ttComboSortIndex.BMultiMaskedTextBox.Name = "MultiMaskedTextBox";
            this.ttComboSortIndex.BMultiMaskedTextBox.NotUniqueMessage = "";
            this.ttComboSortIndex.BMultiMaskedTextBox.OptionalEnding = null;
            this.ttComboSortIndex.BMultiMaskedTextBox.RequiredField = false;
            this.ttComboSortIndex.BMultiMaskedTextBox.RequireUnique = false;
            this.ttComboSortIndex.BMultiMaskedTextBox.Size = new System.Drawing.Size(101, 21);
            this.ttComboSortIndex.BMultiMaskedTextBox.SkipLiterals = false;
            this.ttComboSortIndex.BMultiMaskedTextBox.TabIndex = 3;
            this.ttComboSortIndex.BMultiMaskedTextBox.ValidateField = true;
            this.ttComboSortIndex.BMultiMaskedTextBox.Visible = false;
            // 
            // 
            // 
            this.ttComboSortIndex.BNumberBox.AssociatedLabel = null;
            this.ttComboSortIndex.BNumberBox.BackColor = System.Drawing.SystemColors.Window;
            this.ttComboSortIndex.BNumberBox.DecimalIsImplied = LanbeLia.Controls.Common.BNumberBox.DecimalImpliedOptions.ProgramDefault;
            this.ttComboSortIndex.BNumberBox.DecimalPlaces = 0;
            this.ttComboSortIndex.BNumberBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ttComboSortIndex.BNumberBox.EditingControlDataGridView = null;
            this.ttComboSortIndex.BNumberBox.EditingControlFormattedValue = "0";
            this.ttComboSortIndex.BNumberBox.EditingControlRowIndex = 0;
            this.ttComboSortIndex.BNumberBox.EditingControlValueChanged = false;
            this.ttComboSortIndex.BNumberBox.EmptyValueMessage = "";
            this.ttComboSortIndex.BNumberBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ttComboSortIndex.BNumberBox.ForeColor = System.Drawing.Color.Blue;
            this.ttComboSortIndex.BNumberBox.InputType = LanbeLia.Controls.Common.BNumberBox.NumEditType.Double;
            this.ttComboSortIndex.BNumberBox.Location = new System.Drawing.Point(0, 0);
            this.ttComboSortIndex.BNumberBox.Maximum = 1.7976931348623157E+308;
            this.ttComboSortIndex.BNumberBox.Minimum = -1.7976931348623157E+308;
            this.ttComboSortIndex.BNumberBox.Name = "NumberBox";
            this.ttComboSortIndex.BNumberBox.Negative = false;
            this.ttComboSortIndex.BNumberBox.NotUniqueMessage = "";
            this.ttComboSortIndex.BNumberBox.RequiredField = false;
            this.ttComboSortIndex.BNumberBox.RequireUnique = false;
            this.ttComboSortIndex.BNumberBox.Size = new System.Drawing.Size(101, 20);
            this.ttComboSortIndex.BNumberBox.TabIndex = 4;
            this.ttComboSortIndex.BNumberBox.Text = "0";
            this.ttComboSortIndex.BNumberBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ttComboSortIndex.BNumberBox.UseBeepForError = true;
            this.ttComboSortIndex.BNumberBox.UseComma = false;
            this.ttComboSortIndex.BNumberBox.UseDollarSign = false;
            this.ttComboSortIndex.BNumberBox.UseRealTimeValueChecking = true;
            this.ttComboSortIndex.BNumberBox.ValidateField = true;
            this.ttComboSortIndex.BNumberBox.Value = 0D;
            this.ttComboSortIndex.BNumberBox.Visible = false;
            // 
            // 
            // 
            this.ttComboSortIndex.BStateTextBox.AssociatedLabel = null;
            this.ttComboSortIndex.BStateTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.ttComboSortIndex.BStateTextBox.CityControl = null;
            this.ttComboSortIndex.BStateTextBox.DoValidateAndLookup = true;
            this.ttComboSortIndex.BStateTextBox.EditingControlDataGridView = null;
            this.ttComboSortIndex.BStateTextBox.EditingControlFormattedValue = "";
            this.ttComboSortIndex.BStateTextBox.EditingControlRowIndex = 0;
            this.ttComboSortIndex.BStateTextBox.EditingControlValueChanged = false;
            this.ttComboSortIndex.BStateTextBox.EmptyValueMessage = "";
            this.ttComboSortIndex.BStateTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ttComboSortIndex.BStateTextBox.ForeColor = System.Drawing.Color.Maroon;
            this.ttComboSortIndex.BStateTextBox.Location = new System.Drawing.Point(0, 0);
            this.ttComboSortIndex.BStateTextBox.MaxLength = 2;
            this.ttComboSortIndex.BStateTextBox.Name = "StateTextBox";
            this.ttComboSortIndex.BStateTextBox.NotUniqueMessage = "";
            this.ttComboSortIndex.BStateTextBox.RequiredField = false;
            this.ttComboSortIndex.BStateTextBox.RequireUnique = false;
            this.ttComboSortIndex.BStateTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ttComboSortIndex.BStateTextBox.TabIndex = 18;
            this.ttComboSortIndex.BStateTextBox.ValidateField = true;
            this.ttComboSortIndex.BStateTextBox.Visible = false;
            this.ttComboSortIndex.BStateTextBox.ZipControl = null;
            // 
            // 
            // 
            this.ttComboSortIndex.BTextBox.AssociatedLabel = null;
            this.ttComboSortIndex.BTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.ttComboSortIndex.BTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ttComboSortIndex.BTextBox.EditingControlDataGridView = null;
            this.ttComboSortIndex.BTextBox.EditingControlFormattedValue = "";
            this.ttComboSortIndex.BTextBox.EditingControlRowIndex = 0;
            this.ttComboSortIndex.BTextBox.EditingControlValueChanged = false;
            this.ttComboSortIndex.BTextBox.EmptyValueMessage = "";
            this.ttComboSortIndex.BTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ttComboSortIndex.BTextBox.ForeColor = System.Drawing.Color.Maroon;
            this.ttComboSortIndex.BTextBox.Location = new System.Drawing.Point(0, 0);
            this.ttComboSortIndex.BTextBox.Name = "TextBox";
            this.ttComboSortIndex.BTextBox.NotUniqueMessage = "";
            this.ttComboSortIndex.BTextBox.RequiredField = false;
            this.ttComboSortIndex.BTextBox.RequireUnique = false;
            this.ttComboSortIndex.BTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.ttComboSortIndex.BTextBox.Size = new System.Drawing.Size(206, 20);
            this.ttComboSortIndex.BTextBox.TabIndex = 0;
            this.ttComboSortIndex.BTextBox.ValidateField = true;
            // 
            // 
            // 
            this.ttComboSortIndex.BZipTextBox.AssociatedLabel = null;
            this.ttComboSortIndex.BZipTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.ttComboSortIndex.BZipTextBox.CityControl = null;
            this.ttComboSortIndex.BZipTextBox.DoValidateAndLookup = true;
            this.ttComboSortIndex.BZipTextBox.EditingControlDataGridView = null;
            this.ttComboSortIndex.BZipTextBox.EditingControlFormattedValue = "";
            this.ttComboSortIndex.BZipTextBox.EditingControlRowIndex = 0;
            this.ttComboSortIndex.BZipTextBox.EditingControlValueChanged = false;
            this.ttComboSortIndex.BZipTextBox.EmptyValueMessage = "";
            this.ttComboSortIndex.BZipTextBox.ForeColor = System.Drawing.Color.Maroon;
            this.ttComboSortIndex.BZipTextBox.Location = new System.Drawing.Point(0, 0);
            this.ttComboSortIndex.BZipTextBox.Mask = "#####";
            this.ttComboSortIndex.BZipTextBox.Name = "ZipTextBox";
            this.ttComboSortIndex.BZipTextBox.NotUniqueMessage = "";
            this.ttComboSortIndex.BZipTextBox.OptionalEnding = null;
            this.ttComboSortIndex.BZipTextBox.PromptChar = ' ';
            this.ttComboSortIndex.BZipTextBox.RequiredField = false;
            this.ttComboSortIndex.BZipTextBox.RequireUnique = false;
            this.ttComboSortIndex.BZipTextBox.SkipLiterals = false;
            this.ttComboSortIndex.BZipTextBox.StateControl = null;
            this.ttComboSortIndex.BZipTextBox.TabIndex = 19;
            this.ttComboSortIndex.BZipTextBox.ValidateField = true;
            this.ttComboSortIndex.BZipTextBox.Visible = false;
            this.ttComboSortIndex.DateTime = null;
            this.ttComboSortIndex.EditingControlType = LanbeLia.Controls.Common.BToggleTextBox.ToggleType.ComboBox;
            this.ttComboSortIndex.EmptyValueMessage = "";
            this.ttComboSortIndex.ForceLeftAlignNumberbox = false;
            this.ttComboSortIndex.ForceNextAvailable = false;
            this.ttComboSortIndex.Location = new System.Drawing.Point(80, 139);
            this.ttComboSortIndex.ManualToggle = true;
            this.ttComboSortIndex.Name = "ttComboSortIndex";
            this.ttComboSortIndex.NextAvailable = false;
            this.ttComboSortIndex.NotUniqueMessage = "";
            this.ttComboSortIndex.ReadOnly = false;
            this.ttComboSortIndex.RequiredField = false;
            this.ttComboSortIndex.RequireUnique = false;
            this.ttComboSortIndex.SelectedIndex = -1;
            this.ttComboSortIndex.Size = new System.Drawing.Size(206, 21);
            this.ttComboSortIndex.TabIndex = 18;
            this.ttComboSortIndex.Underline = false;
            this.ttComboSortIndex.ValidateField = true;
            // 
            // QuickBlock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(298, 271);
            this.ControlBox = false;
            this.Controls.Add(this.ttComboSortIndex);
            this.Controls.Add(this.groupPanel1);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.stcSortLabel);
            this.Controls.Add(this.okCancel1);
            this.Controls.Add(this.endPanel);
            this.Controls.Add(this.startPanel);
            this.Controls.Add(this.stcEndLabel);
            this.Controls.Add(this.stcStartLabel);
            this.Name = "QuickBlock";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Quick Block";
            this.groupPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private LanbeLia.Controls.Common.BLabel stcStartLabel;
        private LanbeLia.Controls.Common.BLabel stcEndLabel;
        private LanbeLia.Controls.Common.BPanel startPanel;
        private LanbeLia.Controls.Common.BPanel endPanel;
        private LanbeLia.Controls.OkCancel okCancel1;
        private LanbeLia.Controls.Common.BLabel stcSortLabel;
        private LanbeLia.Controls.BevelLine bevelLine1;
        private LanbeLia.Controls.Common.BLabel lbQuickText;
        private LanbeLia.Controls.GroupPanel groupPanel1;
        private LanbeLia.Controls.Common.BLabel lbNoteWarning;
        private LanbeLia.Controls.Common.BToggleTextBox ttComboSortIndex;
    }
}
