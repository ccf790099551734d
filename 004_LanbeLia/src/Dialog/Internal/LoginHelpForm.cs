/*
 * A help dialog with buttons that open a remote-assistance web page, list enterprise admins, add
 * an enterprise admin, or request a tech support login. The admin and tech-support buttons each
 * call VerifyTechSupportPasswordForm.VerifyTechSupportPassword first and show an error if it
 * returns false. The tech support button is wired up only for some application types and license
 * types. Otherwise it is hidden. CreateTechSupportLogin ends up true only when that button's
 * password check passes, and the form then closes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using LanbeLia.TechSupportUtilities;
using LanbeLia.UserInterface;
using MelveTor;

namespace LanbeLia.Dialog.Internal
{
	public class LoginHelpForm : BRALANORForm
	{
		/// <summary>
		/// Backing field for CreateTechSupportLogin. It stays false until the tech support button's
		/// password check succeeds.
		/// </summary>
		private bool _CreateTechSupportLogin;

		private IContainer components;

		private BButton btnRemoteAssist;

		private BButton btnEnterpriseAdmin;

		private BButton btnAddEnterpriseAdmin;

		private BButton btnDone;

		private BButton btnTechSupportLogin;

		public bool CreateTechSupportLogin
		{
			get
			{
				return this._CreateTechSupportLogin;
			}
			set
			{
				if (this._CreateTechSupportLogin == value)
				{
					return;
				}
				this._CreateTechSupportLogin = value;
			}
		}

		public LoginHelpForm()
		{
			this.InitializeComponent();
			this.btnDone.Click += new EventHandler(this.btnDone_Click);
			this.btnRemoteAssist.Click += new EventHandler(this.btnRemoteAssist_Click);
			this.btnEnterpriseAdmin.Click += new EventHandler(this.btnEnterpriseAdmin_Click);
			this.btnAddEnterpriseAdmin.Click += new EventHandler(this.btnAddEnterpriseAdmin_Click);
			// The tech support button works when the application type is DocumentImaging or the
			// value -1 cast to ApplicationType. It also works when a license exists and is a
			// Prospect or Trial license. The null check on License keeps a missing license from
			// throwing here.
			if (ApplicationGlobal.ApplicationConstants.ApplicationType == (ApplicationType)(-1) || ApplicationGlobal.ApplicationConstants.ApplicationType == ApplicationType.DocumentImaging || ApplicationGlobal.License != null && (ApplicationGlobal.License.LicenseType == LicenseType.Prospect || ApplicationGlobal.License.LicenseType == LicenseType.Trial))
			{
				this.btnTechSupportLogin.Click += new EventHandler(this.btnTechSupportLogin_Click);
				return;
			}
			// In every other case the button is hidden and disabled, and its Click handler is
			// never attached.
			this.btnTechSupportLogin.Visible = false;
			this.btnTechSupportLogin.Enabled = false;
		}

		private void btnAddEnterpriseAdmin_Click(object sender, EventArgs e)
		{
			AddEnterpriseAdminUtility addEnterpriseAdminUtility = new AddEnterpriseAdminUtility();
			// Run is called only after the password check returns true. A failed check shows an
			// error and leaves this dialog open.
			if (!VerifyTechSupportPasswordForm.VerifyTechSupportPassword(addEnterpriseAdminUtility.Name, false))
			{
				BMessageBox.ShowError("Incorrect password!");
				return;
			}
			addEnterpriseAdminUtility.Run();
		}

		private void btnTechSupportLogin_Click(object sender, EventArgs e)
		{
			// The flag is reset before the check, so a failed attempt always leaves it false.
			this.CreateTechSupportLogin = false;
			if (!VerifyTechSupportPasswordForm.VerifyTechSupportPassword("Tech Support Login", true))
			{
				BMessageBox.ShowError("Incorrect password!");
				return;
			}
			// The flag is set before Close, so its value is already final when the dialog shuts.
			this.CreateTechSupportLogin = true;
			base.Close();
		}

		private void btnEnterpriseAdmin_Click(object sender, EventArgs e)
		{
			DisplayEnterpriseAdmins displayEnterpriseAdmins = new DisplayEnterpriseAdmins();
			if (!VerifyTechSupportPasswordForm.VerifyTechSupportPassword(displayEnterpriseAdmins.Name, true))
			{
				BMessageBox.ShowError("Incorrect password!");
				return;
			}
			displayEnterpriseAdmins.Run();
		}

		private void btnRemoteAssist_Click(object sender, EventArgs e)
		{
			try
			{
				// If Process.Start throws any exception, the user sees a message box and the
				// exception does not propagate.
				Process.Start("https://www.vendor.example/resources/remote-assistance/");
			}
			catch
			{
				BMessageBox.Show("Could not open web browser", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				return;
			}
		}

		private void btnDone_Click(object sender, EventArgs e)
		{
			base.Close();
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
			this.btnAddEnterpriseAdmin = new BButton();
			this.btnRemoteAssist = new BButton();
			this.btnEnterpriseAdmin = new BButton();
			this.btnDone = new BButton();
			this.btnTechSupportLogin = new BButton();
			base.SuspendLayout();
			this.llHelpVideo.LinkColor = Color.Green;
			this.llHelpVideo.Location = new Point(12, 144);
			// btnAddEnterpriseAdmin
			this.btnAddEnterpriseAdmin.Anchor = AnchorStyles.None;
			this.btnAddEnterpriseAdmin.BackColor = Color.WhiteSmoke;
			this.btnAddEnterpriseAdmin.BackColorOverride = Color.WhiteSmoke;
			this.btnAddEnterpriseAdmin.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.btnAddEnterpriseAdmin.ForeColor = Color.Black;
			this.btnAddEnterpriseAdmin.ForeColorOverride = SystemColors.ControlText;
			this.btnAddEnterpriseAdmin.ImageAlign = ContentAlignment.MiddleLeft;
			this.btnAddEnterpriseAdmin.Location = new Point(20, 70);
			this.btnAddEnterpriseAdmin.Name = "btnAddEnterpriseAdmin";
			this.btnAddEnterpriseAdmin.ReadOnly = false;
			this.btnAddEnterpriseAdmin.Size = new Size(204, 23);
			this.btnAddEnterpriseAdmin.TabIndex = 3;
			this.btnAddEnterpriseAdmin.Text = "Add Enterprise Admin";
			this.btnAddEnterpriseAdmin.UseVisualStyleBackColor = false;
			// btnRemoteAssist
			this.btnRemoteAssist.Anchor = AnchorStyles.None;
			this.btnRemoteAssist.BackColor = Color.WhiteSmoke;
			this.btnRemoteAssist.BackColorOverride = Color.WhiteSmoke;
			this.btnRemoteAssist.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.btnRemoteAssist.ForeColor = Color.Black;
			this.btnRemoteAssist.ForeColorOverride = SystemColors.ControlText;
			this.btnRemoteAssist.ImageAlign = ContentAlignment.MiddleLeft;
			this.btnRemoteAssist.Location = new Point(20, 12);
			this.btnRemoteAssist.Name = "btnRemoteAssist";
			this.btnRemoteAssist.ReadOnly = false;
			this.btnRemoteAssist.Size = new Size(204, 23);
			this.btnRemoteAssist.TabIndex = 0;
			this.btnRemoteAssist.Text = "&Remote Assistance";
			this.btnRemoteAssist.UseVisualStyleBackColor = false;
			// btnEnterpriseAdmin
			this.btnEnterpriseAdmin.Anchor = AnchorStyles.None;
			this.btnEnterpriseAdmin.BackColor = Color.WhiteSmoke;
			this.btnEnterpriseAdmin.BackColorOverride = Color.WhiteSmoke;
			this.btnEnterpriseAdmin.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.btnEnterpriseAdmin.ForeColor = Color.Black;
			this.btnEnterpriseAdmin.ForeColorOverride = SystemColors.ControlText;
			this.btnEnterpriseAdmin.ImageAlign = ContentAlignment.MiddleLeft;
			this.btnEnterpriseAdmin.Location = new Point(20, 41);
			this.btnEnterpriseAdmin.Name = "btnEnterpriseAdmin";
			this.btnEnterpriseAdmin.ReadOnly = false;
			this.btnEnterpriseAdmin.Size = new Size(204, 23);
			this.btnEnterpriseAdmin.TabIndex = 1;
			this.btnEnterpriseAdmin.Text = "Enterprise Admin List";
			this.btnEnterpriseAdmin.UseVisualStyleBackColor = false;
			// btnDone
			this.btnDone.Anchor = AnchorStyles.Right;
			this.btnDone.BackColor = Color.WhiteSmoke;
			this.btnDone.BackColorOverride = Color.WhiteSmoke;
			this.btnDone.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.btnDone.ForeColor = Color.Black;
			this.btnDone.ForeColorOverride = SystemColors.ControlText;
			this.btnDone.ImageAlign = ContentAlignment.MiddleLeft;
			this.btnDone.Location = new Point(149, 134);
			this.btnDone.Name = "btnDone";
			this.btnDone.ReadOnly = false;
			this.btnDone.Size = new Size(75, 23);
			this.btnDone.TabIndex = 2;
			this.btnDone.Text = "&Done";
			this.btnDone.UseVisualStyleBackColor = false;
			// btnTechSupportLogin
			this.btnTechSupportLogin.Anchor = AnchorStyles.None;
			this.btnTechSupportLogin.BackColor = Color.WhiteSmoke;
			this.btnTechSupportLogin.BackColorOverride = Color.WhiteSmoke;
			this.btnTechSupportLogin.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.btnTechSupportLogin.ForeColor = Color.Black;
			this.btnTechSupportLogin.ForeColorOverride = SystemColors.ControlText;
			this.btnTechSupportLogin.ImageAlign = ContentAlignment.MiddleLeft;
			this.btnTechSupportLogin.Location = new Point(20, 99);
			this.btnTechSupportLogin.Name = "btnTechSupportLogin";
			this.btnTechSupportLogin.ReadOnly = false;
			this.btnTechSupportLogin.Size = new Size(204, 23);
			this.btnTechSupportLogin.TabIndex = 6;
			this.btnTechSupportLogin.Text = "Tech Support Login";
			this.btnTechSupportLogin.UseVisualStyleBackColor = false;
			// LoginHelpForm
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(236, 169);
			base.Controls.Add(this.btnTechSupportLogin);
			base.Controls.Add(this.btnAddEnterpriseAdmin);
			base.Controls.Add(this.btnRemoteAssist);
			base.Controls.Add(this.btnEnterpriseAdmin);
			base.Controls.Add(this.btnDone);
			base.Name = "LoginHelpForm";
			this.Text = "Help";
			base.Controls.SetChildIndex(this.btnDone, 0);
			base.Controls.SetChildIndex(this.btnEnterpriseAdmin, 0);
			base.Controls.SetChildIndex(this.btnRemoteAssist, 0);
			base.Controls.SetChildIndex(this.llHelpVideo, 0);
			base.Controls.SetChildIndex(this.btnAddEnterpriseAdmin, 0);
			base.Controls.SetChildIndex(this.btnTechSupportLogin, 0);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
