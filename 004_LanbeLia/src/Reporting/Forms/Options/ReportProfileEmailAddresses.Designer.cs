using LanbeLia.Controls.Common;
using System.Windows.Forms;

namespace LanbeLia.Reporting.Forms.Options
{
    public partial class ReportProfileEmailAddresses : ReportOptionsBaseForm
    {
        #region Designer Generated Code

        private BDataGridViewEdit gridEmailAddresses;
        private DataGridViewBTextBoxColumn columnEmailAddress;
        private BLinkLabel llAddEmailFromUser;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gridEmailAddresses = new LanbeLia.Controls.Common.BDataGridViewEdit();
            this.columnEmailAddress = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
            this.llAddEmailFromUser = new LanbeLia.Controls.Common.BLinkLabel();
            this.bPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEmailAddresses)).BeginInit();
            this.SuspendLayout();
            // 
            // gridEmailAddresses
            // 
            this.gridEmailAddresses.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(245)))), ((int)(((byte)(251)))));
            this.gridEmailAddresses.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.gridEmailAddresses.BackgroundColor = System.Drawing.Color.Silver;
            this.gridEmailAddresses.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridEmailAddresses.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridEmailAddresses.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridEmailAddresses.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnEmailAddress});
            this.gridEmailAddresses.EnableHeadersVisualStyles = false;
            this.gridEmailAddresses.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridEmailAddresses.GridColor = System.Drawing.Color.Silver;
            this.gridEmailAddresses.Location = new System.Drawing.Point(12, 28);
            this.gridEmailAddresses.MultiSelect = false;
            this.gridEmailAddresses.Name = "gridEmailAddresses";
            this.gridEmailAddresses.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            this.gridEmailAddresses.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.gridEmailAddresses.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gridEmailAddresses.Size = new System.Drawing.Size(400, 251);
            this.gridEmailAddresses.TabIndex = 1;
            // 
            // columnEmailAddress
            // 
            this.columnEmailAddress.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.columnEmailAddress.DefaultCellStyle = dataGridViewCellStyle4;
            this.columnEmailAddress.HeaderText = "Email Address";
            this.columnEmailAddress.Name = "columnEmailAddress";
            this.columnEmailAddress.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // llAddEmailFromUser
            // 
            this.llAddEmailFromUser.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.llAddEmailFromUser.AutoSize = true;
            this.llAddEmailFromUser.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.llAddEmailFromUser.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.llAddEmailFromUser.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.llAddEmailFromUser.LinkColor = System.Drawing.Color.Green;
            this.llAddEmailFromUser.Location = new System.Drawing.Point(12, 5);
            this.llAddEmailFromUser.Name = "llAddEmailFromUser";
            this.llAddEmailFromUser.Size = new System.Drawing.Size(147, 13);
            this.llAddEmailFromUser.TabIndex = 10;
            this.llAddEmailFromUser.TabStop = true;
            this.llAddEmailFromUser.Text = "Add Email Address From User";
            // 
            // ReportProfileEmailAddresses
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 338);
            this.Controls.Add(this.llAddEmailFromUser);
            this.Controls.Add(this.gridEmailAddresses);
            this.Name = "ReportProfileEmailAddresses";
            this.Text = "Email Addresses";
            this.Controls.SetChildIndex(this.gridEmailAddresses, 0);
            this.Controls.SetChildIndex(this.bPanel1, 0);
            this.Controls.SetChildIndex(this.llAddEmailFromUser, 0);
            this.bPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridEmailAddresses)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
