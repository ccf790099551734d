namespace LanbeLia.Reporting.Forms
{
    partial class EditConditionDialog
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
            this.okCancel1 = new global::LanbeLia.Controls.OkCancel();
            this.comboField = new global::LanbeLia.Controls.Common.BComboBox();
            this.label1 = new global::LanbeLia.Controls.Common.BLabel();
            this.label3 = new global::LanbeLia.Controls.Common.BLabel();
            this.comboOperator = new global::LanbeLia.Controls.Common.BComboBox();
            this.bevelLine1 = new global::LanbeLia.Controls.BevelLine();
            this.panelValue = new global::LanbeLia.Controls.Common.BPanel();
            this.btnDateLookup = new global::LanbeLia.Controls.Common.BDateLookupButton();
            this.btnLookup = new global::LanbeLia.Controls.Common.BLookupButton();
            this.rbValue = new global::LanbeLia.Controls.Common.BRadioButton();
            this.rbField = new global::LanbeLia.Controls.Common.BRadioButton();
            this.comboCompareField = new global::LanbeLia.Controls.Common.BComboBox();
            this.gpCompareTo = new global::LanbeLia.Controls.GroupPanel();
            this.panelPeriod = new global::LanbeLia.Controls.Common.BFlowLayoutPanel();
            this.cbPeriodSpecifier = new global::LanbeLia.Controls.Common.BComboBox();
            this.nbPeriodNumber = new global::LanbeLia.Controls.Common.BNumberBox();
            this.cbPeriodType = new global::LanbeLia.Controls.Common.BComboBox();
            this.rbCurrentDate = new global::LanbeLia.Controls.Common.BRadioButton();
            this.btnSearch1 = new global::LanbeLia.Controls.Common.BButton();
            this.btnSearch2 = new global::LanbeLia.Controls.Common.BButton();
            this.rbPromptForValue = new global::LanbeLia.Controls.Common.BRadioButton();
            this.lbValueAnd = new global::LanbeLia.Controls.Common.BLabel();
            this.lbFieldAnd = new global::LanbeLia.Controls.Common.BLabel();
            this.comboCompareField2 = new global::LanbeLia.Controls.Common.BComboBox();
            this.panelValue2 = new global::LanbeLia.Controls.Common.BPanel();
            this.btnDateLookup2 = new global::LanbeLia.Controls.Common.BDateLookupButton();
            this.btnLookup2 = new global::LanbeLia.Controls.Common.BLookupButton();
            this.bLabel1 = new global::LanbeLia.Controls.Common.BLabel();
            this.comboDataTables = new global::LanbeLia.Controls.Common.BToggleTextBox();
            this.linkReportFavorites = new global::LanbeLia.Controls.Common.BLinkLabel();
            this.btnSearch = new global::LanbeLia.Controls.Common.BButton();
            this.nbDateModifier = new global::LanbeLia.Controls.Common.BNumberBox();
            this.cbDateModifierType = new global::LanbeLia.Controls.Common.BComboBox();
            this.cbDateModifierBeforeAfter = new global::LanbeLia.Controls.Common.BComboBox();
            this.panelDateModifier = new global::LanbeLia.Controls.Common.BFlowLayoutPanel();
            this.panelValue.SuspendLayout();
            this.gpCompareTo.SuspendLayout();
            this.panelPeriod.SuspendLayout();
            this.panelValue2.SuspendLayout();
            this.panelDateModifier.SuspendLayout();
            this.SuspendLayout();
            // 
            // okCancel1
            // 
            this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okCancel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Cancel";
            this.okCancel1.CanceledEnabled = true;
            this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okCancel1.HorizontalAlignment = global::LanbeLia.Controls.ButtonAlignment.Right;
            this.okCancel1.Location = new System.Drawing.Point(471, 216);
            this.okCancel1.MaximumSize = new System.Drawing.Size(0, 30);
            this.okCancel1.MinimumSize = new System.Drawing.Size(176, 30);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&OK";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = true;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new System.Drawing.Size(176, 30);
            this.okCancel1.TabIndex = 10;
            this.okCancel1.OkClicked += new System.EventHandler(this.okCancel1_OkClicked);
            // 
            // comboField
            // 
            this.comboField.AssociatedLabel = this.label1;
            this.comboField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboField.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboField.ForeColor = System.Drawing.Color.Green;
            this.comboField.FormattingEnabled = true;
            this.comboField.Location = new System.Drawing.Point(73, 39);
            this.comboField.Name = "comboField";
            this.comboField.Size = new System.Drawing.Size(252, 21);
            this.comboField.Sorted = true;
            this.comboField.TabIndex = 4;
            this.comboField.SelectedIndexChanged += new System.EventHandler(this.comboField_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AssociatedControl = this.comboField;
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(12, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Field:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(12, 69);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Operator:";
            // 
            // comboOperator
            // 
            this.comboOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboOperator.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboOperator.ForeColor = System.Drawing.Color.Green;
            this.comboOperator.FormattingEnabled = true;
            this.comboOperator.Location = new System.Drawing.Point(73, 66);
            this.comboOperator.Name = "comboOperator";
            this.comboOperator.Size = new System.Drawing.Size(252, 21);
            this.comboOperator.TabIndex = 7;
            this.comboOperator.SelectedIndexChanged += new System.EventHandler(this.comboOperator_SelectedIndexChanged);
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 211);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(635, 2);
            this.bevelLine1.TabIndex = 9;
            this.bevelLine1.TabStop = false;
            // 
            // panelValue
            // 
            this.panelValue.BackColor = System.Drawing.Color.LightGray;
            this.panelValue.Controls.Add(this.btnDateLookup);
            this.panelValue.Controls.Add(this.btnLookup);
            this.panelValue.Location = new System.Drawing.Point(99, 24);
            this.panelValue.Name = "panelValue";
            this.panelValue.Size = new System.Drawing.Size(247, 24);
            this.panelValue.TabIndex = 1;
            // 
            // btnDateLookup
            // 
            this.btnDateLookup.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnDateLookup.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnDateLookup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDateLookup.ForeColor = System.Drawing.Color.Black;
            this.btnDateLookup.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnDateLookup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDateLookup.Location = new System.Drawing.Point(220, 0);
            this.btnDateLookup.Name = "btnDateLookup";
            this.btnDateLookup.ReadOnly = false;
            this.btnDateLookup.Size = new System.Drawing.Size(24, 24);
            this.btnDateLookup.TabIndex = 0;
            this.btnDateLookup.TabStop = false;
            this.btnDateLookup.UseVisualStyleBackColor = false;
            // 
            // btnLookup
            // 
            this.btnLookup.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnLookup.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnLookup.CorrectCase = true;
            this.btnLookup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLookup.ForeColor = System.Drawing.Color.Black;
            this.btnLookup.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnLookup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLookup.InvalidLookupAction = LanbeLia.InvalidLookupAction.PromptLookup;
            this.btnLookup.Location = new System.Drawing.Point(220, 0);
            this.btnLookup.Name = "btnLookup";
            this.btnLookup.ReadOnly = false;
            this.btnLookup.ResultControl = null;
            this.btnLookup.ResultField = null;
            this.btnLookup.Size = new System.Drawing.Size(24, 21);
            this.btnLookup.TabIndex = 1;
            this.btnLookup.TableName = null;
            this.btnLookup.TabStop = false;
            this.btnLookup.UseVisualStyleBackColor = false;
            // 
            // rbValue
            // 
            this.rbValue.AutoSize = true;
            this.rbValue.BackColor = System.Drawing.Color.Transparent;
            this.rbValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbValue.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbValue.Location = new System.Drawing.Point(6, 25);
            this.rbValue.Name = "rbValue";
            this.rbValue.ReadOnly = false;
            this.rbValue.SelectedValue = null;
            this.rbValue.Size = new System.Drawing.Size(51, 17);
            this.rbValue.TabIndex = 0;
            this.rbValue.TabStop = true;
            this.rbValue.Text = "Value";
            this.rbValue.UseVisualStyleBackColor = false;
            this.rbValue.Value = "Value";
            // 
            // rbField
            // 
            this.rbField.AutoSize = true;
            this.rbField.BackColor = System.Drawing.Color.Transparent;
            this.rbField.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbField.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbField.Location = new System.Drawing.Point(6, 52);
            this.rbField.Name = "rbField";
            this.rbField.ReadOnly = false;
            this.rbField.SelectedValue = null;
            this.rbField.Size = new System.Drawing.Size(87, 17);
            this.rbField.TabIndex = 4;
            this.rbField.TabStop = true;
            this.rbField.Text = "Another field";
            this.rbField.UseVisualStyleBackColor = false;
            this.rbField.Value = "bRadioButton1";
            // 
            // comboCompareField
            // 
            this.comboCompareField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCompareField.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboCompareField.ForeColor = System.Drawing.Color.Green;
            this.comboCompareField.FormattingEnabled = true;
            this.comboCompareField.Location = new System.Drawing.Point(99, 51);
            this.comboCompareField.Name = "comboCompareField";
            this.comboCompareField.Size = new System.Drawing.Size(211, 21);
            this.comboCompareField.Sorted = true;
            this.comboCompareField.TabIndex = 5;
            // 
            // gpCompareTo
            // 
            this.gpCompareTo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gpCompareTo.Controls.Add(this.panelPeriod);
            this.gpCompareTo.Controls.Add(this.rbCurrentDate);
            this.gpCompareTo.Controls.Add(this.btnSearch1);
            this.gpCompareTo.Controls.Add(this.btnSearch2);
            this.gpCompareTo.Controls.Add(this.rbPromptForValue);
            this.gpCompareTo.Controls.Add(this.comboCompareField);
            this.gpCompareTo.Controls.Add(this.lbValueAnd);
            this.gpCompareTo.Controls.Add(this.lbFieldAnd);
            this.gpCompareTo.Controls.Add(this.comboCompareField2);
            this.gpCompareTo.Controls.Add(this.rbValue);
            this.gpCompareTo.Controls.Add(this.panelValue);
            this.gpCompareTo.Controls.Add(this.rbField);
            this.gpCompareTo.Controls.Add(this.panelValue2);
            this.gpCompareTo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpCompareTo.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gpCompareTo.HeaderText = "Compare To";
            this.gpCompareTo.Location = new System.Drawing.Point(12, 93);
            this.gpCompareTo.Name = "gpCompareTo";
            this.gpCompareTo.Size = new System.Drawing.Size(635, 112);
            this.gpCompareTo.TabIndex = 8;
            // 
            // panelPeriod
            // 
            this.panelPeriod.AutoSize = true;
            this.panelPeriod.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelPeriod.BackColor = System.Drawing.Color.LightGray;
            this.panelPeriod.Controls.Add(this.cbPeriodSpecifier);
            this.panelPeriod.Controls.Add(this.nbPeriodNumber);
            this.panelPeriod.Controls.Add(this.cbPeriodType);
            this.panelPeriod.Location = new System.Drawing.Point(100, 106);
            this.panelPeriod.Name = "panelPeriod";
            this.panelPeriod.Size = new System.Drawing.Size(314, 21);
            this.panelPeriod.TabIndex = 16;
            this.panelPeriod.Visible = false;
            // 
            // cbPeriodSpecifier
            // 
            this.cbPeriodSpecifier.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPeriodSpecifier.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbPeriodSpecifier.ForeColor = System.Drawing.Color.Green;
            this.cbPeriodSpecifier.FormattingEnabled = true;
            this.cbPeriodSpecifier.Location = new System.Drawing.Point(0, 0);
            this.cbPeriodSpecifier.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.cbPeriodSpecifier.Name = "cbPeriodSpecifier";
            this.cbPeriodSpecifier.Size = new System.Drawing.Size(121, 21);
            this.cbPeriodSpecifier.TabIndex = 0;
            // 
            // nbPeriodNumber
            // 
            this.nbPeriodNumber.BackColor = System.Drawing.SystemColors.Window;
            this.nbPeriodNumber.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nbPeriodNumber.ForeColor = System.Drawing.Color.Blue;
            this.nbPeriodNumber.Location = new System.Drawing.Point(127, 0);
            this.nbPeriodNumber.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.nbPeriodNumber.Maximum = 100D;
            this.nbPeriodNumber.Minimum = 1D;
            this.nbPeriodNumber.Name = "nbPeriodNumber";
            this.nbPeriodNumber.Size = new System.Drawing.Size(42, 21);
            this.nbPeriodNumber.TabIndex = 1;
            this.nbPeriodNumber.Text = "1";
            this.nbPeriodNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nbPeriodNumber.Value = 1D;
            // 
            // cbPeriodType
            // 
            this.cbPeriodType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPeriodType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbPeriodType.ForeColor = System.Drawing.Color.Green;
            this.cbPeriodType.FormattingEnabled = true;
            this.cbPeriodType.Location = new System.Drawing.Point(175, 0);
            this.cbPeriodType.Margin = new System.Windows.Forms.Padding(0);
            this.cbPeriodType.Name = "cbPeriodType";
            this.cbPeriodType.Size = new System.Drawing.Size(139, 21);
            this.cbPeriodType.TabIndex = 2;
            // 
            // rbCurrentDate
            // 
            this.rbCurrentDate.AutoSize = true;
            this.rbCurrentDate.BackColor = System.Drawing.Color.Transparent;
            this.rbCurrentDate.Enabled = false;
            this.rbCurrentDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbCurrentDate.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbCurrentDate.Location = new System.Drawing.Point(6, 106);
            this.rbCurrentDate.Name = "rbCurrentDate";
            this.rbCurrentDate.ReadOnly = false;
            this.rbCurrentDate.SelectedValue = null;
            this.rbCurrentDate.Size = new System.Drawing.Size(88, 17);
            this.rbCurrentDate.TabIndex = 11;
            this.rbCurrentDate.TabStop = true;
            this.rbCurrentDate.Text = "Current Date";
            this.rbCurrentDate.UseVisualStyleBackColor = false;
            this.rbCurrentDate.Value = "Current Date";
            this.rbCurrentDate.Visible = false;
            // 
            // btnSearch1
            // 
            this.btnSearch1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSearch1.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnSearch1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSearch1.ForeColor = System.Drawing.Color.Black;
            this.btnSearch1.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnSearch1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSearch1.Location = new System.Drawing.Point(316, 51);
            this.btnSearch1.Name = "btnSearch1";
            this.btnSearch1.ReadOnly = false;
            this.btnSearch1.Size = new System.Drawing.Size(27, 21);
            this.btnSearch1.TabIndex = 6;
            this.btnSearch1.Text = "...";
            this.btnSearch1.UseVisualStyleBackColor = false;
            this.btnSearch1.Click += new System.EventHandler(this.btnSearch1_Click);
            // 
            // btnSearch2
            // 
            this.btnSearch2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSearch2.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnSearch2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSearch2.ForeColor = System.Drawing.Color.Black;
            this.btnSearch2.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnSearch2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSearch2.Location = new System.Drawing.Point(597, 51);
            this.btnSearch2.Name = "btnSearch2";
            this.btnSearch2.ReadOnly = false;
            this.btnSearch2.Size = new System.Drawing.Size(27, 21);
            this.btnSearch2.TabIndex = 9;
            this.btnSearch2.Text = "...";
            this.btnSearch2.UseVisualStyleBackColor = false;
            this.btnSearch2.Visible = false;
            this.btnSearch2.Click += new System.EventHandler(this.btnSearch2_Click);
            // 
            // rbPromptForValue
            // 
            this.rbPromptForValue.AutoSize = true;
            this.rbPromptForValue.BackColor = System.Drawing.Color.Transparent;
            this.rbPromptForValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbPromptForValue.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbPromptForValue.Location = new System.Drawing.Point(6, 79);
            this.rbPromptForValue.Name = "rbPromptForValue";
            this.rbPromptForValue.ReadOnly = false;
            this.rbPromptForValue.SelectedValue = null;
            this.rbPromptForValue.Size = new System.Drawing.Size(107, 17);
            this.rbPromptForValue.TabIndex = 10;
            this.rbPromptForValue.TabStop = true;
            this.rbPromptForValue.Text = "Prompt For Value";
            this.rbPromptForValue.UseVisualStyleBackColor = false;
            this.rbPromptForValue.Value = "Value";
            // 
            // lbValueAnd
            // 
            this.lbValueAnd.AutoSize = true;
            this.lbValueAnd.BackColor = System.Drawing.Color.LightGray;
            this.lbValueAnd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbValueAnd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbValueAnd.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbValueAnd.Location = new System.Drawing.Point(349, 29);
            this.lbValueAnd.Name = "lbValueAnd";
            this.lbValueAnd.Size = new System.Drawing.Size(25, 13);
            this.lbValueAnd.TabIndex = 2;
            this.lbValueAnd.Text = "and";
            this.lbValueAnd.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lbValueAnd.Visible = false;
            // 
            // lbFieldAnd
            // 
            this.lbFieldAnd.AutoSize = true;
            this.lbFieldAnd.BackColor = System.Drawing.Color.LightGray;
            this.lbFieldAnd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbFieldAnd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbFieldAnd.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbFieldAnd.Location = new System.Drawing.Point(349, 55);
            this.lbFieldAnd.Name = "lbFieldAnd";
            this.lbFieldAnd.Size = new System.Drawing.Size(25, 13);
            this.lbFieldAnd.TabIndex = 7;
            this.lbFieldAnd.Text = "and";
            this.lbFieldAnd.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lbFieldAnd.Visible = false;
            // 
            // comboCompareField2
            // 
            this.comboCompareField2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCompareField2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboCompareField2.ForeColor = System.Drawing.Color.Green;
            this.comboCompareField2.FormattingEnabled = true;
            this.comboCompareField2.Location = new System.Drawing.Point(380, 51);
            this.comboCompareField2.Name = "comboCompareField2";
            this.comboCompareField2.Size = new System.Drawing.Size(211, 21);
            this.comboCompareField2.Sorted = true;
            this.comboCompareField2.TabIndex = 8;
            this.comboCompareField2.Visible = false;
            // 
            // panelValue2
            // 
            this.panelValue2.BackColor = System.Drawing.Color.LightGray;
            this.panelValue2.Controls.Add(this.btnDateLookup2);
            this.panelValue2.Controls.Add(this.btnLookup2);
            this.panelValue2.Location = new System.Drawing.Point(380, 24);
            this.panelValue2.Name = "panelValue2";
            this.panelValue2.Size = new System.Drawing.Size(247, 24);
            this.panelValue2.TabIndex = 3;
            this.panelValue2.Visible = false;
            // 
            // btnDateLookup2
            // 
            this.btnDateLookup2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnDateLookup2.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnDateLookup2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDateLookup2.ForeColor = System.Drawing.Color.Black;
            this.btnDateLookup2.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnDateLookup2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDateLookup2.Location = new System.Drawing.Point(220, 0);
            this.btnDateLookup2.Name = "btnDateLookup2";
            this.btnDateLookup2.ReadOnly = false;
            this.btnDateLookup2.Size = new System.Drawing.Size(24, 24);
            this.btnDateLookup2.TabIndex = 0;
            this.btnDateLookup2.TabStop = false;
            this.btnDateLookup2.UseVisualStyleBackColor = false;
            // 
            // btnLookup2
            // 
            this.btnLookup2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnLookup2.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnLookup2.CorrectCase = true;
            this.btnLookup2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLookup2.ForeColor = System.Drawing.Color.Black;
            this.btnLookup2.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnLookup2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLookup2.InvalidLookupAction = LanbeLia.InvalidLookupAction.PromptLookup;
            this.btnLookup2.Location = new System.Drawing.Point(220, 0);
            this.btnLookup2.Name = "btnLookup2";
            this.btnLookup2.ReadOnly = false;
            this.btnLookup2.ResultControl = null;
            this.btnLookup2.ResultField = null;
            this.btnLookup2.Size = new System.Drawing.Size(24, 21);
            this.btnLookup2.TabIndex = 1;
            this.btnLookup2.TableName = null;
            this.btnLookup2.TabStop = false;
            this.btnLookup2.UseVisualStyleBackColor = false;
            // 
            // bLabel1
            // 
            this.bLabel1.AssociatedControl = this.comboDataTables;
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(12, 15);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(37, 13);
            this.bLabel1.TabIndex = 0;
            this.bLabel1.Text = "Table:";
            // 
            // comboDataTables
            // 
            this.comboDataTables.AssociatedLabel = this.bLabel1;
            this.comboDataTables.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            // 
            // comboDataTables.BCheckBox
            // 
            this.comboDataTables.BCheckBox.AutoSize = true;
            this.comboDataTables.BCheckBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboDataTables.BCheckBox.Location = new System.Drawing.Point(0, 0);
            this.comboDataTables.BCheckBox.Name = "CheckBox";
            this.comboDataTables.BCheckBox.ReadOnly = false;
            this.comboDataTables.BCheckBox.Size = new System.Drawing.Size(73, 17);
            this.comboDataTables.BCheckBox.TabIndex = 45;
            this.comboDataTables.BCheckBox.Text = "CheckBox";
            this.comboDataTables.BCheckBox.UseVisualStyleBackColor = true;
            this.comboDataTables.BCheckBox.Visible = false;
            // 
            // comboDataTables.BCityTextBox
            // 
            this.comboDataTables.BCityTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.comboDataTables.BCityTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboDataTables.BCityTextBox.ForeColor = System.Drawing.Color.Maroon;
            this.comboDataTables.BCityTextBox.Location = new System.Drawing.Point(0, 0);
            this.comboDataTables.BCityTextBox.MaxLength = 25;
            this.comboDataTables.BCityTextBox.Name = "CityTextBox";
            this.comboDataTables.BCityTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.comboDataTables.BCityTextBox.TabIndex = 17;
            this.comboDataTables.BCityTextBox.Visible = false;
            // 
            // comboDataTables.BComboBox
            // 
            this.comboDataTables.BComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboDataTables.BComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDataTables.BComboBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboDataTables.BComboBox.ForeColor = System.Drawing.Color.Green;
            this.comboDataTables.BComboBox.FormattingEnabled = true;
            this.comboDataTables.BComboBox.Location = new System.Drawing.Point(0, 0);
            this.comboDataTables.BComboBox.Name = "ComboBox";
            this.comboDataTables.BComboBox.Size = new System.Drawing.Size(252, 21);
            this.comboDataTables.BComboBox.TabIndex = 5;
            // 
            // comboDataTables.BDateTextBoxWithLookup
            // 
            this.comboDataTables.BDateTextBoxWithLookup.AssociatedLabel = null;
            this.comboDataTables.BDateTextBoxWithLookup.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.comboDataTables.BDateTextBoxWithLookup.Controls.Add(this.comboDataTables.BDateTextBoxWithLookup.DateTextbox);
            this.comboDataTables.BDateTextBoxWithLookup.Controls.Add(this.comboDataTables.BDateTextBoxWithLookup.DateLookupButton);
            this.comboDataTables.BDateTextBoxWithLookup.DateTime = null;
            this.comboDataTables.BDateTextBoxWithLookup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboDataTables.BDateTextBoxWithLookup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboDataTables.BDateTextBoxWithLookup.Location = new System.Drawing.Point(0, 0);
            this.comboDataTables.BDateTextBoxWithLookup.MinimumSize = new System.Drawing.Size(102, 21);
            this.comboDataTables.BDateTextBoxWithLookup.Name = "DateTextBoxWithLookup";
            this.comboDataTables.BDateTextBoxWithLookup.ReadOnly = false;
            this.comboDataTables.BDateTextBoxWithLookup.Size = new System.Drawing.Size(102, 21);
            this.comboDataTables.BDateTextBoxWithLookup.TabIndex = 9;
            this.comboDataTables.BDateTextBoxWithLookup.Visible = false;
            // 
            // comboDataTables.BGLNumber
            // 
            this.comboDataTables.BGLNumber.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.comboDataTables.BGLNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboDataTables.BGLNumber.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboDataTables.BGLNumber.InvalidLookupAction = LanbeLia.InvalidLookupAction.StrictPromptLookup;
            this.comboDataTables.BGLNumber.Location = new System.Drawing.Point(0, 0);
            this.comboDataTables.BGLNumber.MinimumSize = new System.Drawing.Size(50, 21);
            this.comboDataTables.BGLNumber.Name = "GLNumber";
            this.comboDataTables.BGLNumber.Size = new System.Drawing.Size(101, 21);
            this.comboDataTables.BGLNumber.TabIndex = 6;
            this.comboDataTables.BGLNumber.Visible = false;
            // 
            // comboDataTables.BLinkLabel
            // 
            this.comboDataTables.BLinkLabel.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.comboDataTables.BLinkLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.comboDataTables.BLinkLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboDataTables.BLinkLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboDataTables.BLinkLabel.ForeColor = System.Drawing.Color.Blue;
            this.comboDataTables.BLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.comboDataTables.BLinkLabel.LinkColor = System.Drawing.Color.Green;
            this.comboDataTables.BLinkLabel.Location = new System.Drawing.Point(0, 0);
            this.comboDataTables.BLinkLabel.Name = "LinkLabel";
            this.comboDataTables.BLinkLabel.Size = new System.Drawing.Size(101, 21);
            this.comboDataTables.BLinkLabel.TabIndex = 13;
            this.comboDataTables.BLinkLabel.TabStop = true;
            this.comboDataTables.BLinkLabel.Text = "bLinkLabel1";
            this.comboDataTables.BLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.comboDataTables.BLinkLabel.Visible = false;
            // 
            // comboDataTables.BLookupMaskedTextBox
            // 
            this.comboDataTables.BLookupMaskedTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboDataTables.BLookupMaskedTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboDataTables.BLookupMaskedTextBox.InputMask = "";
            this.comboDataTables.BLookupMaskedTextBox.Location = new System.Drawing.Point(0, 0);
            this.comboDataTables.BLookupMaskedTextBox.MaskList = new string[0];
            this.comboDataTables.BLookupMaskedTextBox.MinimumSize = new System.Drawing.Size(50, 21);
            this.comboDataTables.BLookupMaskedTextBox.Name = "LookupMaskedTextBox";
            this.comboDataTables.BLookupMaskedTextBox.ResultField = null;
            this.comboDataTables.BLookupMaskedTextBox.Size = new System.Drawing.Size(101, 21);
            this.comboDataTables.BLookupMaskedTextBox.TabIndex = 15;
            this.comboDataTables.BLookupMaskedTextBox.Visible = false;
            // 
            // comboDataTables.BLookupTextBox
            // 
            this.comboDataTables.BLookupTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.comboDataTables.BLookupTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboDataTables.BLookupTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboDataTables.BLookupTextBox.Location = new System.Drawing.Point(0, 0);
            this.comboDataTables.BLookupTextBox.MinimumSize = new System.Drawing.Size(50, 21);
            this.comboDataTables.BLookupTextBox.Name = "LookupTextBox";
            this.comboDataTables.BLookupTextBox.ResultField = null;
            this.comboDataTables.BLookupTextBox.Size = new System.Drawing.Size(101, 21);
            this.comboDataTables.BLookupTextBox.TabIndex = 11;
            this.comboDataTables.BLookupTextBox.TableName = null;
            this.comboDataTables.BLookupTextBox.Visible = false;
            // 
            // comboDataTables.BMaskedTextBox
            // 
            this.comboDataTables.BMaskedTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.comboDataTables.BMaskedTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboDataTables.BMaskedTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboDataTables.BMaskedTextBox.ForeColor = System.Drawing.Color.Maroon;
            this.comboDataTables.BMaskedTextBox.Location = new System.Drawing.Point(0, 0);
            this.comboDataTables.BMaskedTextBox.Name = "MaskedTextBox";
            this.comboDataTables.BMaskedTextBox.Size = new System.Drawing.Size(101, 21);
            this.comboDataTables.BMaskedTextBox.SkipLiterals = false;
            this.comboDataTables.BMaskedTextBox.TabIndex = 2;
            this.comboDataTables.BMaskedTextBox.Visible = false;
            // 
            // comboDataTables.BMultiMaskedTextBox
            // 
            this.comboDataTables.BMultiMaskedTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.comboDataTables.BMultiMaskedTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboDataTables.BMultiMaskedTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboDataTables.BMultiMaskedTextBox.ForeColor = System.Drawing.Color.Maroon;
            this.comboDataTables.BMultiMaskedTextBox.Location = new System.Drawing.Point(0, 0);
            this.comboDataTables.BMultiMaskedTextBox.MaskList = new string[0];
            this.comboDataTables.BMultiMaskedTextBox.Name = "MultiMaskedTextBox";
            this.comboDataTables.BMultiMaskedTextBox.Size = new System.Drawing.Size(101, 21);
            this.comboDataTables.BMultiMaskedTextBox.SkipLiterals = false;
            this.comboDataTables.BMultiMaskedTextBox.TabIndex = 3;
            this.comboDataTables.BMultiMaskedTextBox.Visible = false;
            // 
            // comboDataTables.BNumberBox
            // 
            this.comboDataTables.BNumberBox.BackColor = System.Drawing.SystemColors.Window;
            this.comboDataTables.BNumberBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboDataTables.BNumberBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboDataTables.BNumberBox.ForeColor = System.Drawing.Color.Blue;
            this.comboDataTables.BNumberBox.Location = new System.Drawing.Point(0, 0);
            this.comboDataTables.BNumberBox.Name = "NumberBox";
            this.comboDataTables.BNumberBox.Size = new System.Drawing.Size(101, 21);
            this.comboDataTables.BNumberBox.TabIndex = 4;
            this.comboDataTables.BNumberBox.Text = "0";
            this.comboDataTables.BNumberBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.comboDataTables.BNumberBox.Value = 0D;
            this.comboDataTables.BNumberBox.Visible = false;
            // 
            // comboDataTables.BStateTextBox
            // 
            this.comboDataTables.BStateTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.comboDataTables.BStateTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboDataTables.BStateTextBox.ForeColor = System.Drawing.Color.Maroon;
            this.comboDataTables.BStateTextBox.Location = new System.Drawing.Point(0, 0);
            this.comboDataTables.BStateTextBox.MaxLength = 2;
            this.comboDataTables.BStateTextBox.Name = "StateTextBox";
            this.comboDataTables.BStateTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.comboDataTables.BStateTextBox.TabIndex = 18;
            this.comboDataTables.BStateTextBox.Visible = false;
            // 
            // comboDataTables.BTextBox
            // 
            this.comboDataTables.BTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.comboDataTables.BTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboDataTables.BTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboDataTables.BTextBox.ForeColor = System.Drawing.Color.Maroon;
            this.comboDataTables.BTextBox.Location = new System.Drawing.Point(0, 0);
            this.comboDataTables.BTextBox.Name = "TextBox";
            this.comboDataTables.BTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.comboDataTables.BTextBox.Size = new System.Drawing.Size(252, 21);
            this.comboDataTables.BTextBox.TabIndex = 0;
            // 
            // comboDataTables.BZipTextBox
            // 
            this.comboDataTables.BZipTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.comboDataTables.BZipTextBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboDataTables.BZipTextBox.ForeColor = System.Drawing.Color.Maroon;
            this.comboDataTables.BZipTextBox.Location = new System.Drawing.Point(0, 0);
            this.comboDataTables.BZipTextBox.Mask = "#####";
            this.comboDataTables.BZipTextBox.Name = "ZipTextBox";
            this.comboDataTables.BZipTextBox.OptionalEnding = "-####";
            this.comboDataTables.BZipTextBox.PromptChar = ' ';
            this.comboDataTables.BZipTextBox.SkipLiterals = false;
            this.comboDataTables.BZipTextBox.TabIndex = 19;
            this.comboDataTables.BZipTextBox.Visible = false;
            this.comboDataTables.DateTime = null;
            this.comboDataTables.EditingControlType = LanbeLia.Controls.Common.BToggleTextBox.ToggleType.ComboBox;
            this.comboDataTables.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboDataTables.Location = new System.Drawing.Point(73, 12);
            this.comboDataTables.ManualToggle = true;
            this.comboDataTables.Name = "comboDataTables";
            this.comboDataTables.ReadOnly = false;
            this.comboDataTables.RequiredField = false;
            this.comboDataTables.Size = new System.Drawing.Size(252, 21);
            this.comboDataTables.TabIndex = 1;
            // 
            // linkReportFavorites
            // 
            this.linkReportFavorites.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.linkReportFavorites.AutoSize = true;
            this.linkReportFavorites.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.linkReportFavorites.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkReportFavorites.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkReportFavorites.LinkColor = System.Drawing.Color.Green;
            this.linkReportFavorites.Location = new System.Drawing.Point(331, 42);
            this.linkReportFavorites.Name = "linkReportFavorites";
            this.linkReportFavorites.Size = new System.Drawing.Size(216, 13);
            this.linkReportFavorites.Text = "Select a Field from your Report Favorites...";
            this.linkReportFavorites.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkReportFavorites_LinkClicked);
            // 
            // btnSearch
            // 
            this.btnSearch.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSearch.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnSearch.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSearch.ForeColor = System.Drawing.Color.Black;
            this.btnSearch.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnSearch.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSearch.Location = new System.Drawing.Point(331, 10);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.ReadOnly = false;
            this.btnSearch.Size = new System.Drawing.Size(211, 23);
            this.btnSearch.TabStop = false;
            this.btnSearch.Text = "&Search for a field...";
            this.btnSearch.UseVisualStyleBackColor = false;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // nbDateModifier
            // 
            this.nbDateModifier.BackColor = System.Drawing.SystemColors.Window;
            this.nbDateModifier.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nbDateModifier.ForeColor = System.Drawing.Color.Blue;
            this.nbDateModifier.Location = new System.Drawing.Point(0, 0);
            this.nbDateModifier.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.nbDateModifier.Name = "nbDateModifier";
            this.nbDateModifier.Size = new System.Drawing.Size(52, 21);
            this.nbDateModifier.TabIndex = 0;
            this.nbDateModifier.Text = "0";
            this.nbDateModifier.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nbDateModifier.Value = 0D;
            // 
            // cbDateModifierType
            // 
            this.cbDateModifierType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDateModifierType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbDateModifierType.ForeColor = System.Drawing.Color.Green;
            this.cbDateModifierType.FormattingEnabled = true;
            this.cbDateModifierType.Location = new System.Drawing.Point(58, 0);
            this.cbDateModifierType.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.cbDateModifierType.Name = "cbDateModifierType";
            this.cbDateModifierType.Size = new System.Drawing.Size(121, 21);
            this.cbDateModifierType.TabIndex = 1;
            // 
            // cbDateModifierBeforeAfter
            // 
            this.cbDateModifierBeforeAfter.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cbDateModifierBeforeAfter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDateModifierBeforeAfter.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbDateModifierBeforeAfter.ForeColor = System.Drawing.Color.Green;
            this.cbDateModifierBeforeAfter.FormattingEnabled = true;
            this.cbDateModifierBeforeAfter.Location = new System.Drawing.Point(185, 0);
            this.cbDateModifierBeforeAfter.Margin = new System.Windows.Forms.Padding(0);
            this.cbDateModifierBeforeAfter.Name = "cbDateModifierBeforeAfter";
            this.cbDateModifierBeforeAfter.Size = new System.Drawing.Size(121, 21);
            this.cbDateModifierBeforeAfter.TabIndex = 2;
            // 
            // panelDateModifier
            //
            this.panelDateModifier.AutoSize = true;
            this.panelDateModifier.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelDateModifier.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.panelDateModifier.Controls.Add(this.nbDateModifier);
            this.panelDateModifier.Controls.Add(this.cbDateModifierType);
            this.panelDateModifier.Controls.Add(this.cbDateModifierBeforeAfter);
            this.panelDateModifier.Location = new System.Drawing.Point(331, 66);
            this.panelDateModifier.Name = "panelDateModifier";
            this.panelDateModifier.Size = new System.Drawing.Size(306, 21);
            this.panelDateModifier.TabIndex = 14;
            // 
            // EditConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(659, 252);
            this.Controls.Add(this.comboDataTables);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.panelDateModifier);
            this.Controls.Add(this.bLabel1);
            this.Controls.Add(this.linkReportFavorites);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.okCancel1);
            this.Controls.Add(this.comboField);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.gpCompareTo);
            this.Controls.Add(this.comboOperator);
            this.Controls.Add(this.label3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "EditConditionDialog";
            this.Text = "Edit Filter Condition";
            this.panelValue.ResumeLayout(false);
            this.gpCompareTo.ResumeLayout(false);
            this.gpCompareTo.PerformLayout();
            this.panelPeriod.ResumeLayout(false);
            this.panelPeriod.PerformLayout();
            this.panelValue2.ResumeLayout(false);
            this.panelDateModifier.ResumeLayout(false);
            this.panelDateModifier.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }


        #endregion

        private global::LanbeLia.Controls.OkCancel okCancel1;
        private global::LanbeLia.Controls.Common.BComboBox comboField;
        private global::LanbeLia.Controls.Common.BLabel label1;
        private global::LanbeLia.Controls.Common.BLabel label3;
        private global::LanbeLia.Controls.Common.BComboBox comboOperator;
        private global::LanbeLia.Controls.BevelLine bevelLine1;
        private global::LanbeLia.Controls.Common.BPanel panelValue;
        private global::LanbeLia.Controls.Common.BRadioButton rbValue;
        private global::LanbeLia.Controls.Common.BRadioButton rbField;
        private global::LanbeLia.Controls.Common.BComboBox comboCompareField;
        private global::LanbeLia.Controls.GroupPanel gpCompareTo;
        private global::LanbeLia.Controls.Common.BDateLookupButton btnDateLookup;
        private global::LanbeLia.Controls.Common.BLabel lbValueAnd;
        private global::LanbeLia.Controls.Common.BComboBox comboCompareField2;
        private global::LanbeLia.Controls.Common.BPanel panelValue2;
        private global::LanbeLia.Controls.Common.BDateLookupButton btnDateLookup2;
        private global::LanbeLia.Controls.Common.BLabel lbFieldAnd;
        private global::LanbeLia.Controls.Common.BLabel bLabel1;
        private global::LanbeLia.Controls.Common.BToggleTextBox comboDataTables;
        private global::LanbeLia.Controls.Common.BLinkLabel linkReportFavorites;
        private global::LanbeLia.Controls.Common.BRadioButton rbPromptForValue;
        private global::LanbeLia.Controls.Common.BButton btnSearch;
        private global::LanbeLia.Controls.Common.BButton btnSearch1;
        private global::LanbeLia.Controls.Common.BButton btnSearch2;
        private global::LanbeLia.Controls.Common.BNumberBox nbDateModifier;
        private global::LanbeLia.Controls.Common.BComboBox cbDateModifierType;
        private global::LanbeLia.Controls.Common.BComboBox cbDateModifierBeforeAfter;
        private global::LanbeLia.Controls.Common.BRadioButton rbCurrentDate;
        private global::LanbeLia.Controls.Common.BComboBox cbPeriodType;
        private global::LanbeLia.Controls.Common.BNumberBox nbPeriodNumber;
        private global::LanbeLia.Controls.Common.BComboBox cbPeriodSpecifier;
        private global::LanbeLia.Controls.Common.BFlowLayoutPanel panelDateModifier;
        private global::LanbeLia.Controls.Common.BFlowLayoutPanel panelPeriod;
        private LanbeLia.Controls.Common.BLookupButton btnLookup;
        private LanbeLia.Controls.Common.BLookupButton btnLookup2;
    }
}
