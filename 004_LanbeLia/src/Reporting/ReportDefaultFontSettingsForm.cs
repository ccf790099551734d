/*
 * Lets the user pick a font for each of eight report sections and preview it before committing.
 * The constructor copies the fonts from a ReportOptionsBase into private working fields, using
 * Courier New 8 wherever a font is null, then shows them through UpdateFontLinks. Clicking a
 * section's link runs SelectFont and refreshes only that section's link and sample, while "Set All
 * Fonts" applies one chosen font to every section. Edits live only in the working fields until the
 * OK handler copies them back into Options and saves the fixed-width checkbox state to the
 * application database settings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using MelveTor;
using MelveTor.Reporting;

using LanbeLia.Dialog;
using LanbeLia.Settings;
using LanbeLia.Tools;

namespace LanbeLia.Reporting
{
    public class ReportDefaultFontSettingsForm : LanbeLia.Dialog.Base.BRALANORForm
    {
        /// <summary>
        /// Returns the same object given to the constructor, or the one created when null was
        /// passed, so the caller reads the chosen fonts from it after OK.
        /// </summary>
        public ReportOptionsBase Options { get { return this.reportOptions; } }

        private ReportOptionsBase reportOptions;
        /// <summary>
        /// Working copies that collect edits. After the public constructor each one holds a font,
        /// taken from the options or defaulted to Courier New 8.
        /// </summary>
        private Font _FontDefaultPageHeader;
        private Font _FontDefaultColumnNames;
        private Font _FontDefaultRunDate;
        private Font _FontDefaultPageNumber;
        private Font _FontDefaultGroupHeader;
        private Font _FontDefaultGroupFooter;
        private Font _FontDefaultDetail;
        private Font _FontDefaultReportFooter;


        /// <summary>
        /// Builds only the designer layout. No handlers are attached and the font fields stay null,
        /// so links in a form made this way do nothing.
        /// </summary>
        private ReportDefaultFontSettingsForm()
        {
            InitializeComponent();
        }

        public ReportDefaultFontSettingsForm(ReportOptionsBase options)
        {
            InitializeComponent();
            this.AutoSyncApplicationDatabaseSettings = true;

            if (options == null)
                options = new ReportOptionsBase( true );

            // Kept by reference, so the OK handler changes the caller's object rather than a copy.
            this.reportOptions = options;

            // Each section follows the same rule: a null option becomes a new 8-point Courier New
            // font; otherwise the option's Font instance itself is shared, not cloned.
            if (options.FontDefaultPageHeader == null)
                _FontDefaultPageHeader = new Font("Courier New", 8);
            else
                _FontDefaultPageHeader = options.FontDefaultPageHeader;

            if (options.FontDefaultColumnNames == null)
                _FontDefaultColumnNames = new Font("Courier New", 8);
            else
                _FontDefaultColumnNames = options.FontDefaultColumnNames;

            if (options.FontDefaultRunDate == null)
                _FontDefaultRunDate = new Font("Courier New", 8);
            else
                _FontDefaultRunDate = options.FontDefaultRunDate;

            if (options.FontDefaultPageNumber == null)
                _FontDefaultPageNumber = new Font("Courier New", 8);
            else
                _FontDefaultPageNumber = options.FontDefaultPageNumber;

            if (options.FontDefaultGroupHeader == null)
                _FontDefaultGroupHeader = new Font("Courier New", 8);
            else
                _FontDefaultGroupHeader = options.FontDefaultGroupHeader;

            if (options.FontDefaultGroupFooter == null)
                _FontDefaultGroupFooter = new Font("Courier New", 8);
            else
                _FontDefaultGroupFooter = options.FontDefaultGroupFooter;

            if (options.FontDefaultDetail == null)
                _FontDefaultDetail = new Font("Courier New", 8);
            else
                _FontDefaultDetail = options.FontDefaultDetail;

            if (options.FontDefaultReportFooter == null)
                _FontDefaultReportFooter = new Font("Courier New", 8);
            else
                _FontDefaultReportFooter = options.FontDefaultReportFooter;


            // Must come after all eight fields are set, because it reads every one of them to
            // replace the designer's placeholder link text and the Tahoma sample fonts.
            UpdateFontLinks();

            // SelectFont and the set-all handler read this checkbox each time a dialog opens, so
            // toggling it affects the next pick without a restart.
            this.ckShowOnlyFixedWidth.Checked = ApplicationGlobal.ApplicationDatabaseSettings.ShowOnlyFixedWidthFontsForReportDefaultFonts;

            // Handlers are attached only here, after the initial display, so each click works on
            // fields that already hold fonts.
            this.llSetAllFonts.LinkClicked += new LinkLabelLinkClickedEventHandler(llSetAllFonts_LinkClicked);

            this.linkPageHeader.LinkClicked += new LinkLabelLinkClickedEventHandler(linkPageHeader_LinkClicked);
            this.linkRunDate.LinkClicked += new LinkLabelLinkClickedEventHandler(linkRunDate_LinkClicked);
            this.linkColumnNames.LinkClicked += new LinkLabelLinkClickedEventHandler(linkColumnNames_LinkClicked);
            this.linkPageNumber.LinkClicked += new LinkLabelLinkClickedEventHandler(linkPageNumber_LinkClicked);
            this.linkGroupHeader.LinkClicked += new LinkLabelLinkClickedEventHandler(linkGroupHeader_LinkClicked);
            this.linkReportFooter.LinkClicked += new LinkLabelLinkClickedEventHandler(linkReportFooter_LinkClicked);
            this.linkDetails.LinkClicked += new LinkLabelLinkClickedEventHandler(linkDetails_LinkClicked);
            this.linkGroupFooter.LinkClicked += new LinkLabelLinkClickedEventHandler(linkGroupFooter_LinkClicked);

            // Only this handler writes anything back; closing any other way leaves Options and the
            // stored setting unchanged.
            this.okCancel1.OkClicked += new EventHandler(okCancel1_OkClicked);
        }


        /// <summary>
        /// Refreshes every link caption and sample from the working fields. It is used after
        /// construction and after "Set All Fonts"; single-section handlers update just their own
        /// pair.
        /// </summary>
        private void UpdateFontLinks()
        {
            this.linkPageHeader.Text = GetFontDescriptionText( _FontDefaultPageHeader );
            this.linkColumnNames.Text = GetFontDescriptionText(_FontDefaultColumnNames);
            this.linkRunDate.Text = GetFontDescriptionText(_FontDefaultRunDate);
            this.linkPageNumber.Text = GetFontDescriptionText(_FontDefaultPageNumber);
            this.linkGroupHeader.Text = GetFontDescriptionText(_FontDefaultGroupHeader);
            this.linkGroupFooter.Text = GetFontDescriptionText(_FontDefaultGroupFooter);
            this.linkDetails.Text = GetFontDescriptionText(_FontDefaultDetail);
            this.linkReportFooter.Text = GetFontDescriptionText(_FontDefaultReportFooter);

            this.rtSamplePageHeader.Font = _FontDefaultPageHeader;
            this.rtSampleRunDate.Font = _FontDefaultRunDate;
            this.rtSampleColumnNames.Font = _FontDefaultColumnNames;
            this.rtSamplePageNumber.Font = _FontDefaultPageNumber;
            this.rtSampleGroupHeader.Font = _FontDefaultGroupHeader;
            this.rtSampleGroupFooter.Font = _FontDefaultGroupFooter;
            this.rtSampleDetails.Font = _FontDefaultDetail;
            this.rtSampleReportFooter.Font = _FontDefaultReportFooter;
        }

        /// <summary>
        /// Shows the family name with the size rounded to a whole number using banker's rounding.
        /// For example, 8.25 gives "Courier New (8)", 8.5 gives "(8)" and 9.5 gives "(10)". A null
        /// font yields the fixed default text.
        /// </summary>
        protected string GetFontDescriptionText(Font font)
        {
            if (font == null)
                return "Courier New (8)";

            string name = font.FontFamily.Name;
            // The float size widens to double for Math.Round. The result has no fraction, so
            // ToString prints no decimal part.
            string size = Math.Round( font.Size, 0, MidpointRounding.ToEven ).ToString();

            return name + " (" + size + ")";
        }

        /// <summary>
        /// Returns the font chosen in a FontDialog seeded with defaultFont. On Cancel, or if an
        /// exception occurs (reported through MiscTools.DisplayError), it returns defaultFont
        /// unchanged, so callers can assign the result without checking.
        /// </summary>
        protected Font SelectFont( Font defaultFont )
        {
            try
            {
                using (FontDialog f = new FontDialog())
                {
                    f.Font = defaultFont;
                    // Limits the dialog to fixed-pitch fonts when the checkbox is ticked.
                    f.FixedPitchOnly = this.ckShowOnlyFixedWidth.Checked;
                    DialogResult res = f.ShowDialog();
                    if (res == DialogResult.OK)
                    {
                        return f.Font;
                    }

                    return defaultFont;
                }
            }
            catch (Exception ex)
            {
                MiscTools.DisplayError(new ErrorCode(ex), false, false);
                return defaultFont;
            }
        }


        /// <summary>
        /// The dialog starts from Courier New 8, not from any current section font. A Cancel or an
        /// error returns early and leaves all eight fields as they were.
        /// </summary>
        void llSetAllFonts_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Font newFont = new Font("Courier New", 8);

            try
            {
                using (FontDialog f = new FontDialog())
                {
                    f.Font = newFont;
                    f.FixedPitchOnly = this.ckShowOnlyFixedWidth.Checked;
                    DialogResult res = f.ShowDialog();
                    if (res != DialogResult.OK)
                        return;

                    newFont = f.Font;
                }
            }
            catch (Exception ex)
            {
                MiscTools.DisplayError(new ErrorCode(ex), false, false);
                return;
            }

            // All eight fields now point to the same Font instance.
            _FontDefaultPageHeader = newFont;
            _FontDefaultColumnNames = newFont;
            _FontDefaultRunDate = newFont;
            _FontDefaultPageNumber = newFont;
            _FontDefaultGroupHeader = newFont;
            _FontDefaultGroupFooter = newFont;
            _FontDefaultDetail = newFont;
            _FontDefaultReportFooter = newFont;


            this.UpdateFontLinks();
        }

        /// <summary>
        /// Sender is cast to BLinkLabel, so this handler must stay attached to a control of that
        /// type. The assignment is unconditional because SelectFont hands back the current font on
        /// Cancel.
        /// </summary>
        void linkColumnNames_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _FontDefaultColumnNames = this.SelectFont( _FontDefaultColumnNames );
            ((LanbeLia.Controls.Common.BLinkLabel)sender).Text = GetFontDescriptionText(_FontDefaultColumnNames);
            rtSampleColumnNames.Font = _FontDefaultColumnNames;
        }

        /// <summary>
        /// Same pattern as the column-names handler: pick, then update this link's text and its
        /// sample's font.
        /// </summary>
        void linkRunDate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _FontDefaultRunDate = this.SelectFont(_FontDefaultRunDate);
            ((LanbeLia.Controls.Common.BLinkLabel)sender).Text = GetFontDescriptionText(_FontDefaultRunDate);
            rtSampleRunDate.Font = _FontDefaultRunDate;
        }

        /// <summary>
        /// Same pick-and-refresh pattern for the page-number font.
        /// </summary>
        void linkPageNumber_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _FontDefaultPageNumber = this.SelectFont(_FontDefaultPageNumber);
            ((LanbeLia.Controls.Common.BLinkLabel)sender).Text = GetFontDescriptionText(_FontDefaultPageNumber);
            rtSamplePageNumber.Font = _FontDefaultPageNumber;
        }

        /// <summary>
        /// Same pick-and-refresh pattern for the page-header font.
        /// </summary>
        void linkPageHeader_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _FontDefaultPageHeader = this.SelectFont(_FontDefaultPageHeader);
            ((LanbeLia.Controls.Common.BLinkLabel)sender).Text = GetFontDescriptionText(_FontDefaultPageHeader);
            rtSamplePageHeader.Font = _FontDefaultPageHeader;
        }

        /// <summary>
        /// Same pick-and-refresh pattern for the group-header font.
        /// </summary>
        void linkGroupHeader_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _FontDefaultGroupHeader = this.SelectFont(_FontDefaultGroupHeader);
            ((LanbeLia.Controls.Common.BLinkLabel)sender).Text = GetFontDescriptionText(_FontDefaultGroupHeader);
            rtSampleGroupHeader.Font = _FontDefaultGroupHeader;
        }

        /// <summary>
        /// Same pick-and-refresh pattern for the group-footer font.
        /// </summary>
        void linkGroupFooter_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _FontDefaultGroupFooter = this.SelectFont(_FontDefaultGroupFooter);
            ((LanbeLia.Controls.Common.BLinkLabel)sender).Text = GetFontDescriptionText(_FontDefaultGroupFooter);
            rtSampleGroupFooter.Font = _FontDefaultGroupFooter;
        }

        /// <summary>
        /// Same pick-and-refresh pattern for the detail font, shown in rtSampleDetails.
        /// </summary>
        void linkDetails_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _FontDefaultDetail = this.SelectFont(_FontDefaultDetail);
            ((LanbeLia.Controls.Common.BLinkLabel)sender).Text = GetFontDescriptionText(_FontDefaultDetail);
            rtSampleDetails.Font = _FontDefaultDetail;
        }

        /// <summary>
        /// Same pick-and-refresh pattern for the report-footer font.
        /// </summary>
        void linkReportFooter_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _FontDefaultReportFooter = this.SelectFont(_FontDefaultReportFooter);
            ((LanbeLia.Controls.Common.BLinkLabel)sender).Text = GetFontDescriptionText(_FontDefaultReportFooter);
            rtSampleReportFooter.Font = _FontDefaultReportFooter;
        }


        /// <summary>
        /// Saves the fixed-width preference first, then writes all eight working fonts into
        /// Options. Sections that were never edited are written too, so null options come back as
        /// the Courier New 8 default.
        /// </summary>
        void okCancel1_OkClicked(object sender, EventArgs e)
        {
            ApplicationGlobal.ApplicationDatabaseSettings.ShowOnlyFixedWidthFontsForReportDefaultFonts = this.ckShowOnlyFixedWidth.Checked;

            this.Options.FontDefaultPageHeader = _FontDefaultPageHeader;
            this.Options.FontDefaultColumnNames = _FontDefaultColumnNames;
            this.Options.FontDefaultRunDate = _FontDefaultRunDate;
            this.Options.FontDefaultPageNumber = _FontDefaultPageNumber;
            this.Options.FontDefaultGroupHeader = _FontDefaultGroupHeader;
            this.Options.FontDefaultGroupFooter = _FontDefaultGroupFooter;
            this.Options.FontDefaultDetail = _FontDefaultDetail;
            this.Options.FontDefaultReportFooter = _FontDefaultReportFooter;
        }
        /// <summary>
        /// Adds no behaviour beyond the base form's close handling.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }


        /// <summary>
        /// Designer-created controls. Each section has a "Select Font:" label, a "Sample:" label, a
        /// link showing the font description and a read-only sample field.
        /// </summary>
        protected LanbeLia.Controls.Common.BLabel bLabel1;
        protected LanbeLia.Controls.OkCancel okCancel1;
        protected LanbeLia.Controls.BevelLine bevelLine1;
        protected LanbeLia.Controls.Common.BLinkLabel linkPageHeader;
        protected LanbeLia.Controls.Common.BLinkLabel linkGroupHeader;
        protected LanbeLia.Controls.Common.BLinkLabel linkReportFooter;
        protected LanbeLia.Controls.Common.BLinkLabel linkDetails;
        protected LanbeLia.Controls.Common.BLinkLabel linkGroupFooter;
        protected LanbeLia.Controls.GroupPanel groupPanel1;
        protected LanbeLia.Controls.Common.BReadOnlyField rtSamplePageHeader;
        protected LanbeLia.Controls.Common.BLabel bLabel3;
        protected LanbeLia.Controls.GroupPanel groupPanel2;
        protected LanbeLia.Controls.Common.BReadOnlyField rtSampleGroupHeader;
        protected LanbeLia.Controls.Common.BLabel bLabel7;
        protected LanbeLia.Controls.Common.BLabel bLabel8;
        protected LanbeLia.Controls.GroupPanel groupPanel3;
        protected LanbeLia.Controls.Common.BReadOnlyField rtSampleGroupFooter;
        protected LanbeLia.Controls.Common.BLabel bLabel9;
        protected LanbeLia.Controls.Common.BLabel bLabel10;
        protected LanbeLia.Controls.GroupPanel groupPanel4;
        protected LanbeLia.Controls.Common.BReadOnlyField rtSampleDetails;
        protected LanbeLia.Controls.Common.BLabel bLabel11;
        protected LanbeLia.Controls.Common.BLabel bLabel12;
        protected LanbeLia.Controls.GroupPanel groupPanel5;
        protected LanbeLia.Controls.Common.BReadOnlyField rtSampleReportFooter;
        protected LanbeLia.Controls.Common.BLabel bLabel2;
        protected LanbeLia.Controls.Common.BLabel bLabel5;
        /// <summary>
        /// Drives FixedPitchOnly in every font dialog opened from this form and is saved on OK.
        /// </summary>
        protected LanbeLia.Controls.Common.BCheckBox ckShowOnlyFixedWidth;
        protected LanbeLia.Controls.GroupPanel groupPanel6;
        protected LanbeLia.Controls.Common.BLabel bLabel4;
        protected LanbeLia.Controls.Common.BLabel bLabel6;
        protected LanbeLia.Controls.Common.BLinkLabel linkPageNumber;
        protected LanbeLia.Controls.Common.BReadOnlyField rtSamplePageNumber;
        protected LanbeLia.Controls.GroupPanel groupPanel7;
        protected LanbeLia.Controls.Common.BLabel bLabel13;
        protected LanbeLia.Controls.Common.BLabel bLabel14;
        protected LanbeLia.Controls.Common.BLinkLabel linkRunDate;
        protected LanbeLia.Controls.Common.BReadOnlyField rtSampleRunDate;
        protected LanbeLia.Controls.GroupPanel groupPanel8;
        protected LanbeLia.Controls.Common.BLabel bLabel15;
        protected LanbeLia.Controls.Common.BLabel bLabel16;
        protected LanbeLia.Controls.Common.BLinkLabel linkColumnNames;
        protected LanbeLia.Controls.Common.BReadOnlyField rtSampleColumnNames;
         /// <summary>
         /// Opens one dialog whose result replaces all eight section fonts.
         /// </summary>
         protected LanbeLia.Controls.Common.BLinkLabel llSetAllFonts;
        protected System.ComponentModel.IContainer components;


        /// <summary>
        /// Disposes the components container when disposing is true and it exists, then lets the
        /// base form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Lays out eight 375×70 group panels in two columns with the checkbox, the set-all link
        /// and OK/Cancel. The link captions and sample fonts set here are placeholders that the
        /// public constructor overwrites through UpdateFontLinks.
        /// </summary>
        protected void InitializeComponent()
        {
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.okCancel1 = new LanbeLia.Controls.OkCancel();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.linkPageHeader = new LanbeLia.Controls.Common.BLinkLabel();
            this.linkGroupHeader = new LanbeLia.Controls.Common.BLinkLabel();
            this.linkReportFooter = new LanbeLia.Controls.Common.BLinkLabel();
            this.linkDetails = new LanbeLia.Controls.Common.BLinkLabel();
            this.linkGroupFooter = new LanbeLia.Controls.Common.BLinkLabel();
            this.groupPanel1 = new LanbeLia.Controls.GroupPanel();
            this.bLabel3 = new LanbeLia.Controls.Common.BLabel();
            this.rtSamplePageHeader = new LanbeLia.Controls.Common.BReadOnlyField();
            this.groupPanel2 = new LanbeLia.Controls.GroupPanel();
            this.bLabel7 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel8 = new LanbeLia.Controls.Common.BLabel();
            this.rtSampleGroupHeader = new LanbeLia.Controls.Common.BReadOnlyField();
            this.groupPanel3 = new LanbeLia.Controls.GroupPanel();
            this.bLabel9 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel10 = new LanbeLia.Controls.Common.BLabel();
            this.rtSampleGroupFooter = new LanbeLia.Controls.Common.BReadOnlyField();
            this.groupPanel4 = new LanbeLia.Controls.GroupPanel();
            this.rtSampleDetails = new LanbeLia.Controls.Common.BReadOnlyField();
            this.bLabel11 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel12 = new LanbeLia.Controls.Common.BLabel();
            this.groupPanel5 = new LanbeLia.Controls.GroupPanel();
            this.rtSampleReportFooter = new LanbeLia.Controls.Common.BReadOnlyField();
            this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel5 = new LanbeLia.Controls.Common.BLabel();
            this.ckShowOnlyFixedWidth = new LanbeLia.Controls.Common.BCheckBox();
            this.groupPanel6 = new LanbeLia.Controls.GroupPanel();
            this.bLabel4 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel6 = new LanbeLia.Controls.Common.BLabel();
            this.linkPageNumber = new LanbeLia.Controls.Common.BLinkLabel();
            this.rtSamplePageNumber = new LanbeLia.Controls.Common.BReadOnlyField();
            this.groupPanel7 = new LanbeLia.Controls.GroupPanel();
            this.bLabel13 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel14 = new LanbeLia.Controls.Common.BLabel();
            this.linkRunDate = new LanbeLia.Controls.Common.BLinkLabel();
            this.rtSampleRunDate = new LanbeLia.Controls.Common.BReadOnlyField();
            this.groupPanel8 = new LanbeLia.Controls.GroupPanel();
            this.bLabel15 = new LanbeLia.Controls.Common.BLabel();
            this.bLabel16 = new LanbeLia.Controls.Common.BLabel();
            this.linkColumnNames = new LanbeLia.Controls.Common.BLinkLabel();
            this.rtSampleColumnNames = new LanbeLia.Controls.Common.BReadOnlyField();
            this.llSetAllFonts = new LanbeLia.Controls.Common.BLinkLabel();
            this.groupPanel1.SuspendLayout();
            this.groupPanel2.SuspendLayout();
            this.groupPanel3.SuspendLayout();
            this.groupPanel4.SuspendLayout();
            this.groupPanel5.SuspendLayout();
            this.groupPanel6.SuspendLayout();
            this.groupPanel7.SuspendLayout();
            this.groupPanel8.SuspendLayout();
            this.SuspendLayout();
            // 
            // bLabel1
            // 
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.LightGray;
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(6, 24);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(65, 13);
            this.bLabel1.TabIndex = 0;
            this.bLabel1.Text = "Select Font:";
            // 
            // okCancel1
            // 
            this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
            this.okCancel1.CancelButtonText = "&Cancel";
            this.okCancel1.CanceledEnabled = true;
            this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
            this.okCancel1.Location = new System.Drawing.Point(593, 370);
            this.okCancel1.MaximumSize = new System.Drawing.Size(0, 23);
            this.okCancel1.MinimumSize = new System.Drawing.Size(176, 25);
            this.okCancel1.Name = "okCancel1";
            this.okCancel1.OkButtonText = "&OK";
            this.okCancel1.OkEnabled = true;
            this.okCancel1.ShowCancel = true;
            this.okCancel1.ShowOk = true;
            this.okCancel1.Size = new System.Drawing.Size(176, 25);
            this.okCancel1.TabIndex = 9;
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 362);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(757, 2);
            this.bevelLine1.TabIndex = 6;
            this.bevelLine1.TabStop = false;
            // 
            // linkPageHeader
            // 
            this.linkPageHeader.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.linkPageHeader.AutoSize = true;
            this.linkPageHeader.BackColor = System.Drawing.Color.LightGray;
            this.linkPageHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkPageHeader.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkPageHeader.LinkColor = System.Drawing.Color.Green;
            this.linkPageHeader.Location = new System.Drawing.Point(6, 43);
            this.linkPageHeader.Name = "linkPageHeader";
            this.linkPageHeader.Size = new System.Drawing.Size(99, 13);
            this.linkPageHeader.TabIndex = 8;
            this.linkPageHeader.TabStop = true;
            this.linkPageHeader.Text = "Courier New (8.25)";
            // 
            // linkGroupHeader
            // 
            this.linkGroupHeader.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.linkGroupHeader.AutoSize = true;
            this.linkGroupHeader.BackColor = System.Drawing.Color.LightGray;
            this.linkGroupHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkGroupHeader.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkGroupHeader.LinkColor = System.Drawing.Color.Green;
            this.linkGroupHeader.Location = new System.Drawing.Point(6, 43);
            this.linkGroupHeader.Name = "linkGroupHeader";
            this.linkGroupHeader.Size = new System.Drawing.Size(99, 13);
            this.linkGroupHeader.TabIndex = 10;
            this.linkGroupHeader.TabStop = true;
            this.linkGroupHeader.Text = "Courier New (8.25)";
            // 
            // linkReportFooter
            // 
            this.linkReportFooter.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.linkReportFooter.AutoSize = true;
            this.linkReportFooter.BackColor = System.Drawing.Color.LightGray;
            this.linkReportFooter.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkReportFooter.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkReportFooter.LinkColor = System.Drawing.Color.Green;
            this.linkReportFooter.Location = new System.Drawing.Point(6, 42);
            this.linkReportFooter.Name = "linkReportFooter";
            this.linkReportFooter.Size = new System.Drawing.Size(99, 13);
            this.linkReportFooter.TabIndex = 14;
            this.linkReportFooter.TabStop = true;
            this.linkReportFooter.Text = "Courier New (8.25)";
            // 
            // linkDetails
            // 
            this.linkDetails.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.linkDetails.AutoSize = true;
            this.linkDetails.BackColor = System.Drawing.Color.LightGray;
            this.linkDetails.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkDetails.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkDetails.LinkColor = System.Drawing.Color.Green;
            this.linkDetails.Location = new System.Drawing.Point(6, 42);
            this.linkDetails.Name = "linkDetails";
            this.linkDetails.Size = new System.Drawing.Size(99, 13);
            this.linkDetails.TabIndex = 16;
            this.linkDetails.TabStop = true;
            this.linkDetails.Text = "Courier New (8.25)";
            // 
            // linkGroupFooter
            // 
            this.linkGroupFooter.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.linkGroupFooter.AutoSize = true;
            this.linkGroupFooter.BackColor = System.Drawing.Color.LightGray;
            this.linkGroupFooter.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkGroupFooter.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkGroupFooter.LinkColor = System.Drawing.Color.Green;
            this.linkGroupFooter.Location = new System.Drawing.Point(6, 42);
            this.linkGroupFooter.Name = "linkGroupFooter";
            this.linkGroupFooter.Size = new System.Drawing.Size(99, 13);
            this.linkGroupFooter.TabIndex = 18;
            this.linkGroupFooter.TabStop = true;
            this.linkGroupFooter.Text = "Courier New (8.25)";
            // 
            // groupPanel1
            // 
            this.groupPanel1.Controls.Add(this.bLabel3);
            this.groupPanel1.Controls.Add(this.bLabel1);
            this.groupPanel1.Controls.Add(this.linkPageHeader);
            this.groupPanel1.Controls.Add(this.rtSamplePageHeader);
            this.groupPanel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel1.HeaderText = "Page Header Font";
            this.groupPanel1.Location = new System.Drawing.Point(393, 133);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(375, 70);
            this.groupPanel1.TabIndex = 4;
            // 
            // bLabel3
            // 
            this.bLabel3.AutoSize = true;
            this.bLabel3.BackColor = System.Drawing.Color.LightGray;
            this.bLabel3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel3.Location = new System.Drawing.Point(130, 22);
            this.bLabel3.Name = "bLabel3";
            this.bLabel3.Size = new System.Drawing.Size(45, 13);
            this.bLabel3.TabIndex = 1;
            this.bLabel3.Text = "Sample:";
            // 
            // rtSamplePageHeader
            // 
            this.rtSamplePageHeader.AutoSize = true;
            this.rtSamplePageHeader.BackColor = System.Drawing.Color.LightGray;
            this.rtSamplePageHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtSamplePageHeader.ForeColor = System.Drawing.Color.Navy;
            this.rtSamplePageHeader.Location = new System.Drawing.Point(181, 22);
            this.rtSamplePageHeader.Name = "rtSamplePageHeader";
            this.rtSamplePageHeader.Size = new System.Drawing.Size(47, 13);
            this.rtSamplePageHeader.TabIndex = 9;
            this.rtSamplePageHeader.Text = "Example";
            this.rtSamplePageHeader.UseMnemonic = false;
            // 
            // groupPanel2
            // 
            this.groupPanel2.Controls.Add(this.bLabel7);
            this.groupPanel2.Controls.Add(this.bLabel8);
            this.groupPanel2.Controls.Add(this.linkGroupHeader);
            this.groupPanel2.Controls.Add(this.rtSampleGroupHeader);
            this.groupPanel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel2.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel2.HeaderText = "Group Header Font";
            this.groupPanel2.Location = new System.Drawing.Point(12, 209);
            this.groupPanel2.Name = "groupPanel2";
            this.groupPanel2.Size = new System.Drawing.Size(375, 70);
            this.groupPanel2.TabIndex = 5;
            // 
            // bLabel7
            // 
            this.bLabel7.AutoSize = true;
            this.bLabel7.BackColor = System.Drawing.Color.LightGray;
            this.bLabel7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel7.Location = new System.Drawing.Point(130, 22);
            this.bLabel7.Name = "bLabel7";
            this.bLabel7.Size = new System.Drawing.Size(45, 13);
            this.bLabel7.TabIndex = 1;
            this.bLabel7.Text = "Sample:";
            // 
            // bLabel8
            // 
            this.bLabel8.AutoSize = true;
            this.bLabel8.BackColor = System.Drawing.Color.LightGray;
            this.bLabel8.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel8.Location = new System.Drawing.Point(6, 24);
            this.bLabel8.Name = "bLabel8";
            this.bLabel8.Size = new System.Drawing.Size(65, 13);
            this.bLabel8.TabIndex = 0;
            this.bLabel8.Text = "Select Font:";
            // 
            // rtSampleGroupHeader
            // 
            this.rtSampleGroupHeader.AutoSize = true;
            this.rtSampleGroupHeader.BackColor = System.Drawing.Color.LightGray;
            this.rtSampleGroupHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtSampleGroupHeader.ForeColor = System.Drawing.Color.Navy;
            this.rtSampleGroupHeader.Location = new System.Drawing.Point(181, 22);
            this.rtSampleGroupHeader.Name = "rtSampleGroupHeader";
            this.rtSampleGroupHeader.Size = new System.Drawing.Size(47, 13);
            this.rtSampleGroupHeader.TabIndex = 10;
            this.rtSampleGroupHeader.Text = "Example";
            this.rtSampleGroupHeader.UseMnemonic = false;
            // 
            // groupPanel3
            // 
            this.groupPanel3.Controls.Add(this.bLabel9);
            this.groupPanel3.Controls.Add(this.bLabel10);
            this.groupPanel3.Controls.Add(this.linkGroupFooter);
            this.groupPanel3.Controls.Add(this.rtSampleGroupFooter);
            this.groupPanel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel3.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel3.HeaderText = "Group Footer Font";
            this.groupPanel3.Location = new System.Drawing.Point(393, 209);
            this.groupPanel3.Name = "groupPanel3";
            this.groupPanel3.Size = new System.Drawing.Size(375, 70);
            this.groupPanel3.TabIndex = 6;
            // 
            // bLabel9
            // 
            this.bLabel9.AutoSize = true;
            this.bLabel9.BackColor = System.Drawing.Color.LightGray;
            this.bLabel9.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel9.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel9.Location = new System.Drawing.Point(130, 22);
            this.bLabel9.Name = "bLabel9";
            this.bLabel9.Size = new System.Drawing.Size(45, 13);
            this.bLabel9.TabIndex = 1;
            this.bLabel9.Text = "Sample:";
            // 
            // bLabel10
            // 
            this.bLabel10.AutoSize = true;
            this.bLabel10.BackColor = System.Drawing.Color.LightGray;
            this.bLabel10.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel10.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel10.Location = new System.Drawing.Point(6, 24);
            this.bLabel10.Name = "bLabel10";
            this.bLabel10.Size = new System.Drawing.Size(65, 13);
            this.bLabel10.TabIndex = 0;
            this.bLabel10.Text = "Select Font:";
            // 
            // rtSampleGroupFooter
            // 
            this.rtSampleGroupFooter.AutoSize = true;
            this.rtSampleGroupFooter.BackColor = System.Drawing.Color.LightGray;
            this.rtSampleGroupFooter.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtSampleGroupFooter.ForeColor = System.Drawing.Color.Navy;
            this.rtSampleGroupFooter.Location = new System.Drawing.Point(181, 22);
            this.rtSampleGroupFooter.Name = "rtSampleGroupFooter";
            this.rtSampleGroupFooter.Size = new System.Drawing.Size(47, 13);
            this.rtSampleGroupFooter.TabIndex = 10;
            this.rtSampleGroupFooter.Text = "Example";
            this.rtSampleGroupFooter.UseMnemonic = false;
            // 
            // groupPanel4
            // 
            this.groupPanel4.Controls.Add(this.rtSampleDetails);
            this.groupPanel4.Controls.Add(this.bLabel11);
            this.groupPanel4.Controls.Add(this.bLabel12);
            this.groupPanel4.Controls.Add(this.linkDetails);
            this.groupPanel4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel4.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel4.HeaderText = "Report Details Font";
            this.groupPanel4.Location = new System.Drawing.Point(12, 285);
            this.groupPanel4.Name = "groupPanel4";
            this.groupPanel4.Size = new System.Drawing.Size(375, 70);
            this.groupPanel4.TabIndex = 7;
            // 
            // rtSampleDetails
            // 
            this.rtSampleDetails.AutoSize = true;
            this.rtSampleDetails.BackColor = System.Drawing.Color.LightGray;
            this.rtSampleDetails.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtSampleDetails.ForeColor = System.Drawing.Color.Navy;
            this.rtSampleDetails.Location = new System.Drawing.Point(181, 22);
            this.rtSampleDetails.Name = "rtSampleDetails";
            this.rtSampleDetails.Size = new System.Drawing.Size(47, 13);
            this.rtSampleDetails.TabIndex = 10;
            this.rtSampleDetails.Text = "Example";
            this.rtSampleDetails.UseMnemonic = false;
            // 
            // bLabel11
            // 
            this.bLabel11.AutoSize = true;
            this.bLabel11.BackColor = System.Drawing.Color.LightGray;
            this.bLabel11.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel11.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel11.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel11.Location = new System.Drawing.Point(130, 22);
            this.bLabel11.Name = "bLabel11";
            this.bLabel11.Size = new System.Drawing.Size(45, 13);
            this.bLabel11.TabIndex = 1;
            this.bLabel11.Text = "Sample:";
            // 
            // bLabel12
            // 
            this.bLabel12.AutoSize = true;
            this.bLabel12.BackColor = System.Drawing.Color.LightGray;
            this.bLabel12.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel12.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel12.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel12.Location = new System.Drawing.Point(6, 24);
            this.bLabel12.Name = "bLabel12";
            this.bLabel12.Size = new System.Drawing.Size(65, 13);
            this.bLabel12.TabIndex = 0;
            this.bLabel12.Text = "Select Font:";
            // 
            // groupPanel5
            // 
            this.groupPanel5.Controls.Add(this.rtSampleReportFooter);
            this.groupPanel5.Controls.Add(this.bLabel2);
            this.groupPanel5.Controls.Add(this.bLabel5);
            this.groupPanel5.Controls.Add(this.linkReportFooter);
            this.groupPanel5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel5.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel5.HeaderText = "Report Footer Font";
            this.groupPanel5.Location = new System.Drawing.Point(393, 285);
            this.groupPanel5.Name = "groupPanel5";
            this.groupPanel5.Size = new System.Drawing.Size(375, 70);
            this.groupPanel5.TabIndex = 8;
            // 
            // rtSampleReportFooter
            // 
            this.rtSampleReportFooter.AutoSize = true;
            this.rtSampleReportFooter.BackColor = System.Drawing.Color.LightGray;
            this.rtSampleReportFooter.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtSampleReportFooter.ForeColor = System.Drawing.Color.Navy;
            this.rtSampleReportFooter.Location = new System.Drawing.Point(181, 22);
            this.rtSampleReportFooter.Name = "rtSampleReportFooter";
            this.rtSampleReportFooter.Size = new System.Drawing.Size(47, 13);
            this.rtSampleReportFooter.TabIndex = 10;
            this.rtSampleReportFooter.Text = "Example";
            this.rtSampleReportFooter.UseMnemonic = false;
            // 
            // bLabel2
            // 
            this.bLabel2.AutoSize = true;
            this.bLabel2.BackColor = System.Drawing.Color.LightGray;
            this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel2.Location = new System.Drawing.Point(130, 22);
            this.bLabel2.Name = "bLabel2";
            this.bLabel2.Size = new System.Drawing.Size(45, 13);
            this.bLabel2.TabIndex = 1;
            this.bLabel2.Text = "Sample:";
            // 
            // bLabel5
            // 
            this.bLabel5.AutoSize = true;
            this.bLabel5.BackColor = System.Drawing.Color.LightGray;
            this.bLabel5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel5.Location = new System.Drawing.Point(6, 24);
            this.bLabel5.Name = "bLabel5";
            this.bLabel5.Size = new System.Drawing.Size(65, 13);
            this.bLabel5.TabIndex = 0;
            this.bLabel5.Text = "Select Font:";
            // 
            // ckShowOnlyFixedWidth
            // 
            this.ckShowOnlyFixedWidth.AutoSize = true;
            this.ckShowOnlyFixedWidth.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ckShowOnlyFixedWidth.Location = new System.Drawing.Point(12, 12);
            this.ckShowOnlyFixedWidth.Name = "ckShowOnlyFixedWidth";
            this.ckShowOnlyFixedWidth.ReadOnly = false;
            this.ckShowOnlyFixedWidth.Size = new System.Drawing.Size(424, 17);
            this.ckShowOnlyFixedWidth.TabIndex = 0;
            this.ckShowOnlyFixedWidth.Text = "Only show fixed width fonts (long reports will render faster with fixed width font" +
    "s).";
            this.ckShowOnlyFixedWidth.UseVisualStyleBackColor = true;
            // 
            // groupPanel6
            // 
            this.groupPanel6.Controls.Add(this.bLabel4);
            this.groupPanel6.Controls.Add(this.bLabel6);
            this.groupPanel6.Controls.Add(this.linkPageNumber);
            this.groupPanel6.Controls.Add(this.rtSamplePageNumber);
            this.groupPanel6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel6.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel6.HeaderText = "Page Number Font";
            this.groupPanel6.Location = new System.Drawing.Point(12, 57);
            this.groupPanel6.Name = "groupPanel6";
            this.groupPanel6.Size = new System.Drawing.Size(375, 70);
            this.groupPanel6.TabIndex = 1;
            // 
            // bLabel4
            // 
            this.bLabel4.AutoSize = true;
            this.bLabel4.BackColor = System.Drawing.Color.LightGray;
            this.bLabel4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel4.Location = new System.Drawing.Point(130, 22);
            this.bLabel4.Name = "bLabel4";
            this.bLabel4.Size = new System.Drawing.Size(45, 13);
            this.bLabel4.TabIndex = 1;
            this.bLabel4.Text = "Sample:";
            // 
            // bLabel6
            // 
            this.bLabel6.AutoSize = true;
            this.bLabel6.BackColor = System.Drawing.Color.LightGray;
            this.bLabel6.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel6.Location = new System.Drawing.Point(6, 24);
            this.bLabel6.Name = "bLabel6";
            this.bLabel6.Size = new System.Drawing.Size(65, 13);
            this.bLabel6.TabIndex = 0;
            this.bLabel6.Text = "Select Font:";
            // 
            // linkPageNumber
            // 
            this.linkPageNumber.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.linkPageNumber.AutoSize = true;
            this.linkPageNumber.BackColor = System.Drawing.Color.LightGray;
            this.linkPageNumber.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkPageNumber.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkPageNumber.LinkColor = System.Drawing.Color.Green;
            this.linkPageNumber.Location = new System.Drawing.Point(6, 42);
            this.linkPageNumber.Name = "linkPageNumber";
            this.linkPageNumber.Size = new System.Drawing.Size(99, 13);
            this.linkPageNumber.TabIndex = 8;
            this.linkPageNumber.TabStop = true;
            this.linkPageNumber.Text = "Courier New (8.25)";
            // 
            // rtSamplePageNumber
            // 
            this.rtSamplePageNumber.AutoSize = true;
            this.rtSamplePageNumber.BackColor = System.Drawing.Color.LightGray;
            this.rtSamplePageNumber.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtSamplePageNumber.ForeColor = System.Drawing.Color.Navy;
            this.rtSamplePageNumber.Location = new System.Drawing.Point(181, 22);
            this.rtSamplePageNumber.Name = "rtSamplePageNumber";
            this.rtSamplePageNumber.Size = new System.Drawing.Size(47, 13);
            this.rtSamplePageNumber.TabIndex = 9;
            this.rtSamplePageNumber.Text = "Example";
            this.rtSamplePageNumber.UseMnemonic = false;
            // 
            // groupPanel7
            // 
            this.groupPanel7.Controls.Add(this.bLabel13);
            this.groupPanel7.Controls.Add(this.bLabel14);
            this.groupPanel7.Controls.Add(this.linkRunDate);
            this.groupPanel7.Controls.Add(this.rtSampleRunDate);
            this.groupPanel7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel7.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel7.HeaderText = "Run Date/Database Info Font";
            this.groupPanel7.Location = new System.Drawing.Point(393, 57);
            this.groupPanel7.Name = "groupPanel7";
            this.groupPanel7.Size = new System.Drawing.Size(375, 70);
            this.groupPanel7.TabIndex = 2;
            // 
            // bLabel13
            // 
            this.bLabel13.AutoSize = true;
            this.bLabel13.BackColor = System.Drawing.Color.LightGray;
            this.bLabel13.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel13.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel13.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel13.Location = new System.Drawing.Point(130, 22);
            this.bLabel13.Name = "bLabel13";
            this.bLabel13.Size = new System.Drawing.Size(45, 13);
            this.bLabel13.TabIndex = 1;
            this.bLabel13.Text = "Sample:";
            // 
            // bLabel14
            // 
            this.bLabel14.AutoSize = true;
            this.bLabel14.BackColor = System.Drawing.Color.LightGray;
            this.bLabel14.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel14.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel14.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel14.Location = new System.Drawing.Point(6, 24);
            this.bLabel14.Name = "bLabel14";
            this.bLabel14.Size = new System.Drawing.Size(65, 13);
            this.bLabel14.TabIndex = 0;
            this.bLabel14.Text = "Select Font:";
            // 
            // linkRunDate
            // 
            this.linkRunDate.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.linkRunDate.AutoSize = true;
            this.linkRunDate.BackColor = System.Drawing.Color.LightGray;
            this.linkRunDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkRunDate.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkRunDate.LinkColor = System.Drawing.Color.Green;
            this.linkRunDate.Location = new System.Drawing.Point(6, 43);
            this.linkRunDate.Name = "linkRunDate";
            this.linkRunDate.Size = new System.Drawing.Size(99, 13);
            this.linkRunDate.TabIndex = 8;
            this.linkRunDate.TabStop = true;
            this.linkRunDate.Text = "Courier New (8.25)";
            // 
            // rtSampleRunDate
            // 
            this.rtSampleRunDate.AutoSize = true;
            this.rtSampleRunDate.BackColor = System.Drawing.Color.LightGray;
            this.rtSampleRunDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtSampleRunDate.ForeColor = System.Drawing.Color.Navy;
            this.rtSampleRunDate.Location = new System.Drawing.Point(181, 22);
            this.rtSampleRunDate.Name = "rtSampleRunDate";
            this.rtSampleRunDate.Size = new System.Drawing.Size(47, 13);
            this.rtSampleRunDate.TabIndex = 9;
            this.rtSampleRunDate.Text = "Example";
            this.rtSampleRunDate.UseMnemonic = false;
            // 
            // groupPanel8
            // 
            this.groupPanel8.Controls.Add(this.bLabel15);
            this.groupPanel8.Controls.Add(this.bLabel16);
            this.groupPanel8.Controls.Add(this.linkColumnNames);
            this.groupPanel8.Controls.Add(this.rtSampleColumnNames);
            this.groupPanel8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel8.HeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupPanel8.HeaderText = "Column Names Font";
            this.groupPanel8.Location = new System.Drawing.Point(12, 133);
            this.groupPanel8.Name = "groupPanel8";
            this.groupPanel8.Size = new System.Drawing.Size(375, 70);
            this.groupPanel8.TabIndex = 3;
            // 
            // bLabel15
            // 
            this.bLabel15.AutoSize = true;
            this.bLabel15.BackColor = System.Drawing.Color.LightGray;
            this.bLabel15.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel15.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel15.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel15.Location = new System.Drawing.Point(130, 22);
            this.bLabel15.Name = "bLabel15";
            this.bLabel15.Size = new System.Drawing.Size(45, 13);
            this.bLabel15.TabIndex = 1;
            this.bLabel15.Text = "Sample:";
            // 
            // bLabel16
            // 
            this.bLabel16.AutoSize = true;
            this.bLabel16.BackColor = System.Drawing.Color.LightGray;
            this.bLabel16.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel16.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bLabel16.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel16.Location = new System.Drawing.Point(6, 24);
            this.bLabel16.Name = "bLabel16";
            this.bLabel16.Size = new System.Drawing.Size(65, 13);
            this.bLabel16.TabIndex = 0;
            this.bLabel16.Text = "Select Font:";
            // 
            // linkColumnNames
            // 
            this.linkColumnNames.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.linkColumnNames.AutoSize = true;
            this.linkColumnNames.BackColor = System.Drawing.Color.LightGray;
            this.linkColumnNames.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkColumnNames.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkColumnNames.LinkColor = System.Drawing.Color.Green;
            this.linkColumnNames.Location = new System.Drawing.Point(6, 42);
            this.linkColumnNames.Name = "linkColumnNames";
            this.linkColumnNames.Size = new System.Drawing.Size(99, 13);
            this.linkColumnNames.TabIndex = 8;
            this.linkColumnNames.TabStop = true;
            this.linkColumnNames.Text = "Courier New (8.25)";
            // 
            // rtSampleColumnNames
            // 
            this.rtSampleColumnNames.AutoSize = true;
            this.rtSampleColumnNames.BackColor = System.Drawing.Color.LightGray;
            this.rtSampleColumnNames.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtSampleColumnNames.ForeColor = System.Drawing.Color.Navy;
            this.rtSampleColumnNames.Location = new System.Drawing.Point(181, 22);
            this.rtSampleColumnNames.Name = "rtSampleColumnNames";
            this.rtSampleColumnNames.Size = new System.Drawing.Size(47, 13);
            this.rtSampleColumnNames.TabIndex = 9;
            this.rtSampleColumnNames.Text = "Example";
            this.rtSampleColumnNames.UseMnemonic = false;
            // 
            // llSetAllFonts
            // 
            this.llSetAllFonts.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.llSetAllFonts.AutoSize = true;
            this.llSetAllFonts.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.llSetAllFonts.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.llSetAllFonts.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.llSetAllFonts.LinkColor = System.Drawing.Color.Green;
            this.llSetAllFonts.Location = new System.Drawing.Point(12, 38);
            this.llSetAllFonts.Name = "llSetAllFonts";
            this.llSetAllFonts.Size = new System.Drawing.Size(67, 13);
            this.llSetAllFonts.TabIndex = 10;
            this.llSetAllFonts.TabStop = true;
            this.llSetAllFonts.Text = "Set All Fonts";
            // 
            // ReportDefaultFontSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(781, 407);
            this.Controls.Add(this.llSetAllFonts);
            this.Controls.Add(this.groupPanel8);
            this.Controls.Add(this.groupPanel7);
            this.Controls.Add(this.groupPanel6);
            this.Controls.Add(this.ckShowOnlyFixedWidth);
            this.Controls.Add(this.groupPanel5);
            this.Controls.Add(this.groupPanel4);
            this.Controls.Add(this.groupPanel3);
            this.Controls.Add(this.groupPanel2);
            this.Controls.Add(this.groupPanel1);
            this.Controls.Add(this.okCancel1);
            this.Controls.Add(this.bevelLine1);
            this.Name = "ReportDefaultFontSettingsForm";
            this.Text = "Report Font Options";
            this.groupPanel1.ResumeLayout(false);
            this.groupPanel1.PerformLayout();
            this.groupPanel2.ResumeLayout(false);
            this.groupPanel2.PerformLayout();
            this.groupPanel3.ResumeLayout(false);
            this.groupPanel3.PerformLayout();
            this.groupPanel4.ResumeLayout(false);
            this.groupPanel4.PerformLayout();
            this.groupPanel5.ResumeLayout(false);
            this.groupPanel5.PerformLayout();
            this.groupPanel6.ResumeLayout(false);
            this.groupPanel6.PerformLayout();
            this.groupPanel7.ResumeLayout(false);
            this.groupPanel7.PerformLayout();
            this.groupPanel8.ResumeLayout(false);
            this.groupPanel8.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
