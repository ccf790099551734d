namespace LanbeLia.Dialog.Internal
{
  partial class ChangeAutoLoginSetting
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
      this.btnCancel = new LanbeLia.Controls.Common.BButton();
      this.btnSave = new LanbeLia.Controls.Common.BButton();
      this.bTableLayoutPanel1 = new LanbeLia.Controls.Common.BTableLayoutPanel();
      this.rtApplicationName = new LanbeLia.Controls.Common.BReadOnlyField();
      this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
      this.rtUserName = new LanbeLia.Controls.Common.BReadOnlyField();
      this.label2 = new LanbeLia.Controls.Common.BLabel();
      this.cbAutoLoginForApplication = new LanbeLia.Controls.Common.BCheckBox();
      this.bFlowLayoutPanel1 = new LanbeLia.Controls.Common.BFlowLayoutPanel();
      this.bevelLine1 = new LanbeLia.Controls.BevelLine();
      this.rtWarning = new LanbeLia.Controls.Common.BReadOnlyField();
      this.bTableLayoutPanel1.SuspendLayout();
      this.bFlowLayoutPanel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnCancel
      // 
      this.btnCancel.BackColor = System.Drawing.Color.WhiteSmoke;
      this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnCancel.ForeColor = System.Drawing.Color.Black;
      this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnCancel.Location = new System.Drawing.Point(83, 3);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.ReadOnly = false;
      this.btnCancel.Size = new System.Drawing.Size(72, 23);
      this.btnCancel.TabIndex = 1;
      this.btnCancel.Text = "&Cancel";
      this.btnCancel.UseVisualStyleBackColor = false;
      // 
      // btnSave
      // 
      this.btnSave.BackColor = System.Drawing.Color.WhiteSmoke;
      this.btnSave.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnSave.ForeColor = System.Drawing.Color.Black;
      this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnSave.Location = new System.Drawing.Point(5, 3);
      this.btnSave.Name = "btnSave";
      this.btnSave.ReadOnly = false;
      this.btnSave.Size = new System.Drawing.Size(72, 23);
      this.btnSave.TabIndex = 0;
      this.btnSave.Text = "&Save";
      this.btnSave.UseVisualStyleBackColor = false;
      // 
      // bTableLayoutPanel1
      // 
      this.bTableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
      this.bTableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
      this.bTableLayoutPanel1.ColumnCount = 2;
      this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.bTableLayoutPanel1.Controls.Add(this.rtApplicationName, 1, 1);
      this.bTableLayoutPanel1.Controls.Add(this.bLabel1, 0, 0);
      this.bTableLayoutPanel1.Controls.Add(this.rtUserName, 1, 0);
      this.bTableLayoutPanel1.Controls.Add(this.label2, 0, 1);
      this.bTableLayoutPanel1.Controls.Add(this.cbAutoLoginForApplication, 1, 2);
      this.bTableLayoutPanel1.Location = new System.Drawing.Point(12, 12);
      this.bTableLayoutPanel1.Name = "bTableLayoutPanel1";
      this.bTableLayoutPanel1.RowCount = 3;
      this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
      this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
      this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.bTableLayoutPanel1.Size = new System.Drawing.Size(498, 77);
      this.bTableLayoutPanel1.TabIndex = 0;
      // 
      // rtApplicationName
      // 
      this.rtApplicationName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.rtApplicationName.AssociatedLabel = null;
      this.rtApplicationName.AutoSize = true;
      this.rtApplicationName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
      this.rtApplicationName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.rtApplicationName.ForeColor = System.Drawing.Color.Navy;
      this.rtApplicationName.Location = new System.Drawing.Point(102, 22);
      this.rtApplicationName.Name = "rtApplicationName";
      this.rtApplicationName.ReadOnly = false;
      this.rtApplicationName.Size = new System.Drawing.Size(393, 13);
      this.rtApplicationName.TabIndex = 1;
      this.rtApplicationName.Text = "<none>";
      this.rtApplicationName.Underline = false;
      this.rtApplicationName.UseMnemonic = false;
      // 
      // bLabel1
      // 
      this.bLabel1.Anchor = System.Windows.Forms.AnchorStyles.Right;
      this.bLabel1.AssociatedControl = null;
      this.bLabel1.AutoSize = true;
      this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
      this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
      this.bLabel1.Location = new System.Drawing.Point(37, 3);
      this.bLabel1.Name = "bLabel1";
      this.bLabel1.ReadOnly = false;
      this.bLabel1.RequiredField = false;
      this.bLabel1.Size = new System.Drawing.Size(59, 13);
      this.bLabel1.TabIndex = 8;
      this.bLabel1.Text = "Username:";
      // 
      // rtUserName
      // 
      this.rtUserName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.rtUserName.AssociatedLabel = null;
      this.rtUserName.AutoSize = true;
      this.rtUserName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
      this.rtUserName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.rtUserName.ForeColor = System.Drawing.Color.Navy;
      this.rtUserName.Location = new System.Drawing.Point(102, 3);
      this.rtUserName.Name = "rtUserName";
      this.rtUserName.ReadOnly = false;
      this.rtUserName.Size = new System.Drawing.Size(393, 13);
      this.rtUserName.TabIndex = 0;
      this.rtUserName.Text = "<none>";
      this.rtUserName.Underline = false;
      this.rtUserName.UseMnemonic = false;
      // 
      // label2
      // 
      this.label2.Anchor = System.Windows.Forms.AnchorStyles.Right;
      this.label2.AssociatedControl = null;
      this.label2.AutoSize = true;
      this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
      this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label2.Location = new System.Drawing.Point(3, 22);
      this.label2.Name = "label2";
      this.label2.ReadOnly = false;
      this.label2.RequiredField = false;
      this.label2.Size = new System.Drawing.Size(93, 13);
      this.label2.TabIndex = 5;
      this.label2.Text = "Application Name:";
      // 
      // cbAutoLoginForApplication
      // 
      this.cbAutoLoginForApplication.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
      this.cbAutoLoginForApplication.AutoSize = true;
      this.cbAutoLoginForApplication.EditingControlDataGridView = null;
      this.cbAutoLoginForApplication.EditingControlFormattedValue = false;
      this.cbAutoLoginForApplication.EditingControlRowIndex = 0;
      this.cbAutoLoginForApplication.EditingControlValueChanged = false;
      this.cbAutoLoginForApplication.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.cbAutoLoginForApplication.Location = new System.Drawing.Point(102, 49);
      this.cbAutoLoginForApplication.Name = "cbAutoLoginForApplication";
      this.cbAutoLoginForApplication.ReadOnly = false;
      this.cbAutoLoginForApplication.Size = new System.Drawing.Size(393, 17);
      this.cbAutoLoginForApplication.TabIndex = 2;
      this.cbAutoLoginForApplication.Text = "Log user into this application automatically using Windows login name";
      this.cbAutoLoginForApplication.UseVisualStyleBackColor = true;
      // 
      // bFlowLayoutPanel1
      // 
      this.bFlowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.bFlowLayoutPanel1.AutoSize = true;
      this.bFlowLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
      this.bFlowLayoutPanel1.Controls.Add(this.btnCancel);
      this.bFlowLayoutPanel1.Controls.Add(this.btnSave);
      this.bFlowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
      this.bFlowLayoutPanel1.Location = new System.Drawing.Point(352, 143);
      this.bFlowLayoutPanel1.Name = "bFlowLayoutPanel1";
      this.bFlowLayoutPanel1.Size = new System.Drawing.Size(158, 29);
      this.bFlowLayoutPanel1.TabIndex = 1;
      // 
      // bevelLine1
      // 
      this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.bevelLine1.Angle = 90;
      this.bevelLine1.Location = new System.Drawing.Point(12, 135);
      this.bevelLine1.Name = "bevelLine1";
      this.bevelLine1.Size = new System.Drawing.Size(498, 2);
      this.bevelLine1.TabIndex = 12;
      this.bevelLine1.TabStop = false;
      // 
      // rtWarning
      // 
      this.rtWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.rtWarning.AssociatedLabel = null;
      this.rtWarning.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
      this.rtWarning.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.rtWarning.ForeColor = System.Drawing.Color.Navy;
      this.rtWarning.Location = new System.Drawing.Point(12, 92);
      this.rtWarning.Name = "rtWarning";
      this.rtWarning.OverrideCustomColorWithDefault = true;
      this.rtWarning.ReadOnly = false;
      this.rtWarning.Size = new System.Drawing.Size(498, 40);
      this.rtWarning.TabIndex = 13;
      this.rtWarning.Text = "<warning>";
      this.rtWarning.Underline = false;
      this.rtWarning.UseMnemonic = false;
      this.rtWarning.Visible = false;
      // 
      // ChangeAutoLoginSetting
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(522, 184);
      this.Controls.Add(this.bevelLine1);
      this.Controls.Add(this.bFlowLayoutPanel1);
      this.Controls.Add(this.bTableLayoutPanel1);
      this.Controls.Add(this.rtWarning);
      this.Name = "ChangeAutoLoginSetting";
      this.Text = "My Auto Login Setting";
      this.bTableLayoutPanel1.ResumeLayout(false);
      this.bTableLayoutPanel1.PerformLayout();
      this.bFlowLayoutPanel1.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private LanbeLia.Controls.Common.BButton btnCancel;
    private LanbeLia.Controls.Common.BButton btnSave;
    private LanbeLia.Controls.Common.BTableLayoutPanel bTableLayoutPanel1;
    private LanbeLia.Controls.Common.BLabel label2;
    private LanbeLia.Controls.Common.BFlowLayoutPanel bFlowLayoutPanel1;
    private LanbeLia.Controls.BevelLine bevelLine1;
    private LanbeLia.Controls.Common.BReadOnlyField rtApplicationName;
    private LanbeLia.Controls.Common.BCheckBox cbAutoLoginForApplication;
    private LanbeLia.Controls.Common.BLabel bLabel1;
    private LanbeLia.Controls.Common.BReadOnlyField rtUserName;
    private LanbeLia.Controls.Common.BReadOnlyField rtWarning;


  }
}
