/*
 * Windows Forms dialog that adds a row to the Users table with its enterpriseAdmin column set to
 * 1. Clicking Add User calls AddUser, which normalises the password boxes and runs ValidateFields;
 * validation failures appear as a balloon tip on the offending box. If validation passes, AddUser
 * checks the name against the database and inserts the user with a hashed password. When both
 * password settings are enabled, caps-lock warning handlers are attached and the password boxes
 * keep the case the user typed.
 */
using System.Windows.Forms;

using LanbeLia.UserInterface;

namespace LanbeLia.Dialog.Internal
{
	public class AddEnterpriseAdminForm : LanbeLia.Dialog.Base.BRALANORForm
	{
		#region - Constructor(s) -

		/// <summary>
		/// The designer sets every text box to Upper casing. Only when both settings are true does
		/// this switch the password boxes to Normal and attach the caps-lock handlers.
		/// </summary>
		public AddEnterpriseAdminForm()
		{
			InitializeComponent();

			if (Settings.ApplicationGlobal.AdministrationSettings.UsePasswordRequirements &&
				Settings.ApplicationGlobal.AdministrationSettings.UseCaseSensitivePasswords)
			{
				this.tbConfirmPassword.CharacterCasing = CharacterCasing.Normal;
				this.tbPassword.CharacterCasing = CharacterCasing.Normal;

				this.tbConfirmPassword.IgnoreForceCaps = true;
				this.tbPassword.IgnoreForceCaps = true;

				this.EditModeChanged += ChangeUserPassword_EditModeChanged;

				this.tbPassword.KeyDown += this.Password_KeyDown;
				this.tbConfirmPassword.KeyDown += this.Password_KeyDown;
			}
			else
			{
				this.tbConfirmPassword.CharacterCasing = CharacterCasing.Upper;
				this.tbPassword.CharacterCasing = CharacterCasing.Upper;
			}
		}

		#endregion
		#region - Private Methods -

		/// <summary>
		/// Checks run in a fixed order and only the first failure is reported. The password policy
		/// is consulted only after both entries match.
		/// </summary>
		private bool ValidateFields()
		{
			Control control = null;
			var message = "";
			if (string.IsNullOrEmpty(this.tbUserName.Text))
			{
				control = this.tbUserName;
				message = "You must enter a valid user name";
			}
			else if (string.IsNullOrEmpty(this.tbPassword.Text))
			{
				control = this.tbPassword;
				message = "You must enter a password";
			}
			else if (this.tbPassword.Text != this.tbConfirmPassword.Text)
			{
				control = this.tbPassword;
				message = "The passwords you entered do not match, please enter passwords again.";

				// A mismatch clears both boxes, so the user must type both passwords again.
				this.tbPassword.Text = string.Empty;
				this.tbConfirmPassword.Text = string.Empty;
			}
			else
			{
				var ec = MelveTor.Security.User.User.VerifyValidPassword(this.tbPassword.Text,
					Settings.ApplicationGlobal.AdministrationSettings);
				if (!ec.Success)
				{
					control = this.tbPassword;
					message = ec.GetCombinedErrorString();
				}
			}
			// A tip and false are returned only when both a control and a message were set.
			if (control != null && !string.IsNullOrEmpty(message))
			{
				ShowBalloonTip(control, message);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Reuses the shared tip from GetBallonTip and reformats it on each call. It does nothing
		/// for a null control or an empty message.
		/// </summary>
		private void ShowBalloonTip(Control control, string tipMessage, string tipTitle = "Error")
		{
			if (control != null && !string.IsNullOrEmpty(tipMessage))
			{
				var tip = BalloonTip.GetBallonTip();
				tip.Format(control, BalloonTipType.MessageBalloon, tipTitle, tipMessage, BalloonAlignment.TopMiddle, BalloonTipIcon.Error);
				tip.Show();
			}
		}

		#endregion
		#region - Private Methods -

		private void AddUser()
		{
			// Uses the inverse of the constructor's condition, so in case-insensitive mode the
			// text is uppercased before it is hashed. For example, "abc " becomes "ABC " and then
			// "ABC".
			if (!Settings.ApplicationGlobal.AdministrationSettings.UsePasswordRequirements ||
			    !Settings.ApplicationGlobal.AdministrationSettings.UseCaseSensitivePasswords)
			{
				this.tbPassword.Text = this.tbPassword.Text.ToUpper();
				this.tbConfirmPassword.Text = this.tbConfirmPassword.Text.ToUpper();
			}

			// Trimming happens before validation, so a whitespace-only password becomes empty and
			// fails the required-password check.
			this.tbPassword.Text = this.tbPassword.Text.Trim();
			this.tbConfirmPassword.Text = this.tbConfirmPassword.Text.Trim();

			if (!ValidateFields())
				return;

			using (var con = new Data.SqlClient.LorreviaConnection(Settings.ApplicationGlobal.DatabaseSettings.AdminConnectionInformation.ConnectionString))
			{
				con.Open();

				try
				{
					// The name counts as taken only when exactly one row matches.
					var doesNameExist = MelveTor.Tools.DataTools.GetRecordCount(con, null, "Users", con.Provider.DelimitEqual("Users", "userName", this.tbUserName.Text)) == 1;
					if (doesNameExist)
					{
						ShowBalloonTip(this.tbUserName, "This user already exists in the database");
						return;
					}

					// The password is stored as a hash.

					var insUser = string.Format("INSERT INTO Users ( {0} ) VALUES( {1} )",
						con.Provider.DelimitColumns(true, "Users", "userName, password, enterpriseAdmin"),
						con.Provider.DelimitValues(this.tbUserName.Text, MelveTor.Security.User.User.HashPassword(this.tbPassword.Text), 1));
					// The same connection serves the existence check and this insert.
					MelveTor.Tools.DataTools.ExecuteNonQuery(con, null, insUser);

					BMessageBox.Show("User added successfully", "Success", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

					// The dialog closes only after a successful insert. On an exception it stays
					// open and the tip is anchored to the Add User button.
					Close();
				}
				catch (System.Exception ex)
				{
					ShowBalloonTip(this.btnAddUser, "An error was encounterd while inserting the specified user.  Exception: " + ex.Message);
				}
			}
		}

		#endregion

		#region - Events -

		/// <summary>
		/// Reacts only to the Caps Lock key. It warns on the focused control when caps lock turns
		/// on and hides the shared tip when it turns off.
		/// </summary>
		private void Password_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Capital)
			{
				if (KeyPressManager.IsCapsLockKeyOn())
				{
					var param = new BalloonTipParams(ControlManager.GetFocusedControl(), "CAPS LOCK ON", "You currently have the caps-lock key on.");
					BalloonTip.Show(param);
				}
				else
				{
					var balloonTip = BalloonTip.GetBallonTip();
					balloonTip.Hide();
				}
			}
		}

		/// <summary>
		/// On entering edit mode it warns if caps lock is already on. On leaving edit mode it
		/// always hides the shared tip.
		/// </summary>
		private void ChangeUserPassword_EditModeChanged(bool editMode)
		{
			if (editMode)
			{
				if (KeyPressManager.IsCapsLockKeyOn())
				{
					var param = new BalloonTipParams(ControlManager.GetFocusedControl(), "CAPS LOCK ON", "You currently have the caps-lock key on.");
					BalloonTip.Show(param);
				}
			}
			else
			{
				var balloonTip = BalloonTip.GetBallonTip();
				balloonTip.Hide();
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void btnAddUser_Click(object sender, System.EventArgs e)
		{
			AddUser();
		}

		#endregion

		#region - Gui -

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Disposes the designer container before base disposal.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.tbPassword = new LanbeLia.Controls.Common.BTextBox();
			this.tbConfirmPassword = new LanbeLia.Controls.Common.BTextBox();
			this.lPassword = new LanbeLia.Controls.Common.BLabel();
			this.lConfirmPassword = new LanbeLia.Controls.Common.BLabel();
			this.bevelLine1 = new LanbeLia.Controls.BevelLine();
			this.btnCancel = new LanbeLia.Controls.Common.BButton();
			this.btnAddUser = new LanbeLia.Controls.Common.BButton();
			this.bFlowLayoutPanel1 = new LanbeLia.Controls.Common.BFlowLayoutPanel();
			this.bTableLayoutPanel1 = new LanbeLia.Controls.Common.BTableLayoutPanel();
			this.lUserName = new LanbeLia.Controls.Common.BLabel();
			this.tbUserName = new LanbeLia.Controls.Common.BTextBox();
			this.bFlowLayoutPanel1.SuspendLayout();
			this.bTableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// llHelpVideo
			// 
			this.llHelpVideo.LinkColor = System.Drawing.Color.Green;
			this.llHelpVideo.Location = new System.Drawing.Point(12, 218);
			// 
			// tbPassword
			// 
			this.tbPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.tbPassword.BackColor = System.Drawing.SystemColors.Window;
			this.tbPassword.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbPassword.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.tbPassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbPassword.ForeColor = System.Drawing.Color.Maroon;
			this.tbPassword.Location = new System.Drawing.Point(106, 30);
			this.tbPassword.MaxLength = 50;
			this.tbPassword.Name = "tbPassword";
			this.tbPassword.PasswordChar = '•';
			this.tbPassword.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tbPassword.Size = new System.Drawing.Size(227, 21);
			this.tbPassword.TabIndex = 5;
			// 
			// tbConfirmPassword
			// 
			this.tbConfirmPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.tbConfirmPassword.BackColor = System.Drawing.SystemColors.Window;
			this.tbConfirmPassword.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbConfirmPassword.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.tbConfirmPassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbConfirmPassword.ForeColor = System.Drawing.Color.Maroon;
			this.tbConfirmPassword.Location = new System.Drawing.Point(106, 57);
			this.tbConfirmPassword.MaxLength = 50;
			this.tbConfirmPassword.Name = "tbConfirmPassword";
			this.tbConfirmPassword.PasswordChar = '•';
			this.tbConfirmPassword.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tbConfirmPassword.Size = new System.Drawing.Size(227, 21);
			this.tbConfirmPassword.TabIndex = 7;
			// 
			// lPassword
			// 
			this.lPassword.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.lPassword.AutoSize = true;
			this.lPassword.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.lPassword.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lPassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lPassword.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lPassword.Location = new System.Drawing.Point(43, 34);
			this.lPassword.Name = "lPassword";
			this.lPassword.Size = new System.Drawing.Size(57, 13);
			this.lPassword.TabIndex = 4;
			this.lPassword.Text = "Password:";
			// 
			// lConfirmPassword
			// 
			this.lConfirmPassword.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.lConfirmPassword.AutoSize = true;
			this.lConfirmPassword.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.lConfirmPassword.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lConfirmPassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lConfirmPassword.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lConfirmPassword.Location = new System.Drawing.Point(3, 61);
			this.lConfirmPassword.Name = "lConfirmPassword";
			this.lConfirmPassword.Size = new System.Drawing.Size(97, 13);
			this.lConfirmPassword.TabIndex = 6;
			this.lConfirmPassword.Text = "Confirm Password:";
			// 
			// bevelLine1
			// 
			this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.bevelLine1.Angle = 90;
			this.bevelLine1.Location = new System.Drawing.Point(12, 97);
			this.bevelLine1.Name = "bevelLine1";
			this.bevelLine1.Size = new System.Drawing.Size(332, 2);
			this.bevelLine1.TabIndex = 7;
			this.bevelLine1.TabStop = false;
			// 
			// btnCancel
			// 
			this.btnCancel.AutoSize = true;
			this.btnCancel.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnCancel.BackColorOverride = System.Drawing.Color.WhiteSmoke;
			this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCancel.ForeColor = System.Drawing.Color.Black;
			this.btnCancel.ForeColorOverride = System.Drawing.SystemColors.ControlText;
			this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnCancel.Location = new System.Drawing.Point(126, 3);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.btnCancel.ReadOnly = false;
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = false;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnAddUser
			// 
			this.btnAddUser.AutoSize = true;
			this.btnAddUser.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnAddUser.BackColorOverride = System.Drawing.Color.WhiteSmoke;
			this.btnAddUser.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnAddUser.ForeColor = System.Drawing.Color.Black;
			this.btnAddUser.ForeColorOverride = System.Drawing.SystemColors.ControlText;
			this.btnAddUser.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnAddUser.Location = new System.Drawing.Point(6, 3);
			this.btnAddUser.Name = "btnAddUser";
			this.btnAddUser.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.btnAddUser.ReadOnly = false;
			this.btnAddUser.Size = new System.Drawing.Size(114, 23);
			this.btnAddUser.TabIndex = 2;
			this.btnAddUser.Text = "&Add User";
			this.btnAddUser.UseVisualStyleBackColor = false;
			this.btnAddUser.Click += new System.EventHandler(this.btnAddUser_Click);
			// 
			// bFlowLayoutPanel1
			// 
			this.bFlowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.bFlowLayoutPanel1.AutoSize = true;
			this.bFlowLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bFlowLayoutPanel1.Controls.Add(this.btnCancel);
			this.bFlowLayoutPanel1.Controls.Add(this.btnAddUser);
			this.bFlowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
			this.bFlowLayoutPanel1.Location = new System.Drawing.Point(140, 104);
			this.bFlowLayoutPanel1.Name = "bFlowLayoutPanel1";
			this.bFlowLayoutPanel1.Size = new System.Drawing.Size(204, 29);
			this.bFlowLayoutPanel1.TabIndex = 1;
			// 
			// bTableLayoutPanel1
			// 
			this.bTableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
			this.bTableLayoutPanel1.AutoSize = true;
			this.bTableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bTableLayoutPanel1.ColumnCount = 2;
			this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.bTableLayoutPanel1.Controls.Add(this.lUserName, 0, 1);
			this.bTableLayoutPanel1.Controls.Add(this.lPassword, 0, 2);
			this.bTableLayoutPanel1.Controls.Add(this.tbPassword, 1, 2);
			this.bTableLayoutPanel1.Controls.Add(this.lConfirmPassword, 0, 3);
			this.bTableLayoutPanel1.Controls.Add(this.tbConfirmPassword, 1, 3);
			this.bTableLayoutPanel1.Controls.Add(this.tbUserName, 1, 1);
			this.bTableLayoutPanel1.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
			this.bTableLayoutPanel1.Location = new System.Drawing.Point(12, 12);
			this.bTableLayoutPanel1.Name = "bTableLayoutPanel1";
			this.bTableLayoutPanel1.RowCount = 4;
			this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.bTableLayoutPanel1.Size = new System.Drawing.Size(336, 81);
			this.bTableLayoutPanel1.TabIndex = 0;
			// 
			// lUserName
			// 
			this.lUserName.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.lUserName.AutoSize = true;
			this.lUserName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.lUserName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lUserName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lUserName.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lUserName.Location = new System.Drawing.Point(37, 7);
			this.lUserName.Name = "lUserName";
			this.lUserName.Size = new System.Drawing.Size(63, 13);
			this.lUserName.TabIndex = 2;
			this.lUserName.Text = "User Name:";
			// 
			// tbUserName
			// 
			this.tbUserName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.tbUserName.BackColor = System.Drawing.SystemColors.Window;
			this.tbUserName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.tbUserName.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.tbUserName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbUserName.ForeColor = System.Drawing.Color.Maroon;
			this.tbUserName.Location = new System.Drawing.Point(106, 3);
			this.tbUserName.MaxLength = 30;
			this.tbUserName.Name = "tbUserName";
			this.tbUserName.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tbUserName.Size = new System.Drawing.Size(227, 21);
			this.tbUserName.TabIndex = 3;
			// 
			// AddEnterpriseAdminForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(356, 141);
			this.ControlBox = false;
			this.Controls.Add(this.bTableLayoutPanel1);
			this.Controls.Add(this.bFlowLayoutPanel1);
			this.Controls.Add(this.bevelLine1);
			this.Name = "AddEnterpriseAdminForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Add Enterprise Administrator";
			this.Controls.SetChildIndex(this.bevelLine1, 0);
			this.Controls.SetChildIndex(this.bFlowLayoutPanel1, 0);
			this.Controls.SetChildIndex(this.bTableLayoutPanel1, 0);
			this.Controls.SetChildIndex(this.llHelpVideo, 0);
			this.bFlowLayoutPanel1.ResumeLayout(false);
			this.bFlowLayoutPanel1.PerformLayout();
			this.bTableLayoutPanel1.ResumeLayout(false);
			this.bTableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private LanbeLia.Controls.Common.BTextBox tbPassword;
		private LanbeLia.Controls.Common.BTextBox tbConfirmPassword;
		private LanbeLia.Controls.Common.BLabel lPassword;
		private LanbeLia.Controls.Common.BLabel lConfirmPassword;
		private LanbeLia.Controls.BevelLine bevelLine1;
		private LanbeLia.Controls.Common.BButton btnCancel;
		private LanbeLia.Controls.Common.BButton btnAddUser;
		private LanbeLia.Controls.Common.BFlowLayoutPanel bFlowLayoutPanel1;
		private LanbeLia.Controls.Common.BTableLayoutPanel bTableLayoutPanel1;
		private LanbeLia.Controls.Common.BLabel lUserName;
		private LanbeLia.Controls.Common.BTextBox tbUserName;

		#endregion
	}
}
