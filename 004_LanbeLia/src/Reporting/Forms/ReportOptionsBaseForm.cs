/*
 * Hosts editing of a report view's options object in a dialog. The public constructor stores the
 * view, builds an options viewer through the overridable GetReportOptionsViewer and lays out the
 * bottom button strip. OnLoad saves the options, binds the viewer and then the form, and fixes the
 * layout. OnClosing either saves or reloads the options, depending on
 * ApplicationGlobal.ReportManager.EscapeKeySaveReportOptions and the DialogResult. The okToClose
 * field carries the OK decision from the click handler to OnClosing, and subclasses hook in
 * through OnOkClicked, OnEraseValues, OnReportOptionsSaving/Saved and OnShowReportFontsDialog.
 */
#region Imports

using System;
using System.ComponentModel;
using System.Windows.Forms;
using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using LanbeLia.UserInterface;
using MelveTor;
using MelveTor.Reporting;
using MelveTor.Settings;
using MelveTor.Tools;


#endregion

namespace LanbeLia.Reporting.Forms
{
	public class ReportOptionsBaseForm : BindableForm, IReportOptionsView
	{

		#region Properties


		public IReportView ActiveReportView
		{
			get
			{
				return ReportView;
			}
		}


		private bool _ShowEraseValuesButton = false;
		/// <summary>
		/// Changing the value re-lays the button row. When shown, the fonts button sits 6 px right
		/// of the erase button, and the reset button always sits 6 px right of the fonts button.
		/// With the designer sizes this gives erase at 12 (width 75), fonts at 12+75+6=93 (width
		/// 76) and reset at 93+76+6=175.
		/// </summary>
		[DefaultValue(false)]
		public bool ShowEraseValuesButton {
			get {
				return _ShowEraseValuesButton;
			}
			set {
				if (_ShowEraseValuesButton == value) return;
				_ShowEraseValuesButton = value;
				btnEraseValues.Visible = value;
				if (value == false) {
					btnReportFonts.Location = btnEraseValues.Location;
				}else {
					btnReportFonts.Location = new System.Drawing.Point(btnEraseValues.Location.X + btnEraseValues.Width +6,btnReportFonts.Location.Y);
				}
				btnResetReportFonts.Location = new System.Drawing.Point(btnReportFonts.Location.X + btnReportFonts.Width + 6, btnReportFonts.Location.Y);
			}
		}
		/// <summary>
		/// Bindings target the options object of ReportView, so this needs the view set by the
		/// public constructor.
		/// </summary>
		public override object BindableObject
		{
			get {
				return ReportView.ReportOptions;
			}
		}
		private IReportView _ReportView;
		public IReportView ReportView
		{
			get {
				return _ReportView;
			}
		}
		private ReportOptionsViewerBase _ReportOptionsViewer;
		public ReportOptionsViewerBase ReportOptionsViewer
		{
			get {
				return _ReportOptionsViewer;
			}
		}

		public string OkButtonText
		{
			get {
				return okCancel1.OkButtonText;
			}
			set {
				okCancel1.OkButtonText = value;
			}

		}

		private bool _UseReportNameTitleCasing = true;
		/// <summary>
		/// Read in OnShown to decide whether the report name is title-cased in the caption.
		/// </summary>
		public bool UseReportNameTitleCasing
		{
			get
			{
				return _UseReportNameTitleCasing;
			}
			set
			{
				if (_UseReportNameTitleCasing == value) return;
				_UseReportNameTitleCasing = value;
			}
		}

		#endregion


		#region Constructors

		/// <summary>
		/// Builds only the designer controls, leaving ReportView and ReportOptionsViewer null.
		/// </summary>
		protected ReportOptionsBaseForm()
		{
			InitializeComponent();
		}

		//==================================================
		public ReportOptionsBaseForm( IReportView reportView ) : this()
		{
			// In design mode construction stops here, so no view, viewer or font button handlers
			// are set up.
			if ( ControlTools.DesignMode() ) return;

        // The backing field is still false at this point, so the erase button is hidden and the
        // fonts button takes its place at X=12. The reset button then goes to 12+76+6=94.
        btnEraseValues.Visible = ShowEraseValuesButton;
        if (!btnEraseValues.Visible) {
            btnReportFonts.Location = btnEraseValues.Location;
        } else {
            btnReportFonts.Location = new System.Drawing.Point(btnEraseValues.Location.X + btnEraseValues.Width + 6, btnReportFonts.Location.Y);
        }
        btnResetReportFonts.Location = new System.Drawing.Point(btnReportFonts.Location.X + btnReportFonts.Width + 6, btnReportFonts.Location.Y);
        btnReportFonts.Click += new System.EventHandler(btnReportFonts_Click);
        btnResetReportFonts.Click += new System.EventHandler(btnResetReportFonts_Click);



			_ReportView            = reportView;

			
			// Called from the constructor, so an override runs before the subclass constructor
			// body. It can rely on ReportView, which is assigned just above.
			_ReportOptionsViewer      = GetReportOptionsViewer();


			ReportOptionsViewer.SetRecordViewerType(ViewerType.Edit);

			// In this mode any close saves through OnClosing, so Cancel is hidden and OK is
			// relabelled "&Close".
			if ( !ControlTools.DesignMode() && ApplicationGlobal.ReportManager.EscapeKeySaveReportOptions ) {
				okCancel1.ShowCancel = false;
				okCancel1.OkButtonText = "&Close";
			}

			btnReportFonts.Visible = ReportView.AllowFontCusomization;
			btnReportFonts.Enabled = ReportView.AllowFontCusomization;
        btnResetReportFonts.Visible = ReportView.AllowFontCusomization;
			btnResetReportFonts.Enabled = ReportView.AllowFontCusomization;

			if (reportView.AllowFontCusomization) {
				this.MinimumSize = new System.Drawing.Size(350, 200);
			}


		}

		/// <summary>
		/// Walks every descendant of c depth-first and sets both Allow flags on each BGLNumber
		/// control it finds.
		/// </summary>
		private void InitializeChildControls(Control c) {

			if (c.Controls.Count > 0) foreach (Control child in c.Controls) InitializeChildControls(child);
            if (c is LanbeLia.Controls.Common.BGLNumber) {
                ((c as LanbeLia.Controls.Common.BGLNumber)).AllowInactiveFieldSelect = true;
                ((c as LanbeLia.Controls.Common.BGLNumber)).AllowInactiveGLNumbers = true;
            }


		}



		#endregion


		#region Methods

		// Functions to bind object fields to form fields
		//---------------------------------------------------
		public void AddObjectLink( Control formControl,
			string dataSourcePropertyName,
			int maxLength )
		{
			// Each overload binds against ReportView.ReportOptions as it is when called, so call
			// these after construction.
			ControlTools.AddObjectLink( formControl,
				dataSourcePropertyName,
				ReportView.ReportOptions,
				maxLength );

		}

		//------------------------------------------
		public void AddObjectLink( Control formControl,
			string dataSourcePropertyName )
		{
			ControlTools.AddObjectLink( formControl,
				dataSourcePropertyName,
				ReportView.ReportOptions );
		}


		//------------------------------------------
		public void AddObjectLink( Control formControl,
			string controlProperty,
			string dataSourcePropertyName )
		{
			ControlTools.AddObjectLink( formControl,
				controlProperty,
				dataSourcePropertyName,
				ReportView.ReportOptions );
		}
		//---------------------------------------------------



		/// <summary>
		/// If overridden to return false, the dialog will not be closed
		/// when the Ok button is clicked.
		/// </summary>        
		public virtual bool OnOkClicked()
		{
			return true;
		}


		public virtual ReportOptionsViewerBase GetReportOptionsViewer()
		{
			return new ReportOptionsViewerBase(this);
		}

		public virtual void OnEraseValues() { }

		public virtual void OnReportOptionsSaved() { }

		public virtual void OnReportOptionsSaving() { }

		/// <summary>
		/// The fonts dialog works directly on the current options object, and its result is not
		/// checked.
		/// </summary>
		public virtual void OnShowReportFontsDialog() {
			using ( ReportDefaultFontSettingsForm fontsForm = new ReportDefaultFontSettingsForm( ReportView.ReportOptions ) ) {
				fontsForm.ShowDialog();
				return;
			}
		}


		#endregion


		#region Event Handlers

		/// <summary>
		/// Stays false until an OK click returns true from OnOkClicked. Outside escape-save mode,
		/// OnClosing blocks any close whose DialogResult is not Cancel while this is false.
		/// </summary>
		private bool okToClose = false;
		//------------------
		private void okCancel1_OkClicked( object sender,
			EventArgs e )
		{
			// In escape-save mode this handler returns without setting okToClose or closing the
			// form.
			if ( ApplicationGlobal.ReportManager.EscapeKeySaveReportOptions ) return;

			// The override's answer is stored before closing starts, because OnClosing reads it to
			// allow or cancel the close.
			okToClose = OnOkClicked();
			DialogResult = DialogResult.OK;
			Close();
		}

		private void okCancel1_CancelClicked( object sender,
			EventArgs e )
		{
			// A Cancel result makes OnClosing reload the options instead of saving them.
			DialogResult = DialogResult.Cancel;
			Close();
		}


		private void btnEraseValues_Click( object sender,
			EventArgs e )
		{
			OnEraseValues();
		}

		//============================================
		private void btnReportFonts_Click(object sender,
			EventArgs e) 
		{
			OnShowReportFontsDialog();		
		}

		//============================================
		private void btnResetReportFonts_Click(object sender,
			EventArgs e)
		{

			DialogResult response = BMessageBox.Show("Are you sure you wish to reset the fonts for this report to their default settings?", "Reset Report Fonts", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			// Any answer other than Yes leaves the fonts unchanged.
			if (response != DialogResult.Yes) return;			
			
			if (ReportView == null || ReportView.ReportOptions == null) {				
				BMessageBox.Show( "Error loading report options.  Cannot reset report fonts.", "Reset Report Fonts", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return;
			}
			ReportView.ResetReportFonts();
			BMessageBox.Show("Report fonts successfully reset.", "Reset Report Fonts", MessageBoxButtons.OK, MessageBoxIcon.Information);

		}



		public override Control GetLastControl() {
			return this.okCancel1.OKButton;
		}

		protected override void OnLoad( EventArgs e )
		{
			// Returns before base.OnLoad, so Load handlers do not run in the designer.
			if ( DesignMode) {
				return;
			}


			base.OnLoad(e);
			// Applies only to a form still at height 202 that holds exactly two controls, the
			// second being a ReportPopulationControl. The new height is 10 + control height + 6 +
			// the part of the form below the bevel line's parent. For example, a panel at Y=149
			// and a 120-high control give 10+120+6+(202-149)=189.
			if (Height == 202 && this.Controls.Count == 2 && this.Controls[1] is LanbeLia.Reporting.Controls.ReportPopulationControl) {				
				Height = 10 +  Controls[1].Height + 6 + (Height - bevelLine1.Parent.Location.Y);
			}
			// Keeps a 6 px margin on each side of the parent; without a parent, the width falls
			// back to the form width minus 30.
			bevelLine1.Location = new System.Drawing.Point(6, bevelLine1.Location.Y);
			if (bevelLine1.Parent != null)
			{
				bevelLine1.Width = bevelLine1.Parent.Width - 12;
			}
			else
			{
				bevelLine1.Width = this.Width - 30;
			}
			// Right-aligns the OK/Cancel pair 12 px from the parent edge; with the 424-wide panel
			// this is 424-176-12=236.
			okCancel1.Location = new System.Drawing.Point( okCancel1.Parent.Width - okCancel1.Width - 12, 15);

			if ( ReportView != null ) {
				try {

					// Options are saved before binding; a failure is reported to the user and
					// loading goes on.
					BaseSettingsManager.Save( ReportView.ReportOptions );

				}
				catch ( Exception ex ) {
					BMessageBoxWithDetails.ShowError( "Saving report options failed.", ex );
				}
			}


			// The viewer is notified and bound first, then the form's own links via SetupBinding.
			ReportOptionsViewer.OnViewLoaded();
			ReportOptionsViewer.SetupBinding();
			SetupBinding();

			// Gives the button panel the highest tab index so it follows the other controls in the
			// tab order.
			bPanel1.TabIndex = Controls.Count;
			foreach (Control c in Controls) InitializeChildControls(c);

		}

		protected override void OnShown( EventArgs e )
		{
			if ( ActiveReportView != null ) {
				if ( UseReportNameTitleCasing ) {
					// For example, a report named "aged debtors" becomes "Aged Debtors -
					// Options".
					Text = StringTools.ToTitleCase( ActiveReportView.ReportName ) + " -  Options";
				}
				else {
					Text = ActiveReportView.ReportName + " -  Options";
				}
			}
			base.OnShown(e);
		}

		protected override void OnClosing(CancelEventArgs e) {

			// Every close path runs OnOkClicked here; false cancels the close, and otherwise the
			// options are saved and the result forced to OK whatever started the close.
			if ( ApplicationGlobal.ReportManager.EscapeKeySaveReportOptions ) {
				okToClose = OnOkClicked();
				if ( !okToClose ) {
					e.Cancel = true;
					return;
				}

				OnReportOptionsSaving();
				if ( ReportView != null ) {
					try {
						BaseSettingsManager.Save( ReportView.ReportOptions );
					}
					catch ( Exception ex ) {
						BMessageBoxWithDetails.ShowError( "Saving report options failed.", ex );
					}
				}
				OnReportOptionsSaved();

				DialogResult = DialogResult.OK;
				return;

			}
			else {


				// A non-Cancel close goes ahead only after an accepted OK click, and then the
				// options are saved between the Saving and Saved hooks.
				if ( DialogResult != DialogResult.Cancel ) {

					if ( !okToClose ) {
						e.Cancel = true;
						return;
					}
					OnReportOptionsSaving();
					if ( ReportView != null ) {
						try {
							BaseSettingsManager.Save( ReportView.ReportOptions );
						}
						catch ( Exception ex ) {
							BMessageBoxWithDetails.ShowError( "Saving report options failed.", ex );
						}
					}
					OnReportOptionsSaved();

				} else if (DialogResult == DialogResult.Cancel) {
					//----------------------------------------
					// reload the report options object with data from a previous save, or default options
					if ( ReportView != null ) BaseSettingsManager.Load(ReportView.ReportOptions);
				}
			}
			// Runs after the save or reload, but not when the close was cancelled above, so the
			// active table view's block toolbar reflects the result.
			if ( ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.ActiveView != null && ApplicationGlobal.MainForm.ActiveView is LanbeLia.Controls.Common.TableView) {
				(ApplicationGlobal.MainForm.ActiveView as LanbeLia.Controls.Common.TableView).UpdateBlockToolbarItems();
			}
			base.OnClosing( e );
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null ) {
				components.Dispose();
			}

			// Drops the view reference and disposes the options viewer this form created.
			if ( disposing ) {
				_ReportView = null;
				if ( _ReportOptionsViewer != null ) {
					_ReportOptionsViewer.Dispose();
					_ReportOptionsViewer = null;
				}
			}
			base.Dispose( disposing );
		}


		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.bPanel1 = new LanbeLia.Controls.Common.BPanel();
			this.btnResetReportFonts = new LanbeLia.Controls.Common.BButton();
			this.btnReportFonts = new LanbeLia.Controls.Common.BButton();
			this.btnEraseValues = new LanbeLia.Controls.Common.BButton();
			this.okCancel1 = new LanbeLia.Controls.OkCancel();
			this.bevelLine1 = new LanbeLia.Controls.BevelLine();
			this.bPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// bPanel1
			// 
			this.bPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bPanel1.Controls.Add(this.btnResetReportFonts);
			this.bPanel1.Controls.Add(this.btnReportFonts);
			this.bPanel1.Controls.Add(this.btnEraseValues);
			this.bPanel1.Controls.Add(this.okCancel1);
			this.bPanel1.Controls.Add(this.bevelLine1);
			this.bPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bPanel1.Location = new System.Drawing.Point(0, 285);
			this.bPanel1.Name = "bPanel1";
			this.bPanel1.Size = new System.Drawing.Size(424, 53);
			this.bPanel1.TabIndex = 0;
			// 
			// btnResetReportFonts
			// 
			this.btnResetReportFonts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnResetReportFonts.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnResetReportFonts.BackColorOverride = System.Drawing.Color.WhiteSmoke;
			this.btnResetReportFonts.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnResetReportFonts.ForeColor = System.Drawing.Color.Black;
			this.btnResetReportFonts.ForeColorOverride = System.Drawing.SystemColors.ControlText;
			this.btnResetReportFonts.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnResetReportFonts.Location = new System.Drawing.Point(175, 14);
			this.btnResetReportFonts.Name = "btnResetReportFonts";
			this.btnResetReportFonts.ReadOnly = false;
			this.btnResetReportFonts.Size = new System.Drawing.Size(74, 23);
			this.btnResetReportFonts.TabIndex = 98;
			this.btnResetReportFonts.Text = "Reset Fonts";
			this.btnResetReportFonts.UseVisualStyleBackColor = false;
			// 
			// btnReportFonts
			// 
			this.btnReportFonts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnReportFonts.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnReportFonts.BackColorOverride = System.Drawing.Color.WhiteSmoke;
			this.btnReportFonts.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnReportFonts.ForeColor = System.Drawing.Color.Black;
			this.btnReportFonts.ForeColorOverride = System.Drawing.SystemColors.ControlText;
			this.btnReportFonts.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnReportFonts.Location = new System.Drawing.Point(93, 14);
			this.btnReportFonts.Name = "btnReportFonts";
			this.btnReportFonts.ReadOnly = false;
			this.btnReportFonts.Size = new System.Drawing.Size(76, 23);
			this.btnReportFonts.TabIndex = 97;
			this.btnReportFonts.Text = "Set Fonts...";
			this.btnReportFonts.UseVisualStyleBackColor = false;
			// 
			// btnEraseValues
			// 
			this.btnEraseValues.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnEraseValues.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnEraseValues.BackColorOverride = System.Drawing.Color.WhiteSmoke;
			this.btnEraseValues.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnEraseValues.ForeColor = System.Drawing.Color.Black;
			this.btnEraseValues.ForeColorOverride = System.Drawing.SystemColors.ControlText;
			this.btnEraseValues.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnEraseValues.Location = new System.Drawing.Point(12, 14);
			this.btnEraseValues.Name = "btnEraseValues";
			this.btnEraseValues.ReadOnly = false;
			this.btnEraseValues.Size = new System.Drawing.Size(75, 23);
			this.btnEraseValues.TabIndex = 3;
			this.btnEraseValues.Text = "Clear Values";
			this.btnEraseValues.UseVisualStyleBackColor = false;
			this.btnEraseValues.Visible = false;
			this.btnEraseValues.Click += new System.EventHandler(this.btnEraseValues_Click);
			// 
			// okCancel1
			// 
			this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
			this.okCancel1.CancelButtonText = "&Cancel";
			this.okCancel1.CanceledEnabled = true;
			this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
			this.okCancel1.Location = new System.Drawing.Point(236, 14);
			this.okCancel1.MaximumSize = new System.Drawing.Size(0, 23);
			this.okCancel1.MinimumSize = new System.Drawing.Size(176, 25);
			this.okCancel1.Name = "okCancel1";
			this.okCancel1.OkButtonText = "&OK";
			this.okCancel1.OkEnabled = true;
			this.okCancel1.ShowCancel = true;
			this.okCancel1.ShowOk = true;
			this.okCancel1.Size = new System.Drawing.Size(176, 25);
			this.okCancel1.TabIndex = 2;
			this.okCancel1.OkClicked += new System.EventHandler(this.okCancel1_OkClicked);
			this.okCancel1.CancelClicked += new System.EventHandler(this.okCancel1_CancelClicked);
			// 
			// bevelLine1
			// 
			this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.bevelLine1.Angle = 90;
			this.bevelLine1.Location = new System.Drawing.Point(12, 6);
			this.bevelLine1.Name = "bevelLine1";
			this.bevelLine1.Size = new System.Drawing.Size(400, 2);
			this.bevelLine1.TabIndex = 1;
			this.bevelLine1.TabStop = false;
			// 
			// ReportOptionsBaseForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ClientSize = new System.Drawing.Size(424, 338);
			this.Controls.Add(this.bPanel1);
			this.Name = "ReportOptionsBaseForm";
			this.Text = "Report Options";
			this.bPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		public LanbeLia.Controls.BevelLine bevelLine1;
		protected LanbeLia.Controls.OkCancel okCancel1;
		public LanbeLia.Controls.Common.BButton btnEraseValues;
      protected LanbeLia.Controls.Common.BPanel bPanel1;
      protected LanbeLia.Controls.Common.BButton btnReportFonts;
      protected LanbeLia.Controls.Common.BButton btnResetReportFonts;
      private System.ComponentModel.IContainer components;
		#endregion
	}
}
