/*
 * Shows a modal Yes/No warning that other users may still be logged into the system, with a link
 * that opens a list of logged-in users. ShowWarning builds the form, launches it through
 * MiscTools.LaunchFormModal and returns the DialogResult left on the form, disposing the form when
 * the using block ends. One WhosLoggedIn dialog is created with the form, shown on every permitted
 * link click, and released in Dispose.
 */
using System.Windows.Forms;

using LanbeLia.Security;

using MelveTor.Security;

using LanbeLia.Tools;
using System;

namespace LanbeLia.Dialog.Common
{
    public class AllUsersLoggedOutWarning : Dialog.Base.BRALANORForm
    {
        #region Member Variables
        //*========================================================================================
        //*   Members
        //*========================================================================================
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Created once per warning form and reused across link clicks, so repeated clicks show the
        /// same dialog instance; Dispose releases it.
        /// </summary>
        LanbeLia.Dialog.Internal.WhosLoggedIn wli = new Dialog.Internal.WhosLoggedIn();

        private Controls.Common.BLinkLabel llViewUsers;
        private Controls.Common.BLabel bLabel3;
        private Controls.Common.BLabel bLabel2;
        private Controls.Common.BLabel bLabel1;
        private Controls.BevelLine bevelLine1;
        private Controls.YesNoCancel yesNoCancel1;
        //*----------------------------------------------------------------------------------------
        #endregion

        #region Constructor
        //*========================================================================================
        //*   Constructor
        //*========================================================================================
        public AllUsersLoggedOutWarning()
        {
            InitializeComponent();

            // The link handler is attached here rather than in InitializeComponent, so the
            // designer code holds no reference to it.
            llViewUsers.Click += new EventHandler(llViewUsers_Click);
        }
        //*----------------------------------------------------------------------------------------
        #endregion

        #region Static Method
        //*========================================================================================
        /// <summary>
        /// Shows the warning.
        /// </summary>
        /// <returns></returns>
        public static DialogResult ShowWarning()
        {
            using(AllUsersLoggedOutWarning wn = new AllUsersLoggedOutWarning())
            {
                MiscTools.LaunchFormModal(wn);
                // Lets pending window messages run after the form closes and before the caller
                // carries on.
                Application.DoEvents();
                // The result is read inside the using block, before the form is disposed.
                return wn.DialogResult;
            }
        }
        //*----------------------------------------------------------------------------------------
        #endregion

        #region Base Override Methods
        //*========================================================================================
        //*   Base Override Methods
        //*========================================================================================
        protected override void Dispose(bool disposing)
        {
            // wli is released whether or not disposing is true; the IsDisposed and Disposing
            // checks plus setting it to null keep a second Dispose call from disposing it again.
            if (wli != null && !wli.IsDisposed && !wli.Disposing)
            {
                wli.Dispose();
                wli = null;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        //*----------------------------------------------------------------------------------------
        #endregion

        #region Events
        //*========================================================================================
        //*   Events
        //*========================================================================================
        void llViewUsers_Click(object sender, EventArgs e)
        {
            // The who's-logged-in dialog opens only when HasAccess returns true for the
            // WhosLoggedIn setup category; the link control and MessageType.BalloonTip are passed
            // along with that category.
            if(SecurityManager.HasAccess(MelveTor.Security.User.SecurityCategories.ProgramSetup.WhosLoggedIn, true, llViewUsers, MessageType.BalloonTip))
                wli.ShowDialog();

            // Processes pending messages once the dialog closes or access is refused, before the
            // warning resumes.
            Application.DoEvents();
        }
        //*----------------------------------------------------------------------------------------
        #endregion

        #region Control Events
        //*========================================================================================
        //*   Control Events
        //*========================================================================================
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.llViewUsers = new LanbeLia.Controls.Common.BLinkLabel();
            this.bLabel3 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.yesNoCancel1 = new LanbeLia.Controls.YesNoCancel();
            this.SuspendLayout();
            // 
            // llViewUsers
            // 
            this.llViewUsers.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.llViewUsers.AutoSize = true;
            this.llViewUsers.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.llViewUsers.ForeColor = System.Drawing.Color.Blue;
            this.llViewUsers.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.llViewUsers.LinkColor = System.Drawing.Color.Blue;
            this.llViewUsers.Location = new System.Drawing.Point(12, 66);
            this.llViewUsers.Name = "llViewUsers";
            this.llViewUsers.Size = new System.Drawing.Size(237, 13);
            this.llViewUsers.TabIndex = 26;
            this.llViewUsers.TabStop = true;
            this.llViewUsers.Text = "Click here to view all currently logged in users...";
            // 
            // bLabel3
            // 
            this.bLabel3.AssociatedControl = null;
            this.bLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel3.Location = new System.Drawing.Point(13, 85);
            this.bLabel3.Name = "bLabel3";
            this.bLabel3.ReadOnly = false;
            this.bLabel3.RequiredField = false;
            this.bLabel3.Size = new System.Drawing.Size(296, 18);
            this.bLabel3.TabIndex = 25;
            this.bLabel3.Text = "Would you like to continue?";
            // 
            // bLabel2
            // 
            this.bLabel2.AssociatedControl = null;
            this.bLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel2.Location = new System.Drawing.Point(74, 15);
            this.bLabel2.Name = "bLabel2";
            this.bLabel2.ReadOnly = false;
            this.bLabel2.RequiredField = false;
            this.bLabel2.Size = new System.Drawing.Size(296, 43);
            this.bLabel2.TabIndex = 24;
            this.bLabel2.Text = "There may currently be other users logged into the system.   Before continuing wi" +
                "th your current action it is highly recommended that all other users log out of " +
                "the system.";
            // 
            // bLabel1
            // 
            this.bLabel1.AssociatedControl = null;
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.Color.Red;
            this.bLabel1.Location = new System.Drawing.Point(12, 15);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.OverrideCustomBackColorWithDefault = false;
            this.bLabel1.OverrideCustomColorWithDefault = true;
            this.bLabel1.ReadOnly = false;
            this.bLabel1.RequiredField = false;
            this.bLabel1.Size = new System.Drawing.Size(57, 13);
            this.bLabel1.TabIndex = 23;
            this.bLabel1.Text = "Warning:";
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 105);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(358, 2);
            this.bevelLine1.TabIndex = 22;
            this.bevelLine1.TabStop = false;
            // 
            // yesNoCancel1
            // 
            this.yesNoCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
            this.yesNoCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
            this.yesNoCancel1.Location = new System.Drawing.Point(116, 115);
            this.yesNoCancel1.MaximumSize = new System.Drawing.Size(0, 23);
            this.yesNoCancel1.MinimumSize = new System.Drawing.Size(254, 23);
            this.yesNoCancel1.Name = "yesNoCancel1";
            this.yesNoCancel1.ShowCancel = false;
            this.yesNoCancel1.ShowNo = true;
            this.yesNoCancel1.ShowYes = true;
            this.yesNoCancel1.Size = new System.Drawing.Size(254, 23);
            this.yesNoCancel1.TabIndex = 27;
            // 
            // AllUsersLoggedOutWarning
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(382, 150);
            this.Controls.Add(this.yesNoCancel1);
            this.Controls.Add(this.llViewUsers);
            this.Controls.Add(this.bLabel3);
            this.Controls.Add(this.bLabel1);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.bLabel2);
            this.Name = "AllUsersLoggedOutWarning";
            this.Text = "All Other Users Must Be Logged Out";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        //*----------------------------------------------------------------------------------------
        #endregion
    }
}
