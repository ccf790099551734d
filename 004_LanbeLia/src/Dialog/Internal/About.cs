/*
 * The About dialog fills in the version, support address and licensee, and gives the support link,
 * web link and System Info button their shell actions. For UpdateLogAdmin and UpdateLogTest
 * licenses it also shows a panel for impersonating another unit. There, lookup boxes for state,
 * county and unit query the UnitList table on the update-log server. Picking a county clears the
 * unit, and picking a unit records its type in _unitType and refills the county. When the form
 * closes, OnClosing turns the chosen state, county, unit and _unitType into the global license's
 * impersonated license information, or clears it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using LanbeLia.UserInterface;

using MelveTor;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.Licensing;
using MelveTor.Tools;
using MelveTor.TableViewInformation;

using LanbeLia.Dialog.Base;
using LanbeLia.Controls.Common;
using LanbeLia.Settings;
using System.Reflection;
using Microsoft.Win32;
using LanbeLia.Tools;
using LanbeLia.Dialog.Internal;

namespace LanbeLia.Dialog.Internal
{
	/// <summary>
	/// Summary description for About.
	/// </summary>
	public class About : BRALANORForm
	{
        /// <summary>
        /// Every lookup and validation handler below opens its own short-lived connection with
        /// these settings inside a using block, so no connection is held by the form between calls.
        /// </summary>
        private const string UpdateLogServerConnectionString = "uid=<user>;pwd=<password>;server=updatelog.example;database=UpdateLog;Pooling=true;Connection Lifetime=30;Max Pool Size=100;Min Pool Size=5;Connection Timeout=20;";

		private BButton			button1;
		private BLabel			label2;
		private BLabel			label3;
		private BLabel			label4;
		private BLabel			label5;
		private BLinkLabel		linkLabel1;
		private BLinkLabel		email2;
		private BLabel			label9;
		private BWinGroupBox	groupBox1;
		private BLabel			label12;
		private BLabel			labelLicensee;
		private BButton			buttonSystemInfo;
		private BLabel			label10;
		private BLabel			labelVersion;
		private PictureBox		pictureBox1;
        private Controls.GroupPanel groupPanel1;
        private Controls.BevelLine bevelLine1;
        /// <summary>
        /// Outer impersonation container; the constructor hides it and shortens the form by its
        /// height unless the license type is UpdateLogAdmin or UpdateLogTest.
        /// </summary>
        private BPanel          panelImpersonate;
        private BCheckBox       ckUseImpersonation;
        private BComboBox       cbImpersonateUnit;
        private BTextBox        tbImpersonateUnit;
        private BRadioButton    rbExistingUnit;
        private BRadioButton    rbFreeFormUnit;
        /// <summary>
        /// Holds the state, county and unit pickers; its Enabled state is linked to rbExistingUnit
        /// in the constructor.
        /// </summary>
        private BPanel panelUnit;
        private BLookupTextBox tbUnit;
        private BLookupTextBox tbCounty;
        private BComboBox cbState;
        private BLabel lbState;
        private BLabel lbUnit;
        private BLabel lbCounty;
        /// <summary>
        /// Holds everything below the impersonation check box; its Enabled state is linked to
        /// ckUseImpersonation.
        /// </summary>
        private BPanel panelInnerImpersonate;

		private System.ComponentModel.Container components = null;
        private BLabel bLabel1;
        /// <summary>
        /// Unit type of the currently chosen unit. It is seeded from an existing impersonation,
        /// reset to Unit when a county is loaded, set from the row when a unit is loaded, and read
        /// by OnClosing.
        /// </summary>
        private UnitType _unitType = UnitType.Unit;

        /// <summary>
		/// Creates the About dialog
		/// </summary>
        public About(string programName, string supportEmailAddress, string licensee)
		{
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

			labelVersion.Text = MiscTools.GetApplicationVersionDateString() + "    (" + Assembly.GetEntryAssembly().GetName().Version.ToString() + ")";
            // Any exception while reading the framework version is swallowed, leaving the label
            // with only the application version.
            try
            {
                // The 4.5-and-later lookup is tried first; the older lookup runs only when that
                // result is null or whitespace.
                string dotNetVersion = GetDotNetVersion.Get45PlusFromRegistry();
                if (!dotNetVersion.IsNullOrWhiteSpace())
                {
                    labelVersion.Text += " - .NET Version: " + dotNetVersion;
                }
                else
                {
                    // If this also comes back empty, no .NET suffix is added at all.
                    dotNetVersion = GetDotNetVersion.GetLatestBefore45FromRegistry();
                    if (!dotNetVersion.IsNullOrWhiteSpace())
                    {
                        labelVersion.Text += " - .NET Version: " + dotNetVersion;
                    }
                }
            }
            catch
            {
            }

            // The link area spans the whole text, so a click anywhere on it reaches
            // email_LinkClicked, which reads the address back from the label text.
            email2.Text = supportEmailAddress;
			email2.Links.Add( 0, email2.Text.Length );

			labelLicensee.Text = licensee;
            this.Text = "About " + programName;

            //
            // Set up impersonating as another County/Unit, if the ApplicationGlobals License is
            //  UpdateLogAdmin license type
            //
            if ( ( ApplicationGlobal.License.LicenseType == LicenseType.UpdateLogAdmin ) ||
                 ( ApplicationGlobal.License.LicenseType == LicenseType.UpdateLogTest  ) )
            {
                // Ties the inner panel's Enabled property to the check box's Checked property, so
                // the pickers are usable only while impersonation is ticked.
                ControlTools.AddObjectLink(panelInnerImpersonate, "Enabled", "Checked", ckUseImpersonation);

                // Set up the Units radio group
                rbExistingUnit.Checked = true;
                // Existing-unit mode is the starting choice; the free-form name box is linked to
                // the other radio button below.
                rbFreeFormUnit.Checked = false;
                ControlTools.AddObjectLink(panelUnit, "Enabled", "Checked", rbExistingUnit);

                // Set up the lookup text boxes
                cbState.Text = "Michigan";

                // County search and validity both filter UnitList by cbState.Text, so the state
                // must already be set before these callbacks run.
                tbCounty.OnGetSearchResults = new OnGetSearchResultsDelegate(OnGetCountySearchResults);
                tbCounty.OnIsValidValue     = new OnIsValidValueDelegate    (OnIsCountyValidValue);
                tbCounty.TableName          = "UnitList";
                tbCounty.ResultField        = "County";
                // Loading or clearing a county empties the unit box, so a unit from a different
                // county cannot remain selected.
                tbCounty.RecordLoaded       += tbCounty_RecordLoaded;
                tbCounty.RecordCleared      += tbCounty_RecordCleared;

                tbUnit.TableName = "UnitList";
                tbUnit.OnGetSearchResults = new OnGetSearchResultsDelegate(OnGetUnitSearchResults);
                tbUnit.OnIsValidValue     = new OnIsValidValueDelegate(OnIsUnitValidValue);
                tbUnit.ResultField = "unitName";
                // Loading a unit records its unit type and may overwrite the county text from the
                // server row.
                tbUnit.RecordLoaded += tbUnit_RecordLoaded;

                // Make sure the tableInformationRecord for "UnitList" is built for future pages
                if (!ApplicationGlobal.TableInformationDictionary.ContainsKey("UnitList"))
                {
                    ApplicationGlobal.TableInformationDictionary["UnitList"] = 
                        new TableInformation(ApplicationGlobal.User, "UnitList", "id", typeof(long), "unitName", "", (DatabaseConnectionInformation)null);
                }

                panelImpersonate.Visible = true;
                // The check box's Checked state is linked to the license's ImpersonatingUnit flag.
                ControlTools.AddObjectLink(ckUseImpersonation, "ImpersonatingUnit", ApplicationGlobal.License);

                //
                // Set up the Custom Impersonated Name combo/textbox
                //
                if ((ApplicationGlobal.ApplicationConstants.CustomLicensedToNames == null) ||
                    (ApplicationGlobal.ApplicationConstants.CustomLicensedToNames.Length == 0))
                {
                    cbImpersonateUnit.Visible = false;
                    tbImpersonateUnit.Visible = true;
                    tbImpersonateUnit.DataBindings.Add("Enabled", ckUseImpersonation, "Checked");
                    ControlTools.AddObjectLink(tbImpersonateUnit, "ImpersonatedLicenseName", ApplicationGlobal.License);
                    ControlTools.AddObjectLink(tbImpersonateUnit, "Enabled", "Checked", rbFreeFormUnit);
                }
                else
                {
                    cbImpersonateUnit.Visible = true;
                    tbImpersonateUnit.Visible = false;
                    // DropDownList style means the impersonated name can only be one of these
                    // configured names.
                    cbImpersonateUnit.Items.AddRange(ApplicationGlobal.ApplicationConstants.CustomLicensedToNames);
                    cbImpersonateUnit.DataBindings.Add("Enabled", ckUseImpersonation, "Checked");
                    ControlTools.AddObjectLink(cbImpersonateUnit, "ImpersonatedLicenseName", ApplicationGlobal.License);
                    ControlTools.AddObjectLink(cbImpersonateUnit, "Enabled", "Checked", rbFreeFormUnit);
                }

                // Update the controls with an Impersonated License, if one exists
                if ((ApplicationGlobal.License.ImpersonatingUnit) && 
                    (ApplicationGlobal.License.ImpersonatedLicenseInformation != null))
                {
                    // Loop thru the States and if there is a match, break out at that state
                    foreach (object state in cbState.Items)
                    {
                        if (UnitedStatesStrings.GetEnum(state.ToString()) == ApplicationGlobal.License.ImpersonatedLicenseInformation.State)
                        {
                            cbState.Text = state.ToString();
                            break;
                        }
                    }
                    tbCounty.Text = ApplicationGlobal.License.ImpersonatedLicenseInformation.County.UnitName;
                    tbUnit.Text = ApplicationGlobal.License.ImpersonatedLicenseInformation.UnitName;
                    // Assigned after the text boxes, so OnClosing sees the stored unit type unless
                    // the user loads another unit.
                    _unitType = ApplicationGlobal.License.ImpersonatedLicenseInformation.UnitType;
                }
            }
            else
            {
                panelImpersonate.Visible = false;
                // Removing the hidden panel's height keeps a blank band from showing above the
                // buttons.
                this.Height -= panelImpersonate.Height;
            }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are disposed here; the base form disposes the rest.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
            this.button1 = new LanbeLia.Controls.Common.BButton();
            this.label2 = new LanbeLia.Controls.Common.BLabel();
            this.label3 = new LanbeLia.Controls.Common.BLabel();
            this.label4 = new LanbeLia.Controls.Common.BLabel();
            this.label5 = new LanbeLia.Controls.Common.BLabel();
            this.linkLabel1 = new LanbeLia.Controls.Common.BLinkLabel();
            this.email2 = new LanbeLia.Controls.Common.BLinkLabel();
            this.label9 = new LanbeLia.Controls.Common.BLabel();
            this.groupBox1 = new LanbeLia.Controls.Common.BWinGroupBox();
            this.panelImpersonate = new LanbeLia.Controls.Common.BPanel();
            this.panelInnerImpersonate = new LanbeLia.Controls.Common.BPanel();
            this.panelUnit = new LanbeLia.Controls.Common.BPanel();
            this.tbUnit = new LanbeLia.Controls.Common.BLookupTextBox();
            this.tbCounty = new LanbeLia.Controls.Common.BLookupTextBox();
            this.cbState = new LanbeLia.Controls.Common.BComboBox();
            this.lbState = new LanbeLia.Controls.Common.BLabel();
            this.lbUnit = new LanbeLia.Controls.Common.BLabel();
            this.lbCounty = new LanbeLia.Controls.Common.BLabel();
            this.cbImpersonateUnit = new LanbeLia.Controls.Common.BComboBox();
            this.rbExistingUnit = new LanbeLia.Controls.Common.BRadioButton();
            this.tbImpersonateUnit = new LanbeLia.Controls.Common.BTextBox();
            this.rbFreeFormUnit = new LanbeLia.Controls.Common.BRadioButton();
            this.ckUseImpersonation = new LanbeLia.Controls.Common.BCheckBox();
            this.label12 = new LanbeLia.Controls.Common.BLabel();
            this.labelLicensee = new LanbeLia.Controls.Common.BLabel();
            this.buttonSystemInfo = new LanbeLia.Controls.Common.BButton();
            this.label10 = new LanbeLia.Controls.Common.BLabel();
            this.labelVersion = new LanbeLia.Controls.Common.BLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupPanel1 = new LanbeLia.Controls.GroupPanel();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.groupBox1.SuspendLayout();
            this.panelImpersonate.SuspendLayout();
            this.panelInnerImpersonate.SuspendLayout();
            this.panelUnit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // llHelpVideo
            // 
            this.llHelpVideo.LinkColor = System.Drawing.Color.Green;
            this.llHelpVideo.Location = new System.Drawing.Point(12, 241);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.button1.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.button1.Font = new System.Drawing.Font("Tahoma", 8.2F);
            this.button1.ForeColor = System.Drawing.Color.Black;
            this.button1.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.Location = new System.Drawing.Point(368, 455);
            this.button1.Name = "button1";
            this.button1.ReadOnly = false;
            this.button1.Size = new System.Drawing.Size(81, 23);
            this.button1.TabIndex = 10;
            this.button1.Text = "&OK";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.LightGray;
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.2F);
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(215, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(133, 16);
            this.label2.TabIndex = 1;
            this.label2.Text = "100 Example Street";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.LightGray;
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label3.Font = new System.Drawing.Font("Tahoma", 8.2F);
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(215, 34);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(133, 16);
            this.label3.TabIndex = 2;
            this.label3.Text = "Springfield, ST 00000";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.LightGray;
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label4.Font = new System.Drawing.Font("Tahoma", 8.2F);
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Location = new System.Drawing.Point(266, 74);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(122, 16);
            this.label4.TabIndex = 3;
            this.label4.Text = "Phone: (555) 555-0100";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.LightGray;
            this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label5.Font = new System.Drawing.Font("Tahoma", 8.2F);
            this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label5.Location = new System.Drawing.Point(266, 91);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(122, 16);
            this.label5.TabIndex = 4;
            this.label5.Text = "Fax: (555) 555-0101";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // linkLabel1
            // 
            this.linkLabel1.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.linkLabel1.BackColor = System.Drawing.Color.LightGray;
            this.linkLabel1.Font = new System.Drawing.Font("Tahoma", 8.2F);
            this.linkLabel1.ForeColor = System.Drawing.Color.Blue;
            this.linkLabel1.LinkArea = new System.Windows.Forms.LinkArea(0, 26);
            this.linkLabel1.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabel1.LinkColor = System.Drawing.Color.Green;
            this.linkLabel1.Location = new System.Drawing.Point(3, 85);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(204, 26);
            this.linkLabel1.TabIndex = 0;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "http://www.vendors.example";
            this.linkLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // email2
            // 
            this.email2.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.email2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.email2.Font = new System.Drawing.Font("Tahoma", 8.2F);
            this.email2.ForeColor = System.Drawing.Color.Blue;
            this.email2.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.email2.LinkColor = System.Drawing.Color.Green;
            this.email2.Location = new System.Drawing.Point(94, 167);
            this.email2.Name = "email2";
            this.email2.Size = new System.Drawing.Size(334, 16);
            this.email2.TabIndex = 6;
            this.email2.TabStop = true;
            this.email2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.email2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.email_LinkClicked);
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.label9.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label9.Font = new System.Drawing.Font("Tahoma", 8.2F);
            this.label9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label9.Location = new System.Drawing.Point(34, 167);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(60, 16);
            this.label9.TabIndex = 5;
            this.label9.Text = "Support:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.groupBox1.Controls.Add(this.panelImpersonate);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.labelLicensee);
            this.groupBox1.Font = new System.Drawing.Font("Tahoma", 8.2F);
            this.groupBox1.Location = new System.Drawing.Point(23, 216);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(405, 225);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "This product is licensed to:";
            // 
            // panelImpersonate
            // 
            this.panelImpersonate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.panelImpersonate.Controls.Add(this.panelInnerImpersonate);
            this.panelImpersonate.Controls.Add(this.ckUseImpersonation);
            this.panelImpersonate.Location = new System.Drawing.Point(11, 55);
            this.panelImpersonate.Name = "panelImpersonate";
            this.panelImpersonate.Size = new System.Drawing.Size(388, 164);
            this.panelImpersonate.TabIndex = 2;
            // 
            // panelInnerImpersonate
            // 
            this.panelInnerImpersonate.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelInnerImpersonate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.panelInnerImpersonate.Controls.Add(this.panelUnit);
            this.panelInnerImpersonate.Controls.Add(this.cbImpersonateUnit);
            this.panelInnerImpersonate.Controls.Add(this.rbExistingUnit);
            this.panelInnerImpersonate.Controls.Add(this.tbImpersonateUnit);
            this.panelInnerImpersonate.Controls.Add(this.rbFreeFormUnit);
            this.panelInnerImpersonate.Location = new System.Drawing.Point(16, 26);
            this.panelInnerImpersonate.Name = "panelInnerImpersonate";
            this.panelInnerImpersonate.Size = new System.Drawing.Size(369, 135);
            this.panelInnerImpersonate.TabIndex = 11;
            // 
            // panelUnit
            // 
            this.panelUnit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelUnit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.panelUnit.Controls.Add(this.tbUnit);
            this.panelUnit.Controls.Add(this.tbCounty);
            this.panelUnit.Controls.Add(this.cbState);
            this.panelUnit.Controls.Add(this.lbUnit);
            this.panelUnit.Controls.Add(this.lbCounty);
            this.panelUnit.Controls.Add(this.lbState);
            this.panelUnit.Location = new System.Drawing.Point(0, 17);
            this.panelUnit.Name = "panelUnit";
            this.panelUnit.Size = new System.Drawing.Size(359, 84);
            this.panelUnit.TabIndex = 4;
            // 
            // tbUnit
            // 
            this.tbUnit.Location = new System.Drawing.Point(66, 58);
            this.tbUnit.MinimumSize = new System.Drawing.Size(50, 21);
            this.tbUnit.Name = "tbUnit";
            this.tbUnit.Size = new System.Drawing.Size(218, 21);
            this.tbUnit.TabIndex = 12;
            // 
            // tbCounty
            // 
            this.tbCounty.Location = new System.Drawing.Point(66, 32);
            this.tbCounty.MinimumSize = new System.Drawing.Size(50, 21);
            this.tbCounty.Name = "tbCounty";
            this.tbCounty.Size = new System.Drawing.Size(218, 21);
            this.tbCounty.TabIndex = 10;
            // 
            // cbState
            // 
            this.cbState.AssociatedLabel = this.lbState;
            this.cbState.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.cbState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbState.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.cbState.ForeColor = System.Drawing.Color.Green;
            this.cbState.FormattingEnabled = true;
            this.cbState.Items.AddRange(new object[] {
            "Alabama",
            "Alaska",
            "Arkansas",
            "Arizona",
            "California",
            "Colorado",
            "Connecticut",
            "District Of Columbia",
            "Delaware",
            "Florida",
            "Georgia",
            "Hawaii",
            "Idaho",
            "Iowa",
            "Illinois",
            "Indiana",
            "Kansas",
            "Kentucky",
            "Louisiana",
            "Massachusetts",
            "Maryland",
            "Maine",
            "Michigan",
            "Missouri",
            "Minnesota",
            "Mississippi",
            "Montana",
            "North Carolina",
            "North Dakota",
            "Nebraska",
            "New Hampshire",
            "New Jersey",
            "New Mexico",
            "New York",
            "Nevada",
            "Ohio",
            "Oklahoma",
            "Oregon",
            "Pennsylvania",
            "Puerto Rico",
            "Rhode Island",
            "South Carolina",
            "South Dakota",
            "Tennessee",
            "Texas",
            "Utah",
            "Virginia",
            "Vermont",
            "Washington",
            "Wisconsin",
            "West Virginia",
            "Wyoming"});
            this.cbState.Location = new System.Drawing.Point(66, 6);
            this.cbState.Margin = new System.Windows.Forms.Padding(3, 1, 3, 2);
            this.cbState.Name = "cbState";
            this.cbState.Size = new System.Drawing.Size(111, 21);
            this.cbState.TabIndex = 8;
            // 
            // lbState
            // 
            this.lbState.AssociatedControl = this.cbState;
            this.lbState.AutoSize = true;
            this.lbState.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lbState.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbState.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lbState.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbState.Location = new System.Drawing.Point(23, 9);
            this.lbState.Name = "lbState";
            this.lbState.Size = new System.Drawing.Size(37, 13);
            this.lbState.TabIndex = 7;
            this.lbState.Text = "State:";
            // 
            // lbUnit
            // 
            this.lbUnit.AutoSize = true;
            this.lbUnit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lbUnit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbUnit.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lbUnit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbUnit.Location = new System.Drawing.Point(31, 61);
            this.lbUnit.Name = "lbUnit";
            this.lbUnit.Size = new System.Drawing.Size(30, 13);
            this.lbUnit.TabIndex = 11;
            this.lbUnit.Text = "Unit:";
            // 
            // lbCounty
            // 
            this.lbCounty.AutoSize = true;
            this.lbCounty.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.lbCounty.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbCounty.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lbCounty.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbCounty.Location = new System.Drawing.Point(14, 35);
            this.lbCounty.Name = "lbCounty";
            this.lbCounty.Size = new System.Drawing.Size(46, 13);
            this.lbCounty.TabIndex = 9;
            this.lbCounty.Text = "County:";
            // 
            // cbImpersonateUnit
            // 
            this.cbImpersonateUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbImpersonateUnit.Font = new System.Drawing.Font("Tahoma", 8.2F);
            this.cbImpersonateUnit.ForeColor = System.Drawing.Color.Green;
            this.cbImpersonateUnit.FormattingEnabled = true;
            this.cbImpersonateUnit.Location = new System.Drawing.Point(136, 106);
            this.cbImpersonateUnit.Name = "cbImpersonateUnit";
            this.cbImpersonateUnit.Size = new System.Drawing.Size(223, 21);
            this.cbImpersonateUnit.TabIndex = 1;
            // 
            // rbExistingUnit
            // 
            this.rbExistingUnit.AutoSize = true;
            this.rbExistingUnit.BackColor = System.Drawing.Color.Transparent;
            this.rbExistingUnit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.rbExistingUnit.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbExistingUnit.Location = new System.Drawing.Point(0, 2);
            this.rbExistingUnit.Name = "rbExistingUnit";
            this.rbExistingUnit.ReadOnly = false;
            this.rbExistingUnit.SelectedValue = null;
            this.rbExistingUnit.Size = new System.Drawing.Size(117, 17);
            this.rbExistingUnit.TabIndex = 3;
            this.rbExistingUnit.TabStop = true;
            this.rbExistingUnit.Text = "Existing Unit Name:";
            this.rbExistingUnit.UseVisualStyleBackColor = false;
            this.rbExistingUnit.Value = "Free Form Unit Name:";
            // 
            // tbImpersonateUnit
            // 
            this.tbImpersonateUnit.BackColor = System.Drawing.SystemColors.Window;
            this.tbImpersonateUnit.Font = new System.Drawing.Font("Tahoma", 8.2F);
            this.tbImpersonateUnit.ForeColor = System.Drawing.Color.Maroon;
            this.tbImpersonateUnit.IgnoreForceCaps = true;
            this.tbImpersonateUnit.Location = new System.Drawing.Point(136, 106);
            this.tbImpersonateUnit.Name = "tbImpersonateUnit";
            this.tbImpersonateUnit.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbImpersonateUnit.Size = new System.Drawing.Size(223, 21);
            this.tbImpersonateUnit.TabIndex = 1;
            // 
            // rbFreeFormUnit
            // 
            this.rbFreeFormUnit.AutoSize = true;
            this.rbFreeFormUnit.BackColor = System.Drawing.Color.Transparent;
            this.rbFreeFormUnit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.rbFreeFormUnit.ForeColor = System.Drawing.Color.MediumBlue;
            this.rbFreeFormUnit.Location = new System.Drawing.Point(0, 107);
            this.rbFreeFormUnit.Name = "rbFreeFormUnit";
            this.rbFreeFormUnit.ReadOnly = false;
            this.rbFreeFormUnit.SelectedValue = null;
            this.rbFreeFormUnit.Size = new System.Drawing.Size(128, 17);
            this.rbFreeFormUnit.TabIndex = 2;
            this.rbFreeFormUnit.TabStop = true;
            this.rbFreeFormUnit.Text = "Free Form Unit Name:";
            this.rbFreeFormUnit.UseVisualStyleBackColor = false;
            this.rbFreeFormUnit.Value = "Free Form Unit Name:";
            // 
            // ckUseImpersonation
            // 
            this.ckUseImpersonation.AutoSize = true;
            this.ckUseImpersonation.Font = new System.Drawing.Font("Tahoma", 8.2F);
            this.ckUseImpersonation.Location = new System.Drawing.Point(3, 4);
            this.ckUseImpersonation.Name = "ckUseImpersonation";
            this.ckUseImpersonation.ReadOnly = false;
            this.ckUseImpersonation.Size = new System.Drawing.Size(168, 17);
            this.ckUseImpersonation.TabIndex = 0;
            this.ckUseImpersonation.Text = "Impersonate as another Unit:";
            this.ckUseImpersonation.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.label12.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label12.Font = new System.Drawing.Font("Tahoma", 8.2F, System.Drawing.FontStyle.Bold);
            this.label12.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label12.Location = new System.Drawing.Point(3, 36);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(396, 16);
            this.label12.TabIndex = 1;
            this.label12.Text = "All other unauthorized use is prohibited!";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelLicensee
            // 
            this.labelLicensee.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.labelLicensee.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelLicensee.Font = new System.Drawing.Font("Tahoma", 8.2F);
            this.labelLicensee.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelLicensee.Location = new System.Drawing.Point(6, 17);
            this.labelLicensee.Name = "labelLicensee";
            this.labelLicensee.Size = new System.Drawing.Size(393, 22);
            this.labelLicensee.TabIndex = 0;
            this.labelLicensee.Text = "[licensee]";
            this.labelLicensee.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonSystemInfo
            // 
            this.buttonSystemInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonSystemInfo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonSystemInfo.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.buttonSystemInfo.Font = new System.Drawing.Font("Tahoma", 8.2F);
            this.buttonSystemInfo.ForeColor = System.Drawing.Color.Black;
            this.buttonSystemInfo.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.buttonSystemInfo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonSystemInfo.Location = new System.Drawing.Point(13, 455);
            this.buttonSystemInfo.Name = "buttonSystemInfo";
            this.buttonSystemInfo.ReadOnly = false;
            this.buttonSystemInfo.Size = new System.Drawing.Size(103, 23);
            this.buttonSystemInfo.TabIndex = 9;
            this.buttonSystemInfo.Text = "&System Info...";
            this.buttonSystemInfo.UseVisualStyleBackColor = false;
            this.buttonSystemInfo.Click += new System.EventHandler(this.buttonSystemInfo_Click);
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.label10.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label10.Font = new System.Drawing.Font("Tahoma", 8.2F, System.Drawing.FontStyle.Bold);
            this.label10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label10.Location = new System.Drawing.Point(34, 145);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(60, 16);
            this.label10.TabIndex = 1;
            this.label10.Text = "Version:";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelVersion
            // 
            this.labelVersion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.labelVersion.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelVersion.Font = new System.Drawing.Font("Tahoma", 8.2F, System.Drawing.FontStyle.Bold);
            this.labelVersion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelVersion.Location = new System.Drawing.Point(94, 145);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(334, 16);
            this.labelVersion.TabIndex = 2;
            this.labelVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBox1.Enabled = false;
            this.pictureBox1.Image = global::LanbeLia.Resource.BRALANOR_Logo_small;
            this.pictureBox1.Location = new System.Drawing.Point(15, 18);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(177, 64);
            this.pictureBox1.TabIndex = 25;
            this.pictureBox1.TabStop = false;
            // 
            // groupPanel1
            // 
            this.groupPanel1.BorderColor = System.Drawing.Color.DarkGray;
            this.groupPanel1.ContentColor = System.Drawing.Color.White;
            this.groupPanel1.Controls.Add(this.bLabel1);
            this.groupPanel1.Controls.Add(this.pictureBox1);
            this.groupPanel1.Controls.Add(this.label2);
            this.groupPanel1.Controls.Add(this.label3);
            this.groupPanel1.Controls.Add(this.label4);
            this.groupPanel1.Controls.Add(this.label5);
            this.groupPanel1.Controls.Add(this.linkLabel1);
            this.groupPanel1.Font = new System.Drawing.Font("Tahoma", 8.2F);
            this.groupPanel1.HeaderFont = new System.Drawing.Font("Tahoma", 8.2F);
            this.groupPanel1.Location = new System.Drawing.Point(23, 15);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.ShowHeader = false;
            this.groupPanel1.Size = new System.Drawing.Size(405, 117);
            this.groupPanel1.TabIndex = 0;
            this.groupPanel1.Tag = "<ManualStyle>";
            // 
            // bLabel1
            // 
            this.bLabel1.BackColor = System.Drawing.Color.LightGray;
            this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.2F);
            this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(243, 57);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(145, 16);
            this.bLabel1.TabIndex = 11;
            this.bLabel1.Text = "Toll Free: (800) 555-0102";
            this.bLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(13, 447);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(436, 2);
            this.bevelLine1.TabIndex = 8;
            this.bevelLine1.TabStop = false;
            // 
            // About
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(462, 488);
            this.ControlBox = false;
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.groupPanel1);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.email2);
            this.Controls.Add(this.buttonSystemInfo);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "About";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "About";
            this.Controls.SetChildIndex(this.button1, 0);
            this.Controls.SetChildIndex(this.buttonSystemInfo, 0);
            this.Controls.SetChildIndex(this.email2, 0);
            this.Controls.SetChildIndex(this.label9, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.label10, 0);
            this.Controls.SetChildIndex(this.labelVersion, 0);
            this.Controls.SetChildIndex(this.groupPanel1, 0);
            this.Controls.SetChildIndex(this.bevelLine1, 0);
            this.Controls.SetChildIndex(this.llHelpVideo, 0);
            this.groupBox1.ResumeLayout(false);
            this.panelImpersonate.ResumeLayout(false);
            this.panelImpersonate.PerformLayout();
            this.panelInnerImpersonate.ResumeLayout(false);
            this.panelInnerImpersonate.PerformLayout();
            this.panelUnit.ResumeLayout(false);
            this.panelUnit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		/// <summary>
		/// Asks the shell to open the vendor web address; if no browser can be started, an error
		/// box is shown instead.
		/// </summary>
		private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				//open the url
				Process.Start(@"www.vendors.example");
			}
			catch
			{
				BMessageBox.Show( "Could not open web browser", 
					"Error", 
					System.Windows.Forms.MessageBoxButtons.OK, 
					System.Windows.Forms.MessageBoxIcon.Error);			
			}
		}

		/// <summary>
		/// Only closes the form; impersonation settings are applied in OnClosing, which runs for
		/// every close.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Builds a mailto URI from the link's own text and lets the shell open the default mail
		/// client; a start failure shows an error box.
		/// </summary>
		private void email_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			var control = (LinkLabel)sender;
			string emailAddr = control.Text;

			try
			{
				string startTag = "mailto:" + emailAddr;
				Process.Start(startTag);
			}
			catch
			{
				BMessageBox.Show( "Could not open email client", 
					"Error", 
					System.Windows.Forms.MessageBoxButtons.OK, 
					System.Windows.Forms.MessageBoxIcon.Error);			
			}
		}

		/// <summary>
		/// Walks HKLM\Software\Microsoft\Shared Tools\MSInfo, reads its Path value and starts that
		/// program. A failure to start it shows an error box.
		/// </summary>
		private void buttonSystemInfo_Click(object sender, EventArgs e)
		{
			//collect the information needed to load the system info from the registry
			RegistryKey lmachine = Registry.LocalMachine;
			RegistryKey software = lmachine.OpenSubKey("Software");
			RegistryKey microsoft= software.OpenSubKey("Microsoft");
			RegistryKey common   = microsoft.OpenSubKey("Shared Tools");
			RegistryKey subKey   = common.OpenSubKey("MSInfo");
			string fileName = subKey.GetValue("Path").ToString();

			//launch the system info program
			try
			{
				Process.Start(fileName);
			}
			catch
			{
				BMessageBox.Show( "Could not load System Information", 
					"Error", 
					System.Windows.Forms.MessageBoxButtons.OK, 
					System.Windows.Forms.MessageBoxIcon.Error);			
			}
		}

        #region Events

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // The base handler runs first. Designer mode and a null global license return early
            // without touching any license state.
            base.OnClosing(e);

            if (ControlTools.DesignMode() == true)
            {
                return;
            }

            if (ApplicationGlobal.License == null)
            {
                return;
            }

            // Impersonation is stored only when the check box is ticked, existing-unit mode is
            // chosen and the license is an UpdateLog admin or test type. Every other case falls
            // through and sets ImpersonatedLicenseInformation to null.
            if ((ckUseImpersonation.Checked) && (rbExistingUnit.Checked))
            {
                if ((ApplicationGlobal.License.LicenseType == LicenseType.UpdateLogAdmin) ||
                    (ApplicationGlobal.License.LicenseType == LicenseType.UpdateLogTest))
                {
                    // County info pairs tbCounty.Text with the state enum parsed from the selected
                    // combo item; the unit name comes from tbUnit.Text and the type from
                    // _unitType.
                    ApplicationGlobal.License.ImpersonatedLicenseInformation = 
                        new LicenseInformation(new CountyLicenseInformation(tbCounty.Text, 
                                                                            UnitedStatesStrings.GetEnum(cbState.SelectedItem.ToString())), 
                                                                            tbUnit.Text, 
                                                                            _unitType);
                    return;
                }
            }

            ApplicationGlobal.License.ImpersonatedLicenseInformation = null;
        }

        /// <summary>
        /// A newly loaded county invalidates the chosen unit, so the unit text is emptied and its
        /// type reset to the default Unit.
        /// </summary>
        private void tbCounty_RecordLoaded(object sender, DataRow  record)
        {
            tbUnit.Text = string.Empty;
            _unitType = UnitType.Unit;
        }

        private void tbCounty_RecordCleared(object sender, EventArgs e)
        {
            tbUnit.Text = string.Empty;
        }

        private void tbUnit_RecordLoaded(object sender, DataRow  record)
        {
            // The record's unitType column is converted to the enum before the server query, so
            // the type is kept even if the county refill below fails.
            _unitType = record["unitType"].ToType<UnitType>();

            DataRow  unitRow = null;

            // The server is re-queried for rows matching both the unit's name and type. The county
            // is copied back only when exactly one row matches. Connection or query errors are
            // ignored and leave the county text unchanged.
            using (LorreviaConnection rpSqlConn = new LorreviaConnection(DatabaseType.Microsoft_SQL, UpdateLogServerConnectionString))
            {
                try
                {
                    rpSqlConn.Open();

                    // DelimitEqual builds each column = value condition in the provider's quoting,
                    // so the name and type values are not spliced in raw.
                    string queryString = string.Format("Select * FROM UnitList WHERE {0} AND {1}",
                                                        rpSqlConn.Provider.DelimitEqual("UnitList", "unitName", record["unitName"]),
                                                        rpSqlConn.Provider.DelimitEqual("UnitList", "unitType", record["unitType"]));
                    var dataTable = DataTools.GetDataTable(rpSqlConn, queryString);
                    if (dataTable != null && dataTable.Rows.Count == 1)
                    {
                        unitRow = dataTable.Rows[0];
                    }
                }
                catch { }
            }

            if (unitRow != null)
            {
                tbCounty.Text = unitRow["county"].ToType<string>();
            }
        }

        /// <summary>
        /// Search callback for the county box. It lists the distinct County values for the selected
        /// state. On a pick it fills the ref outputs and returns true; on cancel it returns false
        /// and leaves them untouched.
        /// </summary>
        public bool OnGetCountySearchResults(object sender, ref string resultString, ref DataRow  resultRow, ref bool filledResults)
        {
            using (LorreviaConnection rpSqlConn = new LorreviaConnection(DatabaseType.Microsoft_SQL, UpdateLogServerConnectionString))
            {
                rpSqlConn.Open();

                string resultTitle = "Counties In " + cbState.Text;
                string column = "County";
                string table = "UnitList";
                Type type = typeof(string);
                string filterString = rpSqlConn.Provider.DelimitEqual("UnitList", "State", cbState.Text);

                SearchResultsReturnType results = LicenseSearchTools.DoSearchOnUniqueField(rpSqlConn, table, column, type, resultTitle, filterString);

                if (results.RecordSelected == false)
                {
                    return false;
                }
                else
                {
                    filledResults = true;
                    resultRow = results.SelectedRow;
                    resultString = StringTools.GetString(results.SelectedKey);
                    return true;
                }
            }
        }

        /// <summary>
        /// Validity callback for a typed county. filledRecord is set true before any query. The
        /// value passes only when exactly one UnitList row matches state and county, so zero rows
        /// or duplicate rows both return false.
        /// </summary>
        public bool OnIsCountyValidValue(object sender, string lookupValue, ref DataRow  record, ref bool filledRecord)
        {
            filledRecord = true;

            using (LorreviaConnection rpSqlConn = new LorreviaConnection(DatabaseType.Microsoft_SQL, UpdateLogServerConnectionString))
            {
                rpSqlConn.Open();

                string filterString = rpSqlConn.Provider.DelimitEqual("UnitList", "State", cbState.Text) + " AND " +
                                      rpSqlConn.Provider.DelimitEqual("UnitList", "county", lookupValue);


                int recordCount = DataTools.GetRecordCount(rpSqlConn, null, "UnitList", filterString);
                if (recordCount != 1)
                {
                    return false;
                }

                // The count was checked first, so this fetch is expected to return that single
                // row; a null still fails validation.
                DataRow  rowFound = DataTools.GetDataRow(rpSqlConn, "SELECT * FROM UnitList WHERE " + filterString);
                if (rowFound == null)
                {
                    return false;
                }

                record = rowFound;
            }

            return true;
        }

        /// <summary>
        /// Search callback for the unit box. It filters by state, and also by county when the
        /// county box has text; the dialog title changes to name whichever filters apply.
        /// </summary>
        public bool OnGetUnitSearchResults(object sender, ref string resultString, ref DataRow  resultRow, ref bool filledResults)
        {
            using (LorreviaConnection rpSqlConn = new LorreviaConnection(DatabaseType.Microsoft_SQL, UpdateLogServerConnectionString))
            {
                rpSqlConn.Open();

                string resultTitle = "Units in '" + cbState.Text + "'";
                if (!string.IsNullOrEmpty(tbCounty.Text))
                {
                    resultTitle = "Units in County '" + tbCounty.Text + "' and State '" + cbState.Text + "'";
                }

                string column = "unitName";
                string table = "UnitList";
                Type type = typeof(string);
                string filterString = rpSqlConn.Provider.DelimitEqual("UnitList", "State", cbState.Text);
                if (!string.IsNullOrEmpty(tbCounty.Text))
                {
                    filterString += " AND " + rpSqlConn.Provider.DelimitEqual("UnitList", "County", tbCounty.Text);
                }

                // Narrows the list to names starting with the typed text, but only if that prefix
                // matches at least one row. For example, "Spr" with three matches shows those
                // three, while "Xyz" with none shows the full state or county list. Single quotes
                // are doubled before the text goes into the LIKE pattern.
                if (!string.IsNullOrEmpty(resultString))
                {
                    string tempFilterString = filterString;
                    tempFilterString += " AND " + rpSqlConn.Provider.DelimitColumn("UnitList", "unitName") + " LIKE '" + resultString.Replace("'", "''") + "%'";
                    int recordCount = DataTools.GetRecordCount(rpSqlConn, null, "UnitList", tempFilterString);
                    if (recordCount > 0)
                    {
                        filterString = tempFilterString;
                    }
                }

                SearchResultsReturnType results = LicenseSearchTools.DoSearchOnUniqueField(rpSqlConn, table, column, type, resultTitle, filterString);

                if (results.RecordSelected == false)
                {
                    return false;
                }
                else
                {
                    filledResults = true;
                    resultRow = results.SelectedRow;
                    resultString = StringTools.GetString(results.SelectedKey);
                    return true;
                }
            }
        }

        /// <summary>
        /// Validity callback for a typed unit name. It matches state and name, plus county when the
        /// county box is filled. Exactly one row must match; otherwise it returns false.
        /// </summary>
        public bool OnIsUnitValidValue(object sender, string lookupValue, ref DataRow  record, ref bool filledRecord)
        {
            filledRecord = true;

            using (LorreviaConnection rpSqlConn = new LorreviaConnection(DatabaseType.Microsoft_SQL, UpdateLogServerConnectionString))
            {
                rpSqlConn.Open();

                string filterString = rpSqlConn.Provider.DelimitEqual("UnitList", "State", cbState.Text ) + " AND " +
                                      rpSqlConn.Provider.DelimitEqual("UnitList", "unitName", lookupValue);
                if (!string.IsNullOrEmpty(tbCounty.Text))
                {
                    filterString += " AND " + rpSqlConn.Provider.DelimitEqual("UnitList", "county", tbCounty.Text);
                }

                int recordCount = DataTools.GetRecordCount(rpSqlConn, null, "UnitList", filterString);
                if (recordCount != 1)
                {
                    return false;
                }

                DataRow  rowFound = DataTools.GetDataRow(rpSqlConn, "SELECT * FROM UnitList WHERE " + filterString);
                if (rowFound == null)
                {
                    return false;
                }

                record = rowFound;
            }

            return true;
        }

        /// <summary>
        /// Builds a lookup over an in-memory table rather than the database. Rows come from the
        /// UnitList object's state/county/unit hierarchy, filtered case-insensitively by state and
        /// county, and the lookup runs on the given field. It returns a result with RecordSelected
        /// false until the lookup replaces it.
        /// </summary>
        public SearchResultsReturnType DoSearch(string field, string displayName, string state, string county)
        {
            SearchResultsReturnType results = new SearchResultsReturnType();
            results.RecordSelected = false;

            TableInformation tableInfo = new TableInformation(ApplicationGlobal.User, "UnitList", field, typeof(string),
                                                              field, null, (DatabaseConnectionInformation)null);
            tableInfo.IndexColumns.Add(field, new TableFieldInformation(TextSearchMethod.BeginningOfWord, field, displayName, true));
            tableInfo.IndexColumns[field].TextSearchMethod = TextSearchMethod.BeginningOfWord;
            // Unit searches get extra unitType and county columns; county searches show only the
            // field itself.
            if (field.ToLower() == "unitName".ToLower())
            {
                tableInfo.IndexColumns.Add("unitType", new TableFieldInformation(typeof(int), "unitType", "Unit Type", true));
                // The int unitType column is displayed through the UnitType enum names, indexed by
                // value.
                tableInfo.IndexColumns["unitType"].SetColumnAsIndexBased(Enum.GetNames(typeof(UnitType)), ColumnStringsTypes.UserEntered);

                tableInfo.IndexColumns.Add("county", new TableFieldInformation(TextSearchMethod.BeginningOfWord, "county", "County", true));
            }

            TableViewInformationHelper tvh = new TableViewInformationHelper(new TableViewInformationGeneric(tableInfo));

            DataSet ds = new DataSet();

            DataTable dt = CreateResultsTable();

            UnitList list = new UnitList();
            foreach (StateObject sobj in list.StateList)
            {
                if (sobj.Name.ToLower() == state.ToLower())
                {
                    foreach (CountyObject cobj in sobj.CountyList)
                    {
                        // An empty county matches every county in the state. Each matching county
                        // adds a county-only row with an empty unit name and type Unit.
                        if ((cobj.Name.ToLower() == county.ToLower()) || (string.IsNullOrEmpty(county)))
                        {
                            AddRowToResultsTable(dt, sobj.Name, cobj.Name, string.Empty, UnitType.Unit);
                            // Unit rows are added for any field other than county, so county
                            // searches list each county once.
                            if (field.ToLower() != "county".ToLower())
                            {
                                foreach (UnitObject uobj in cobj.UnitList)
                                {
                                    AddRowToResultsTable(dt, sobj.Name, cobj.Name, uobj.Name, uobj.UnitType);
                                }
                            }
                        }
                    }
                }
            }

            ds.Tables.Add(dt);

            tvh.DataSet          = ds;
            results              = tvh.DoLookup(field);
            return results;
        }

        /// <summary>
        /// Column names and types must match those used by AddRowToResultsTable and the index
        /// columns set up in DoSearch.
        /// </summary>
        private DataTable CreateResultsTable()
        {
            DataTable dt = new DataTable("UnitList");
            dt.Columns.Add("state", typeof(string));
            dt.Columns.Add("county", typeof(string));
            dt.Columns.Add("unitName", typeof(string));
            dt.Columns.Add("unitType", typeof(int));

            return dt;
        }

        /// <summary>
        /// The enum is stored as its int value to match the int column; the added row is also
        /// returned to the caller.
        /// </summary>
        private DataRow  AddRowToResultsTable(DataTable table, string state, string county, string unit, UnitType unitType)
        {
            DataRow  row = table.NewRow();
            row["state"] = state;
            row["county"] = county;
            row["unitName"] = unit;
            row["unitType"] = (int)unitType;
            table.Rows.Add(row);

            return row;
        }

        #endregion
	}
}
