/*
 * Shows the users that the program multicaster reports, grouped by application name, and lets the
 * operator message them or remotely shut one of them down. The constructor subscribes to the
 * multicaster's UserFound and UserLeft events, but only when the multicaster is running; otherwise
 * it shows an error panel and disables the toolbar. Load asks the multicaster for the user list,
 * and each reply comes back through UserFound into AddUserToList, which moves the call to the UI
 * thread if needed. Each list item's Tag holds its BRALANORUserInformation, and the toolbar
 * handlers read it from the single selected item. Dispose removes both event subscriptions.
 */
using System;
using System.Windows.Forms;
using MelveTor.Security;
using LanbeLia.Net;
using LanbeLia.Security;
using LanbeLia.UserInterface;
using LanbeLia.Settings;
using MelveTor;
using System.ComponentModel;

using LanbeLia.Dialog.Base;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;

namespace LanbeLia.Dialog.Internal
{
    public class WhosLoggedIn : BRALANORForm
    {
        private System.ComponentModel.IContainer components;


        /// <summary>
        /// Both AddUserToList and RemoveUserFromList use this signature, so either can queue itself
        /// through BeginInvoke when the multicaster raises its events off the UI thread.
        /// </summary>
        public delegate void AddUserToListEvent(BRALANORUserInformation userInformation);

        private System.Windows.Forms.ListView lvUsers;
        private LanbeLia.Controls.OkCancel okCancel1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;

        private System.Windows.Forms.ColumnHeader columnHeader5;

        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private LanbeLia.Controls.Common.BToolStripDropDownButton toolStripDropDownButton1;

        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbRefresh;
        private System.Windows.Forms.ToolStripMenuItem sendToAllUsersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendToSelectedUserToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendToSelectedUserToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem sendToAllUsersInSpecificProgramToolStripMenuItem;
        private LanbeLia.Controls.BevelLine bevelLine1;
		/// <summary>
		/// Has the same bounds as lvUsers, so once brought to front it covers the list when the
		/// multicaster is not running.
		/// </summary>
		private LanbeLia.Controls.Common.BPanel panelMultiCastError;
		private LanbeLia.Controls.Common.BLabel label1;
        /// <summary>
        /// Hidden and disabled by the designer; OnKeyDown reveals it, and its Checked state is
        /// copied into every BroadCastMessage this form opens.
        /// </summary>
        private LanbeLia.Controls.Common.BCheckBox cbColorPush;

        /// <summary>
        /// Write-only; it lets a caller hide the whole toolbar, including the message and shutdown
        /// actions.
        /// </summary>
        public bool ShowToolstrip
        {
            set
            {
                toolStrip1.Visible = value;
            }
        }

        /// <summary>
        /// Holds the application names of groups created by AddUserToList, and is checked before a
        /// new group is created; tsbRefresh_Click clears it together with lvUsers.Groups.
        /// </summary>
        private System.Collections.Generic.List<string> groups = new System.Collections.Generic.List<string>();

        public WhosLoggedIn()
        {
            InitializeComponent();

            // Rows come only from multicaster callbacks, so the list starts empty.
            lvUsers.Items.Clear();

            // Each item's font is replaced with the default font and then scaled by the global GUI
            // factor; the scaling works on the font already replaced.
            foreach (ToolStripItem tsi in toolStrip1.Items)
            {
                tsi.Font = LanbeLia.UserInterface.ControlTools.GetBralanorDefaultFont(tsi.Font);
                tsi.Font = LanbeLia.UserInterface.ControlTools.ScaleFont(tsi.Font, LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.GuiScaleFactor);
            }

			// Returns before any subscription, so no UserFound or UserLeft callbacks ever reach
			// this form while the multicaster is down.
			if (! ApplicationGlobal.ProgramMultiCaster.Running)
			{
				panelMultiCastError.Visible=true;
				panelMultiCastError.BringToFront();

				toolStrip1.Enabled=false;
				return;
			}
			
			// Removing the handler first is a no-op when it is not attached, and keeps this form
			// subscribed at most once to each event.
			ApplicationGlobal.ProgramMultiCaster.UserFound -= ProgramMultiCaster_UserFound;
            ApplicationGlobal.ProgramMultiCaster.UserFound += ProgramMultiCaster_UserFound;

            ApplicationGlobal.ProgramMultiCaster.UserLeft -= ProgramMultiCaster_UserLeft;
            ApplicationGlobal.ProgramMultiCaster.UserLeft += ProgramMultiCaster_UserLeft;
        }

        /// <summary>
        /// Finds the row whose user matches on seven fields: user name, IP address, database
        /// server, current database and machine name compared case-insensitively, plus exact
        /// application type and process ID. Only the first match is removed.
        /// </summary>
        private void RemoveUserFromList(BRALANORUserInformation userInformation)
        {
            if (this.InvokeRequired)
            {
                // BeginInvoke only queues the call on the UI thread and returns at once, so the
                // multicaster's thread does not wait for the list to update.
                this.BeginInvoke(new AddUserToListEvent(RemoveUserFromList), new object[] { userInformation });
                return;
            }

            foreach (ListViewItem item in lvUsers.Items)
            {
                // Every row is created by AddUserToList with its Tag set, so this cast holds for
                // every item.
                BRALANORUserInformation foundUser = (BRALANORUserInformation)item.Tag;

                if (foundUser.UserName.Equals(userInformation.UserName, StringComparison.InvariantCultureIgnoreCase) &&
                    foundUser.IpAddress.Equals(userInformation.IpAddress, StringComparison.InvariantCultureIgnoreCase) &&
                    foundUser.ApplicationType == userInformation.ApplicationType &&
                    foundUser.DatabaseServer.Equals(userInformation.DatabaseServer, StringComparison.InvariantCultureIgnoreCase) &&
                    foundUser.CurrentDatabase.Equals(userInformation.CurrentDatabase, StringComparison.InvariantCultureIgnoreCase) &&
                    foundUser.ProcessID == userInformation.ProcessID &&
                    foundUser.MachineName.Equals(userInformation.MachineName, StringComparison.InvariantCultureIgnoreCase))
                {
                    lvUsers.Items.Remove(item);
                    // Returning right after Remove also stops the foreach from continuing over a
                    // collection that has just changed.
                    return;
                }
            }
        }

        /// <summary>
        /// Ignores a user already listed under the same seven-field identity that
        /// RemoveUserFromList uses, so repeated replies to RequestUserList do not duplicate rows.
        /// The same user name from another process ID, for example, still gets its own row.
        /// </summary>
        private void AddUserToList(BRALANORUserInformation userInformation)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new AddUserToListEvent(AddUserToList), new object[] { userInformation });
                return;
            }

            foreach (ListViewItem item in lvUsers.Items)
            {
                BRALANORUserInformation foundUser = (BRALANORUserInformation)item.Tag;

                if (foundUser.UserName.Equals(userInformation.UserName, StringComparison.InvariantCultureIgnoreCase) &&
                    foundUser.IpAddress.Equals(userInformation.IpAddress, StringComparison.InvariantCultureIgnoreCase) &&
                    foundUser.ApplicationType == userInformation.ApplicationType &&
                    foundUser.DatabaseServer.Equals(userInformation.DatabaseServer, StringComparison.InvariantCultureIgnoreCase) &&
                    foundUser.CurrentDatabase.Equals(userInformation.CurrentDatabase, StringComparison.InvariantCultureIgnoreCase) &&
                    foundUser.ProcessID == userInformation.ProcessID &&
                    foundUser.MachineName.Equals(userInformation.MachineName, StringComparison.InvariantCultureIgnoreCase))
                {
                    return;
                }
            }

            ListViewItem addMe = new ListViewItem(userInformation.UserName);

            // The designer maps index 0 to the non-admin icon and index 1 to the admin icon.
            addMe.ImageIndex = 0;
            if (userInformation.IsAdministrator)
            {
                addMe.ImageIndex = 1;
            }

            // The sub-items are added in the column order after Username: Server, Database, Logged
            // in at, Machine Name, IP Address.
            addMe.SubItems.Add(userInformation.DatabaseServer);
            addMe.SubItems.Add(userInformation.CurrentDatabase);
            addMe.SubItems.Add(userInformation.LoginDateTime);
            addMe.SubItems.Add(userInformation.MachineName);
            addMe.SubItems.Add(userInformation.IpAddress);
            addMe.Tag = userInformation;

            // A group is looked up by its Name. The item joins the list before it is assigned to
            // the group.
            if (groups.Contains(userInformation.ApplicationName))
            {
                foreach (ListViewGroup group in lvUsers.Groups)
                {
                    if (group.Name == userInformation.ApplicationName)
                    {
                        lvUsers.Items.Add(addMe);
                        addMe.Group = group;
                        break;
                    }
                }
            }
            else
            {
                // Header and Name are both the application name; the tracking list stores the
                // trimmed name.
                ListViewGroup group = new ListViewGroup(userInformation.ApplicationName);
                group.Name = userInformation.ApplicationName;
                lvUsers.Groups.Add(group);
                groups.Add(userInformation.ApplicationName.Trim());
                lvUsers.Items.Add(addMe);
                addMe.Group = group;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // Ctrl+Shift+Alt+P toggles the color push checkbox. Visible and Enabled start false
            // together, so they stay in step on every toggle.
            if (e.KeyCode == Keys.P &&
                e.Modifiers == (Keys.Shift | Keys.Control | Keys.Alt))
            {
                cbColorPush.Visible = !cbColorPush.Visible;
                cbColorPush.Enabled = !cbColorPush.Enabled;

                // Hiding the box also unchecks it, so a hidden box cannot leave color push on for
                // later messages.
                if (!cbColorPush.Visible)
                {
                    cbColorPush.Checked = false;
                }
            }
        }
        
        private void ProgramMultiCaster_UserLeft(BRALANORUserInformation userInformation)
        {
            RemoveUserFromList(userInformation);
        }

        private void ProgramMultiCaster_UserFound(BRALANORUserInformation userInformation)
        {
            AddUserToList(userInformation);
        }

        private void okCancel1_OkClicked(object sender, EventArgs e)
        {
            Close();
        }

        private void WhosLoggedIn_Load(object sender, EventArgs e)
        {
            // Only sends the request; rows appear later as UserFound events arrive.
            ApplicationGlobal.ProgramMultiCaster.RequestUserList();
        }

        private void sendToAllUsersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A broadcast to all users passes the Accounting type with an empty target user and an
            // empty application name; the dialog is modal and is disposed when it closes.
            using (BroadCastMessage bc = new BroadCastMessage(BroadcastMessageType.AllUsers, string.Empty,
                ApplicationType.Accounting, string.Empty))
            {
                bc.isColorPush = cbColorPush.Checked;
                bc.ShowDialog();
            }
        }

        private void tsbRefresh_Click(object sender, EventArgs e)
        {
            // Groups, the name list and the items are all cleared before the new request, so the
            // list is rebuilt only from fresh replies; this also removes the designer's
            // "Application" group.
            lvUsers.Groups.Clear();
            groups.Clear();
            lvUsers.Items.Clear();
            ApplicationGlobal.ProgramMultiCaster.RequestUserList();
        }

        /// <summary>
        /// Remote shutdown runs only after four checks in order: exactly one row selected, admin
        /// access, access rights to the target's program, and confirmation. Each failed check
        /// returns without shutting anything down.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            if (lvUsers.SelectedItems.Count != 1)
            {
                BMessageBox.Show("You must have a user selected from the list below.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            BRALANORUserInformation userInformation = (BRALANORUserInformation)lvUsers.SelectedItems[0].Tag;

            // The call is passed the refusal message and returns a bool; on false this handler
            // simply returns.
            if (! LanbeLia.Security.SecurityManager.CheckAdminAccess("You must be an Administrator to kick users out of the system."))
            {
                return;
            }

            // A user who is not an enterprise administrator also needs EntirelyUseable access to
            // the target's ApplicationType; enterprise administrators skip this check.
            if (! ApplicationGlobal.User.EnterpriseAdministrator)
            {
                if (ApplicationGlobal.User.SecurityAccess[userInformation.ApplicationType] != MelveTor.Security.User.SecurityAccess.EntirelyUseable)
                {
                    BMessageBox.Show("You may not kick this user out because you do not have administrator access to " + userInformation.ApplicationName + " and are not an enterprise administrator.",
                        "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }

            // Only an explicit No cancels, since the box offers only Yes and No.
            if (BMessageBox.Show("This is only intended for CRITICAL purposes, shutting a user down remotely may interrupt a user's activity within the program.\nAre you sure you wish to continue?",
                "Confirm Shutdown", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            // The target is identified by machine name, IP address and application type, not by
            // user name or process ID.
            ApplicationGlobal.ProgramMultiCaster.RemoteProgramShutdown(userInformation.MachineName, userInformation.IpAddress, userInformation.ApplicationType);
        }

        /// <summary>
        /// Targets the selected user name with the Accounting type and an empty application name,
        /// which the drop-down labels as "in ALL programs".
        /// </summary>
        private void sendToSelectedUserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lvUsers.SelectedItems.Count != 1)
            {
                BMessageBox.Show("You must have a user selected from the list below.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            BRALANORUserInformation userInformation = (BRALANORUserInformation)lvUsers.SelectedItems[0].Tag;
            using (BroadCastMessage bc = new BroadCastMessage(BroadcastMessageType.SpecificUser, userInformation.UserName,
                ApplicationType.Accounting, string.Empty))
            {
                bc.isColorPush = cbColorPush.Checked;
                bc.ShowDialog();
            }
        }
        
        /// <summary>
        /// Same as the previous handler, but it passes the selected row's own application type and
        /// name, so the message is limited to that program.
        /// </summary>
        private void sendToSelectedUserToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (lvUsers.SelectedItems.Count != 1)
            {
                BMessageBox.Show("You must have a user selected from the list below.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            BRALANORUserInformation userInformation = (BRALANORUserInformation)lvUsers.SelectedItems[0].Tag;
            using (BroadCastMessage bc = new BroadCastMessage(BroadcastMessageType.SpecificUser, userInformation.UserName,
                userInformation.ApplicationType, userInformation.ApplicationName))
            {
                bc.isColorPush = cbColorPush.Checked;
                bc.ShowDialog();
            }
        }

        /// <summary>
        /// SpecificProgram still passes the selected user's name along with that row's application
        /// type and name.
        /// </summary>
        private void sendToAllUsersInSpecificProgramToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lvUsers.SelectedItems.Count != 1)
            {
                BMessageBox.Show("You must have an item selected from the list below.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            BRALANORUserInformation userInformation = (BRALANORUserInformation)lvUsers.SelectedItems[0].Tag;
            using (BroadCastMessage bc = new BroadCastMessage(BroadcastMessageType.SpecificProgram, userInformation.UserName,
                userInformation.ApplicationType, userInformation.ApplicationName))
            {
                bc.isColorPush = cbColorPush.Checked;
                bc.ShowDialog();
            }
        }

        /// <summary>
        /// Runs each time the drop-down opens. The three actions that need a selection are enabled
        /// only when exactly one row is selected; "Send to All Users" is never touched. With user
        /// 'ops1' in application 'Ledger', for example, the second item reads "Send message to
        /// 'ops1' in Ledger...".
        /// </summary>
        private void toolStripDropDownButton1_DropDownOpening(object sender, EventArgs e)
        {
            if (lvUsers.SelectedItems.Count != 1)
            {
                sendToSelectedUserToolStripMenuItem.Enabled = false;
                sendToSelectedUserToolStripMenuItem1.Enabled = false;
                sendToAllUsersInSpecificProgramToolStripMenuItem.Enabled = false;
                // Disabled items keep whatever text they last had, because only the enabled branch
                // rewrites it.
                return;
            }

            BRALANORUserInformation BRALANORUser = (BRALANORUserInformation)lvUsers.SelectedItems[0].Tag;
            sendToSelectedUserToolStripMenuItem.Enabled = true;
            sendToSelectedUserToolStripMenuItem1.Enabled = true;
            sendToAllUsersInSpecificProgramToolStripMenuItem.Enabled = true;

            sendToSelectedUserToolStripMenuItem.Text = "Send message to '" + BRALANORUser.UserName + "' in ALL programs...";
            sendToSelectedUserToolStripMenuItem1.Text = "Send message to '" + BRALANORUser.UserName + "' in " + BRALANORUser.ApplicationName + "...";
            sendToAllUsersInSpecificProgramToolStripMenuItem.Text = "Send message to ALL Users in " + BRALANORUser.ApplicationName + "...";
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Unsubscribing here means the multicaster no longer holds handlers for this form and
            // raises no events into it after disposal.
            if (disposing)
            {
                ApplicationGlobal.ProgramMultiCaster.UserFound -= ProgramMultiCaster_UserFound;
                ApplicationGlobal.ProgramMultiCaster.UserLeft -= ProgramMultiCaster_UserLeft;
            }

            if (disposing && components != null)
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("Application", System.Windows.Forms.HorizontalAlignment.Left);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WhosLoggedIn));
            this.lvUsers = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.okCancel1 = new LanbeLia.Controls.OkCancel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButton1 = new LanbeLia.Controls.Common.BToolStripDropDownButton();
            this.sendToAllUsersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendToSelectedUserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendToSelectedUserToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.sendToAllUsersInSpecificProgramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbRefresh = new System.Windows.Forms.ToolStripButton();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.panelMultiCastError = new LanbeLia.Controls.Common.BPanel();
            this.label1 = new LanbeLia.Controls.Common.BLabel();
            this.cbColorPush = new LanbeLia.Controls.Common.BCheckBox();
            this.toolStrip1.SuspendLayout();
            this.panelMultiCastError.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvUsers
            // 
            this.lvUsers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvUsers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader6,
            this.columnHeader4,
            this.columnHeader2,
            this.columnHeader5,
            this.columnHeader3});
            this.lvUsers.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvUsers.FullRowSelect = true;
            listViewGroup1.Header = "Application";
            listViewGroup1.Name = "Application";
            this.lvUsers.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1});
            this.lvUsers.Location = new System.Drawing.Point(13, 43);
            this.lvUsers.Name = "lvUsers";
            this.lvUsers.Size = new System.Drawing.Size(707, 259);
            this.lvUsers.SmallImageList = this.imageList1;
            this.lvUsers.TabIndex = 27;
            this.lvUsers.UseCompatibleStateImageBehavior = false;
            this.lvUsers.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Username";
            this.columnHeader1.Width = 100;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Server";
            this.columnHeader6.Width = 125;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Database";
            this.columnHeader4.Width = 105;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Logged in at";
            this.columnHeader2.Width = 151;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Machine Name";
            this.columnHeader5.Width = 100;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "IP Address";
            this.columnHeader3.Width = 95;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "nonAdminuser_16x16.bmp");
            this.imageList1.Images.SetKeyName(1, "user_16x16.bmp");
            // 
            // okCancel1
            // 
            this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okCancel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Cancel";
            this.okCancel1.CanceledEnabled = false;
            this.okCancel1.EditMode = false;
            this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
            this.okCancel1.Location = new System.Drawing.Point(544, 329);
            this.okCancel1.MaximumSize = new System.Drawing.Size(0, 23);
            this.okCancel1.MinimumSize = new System.Drawing.Size(176, 25);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&OK";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = false;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new System.Drawing.Size(176, 25);
            this.okCancel1.TabIndex = 26;
            this.okCancel1.OkClicked += new System.EventHandler(this.okCancel1_OkClicked);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButton1,
            this.toolStripButton2,
            this.toolStripSeparator1,
            this.tsbRefresh});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(732, 25);
            this.toolStrip1.TabIndex = 30;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sendToAllUsersToolStripMenuItem,
            this.sendToSelectedUserToolStripMenuItem,
            this.sendToSelectedUserToolStripMenuItem1,
            this.sendToAllUsersInSpecificProgramToolStripMenuItem});
            this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(Resource.toastNotifer));
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(105, 22);
            this.toolStripDropDownButton1.Text = "&Send Message";
            this.toolStripDropDownButton1.DropDownOpening += new System.EventHandler(this.toolStripDropDownButton1_DropDownOpening);
            // 
            // sendToAllUsersToolStripMenuItem
            // 
            this.sendToAllUsersToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("sendToAllUsersToolStripMenuItem.Image")));
            this.sendToAllUsersToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sendToAllUsersToolStripMenuItem.Name = "sendToAllUsersToolStripMenuItem";
            this.sendToAllUsersToolStripMenuItem.Size = new System.Drawing.Size(287, 22);
            this.sendToAllUsersToolStripMenuItem.Text = "Send to All Users";
            this.sendToAllUsersToolStripMenuItem.Click += new System.EventHandler(this.sendToAllUsersToolStripMenuItem_Click);
            // 
            // sendToSelectedUserToolStripMenuItem
            // 
            this.sendToSelectedUserToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("sendToSelectedUserToolStripMenuItem.Image")));
            this.sendToSelectedUserToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sendToSelectedUserToolStripMenuItem.Name = "sendToSelectedUserToolStripMenuItem";
            this.sendToSelectedUserToolStripMenuItem.Size = new System.Drawing.Size(287, 22);
            this.sendToSelectedUserToolStripMenuItem.Text = "Send to selected user";
            this.sendToSelectedUserToolStripMenuItem.Click += new System.EventHandler(this.sendToSelectedUserToolStripMenuItem_Click);
            // 
            // sendToSelectedUserToolStripMenuItem1
            // 
            this.sendToSelectedUserToolStripMenuItem1.Image = ((System.Drawing.Image)(resources.GetObject("sendToSelectedUserToolStripMenuItem1.Image")));
            this.sendToSelectedUserToolStripMenuItem1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sendToSelectedUserToolStripMenuItem1.Name = "sendToSelectedUserToolStripMenuItem1";
            this.sendToSelectedUserToolStripMenuItem1.Size = new System.Drawing.Size(287, 22);
            this.sendToSelectedUserToolStripMenuItem1.Text = "Send selected user for a specific program.";
            this.sendToSelectedUserToolStripMenuItem1.Click += new System.EventHandler(this.sendToSelectedUserToolStripMenuItem1_Click);
            // 
            // sendToAllUsersInSpecificProgramToolStripMenuItem
            // 
            this.sendToAllUsersInSpecificProgramToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("sendToAllUsersInSpecificProgramToolStripMenuItem.Image")));
            this.sendToAllUsersInSpecificProgramToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.sendToAllUsersInSpecificProgramToolStripMenuItem.Name = "sendToAllUsersInSpecificProgramToolStripMenuItem";
            this.sendToAllUsersInSpecificProgramToolStripMenuItem.Size = new System.Drawing.Size(287, 22);
            this.sendToAllUsersInSpecificProgramToolStripMenuItem.Text = "Send to ALL users for a specific program";
            this.sendToAllUsersInSpecificProgramToolStripMenuItem.Click += new System.EventHandler(this.sendToAllUsersInSpecificProgramToolStripMenuItem_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(144, 22);
            this.toolStripButton2.Text = "&Kick User out of System";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbRefresh
            // 
            this.tsbRefresh.Image = ((System.Drawing.Image)(resources.GetObject("tsbRefresh.Image")));
            this.tsbRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRefresh.Name = "tsbRefresh";
            this.tsbRefresh.Size = new System.Drawing.Size(84, 22);
            this.tsbRefresh.Text = "&Refresh List";
            this.tsbRefresh.Click += new System.EventHandler(this.tsbRefresh_Click);
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(13, 317);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(707, 2);
            this.bevelLine1.TabIndex = 31;
            this.bevelLine1.TabStop = false;
            // 
            // panelMultiCastError
            // 
            this.panelMultiCastError.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelMultiCastError.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.panelMultiCastError.Controls.Add(this.label1);
            this.panelMultiCastError.Location = new System.Drawing.Point(13, 43);
            this.panelMultiCastError.Name = "panelMultiCastError";
            this.panelMultiCastError.Size = new System.Drawing.Size(707, 259);
            this.panelMultiCastError.TabIndex = 32;
            this.panelMultiCastError.Visible = false;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AssociatedControl = null;
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(61, 99);
            this.label1.Name = "label1";
            this.label1.ReadOnly = false;
            this.label1.RequiredField = false;
            this.label1.Size = new System.Drawing.Size(613, 51);
            this.label1.TabIndex = 0;
            this.label1.Text = "Your program is not able to obtain any network information about who is currently" +
                " logged into the system.  A common cause for this are that your machine is not" +
                " hooked up to a network.";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbColorPush
            // 
            this.cbColorPush.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbColorPush.AutoSize = true;
            this.cbColorPush.EditingControlDataGridView = null;
            this.cbColorPush.EditingControlFormattedValue = false;
            this.cbColorPush.EditingControlRowIndex = 0;
            this.cbColorPush.EditingControlValueChanged = false;
            this.cbColorPush.Enabled = false;
            this.cbColorPush.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbColorPush.Location = new System.Drawing.Point(12, 337);
            this.cbColorPush.Name = "cbColorPush";
            this.cbColorPush.ReadOnly = false;
            this.cbColorPush.Size = new System.Drawing.Size(105, 17);
            this.cbColorPush.TabIndex = 33;
            this.cbColorPush.TabStop = false;
            this.cbColorPush.Text = "Color push mode";
            this.cbColorPush.UseVisualStyleBackColor = true;
            this.cbColorPush.Visible = false;
            // 
            // WhosLoggedIn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(732, 366);
            this.Controls.Add(this.cbColorPush);
            this.Controls.Add(this.panelMultiCastError);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.lvUsers);
            this.Controls.Add(this.okCancel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.MinimumSize = new System.Drawing.Size(600, 300);
            this.Name = "WhosLoggedIn";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "Who\'s Logged In";
            this.Load += new System.EventHandler(this.WhosLoggedIn_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panelMultiCastError.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
