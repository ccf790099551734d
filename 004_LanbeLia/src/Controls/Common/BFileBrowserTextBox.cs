/*
 * Wraps a text box and a Browse button into one control for picking a file or folder path. A path
 * arrives either from a dialog, opened by the button or by Ctrl+F in the box, or from text
 * committed in the box. Both routes end in ValidateFile or ValidateDirectory, chosen by
 * BrowserType. These check the path on disk and, on failure, show an error balloon and restore the
 * previous text. Otherwise they raise FileDirectorySelected so a handler can veto through Cancel
 * before the box is updated. The text box holds the current selection, and Text reads and writes
 * it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LanbeLia.Interfaces;
using LanbeLia.Properties;
using LanbeLia.Security;
using LanbeLia.UserInterface;
using LanbeLia.Controls.Base;
using MelveTor.Tools;

namespace LanbeLia.Controls.Common
{
	[ToolboxItem(true), DesignerCategory("code")]
	public class BFileBrowserTextBox : BRALANORUserControl
	{
		#region Private Variables

		/// <summary>
		/// Passed to the folder dialog's ShowNewFolderButton; file browsing never reads it.
		/// </summary>
		private bool _AllowUserToCreateFolders;

		private string _FileFilter = "all files (*.*)|*.*";
		private string _BroswerFormTitle = "Please select a file or directory.";
		/// <summary>
		/// When true the chosen file must exist on disk; when false only its containing folder must
		/// exist, and the file dialog's CheckFileExists is turned off.
		/// </summary>
		private bool _RequireExistingFile = true;
		private string _DefaultExtension = string.Empty;

		/// <summary>
		/// Any value other than File is handled as folder browsing, both by the Browse button and
		/// by commit validation.
		/// </summary>
		private BrowserType _BrowserType;
		/// <summary>
		/// Open shows an OpenFileDialog and any other value a SaveFileDialog; only file browsing
		/// reads it.
		/// </summary>
		private FileBrowserMode _FileBrowserMode;

		private IContainer components;
		private BTextBox bTextBox1;
		private BButton btnBrowse;
		private BTableLayoutPanel tlpMain;

		#endregion Private Variables

		#region Properties

		[DefaultValue(false)]
		public bool AllowUserToCreateFolders
		{
			get { return _AllowUserToCreateFolders; }
			set
			{
				if(_AllowUserToCreateFolders == value) return;
				_AllowUserToCreateFolders = value;
			}
		}

		public BTextBox TextBox { get { return bTextBox1; } }

		public BButton BrowseButton { get { return btnBrowse; } }

		[Category("Browser Settings")]
		[Description("The type of browser you would like this to use.")]
		public BrowserType BrowserType
		{
			get { return _BrowserType; }
			set
			{
				if(_BrowserType == value) return;
				_BrowserType = value;
			}
		}

		[Category("Browser Settings")]
		[Description("Whether this dialog will be opening or saving.")]
		public FileBrowserMode FileBrowserMode
		{
			get { return _FileBrowserMode; }
			set
			{
				if(_FileBrowserMode == value) return;
				_FileBrowserMode = value;
			}
		}

		[Category("Browser Settings")]
		[Description("Set this filter to whatever you would like the OpenFileDialog to use as a file type filter.  EXAMPLE:  bralanor color files (*.bsacolors)|*.bsacolors ")]
		public string FileFilter
		{
			get { return _FileFilter; }
			set
			{
				if(_FileFilter == value) return;
				_FileFilter = value;
			}
		}

		[Category("Browser Settings")]
		[Description("Set this to whatever you wish to have on the title of the file/directory selector dialog.")]
		public string BroswerFormTitle
		{
			get { return _BroswerFormTitle; }
			set
			{
				if(_BroswerFormTitle == value) return;
				_BroswerFormTitle = value;
			}
		}

		[Category("Browser Settings")]
		[Description("Set this to false to allow a user to select a file in a valid directory that doesn't yet exist.  Typically you would use this if you have some sort of process that will create a new file.")]
		public bool RequireExistingFile
		{
			get { return _RequireExistingFile; }
			set
			{
				if(_RequireExistingFile == value) return;
				_RequireExistingFile = value;
			}
		}

		[Category("Default Extension")]
		[Description("Set this to the default file extension you'd like to use when browsing for files.")]
		public string DefaultExtension
		{
			get { return _DefaultExtension; }
			set
			{
				if(_DefaultExtension == value) return;
				_DefaultExtension = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string SelectedFileString { get { return BTextBox.Text; } }

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Control EditControl { get { return bTextBox1; } }

		[Browsable(false)]
		public BTextBox BTextBox { get { return bTextBox1; } }

		/// <summary>
		/// Forwards to the inner text box once it exists, so setting Text changes the displayed
		/// path; while the box is null it falls back to the base control's text.
		/// </summary>
		public override string Text
		{
			get
			{
				if(BTextBox != null)
				{
					return BTextBox.Text;
				}
				return base.Text;
			}
			set
			{
				if(BTextBox != null)
				{
					BTextBox.Text = value;
				}
				else
				{
					base.Text = value;
				}
			}
		}

		#endregion Properties

		#region Events

		/// <summary>
		/// Raised with the proposed path before the box is updated, including an empty path when a
		/// selection is cleared; a handler that sets Cancel makes the validator restore the
		/// previous text.
		/// </summary>
		public event FileDirectorySelectedEventHandler FileDirectorySelected;

		#endregion Events

		#region Constructor

		public BFileBrowserTextBox()
		{
			InitializeComponent();

			bTextBox1.KeyDown += bTextBox1_KeyDown;
		}

		#endregion Constructor

		#region Event Handlers

		/// <summary>
		/// Only a committed value from the text box is handled, and an unchanged value is ignored.
		/// Other values are validated as a file or folder. Focus moves on only when validation
		/// passes and the box is not empty, so clearing the box leaves focus in place.
		/// </summary>
		protected override void OnCommitControlData(object previousValue, Control control, System.ComponentModel.CancelEventArgs e)
		{
			base.OnCommitControlData(previousValue, control, e);

			if(control.Equals(bTextBox1))
			{
				string previousString = DataTools.ToType<string>(previousValue);
				string selectedFileName = DataTools.ToType<string>(ControlManager.GetValue(bTextBox1));

				if(previousString == selectedFileName)
				{
					return;
				}

				if(BrowserType == BrowserType.File)
				{
					if(ValidateFile(selectedFileName, previousString))
					{
						if(!string.IsNullOrEmpty(selectedFileName))
						{
							LanbeLia.UserInterface.ControlTools.AdvanceFocus(this);
						}
					}
				}
				else
				{
					if(ValidateDirectory(selectedFileName, previousString))
					{
						if(!string.IsNullOrEmpty(selectedFileName))
						{
							LanbeLia.UserInterface.ControlTools.AdvanceFocus(this);
						}
					}
				}
			}
		}

		/// <summary>
		/// Gives the text box the width not taken by the button plus a 6 pixel gap, and puts the
		/// button after it. Example: Width 221 and a button 76 wide give a box width of 221 - 82 =
		/// 139 and a button X of 145, the designer's values.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);

			if(btnBrowse != null && bTextBox1 != null)
			{
				int newWidth = Width - (6 + btnBrowse.Width);
				bTextBox1.Width = newWidth;
				btnBrowse.Location = new Point(newWidth + 6, btnBrowse.Location.Y);
			}
		}

		/// <summary>
		/// Opens an open or save dialog seeded from the current text and hands the chosen file to
		/// ValidateFile, which updates the box; cancelling leaves the text unchanged, and the
		/// validator's result is not used here.
		/// </summary>
		private void BrowseForFile()
		{
			string previousString = bTextBox1.Text;
			string startingDirectory = BTextBox.Text;
			// An empty box starts at the desktop; the trailing backslash makes GetDirectoryName
			// return the desktop folder itself and GetFileName return an empty name.
			if(string.IsNullOrEmpty(startingDirectory))
			{
				startingDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + @"\";
			}

			string directoryToUse = string.Empty;
			string fileNameToUse = string.Empty;
			// Splits the current text into folder and file name, e.g. C:\data\a.txt gives C:\data
			// and a.txt; if the text is not a usable path, any exception is swallowed and whatever
			// was not yet assigned stays empty.
			try
			{
				directoryToUse = Path.GetDirectoryName(startingDirectory);
				fileNameToUse = Path.GetFileName(startingDirectory);
			}
			catch(Exception)
			{
			}

			FileDialog fileDialog = null;
			if(FileBrowserMode == FileBrowserMode.Open)
			{
				fileDialog = new OpenFileDialog();
			}
			else
			{
				fileDialog = new SaveFileDialog();
			}
			{
				fileDialog.Filter = FileFilter;
				fileDialog.DefaultExt = DefaultExtension;

				fileDialog.InitialDirectory = directoryToUse;
				fileDialog.Title = BroswerFormTitle;
				fileDialog.CheckFileExists = RequireExistingFile;
				fileDialog.CheckPathExists = true;

				fileDialog.FileName = fileNameToUse;

				if(fileDialog.ShowDialog() != DialogResult.OK)
				{
					if(fileDialog != null)
					{
						fileDialog.Dispose();
						fileDialog = null;
					}
					return;
				}

				string selectedFileName = fileDialog.FileName;
				ValidateFile(selectedFileName, previousString);
			}
			if(fileDialog != null)
			{
				fileDialog.Dispose();
				fileDialog = null;
			}
		}

		/// <summary>
		/// Returns false only when the path fails the disk check; a cleared or vetoed selection
		/// still returns true. On every path the box ends up holding either the new value or
		/// previousString.
		/// </summary>
		private bool ValidateFile(string selectedFileName, string previousString)
		{
			if(string.IsNullOrEmpty(selectedFileName) && string.IsNullOrEmpty(previousString))
			{
				return true;
			}

			// Clearing is reported to subscribers with an empty path but skips the disk checks.
			if(string.IsNullOrEmpty(selectedFileName) && !string.IsNullOrEmpty(previousString))
			{
				//user is clearing out the file selection
				FileDirectorySelectedEventArgs args = new FileDirectorySelectedEventArgs(selectedFileName);
				if(FileDirectorySelected != null)
				{
					FileDirectorySelected(args);
				}
				if(!args.Cancel)
				{
					bTextBox1.Text = selectedFileName;
				}
				else
				{
					bTextBox1.Text = previousString;
				}
				return true;
			}

			// The folder part is everything before the last backslash, e.g. C:\data\a.txt gives
			// C:\data; a path with no backslash is checked as a whole.
			string directoryToVerify = selectedFileName;
			if(selectedFileName.Contains(@"\"))
			{
				directoryToVerify = selectedFileName.Substring(0, selectedFileName.LastIndexOf(@"\"));
			}

			// Only one check applies: file existence when RequireExistingFile is set, otherwise
			// folder existence.
			if(RequireExistingFile && !File.Exists(selectedFileName))
			{
				string message = "Invalid file selected.";
				string errorTitle = "Error";
				BalloonTip tip = BalloonTip.GetBallonTip();
				tip.Format(bTextBox1, BalloonTipType.MessageBalloon, errorTitle, message, BalloonAlignment.TopRight, BalloonTipIcon.Error);
				tip.Show();
				bTextBox1.Text = previousString;
				return false;
			}
			else
			{
				if(!RequireExistingFile && !Directory.Exists(directoryToVerify))
				{
					string message = "Invalid directory selected.";
					string errorTitle = "Error";
					BalloonTip tip = BalloonTip.GetBallonTip();
					tip.Format(bTextBox1, BalloonTipType.MessageBalloon, errorTitle, message, BalloonAlignment.TopRight, BalloonTipIcon.Error);
					tip.Show();
					bTextBox1.Text = previousString;
					return false;
				}
			}

			if(FileDirectorySelected != null)
			{
				FileDirectorySelectedEventArgs args = new FileDirectorySelectedEventArgs(selectedFileName);
				FileDirectorySelected(args);
				if(!args.Cancel)
				{
					bTextBox1.Text = selectedFileName;
				}
				else
				{
					bTextBox1.Text = previousString;
				}
			}
			else
			{
				bTextBox1.Text = selectedFileName;
			}
			return true;
		}

		/// <summary>
		/// Opens a folder dialog at the current text and hands the chosen folder to
		/// ValidateDirectory; cancelling returns without touching the box, and the using block
		/// disposes the dialog on both paths.
		/// </summary>
		private void BrowseForDirectory()
		{
			string previousString = bTextBox1.Text;
			using(FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog())
			{
				folderBrowserDialog1.Description = BroswerFormTitle;
				folderBrowserDialog1.ShowNewFolderButton = AllowUserToCreateFolders;

				folderBrowserDialog1.SelectedPath = bTextBox1.Text;

				if(folderBrowserDialog1.ShowDialog() != DialogResult.OK)
				{
					return;
				}

				string selectedPath = folderBrowserDialog1.SelectedPath;
				ValidateDirectory(selectedPath, previousString);
			}
		}

		/// <summary>
		/// Follows the same flow as ValidateFile, but checks that the folder itself exists; returns
		/// false only when it does not.
		/// </summary>
		private bool ValidateDirectory(string selectedPath, string previousString)
		{
			if(string.IsNullOrEmpty(selectedPath) && string.IsNullOrEmpty(previousString))
			{
				return true;
			}

			if(string.IsNullOrEmpty(selectedPath) && !string.IsNullOrEmpty(previousString))
			{
				//user is clearing out the directory selection
				FileDirectorySelectedEventArgs args = new FileDirectorySelectedEventArgs(selectedPath);
				if(FileDirectorySelected != null)
				{
					FileDirectorySelected(args);
				}
				if(!args.Cancel)
				{
					bTextBox1.Text = selectedPath;
				}
				else
				{
					bTextBox1.Text = previousString;
				}
				return true;
			}

			if(!Directory.Exists(selectedPath))
			{
				string message = "Invalid directory selected.";
				string errorTitle = "Error";
				BalloonTip tip = BalloonTip.GetBallonTip();
				tip.Format(bTextBox1, BalloonTipType.MessageBalloon, errorTitle, message, BalloonAlignment.TopRight, BalloonTipIcon.Error);
				tip.Show();
				bTextBox1.Text = previousString;
				return false;
			}

			if(FileDirectorySelected != null)
			{
				FileDirectorySelectedEventArgs args = new FileDirectorySelectedEventArgs(selectedPath);
				FileDirectorySelected(args);
				if(!args.Cancel)
				{
					bTextBox1.Text = selectedPath;
				}
				else
				{
					bTextBox1.Text = previousString;
				}
			}
			else
			{
				bTextBox1.Text = selectedPath;
			}
			return true;
		}

		/// <summary>
		/// Ctrl+F in the box acts as a click on Browse, so it passes through the same access check;
		/// Handled keeps the box from processing the key further.
		/// </summary>
		private void bTextBox1_KeyDown(object sender, KeyEventArgs e)
		{
			if(e.Control && e.KeyCode == Keys.F)
			{
				e.Handled = true;
				InvokeOnClick(btnBrowse, new EventArgs());
			}
		}

		private void btnBrowse_Click(object sender, EventArgs e)
		{
			// Browsing is blocked only when the button has no security item of its own, the text
			// box has one, and SecurityManager.HasAccess denies it; in every other case a dialog
			// opens.
			if(btnBrowse != null && btnBrowse.SecurityItem == null && bTextBox1 != null && bTextBox1.SecurityItem != null && !SecurityManager.HasAccess(bTextBox1.SecurityItem, true))
			{
				return;
			}
			if(BrowserType == BrowserType.File)
			{
				BrowseForFile();
			}
			else
			{
				BrowseForDirectory();
			}
		}

		#endregion Event Handlers

		#region Designer

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Puts the text box in a percent-sized first column and the auto-sized Browse button in
		/// the second column of a one-row table that fills the control, and wires the button's
		/// Click to btnBrowse_Click.
		/// </summary>
		private void InitializeComponent()
		{
			bTextBox1 = new BTextBox();
			btnBrowse = new BButton();
			tlpMain = new BTableLayoutPanel();
			tlpMain.SuspendLayout();
			SuspendLayout();

			bTextBox1.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			bTextBox1.BackColor = SystemColors.Window;
			bTextBox1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			bTextBox1.ForeColor = Color.Maroon;
			bTextBox1.Location = new Point(0, 2);
			bTextBox1.Margin = new Padding(0, 0, 3, 0);
			bTextBox1.Name = "bTextBox1";
			bTextBox1.ScrollBars = ScrollBars.Vertical;
			bTextBox1.Size = new Size(139, 21);
			bTextBox1.TabIndex = 0;

			btnBrowse.Anchor = AnchorStyles.Left;
			btnBrowse.AutoSize = true;
			btnBrowse.BackColor = Color.WhiteSmoke;
			btnBrowse.BackColorOverride = Color.WhiteSmoke;
			btnBrowse.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			btnBrowse.ForeColor = Color.Black;
			btnBrowse.ForeColorOverride = SystemColors.ControlText;
			btnBrowse.ImageAlign = ContentAlignment.MiddleLeft;
			btnBrowse.Location = new Point(145, 1);
			btnBrowse.Margin = new Padding(3, 0, 0, 0);
			btnBrowse.Name = "btnBrowse";
			btnBrowse.ReadOnly = false;
			btnBrowse.Size = new Size(76, 23);
			btnBrowse.TabIndex = 1;
			btnBrowse.Text = "Browse...";
			btnBrowse.UseVisualStyleBackColor = false;
			btnBrowse.Click += btnBrowse_Click;

			tlpMain.BackColor = Color.FromArgb(232, 232, 232);
			tlpMain.ColumnCount = 2;
			tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			tlpMain.ColumnStyles.Add(new ColumnStyle());
			tlpMain.Controls.Add(bTextBox1, 0, 0);
			tlpMain.Controls.Add(btnBrowse, 1, 0);
			tlpMain.Dock = DockStyle.Fill;
			tlpMain.Location = new Point(0, 0);
			tlpMain.Margin = new Padding(0);
			tlpMain.Name = "tlpMain";
			tlpMain.RowCount = 1;
			tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			tlpMain.Size = new Size(221, 26);
			tlpMain.TabIndex = 2;

			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(tlpMain);
			Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
			Name = "BFileBrowserTextBox";
			Size = new Size(221, 26);
			tlpMain.ResumeLayout(false);
			tlpMain.PerformLayout();
			ResumeLayout(false);
		}

		#endregion Designer
	}

	/// <summary>
	/// Carries the proposed path to FileDirectorySelected handlers; the path is fixed at
	/// construction, and Cancel is the only value a handler can change.
	/// </summary>
	public class FileDirectorySelectedEventArgs : EventArgs
	{
		#region Private Variables

		private string _SelectedFilePath;
		private bool _Cancel;

		#endregion Private Variables

		#region Public Properties

		public string SelectedFilePath { get { return _SelectedFilePath; } }

		public bool Cancel
		{
			get { return _Cancel; }
			set
			{
				if(_Cancel == value) return;
				_Cancel = value;
			}
		}

		#endregion Public Properties
		#region Constructors

		public FileDirectorySelectedEventArgs(string selectedFilePath)
		{
			_SelectedFilePath = selectedFilePath;
		}

		#endregion Constructors
	}
}
