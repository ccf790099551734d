/*
 * Lists SQL Server instances found on the network while leaving out instances on the local
 * machine, and lets the user pick one. The constructor shows a loading image, disables OK, and
 * starts a background worker that asks SqlDataSourceEnumerator for a DataTable of sources. When
 * the worker completes, the table fills the list, or an error box appears on failure. Choosing a
 * row copies its server name into a label exposed as SelectedServer, and a double-click or the
 * Enter key closes the form with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Security;
using LanbeLia.Security;
using MelveTor.Tools;
using MelveTor.Data;
using System.Data.Sql;
using System.Data;
using System.Data.SqlClient;

namespace LanbeLia.Database
{
   public class SQLNetworkOnlyDatabaseServerBrowser : BRALANORForm
   {
      #region Public Properties

      /// <summary>
      /// Returns the label text, which holds the last single-row selection; clearing the selection
      /// leaves the earlier text in place.
      /// </summary>
      public string SelectedServer
      {
         get { return labelSelectedServer.Text; }
      }

      #endregion

      #region Constructor / Dispose

      public SQLNetworkOnlyDatabaseServerBrowser()
      {
         InitializeComponent();

         pbProgress2.Visible = true;

         // OK stays disabled until UpdateListViews has filled the list, so it never turns on after
         // a failed load.
         okCancel1.OkEnabled = false;

         BRALANORBackgroundWorker workerLoadListview = new BRALANORBackgroundWorker(this);
         workerLoadListview.DoWork += new DoWorkEventHandler(worker_DoWork);
         workerLoadListview.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
         workerLoadListview.RunWorkerAsync();

      }

      #endregion

      #region Methods

      /// <summary>
      /// Rows are read by position: column 0 is the server, 1 the instance and 3 the version,
      /// matching the enumerator's table layout.
      /// </summary>
      private void UpdateListViews(DataTable dataTable)
      {
         lvNetwork.BeginUpdate();
         lvNetwork.Items.Clear();

         string machineName = SystemInformation.ComputerName;

         foreach (DataRow row in dataTable.Rows)
         {
            //The first column holds the Server Name
            string master = row[0].ToString();
            //The second column displays the instance name on the server, which can be MSSQLSERVER for the default instance or Named Instances
            string instance = row[1].ToString();
            //Database engine version
            string version = row[3].ToString();

            string sqlServerNameAndInstance = master.ToUpper();

            // When the instance matches the default instance name, that name is appended.
            // Otherwise the InstanceName column, the same value as column 1, is appended only when
            // it is not blank, so an empty instance leaves just the server name.
            if (instance.Trim().ToUpper().Contains(DbDefaultTools.DefaultSqlInstanceNameWithoutServer()))
            {
                sqlServerNameAndInstance += @"\" + instance;
            }
            else
            {
               string namedInstance = DataTools.ToType<string>(row["InstanceName"]);

               if (!string.IsNullOrEmpty(namedInstance) && (namedInstance.Trim().Length > 0))
               {
                     sqlServerNameAndInstance += @"\" + namedInstance;
               }
            }

            // Keeps the first three characters of the version; for example, "10.50.1600.1" becomes
            // "10.".
            if (version.Trim().Length >= 3) version = version.Substring(0, 3);

            // The leading space pads the text from the icon; UpdateLabel trims it off again.
            ListViewItem lvi = new ListViewItem( " " + sqlServerNameAndInstance );

            lvi.SubItems.Add( version );
            lvi.ImageIndex = 0;


            // The server name is compared with this computer's name, ignoring case and surrounding
            // spaces, and matches are dropped so only other machines are listed.
            if ( master.Trim().ToUpper().Equals( machineName.Trim().ToUpper() ) == false )
            {
                lvNetwork.Items.Add(lvi);
            }

         }

         // Only after the list is filled does the form swap from its loading state to the list,
         // labels and an enabled OK.
         okCancel1.OkEnabled = true;
         pbProgress2.Visible = false;
         lbLoading2.Visible = false;

         label2.Visible = true;
         labelSelectedServerLabel.Visible = true;
         labelSelectedServer.Visible = true;

         lvNetwork.EndUpdate();
      }

      private void UpdateLabel()
      {
         if ( lvNetwork.SelectedItems.Count == 1 )
         {
            // Sub-item 0 is the item's own text, meaning the server and instance name.
            labelSelectedServer.Text = lvNetwork.SelectedItems[0].SubItems[0].Text.Trim(); 
         }
      }

      private void SelectItem()
      {
          // Setting DialogResult closes the modal form; without exactly one selected row, the form
          // stays open.
          if (lvNetwork.Visible && lvNetwork.SelectedItems.Count == 1)
         {
            DialogResult = DialogResult.OK;
         }
      }

      protected override void OnClosing( CancelEventArgs e )
      {
         base.OnClosing( e );
      }

      #endregion

      #region Events


      void worker_RunWorkerCompleted( object sender, RunWorkerCompletedEventArgs e )
      {
         // A failed load or a null table shows an error and leaves the dialog in its loading state.
         if ( e.Error != null || e.Result == null )
         {
            BMessageBox.Show( "Error attempting to load SQL Servers.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
            return;
         }


         UpdateListViews( e.Result as DataTable );
      }

      void worker_DoWork( object sender, DoWorkEventArgs e )
      {
         // The network query can be slow, which is why it runs on the worker instead of the UI
         // thread; its table is handed to RunWorkerCompleted through e.Result.
         SqlDataSourceEnumerator instance = SqlDataSourceEnumerator.Instance;
         DataTable table = instance.GetDataSources();

         e.Result = table;
      }

      private void lvNetwork_SelectedIndexChanged( object sender, EventArgs e )
      {
         UpdateLabel();
      }

      private void lvNetwork_DoubleClick( object sender, EventArgs e )
      {
         SelectItem();
      }

      private void lvNetwork_KeyDown( object sender, KeyEventArgs e )
      {
         // The Enter key selects the same way a double-click does.
         if ( e.KeyCode == Keys.Return )
         {
            SelectItem();
         }
      }
      #endregion

      #region Dispose

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if ( disposing && ( components != null ) )
         {
            components.Dispose();
         }
         base.Dispose( disposing );
      }

      #endregion

      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( SQLNetworkOnlyDatabaseServerBrowser ) );
         this.imageList1 = new System.Windows.Forms.ImageList( this.components );
         this.labelSelectedServer = new LanbeLia.Controls.Common.BLabel();
         this.labelSelectedServerLabel = new LanbeLia.Controls.Common.BLabel();
         this.label2 = new LanbeLia.Controls.Common.BLabel();
         this.lvNetwork = new System.Windows.Forms.ListView();
         this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
         this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
         this.okCancel1 = new LanbeLia.Controls.OkCancel();
         this.lbLoading2 = new LanbeLia.Controls.Common.BLabel();
         this.bevelLine1 = new LanbeLia.Controls.BevelLine();
         this.pbProgress2 = new System.Windows.Forms.PictureBox();
         ((System.ComponentModel.ISupportInitialize)(this.pbProgress2)).BeginInit();
         this.SuspendLayout();
         // 
         // imageList1
         // 
         this.imageList1.ImageStream = ( (System.Windows.Forms.ImageListStreamer)( resources.GetObject( "imageList1.ImageStream" ) ) );
         this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
         this.imageList1.Images.SetKeyName( 0, "database_16x16.bmp" );
         // 
         // labelSelectedServer
         // 
         this.labelSelectedServer.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
         this.labelSelectedServer.AssociatedControl = null;
         this.labelSelectedServer.AutoSize = true;
         this.labelSelectedServer.BackColor = System.Drawing.Color.FromArgb( ( (int)( (byte)( 232 ) ) ), ( (int)( (byte)( 232 ) ) ), ( (int)( (byte)( 232 ) ) ) );
         this.labelSelectedServer.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.labelSelectedServer.Font = new System.Drawing.Font( "Tahoma", 8.25F );
         this.labelSelectedServer.ForeColor = System.Drawing.SystemColors.ControlText;
         this.labelSelectedServer.Location = new System.Drawing.Point( 122, 242 );
         this.labelSelectedServer.Name = "labelSelectedServer";
         this.labelSelectedServer.ReadOnly = false;
         this.labelSelectedServer.RequiredField = false;
         this.labelSelectedServer.Size = new System.Drawing.Size( 0, 13 );
         this.labelSelectedServer.TabIndex = 9;
         this.labelSelectedServer.Visible = false;
         // 
         // labelSelectedServerLabel
         // 
         this.labelSelectedServerLabel.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left ) ) );
         this.labelSelectedServerLabel.AssociatedControl = null;
         this.labelSelectedServerLabel.AutoSize = true;
         this.labelSelectedServerLabel.BackColor = System.Drawing.Color.FromArgb( ( (int)( (byte)( 232 ) ) ), ( (int)( (byte)( 232 ) ) ), ( (int)( (byte)( 232 ) ) ) );
         this.labelSelectedServerLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.labelSelectedServerLabel.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Bold );
         this.labelSelectedServerLabel.ForeColor = System.Drawing.SystemColors.ControlText;
         this.labelSelectedServerLabel.Location = new System.Drawing.Point( 16, 242 );
         this.labelSelectedServerLabel.Name = "labelSelectedServerLabel";
         this.labelSelectedServerLabel.ReadOnly = false;
         this.labelSelectedServerLabel.RequiredField = false;
         this.labelSelectedServerLabel.Size = new System.Drawing.Size( 100, 13 );
         this.labelSelectedServerLabel.TabIndex = 8;
         this.labelSelectedServerLabel.Text = "Selected Server:";
         this.labelSelectedServerLabel.Visible = false;
         // 
         // label2
         // 
         this.label2.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                     | System.Windows.Forms.AnchorStyles.Right ) ) );
         this.label2.AssociatedControl = null;
         this.label2.BackColor = System.Drawing.Color.FromArgb( ( (int)( (byte)( 232 ) ) ), ( (int)( (byte)( 232 ) ) ), ( (int)( (byte)( 232 ) ) ) );
         this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.label2.Font = new System.Drawing.Font( "Tahoma", 8.25F );
         this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
         this.label2.Location = new System.Drawing.Point( 12, 15 );
         this.label2.Name = "label2";
         this.label2.ReadOnly = false;
         this.label2.RequiredField = false;
         this.label2.Size = new System.Drawing.Size( 365, 28 );
         this.label2.TabIndex = 5;
         this.label2.Text = "S&elect a SQL Server instance in the network for your connection.";
         this.label2.Visible = false;
         // 
         // lvNetwork
         // 
         this.lvNetwork.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                     | System.Windows.Forms.AnchorStyles.Right ) ) );
         this.lvNetwork.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2,
            this.columnHeader4} );
         this.lvNetwork.ForeColor = System.Drawing.SystemColors.ControlText;
         this.lvNetwork.FullRowSelect = true;
         this.lvNetwork.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
         this.lvNetwork.Location = new System.Drawing.Point( 12, 46 );
         this.lvNetwork.MultiSelect = false;
         this.lvNetwork.Name = "lvNetwork";
         this.lvNetwork.Size = new System.Drawing.Size( 385, 186 );
         this.lvNetwork.SmallImageList = this.imageList1;
         this.lvNetwork.TabIndex = 4;
         this.lvNetwork.UseCompatibleStateImageBehavior = false;
         this.lvNetwork.View = System.Windows.Forms.View.Details;
         this.lvNetwork.DoubleClick += new System.EventHandler( this.lvNetwork_DoubleClick );
         this.lvNetwork.SelectedIndexChanged += new System.EventHandler( this.lvNetwork_SelectedIndexChanged );
         this.lvNetwork.KeyDown += new System.Windows.Forms.KeyEventHandler( this.lvNetwork_KeyDown );
         // 
         // columnHeader2
         // 
         this.columnHeader2.Text = "Database Engine";
         this.columnHeader2.Width = 250;
         // 
         // columnHeader4
         // 
         this.columnHeader4.Text = "Version";
         // 
         // okCancel1
         // 
         this.okCancel1.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
         this.okCancel1.AutoSyncApplicationDatabaseSettings = false;
         this.okCancel1.AutoSyncApplicationSettings = false;
         this.okCancel1.AutoSyncUserDatabaseSettings = false;
         this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
         this.okCancel1.CancelButtonText = "&Cancel";
         this.okCancel1.CanceledEnabled = true;
         this.okCancel1.EditMode = false;
         this.okCancel1.Font = new System.Drawing.Font( "Tahoma", 8.25F );
         this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
         this.okCancel1.Location = new System.Drawing.Point( 221, 270 );
         this.okCancel1.MaximumSize = new System.Drawing.Size( 0, 30 );
         this.okCancel1.MinimumSize = new System.Drawing.Size( 176, 30 );
         this.okCancel1.Name = "okCancel1";
         this.okCancel1.OkButtonText = "&OK";
         this.okCancel1.OkEnabled = true;
         this.okCancel1.ShowCancel = true;
         this.okCancel1.ShowOk = true;
         this.okCancel1.Size = new System.Drawing.Size( 176, 30 );
         this.okCancel1.TabIndex = 8;
         // 
         // lbLoading2
         // 
         this.lbLoading2.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                     | System.Windows.Forms.AnchorStyles.Right ) ) );
         this.lbLoading2.AssociatedControl = null;
         this.lbLoading2.BackColor = System.Drawing.Color.FromArgb( ( (int)( (byte)( 232 ) ) ), ( (int)( (byte)( 232 ) ) ), ( (int)( (byte)( 232 ) ) ) );
         this.lbLoading2.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.lbLoading2.Font = new System.Drawing.Font( "Tahoma", 8.25F );
         this.lbLoading2.ForeColor = System.Drawing.SystemColors.ControlText;
         this.lbLoading2.Location = new System.Drawing.Point( 11, 12 );
         this.lbLoading2.Name = "lbLoading2";
         this.lbLoading2.ReadOnly = false;
         this.lbLoading2.RequiredField = false;
         this.lbLoading2.Size = new System.Drawing.Size( 317, 23 );
         this.lbLoading2.TabIndex = 12;
         this.lbLoading2.Tag = "<ManualStyle>";
         this.lbLoading2.Text = "Loading information...";
         // 
         // bevelLine1
         // 
         this.bevelLine1.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left )
                     | System.Windows.Forms.AnchorStyles.Right ) ) );
         this.bevelLine1.Angle = 90;
         this.bevelLine1.Location = new System.Drawing.Point( 12, 262 );
         this.bevelLine1.Name = "bevelLine1";
         this.bevelLine1.Size = new System.Drawing.Size( 381, 2 );
         this.bevelLine1.TabIndex = 10;
         this.bevelLine1.TabStop = false;
         // 
         // pbProgress2
         // 
         this.pbProgress2.BackColor = System.Drawing.Color.Transparent;
         this.pbProgress2.Image = ( (System.Drawing.Image)( resources.GetObject( "pbProgress2.Image" ) ) );
         this.pbProgress2.Location = new System.Drawing.Point( 128, 13 );
         this.pbProgress2.Name = "pbProgress2";
         this.pbProgress2.Size = new System.Drawing.Size( 50, 13 );
         this.pbProgress2.TabIndex = 13;
         this.pbProgress2.TabStop = false;
         // 
         // SQLNetworkOnlyDatabaseServerBrowser
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size( 409, 306 );
         this.Controls.Add( this.pbProgress2 );
         this.Controls.Add( this.bevelLine1 );
         this.Controls.Add( this.lvNetwork );
         this.Controls.Add( this.okCancel1 );
         this.Controls.Add( this.lbLoading2 );
         this.Controls.Add( this.labelSelectedServerLabel );
         this.Controls.Add( this.labelSelectedServer );
         this.Controls.Add( this.label2 );
         this.Name = "SQLNetworkOnlyDatabaseServerBrowser";
         this.Text = "Browse for Network SQL Server";
         ( (System.ComponentModel.ISupportInitialize)( this.pbProgress2 ) ).EndInit();
         this.ResumeLayout( false );
         this.PerformLayout();

      }
      #endregion

      #region Variables

      private IContainer components;
      private OkCancel okCancel1;
      private ImageList imageList1;
      private BLabel labelSelectedServer;
      private BLabel labelSelectedServerLabel;
      private BLabel label2;
      private ListView lvNetwork;
      private ColumnHeader columnHeader2;
      private ColumnHeader columnHeader4;

      private BevelLine bevelLine1;
      private PictureBox pbProgress2;
      private BLabel lbLoading2;

      #endregion
   }
}
