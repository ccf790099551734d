using System;
namespace LanbeLia.Dialog.Common
{
    partial class QuickTextSelect
    {

        private System.Windows.Forms.ListView lvEntryList;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private LanbeLia.Controls.GroupPanel groupPanel1;
        private LanbeLia.Controls.OkCancel okCancel1;
        private LanbeLia.Controls.Common.BComboBox comboCategory;
        private LanbeLia.Controls.Common.BLabel label1;
        private LanbeLia.Controls.Common.BTextBox tbActiveText;
        private LanbeLia.Controls.Common.BLabel label2;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuickTextSelect));
            this.lvEntryList = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.groupPanel1 = new LanbeLia.Controls.GroupPanel();
            this.comboCategory = new LanbeLia.Controls.Common.BComboBox();
            this.label1 = new LanbeLia.Controls.Common.BLabel();
            this.buttonAddSelectionToActiveText = new LanbeLia.Controls.Common.BButton();
            this.okCancel1 = new LanbeLia.Controls.OkCancel();
            this.tbActiveText = new LanbeLia.Controls.Common.BTextBox();
            this.label2 = new LanbeLia.Controls.Common.BLabel();
            this.buttonCreateQuickTextEntry = new LanbeLia.Controls.Common.BButton();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.ckAppendText = new LanbeLia.Controls.Common.BCheckBox();
            this.tbAppendText = new LanbeLia.Controls.Common.BTextBox();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvEntryList
            // 
            this.lvEntryList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4,
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lvEntryList.FullRowSelect = true;
            this.lvEntryList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvEntryList.Location = new System.Drawing.Point(10, 58);
            this.lvEntryList.Margin = new System.Windows.Forms.Padding(3, 2, 3, 3);
            this.lvEntryList.Name = "lvEntryList";
            this.lvEntryList.Size = new System.Drawing.Size(543, 121);
            this.lvEntryList.TabIndex = 1;
            this.lvEntryList.UseCompatibleStateImageBehavior = false;
            this.lvEntryList.View = System.Windows.Forms.View.Details;
            this.lvEntryList.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            this.lvEntryList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.listView1_KeyUp);
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "id";
            this.columnHeader4.Width = 0;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Category";
            this.columnHeader1.Width = 121;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Entry Name";
            this.columnHeader2.Width = 141;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Description";
            this.columnHeader3.Width = 218;
            // 
            // groupPanel1
            // 
            this.groupPanel1.BorderColor = global::System.Drawing.SystemColors.ControlDark;
            this.groupPanel1.ContentColor = global::System.Drawing.SystemColors.Control;
            this.groupPanel1.Controls.Add(this.tbAppendText);
            this.groupPanel1.Controls.Add(this.ckAppendText);
            this.groupPanel1.Controls.Add(this.lvEntryList);
            this.groupPanel1.Controls.Add(this.comboCategory);
            this.groupPanel1.Controls.Add(this.label1);
            this.groupPanel1.Controls.Add(this.buttonAddSelectionToActiveText);
            this.groupPanel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderBackgroundColor = global::System.Drawing.Color.Empty;
            this.groupPanel1.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderFontColor = global::System.Drawing.SystemColors.ControlText;
            this.groupPanel1.HeaderText = "Quick Text";
            this.groupPanel1.Location = new System.Drawing.Point(12, 133);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.PanelType = LanbeLia.Controls.GroupPanelType.GroupBox;
            this.groupPanel1.ReadOnly = false;
            this.groupPanel1.ShowHeader = true;
            this.groupPanel1.Size = new System.Drawing.Size(559, 219);
            this.groupPanel1.TabIndex = 1;
            // 
            // comboCategory
            // 
            this.comboCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCategory.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboCategory.ForeColor = global::System.Drawing.Color.Green;
            this.comboCategory.FormattingEnabled = true;
            this.comboCategory.Location = new System.Drawing.Point(72, 32);
            this.comboCategory.Name = "comboCategory";
            this.comboCategory.Size = new System.Drawing.Size(256, 21);
            this.comboCategory.TabIndex = 0;
            this.comboCategory.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = global::System.Drawing.Color.LightGray;
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = global::System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(10, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Category:";
            this.label1.TextAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonAddSelectionToActiveText
            // 
            this.buttonAddSelectionToActiveText.BackColor = global::System.Drawing.Color.WhiteSmoke;
            this.buttonAddSelectionToActiveText.BackColorOverride = global::System.Drawing.Color.WhiteSmoke;
            this.buttonAddSelectionToActiveText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAddSelectionToActiveText.ForeColor = System.Drawing.Color.Black;
            this.buttonAddSelectionToActiveText.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.buttonAddSelectionToActiveText.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonAddSelectionToActiveText.Location = new System.Drawing.Point(352, 30);
            this.buttonAddSelectionToActiveText.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
            this.buttonAddSelectionToActiveText.Name = "buttonAddSelectionToActiveText";
            this.buttonAddSelectionToActiveText.ReadOnly = false;
            this.buttonAddSelectionToActiveText.Size = new System.Drawing.Size(201, 23);
            this.buttonAddSelectionToActiveText.TabIndex = 8;
            this.buttonAddSelectionToActiveText.Text = "A&dd Selected Item To Current Text";
            this.buttonAddSelectionToActiveText.UseVisualStyleBackColor = false;
            this.buttonAddSelectionToActiveText.Click += new System.EventHandler(this.button2_Click);
            // 
            // okCancel1
            // 
            this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okCancel1.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.okCancel1.ButtonColor = global::System.Drawing.Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Cancel";
            this.okCancel1.CanceledEnabled = true;
            this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
            this.okCancel1.Location = new System.Drawing.Point(396, 366);
            this.okCancel1.MaximumSize = new System.Drawing.Size(0, 30);
            this.okCancel1.MinimumSize = new System.Drawing.Size(176, 30);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&OK";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = true;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new System.Drawing.Size(176, 30);
            this.okCancel1.TabIndex = 0;
            this.okCancel1.OkClicked += new System.EventHandler(this.okCancel1_OkClicked);
            this.okCancel1.CancelClicked += new System.EventHandler(this.okCancel1_CancelClicked);
            // 
            // tbActiveText
            // 
            this.tbActiveText.BackColor = global::System.Drawing.SystemColors.Window;
            this.tbActiveText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbActiveText.ForeColor = global::System.Drawing.Color.Maroon;
            this.tbActiveText.Location = new System.Drawing.Point(13, 36);
            this.tbActiveText.Multiline = true;
            this.tbActiveText.Name = "tbActiveText";
            this.tbActiveText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbActiveText.Size = new System.Drawing.Size(558, 91);
            this.tbActiveText.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = global::System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(13, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(109, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Current Text To Use:";
            // 
            // buttonCreateQuickTextEntry
            // 
            this.buttonCreateQuickTextEntry.BackColor = global::System.Drawing.Color.WhiteSmoke;
            this.buttonCreateQuickTextEntry.BackColorOverride = global::System.Drawing.Color.WhiteSmoke;
            this.buttonCreateQuickTextEntry.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCreateQuickTextEntry.ForeColor = System.Drawing.Color.Black;
            this.buttonCreateQuickTextEntry.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.buttonCreateQuickTextEntry.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCreateQuickTextEntry.Location = new System.Drawing.Point(405, 7);
            this.buttonCreateQuickTextEntry.Name = "buttonCreateQuickTextEntry";
            this.buttonCreateQuickTextEntry.ReadOnly = false;
            this.buttonCreateQuickTextEntry.Size = new System.Drawing.Size(167, 23);
            this.buttonCreateQuickTextEntry.TabIndex = 7;
            this.buttonCreateQuickTextEntry.Text = "&Create New Quick Text Entry";
            this.buttonCreateQuickTextEntry.UseVisualStyleBackColor = false;
            this.buttonCreateQuickTextEntry.Click += new System.EventHandler(this.button1_Click);
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 358);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(559, 2);
            this.bevelLine1.TabIndex = 8;
            this.bevelLine1.TabStop = false;
            // 
            // ckAppendText
            // 
            this.ckAppendText.AutoSize = true;
            this.ckAppendText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckAppendText.Location = new System.Drawing.Point(10, 188);
            this.ckAppendText.Name = "ckAppendText";
            this.ckAppendText.ReadOnly = false;
            this.ckAppendText.Size = new System.Drawing.Size(203, 17);
            this.ckAppendText.TabIndex = 9;
            this.ckAppendText.Text = "Append Text after each Item added:";
            this.ckAppendText.UseVisualStyleBackColor = true;
            // 
            // tbAppendText
            // 
            this.tbAppendText.BackColor = global::System.Drawing.SystemColors.Window;
            this.tbAppendText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbAppendText.ForeColor = global::System.Drawing.Color.Maroon;
            this.tbAppendText.Location = new System.Drawing.Point(219, 186);
            this.tbAppendText.MaxLength = 5;
            this.tbAppendText.Name = "tbAppendText";
            this.tbAppendText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbAppendText.Size = new System.Drawing.Size(100, 21);
            this.tbAppendText.TabIndex = 10;
            // 
            // QuickTextSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(584, 408);
            this.ControlBox = false;
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonCreateQuickTextEntry);
            this.Controls.Add(this.tbActiveText);
            this.Controls.Add(this.okCancel1);
            this.Controls.Add(this.groupPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "QuickTextSelect";
            this.Text = "Quick Text";
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private class QTextCategory
        {
            public string categoryName;
            public int categoryID;

            public QTextCategory(int categoryID, string categoryName)
            {
                this.categoryName = categoryName;
                this.categoryID = categoryID;

            }

            public override string ToString()
            {
                return this.categoryName.ToString();
            }
        }

        private LanbeLia.Controls.Common.BButton buttonAddSelectionToActiveText;
        private LanbeLia.Controls.Common.BButton buttonCreateQuickTextEntry;
        private LanbeLia.Controls.BevelLine bevelLine1;
        private LanbeLia.Controls.Common.BTextBox tbAppendText;
        private LanbeLia.Controls.Common.BCheckBox ckAppendText;
    }
}
