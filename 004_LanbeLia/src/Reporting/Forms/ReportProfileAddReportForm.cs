/*
 * Shows a dialog that lets the user pick a visible report category and report, give it a display
 * name, and append it to an existing report profile. The constructor keeps the caller's profile
 * id, typed dataset and report grid, then fills the category list; that fills the report list and
 * a default display name. Committing either combo repeats the matching step. The Add button checks
 * the selection and the name, rejects names already shown in the grid, inserts a database record,
 * adds a matching dataset row, selects the last grid row and writes an audit record.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Controls.Internal;
using LanbeLia.Dialog.Base;
using LanbeLia.Reporting.Other;
using LanbeLia.Settings;
using LanbeLia.UserInterface;

using MelveTor;
using MelveTor.Data.Auditing;
using MelveTor.Reporting;
using MelveTor.Tools;

namespace LanbeLia.Reporting.Forms
{
    public class ReportProfileAddReportForm : BRALANORForm
    {
        #region "Properties"

        private string _ReportDisplayName = null;

        public string ReportDisplayName
        {
            get { return _ReportDisplayName; }
            set
            {
                if ( _ReportDisplayName == value )return;
                _ReportDisplayName = value;
            }
        }

        private string _SelectedCategory = null;

        public string SelectedCategory
        {
            get { return _SelectedCategory; }
        }

        /// <summary>
        /// Set only by the Add button handler from the chosen report object, so it stays null until
        /// the user has clicked Add with a report selected.
        /// </summary>
        private string _SelectedReportName = null;

        public string SelectedReportName
        {
            get { return _SelectedReportName; }
        }

        #endregion

        #region "Local Variables"

        /// <summary>
        /// Overwritten in the constructor; it becomes the ReportProfileID of every inserted detail
        /// record.
        /// </summary>
        private long curProfileID = -1;

        #endregion

        #region "Constructors"

        /// <summary>
        /// The dataset and grid belong to the caller, and new rows are added to them directly.
        /// LoadCategories must run after InitializeComponent because it fills the combos that
        /// method creates.
        /// </summary>
        public ReportProfileAddReportForm( long curProfileID, ReportProfileDataSet dataSource, BDoubleBufferDataGridView gridReports )
        {
            InitializeComponent();

            this.curProfileID = curProfileID;

            this.dataSource = dataSource;
            this.gridReports = gridReports;

            CommitControlData += new CommitControlDataEvent( ReportProfileAddReportForm_CommitControlData );

            // Load Up Report Categories
            LoadCategories();
        }

        #endregion

        #region "Event Handlers"

        /// <summary>
        /// Changing the category rebuilds the report list. Changing the report resets the display
        /// name text, which replaces anything the user typed.
        /// </summary>
        void ReportProfileAddReportForm_CommitControlData( object previousValue, Control control, System.ComponentModel.CancelEventArgs e )
        {
            if ( control.Equals( comboCategory ) )
            {
                CategorySelected();
            }
            else if ( control.Equals( comboReportName ) )
            {
                SetActiveReport();
            }
        }

        private void btnAddToProfile_Click( object sender, EventArgs e )
        {
            // Validate data input
            if ( comboReportName.SelectedItem != null )
            {
                // The cast relies on CategorySelected adding only ReportObject items. The category
                // name is read from the report itself, not from the category combo.
                var reportObject = ( ReportObject ) comboReportName.SelectedItem;

                _SelectedCategory = reportObject.Category.Name;
                _SelectedReportName = reportObject.Name;

                _ReportDisplayName = tbReportDisplayname.Text;

                // A blank text box falls back to the default form: category "Billing" and report
                // "Summary" give "Billing - Summary".
                if ( string.IsNullOrEmpty( _ReportDisplayName ) )
                {
                    _ReportDisplayName = _SelectedCategory + " - " + _SelectedReportName;
                }
            }

            // The checks run in this order: report, category, display name. Each failure shows an
            // error balloon anchored to the field concerned and returns, so the dialog stays open
            // for correction.
            if ( string.IsNullOrEmpty( SelectedReportName ) )
            {
                string msg = "You must first select a report to add.";
                string msgCaption = "Error";

                var b = BalloonTip.GetBallonTip();
                b.Format( comboReportName, BalloonTipType.MessageBalloon, msgCaption, msg, BalloonAlignment.BottomRight, BalloonTipIcon.Error );
                b.Show();

                return;
            }

            if ( string.IsNullOrEmpty( SelectedCategory ) )
            {
                string msg = "You must first select a report category first.";
                string msgCaption = "Error";

                var b = BalloonTip.GetBallonTip();
                b.Format( comboCategory, BalloonTipType.MessageBalloon, msgCaption, msg, BalloonAlignment.BottomRight, BalloonTipIcon.Error );
                b.Show();
                return;
            }

            if ( string.IsNullOrEmpty( ReportDisplayName ) )
            {
                string msg = "You must first set a display name for this report.";
                string msgCaption = "Error";

                var b = BalloonTip.GetBallonTip();
                b.Format( tbReportDisplayname, BalloonTipType.MessageBalloon, msgCaption, msg, BalloonAlignment.BottomRight, BalloonTipIcon.Error );
                b.Show();
                return;
            }

            // Prevent Duplicate Names IN THE PROFILE
            foreach ( DataGridViewRow row in gridReports.Rows )
            {
                // Every grid row is assumed to be bound to a DataRowView. Names are compared in
                // lower case, so "Summary" and "summary" count as the same name. Tables without
                // the column are skipped.
                var dr = ( row.DataBoundItem as DataRowView ).Row;

                if ( dr.Table.Columns.Contains( "reportDisplayName" ) )
                {
                    if ( ReportDisplayName.ToLower() == DataTools.ToType<string>( dr[ "reportDisplayName" ] ).ToLower() )
                    {
                        string msg = "The name '" + ReportDisplayName + "' is already used in this profile.  You must provide a unique name.";
                        string msgCaption = "Error";

                        var b = BalloonTip.GetBallonTip();
                        b.Format( tbReportDisplayname, BalloonTipType.MessageBalloon, msgCaption, msg, BalloonAlignment.BottomRight, BalloonTipIcon.Error );
                        b.Show();
                        return;
                    }
                }
            }

            // DO IT
            AddReportToProfile();
        }

        /// <summary>
        /// Only categories flagged VisibleToUser are listed. Setting index 0 assumes at least one
        /// such category exists. CategorySelected is then called directly to fill the report list.
        /// </summary>
        private void LoadCategories()
        {
            comboCategory.Items.Clear();

            foreach ( ReportCategory c in ApplicationGlobal.ReportManager.Categories.Values )
            {
                if ( c.VisibleToUser )
                    comboCategory.Items.Add( c );
            }

            comboCategory.SelectedIndex = 0;

            CategorySelected();
        }

        /// <summary>
        /// Lists only the reports that are visible under the current user's settings. If none
        /// qualify, the report combo stays empty and the display name text is left as it was.
        /// </summary>
        private void CategorySelected()
        {
            comboReportName.Items.Clear();

            var curCategory = ( ReportCategory ) comboCategory.SelectedItem;

            foreach ( ReportObject rpt in curCategory.Reports )
            {
                if ( rpt.IsVisible( ApplicationGlobal.UserApplicationSettings ) )
                {
                    comboReportName.Items.Add( rpt );
                }
            }

            if ( comboReportName.ItemCount > 0 )
            {
                comboReportName.SelectedIndex = 0;

                SetActiveReport();
            }
        }

        /// <summary>
        /// Called for each report change, so the text box always starts from the "Category -
        /// Report" default.
        /// </summary>
        private void SetActiveReport()
        {
            var ro = ( ReportObject ) comboReportName.SelectedItem;
            tbReportDisplayname.Text = ro.Category.Name + " - " + ro.Name;
        }

        /// <summary>
        /// The guard repeats the validation checks, so calling this without a prior selection does
        /// nothing.
        /// </summary>
        private void AddReportToProfile()
        {
            if ( !string.IsNullOrEmpty( SelectedReportName ) && !string.IsNullOrEmpty( SelectedCategory ) )
            {
                var tableData = new Dictionary<string,object>();
                tableData.Add( "ReportProfileID", curProfileID );
                tableData.Add( "reportName", SelectedReportName );
                tableData.Add( "reportCategory", SelectedCategory );
                tableData.Add( "reportPopulation", MelveTor.Population.Adult );
                tableData.Add( "reportDisplayName", ReportDisplayName );
                tableData.Add( "orderIndex", dataSource.ReportProfileDetails.Count );

                try
                {
                    // The database insert happens first so the dataset row can carry the id that
                    // the database returned.
                    long id = Convert.ToInt64( DataTools.InsertRecord( ApplicationGlobal.DatabaseSettings.AdminConnectionInformation, "ReportProfileDetails", tableData ) );

                    //  Create a new profile object
                    var newProfile = dataSource.ReportProfileDetails.NewReportProfileDetailsRow();
                    newProfile.id = id;
                    newProfile.ReportProfileID = curProfileID;
                    newProfile.reportName = SelectedReportName;
                    newProfile.reportCategory = SelectedCategory;
                    newProfile.reportPopulation = ( int ) MelveTor.Population.Adult;
                    newProfile.reportDisplayName = ReportDisplayName;
                    newProfile.orderIndex = dataSource.ReportProfileDetails.Count;

                    dataSource.ReportProfileDetails.AddReportProfileDetailsRow( newProfile );

                    gridReports.ClearSelection();
                    // Assumes the added row appears as the grid's last row, so the new entry
                    // becomes current and selected.
                    gridReports.CurrentCell = gridReports.Rows[ gridReports.Rows.Count - 1 ].Cells[ 0 ];
                    gridReports.Rows[ gridReports.Rows.Count - 1 ].Selected = true;

                    var auditRecord = new AuditRecord();
                    auditRecord.UserName = ApplicationGlobal.User.Username;
                    auditRecord.AuditDate = DateTime.Now;
                    auditRecord.AuditType = AuditTypes.InsertRecord;
                    auditRecord.ReferenceTable = "ReportProfile";
                    auditRecord.ReferenceId = 0;
                    // ReportProfileRow follows the dataset relation to the parent profile, so that
                    // profile row must be present in the dataset.
                    auditRecord.Description = "Added Report '" + newProfile.reportName + "' to Profile '" + newProfile.ReportProfileRow.profileName + "'.";
                    auditRecord.ReferenceField1 = newProfile.ReportProfileRow.profileName;
                    auditRecord.ReferenceFieldLabel1 = "Profile Name";
                    auditRecord.ReferenceField2 = newProfile.reportName;
                    auditRecord.ReferenceFieldLabel2 = "Report Name";
                    auditRecord.ReferenceField3 = newProfile.reportDisplayName;
                    auditRecord.ReferenceFieldLabel3 = "Display Name";
                    AuditManager.InsertAuditRecord( auditRecord, ApplicationGlobal.DatabaseSettings.AdminConnectionInformation );
                }
                catch
                {
                    // Any exception from the insert, row creation, grid selection or audit shows
                    // this one message. A database record inserted before the failure is not
                    // removed here.
                    BMessageBox.ShowError( "Error attempting to add report to profile." );
                }
            }
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Standard designer disposal of the component container, followed by the base form's
        /// cleanup.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer layout. The OK button is hidden and the cancel button reads "Close". The report
        /// combo is sorted, so reports appear alphabetically whatever order they were added in.
        /// Only the Add button's click is wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbReportDisplayname = new LanbeLia.Controls.Common.BTextBox();
            this.lbReportDisplayName = new LanbeLia.Controls.Common.BLabel();
            this.label7 = new LanbeLia.Controls.Common.BLabel();
            this.label1 = new LanbeLia.Controls.Common.BLabel();
            this.comboCategory = new LanbeLia.Controls.Common.BComboBox();
            this.comboReportName = new LanbeLia.Controls.Common.BComboBox();
            this.okCancel1 = new LanbeLia.Controls.OkCancel();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.btnAddToProfile = new LanbeLia.Controls.Common.BButton();
            this.SuspendLayout();
            // 
            // tbReportDisplayname
            // 
            this.tbReportDisplayname.AssociatedLabel = null;
            this.tbReportDisplayname.BackColor = System.Drawing.SystemColors.Window;
            this.tbReportDisplayname.EditingControlDataGridView = null;
            this.tbReportDisplayname.EditingControlFormattedValue = "";
            this.tbReportDisplayname.EditingControlRowIndex = 0;
            this.tbReportDisplayname.EditingControlValueChanged = false;
            this.tbReportDisplayname.EmptyValueMessage = "";
            this.tbReportDisplayname.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 0 ) ) );
            this.tbReportDisplayname.ForeColor = System.Drawing.Color.Maroon;
            this.tbReportDisplayname.Location = new System.Drawing.Point( 120, 65 );
            this.tbReportDisplayname.Name = "tbReportDisplayname";
            this.tbReportDisplayname.NotUniqueMessage = "";
            this.tbReportDisplayname.PadCharacter = null;
            this.tbReportDisplayname.RequiredField = false;
            this.tbReportDisplayname.RequireUnique = false;
            this.tbReportDisplayname.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbReportDisplayname.Size = new System.Drawing.Size( 253, 20 );
            this.tbReportDisplayname.TabIndex = 13;
            this.tbReportDisplayname.ValidateField = true;
            // 
            // lbReportDisplayName
            // 
            this.lbReportDisplayName.AssociatedControl = null;
            this.lbReportDisplayName.AutoSize = true;
            this.lbReportDisplayName.BackColor = System.Drawing.Color.FromArgb( ( ( int ) ( ( ( byte ) ( 232 ) ) ) ), ( ( int ) ( ( ( byte ) ( 232 ) ) ) ), ( ( int ) ( ( ( byte ) ( 232 ) ) ) ) );
            this.lbReportDisplayName.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbReportDisplayName.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 0 ) ) );
            this.lbReportDisplayName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbReportDisplayName.Location = new System.Drawing.Point( 7, 68 );
            this.lbReportDisplayName.Name = "lbReportDisplayName";
            this.lbReportDisplayName.ReadOnly = false;
            this.lbReportDisplayName.RequiredField = false;
            this.lbReportDisplayName.Size = new System.Drawing.Size( 111, 13 );
            this.lbReportDisplayName.TabIndex = 5;
            this.lbReportDisplayName.Text = "Report Display Name:";
            this.lbReportDisplayName.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label7
            // 
            this.label7.AssociatedControl = null;
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.FromArgb( ( ( int ) ( ( ( byte ) ( 232 ) ) ) ), ( ( int ) ( ( ( byte ) ( 232 ) ) ) ), ( ( int ) ( ( ( byte ) ( 232 ) ) ) ) );
            this.label7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label7.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 0 ) ) );
            this.label7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label7.Location = new System.Drawing.Point( 22, 15 );
            this.label7.Name = "label7";
            this.label7.ReadOnly = false;
            this.label7.RequiredField = false;
            this.label7.Size = new System.Drawing.Size( 92, 13 );
            this.label7.TabIndex = 0;
            this.label7.Text = "Report Category:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label1
            // 
            this.label1.AssociatedControl = null;
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.FromArgb( ( ( int ) ( ( ( byte ) ( 232 ) ) ) ), ( ( int ) ( ( ( byte ) ( 232 ) ) ) ), ( ( int ) ( ( ( byte ) ( 232 ) ) ) ) );
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label1.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 0 ) ) );
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point( 40, 41 );
            this.label1.Name = "label1";
            this.label1.ReadOnly = false;
            this.label1.RequiredField = false;
            this.label1.Size = new System.Drawing.Size( 74, 13 );
            this.label1.TabIndex = 2;
            this.label1.Text = "Report Name:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // comboCategory
            // 
            this.comboCategory.AssociatedLabel = null;
            this.comboCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboCategory.EditingControlDataGridView = null;
            this.comboCategory.EditingControlFormattedValue = "";
            this.comboCategory.EditingControlRowIndex = 0;
            this.comboCategory.EditingControlValueChanged = false;
            this.comboCategory.EmptyValueMessage = "";
            this.comboCategory.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 0 ) ) );
            this.comboCategory.ForeColor = System.Drawing.Color.Green;
            this.comboCategory.FormattingEnabled = true;
            this.comboCategory.IndexBased = false;
            this.comboCategory.Location = new System.Drawing.Point( 120, 12 );
            this.comboCategory.Margin = new System.Windows.Forms.Padding( 3, 3, 3, 2 );
            this.comboCategory.Name = "comboCategory";
            this.comboCategory.NotUniqueMessage = "";
            this.comboCategory.ReadOnly = false;
            this.comboCategory.RequiredField = false;
            this.comboCategory.RequireUnique = false;
            this.comboCategory.Size = new System.Drawing.Size( 253, 21 );
            this.comboCategory.TabIndex = 1;
            this.comboCategory.ValidateField = true;
            // 
            // comboReportName
            // 
            this.comboReportName.AssociatedLabel = null;
            this.comboReportName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboReportName.EditingControlDataGridView = null;
            this.comboReportName.EditingControlFormattedValue = "";
            this.comboReportName.EditingControlRowIndex = 0;
            this.comboReportName.EditingControlValueChanged = false;
            this.comboReportName.EmptyValueMessage = "";
            this.comboReportName.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 0 ) ) );
            this.comboReportName.ForeColor = System.Drawing.Color.Green;
            this.comboReportName.FormattingEnabled = true;
            this.comboReportName.IndexBased = false;
            this.comboReportName.Location = new System.Drawing.Point( 120, 38 );
            this.comboReportName.Margin = new System.Windows.Forms.Padding( 3, 1, 3, 3 );
            this.comboReportName.Name = "comboReportName";
            this.comboReportName.NotUniqueMessage = "";
            this.comboReportName.ReadOnly = false;
            this.comboReportName.RequiredField = false;
            this.comboReportName.RequireUnique = false;
            this.comboReportName.Size = new System.Drawing.Size( 253, 21 );
            this.comboReportName.Sorted = true;
            this.comboReportName.TabIndex = 3;
            this.comboReportName.ValidateField = true;
            // 
            // okCancel1
            // 
            this.okCancel1.AutoSyncApplicationDatabaseSettings = false;
            this.okCancel1.AutoSyncApplicationSettings = false;
            this.okCancel1.AutoSyncUserDatabaseSettings = false;
            this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Close";
            this.okCancel1.CanceledEnabled = true;
            this.okCancel1.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 0 ) ) );
            this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
            this.okCancel1.Location = new System.Drawing.Point( 224, 128 );
            this.okCancel1.MaximumSize = new System.Drawing.Size( 0, 23 );
            this.okCancel1.MinimumSize = new System.Drawing.Size( 176, 25 );
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&Ok";
            this.okCancel1.OkEnabled = false;
            this.okCancel1.ShowCancel = true;
            this.okCancel1.ShowOk = false;
            this.okCancel1.Size = new System.Drawing.Size( 176, 25 );
            this.okCancel1.TabIndex = 8;
            // 
            // bevelLine1
            // 
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point( 12, 120 );
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size( 393, 2 );
            this.bevelLine1.TabIndex = 7;
            this.bevelLine1.TabStop = false;
            // 
            // btnAddToProfile
            // 
            this.btnAddToProfile.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnAddToProfile.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 0 ) ) );
            this.btnAddToProfile.ForeColor = System.Drawing.Color.Black;
            this.btnAddToProfile.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddToProfile.Location = new System.Drawing.Point( 120, 91 );
            this.btnAddToProfile.Name = "btnAddToProfile";
            this.btnAddToProfile.ReadOnly = false;
            this.btnAddToProfile.Size = new System.Drawing.Size( 132, 23 );
            this.btnAddToProfile.TabIndex = 6;
            this.btnAddToProfile.Text = "&Add To Profile";
            this.btnAddToProfile.UseVisualStyleBackColor = false;
            this.btnAddToProfile.Click += new System.EventHandler( this.btnAddToProfile_Click );
            // 
            // ReportProfileAddReportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 411, 159 );
            this.Controls.Add( this.btnAddToProfile );
            this.Controls.Add( this.tbReportDisplayname );
            this.Controls.Add( this.lbReportDisplayName );
            this.Controls.Add( this.label7 );
            this.Controls.Add( this.label1 );
            this.Controls.Add( this.comboCategory );
            this.Controls.Add( this.comboReportName );
            this.Controls.Add( this.okCancel1 );
            this.Controls.Add( this.bevelLine1 );
            this.Name = "ReportProfileAddReportForm";
            this.Text = "Add Report";
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Supplied by the constructor and shared with the caller, which sees the row added by
        /// AddReportToProfile.
        /// </summary>
        private LanbeLia.Reporting.Other.ReportProfileDataSet dataSource;
        private BDoubleBufferDataGridView gridReports;
        private System.ComponentModel.IContainer components;


        private BTextBox tbReportDisplayname;
        private BLabel lbReportDisplayName;
        private BLabel label7;
        private BLabel label1;
        private BComboBox comboCategory;
        private BComboBox comboReportName;
        private OkCancel okCancel1;
        private BevelLine bevelLine1;
        private BButton btnAddToProfile;

    }
}
