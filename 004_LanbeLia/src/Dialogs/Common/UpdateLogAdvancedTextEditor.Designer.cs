namespace LanbeLia.Dialogs.Common
{
    partial class UpdateLogAdvancedTextEditor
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.bDataGridViewEdit1 = new LanbeLia.Controls.Common.BDataGridViewEdit();
            this.bButton1 = new LanbeLia.Controls.Common.BButton();
            this.bButton2 = new LanbeLia.Controls.Common.BButton();
            this.tbChangeSummary = new LanbeLia.Controls.Common.BTextBox();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.detailText = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.category = new LanbeLia.Controls.Common.DataGridViewBComboBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.bDataGridViewEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // bDataGridViewEdit1
            // 
            this.bDataGridViewEdit1.AllowCustomStyle = false;
            this.bDataGridViewEdit1.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(245)))), ((int)(((byte)(251)))));
            this.bDataGridViewEdit1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.bDataGridViewEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bDataGridViewEdit1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.bDataGridViewEdit1.BackgroundColor = System.Drawing.Color.Silver;
            this.bDataGridViewEdit1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.bDataGridViewEdit1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.bDataGridViewEdit1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.bDataGridViewEdit1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.detailText,
            this.category});
            this.bDataGridViewEdit1.DeletionDefaultText = "Are you sure you wish to delete this row?";
            this.bDataGridViewEdit1.DeletionPrompt = true;
            this.bDataGridViewEdit1.EnableHeadersVisualStyles = false;
            this.bDataGridViewEdit1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bDataGridViewEdit1.GridColor = System.Drawing.Color.Silver;
            this.bDataGridViewEdit1.Location = new System.Drawing.Point(13, 40);
            this.bDataGridViewEdit1.MultiSelect = false;
            this.bDataGridViewEdit1.Name = "bDataGridViewEdit1";
            this.bDataGridViewEdit1.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            this.bDataGridViewEdit1.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.bDataGridViewEdit1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.bDataGridViewEdit1.ShowDeleteRowButton = true;
            this.bDataGridViewEdit1.Size = new System.Drawing.Size(670, 321);
            this.bDataGridViewEdit1.TabIndex = 0;
            this.bDataGridViewEdit1.UseDataBindings = false;
            // 
            // bButton1
            // 
            this.bButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bButton1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bButton1.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.bButton1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bButton1.ForeColor = System.Drawing.Color.Black;
            this.bButton1.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.bButton1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bButton1.Location = new System.Drawing.Point(608, 383);
            this.bButton1.Name = "bButton1";
            this.bButton1.ReadOnly = false;
            this.bButton1.Size = new System.Drawing.Size(75, 23);
            this.bButton1.TabIndex = 1;
            this.bButton1.Text = "&Cancel";
            this.bButton1.UseVisualStyleBackColor = false;
            this.bButton1.Click += new System.EventHandler(this.bButton1_Click);
            // 
            // bButton2
            // 
            this.bButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bButton2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bButton2.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.bButton2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bButton2.ForeColor = System.Drawing.Color.Black;
            this.bButton2.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.bButton2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bButton2.Location = new System.Drawing.Point(527, 383);
            this.bButton2.Name = "bButton2";
            this.bButton2.ReadOnly = false;
            this.bButton2.Size = new System.Drawing.Size(75, 23);
            this.bButton2.TabIndex = 2;
            this.bButton2.Text = "&Save";
            this.bButton2.UseVisualStyleBackColor = false;
            this.bButton2.Click += new System.EventHandler(this.bButton2_Click);
            // 
            // tbChangeSummary
            // 
            this.tbChangeSummary.BackColor = System.Drawing.SystemColors.Window;
            this.tbChangeSummary.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbChangeSummary.ForeColor = System.Drawing.Color.Maroon;
            this.tbChangeSummary.Location = new System.Drawing.Point(136, 13);
            this.tbChangeSummary.Name = "tbChangeSummary";
            this.tbChangeSummary.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbChangeSummary.Size = new System.Drawing.Size(506, 21);
            this.tbChangeSummary.TabIndex = 3;
            // 
            // bLabel1
            // 
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(12, 16);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(118, 13);
            this.bLabel1.TabIndex = 4;
            this.bLabel1.Text = "Update Summary Text:";
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(13, 371);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(670, 2);
            this.bevelLine1.TabIndex = 5;
            this.bevelLine1.TabStop = false;
            // 
            // detailText
            // 
            this.detailText.HeaderText = "Bullet Item";
            this.detailText.Name = "detailText";
            // 
            // category
            // 
            this.category.FillWeight = 50F;
            this.category.HeaderText = "Category Header";
            this.category.Name = "category";
            this.category.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.category.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // UpdateLogAdvancedTextEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(695, 418);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.bLabel1);
            this.Controls.Add(this.tbChangeSummary);
            this.Controls.Add(this.bButton2);
            this.Controls.Add(this.bButton1);
            this.Controls.Add(this.bDataGridViewEdit1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "UpdateLogAdvancedTextEditor";
            this.Text = "Advanced Update Entry Editor";
            ((System.ComponentModel.ISupportInitialize)(this.bDataGridViewEdit1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Controls.Common.BDataGridViewEdit bDataGridViewEdit1;
        private Controls.Common.BButton bButton1;
        private Controls.Common.BButton bButton2;
        private Controls.Common.BTextBox tbChangeSummary;
        private Controls.Common.BLabel bLabel1;
        private Controls.BevelLine bevelLine1;
        private Controls.Common.DataGridViewBTextBoxColumn detailText;
        private Controls.Common.DataGridViewBComboBoxColumn category;
    }
}
