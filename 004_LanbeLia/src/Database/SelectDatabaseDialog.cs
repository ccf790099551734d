/*
 * Shows a modal-style picker that lists the databases a provider reports for a given server and
 * login, leaving out one excluded name. The three public constructors chain down to the
 * five-argument one, which stores the connection details and the provider types. The list is
 * filled and preselected in OnLoad. OK or a double-click on the list runs SelectDatabase, which
 * records the chosen name, saves it as the user's database for the global application type, and
 * closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MelveTor.Data.SqlClient;
using LanbeLia.Settings;
using MelveTor;
using LanbeLia.Controls.Common;

namespace LanbeLia.Database
{
	public class SelectDatabaseDialog : LanbeLia.Dialog.Base.BRALANORForm
	{
		protected string server;
		protected string login;
		protected string password;

		protected DatabaseType databaseType;
		protected ApplicationType application;
		/// <summary>
		/// DatabaseName is filled by SelectDatabase. ExcludeDatabase is one name kept out of the
		/// list, matched exactly and case-sensitively.
		/// </summary>
		private string _DatabaseName;
		private string _ExcludeDatabase;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		protected LanbeLia.Controls.Common.BListBox lbDatabaseList;
		protected LanbeLia.Controls.OkCancel okCancel1;
		protected LanbeLia.Controls.BevelLine bevelLine1;
		protected LanbeLia.Controls.Common.BLabel lbInstructions;

		public string DatabaseName
		{
			get { return _DatabaseName; }
			set { _DatabaseName = value; }
		}
		public string ExcludeDatabase
		{
			get { return _ExcludeDatabase; }
			set { _ExcludeDatabase = value; }
		}

		/// <summary>
		/// Builds only the controls; the server, credentials and provider types stay at their
		/// defaults.
		/// </summary>
		protected SelectDatabaseDialog()
		{
			InitializeComponent();
		}

        /// <summary>
        /// The exclusion only needs to be set before the form loads, because the list is filled in
        /// OnLoad and not here.
        /// </summary>
        public SelectDatabaseDialog(string instructions, string server, string login, string password, DatabaseType databaseType, ApplicationType application, string excludeDatabase)
            : this(instructions,server, login, password, databaseType, application)
		{
			_ExcludeDatabase = excludeDatabase;
		}

        public SelectDatabaseDialog(string instructions, string server, string login, string password, DatabaseType databaseType, ApplicationType application)
            : this(server, login, password, databaseType, application)
        {
            this.lbInstructions.Text = instructions;
        }

        public SelectDatabaseDialog(string server, string login, string password, DatabaseType databaseType, ApplicationType application)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.databaseType = databaseType;
			this.application = application;

			this.server = server;
			this.login = login;
			this.password = password;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			if (Application.ExecutablePath.ToLower().IndexOf("devenv.exe") > -1)
			{
				//running inside the Visual Studio environment, quit because we are getting an error
				return;
			}
			LoadDatabases();
			try
			{
				// Preselects the user's saved database. The name is upper-cased, so it matches
				// only an upper-case list item, and a miss gives IndexOf -1, which clears the
				// selection. Any exception, such as a missing entry, is ignored.
				string dbName = ApplicationGlobal.User.DatabaseName[ApplicationGlobal.ApplicationConstants.ApplicationType];
				lbDatabaseList.SelectedIndex = lbDatabaseList.Items.IndexOf(dbName.ToUpper());
			}
			catch {}

		}
		private void LoadDatabases()
		{
			// The provider comes from the stored types and is asked for names using the stored
			// server and credentials.
			LorreviaProvider p = LorreviaProviderFactory.GetProvider(databaseType, application);
			var s = p.ListDatabases(server, login, password);

			foreach (string str in s)
			{
				if (str != this._ExcludeDatabase)
				{
					lbDatabaseList.Items.Add(str);
				}
			}
		}
		protected virtual void SelectDatabase()
		{
			// Starts as Cancel, so with no selection nothing is saved and DatabaseName keeps its
			// old value.
			DialogResult = DialogResult.Cancel;
			if (lbDatabaseList.SelectedIndex >= 0)
			{
				DialogResult = DialogResult.OK;
				this._DatabaseName = lbDatabaseList.Items[lbDatabaseList.SelectedIndex].ToString();
				
				//save the database name as the current database, so we won't have to ask again in the future
				ApplicationGlobal.User.SetApplicationDatabase(ApplicationGlobal.DatabaseSettings.AdminConnectionInformation, ApplicationGlobal.ApplicationConstants.ApplicationType, _DatabaseName);

				this.Close();
			}

		}
		private void okCancel1_OkClicked(object sender, System.EventArgs e)
		{
			SelectDatabase();
		}

		/// <summary>
		/// Double-clicking the list acts the same as pressing OK.
		/// </summary>
		private void listBox1_DoubleClick(object sender, EventArgs e)
		{
			SelectDatabase();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lbDatabaseList = new LanbeLia.Controls.Common.BListBox();
            this.okCancel1 = new LanbeLia.Controls.OkCancel();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.lbInstructions = new LanbeLia.Controls.Common.BLabel();
            this.SuspendLayout();
            // 
            // lbDatabaseList
            // 
            this.lbDatabaseList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbDatabaseList.FormattingEnabled = true;
            this.lbDatabaseList.Location = new System.Drawing.Point(13, 52);
            this.lbDatabaseList.Name = "lbDatabaseList";
            this.lbDatabaseList.Size = new System.Drawing.Size(291, 160);
            this.lbDatabaseList.TabIndex = 0;
            this.lbDatabaseList.DoubleClick += new System.EventHandler(this.listBox1_DoubleClick);
            // 
            // okCancel1
            // 
            this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.okCancel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
            this.okCancel1.CanceledEnabled = true;
            this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
            this.okCancel1.Location = new System.Drawing.Point(128, 231);
            this.okCancel1.MaximumSize = new System.Drawing.Size(0, 30);
            this.okCancel1.MinimumSize = new System.Drawing.Size(176, 30);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&OK";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = true;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new System.Drawing.Size(176, 30);
            this.okCancel1.TabIndex = 1;
            this.okCancel1.OkClicked += new System.EventHandler(this.okCancel1_OkClicked);
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(13, 223);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(291, 2);
            this.bevelLine1.TabIndex = 2;
            this.bevelLine1.TabStop = false;
            // 
            // lbInstructions
            // 
            this.lbInstructions.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbInstructions.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbInstructions.Location = new System.Drawing.Point(12, 9);
            this.lbInstructions.Name = "lbInstructions";
            this.lbInstructions.Size = new System.Drawing.Size(292, 29);
            this.lbInstructions.TabIndex = 3;
            this.lbInstructions.Text = "Available Databases";
            // 
            // SelectDatabaseDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(316, 270);
            this.ControlBox = false;
            this.Controls.Add(this.lbInstructions);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.okCancel1);
            this.Controls.Add(this.lbDatabaseList);
            this.Name = "SelectDatabaseDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select Database";
            this.ResumeLayout(false);

		}
		#endregion
	}

}
