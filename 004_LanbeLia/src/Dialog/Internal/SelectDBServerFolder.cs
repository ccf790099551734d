/*
 * Lets the user pick a folder on the database server. It gets the server's fixed drives with
 * xp_fixeddrives and each drive's folder listing with xp_dirtree, on a background worker while a
 * progress dialog is shown. It then builds a tree under one server node: a node for each drive,
 * with folders nested beneath it. The tree uses the Windows shell's system small-icon list, so
 * every node icon is a system icon index. Each node's Tag holds its full path, which
 * SelectedFolder returns. The recursive folder builder and the drive loop share a row cursor
 * through fields.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.InteropServices;

using MelveTor.Tools;

using LanbeLia.Controls;
using LanbeLia.Tools;
using LanbeLia.Dialog.Common;
using LanbeLia.Tools.Win32;
using LanbeLia.UserInterface;
using LanbeLia.Dialog.Base;

namespace LanbeLia.Dialog.Internal
{
	/// <summary>
	/// Lets the user pick a folder on the database server.
	/// </summary>
	public class SelectDBServerFolder : BRALANORForm
	{
		/// <summary>
		/// Win32 flag and message values passed to SHGetFileInfo, SendMessage and
		/// SHGetFolderLocation.
		/// </summary>
		private const uint SHGFI_SMALLICON = 0x1;
		private const uint SHGFI_OPENICON = 0x2;
		private const uint SHGFI_PIDL = 0x8;
		private const uint SHGFI_USEFILEATTRIBUTES = 0x10;
		private const uint SHGFI_ICON = 0x100;
		private const uint SHGFI_SYSICONINDEX = 0x4000;
		private const uint TVM_SETIMAGELIST = 0x1109;
		private const int CSIDL_DRIVES = 0x11;

		/// <summary>
		/// Filled by BackgroundWorker_DoWork with one DataSet per drive letter; a repeated drive
		/// letter would make Add throw.
		/// </summary>
		private Dictionary<string, DataSet> dictDirectoriesDS = new Dictionary<string, DataSet>();
		/// <summary>
		/// The expand and collapse handlers skip these nodes so they keep the drive icon; OnLoad
		/// falls back to selecting the first one.
		/// </summary>
		private List<TreeNode> driveNodes = new List<TreeNode>();
		/// <summary>
		/// Row cursor shared by AddTreeNodeForDrive and the recursive AddTreeNodeForDirectory; each
		/// directory call moves it past its own row.
		/// </summary>
		private int curDirectoryDataRow;
		/// <summary>
		/// The current drive's listing and its row count are set before each drive's walk and read
		/// by every recursive call.
		/// </summary>
		private DataSet dsDirectories;
		private int myCompIconIndex;
		private int driveIconIndex;
		private int folderClosedIndex;
		private int folderOpenIndex;
		private string initialDir;
		private int totalNumDirectories;
		private MelveTor.Data.DatabaseConnectionInformation databaseConnectionInfo;
		private TreeNode serverNode;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TreeView tvDirectoryTree;
		private BevelLine bevelLine2;
		private OkCancel okCancel1;
		private LanbeLia.Controls.Common.BLabel bLabel1;

		/// <summary>
		/// Returns the selected node's Tag, or an empty string when nothing is selected; for the
		/// server node this is the server name.
		/// </summary>
		public string SelectedFolder
		{
			get
			{
				if (tvDirectoryTree.SelectedNode == null)
				{
					return string.Empty;
				}

				return tvDirectoryTree.SelectedNode.Tag.ToString();
			}
		}

		public SelectDBServerFolder(MelveTor.Data.DatabaseConnectionInformation dbConnectionInfo, string initialDirectory, string titleText)
        {
            InitializeComponent();
			
			databaseConnectionInfo = dbConnectionInfo;

			if (!string.IsNullOrEmpty(titleText))
			{ this.Text = titleText; }

			initialDir = initialDirectory;

			// Skips the shell calls in the designer, where no real tree-view handle should be
			// used.
			if (!this.DesignMode)
			{
                Shell32.SHFILEINFO dummy = new Shell32.SHFILEINFO();
                // With SHGFI_SYSICONINDEX this returns the system small-icon list. Attaching it to
                // the tree makes every ImageIndex below a system icon index.
                nint iconHandle = Shell32.SHGetFileInfo(".txt",
						(uint)FileAttributes.Normal,
						ref dummy,
						(uint)Marshal.SizeOf(dummy),
						(uint)(SHGFI_USEFILEATTRIBUTES | SHGFI_SYSICONINDEX | SHGFI_SMALLICON));

                int returnCode = Shell32.SendMessage(tvDirectoryTree.Handle, TVM_SETIMAGELIST, 0, iconHandle);

				Shell32.SHFILEINFO computerNode = new Shell32.SHFILEINFO();
				Shell32.SHFILEINFO driveNode = new Shell32.SHFILEINFO();
				Shell32.SHFILEINFO folderClosed = new Shell32.SHFILEINFO();
				Shell32.SHFILEINFO folderOpen = new Shell32.SHFILEINFO();

				// Keeps the text up to and including the first backslash, e.g. "C:\ProgramData"
				// gives "C:\"; it is used only to look up a drive icon.
				string driveLetter = MiscTools.GetAllUsersDataPath().Substring(0, MiscTools.GetAllUsersDataPath().IndexOf('\\') + 1);		
				string folder = MiscTools.GetAllUsersDataPath();

                nint pIDL;
                // Gets the ID list of the computer's drives folder, so the server node can use the
                // computer icon.
                Shell32.SHGetFolderLocation(IntPtr.Zero, CSIDL_DRIVES, IntPtr.Zero, 0, out pIDL);

				Shell32.SHGetFileInfo(pIDL
						,0
						,ref computerNode
						,(uint)Marshal.SizeOf(computerNode)
						,SHGFI_PIDL | SHGFI_SYSICONINDEX | SHGFI_ICON | SHGFI_SMALLICON);

				Shell32.SHGetFileInfo(driveLetter
						,(uint)FileAttributes.Normal
						,ref driveNode
						,(uint)Marshal.SizeOf(driveNode)
						,(uint)(SHGFI_ICON | SHGFI_SMALLICON));

				Shell32.SHGetFileInfo(folder
						,(uint)FileAttributes.Directory
						,ref folderClosed
						,(uint)Marshal.SizeOf(folderClosed)
						,(uint)(SHGFI_ICON | SHGFI_USEFILEATTRIBUTES | SHGFI_SMALLICON));

				Shell32.SHGetFileInfo(folder
						,(uint)FileAttributes.Directory
						,ref folderOpen
						,(uint)Marshal.SizeOf(folderOpen)
						,(uint)(SHGFI_ICON | SHGFI_OPENICON | SHGFI_USEFILEATTRIBUTES | SHGFI_SMALLICON));

				// Only the icon indexes are kept; the tree draws from the system image list, so
				// the returned icon handles are destroyed.
				myCompIconIndex = computerNode.iIcon;
				driveIconIndex = driveNode.iIcon;
				folderClosedIndex = folderClosed.iIcon;
				folderOpenIndex = folderOpen.iIcon;
				User32.DestroyIcon(computerNode.hIcon);
				User32.DestroyIcon(driveNode.hIcon);
				User32.DestroyIcon(folderClosed.hIcon);
				User32.DestroyIcon(folderOpen.hIcon);
			}
		}

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			if (DialogResult == DialogResult.OK)
			{
				// The server node's Tag is the server name, not a path, so closing with OK on it
				// is cancelled and a balloon is shown.
				if (tvDirectoryTree.SelectedNode == serverNode)
				{
					string message = "The location '" + serverNode.Tag?.ToString() + "' is not a valid folder.";
					string header = "Error";
					BalloonTip balloonTip = BalloonTip.GetBallonTip();
					Rectangle rc = serverNode.Bounds;
					// Moves the node's bounds by the tree's converted location and up by one row
					// height, so the balloon sits above the node.
					Point pt = tvDirectoryTree.PointToScreen(tvDirectoryTree.Location);
					rc.X += pt.X;
					rc.Y += pt.Y - rc.Height;
					balloonTip.Format(rc, BalloonTipType.MessageBalloon, header, message, BalloonAlignment.TopLeft, BalloonTipIcon.Error);
					balloonTip.Show();
					e.Cancel = true;
				}

				// Runs even after the first check; with the server node selected SelectedFolder is
				// not empty, so at most one balloon appears.
				if (SelectedFolder == string.Empty)
				{
					string message = "You must select a folder first";
					string header = "Error";
					BalloonTip balloonTip = BalloonTip.GetBallonTip();
					balloonTip.Format(tvDirectoryTree, BalloonTipType.MessageBalloon, header, message, BalloonAlignment.TopMiddle, BalloonTipIcon.Error);
					balloonTip.Show();
					e.Cancel = true;
				}
			}

			base.OnClosing(e);
		}

		/// <summary>
		/// Folder nodes switch between the closed and open folder icons; the server and drive nodes
		/// keep their own icons.
		/// </summary>
		private void tvDirectoryTree_AfterCollapse(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if (e.Node != null && !e.Node.Equals(this.serverNode) && !driveNodes.Contains(e.Node))
			{
				e.Node.ImageIndex = folderClosedIndex;
				e.Node.SelectedImageIndex = folderClosedIndex;
			}
		}

		private void tvDirectoryTree_AfterExpand(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if (e.Node != null && !e.Node.Equals(this.serverNode) && !driveNodes.Contains(e.Node))
			{
				e.Node.ImageIndex = folderOpenIndex;
				e.Node.SelectedImageIndex = folderOpenIndex;
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);

			// The server node is added before the search, so drive nodes always have a parent.
			this.serverNode = new TreeNode(databaseConnectionInfo.ServerName, myCompIconIndex, myCompIconIndex);
			serverNode.Tag = databaseConnectionInfo.ServerName;
			tvDirectoryTree.Nodes.Add(this.serverNode);

			using (ProgressDialog pd = new ProgressDialog("Searching for directories on the server. This can take a few minutes..."
				, "Searching For Directories"))
			{
				pd.DisplayCancelButton = true;
				pd.Style = ProgressBarStyle.Marquee;
				pd.MinimumDisplayTime = 2000;

				pd.BackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(BackgroundWorker_DoWork);

				pd.ShowDialog();

				// If the search is cancelled or does not complete, the dialog ends as Cancel and
				// no drive nodes are built.
				if (pd.Result != MelveTor.Threading.CompletionResult.Completed)
				{
					this.DialogResult = DialogResult.Cancel;
					return;
				}
			}

			if (dictDirectoriesDS.Count > 0)
			{
				foreach (string driveLetter in dictDirectoriesDS.Keys)
				{
					AddTreeNodeForDrive(driveLetter);
				}
			}

			// If no drive and no folder matched initialDir, the first drive becomes the selection.
			if (tvDirectoryTree.SelectedNode == null && driveNodes.Count > 0)
			{
				this.tvDirectoryTree.SelectedNode = driveNodes[0];
			}
		}

		/// <summary>
		/// Runs on the worker thread and touches only the dictionary and the connection, not the
		/// tree.
		/// </summary>
		private void BackgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			DataSet driveDS = DataTools.GetDataSet(this.databaseConnectionInfo, "EXEC master..xp_fixeddrives");

			for (int i = 0; i < driveDS.Tables[0].Rows.Count; i++)
			{
				string driveLetter = driveDS.Tables[0].Rows[i]["drive"].ToType<string>();

				// Single quotes in the drive letter are doubled so they stay inside the SQL string
				// literal.
				DataSet directoryDS = DataTools.GetDataSet(this.databaseConnectionInfo, "EXEC master..xp_dirtree '" + (driveLetter ?? string.Empty).Replace("'", "''") + ":'");

				dictDirectoriesDS.Add(driveLetter, directoryDS);
			}
		}

		private void AddTreeNodeForDrive(string driveLetter)
		{
			TreeNode driveNode = new TreeNode(driveLetter + ":\\", driveIconIndex, driveIconIndex);
			serverNode.Nodes.Add(driveNode);
			driveNode.Tag = driveLetter + ":\\";
			driveNodes.Add(driveNode);

			// With no initialDir, the first drive added is selected. Otherwise "X:\" is compared,
			// ignoring case, with initialDir and with initialDir minus its last character.
			if (string.IsNullOrEmpty(initialDir) && tvDirectoryTree.SelectedNode == null)
			{
				tvDirectoryTree.SelectedNode = driveNode;
			}
			else if (!string.IsNullOrEmpty(initialDir))
			{
				if (driveNode.Tag.ToString().ToLower() == initialDir.ToLower() || driveNode.Tag.ToString().ToLower() == initialDir.Substring(0, initialDir.Length - 1).ToLower())
				{
					tvDirectoryTree.SelectedNode = driveNode;
				}
			}

			dsDirectories = dictDirectoriesDS[driveLetter];

			// If the listing lacks the subdirectory or depth columns, the drive node gets no
			// children.
			if (dsDirectories != null && dsDirectories.Tables.Count > 0 && dsDirectories.Tables[0].Columns.Contains("subdirectory") && dsDirectories.Tables[0].Columns.Contains("depth"))
			{
				totalNumDirectories = dsDirectories.Tables[0].Rows.Count;
				curDirectoryDataRow = 0;
				// Each call handles one top-level row and, by advancing the cursor past its whole
				// subtree, ends on the next row this loop must handle.
				while (curDirectoryDataRow < totalNumDirectories)
				{
					string directory = dsDirectories.Tables[0].Rows[curDirectoryDataRow]["subdirectory"].ToType<string>();
					int depth = dsDirectories.Tables[0].Rows[curDirectoryDataRow]["depth"].ToType<int>();
					
					string fullDirectoryPath = driveLetter + ":\\" + directory;

					AddTreeNodeForDirectory(driveNode, directory, depth, fullDirectoryPath);					
				}
			}
		}

		/// <summary>
		/// Relies on each row being followed by its descendants at greater depth. For rows
		/// (A,1),(B,2),(C,2),(D,1): A moves the cursor to 1 and recurses into B at "X:\A\B". B
		/// stops at C because depth 2 &lt;= 2, and A then recurses into C. Both stop at D, which
		/// the drive loop handles next.
		/// </summary>
		private void AddTreeNodeForDirectory(TreeNode parentNode, string directory, int depth, string fullDirectoryPath)
		{
			TreeNode node = new TreeNode(directory, folderClosedIndex, folderClosedIndex);
			node.Tag = fullDirectoryPath;
			parentNode.Nodes.Add(node);

			if (!string.IsNullOrEmpty(initialDir))
			{
				// Same match as for drives, e.g. initialDir "C:\Data\" matches "C:\Data" once its
				// last character is dropped. A later match replaces an earlier one.
				if (fullDirectoryPath.ToLower() == initialDir.ToLower() || fullDirectoryPath.ToLower() == initialDir.Substring(0, initialDir.Length - 1).ToLower())
				{
					tvDirectoryTree.SelectedNode = node;
				}
			}

			curDirectoryDataRow++;
			while (curDirectoryDataRow < totalNumDirectories)
			{
				string subdirectory = dsDirectories.Tables[0].Rows[curDirectoryDataRow]["subdirectory"].ToType<string>();
				int depthDiff = dsDirectories.Tables[0].Rows[curDirectoryDataRow]["depth"].ToType<int>();						
				if (depthDiff <= depth) 
					break;
				string subdirFullPath = fullDirectoryPath + @"\" + subdirectory;
				AddTreeNodeForDirectory(node, subdirectory, depthDiff, subdirFullPath);
			}
		}		

		/// <summary>
		/// Disposes designer components only on an explicit dispose, then lets the base form
		/// release the rest.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. HideSelection is off so the chosen folder stays highlighted while the
		/// OK button has focus, and the expand and collapse handlers are attached here.
		/// </summary>
		private void InitializeComponent()
        {
            tvDirectoryTree = new System.Windows.Forms.TreeView();
            bevelLine2 = new LanbeLia.Controls.BevelLine();
            okCancel1 = new LanbeLia.Controls.OkCancel();
            bLabel1 = new LanbeLia.Controls.Common.BLabel();
            SuspendLayout();
            // 
            // tvDirectoryTree
            // 
            tvDirectoryTree.HideSelection = false;
            tvDirectoryTree.Location = new System.Drawing.Point(12, 29);
            tvDirectoryTree.Name = "tvDirectoryTree";
            tvDirectoryTree.Size = new System.Drawing.Size(408, 365);
            tvDirectoryTree.TabIndex = 0;
            tvDirectoryTree.AfterCollapse += tvDirectoryTree_AfterCollapse;
            tvDirectoryTree.AfterExpand += tvDirectoryTree_AfterExpand;
            // 
            // bevelLine2
            // 
            bevelLine2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            bevelLine2.Angle = 90;
            bevelLine2.Location = new System.Drawing.Point(12, 400);
            bevelLine2.Name = "bevelLine2";
            bevelLine2.Size = new System.Drawing.Size(407, 2);
            bevelLine2.TabIndex = 24;
            bevelLine2.TabStop = false;
            // 
            // okCancel1
            // 
            okCancel1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            okCancel1.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
            okCancel1.CanceledEnabled = true;
            okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
            okCancel1.Location = new System.Drawing.Point(246, 405);
            okCancel1.MaximumSize = new System.Drawing.Size(0, 30);
            okCancel1.MinimumSize = new System.Drawing.Size(176, 30);
            okCancel1.Name = "okCancel1";
            okCancel1.OkButtonText = "&Ok";
            okCancel1.OkEnabled = true;
            okCancel1.ShowCancel = true;
            okCancel1.ShowOk = true;
            okCancel1.Size = new System.Drawing.Size(176, 30);
            okCancel1.TabIndex = 23;
            // 
            // bLabel1
            // 
            bLabel1.AssociatedControl = null;
            bLabel1.AutoSize = true;
            bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            bLabel1.Location = new System.Drawing.Point(12, 9);
            bLabel1.Name = "bLabel1";
            bLabel1.RequiredField = false;
            bLabel1.Size = new System.Drawing.Size(366, 13);
            bLabel1.TabIndex = 25;
            bLabel1.Text = "Below is a list of directories on the database server, not your local machine";
            bLabel1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // SelectDBServerFolder
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(434, 447);
            Controls.Add(bLabel1);
            Controls.Add(bevelLine2);
            Controls.Add(okCancel1);
            Controls.Add(tvDirectoryTree);
            Name = "SelectDBServerFolder";
            Text = "Select Folder";
            ResumeLayout(false);
            PerformLayout();

        }
    }
}
