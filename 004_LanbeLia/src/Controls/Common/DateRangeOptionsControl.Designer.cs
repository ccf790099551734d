namespace LanbeLia.Controls.Common
{
  partial class DateRangeOptionsControl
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

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            this.ckValidateDates = new LanbeLia.Controls.Common.BCheckBox();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
            this.dtbFrom = new LanbeLia.Controls.Common.BDateTextBox();
            this.dtbTo = new LanbeLia.Controls.Common.BDateTextBox();
            this.SuspendLayout();
            // 
            // ckValidateDates
            // 
            this.ckValidateDates.AutoSize = true;
            this.ckValidateDates.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckValidateDates.Location = new System.Drawing.Point(0, 1);
            this.ckValidateDates.Name = "ckValidateDates";
            this.ckValidateDates.ReadOnly = false;
            this.ckValidateDates.Size = new System.Drawing.Size(236, 17);
            this.ckValidateDates.TabIndex = 0;
            this.ckValidateDates.Text = "Validate Dates in the System using a Range:";
            this.ckValidateDates.UseVisualStyleBackColor = true;
            // 
            // bLabel1
            // 
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(19, 27);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(77, 13);
            this.bLabel1.TabIndex = 1;
            this.bLabel1.Text = "Minimum Date:";
            // 
            // bLabel2
            // 
            this.bLabel2.AutoSize = true;
            this.bLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel2.Location = new System.Drawing.Point(210, 27);
            this.bLabel2.Name = "bLabel2";
            this.bLabel2.Size = new System.Drawing.Size(81, 13);
            this.bLabel2.TabIndex = 3;
            this.bLabel2.Text = "Maximum Date:";
            // 
            // dtbFrom
            // 
            this.dtbFrom.BackColor = System.Drawing.SystemColors.Window;
            this.dtbFrom.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtbFrom.ForeColor = System.Drawing.Color.Maroon;
            this.dtbFrom.Location = new System.Drawing.Point(102, 24);
            this.dtbFrom.Mask = "##/##/####";
            this.dtbFrom.Name = "dtbFrom";
            this.dtbFrom.PromptChar = ' ';
            this.dtbFrom.Size = new System.Drawing.Size(102, 21);
            this.dtbFrom.SkipLiterals = false;
            this.dtbFrom.TabIndex = 1;
            // 
            // dtbTo
            // 
            this.dtbTo.BackColor = System.Drawing.SystemColors.Window;
            this.dtbTo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtbTo.ForeColor = System.Drawing.Color.Maroon;
            this.dtbTo.Location = new System.Drawing.Point(297, 24);
            this.dtbTo.Mask = "##/##/####";
            this.dtbTo.Name = "dtbTo";
            this.dtbTo.PromptChar = ' ';
            this.dtbTo.Size = new System.Drawing.Size(102, 21);
            this.dtbTo.SkipLiterals = false;
            this.dtbTo.TabIndex = 2;
            // 
            // DateRangeOptionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dtbTo);
            this.Controls.Add(this.dtbFrom);
            this.Controls.Add(this.bLabel2);
            this.Controls.Add(this.bLabel1);
            this.Controls.Add(this.ckValidateDates);
            this.Name = "DateRangeOptionsControl";
            this.Size = new System.Drawing.Size(406, 49);
            this.ResumeLayout(false);
            this.PerformLayout();

    }

    #endregion

    private BCheckBox ckValidateDates;
    private BLabel bLabel1;
    private BLabel bLabel2;
    private BDateTextBox dtbFrom;
    private BDateTextBox dtbTo;
  }
}
