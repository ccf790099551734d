using System;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Settings;

namespace LanbeLia.Dialog.Internal
{
	/// <summary>
	/// Writes a DefaultProgramSettings.xml from this workstation's database settings. The values
	/// can be changed in the grid before saving; a workstation that finds the file in its data
	/// folder takes these settings at its next start (MainForm.LoadDatabaseSettingsNew).
	/// </summary>
	public class DefaultProgramSettingsGeneratorForm : BRALANORForm
	{
		private readonly DefaultProgramSettingsDataSet _DataSet = new DefaultProgramSettingsDataSet();
		private DataGridView gridSettings;
		private BButton btnSave;
		private BButton btnClose;

		public DefaultProgramSettingsGeneratorForm()
		{
			InitializeComponent();
			btnSave.Click += new EventHandler(btnSave_Click);
			btnClose.Click += new EventHandler(btnClose_Click);
			// Exactly one row, taken from this workstation's current settings. The grid cannot add
			// or delete rows, so the saved file holds that one row.
			_DataSet.DatabaseSettings.AddDatabaseSettingsRow(CreateRow(_DataSet, ApplicationGlobal.DatabaseSettings));
			gridSettings.DataSource = _DataSet.DatabaseSettings;
		}

		public DefaultProgramSettingsDataSet DataSet
		{
			get { return _DataSet; }
		}

		/// <summary>A settings row holding the given database settings.</summary>
		public static DefaultProgramSettingsDataSet.DatabaseSettingsRow CreateRow(DefaultProgramSettingsDataSet dataSet, DatabaseSettings settings)
		{
			// NewDatabaseSettingsRow only creates a detached row; the caller must add it to the
			// table.
			DefaultProgramSettingsDataSet.DatabaseSettingsRow row = dataSet.DatabaseSettings.NewDatabaseSettingsRow();
			// Database types are stored by enum name, while the configuration type is stored as
			// its int value.
			row.AdminDatabaseType = settings.AdminDatabaseType.ToString();
			row.AdminDatabaseServer = settings.AdminDatabaseServer;
			row.AdminDatabaseName = settings.AdminDatabaseName;
			row.AdminDatabaseLogin = settings.AdminDatabaseLogin;
			row.AdminDatabasePassword = settings.AdminDatabasePassword;
			row.DatabaseType = settings.DatabaseType.ToString();
			row.DatabaseServer = settings.DatabaseServer;
			row.DatabaseLogin = settings.DatabaseLogin;
			row.DatabasePassword = settings.DatabasePassword;
			row.DataFolder = settings.DataFolder;
			row.BackupFolder = settings.BackupFolder;
			row.DefaultNetCommonDirectory = settings.NetCommonDirectory;
			row.DatabaseConfigurationType = (int)settings.DatabaseConfigurationType;
			row.UseDifferentSettingsAsAdmin = settings.UseDifferentSettingsAsAdmin;
			// These two are always written as false, whatever this workstation uses.
			row.LoginBRALANOR = false;
			row.CreateDbLockFile = false;
			return row;
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			// Commits the cell being edited, so a value still being typed is included in the file.
			gridSettings.EndEdit();
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.FileName = "DefaultProgramSettings.xml";
				dialog.Filter = "XML files (*.xml)|*.xml";
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					// Cancelling the file dialog writes nothing.
					_DataSet.WriteXml(dialog.FileName);
				}
			}
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void InitializeComponent()
		{
			this.gridSettings = new DataGridView();
			this.btnSave = new BButton();
			this.btnClose = new BButton();
			this.SuspendLayout();
			this.gridSettings.AllowUserToAddRows = false;
			this.gridSettings.AllowUserToDeleteRows = false;
			this.gridSettings.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.gridSettings.Location = new Point(10, 10);
			this.gridSettings.Size = new Size(600, 120);
			this.btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnSave.Font = new Font("Tahoma", 8.25F);
			this.btnSave.Location = new Point(454, 138);
			this.btnSave.Size = new Size(75, 24);
			this.btnSave.Text = "&Save...";
			this.btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnClose.Font = new Font("Tahoma", 8.25F);
			this.btnClose.Location = new Point(535, 138);
			this.btnClose.Size = new Size(75, 24);
			this.btnClose.Text = "&Close";
			this.CancelButton = this.btnClose;
			this.ClientSize = new Size(620, 172);
			this.Controls.AddRange(new Control[] { gridSettings, btnSave, btnClose });
			this.Name = "DefaultProgramSettingsGeneratorForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Default Program Settings";
			this.ResumeLayout(false);
		}
	}
}
