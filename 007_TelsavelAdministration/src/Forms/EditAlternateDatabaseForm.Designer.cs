namespace Telsavel.Administration.Forms
{
    partial class EditAlternateDatabaseForm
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
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.btnCancel = new LanbeLia.Controls.Common.BButton();
            this.btnOk = new LanbeLia.Controls.Common.BButton();
            this.groupPanel1 = new LanbeLia.Controls.GroupPanel();
            this.dbAlternate = new LanbeLia.Controls.Internal.DatabaseConfigurationControl();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new global::System.Drawing.Point(12, 301);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new global::System.Drawing.Size(436, 2);
            this.bevelLine1.TabIndex = 0;
            this.bevelLine1.TabStop = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = global::System.Drawing.Color.WhiteSmoke;
            this.btnCancel.BackColorOverride = global::System.Drawing.Color.WhiteSmoke;
            this.btnCancel.Font = new global::System.Drawing.Font("Tahoma", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = global::System.Drawing.Color.Black;
            this.btnCancel.ForeColorOverride = global::System.Drawing.SystemColors.ControlText;
            this.btnCancel.ImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new global::System.Drawing.Point(372, 309);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.ReadOnly = false;
            this.btnCancel.Size = new global::System.Drawing.Size(76, 23);
            this.btnCancel.TabIndex = 21;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new global::System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.BackColor = global::System.Drawing.Color.WhiteSmoke;
            this.btnOk.BackColorOverride = global::System.Drawing.Color.WhiteSmoke;
            this.btnOk.Font = new global::System.Drawing.Font("Tahoma", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOk.ForeColor = global::System.Drawing.Color.Black;
            this.btnOk.ForeColorOverride = global::System.Drawing.SystemColors.ControlText;
            this.btnOk.ImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOk.Location = new global::System.Drawing.Point(296, 309);
            this.btnOk.Name = "btnOk";
            this.btnOk.ReadOnly = false;
            this.btnOk.Size = new global::System.Drawing.Size(70, 23);
            this.btnOk.TabIndex = 20;
            this.btnOk.Text = "&Ok";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new global::System.EventHandler(this.btnOk_Click);
            // 
            // groupPanel1
            // 
            this.groupPanel1.Controls.Add(this.dbAlternate);
            this.groupPanel1.Font = new global::System.Drawing.Font("Tahoma", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderFont = new global::System.Drawing.Font("Tahoma", 8.25F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderText = "Administration Database Settings";
            this.groupPanel1.Location = new global::System.Drawing.Point(12, 12);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Padding = new global::System.Windows.Forms.Padding(3, 20, 3, 3);
            this.groupPanel1.Size = new global::System.Drawing.Size(434, 278);
            this.groupPanel1.TabIndex = 22;
            this.groupPanel1.Text = "groupPanel1";
            // 
            // dbAlternate
            // 
            this.dbAlternate.DatabaseChanged = false;
            this.dbAlternate.DataFolder = "C:\\";
            this.dbAlternate.IsAdminDatabase = false;
            this.dbAlternate.Location = new global::System.Drawing.Point(6, 24);
            this.dbAlternate.Name = "dbAlternate";
            this.dbAlternate.ShowBrowseButtons = true;
            this.dbAlternate.Size = new global::System.Drawing.Size(419, 243);
            this.dbAlternate.TabIndex = 18;
            // 
            // EditAlternateDatabaseForm
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new global::System.Drawing.Size(460, 344);
            this.Controls.Add(this.groupPanel1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.bevelLine1);
            this.Name = "EditAlternateDatabaseForm";
            this.Text = "Administration Database";
            this.groupPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private global::LanbeLia.Controls.BevelLine bevelLine1;
        private global::LanbeLia.Controls.Common.BButton btnCancel;
        private global::LanbeLia.Controls.Common.BButton btnOk;
        private global::LanbeLia.Controls.GroupPanel groupPanel1;
        private global::LanbeLia.Controls.Internal.DatabaseConfigurationControl dbAlternate;
    }
}
