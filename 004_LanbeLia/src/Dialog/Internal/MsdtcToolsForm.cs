/*
 * A small diagnostics dialog laid out in a two-column table. Each of its two action buttons
 * creates a new MSDTC utility and calls Run on it. "Test Transactions" uses TestMSDTCUtility, and
 * "Run Diagnostics" uses ReinstallMSDTCUtility. The third button only closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.TechSupportUtilities;

namespace LanbeLia.Dialog.Internal
{
	public class MsdtcToolsForm : BRALANORForm
	{
		private IContainer components;

		private BTableLayoutPanel bTableLayoutPanel1;

		private BLabel bLabel1;

		private BButton btnTest;

		private BButton btnRun;

		private BevelLine bevelLine1;

		private BButton btnClose;

		public MsdtcToolsForm()
		{
			this.InitializeComponent();
			this.btnRun.Click += new EventHandler(this.BtnRun_Click);
			this.btnTest.Click += new EventHandler(this.BtnTest_Click);
			this.btnClose.Click += new EventHandler(this.BtnClose_Click);
		}

		private void BtnClose_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		private void BtnTest_Click(object sender, EventArgs e)
		{
			(new TestMSDTCUtility()).Run();
		}

		private void BtnRun_Click(object sender, EventArgs e)
		{
			(new ReinstallMSDTCUtility()).Run();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.bTableLayoutPanel1 = new BTableLayoutPanel();
			this.bLabel1 = new BLabel();
			this.btnTest = new BButton();
			this.btnRun = new BButton();
			this.bevelLine1 = new BevelLine();
			this.btnClose = new BButton();
			this.bTableLayoutPanel1.SuspendLayout();
			base.SuspendLayout();
			this.llHelpVideo.LinkColor = Color.Green;
			this.llHelpVideo.Location = new Point(12, 164);
			// bTableLayoutPanel1
			this.bTableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.bTableLayoutPanel1.BackColor = Color.FromArgb(232, 232, 232);
			this.bTableLayoutPanel1.ColumnCount = 2;
			this.bTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			this.bTableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
			this.bTableLayoutPanel1.Controls.Add(this.bLabel1, 0, 0);
			this.bTableLayoutPanel1.Controls.Add(this.btnTest, 0, 1);
			this.bTableLayoutPanel1.Controls.Add(this.btnRun, 0, 2);
			this.bTableLayoutPanel1.Controls.Add(this.bevelLine1, 0, 3);
			this.bTableLayoutPanel1.Controls.Add(this.btnClose, 1, 4);
			this.bTableLayoutPanel1.Location = new Point(12, 12);
			this.bTableLayoutPanel1.Name = "bTableLayoutPanel1";
			this.bTableLayoutPanel1.RowCount = 5;
			this.bTableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
			this.bTableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.bTableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.bTableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.bTableLayoutPanel1.RowStyles.Add(new RowStyle());
			this.bTableLayoutPanel1.Size = new Size(400, 165);
			this.bTableLayoutPanel1.TabIndex = 0;
			// bLabel1
			this.bLabel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.bLabel1.AutoSize = true;
			this.bLabel1.BackColor = Color.FromArgb(232, 232, 232);
			this.bTableLayoutPanel1.SetColumnSpan(this.bLabel1, 2);
			this.bLabel1.FlatStyle = FlatStyle.System;
			this.bLabel1.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.bLabel1.ForeColor = SystemColors.ControlText;
			this.bLabel1.Location = new Point(3, 3);
			this.bLabel1.Margin = new Padding(3);
			this.bLabel1.Name = "bLabel1";
			this.bLabel1.Size = new Size(394, 64);
			this.bLabel1.TabIndex = 0;
			this.bLabel1.Text = "These utilities are provided to help diagnose any issues that this workstation may have when using the Microsoft Distributed Transaction Coordinator within the Contoso Applications.";
			// btnTest
			this.btnTest.BackColor = Color.WhiteSmoke;
			this.btnTest.BackColorOverride = Color.WhiteSmoke;
			this.btnTest.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.btnTest.ForeColor = Color.Black;
			this.btnTest.ForeColorOverride = SystemColors.ControlText;
			this.btnTest.ImageAlign = ContentAlignment.MiddleLeft;
			this.btnTest.Location = new Point(3, 73);
			this.btnTest.Name = "btnTest";
			this.btnTest.ReadOnly = false;
			this.btnTest.Size = new Size(167, 23);
			this.btnTest.TabIndex = 0;
			this.btnTest.Text = "&Test Transactions...";
			this.btnTest.UseVisualStyleBackColor = false;
			// btnRun
			this.btnRun.BackColor = Color.WhiteSmoke;
			this.btnRun.BackColorOverride = Color.WhiteSmoke;
			this.btnRun.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.btnRun.ForeColor = Color.Black;
			this.btnRun.ForeColorOverride = SystemColors.ControlText;
			this.btnRun.ImageAlign = ContentAlignment.MiddleLeft;
			this.btnRun.Location = new Point(3, 102);
			this.btnRun.Name = "btnRun";
			this.btnRun.ReadOnly = false;
			this.btnRun.Size = new Size(167, 23);
			this.btnRun.TabIndex = 1;
			this.btnRun.Text = "&Run Diagnostics...";
			this.btnRun.UseVisualStyleBackColor = false;
			// bevelLine1
			this.bevelLine1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			this.bevelLine1.Angle = 90;
			this.bTableLayoutPanel1.SetColumnSpan(this.bevelLine1, 2);
			this.bevelLine1.Location = new Point(3, 131);
			this.bevelLine1.Name = "bevelLine1";
			this.bevelLine1.Size = new Size(394, 2);
			this.bevelLine1.TabIndex = 3;
			this.bevelLine1.TabStop = false;
			// btnClose
			this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnClose.BackColor = Color.WhiteSmoke;
			this.btnClose.BackColorOverride = Color.WhiteSmoke;
			this.btnClose.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.btnClose.ForeColor = Color.Black;
			this.btnClose.ForeColorOverride = SystemColors.ControlText;
			this.btnClose.ImageAlign = ContentAlignment.MiddleLeft;
			this.btnClose.Location = new Point(322, 139);
			this.btnClose.Name = "btnClose";
			this.btnClose.ReadOnly = false;
			this.btnClose.Size = new Size(75, 23);
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "&Close";
			this.btnClose.UseVisualStyleBackColor = false;
			// MsdtcToolsForm
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(424, 189);
			base.Controls.Add(this.bTableLayoutPanel1);
			base.Name = "MsdtcToolsForm";
			this.Text = "MSDTC Diagnostics";
			base.Controls.SetChildIndex(this.llHelpVideo, 0);
			base.Controls.SetChildIndex(this.bTableLayoutPanel1, 0);
			this.bTableLayoutPanel1.ResumeLayout(false);
			this.bTableLayoutPanel1.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
