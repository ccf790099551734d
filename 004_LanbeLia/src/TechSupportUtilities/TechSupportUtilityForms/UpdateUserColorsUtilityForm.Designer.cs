namespace LanbeLia.TechSupportUtilities.TechSupportUtilityForms
{
	partial class UpdateUserColorsUtilityForm
	{
		#region Variables

		private System.ComponentModel.IContainer components;
		private LanbeLia.Controls.Common.BComboBox comboUsers;
		private LanbeLia.Controls.Common.BLabel bLabel1;
		private LanbeLia.Controls.Common.BLabel bLabel2;
		private LanbeLia.Controls.OkCancel okCancel1;

		#endregion

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.comboUsers = new LanbeLia.Controls.Common.BComboBox();
			this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
			this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
			this.okCancel1 = new LanbeLia.Controls.OkCancel();
			this.SuspendLayout();
			
			this.comboUsers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboUsers.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.comboUsers.ForeColor = System.Drawing.Color.Green;
			this.comboUsers.FormattingEnabled = true;
			this.comboUsers.Location = new System.Drawing.Point(102, 12);
			this.comboUsers.Name = "comboUsers";
			this.comboUsers.Size = new System.Drawing.Size(236, 21);
			this.comboUsers.TabIndex = 0;
			
			this.bLabel1.AutoSize = true;
			this.bLabel1.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
			this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bLabel1.Location = new System.Drawing.Point(8, 15);
			this.bLabel1.Name = "bLabel1";
			this.bLabel1.Size = new System.Drawing.Size(88, 13);
			this.bLabel1.TabIndex = 1;
			this.bLabel1.Text = "Copy From User:";
			
			this.bLabel2.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
			this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bLabel2.Location = new System.Drawing.Point(40, 42);
			this.bLabel2.Name = "bLabel2";
			this.bLabel2.Size = new System.Drawing.Size(289, 57);
			this.bLabel2.TabIndex = 2;
			this.bLabel2.Text = "*** WARNING ***  This utility will overwrite the program color settings for ALL u" +
								"sers in the current admin database with the colors from the user selected above" +
								".";
			
			this.okCancel1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
			this.okCancel1.CancelButtonText = "&Cancel";
			this.okCancel1.CanceledEnabled = true;
			this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
			this.okCancel1.Location = new System.Drawing.Point(162, 104);
			this.okCancel1.MaximumSize = new System.Drawing.Size(0, 23);
			this.okCancel1.MinimumSize = new System.Drawing.Size(176, 25);
			this.okCancel1.Name = "okCancel1";
			this.okCancel1.OkButtonText = "&OK";
			this.okCancel1.OkEnabled = true;
			this.okCancel1.ShowCancel = true;
			this.okCancel1.ShowOk = true;
			this.okCancel1.Size = new System.Drawing.Size(176, 25);
			this.okCancel1.TabIndex = 3;
			
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(350, 141);
			this.Controls.Add(this.okCancel1);
			this.Controls.Add(this.bLabel2);
			this.Controls.Add(this.bLabel1);
			this.Controls.Add(this.comboUsers);
			this.Name = "UpdateUserColorsUtilityForm";
			this.Text = "Update User Colors";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
