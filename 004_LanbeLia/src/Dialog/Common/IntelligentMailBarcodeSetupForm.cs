/*
 * A dialog for editing the three Intelligent Mail barcode settings: barcode identifier, service
 * type identifier and mailer ID. The constructor seeds the backing fields and links each text box
 * to its property. A commit handler then checks each edited value's length, clears a bad box and
 * shows a balloon tip. Link labels open web pages through one helper, and two of those pages can
 * be replaced through the override properties.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using LanbeLia.Dialog.Base;
using LanbeLia.UserInterface;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;

namespace LanbeLia.Dialog.Common
{
	public class IntelligentMailBarcodeSetupForm : LanbeLia.Dialog.Base.BRALANORForm
	{
		#region Class Members

		/// <summary>
		/// The backing fields start empty and are overwritten by the constructor arguments, so a
		/// null argument leaves the field null.
		/// </summary>
		private string   _BarcodeIdentifier    				= "";
		private string   _ServiceTypeIdentifier				= "";
		private string   _MailerIdentifier     				= "";
		/// <summary>
		/// The two override fields are set only through their properties, so they stay empty unless
		/// the caller assigns them after construction.
		/// </summary>
		private string   _HelpVideo1URLOverride               = "";
        private string   _HelpVideo2URLOverride               = "";
        

		#endregion

		#region Public Properties

		/// <summary>
		/// Each setter returns early when the value is unchanged, and otherwise stores it with no
		/// validation; length rules live only in the commit handler.
		/// </summary>
		public string BarcodeIdentifier
		{
			set
			{
				if(_BarcodeIdentifier == value) return;
				_BarcodeIdentifier = value;
			}
			get
			{
				return _BarcodeIdentifier;
			}
		}

		public string ServiceTypeIdentifier
		{
			set
			{
				if(_ServiceTypeIdentifier == value) return;
                _ServiceTypeIdentifier = value;
			}
			get
			{
				return _ServiceTypeIdentifier;
			}
		}

		public string MailerIdentifier
		{
			set
			{
				if(_MailerIdentifier == value) return;
				_MailerIdentifier = value;
			}
			get
			{
				return _MailerIdentifier;
			}
		}

		/// <summary>
		/// When empty, the first help-video link keeps its built-in address; any non-empty value
		/// replaces that address in bLinkLabel2_Click.
		/// </summary>
		public string HelpVideo1URLOverride 
		{
			set 
			{
				if(_HelpVideo1URLOverride == value) return;
				_HelpVideo1URLOverride = value;
			}
			get 
			{
				return _HelpVideo1URLOverride;
			}
		}

		public string HelpVideo2URLOverride 
		{
			set 
			{
				if(_HelpVideo2URLOverride == value) return;
				_HelpVideo2URLOverride = value;
			}
			get 
			{
				return _HelpVideo2URLOverride;
			}
		}

		#endregion
        /// <summary>
        /// Nothing in InitializeComponent assigns this container, which is why Dispose checks it
        /// for null.
        /// </summary>
        private System.ComponentModel.IContainer components;
		private LanbeLia.Controls.Common.BLabel bLabel1;
		private LanbeLia.Controls.Common.BTextBox tbBarcodeId;
		private LanbeLia.Controls.Common.BTextBox tbServiceTypeId;
		private LanbeLia.Controls.Common.BLabel bLabel2;
		private LanbeLia.Controls.Common.BTextBox tbMailerId;
		private LanbeLia.Controls.Common.BLabel bLabel3;
		private LanbeLia.Controls.Common.BLabel bLabel4;
		private LanbeLia.Controls.Common.BLabel bLabel5;
		private LanbeLia.Controls.Common.BLabel bLabel6;
		private LanbeLia.Controls.Common.BLabel bLabel8;
		private LanbeLia.Controls.Common.BLabel bLabel9;
		private LanbeLia.Controls.Common.BLinkLabel bLinkLabel1;
		private LanbeLia.Controls.BevelLine bevelLine2;
		private LanbeLia.Controls.Common.HelpLink hBarcodeId;
		private LanbeLia.Controls.Common.HelpLink hServiceType;
		private LanbeLia.Controls.Common.BButton btnClose;
		private LanbeLia.Controls.Common.BLinkLabel bLinkLabel2;
		private LanbeLia.Controls.Common.BLinkLabel bLinkLabel3;
		private LanbeLia.Controls.Common.BLabel bLabel7;
                
		#region Constructors

		/// <summary>
		/// Callers pass the current settings here and read them back from the properties after the
		/// dialog closes.
		/// </summary>
		public IntelligentMailBarcodeSetupForm(string barcodeId, string serviceTypeId, string mailerId)
		{
			// Controls must exist before the help links and object links below touch them, so this
			// call comes first.
			InitializeComponent();           
			
			_BarcodeIdentifier    					= barcodeId;
			_ServiceTypeIdentifier					= serviceTypeId;
			_MailerIdentifier     					= mailerId;

			// Each HelpLink gets its HTML here, replacing the null that InitializeComponent sets.
			hBarcodeId.HelpText					= GetBarcodeIdHelpText();
			hServiceType.HelpText				= GetServiceTypeHelpText();

			// These calls pass property names as plain strings, which the compiler does not check,
			// so renaming a property means updating the matching string here.
			ControlTools.AddObjectLink(this.tbBarcodeId,"BarcodeIdentifier",this);
			ControlTools.AddObjectLink(this.tbServiceTypeId,"ServiceTypeIdentifier",this);
			ControlTools.AddObjectLink(this.tbMailerId,"MailerIdentifier",this);
	
			// Subscribed last, after the fields and links are set up, so the handler only runs
			// once the form is fully initialised.
			this.CommitControlData += new CommitControlDataEvent(IntelligentMailBarcodeSetupForm_CommitControlData);
		}

		#endregion

		#region Commit Control Data Event

		/// <summary>
		/// At most one branch below can match, because each branch compares the committed control
		/// with a different text box. An empty value passes every check. Each check reads the
		/// property, not the text box, and on failure clears the box and remembers the control and
		/// message for one balloon.
		/// </summary>
		private void IntelligentMailBarcodeSetupForm_CommitControlData(object previousValue, Control control, CancelEventArgs e)
		{
			Control ctrlBalloon   			= null;
			string strBalloonErrorMessage 	= "";		
						
			// A mailer ID of "12345678" has length 8, which is not 6, 9 or 15, so the box is
			// cleared and the balloon reads "must be 6, 9, or 15 characters".
			if(control.Equals(this.tbMailerId) && !String.IsNullOrEmpty(MailerIdentifier) && MailerIdentifier.Length != 6 && MailerIdentifier.Length != 9 && MailerIdentifier.Length != 15)
			{
				ctrlBalloon					= this.tbMailerId;
				strBalloonErrorMessage		= "The mailer ID must be 6, 9, or 15 characters in length";
				tbMailerId.Text				= "";
			}
			
			// The barcode identifier must be exactly 2 characters, so "0" fails while "00" passes.
			if(control.Equals(this.tbBarcodeId) && !String.IsNullOrEmpty(BarcodeIdentifier) && BarcodeIdentifier.Length != 2)
			{
				ctrlBalloon					= this.tbBarcodeId;
				strBalloonErrorMessage		= "The barcode identifier must be 2 characters in length";
				tbBarcodeId.Text			= "";
			}

			if(control.Equals(this.tbServiceTypeId) && !String.IsNullOrEmpty(ServiceTypeIdentifier) && ServiceTypeIdentifier.Length != 3)
			{
				ctrlBalloon					= this.tbServiceTypeId;
				strBalloonErrorMessage		= "The service type identifier must be 3 characters in length";
				tbServiceTypeId.Text		= "";
			}

			// The balloon is shown only when a check failed; it points at the failing box and is
			// aligned bottom-right.
			if(ctrlBalloon != null && !String.IsNullOrEmpty(strBalloonErrorMessage))
			{
				BalloonTip balloonTip = BalloonTip.GetBallonTip();
				balloonTip.Format(ctrlBalloon,BalloonTipType.MessageBalloon, "Invalid Data", strBalloonErrorMessage, BalloonAlignment.BottomRight, BalloonTipIcon.Info);
				balloonTip.Show();
			}
		}
		#endregion

		#region HelpText

		/// <summary>
		/// Returns an HTML table in which each row holds a shaded code cell and its description; to
		/// add a code, copy one inner row.
		/// </summary>
		public string GetBarcodeIdHelpText()
		{
			return	@"<table border='0' width='100%' cellspacing='0' cellpadding='0'>
		  <tr>
		    <td width='100%'><b><font face='Tahoma' size='2'>Barcode ID / Optional Endorsement Line (OEL) Description</font></b></td>
		  </tr>
		  <tr>
		    <td width='100%' height='20'></td>
		  </tr>
		  <tr>
		    <td width='100%'>
		      <table border='0' width='100%' cellspacing='0' cellpadding='0'>
		        <tr>
		          <td width='20' bgcolor='#DFE2F4' align='center'><font face='Tahoma' size='2'><b>00</b></font></td>
		          <td width='10'></td>
		          <td width='747'><font face='Tahoma' size='2'>Default / No OEL Information</font></td>
		        </tr>
		        <tr>
		          <td width='20' bgcolor='#DFE2F4' align='center'><font face='Tahoma' size='2'><b>10</b></font></td>
		          <td width='10'></td>
		          <td width='747'><font face='Tahoma' size='2'>Carrier Route (CR), Enhanced Carrier Route (ECR), and FIRM</font></td>
		        </tr>
		        <tr>
		          <td width='20' bgcolor='#DFE2F4' align='center'><font face='Tahoma' size='2'><b>20</b></font></td>
		          <td width='10'></td>
		          <td width='747'><font face='Tahoma' size='2'>5-Digit/Scheme</font></td>
		        </tr>
		        <tr>
		          <td width='20' bgcolor='#DFE2F4' align='center'><font face='Tahoma' size='2'><b>30</b></font></td>
		          <td width='10'></td>
		          <td width='747'><font face='Tahoma' size='2'>3-Digit/Scheme</font></td>
		        </tr>
		        <tr>
		          <td width='20' bgcolor='#DFE2F4' align='center'><font face='Tahoma' size='2'><b>40</b></font></td>
		          <td width='10'></td>
		          <td width='747'><font face='Tahoma' size='2'>Area Distribution Center (ADC)</font></td>
		        </tr>
		        <tr>
		          <td width='20' bgcolor='#DFE2F4' align='center'><font face='Tahoma' size='2'><b>50</b></font></td>
		          <td width='10'></td>
		          <td width='747'><font size='2' face='Tahoma'>Mixed Area Distribution Center (MADC), Origin Mixed ADC (OMX)</font></td>
		        </tr>
		      </table>
		    </td>
		  </tr>
		</table>
		";
		}

		/// <summary>
		/// Uses the same table layout as the barcode help, with one row per service type code shown
		/// to the user.
		/// </summary>
		public string GetServiceTypeHelpText()
		{
			return	@"<table border='0' width='100%' cellspacing='0' cellpadding='0'>
		  <tr>
		    <td width='100%'><b><font face='Tahoma' size='2'>Mail Class/Service Description</font></b></td>
		  </tr>
		  <tr>
		    <td width='100%' height='20'></td>
		  </tr>
		  <tr>
		    <td width='100%'>
		      <table border='0' width='100%' cellspacing='0' cellpadding='0'>
		        <tr>
		          <td width='20' bgcolor='#DFE2F4' align='center'><font face='Tahoma' size='2'><b>700</b></font></td>
		          <td width='10'></td>
		          <td width='747'><font face='Tahoma' size='2'>First-Class Mail with no services</font></td>
		        </tr>
		   	  <tr>
		          <td width='20' bgcolor='#DFE2F4' align='center'><font face='Tahoma' size='2'><b>081</b></font></td>
		          <td width='10'></td>
		          <td width='747'><font face='Tahoma' size='2'>First-Class Mail *full service*</font></td>
		        </tr>
              <tr>
		          <td width='20' bgcolor='#DFE2F4' align='center'><font face='Tahoma' size='2'><b>702</b></font></td>
		          <td width='10'></td>
		          <td width='747'><font face='Tahoma' size='2'>Standard Mail with no service</font></td>
		        </tr>
		        <tr>
		          <td width='20' bgcolor='#DFE2F4' align='center'><font face='Tahoma' size='2'><b>091</b></font></td>
		          <td width='10'></td>
		          <td width='747'><font face='Tahoma' size='2'>Standard Mail *full service*</font></td>
		        </tr>
		      </table>
		    </td>
		  </tr>
		</table>
		";		
		}

		#endregion

		#region Events
		/// <summary>
		/// Standard dispose pattern: managed components are released only when disposing is true,
		/// and the base class is always called afterwards.
		/// </summary>
		protected override void Dispose(bool disposing )
		{
			if( disposing )
			{
				if(components != null) components.Dispose();
			}
			base.Dispose( disposing );
		}

        #endregion

		/// <summary>
		/// The address is fixed here, so this link has no override property, unlike the two video
		/// links.
		/// </summary>
		private void bLinkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			string URL = "https://postalpro.usps.com/mailing/mailer-id/application";
			OpenURL(URL);
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void bLinkLabel2_Click(object sender, System.EventArgs e)
		{
			string URL = "https://www.northwind.example/tutorials/setup-for-intelligent-mail-barcoding/";
			// Only a non-empty override wins, so setting the property to "" restores the default
			// address.
			if(!String.IsNullOrEmpty(this.HelpVideo1URLOverride))
			{
				URL = this.HelpVideo1URLOverride;
			}

			OpenURL(URL);
		}

		private void bLinkLabel3_Click(object sender, System.EventArgs e)
		{
			string URL = "https://www.northwind.example/tutorials/editing-billing-barcode-format/";
			if (!String.IsNullOrEmpty(this.HelpVideo2URLOverride))
			{
				URL = this.HelpVideo2URLOverride;
			}

			OpenURL(URL);
		}

		/// <summary>
		/// All three links go through this helper, so their empty-URL and failure handling is the
		/// same.
		/// </summary>
		private void OpenURL(string url)
		{
			// An empty or null URL does nothing and shows no error.
			if(String.IsNullOrEmpty(url)) return;

			// Any exception thrown while starting the URL is caught, and the user gets a message
			// box instead of an unhandled exception.
			try
			{
				System.Diagnostics.Process.Start(url);
			}
			catch
			{
				BMessageBox.Show("Could not open web browser", "Error", MessageBoxButtons.OK,MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Builds and places every control with layout suspended, then resumes it once at the end.
		/// The MaxLength values of 2, 3 and 15 match the longest lengths the commit handler
		/// accepts. The video links are wired through Click rather than LinkClicked, so changing
		/// that wiring means changing the handler signatures too.
		/// </summary>
		private void InitializeComponent()
		{
			this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
			this.tbBarcodeId = new LanbeLia.Controls.Common.BTextBox();
			this.tbServiceTypeId = new LanbeLia.Controls.Common.BTextBox();
			this.bLabel2 = new LanbeLia.Controls.Common.BLabel();
			this.tbMailerId = new LanbeLia.Controls.Common.BTextBox();
			this.bLabel3 = new LanbeLia.Controls.Common.BLabel();
			this.bLabel4 = new LanbeLia.Controls.Common.BLabel();
			this.bLabel5 = new LanbeLia.Controls.Common.BLabel();
			this.bLabel6 = new LanbeLia.Controls.Common.BLabel();
			this.bLabel8 = new LanbeLia.Controls.Common.BLabel();
			this.bLabel9 = new LanbeLia.Controls.Common.BLabel();
			this.bLinkLabel1 = new LanbeLia.Controls.Common.BLinkLabel();
			this.bevelLine2 = new LanbeLia.Controls.BevelLine();
			this.hBarcodeId = new LanbeLia.Controls.Common.HelpLink();
			this.hServiceType = new LanbeLia.Controls.Common.HelpLink();
			this.btnClose = new LanbeLia.Controls.Common.BButton();
			this.bLinkLabel2 = new LanbeLia.Controls.Common.BLinkLabel();
			this.bLinkLabel3 = new LanbeLia.Controls.Common.BLinkLabel();
			this.bLabel7 = new LanbeLia.Controls.Common.BLabel();
			this.SuspendLayout();
			// 
			// bLabel1
			// 
			this.bLabel1.AssociatedControl = this.tbBarcodeId;
			this.bLabel1.AutoSize = true;
			this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bLabel1.Location = new System.Drawing.Point(28, 24);
			this.bLabel1.Name = "bLabel1";
			this.bLabel1.Size = new System.Drawing.Size(97, 13);
			this.bLabel1.TabIndex = 0;
			this.bLabel1.Text = "Barcode Identifier:";
			// 
			// tbBarcodeId
			// 
			this.tbBarcodeId.AssociatedLabel = this.bLabel1;
			this.tbBarcodeId.BackColor = System.Drawing.SystemColors.Window;
			this.tbBarcodeId.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbBarcodeId.ForeColor = System.Drawing.Color.Maroon;
			this.tbBarcodeId.Location = new System.Drawing.Point(131, 21);
			this.tbBarcodeId.MaxLength = 2;
			this.tbBarcodeId.Name = "tbBarcodeId";
			this.tbBarcodeId.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tbBarcodeId.Size = new System.Drawing.Size(37, 21);
			this.tbBarcodeId.TabIndex = 1;
			// 
			// tbServiceTypeId
			// 
			this.tbServiceTypeId.AssociatedLabel = this.bLabel2;
			this.tbServiceTypeId.BackColor = System.Drawing.SystemColors.Window;
			this.tbServiceTypeId.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbServiceTypeId.ForeColor = System.Drawing.Color.Maroon;
			this.tbServiceTypeId.Location = new System.Drawing.Point(131, 54);
			this.tbServiceTypeId.MaxLength = 3;
			this.tbServiceTypeId.Name = "tbServiceTypeId";
			this.tbServiceTypeId.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tbServiceTypeId.Size = new System.Drawing.Size(56, 21);
			this.tbServiceTypeId.TabIndex = 3;
			// 
			// bLabel2
			// 
			this.bLabel2.AssociatedControl = this.tbServiceTypeId;
			this.bLabel2.AutoSize = true;
			this.bLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bLabel2.Location = new System.Drawing.Point(5, 57);
			this.bLabel2.Name = "bLabel2";
			this.bLabel2.Size = new System.Drawing.Size(120, 13);
			this.bLabel2.TabIndex = 2;
			this.bLabel2.Text = "Service Type Identifier:";
			// 
			// tbMailerId
			// 
			this.tbMailerId.AssociatedLabel = this.bLabel3;
			this.tbMailerId.BackColor = System.Drawing.SystemColors.Window;
			this.tbMailerId.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tbMailerId.ForeColor = System.Drawing.Color.Maroon;
			this.tbMailerId.Location = new System.Drawing.Point(131, 85);
			this.tbMailerId.MaxLength = 15;
			this.tbMailerId.Name = "tbMailerId";
			this.tbMailerId.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tbMailerId.Size = new System.Drawing.Size(191, 21);
			this.tbMailerId.TabIndex = 5;
			// 
			// bLabel3
			// 
			this.bLabel3.AssociatedControl = this.tbMailerId;
			this.bLabel3.AutoSize = true;
			this.bLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bLabel3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLabel3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bLabel3.Location = new System.Drawing.Point(72, 88);
			this.bLabel3.Name = "bLabel3";
			this.bLabel3.Size = new System.Drawing.Size(53, 13);
			this.bLabel3.TabIndex = 4;
			this.bLabel3.Text = "Mailer ID:";
			// 
			// bLabel4
			// 
			this.bLabel4.AutoSize = true;
			this.bLabel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bLabel4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bLabel4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLabel4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bLabel4.Location = new System.Drawing.Point(177, 23);
			this.bLabel4.Name = "bLabel4";
			this.bLabel4.Size = new System.Drawing.Size(321, 13);
			this.bLabel4.TabIndex = 6;
			this.bLabel4.Text = "( 2 digit field used to specify the presort makeup.  Default:  \"00\" )";
			// 
			// bLabel5
			// 
			this.bLabel5.AutoSize = true;
			this.bLabel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bLabel5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bLabel5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLabel5.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bLabel5.Location = new System.Drawing.Point(200, 56);
			this.bLabel5.Name = "bLabel5";
			this.bLabel5.Size = new System.Drawing.Size(467, 13);
			this.bLabel5.TabIndex = 7;
			this.bLabel5.Text = "( 3 digit field that corresponds to a particular mail class.  Default: \"702\" - st" +
				"andard mail service ) ";
			// 
			// bLabel6
			// 
			this.bLabel6.AutoSize = true;
			this.bLabel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bLabel6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bLabel6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLabel6.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bLabel6.Location = new System.Drawing.Point(467, 56);
			this.bLabel6.Name = "bLabel6";
			this.bLabel6.Size = new System.Drawing.Size(0, 13);
			this.bLabel6.TabIndex = 8;
			// 
			// bLabel8
			// 
			this.bLabel8.AutoSize = true;
			this.bLabel8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bLabel8.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bLabel8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLabel8.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bLabel8.Location = new System.Drawing.Point(333, 88);
			this.bLabel8.Name = "bLabel8";
			this.bLabel8.Size = new System.Drawing.Size(366, 13);
			this.bLabel8.TabIndex = 10;
			this.bLabel8.Text = "( A number assigned by USPS that identifies the specific mailer / customer )";
			// 
			// bLabel9
			// 
			this.bLabel9.AutoSize = true;
			this.bLabel9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bLabel9.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bLabel9.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLabel9.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bLabel9.Location = new System.Drawing.Point(337, 107);
			this.bLabel9.Name = "bLabel9";
			this.bLabel9.Size = new System.Drawing.Size(0, 13);
			this.bLabel9.TabIndex = 11;
			// 
			// bLinkLabel1
			// 
			this.bLinkLabel1.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
			this.bLinkLabel1.AutoSize = true;
			this.bLinkLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bLinkLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLinkLabel1.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.bLinkLabel1.LinkColor = System.Drawing.Color.Green;
			this.bLinkLabel1.Location = new System.Drawing.Point(131, 112);
			this.bLinkLabel1.Name = "bLinkLabel1";
			this.bLinkLabel1.Size = new System.Drawing.Size(193, 13);
			this.bLinkLabel1.TabIndex = 12;
			this.bLinkLabel1.TabStop = true;
			this.bLinkLabel1.Text = "Mailer ID application and information...";
			this.bLinkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.bLinkLabel1_LinkClicked);
			// 
			// bevelLine2
			// 
			this.bevelLine2.Angle = 90;
			this.bevelLine2.Location = new System.Drawing.Point(12, 178);
			this.bevelLine2.Name = "bevelLine2";
			this.bevelLine2.Size = new System.Drawing.Size(689, 2);
			this.bevelLine2.TabIndex = 14;
			this.bevelLine2.TabStop = false;
			// 
			// hBarcodeId
			// 
			this.hBarcodeId.AssociatedControl = null;
			this.hBarcodeId.AutoSize = true;
			this.hBarcodeId.BackColor = System.Drawing.Color.Transparent;
			this.hBarcodeId.Cursor = System.Windows.Forms.Cursors.Hand;
			this.hBarcodeId.Font = new System.Drawing.Font("Tahoma", 7F);
			this.hBarcodeId.HelpText = null;
			this.hBarcodeId.LinkText = "HELP";
			this.hBarcodeId.Location = new System.Drawing.Point(504, 23);
			this.hBarcodeId.Name = "hBarcodeId";
			this.hBarcodeId.PreferredHelpDialogSize = new System.Drawing.Size(0, 0);
			this.hBarcodeId.Size = new System.Drawing.Size(29, 12);
			this.hBarcodeId.TabIndex = 16;
			this.hBarcodeId.Text = "HELP";
			this.hBarcodeId.UseDefaultFont = true;
			// 
			// hServiceType
			// 
			this.hServiceType.AssociatedControl = null;
			this.hServiceType.AutoSize = true;
			this.hServiceType.BackColor = System.Drawing.Color.Transparent;
			this.hServiceType.Cursor = System.Windows.Forms.Cursors.Hand;
			this.hServiceType.Font = new System.Drawing.Font("Tahoma", 7F);
			this.hServiceType.HelpText = null;
			this.hServiceType.LinkText = "HELP";
			this.hServiceType.Location = new System.Drawing.Point(667, 57);
			this.hServiceType.Name = "hServiceType";
			this.hServiceType.PreferredHelpDialogSize = new System.Drawing.Size(0, 0);
			this.hServiceType.Size = new System.Drawing.Size(29, 12);
			this.hServiceType.TabIndex = 17;
			this.hServiceType.Text = "HELP";
			this.hServiceType.UseDefaultFont = true;
			// 
			// btnClose
			// 
			this.btnClose.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnClose.BackColorOverride = System.Drawing.Color.WhiteSmoke;
			this.btnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnClose.ForeColor = System.Drawing.Color.Black;
			this.btnClose.ForeColorOverride = System.Drawing.SystemColors.ControlText;
			this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnClose.Location = new System.Drawing.Point(626, 187);
			this.btnClose.Name = "btnClose";
			this.btnClose.ReadOnly = false;
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 18;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = false;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// bLinkLabel2
			// 
			this.bLinkLabel2.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
			this.bLinkLabel2.AutoSize = true;
			this.bLinkLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bLinkLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLinkLabel2.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.bLinkLabel2.LinkColor = System.Drawing.Color.Green;
			this.bLinkLabel2.Location = new System.Drawing.Point(131, 132);
			this.bLinkLabel2.Name = "bLinkLabel2";
			this.bLinkLabel2.Size = new System.Drawing.Size(114, 13);
			this.bLinkLabel2.TabIndex = 19;
			this.bLinkLabel2.TabStop = true;
			this.bLinkLabel2.Text = "Northwind help video #1...";
			this.bLinkLabel2.Click += new System.EventHandler(this.bLinkLabel2_Click);
			// 
			// bLinkLabel3
			// 
			this.bLinkLabel3.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
			this.bLinkLabel3.AutoSize = true;
			this.bLinkLabel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bLinkLabel3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLinkLabel3.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.bLinkLabel3.LinkColor = System.Drawing.Color.Green;
			this.bLinkLabel3.Location = new System.Drawing.Point(279, 132);
			this.bLinkLabel3.Name = "bLinkLabel3";
			this.bLinkLabel3.Size = new System.Drawing.Size(114, 13);
			this.bLinkLabel3.TabIndex = 20;
			this.bLinkLabel3.TabStop = true;
			this.bLinkLabel3.Text = "Northwind help video #2...";
			this.bLinkLabel3.Click += new System.EventHandler(this.bLinkLabel3_Click);
			// 
			// bLabel7
			// 
			this.bLabel7.AutoSize = true;
			this.bLabel7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bLabel7.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bLabel7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLabel7.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bLabel7.Location = new System.Drawing.Point(132, 152);
			this.bLabel7.Name = "bLabel7";
			this.bLabel7.Size = new System.Drawing.Size(259, 13);
			this.bLabel7.TabIndex = 21;
			this.bLabel7.Text = "*Font Settings:  USPSIMPStandard, Regular, Size 12";
			// 
			// IntelligentMailBarcodeSetupForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(713, 220);
			this.Controls.Add(this.bLabel7);
			this.Controls.Add(this.bLinkLabel3);
			this.Controls.Add(this.bLinkLabel2);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.hServiceType);
			this.Controls.Add(this.hBarcodeId);
			this.Controls.Add(this.bevelLine2);
			this.Controls.Add(this.bLinkLabel1);
			this.Controls.Add(this.bLabel9);
			this.Controls.Add(this.bLabel8);
			this.Controls.Add(this.bLabel6);
			this.Controls.Add(this.bLabel5);
			this.Controls.Add(this.bLabel4);
			this.Controls.Add(this.tbMailerId);
			this.Controls.Add(this.bLabel3);
			this.Controls.Add(this.tbServiceTypeId);
			this.Controls.Add(this.bLabel2);
			this.Controls.Add(this.tbBarcodeId);
			this.Controls.Add(this.bLabel1);
			this.Name = "IntelligentMailBarcodeSetupForm";
			this.Text = "Intelligent Mail Barcode Setup Form";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
