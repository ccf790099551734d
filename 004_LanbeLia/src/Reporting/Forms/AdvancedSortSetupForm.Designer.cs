namespace LanbeLia.Reporting.Forms
{
    partial class AdvancedSortSetupForm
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
            this.btnClose = new LanbeLia.Controls.Common.BButton();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.cbSort6 = new LanbeLia.Controls.Common.BComboBox();
            this.cbSort5 = new LanbeLia.Controls.Common.BComboBox();
            this.cbSort4 = new LanbeLia.Controls.Common.BComboBox();
            this.cbSort3 = new LanbeLia.Controls.Common.BComboBox();
            this.cbSort2 = new LanbeLia.Controls.Common.BComboBox();
            this.bLabel8 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel7 = new LanbeLia.Controls.Common.BLabel();
            this.cbSort1 = new LanbeLia.Controls.Common.BComboBox();
            this.lbField6 = new LanbeLia.Controls.Common.BLabel();
            this.btnAdvanced6 = new LanbeLia.Controls.Common.BSlimButton();
            this.lbField5 = new LanbeLia.Controls.Common.BLabel();
            this.btnAdvanced5 = new LanbeLia.Controls.Common.BSlimButton();
            this.lbField4 = new LanbeLia.Controls.Common.BLabel();
            this.btnAdvanced4 = new LanbeLia.Controls.Common.BSlimButton();
            this.lbField3 = new LanbeLia.Controls.Common.BLabel();
            this.btnAdvanced3 = new LanbeLia.Controls.Common.BSlimButton();
            this.lbField2 = new LanbeLia.Controls.Common.BLabel();
            this.btnAdvanced2 = new LanbeLia.Controls.Common.BSlimButton();
            this.lbField1 = new LanbeLia.Controls.Common.BLabel();
            this.btnAdvanced1 = new LanbeLia.Controls.Common.BSlimButton();
            this.groupPanel1 = new LanbeLia.Controls.GroupPanel();
            this.btnClear6 = new LanbeLia.Controls.Common.BSlimButton();
            this.btnClear5 = new LanbeLia.Controls.Common.BSlimButton();
            this.btnClear4 = new LanbeLia.Controls.Common.BSlimButton();
            this.btnClear3 = new LanbeLia.Controls.Common.BSlimButton();
            this.btnClear2 = new LanbeLia.Controls.Common.BSlimButton();
            this.btnClear1 = new LanbeLia.Controls.Common.BSlimButton();
            this.groupPanel2 = new LanbeLia.Controls.GroupPanel();
            this.btnDelete = new LanbeLia.Controls.Common.BButton();
            this.btnClear = new LanbeLia.Controls.Common.BButton();
            this.btnSave = new LanbeLia.Controls.Common.BButton();
            this.btnLoad = new LanbeLia.Controls.Common.BButton();
            this.rtCurrentSort = new LanbeLia.Controls.Common.BReadOnlyFieldWithLabel();
            this.groupPanel1.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.ForeColor = System.Drawing.Color.Black;
            this.btnClose.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClose.Location = new System.Drawing.Point(432, 325);
            this.btnClose.Name = "btnClose";
            this.btnClose.ReadOnly = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 18;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 317);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(495, 2);
            this.bevelLine1.TabIndex = 17;
            this.bevelLine1.TabStop = false;
            // 
            // cbSort6
            // 
            this.cbSort6.AssociatedLabel = null;
            this.cbSort6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSort6.EditingControlDataGridView = null;
            this.cbSort6.EditingControlFormattedValue = "";
            this.cbSort6.EditingControlRowIndex = 0;
            this.cbSort6.EditingControlValueChanged = false;
            this.cbSort6.EmptyValueMessage = "";
            this.cbSort6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbSort6.ForeColor = System.Drawing.Color.Green;
            this.cbSort6.FormattingEnabled = true;
            this.cbSort6.IndexBased = false;
            this.cbSort6.Location = new System.Drawing.Point(308, 179);
            this.cbSort6.Name = "cbSort6";
            this.cbSort6.NotUniqueMessage = "";
            this.cbSort6.ReadOnly = false;
            this.cbSort6.RequiredField = false;
            this.cbSort6.RequireUnique = false;
            this.cbSort6.Size = new System.Drawing.Size(124, 21);
            this.cbSort6.TabIndex = 65;
            this.cbSort6.ValidateField = true;
            // 
            // cbSort5
            // 
            this.cbSort5.AssociatedLabel = null;
            this.cbSort5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSort5.EditingControlDataGridView = null;
            this.cbSort5.EditingControlFormattedValue = "";
            this.cbSort5.EditingControlRowIndex = 0;
            this.cbSort5.EditingControlValueChanged = false;
            this.cbSort5.EmptyValueMessage = "";
            this.cbSort5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbSort5.ForeColor = System.Drawing.Color.Green;
            this.cbSort5.FormattingEnabled = true;
            this.cbSort5.IndexBased = false;
            this.cbSort5.Location = new System.Drawing.Point(308, 152);
            this.cbSort5.Name = "cbSort5";
            this.cbSort5.NotUniqueMessage = "";
            this.cbSort5.ReadOnly = false;
            this.cbSort5.RequiredField = false;
            this.cbSort5.RequireUnique = false;
            this.cbSort5.Size = new System.Drawing.Size(124, 21);
            this.cbSort5.TabIndex = 64;
            this.cbSort5.ValidateField = true;
            // 
            // cbSort4
            // 
            this.cbSort4.AssociatedLabel = null;
            this.cbSort4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSort4.EditingControlDataGridView = null;
            this.cbSort4.EditingControlFormattedValue = "";
            this.cbSort4.EditingControlRowIndex = 0;
            this.cbSort4.EditingControlValueChanged = false;
            this.cbSort4.EmptyValueMessage = "";
            this.cbSort4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbSort4.ForeColor = System.Drawing.Color.Green;
            this.cbSort4.FormattingEnabled = true;
            this.cbSort4.IndexBased = false;
            this.cbSort4.Location = new System.Drawing.Point(308, 125);
            this.cbSort4.Name = "cbSort4";
            this.cbSort4.NotUniqueMessage = "";
            this.cbSort4.ReadOnly = false;
            this.cbSort4.RequiredField = false;
            this.cbSort4.RequireUnique = false;
            this.cbSort4.Size = new System.Drawing.Size(124, 21);
            this.cbSort4.TabIndex = 63;
            this.cbSort4.ValidateField = true;
            // 
            // cbSort3
            // 
            this.cbSort3.AssociatedLabel = null;
            this.cbSort3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSort3.EditingControlDataGridView = null;
            this.cbSort3.EditingControlFormattedValue = "";
            this.cbSort3.EditingControlRowIndex = 0;
            this.cbSort3.EditingControlValueChanged = false;
            this.cbSort3.EmptyValueMessage = "";
            this.cbSort3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbSort3.ForeColor = System.Drawing.Color.Green;
            this.cbSort3.FormattingEnabled = true;
            this.cbSort3.IndexBased = false;
            this.cbSort3.Location = new System.Drawing.Point(308, 98);
            this.cbSort3.Name = "cbSort3";
            this.cbSort3.NotUniqueMessage = "";
            this.cbSort3.ReadOnly = false;
            this.cbSort3.RequiredField = false;
            this.cbSort3.RequireUnique = false;
            this.cbSort3.Size = new System.Drawing.Size(124, 21);
            this.cbSort3.TabIndex = 62;
            this.cbSort3.ValidateField = true;
            // 
            // cbSort2
            // 
            this.cbSort2.AssociatedLabel = null;
            this.cbSort2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSort2.EditingControlDataGridView = null;
            this.cbSort2.EditingControlFormattedValue = "";
            this.cbSort2.EditingControlRowIndex = 0;
            this.cbSort2.EditingControlValueChanged = false;
            this.cbSort2.EmptyValueMessage = "";
            this.cbSort2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbSort2.ForeColor = System.Drawing.Color.Green;
            this.cbSort2.FormattingEnabled = true;
            this.cbSort2.IndexBased = false;
            this.cbSort2.Location = new System.Drawing.Point(308, 71);
            this.cbSort2.Name = "cbSort2";
            this.cbSort2.NotUniqueMessage = "";
            this.cbSort2.ReadOnly = false;
            this.cbSort2.RequiredField = false;
            this.cbSort2.RequireUnique = false;
            this.cbSort2.Size = new System.Drawing.Size(124, 21);
            this.cbSort2.TabIndex = 61;
            this.cbSort2.ValidateField = true;
            // 
            // bLabel8
            // 
            this.bLabel8.AssociatedControl = null;
            this.bLabel8.AutoSize = true;
            this.bLabel8.BackColor = System.Drawing.Color.LightGray;
            this.bLabel8.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel8.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel8.Location = new System.Drawing.Point(338, 28);
            this.bLabel8.Name = "bLabel8";
            this.bLabel8.ReadOnly = false;
            this.bLabel8.RequiredField = false;
            this.bLabel8.Size = new System.Drawing.Size(66, 13);
            this.bLabel8.TabIndex = 60;
            this.bLabel8.Text = "Sort Order";
            // 
            // bLabel7
            // 
            this.bLabel7.AssociatedControl = null;
            this.bLabel7.AutoSize = true;
            this.bLabel7.BackColor = System.Drawing.Color.LightGray;
            this.bLabel7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel7.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel7.Location = new System.Drawing.Point(145, 28);
            this.bLabel7.Name = "bLabel7";
            this.bLabel7.ReadOnly = false;
            this.bLabel7.RequiredField = false;
            this.bLabel7.Size = new System.Drawing.Size(60, 13);
            this.bLabel7.TabIndex = 59;
            this.bLabel7.Text = "Sort Field";
            // 
            // cbSort1
            // 
            this.cbSort1.AssociatedLabel = null;
            this.cbSort1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSort1.EditingControlDataGridView = null;
            this.cbSort1.EditingControlFormattedValue = "";
            this.cbSort1.EditingControlRowIndex = 0;
            this.cbSort1.EditingControlValueChanged = false;
            this.cbSort1.EmptyValueMessage = "";
            this.cbSort1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbSort1.ForeColor = System.Drawing.Color.Green;
            this.cbSort1.FormattingEnabled = true;
            this.cbSort1.IndexBased = false;
            this.cbSort1.Location = new System.Drawing.Point(308, 44);
            this.cbSort1.Name = "cbSort1";
            this.cbSort1.NotUniqueMessage = "";
            this.cbSort1.ReadOnly = false;
            this.cbSort1.RequiredField = false;
            this.cbSort1.RequireUnique = false;
            this.cbSort1.Size = new System.Drawing.Size(124, 21);
            this.cbSort1.TabIndex = 58;
            this.cbSort1.ValidateField = true;
            // 
            // lbField6
            // 
            this.lbField6.AssociatedControl = null;
            this.lbField6.AutoSize = true;
            this.lbField6.BackColor = System.Drawing.Color.LightGray;
            this.lbField6.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbField6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbField6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbField6.Location = new System.Drawing.Point(17, 183);
            this.lbField6.Name = "lbField6";
            this.lbField6.ReadOnly = false;
            this.lbField6.RequiredField = false;
            this.lbField6.Size = new System.Drawing.Size(50, 13);
            this.lbField6.TabIndex = 57;
            this.lbField6.Text = "Then By:";
            // 
            // btnAdvanced6
            // 
            this.btnAdvanced6.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnAdvanced6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdvanced6.ForeColor = System.Drawing.Color.Black;
            this.btnAdvanced6.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnAdvanced6.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAdvanced6.Location = new System.Drawing.Point(71, 179);
            this.btnAdvanced6.Margin = new System.Windows.Forms.Padding(1);
            this.btnAdvanced6.Name = "btnAdvanced6";
            this.btnAdvanced6.ReadOnly = false;
            this.btnAdvanced6.Size = new System.Drawing.Size(233, 21);
            this.btnAdvanced6.TabIndex = 56;
            this.btnAdvanced6.Text = "[Current Index]";
            this.btnAdvanced6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAdvanced6.UseVisualStyleBackColor = false;
            // 
            // lbField5
            // 
            this.lbField5.AssociatedControl = null;
            this.lbField5.AutoSize = true;
            this.lbField5.BackColor = System.Drawing.Color.LightGray;
            this.lbField5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbField5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbField5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbField5.Location = new System.Drawing.Point(17, 156);
            this.lbField5.Name = "lbField5";
            this.lbField5.ReadOnly = false;
            this.lbField5.RequiredField = false;
            this.lbField5.Size = new System.Drawing.Size(50, 13);
            this.lbField5.TabIndex = 55;
            this.lbField5.Text = "Then By:";
            // 
            // btnAdvanced5
            // 
            this.btnAdvanced5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnAdvanced5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdvanced5.ForeColor = System.Drawing.Color.Black;
            this.btnAdvanced5.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnAdvanced5.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAdvanced5.Location = new System.Drawing.Point(71, 152);
            this.btnAdvanced5.Margin = new System.Windows.Forms.Padding(1);
            this.btnAdvanced5.Name = "btnAdvanced5";
            this.btnAdvanced5.ReadOnly = false;
            this.btnAdvanced5.Size = new System.Drawing.Size(233, 21);
            this.btnAdvanced5.TabIndex = 54;
            this.btnAdvanced5.Text = "[Current Index]";
            this.btnAdvanced5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAdvanced5.UseVisualStyleBackColor = false;
            // 
            // lbField4
            // 
            this.lbField4.AssociatedControl = null;
            this.lbField4.AutoSize = true;
            this.lbField4.BackColor = System.Drawing.Color.LightGray;
            this.lbField4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbField4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbField4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbField4.Location = new System.Drawing.Point(17, 129);
            this.lbField4.Name = "lbField4";
            this.lbField4.ReadOnly = false;
            this.lbField4.RequiredField = false;
            this.lbField4.Size = new System.Drawing.Size(50, 13);
            this.lbField4.TabIndex = 53;
            this.lbField4.Text = "Then By:";
            // 
            // btnAdvanced4
            // 
            this.btnAdvanced4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnAdvanced4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdvanced4.ForeColor = System.Drawing.Color.Black;
            this.btnAdvanced4.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnAdvanced4.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAdvanced4.Location = new System.Drawing.Point(71, 125);
            this.btnAdvanced4.Margin = new System.Windows.Forms.Padding(1);
            this.btnAdvanced4.Name = "btnAdvanced4";
            this.btnAdvanced4.ReadOnly = false;
            this.btnAdvanced4.Size = new System.Drawing.Size(233, 21);
            this.btnAdvanced4.TabIndex = 52;
            this.btnAdvanced4.Text = "[Current Index]";
            this.btnAdvanced4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAdvanced4.UseVisualStyleBackColor = false;
            // 
            // lbField3
            // 
            this.lbField3.AssociatedControl = null;
            this.lbField3.AutoSize = true;
            this.lbField3.BackColor = System.Drawing.Color.LightGray;
            this.lbField3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbField3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbField3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbField3.Location = new System.Drawing.Point(17, 102);
            this.lbField3.Name = "lbField3";
            this.lbField3.ReadOnly = false;
            this.lbField3.RequiredField = false;
            this.lbField3.Size = new System.Drawing.Size(50, 13);
            this.lbField3.TabIndex = 51;
            this.lbField3.Text = "Then By:";
            // 
            // btnAdvanced3
            // 
            this.btnAdvanced3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnAdvanced3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdvanced3.ForeColor = System.Drawing.Color.Black;
            this.btnAdvanced3.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnAdvanced3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAdvanced3.Location = new System.Drawing.Point(71, 98);
            this.btnAdvanced3.Margin = new System.Windows.Forms.Padding(1);
            this.btnAdvanced3.Name = "btnAdvanced3";
            this.btnAdvanced3.ReadOnly = false;
            this.btnAdvanced3.Size = new System.Drawing.Size(233, 21);
            this.btnAdvanced3.TabIndex = 50;
            this.btnAdvanced3.Text = "[Current Index]";
            this.btnAdvanced3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAdvanced3.UseVisualStyleBackColor = false;
            // 
            // lbField2
            // 
            this.lbField2.AssociatedControl = null;
            this.lbField2.AutoSize = true;
            this.lbField2.BackColor = System.Drawing.Color.LightGray;
            this.lbField2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbField2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbField2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbField2.Location = new System.Drawing.Point(17, 75);
            this.lbField2.Name = "lbField2";
            this.lbField2.ReadOnly = false;
            this.lbField2.RequiredField = false;
            this.lbField2.Size = new System.Drawing.Size(50, 13);
            this.lbField2.TabIndex = 49;
            this.lbField2.Text = "Then By:";
            // 
            // btnAdvanced2
            // 
            this.btnAdvanced2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnAdvanced2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdvanced2.ForeColor = System.Drawing.Color.Black;
            this.btnAdvanced2.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnAdvanced2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAdvanced2.Location = new System.Drawing.Point(71, 71);
            this.btnAdvanced2.Margin = new System.Windows.Forms.Padding(1);
            this.btnAdvanced2.Name = "btnAdvanced2";
            this.btnAdvanced2.ReadOnly = false;
            this.btnAdvanced2.Size = new System.Drawing.Size(233, 21);
            this.btnAdvanced2.TabIndex = 48;
            this.btnAdvanced2.Text = "[Current Index]";
            this.btnAdvanced2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAdvanced2.UseVisualStyleBackColor = false;
            // 
            // lbField1
            // 
            this.lbField1.AssociatedControl = null;
            this.lbField1.AutoSize = true;
            this.lbField1.BackColor = System.Drawing.Color.LightGray;
            this.lbField1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbField1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbField1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbField1.Location = new System.Drawing.Point(21, 48);
            this.lbField1.Name = "lbField1";
            this.lbField1.ReadOnly = false;
            this.lbField1.RequiredField = false;
            this.lbField1.Size = new System.Drawing.Size(46, 13);
            this.lbField1.TabIndex = 47;
            this.lbField1.Text = "Sort By:";
            // 
            // btnAdvanced1
            // 
            this.btnAdvanced1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnAdvanced1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAdvanced1.ForeColor = System.Drawing.Color.Black;
            this.btnAdvanced1.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnAdvanced1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAdvanced1.Location = new System.Drawing.Point(71, 44);
            this.btnAdvanced1.Margin = new System.Windows.Forms.Padding(1);
            this.btnAdvanced1.Name = "btnAdvanced1";
            this.btnAdvanced1.ReadOnly = false;
            this.btnAdvanced1.Size = new System.Drawing.Size(233, 21);
            this.btnAdvanced1.TabIndex = 46;
            this.btnAdvanced1.Text = "[Current Index]";
            this.btnAdvanced1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAdvanced1.UseVisualStyleBackColor = false;
            // 
            // groupPanel1
            // 
            this.groupPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupPanel1.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.groupPanel1.ContentColor = System.Drawing.Color.LightGray;
            this.groupPanel1.Controls.Add(this.btnClear6);
            this.groupPanel1.Controls.Add(this.btnClear5);
            this.groupPanel1.Controls.Add(this.btnClear4);
            this.groupPanel1.Controls.Add(this.btnClear3);
            this.groupPanel1.Controls.Add(this.btnClear2);
            this.groupPanel1.Controls.Add(this.btnClear1);
            this.groupPanel1.Controls.Add(this.cbSort6);
            this.groupPanel1.Controls.Add(this.cbSort4);
            this.groupPanel1.Controls.Add(this.cbSort5);
            this.groupPanel1.Controls.Add(this.bLabel7);
            this.groupPanel1.Controls.Add(this.cbSort3);
            this.groupPanel1.Controls.Add(this.bLabel8);
            this.groupPanel1.Controls.Add(this.cbSort2);
            this.groupPanel1.Controls.Add(this.lbField1);
            this.groupPanel1.Controls.Add(this.cbSort1);
            this.groupPanel1.Controls.Add(this.btnAdvanced1);
            this.groupPanel1.Controls.Add(this.btnAdvanced2);
            this.groupPanel1.Controls.Add(this.lbField6);
            this.groupPanel1.Controls.Add(this.lbField2);
            this.groupPanel1.Controls.Add(this.btnAdvanced3);
            this.groupPanel1.Controls.Add(this.btnAdvanced6);
            this.groupPanel1.Controls.Add(this.lbField3);
            this.groupPanel1.Controls.Add(this.lbField5);
            this.groupPanel1.Controls.Add(this.btnAdvanced4);
            this.groupPanel1.Controls.Add(this.lbField4);
            this.groupPanel1.Controls.Add(this.btnAdvanced5);
            this.groupPanel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderBackgroundColor = System.Drawing.Color.Gray;
            this.groupPanel1.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderFontColor = System.Drawing.SystemColors.ControlText;
            this.groupPanel1.HeaderText = "Sort Fields";
            this.groupPanel1.Location = new System.Drawing.Point(12, 94);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.PanelType = LanbeLia.Controls.GroupPanelType.PanelBox;
            this.groupPanel1.ReadOnly = false;
            this.groupPanel1.ShowHeader = true;
            this.groupPanel1.Size = new System.Drawing.Size(495, 217);
            this.groupPanel1.TabIndex = 66;
            // 
            // btnClear6
            // 
            this.btnClear6.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnClear6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClear6.ForeColor = System.Drawing.Color.Black;
            this.btnClear6.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnClear6.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClear6.Location = new System.Drawing.Point(436, 179);
            this.btnClear6.Margin = new System.Windows.Forms.Padding(1);
            this.btnClear6.Name = "btnClear6";
            this.btnClear6.ReadOnly = false;
            this.btnClear6.Size = new System.Drawing.Size(46, 21);
            this.btnClear6.TabIndex = 89;
            this.btnClear6.Text = "Clear";
            this.btnClear6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClear6.UseVisualStyleBackColor = false;
            // 
            // btnClear5
            // 
            this.btnClear5.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnClear5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClear5.ForeColor = System.Drawing.Color.Black;
            this.btnClear5.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnClear5.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClear5.Location = new System.Drawing.Point(436, 152);
            this.btnClear5.Margin = new System.Windows.Forms.Padding(1);
            this.btnClear5.Name = "btnClear5";
            this.btnClear5.ReadOnly = false;
            this.btnClear5.Size = new System.Drawing.Size(46, 21);
            this.btnClear5.TabIndex = 88;
            this.btnClear5.Text = "Clear";
            this.btnClear5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClear5.UseVisualStyleBackColor = false;
            // 
            // btnClear4
            // 
            this.btnClear4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnClear4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClear4.ForeColor = System.Drawing.Color.Black;
            this.btnClear4.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnClear4.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClear4.Location = new System.Drawing.Point(436, 125);
            this.btnClear4.Margin = new System.Windows.Forms.Padding(1);
            this.btnClear4.Name = "btnClear4";
            this.btnClear4.ReadOnly = false;
            this.btnClear4.Size = new System.Drawing.Size(46, 21);
            this.btnClear4.TabIndex = 87;
            this.btnClear4.Text = "Clear";
            this.btnClear4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClear4.UseVisualStyleBackColor = false;
            // 
            // btnClear3
            // 
            this.btnClear3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnClear3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClear3.ForeColor = System.Drawing.Color.Black;
            this.btnClear3.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnClear3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClear3.Location = new System.Drawing.Point(436, 98);
            this.btnClear3.Margin = new System.Windows.Forms.Padding(1);
            this.btnClear3.Name = "btnClear3";
            this.btnClear3.ReadOnly = false;
            this.btnClear3.Size = new System.Drawing.Size(46, 21);
            this.btnClear3.TabIndex = 86;
            this.btnClear3.Text = "Clear";
            this.btnClear3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClear3.UseVisualStyleBackColor = false;
            // 
            // btnClear2
            // 
            this.btnClear2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnClear2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClear2.ForeColor = System.Drawing.Color.Black;
            this.btnClear2.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnClear2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClear2.Location = new System.Drawing.Point(436, 71);
            this.btnClear2.Margin = new System.Windows.Forms.Padding(1);
            this.btnClear2.Name = "btnClear2";
            this.btnClear2.ReadOnly = false;
            this.btnClear2.Size = new System.Drawing.Size(46, 21);
            this.btnClear2.TabIndex = 85;
            this.btnClear2.Text = "Clear";
            this.btnClear2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClear2.UseVisualStyleBackColor = false;
            // 
            // btnClear1
            // 
            this.btnClear1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnClear1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClear1.ForeColor = System.Drawing.Color.Black;
            this.btnClear1.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnClear1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClear1.Location = new System.Drawing.Point(436, 44);
            this.btnClear1.Margin = new System.Windows.Forms.Padding(1);
            this.btnClear1.Name = "btnClear1";
            this.btnClear1.ReadOnly = false;
            this.btnClear1.Size = new System.Drawing.Size(46, 21);
            this.btnClear1.TabIndex = 84;
            this.btnClear1.Text = "Clear";
            this.btnClear1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClear1.UseVisualStyleBackColor = false;
            // 
            // groupPanel2
            // 
            this.groupPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupPanel2.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.groupPanel2.ContentColor = System.Drawing.Color.LightGray;
            this.groupPanel2.Controls.Add(this.btnDelete);
            this.groupPanel2.Controls.Add(this.btnClear);
            this.groupPanel2.Controls.Add(this.btnSave);
            this.groupPanel2.Controls.Add(this.btnLoad);
            this.groupPanel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel2.HeaderBackgroundColor = System.Drawing.Color.Gray;
            this.groupPanel2.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel2.HeaderFontColor = System.Drawing.SystemColors.ControlText;
            this.groupPanel2.HeaderText = "Sort Options";
            this.groupPanel2.Location = new System.Drawing.Point(12, 34);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.PanelType = LanbeLia.Controls.GroupPanelType.PanelBox;
            this.groupPanel2.ReadOnly = false;
            this.groupPanel2.ShowHeader = true;
            this.groupPanel2.Size = new System.Drawing.Size(495, 54);
            this.groupPanel2.TabIndex = 67;
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnDelete.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDelete.ForeColor = System.Drawing.Color.Black;
            this.btnDelete.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDelete.Location = new System.Drawing.Point(273, 24);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.ReadOnly = false;
            this.btnDelete.Size = new System.Drawing.Size(94, 23);
            this.btnDelete.TabIndex = 3;
            this.btnDelete.Text = "&Delete Sort...";
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnClear
            // 
            this.btnClear.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnClear.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClear.ForeColor = System.Drawing.Color.Black;
            this.btnClear.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnClear.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClear.Location = new System.Drawing.Point(184, 24);
            this.btnClear.Name = "btnClear";
            this.btnClear.ReadOnly = false;
            this.btnClear.Size = new System.Drawing.Size(83, 23);
            this.btnClear.TabIndex = 2;
            this.btnClear.Text = "&Clear Sort...";
            this.btnClear.UseVisualStyleBackColor = false;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSave.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.Black;
            this.btnSave.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.Location = new System.Drawing.Point(95, 24);
            this.btnSave.Name = "btnSave";
            this.btnSave.ReadOnly = false;
            this.btnSave.Size = new System.Drawing.Size(83, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "&Save Sort...";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnLoad
            // 
            this.btnLoad.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnLoad.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLoad.ForeColor = System.Drawing.Color.Black;
            this.btnLoad.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnLoad.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLoad.Location = new System.Drawing.Point(6, 24);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.ReadOnly = false;
            this.btnLoad.Size = new System.Drawing.Size(83, 23);
            this.btnLoad.TabIndex = 0;
            this.btnLoad.Text = "&Load Sort...";
            this.btnLoad.UseVisualStyleBackColor = false;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // rtCurrentSort
            // 
            this.rtCurrentSort.DataField = null;
            this.rtCurrentSort.DataTable = null;
            this.rtCurrentSort.EditControlWidth = 300;
            this.rtCurrentSort.LabelText = "Current Sort:";
            this.rtCurrentSort.Location = new System.Drawing.Point(12, 9);
            this.rtCurrentSort.Name = "rtCurrentSort";
            this.rtCurrentSort.Size = new System.Drawing.Size(383, 19);
            this.rtCurrentSort.TabIndex = 68;
            this.rtCurrentSort.TabStop = false;
            // 
            // AdvancedSortSetupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(519, 357);
            this.Controls.Add(this.rtCurrentSort);
            this.Controls.Add(this.groupPanel2);
            this.Controls.Add(this.groupPanel1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.bevelLine1);
            this.Name = "AdvancedSortSetupForm";
            this.Text = "Advanced Sort Setup";
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.groupPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private LanbeLia.Controls.Common.BButton btnClose;
        private LanbeLia.Controls.BevelLine bevelLine1;
        private LanbeLia.Controls.Common.BComboBox cbSort6;
        private LanbeLia.Controls.Common.BComboBox cbSort5;
        private LanbeLia.Controls.Common.BComboBox cbSort4;
        private LanbeLia.Controls.Common.BComboBox cbSort3;
        private LanbeLia.Controls.Common.BComboBox cbSort2;
        private LanbeLia.Controls.Common.BLabel bLabel8;
        private LanbeLia.Controls.Common.BLabel bLabel7;
        private LanbeLia.Controls.Common.BComboBox cbSort1;
        private LanbeLia.Controls.Common.BLabel lbField6;
        private LanbeLia.Controls.Common.BSlimButton btnAdvanced6;
        private LanbeLia.Controls.Common.BLabel lbField5;
        private LanbeLia.Controls.Common.BSlimButton btnAdvanced5;
        private LanbeLia.Controls.Common.BLabel lbField4;
        private LanbeLia.Controls.Common.BSlimButton btnAdvanced4;
        private LanbeLia.Controls.Common.BLabel lbField3;
        private LanbeLia.Controls.Common.BSlimButton btnAdvanced3;
        private LanbeLia.Controls.Common.BLabel lbField2;
        private LanbeLia.Controls.Common.BSlimButton btnAdvanced2;
        private LanbeLia.Controls.Common.BLabel lbField1;
        private LanbeLia.Controls.Common.BSlimButton btnAdvanced1;
        private LanbeLia.Controls.GroupPanel groupPanel1;
        private LanbeLia.Controls.GroupPanel groupPanel2;
        private LanbeLia.Controls.Common.BButton btnDelete;
        private LanbeLia.Controls.Common.BButton btnClear;
        private LanbeLia.Controls.Common.BButton btnSave;
        private LanbeLia.Controls.Common.BButton btnLoad;
        private LanbeLia.Controls.Common.BReadOnlyFieldWithLabel rtCurrentSort;
        private LanbeLia.Controls.Common.BSlimButton btnClear1;
        private LanbeLia.Controls.Common.BSlimButton btnClear6;
        private LanbeLia.Controls.Common.BSlimButton btnClear5;
        private LanbeLia.Controls.Common.BSlimButton btnClear4;
        private LanbeLia.Controls.Common.BSlimButton btnClear3;
        private LanbeLia.Controls.Common.BSlimButton btnClear2;
    }
}
