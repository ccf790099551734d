/*
 * A small modal form with a filter-name text box, an "Enabled" check box and an OK/Cancel control.
 * Callers set FilterName and FilterEnabled before showing it and read them back after it closes.
 * Both properties read and write the controls directly, so the form holds no separate copy of the
 * values.
 */
using System.Windows.Forms;

namespace LanbeLia.Reporting
{
	public class EditFilterDialog : LanbeLia.Dialog.Base.BRALANORForm
	{
		#region Ctor area
		public EditFilterDialog()
		{
			InitializeComponent();
		}
		#endregion

		#region Private and protected area
		private System.ComponentModel.IContainer components = null;
		private LanbeLia.Controls.BevelLine bevelLine1;
		private LanbeLia.Controls.OkCancel okCancel1;
		private LanbeLia.Controls.Common.BTextBox tbFilterName;
		private LanbeLia.Controls.Common.BLabel lbFilterName;
		private LanbeLia.Controls.Common.BCheckBox ckFilterEnabled;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer
		private void InitializeComponent()
		{
         this.bevelLine1 = new LanbeLia.Controls.BevelLine();
         this.okCancel1 = new LanbeLia.Controls.OkCancel();
         this.tbFilterName = new LanbeLia.Controls.Common.BTextBox();
         this.lbFilterName = new LanbeLia.Controls.Common.BLabel();
         this.ckFilterEnabled = new LanbeLia.Controls.Common.BCheckBox();
         this.SuspendLayout();
         // bevelLine1
         this.bevelLine1.Angle = 90;
         this.bevelLine1.Location = new System.Drawing.Point(12, 66);
         this.bevelLine1.Name = "bevelLine1";
         this.bevelLine1.Size = new System.Drawing.Size(228, 2);
         this.bevelLine1.TabIndex = 3;
         this.bevelLine1.TabStop = false;
         // okCancel1
         this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
         this.okCancel1.CancelButtonText = "&Cancel";
         this.okCancel1.CanceledEnabled = true;
         this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
         this.okCancel1.Location = new System.Drawing.Point(64, 74);
         this.okCancel1.MaximumSize = new System.Drawing.Size(0, 23);
         this.okCancel1.MinimumSize = new System.Drawing.Size(176, 25);
         this.okCancel1.Name = "okCancel1";
         this.okCancel1.OkButtonText = "&OK";
         this.okCancel1.OkEnabled = true;
         this.okCancel1.ShowCancel = true;
         this.okCancel1.ShowOk = true;
         this.okCancel1.Size = new System.Drawing.Size(176, 25);
         this.okCancel1.TabIndex = 4;
         // tbFilterName
         this.tbFilterName.AssociatedLabel = null;
         this.tbFilterName.AuditDisplayName = "";
         this.tbFilterName.AuditDisplayNameOverride = false;
         this.tbFilterName.BackColor = System.Drawing.SystemColors.Window;
         this.tbFilterName.DetachingControl = false;
         this.tbFilterName.EditingControlDataGridView = null;
         this.tbFilterName.EditingControlFormattedValue = "";
         this.tbFilterName.EditingControlRowIndex = 0;
         this.tbFilterName.EditingControlValueChanged = false;
         this.tbFilterName.EmptyValueMessage = "";
         this.tbFilterName.ForeColor = System.Drawing.Color.Maroon;
         this.tbFilterName.Location = new System.Drawing.Point(83, 12);
         this.tbFilterName.Name = "tbFilterName";
         this.tbFilterName.NotUniqueMessage = "";
         this.tbFilterName.PadCharacter = null;
         this.tbFilterName.RequiredField = false;
         this.tbFilterName.RequireUnique = false;
         this.tbFilterName.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
         this.tbFilterName.Size = new System.Drawing.Size(157, 21);
         this.tbFilterName.TabIndex = 1;
         this.tbFilterName.ValidateField = true;
         // lbFilterName
         this.lbFilterName.AssociatedControl = null;
         this.lbFilterName.AutoSize = true;
         this.lbFilterName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
         this.lbFilterName.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.lbFilterName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lbFilterName.ForeColor = System.Drawing.SystemColors.ControlText;
         this.lbFilterName.Location = new System.Drawing.Point(12, 15);
         this.lbFilterName.Name = "lbFilterName";
         this.lbFilterName.ReadOnly = false;
         this.lbFilterName.RequiredField = false;
         this.lbFilterName.Size = new System.Drawing.Size(65, 13);
         this.lbFilterName.TabIndex = 0;
         this.lbFilterName.Text = "Filter Name:";
         // ckFilterEnabled
         this.ckFilterEnabled.AutoSize = true;
         this.ckFilterEnabled.EditingControlDataGridView = null;
         this.ckFilterEnabled.EditingControlFormattedValue = false;
         this.ckFilterEnabled.EditingControlRowIndex = 0;
         this.ckFilterEnabled.EditingControlValueChanged = false;
         this.ckFilterEnabled.Location = new System.Drawing.Point(12, 39);
         this.ckFilterEnabled.Name = "ckFilterEnabled";
         this.ckFilterEnabled.ReadOnly = false;
         this.ckFilterEnabled.Size = new System.Drawing.Size(64, 17);
         this.ckFilterEnabled.TabIndex = 5;
         this.ckFilterEnabled.Text = "Enabled";
         this.ckFilterEnabled.UseVisualStyleBackColor = true;
         // EditFilterDialog
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(256, 120);
         this.Controls.Add(this.ckFilterEnabled);
         this.Controls.Add(this.lbFilterName);
         this.Controls.Add(this.tbFilterName);
         this.Controls.Add(this.okCancel1);
         this.Controls.Add(this.bevelLine1);
         this.Name = "EditFilterDialog";
         this.Text = "Edit Filter";
         this.ResumeLayout(false);
         this.PerformLayout();

		}
		#endregion
		#endregion

		#region Public properties
		public string FilterName
		{
			get { return tbFilterName.Text; }
			set
			{
				// The text box is written only when the value differs, so assigning the current
				// name leaves the control untouched.
				if (tbFilterName.Text == value) return;
				tbFilterName.Text = value;
			}
		}

		public bool FilterEnabled
		{
			get { return ckFilterEnabled.Checked; }
			set
			{
				// Same guard as FilterName: the check box changes only when the new state differs.
				if (ckFilterEnabled.Checked == value) return;
				ckFilterEnabled.Checked = value;
			}
		}
		#endregion
	}
}
