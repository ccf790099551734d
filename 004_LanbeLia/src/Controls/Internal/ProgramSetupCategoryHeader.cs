/*
 * A category divider for a setup screen: a left-docked label shows the caption, and a grey panel
 * that fills the rest of the width holds a horizontal bevel line. The constructor builds the
 * layout, and then makes the control non-selectable and out of the tab order.
 */
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using System.ComponentModel;

namespace LanbeLia.Controls.Internal
{
	public class ProgramSetupCategoryHeader : LanbeLia.Controls.Base.BRALANORUserControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private ClearLabel clearLabel1;
		private BPanel panel1;
		private BevelLine bevelLine1;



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

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.clearLabel1 = new ClearLabel();
			this.panel1 = new LanbeLia.Controls.Common.BPanel();
			this.bevelLine1 = new BevelLine();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// clearLabel1
			// 
			this.clearLabel1.AutoSize = true;
			this.clearLabel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.clearLabel1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.clearLabel1.Location = new System.Drawing.Point(0, 0);
			this.clearLabel1.Name = "clearLabel1";
			this.clearLabel1.Size = new System.Drawing.Size(144, 17);
			this.clearLabel1.TabIndex = 0;
			this.clearLabel1.Text = "Category Header Text";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.panel1.Controls.Add(this.bevelLine1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(144, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(299, 17);
			this.panel1.TabIndex = 1;
			// 
			// bevelLine1
			// 
			this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.bevelLine1.Angle = 90;
			this.bevelLine1.Location = new System.Drawing.Point(4, 8);
			this.bevelLine1.Name = "bevelLine1";
			this.bevelLine1.Size = new System.Drawing.Size(292, 2);
			this.bevelLine1.TabIndex = 2;
			this.bevelLine1.TabStop = false;
			// 
			// ProgramSetupCategoryHeader
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.clearLabel1);
			this.Name = "ProgramSetupCategoryHeader";
			this.Size = new System.Drawing.Size(443, 17);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public string CategoryText
		{
			get
			{
				return this.clearLabel1.Text;
			}
			set
			{
				// Skipping an unchanged value avoids setting the label's Text again.
				if (this.clearLabel1.Text == value)
				{
					return;
				}

				this.clearLabel1.Text = value;
			}
		}

		public ProgramSetupCategoryHeader() :
			base()
		{

			InitializeComponent();

			// Selectable off and TabStop false keep keyboard focus from landing on a plain header.
			this.SetStyle(ControlStyles.Selectable, false);
			this.TabStop = false;

			// This runs after InitializeComponent, so a height of 24 replaces the designer's 17.
			this.Height = 24;
		}

		#region Hacked into designer mode
		/// <summary>
		/// TabStop is cleared again once the control is created, overriding any value assigned
		/// between construction and creation.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			this.TabStop = false;
		}
		#endregion
	}
}
