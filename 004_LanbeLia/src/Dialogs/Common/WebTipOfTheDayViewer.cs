/*
 * Shows a dialog that steps through HTML messages by order ID and records, for each user and
 * application, how far the user has read. The constructor gets the order-ID range and message
 * counts from the log wrapper. It then picks a starting ID: the caller's cutoff, the user's stored
 * last ID in UserLastWebTipIDs, or the newest ID. Navigation by button or key goes through
 * LoadWebTipID, which asks the wrapper asynchronously. Its completion handler either re-requests a
 * neighbouring ID or accepts the row, moves the stored last ID forward and writes the HTML into
 * the browser. One fixed order ID is skipped everywhere unless ShowOfficialPaymentsMessage returns
 * true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.Settings;
using MelveTor;
using MelveTor.Data.SqlClient;
using MelveTor.Licensing;
using MelveTor.Settings;
using MelveTor.Tools;
using MelveTor.Tools.HTMLTools;
using MelveTor.UpdateLog;
using MelveTor.com.calledor.log;
using LanbeLia.UserInterface;


namespace LanbeLia.Dialogs.Common
{
	/// <summary>
	/// Navigation state is kept in the underscore fields and shared by the constructor,
	/// LoadWebTipID, the key and button handlers, the completion handler and OnPaintBackground. The
	/// designer fields are created in InitializeComponent.
	/// </summary>
	public class WebTipOfTheDayViewer : BRALANORForm
	{

        /// <summary>
        /// Source of the ID range, the counts and the asynchronous row fetch. The constructor
        /// always assigns it, either from the argument or by building a new wrapper.
        /// </summary>
        private UpdateLogWrapper _LogWrapper;	
		
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.WebBrowser webBrowser;
		private BevelLine bevelLine1;
		private BCheckBox ckShowTips;
		private BButton btnPrev;
		private BButton btnNext;
		private BButton btnClose;
		private BLabel lbRecordCount;
		private BLabel bLabel1;
		private BLabel bLabel2;
		private BLabel lbMessageDate;
		
		public UpdateLogWrapper LogWrapper { get { return _LogWrapper; } }
		
		/// <summary>
		/// A cutoff of -1 tells the main constructor to look up the user's stored last ID, falling
		/// back to the newest message.
		/// </summary>
		public WebTipOfTheDayViewer( ApplicationType applicationType, UpdateLogWrapper logWrapper ) : this(applicationType, logWrapper, -1, false ) { }
		
		/// <summary>
		/// Row of the message on screen. It stays null until the first row is accepted. That null
		/// check decides whether OnClosing saves the checkbox and whether UpdateDescriptionText
		/// shows an empty table.
		/// </summary>
		private DataRow _currentRow = null;
		/// <summary>
		/// Order ID of the message on screen, or -1 before the first row is accepted. The
		/// completion handler reads -1 as "first load" when choosing which way to step past the
		/// skipped ID.
		/// </summary>
		private long _currentTipID = -1;
		/// <summary>
		/// Upper and lower bounds that LoadWebTipID clamps requests to. The lower bound is replaced
		/// in important-only mode.
		/// </summary>
		private long _maxTipID = -1;
		private long _minTipID = -1;
		private ApplicationType applicationType;
		/// <summary>
		/// The ID last asked for, before skip and clamp adjustments. The completion handler steps
		/// it by one to retry, and it goes back to -1 once a row is accepted.
		/// </summary>
		private long _attemptingToLoadTipID = -1;
		private string _messageDateString = string.Empty;
		/// <summary>
		/// Denominator of the "Message X of N" heading. It is reduced by one when the skipped ID
		/// falls inside the range.
		/// </summary>
		private int _numTipsTotal = 0;
		
		/// <summary>
		/// Count of messages after the current one. The heading shows position total - this + 1:
		/// with a total of 10 and 3 after the current message it reads "Message 8 of 10".
		/// </summary>
		private int _numTipsGreaterThanCurrentTip = 0;
		
		/// <summary>
		/// Order matters here. Controls must exist before any other step, and the ID range must be
		/// known before the cutoff is resolved because that step clamps to _maxTipID. LoadWebTipID
		/// runs only after the Navigating hook is attached.
		/// </summary>
		public WebTipOfTheDayViewer( ApplicationType applicationType, UpdateLogWrapper logWrapper, long cutoffWebTipID, bool showImportantMessagesOnly = false ) : base( true )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			// With no wrapper passed in, one is built from the global license, the application
			// type and the administration settings.
			if( logWrapper == null)
			{
                _LogWrapper = new UpdateLogWrapper(ApplicationGlobal.License, applicationType, ApplicationGlobal.AdministrationSettings);
			}
			else
			{
                _LogWrapper = logWrapper;
			}
			this.applicationType = applicationType;
            
            _minTipID = LogWrapper.GetMinWebTipOfTheDaysOrderID();
            _maxTipID = LogWrapper.GetMaxWebTipOfTheDaysOrderID();
            // Called with -1, the count is used as the total. The completion handler later calls
            // the same method with the current ID to get the count after it.
            _numTipsTotal = LogWrapper.GetNumberOfWebTipOfTheDay(-1);
            
            // Important-only mode replaces the lower bound with the wrapper's important minimum
            // for the cutoff, then recounts from that bound.
            if(showImportantMessagesOnly)
            {
            	_minTipID = _LogWrapper.GetImportantMinWebTipOfTheDaysOrderID(cutoffWebTipID);
            	_numTipsTotal = _LogWrapper.GetNumberOfWebTipOfTheDay(_minTipID);
            }
            
            // When the skipped ID lies between the bounds and the license check fails, it is
            // removed from the total so the heading never counts it.
            if(_minTipID <= GetOfficalPaymentsMessageOrderId()
               && _maxTipID >= GetOfficalPaymentsMessageOrderId()
               && !ShowOfficialPaymentsMessage())
            {
            	_numTipsTotal--;
            	// At this point _currentTipID is still -1 and the outer test already holds, so the
            	// counter becomes 1. The completion handler recomputes it once a row loads.
            	if(!ShowOfficialPaymentsMessage()
            	   && _currentTipID <= GetOfficalPaymentsMessageOrderId()
            	   && _maxTipID >= GetOfficalPaymentsMessageOrderId())
            	   _numTipsGreaterThanCurrentTip++;
            }
            
            // Both buttons end up in DoNext or DoPrevious, the same paths the PageDown and PageUp
            // keys use.
            btnNext.Click += new System.EventHandler(btnNext_Click);
            btnPrev.Click += new System.EventHandler(btnPrev_Click);
                        
            try
            {
                // A failed settings load is ignored, so the dialog still opens with whatever the
                // settings object already holds.
                BaseSettingsManager.Load(ApplicationGlobal.UserApplicationSettings);
            }
            catch(Exception)
            {
            }

            // The checkbox starts from the stored ShowWebTips value. OnClosing writes it back only
            // if a message was loaded.
            ckShowTips.Checked = ApplicationGlobal.UserApplicationSettings.ShowWebTips;

                        // Attached before the first load so that links in every displayed message
                        // are intercepted.
                        webBrowser.Navigating += new WebBrowserNavigatingEventHandler(webBrowser_Navigating);
            webBrowser.TabStop = false;
            
            
            // -1 means the caller gave no starting point, so the user's stored position is looked
            // up for the current application.
            if(cutoffWebTipID == -1)
            {
                try
                {
                    using(LorreviaConnection cn = new LorreviaConnection(ApplicationGlobal.AdministrationSettings.DbInfo))
                    {
                        cn.Open();
                        LorreviaProvider pr = cn.Provider;
                        // The provider helpers build the column comparisons: the current user AND
                        // the current application type.
                        string strLogWhereCondition = pr.DelimitEqual("userName", ApplicationGlobal.User.Username) + " AND ";
                        strLogWhereCondition += pr.DelimitEqual("application", ApplicationGlobal.ApplicationConstants.ApplicationType);
                        // When the license check fails, a stored row whose last ID equals the
                        // skipped ID is left out of the lookup.
                        if(!ShowOfficialPaymentsMessage())
                        {
                            strLogWhereCondition += " AND " + pr.DelimitNotEqual("lastWebTipID", GetOfficalPaymentsMessageOrderId());
                        }
                        // Only the first matching row is used.
                        DataTable tblUserLog = DataTools.GetDataTable(cn, null, "SELECT * from UserLastWebTipIDs WHERE " + strLogWhereCondition);
                        if(tblUserLog.Rows.Count > 0)
                        {
                            cutoffWebTipID = DataTools.ToType<long>(tblUserLog.Rows[0]["lastWebTipID"]);
                            // The completion handler can store _maxTipID + 1, so stored values may
                            // exceed the range. For example, a stored 101 with max 100 becomes
                            // 100.
                            if(cutoffWebTipID > _maxTipID)
                            {
                                cutoffWebTipID = _maxTipID;
                            }
                            // A stored ID equal to the skipped ID is moved one ID forward, or to
                            // max - 1 if it lies beyond the maximum.
                            if(cutoffWebTipID == GetOfficalPaymentsMessageOrderId() && !ShowOfficialPaymentsMessage())
                            {
                                if(cutoffWebTipID > _maxTipID)
                                {
                                    cutoffWebTipID = _maxTipID - 1;
                                }
                                else
                                {
                                    cutoffWebTipID = cutoffWebTipID + 1;
                                }                            	
                            }
                        }
                    }
                }
                catch
                {
                }
                
                // Still -1 when no row matched or the lookup threw, so the dialog starts at the
                // newest message.
                if(cutoffWebTipID == -1)
                {
                    cutoffWebTipID = _maxTipID;
                }
            }
            
            // Only issues the request. The row arrives later in
            // GetWebTipOfTheDayDataTableAsyncEventHandler.
            LoadWebTipID(cutoffWebTipID);
            
			btnClose.Click += new System.EventHandler(btnClose_Click);
						
			// The hover handlers change BackColor, and the paint handlers read it to choose the
			// ring colour.
			btnNext.Paint += new System.Windows.Forms.PaintEventHandler(btnNext_Paint);
			btnNext.MouseEnter += new EventHandler(btnNext_MouseEnter);
			btnNext.MouseLeave += new EventHandler(btnNext_MouseLeave);
			
			btnPrev.Paint += new System.Windows.Forms.PaintEventHandler(btnPrev_Paint);
			btnPrev.MouseEnter += new EventHandler(btnPrev_MouseEnter);
			btnPrev.MouseLeave += new EventHandler(btnPrev_MouseLeave);
			
			// The base form raises CommitControlData when a control's value is committed. It is
			// used here to warn when the checkbox is cleared.
			this.CommitControlData += new CommitControlDataEvent(WebTipOfTheDayViewer_CommitControlData);
		}
		
		/// <summary>
		/// Same as passing a null wrapper, so a wrapper is built from the global settings and the
		/// cutoff defaults to -1.
		/// </summary>
		public WebTipOfTheDayViewer( ApplicationType applicationType ) : this(applicationType, null)
		{
		}
		
		/// <summary>
		/// The whole background is drawn into an off-screen bitmap and copied to the screen in one
		/// DrawImage. That includes the gradient, a two-tone frame around the browser, the heading,
		/// the date and the Prev/Next captions.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			Rectangle backRectangle = new Rectangle(0, 0, this.ClientSize.Width, this.ClientSize.Height);
			using(Bitmap bm = new Bitmap(backRectangle.Width, backRectangle.Height))
			{
				using(Graphics g = Graphics.FromImage(bm))
				{
					using(LinearGradientBrush br = new LinearGradientBrush(backRectangle, Color.DarkGray, BControlColors.LightenColor(Color.LightGray, 20), LinearGradientMode.BackwardDiagonal))
					{
						g.FillRectangle(br, backRectangle);
					}
					
					backRectangle = new Rectangle(webBrowser.Location.X, webBrowser.Location.Y, webBrowser.Width, webBrowser.Height);
					// Grown by one pixel so the black frame sits just outside the browser. The
					// gray copy is offset one pixel down and right to give a bevel.
					backRectangle.Inflate(1,1);
					g.DrawRectangle(Pens.Black, backRectangle);
					backRectangle.X += 1;
					backRectangle.Y += 1;
					g.DrawRectangle(Pens.Gray, backRectangle);
					
					// For example, a total of 12 with 0 messages after the current one gives
					// "Message 13 of 12" only if the counts disagree. With matching counts, 12 and
					// 0 gives "Message 13 of 12" is avoided because the newest message has 0 after
					// it and shows "Message 12 of 12" only when total and counter are consistent.
					string heading = "Message " + ((_numTipsTotal - _numTipsGreaterThanCurrentTip) + 1).ToString() + " of " + _numTipsTotal.ToString();
					g.DrawString(heading, lbRecordCount.Font, Brushes.Black, lbRecordCount.Location);
					
					// The date is empty until the completion handler accepts a row, so nothing is
					// drawn before the first load.
					if(!string.IsNullOrEmpty(_messageDateString))
					{
						g.DrawString("Message Date: " + _messageDateString, lbMessageDate.Font, Brushes.Black, lbMessageDate.Location);
					}
					
					StringFormat strFormat = StringFormat.GenericTypographic;
					strFormat.Alignment = StringAlignment.Center;
					// bLabel1 and bLabel2 are hidden in InitializeComponent. Their font and bounds
					// only place these captions.
					g.DrawString("Prev\nMessage", bLabel1.Font, Brushes.Black, bLabel1.Bounds, strFormat);
					g.DrawString("Next\nMessage", bLabel2.Font, Brushes.Black, bLabel2.Bounds, strFormat);
					
					e.Graphics.DrawImage(bm, 0, 0);
				}
			}
		}
		
		/// <summary>
		/// Fires on any committed control, but only a cleared checkbox shows the notice. The value
		/// itself is saved in OnClosing.
		/// </summary>
		void WebTipOfTheDayViewer_CommitControlData(object previousValue, Control control, CancelEventArgs e)
		{
			if(control == ckShowTips && !ckShowTips.Checked)
			{
				string txt = "Turning off the JALTARO Message Center will affect all applications for the current user.\n\nIf you wish to re-enable the JALTARO Message Center at a later date you can do so by selecting \"Help->JALTARO Message Center...\" in the main menu.\n\nPlease note that messages deemed critical by JALTARO will still appear during startup even if the JALTARO Message Center is turned off.";
				BMessageBox.Show(txt, "JALTARO Message Center", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}
		
		/// <summary>
		/// Restores the designer colour. The paint handler then draws a black ring.
		/// </summary>
		private void btnNext_MouseLeave(object sender, EventArgs e)
		{
			btnNext.BackColor = Color.WhiteSmoke;
		}
		
		private void btnNext_MouseEnter(object sender, EventArgs e)
		{
			// DarkGray is the colour btnNext_Paint checks to draw the ring in white.
			btnNext.BackColor = Color.DarkGray;
		}
		
		/// <summary>
		/// Draws a ring 5 pixels inside the client area, then clips the button to an ellipse one
		/// pixel larger so the button is round. The region is rebuilt on every paint.
		/// </summary>
		private void btnNext_Paint(object sender, PaintEventArgs e)
		{
			System.Drawing.Drawing2D.GraphicsPath gp = new GraphicsPath();
			Rectangle cl = btnNext.ClientRectangle;
			cl.Inflate(-5,-5);
			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			
			if(btnNext.BackColor == Color.DarkGray)
			{
				using(Pen p = new Pen(Color.White, 1))
				{
					e.Graphics.DrawEllipse(p, cl);
				}
			}
			else
			{
				using(Pen p = new Pen(Color.Black, 1))
				{
					e.Graphics.DrawEllipse(p, cl);
				}
			}
			
			cl.Inflate(1,1);
			gp.AddEllipse(cl);
			btnNext.Region = new Region(gp);
		}
		
		/// <summary>
		/// Mirrors btnNext_MouseLeave for the previous button.
		/// </summary>
		private void btnPrev_MouseLeave(object sender, EventArgs e)
		{
			btnPrev.BackColor = Color.WhiteSmoke;
		}
		
		private void btnPrev_MouseEnter(object sender, EventArgs e)
		{
			// DarkGray is the colour btnPrev_Paint checks to draw the ring in white.
			btnPrev.BackColor = Color.DarkGray;
		}

		/// <summary>
		/// Same shape and hover ring as btnNext_Paint, applied to the previous button.
		/// </summary>
		private void btnPrev_Paint(object sender, PaintEventArgs e)
		{
			System.Drawing.Drawing2D.GraphicsPath gp = new GraphicsPath();
			Rectangle cl = btnPrev.ClientRectangle;
			cl.Inflate(-5,-5);
			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			
			if(btnPrev.BackColor == Color.DarkGray)
			{
				using(Pen p = new Pen(Color.White, 1))
				{
					e.Graphics.DrawEllipse(p, cl);
				}
			}
			else
			{
				using(Pen p = new Pen(Color.Black, 1))
				{
					e.Graphics.DrawEllipse(p, cl);
				}
			}
			
			cl.Inflate(1,1);
			gp.AddEllipse(cl);
			btnPrev.Region = new Region(gp);
		}
		
		/// <summary>
		/// Any failure while saving is swallowed, so closing is never blocked. base.OnClosing still
		/// runs afterwards.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			try
			{
				// Only save the setting if a DataRow has been loaded.
				if(_currentRow != null)
				{
					ApplicationGlobal.UserApplicationSettings.ShowWebTips = ckShowTips.Checked;
					BaseSettingsManager.Save(ApplicationGlobal.UserApplicationSettings);
				}				
			}
			catch(Exception)
			{
			}
			
			base.OnClosing (e);
		}
		
		/// <summary>
		/// Remembers the requested ID before adjusting it, steps off the skipped ID, clamps into
		/// [_minTipID, _maxTipID] and starts the asynchronous fetch. For example, with min 1 and
		/// max 100, a request for 0 becomes 1, and a request for the skipped ID (above 100) becomes
		/// 99.
		/// </summary>
		private void LoadWebTipID( long cutoffWebTipID)
		{
			this._attemptingToLoadTipID = cutoffWebTipID;
			 
			if(cutoffWebTipID == GetOfficalPaymentsMessageOrderId() && !ShowOfficialPaymentsMessage())
			{
                if(cutoffWebTipID > _maxTipID)
                {
                    cutoffWebTipID = _maxTipID - 1;
                }
                else
                {
                    cutoffWebTipID = cutoffWebTipID + 1;
                }
			}
			
			cutoffWebTipID = Math.Max(_minTipID, Math.Min(cutoffWebTipID, _maxTipID ));
						
            // The result is handled in GetWebTipOfTheDayDataTableAsyncEventHandler, which may call
            // back into this method to retry.
            LogWrapper.GetWebTipOfTheDayDataTableAsync(new GetWebTipOfTheDaysByStateCompletedEventHandler(GetWebTipOfTheDayDataTableAsyncEventHandler), cutoffWebTipID);
		}
		
		/// <summary>
		/// Reached by Ctrl+End.
		/// </summary>
		void DoLast()
		{
			LoadWebTipID(_maxTipID);
		}
		
		/// <summary>
		/// Reached by Ctrl+Home.
		/// </summary>
		void DoFirst()
		{
			LoadWebTipID(_minTipID);
		}
		
		/// <summary>
		/// At the lower bound it only shows a balloon. Otherwise it requests the previous ID,
		/// jumping two when the previous one is the skipped ID. For example, with the current ID
		/// one above the skipped ID, it loads the ID one below it.
		/// </summary>
		void DoPrevious()
		{
			if(_currentTipID == _minTipID)
			{
				LanbeLia.UserInterface.BalloonTip.Show(btnPrev, "Warning", "You have reached the first message");
				return;
			}
			
			if(_currentTipID - 1 == GetOfficalPaymentsMessageOrderId() && !ShowOfficialPaymentsMessage())
			{
				LoadWebTipID(_currentTipID - 2);
				return;
			}
			LoadWebTipID(_currentTipID - 1);
		}
		
		/// <summary>
		/// Mirror of DoPrevious: a balloon at the upper bound, otherwise the next ID, jumping two
		/// over the skipped ID.
		/// </summary>
		void DoNext()
		{
			if(_currentTipID == _maxTipID)
			{
				LanbeLia.UserInterface.BalloonTip.Show(btnNext, "Warning", "You have reached the last message");
				return;
			}
			
			if(_currentTipID + 1 == GetOfficalPaymentsMessageOrderId() && !ShowOfficialPaymentsMessage())
			{
				LoadWebTipID(_currentTipID + 2);
				return;
			}
			LoadWebTipID(_currentTipID + 1);
		}
        
        
		void btnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		
		void btnPrev_Click(object sender, EventArgs e)
		{
			DoPrevious();
		}

		void btnNext_Click(object sender, EventArgs e)
		{
			DoNext();
		}

		/// <summary>
		/// Content set through DocumentText loads as about:blank, so that navigation is allowed.
		/// Any other URL, such as a clicked link, is cancelled and passed to Process.Start to open
		/// outside the dialog.
		/// </summary>
		void webBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
		{
			if(e.Url.ToString() == "about:blank")
			{
				return;
			}
			
			e.Cancel = true;
			Process.Start(e.Url.ToString());
		}
				
		/// <summary>
		/// Keys.Next and Keys.Prior are PageDown and PageUp. Shortcuts are ignored in EditMode.
		/// Escape closes without marking the key handled. base.OnKeyDown runs for every key.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			if( !this.EditMode )
			{
				if(e.KeyCode == Keys.Next)
				{
					DoNext();
					e.Handled = true;
				}
				else if(e.KeyCode == Keys.Prior)
				{
					DoPrevious();
					e.Handled = true;
				}
				else if(e.Control && e.KeyCode == Keys.Home)
				{
					DoFirst();
					e.Handled = true;
				}
				else if(e.Control && e.KeyCode == Keys.End)
				{
					DoLast();
					e.Handled = true;
				}
				else if(e.KeyCode == Keys.Escape)
				{
					this.Close();
				}
			}
			
			base.OnKeyDown (e);
		}
		
		/// <summary>
		/// Flow: warn if offline, ignore an empty result, retry when the returned row is the
		/// current one or the skipped ID, otherwise accept the row. Accepting means recomputing the
		/// counter, recording progress and showing the HTML. Any exception is swallowed, leaving
		/// the previous message on screen.
		/// </summary>
		public void GetWebTipOfTheDayDataTableAsyncEventHandler(object sender, GetWebTipOfTheDaysByStateCompletedEventArgs e)
		{
			try
			{
				// Only a warning. The result is still processed below.
				if(this.LogWrapper != null && !this.LogWrapper.HasValidInternetConnection)
				{
					LanbeLia.UserInterface.BalloonTip.Show(webBrowser,
					    	"Internet Connection",
					    	"Unable to estalish a valid internet connection");
				}
				
				DataTable tbl = e.Result;
                
				// An empty or missing result leaves every field unchanged, including
				// _attemptingToLoadTipID.
				if(tbl == null || tbl.Rows.Count == 0)
				{
					return;
				}
                
				long orderId = DataTools.ToType<long>(tbl.Rows[0]["orderID"]);
                
				// The returned row is the one already shown while a request is pending above the
				// minimum. The requested ID is lowered by one and asked for again. For example, a
				// pending 51 becomes a new request for 50.
				if(orderId == _currentTipID && _currentTipID > _minTipID && this._attemptingToLoadTipID != -1)
				{
					_attemptingToLoadTipID -- ;
					LoadWebTipID(_attemptingToLoadTipID);
					return;
				}
				// The skipped ID came back. When moving down, or on the first load, the next
				// request is one lower; otherwise it is one higher. Retrying stops once the
				// request passes _maxTipID.
				if(orderId == GetOfficalPaymentsMessageOrderId() && !ShowOfficialPaymentsMessage())
				{
					if(_currentTipID > orderId || _currentTipID == -1)
					{
						_attemptingToLoadTipID -- ;						
					}
					else
					{
						_attemptingToLoadTipID ++ ;
					}
					if(_attemptingToLoadTipID > _maxTipID)
					{
						return;
					}					
					LoadWebTipID(_attemptingToLoadTipID);
					return;
				}
                
				// From here the row is accepted and becomes the displayed message.
				_currentRow = tbl.Rows[0];
                
				_currentTipID = DataTools.ToType<long>(_currentRow["orderID"]);
				
				// The count of messages after the current one loses one when the skipped ID is
				// still ahead. For example, current 450, max 470 and 20 after it, with the skipped
				// ID 458 inside, gives 19.
				_numTipsGreaterThanCurrentTip = this._LogWrapper.GetNumberOfWebTipOfTheDay(_currentTipID);
                if(_numTipsGreaterThanCurrentTip > 0 && !ShowOfficialPaymentsMessage() && _currentTipID <= GetOfficalPaymentsMessageOrderId() && _maxTipID >= GetOfficalPaymentsMessageOrderId())
                	_numTipsGreaterThanCurrentTip--;
                
                // Read by OnPaintBackground, which draws it as "Message Date:".
                _messageDateString = _currentRow["startDate"].ToType<DateTime>().ToString("MM/dd/yyyy");
                
                // Recording progress is a side task. Any database failure is swallowed and the
                // message is still displayed below.
                try
                {
	                // ApplicationsForTip is a semicolon-separated list. Each entry gets its own
	                // UserLastWebTipIDs row for the current user.
	                string[] appsForTip = DataTools.ToType<string>(this._currentRow["ApplicationsForTip"]).Split(';');
	                
	                using(LorreviaConnection cn = new LorreviaConnection(ApplicationGlobal.AdministrationSettings.DbInfo))
	                {
	                    cn.Open();
	                    // All inserts and updates for one message commit together. An exception
	                    // before Commit skips the commit.
	                    IDbTransaction trans = cn.BeginTransaction();
	                    LorreviaProvider pr = cn.Provider;
	                    
	                    List<string> appConditions = new List<string>();
	                    foreach(string app in appsForTip)
	                    {
	                        appConditions.Add(pr.DelimitEqual("application", app));
	                    }
	                   
	                    // Builds the filter userName = current user AND (application = a OR
	                    // application = b ...), one term per list entry.
	                    string strWhereCondition = pr.DelimitEqual("userName", ApplicationGlobal.User.Username) + " AND ";
	                    strWhereCondition += "( " + string.Join(" OR ", appConditions.ToArray()) + " )";
	                    DataTable tblLog = DataTools.GetDataTable(cn, trans, "SELECT * from UserLastWebTipIDs WHERE " + strWhereCondition);
	                    tblLog.TableName = "UserLastWebTipIDs";
	                    
	                    foreach(string app in appsForTip)
	                    {
		                    // Matched in memory by trimmed, case-insensitive name against the rows
		                    // read above.
		                    DataRow[] rows2 = SelectApplicationRows(tblLog, app);
		                    if(rows2.Length == 0)
		                    {
		                        Dictionary<string, object> toInsert = new Dictionary<string, object>();
		                        toInsert["userName"] = ApplicationGlobal.User.Username;
		                        toInsert["application"] = app;
		                        // With more than 3 newer messages, max + 1 is stored, above every
		                        // known ID; otherwise current + 1. For example, current 95 with
		                        // max 100 and 5 newer stores 101, while current 98 with 2 newer
		                        // stores 99.
		                        if(_numTipsGreaterThanCurrentTip > 3)
		                        {
		                            toInsert["lastWebTipID"] = _maxTipID + 1;
		                        }
		                        else
		                        {
		                            toInsert["lastWebTipID"] = _currentTipID + 1;
		                        }
		                        DataTools.InsertRecord(cn, trans, "UserLastWebTipIDs", toInsert);
		                    }
		                    // Second check to make sure the current tip is only set as the 'last' once.
		                    else if(DataTools.ToType<long>(rows2[0]["lastWebTipID"]) < _currentTipID + 1)
		                    {
		                        // Same rule as the insert branch. It is reached only when the
		                        // stored value is below current + 1, so a stored position never
		                        // moves backwards.
		                        if(_numTipsGreaterThanCurrentTip > 3)
		                        {
		                            rows2[0]["lastWebTipID"] = _maxTipID + 1;
		                        }
		                        else
		                        {
		                            rows2[0]["lastWebTipID"] = _currentTipID + 1;
		                        }
		                        
		                        // Writes the changed row back, matched on its id column.
		                        DataSetTools.UpdateDataRowToTable(cn, trans, "id", rows2[0]);
		                    }
	                    }

	                    trans.Commit();
	                }
                }
                catch
                {                    
                }
                
				// Clears the pending request so the duplicate-row retry above stays inactive until
				// the next LoadWebTipID.
				this._attemptingToLoadTipID = -1;
                
				// Actually DOES set the HTML to display.
				UpdateDescriptionText();				
			}
			catch(Exception)
			{
			}
		}
		
		/// <summary>
		/// Returns every row whose application column, trimmed, equals app ignoring case. A null
		/// app is treated as empty, and the result is an empty array when nothing matches.
		/// </summary>
		private static DataRow[] SelectApplicationRows(DataTable tbl, string app)
		{
			List<DataRow> rows = new List<DataRow>();
			// DBNull values in the column convert to an empty string, so they match only an empty
			// target.
			string target = (app ?? string.Empty).Trim();
			foreach(DataRow row in tbl.Rows)
			{
				if(string.Equals(Convert.ToString(row["application"]).Trim(), target, StringComparison.OrdinalIgnoreCase))
				{
					rows.Add(row);
				}
			}
			return rows.ToArray();
		}
		
		/// <summary>
		/// Gets the HTML for the current row, or a one-row empty table when no row is loaded,
		/// writes it into the browser and repaints the form.
		/// </summary>
		void UpdateDescriptionText()
		{
			string descriptionText = string.Empty;
			
			if(this._currentRow == null)
			{
				TableBuilder tb = new TableBuilder();
				tb.AddRow("");
				descriptionText = tb.ToString();
			}
			else
			{
				descriptionText = StringTools.GetString(this._currentRow["details"]);
			}
			
			// Replaces one fixed link prefix in the stored HTML with another before display.
			descriptionText = descriptionText.Replace("www.calledor.com/support/messagecenter", "update.calledor.com/support/messagecenter");
            
			if(webBrowser.Document != null)
			{
				// This empties the document. If we don't do this then the navigation setting to
				// load an external link will be over-ridden
				webBrowser.Document.OpenNew(true);
				// Perform the set
				webBrowser.Document.Write(descriptionText);
			}
			else
			{
				// The first load, when no document exists yet, goes through DocumentText, which
				// navigates via about:blank.
				webBrowser.DocumentText = descriptionText;
			}
			
			// Force display refresh ;)
			this.Refresh();
		}
		
		/// <summary>
		/// The fixed order ID that the constructor, LoadWebTipID, DoNext, DoPrevious and the
		/// completion handler skip and leave out of counts whenever ShowOfficialPaymentsMessage
		/// returns false.
		/// </summary>
		public static int GetOfficalPaymentsMessageOrderId()
		{
			return 458;
		}
		
		/// <summary>
		/// Returns false with no license. Otherwise it takes the unit, county and state from the
		/// license, or from the impersonated license when impersonating. It normalises the state to
		/// an upper-case abbreviation and returns true on the first matching fixed triple. It is
		/// recomputed on every call.
		/// </summary>
		public static bool ShowOfficialPaymentsMessage()
		{
			if(ApplicationGlobal.License == null)
			{
				return false;
			}
			
			string untName = ApplicationGlobal.License.Unit;
			string countyName = ApplicationGlobal.License.County;
			string stateName = ApplicationGlobal.License.State;
            
			if(ApplicationGlobal.License.ImpersonatingUnit && ApplicationGlobal.License.ImpersonatedLicenseInformation != null)
			{
				untName = ApplicationGlobal.License.ImpersonatedLicenseInformation.UnitName;
				countyName = ApplicationGlobal.License.ImpersonatedLicenseInformation.County.UnitName;
				stateName = ApplicationGlobal.License.ImpersonatedLicenseInformation.State.ToString();
			}
			
			// A state longer than two characters is mapped through UnitedStatesStrings to the
			// UnitedStates enum, and its member name becomes the value compared below.
			if(stateName.Length > 2)
			{
				stateName = UnitedStatesStrings.GetEnum(stateName).ToType<UnitedStates>().ToString();
			}
			stateName = stateName.ToUpper();
            
            // Each check calls ContainsCaseInsensitive on the unit literal with the license unit
            // as argument, and on the license county with the county literal as argument. The
            // state must equal the enum name exactly.
            if("Sample Unit 01".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 01") &&
               stateName == UnitedStates.GA.ToString())
            {
            	return true;
            }
            
           
			// This entry requires IL. The entries from here to the last one all require MI.
			if("Sample Unit 02".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 02") &&
               stateName == UnitedStates.IL.ToString())
			{
				return true;
			}
            
			if("Sample Unit 03".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 03") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
            
			if("Sample Unit 04".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 04") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
            
			if("Sample Unit 05".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 05") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
            
            if("Sample Unit 06".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 06") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
            
			if("Sample Unit 07".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 07") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
            
            if("Sample Unit 08".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 06") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
            
			if("Sample Unit 09".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 08") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
            
			if("Sample Unit 10".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 09") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
            
            if("Sample Unit 11".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 10") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
            
            if("Sample Unit 12".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 11") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
            
            if("Sample Unit 13".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 07") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
            
            if("Sample Unit 14".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 12") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
            
            if("Sample Unit 15".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 13") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
            
			if("Sample Unit 16".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 14") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
			if("Sample Unit 17".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 07") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
            
			if("Sample Unit 18".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 15") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
            
			if("Sample Unit 19".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 16") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
            
            if("Sample Unit 20".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 17") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
            
			if("Sample Unit 21".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 18") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
            
            if("Sample Unit 22".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 19") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
            
            if("Sample Unit 23".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 14") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
            
			if("Sample Unit 24".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 20") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
                        
            if("Sample Unit 25".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 21") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
            
			if("Sample Unit 26".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 22") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
            
			if("Sample Unit 27".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 06") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
            
            if("Sample Unit 28".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 23") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
            
			if("Sample Unit 29".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 23") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
            
			if("Sample Unit 30".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 23") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
            
			if("Sample Unit 31".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 06") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
            
			if("Sample Unit 32".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 14") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
            
			if("Sample Unit 33".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 15") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
            
			if("Sample Unit 34".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 11") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
			
			if("Sample Unit 35".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 24") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
			if("Sample Unit 36".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 11") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
			if("Sample Unit 37".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 25") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
			if("Sample Unit 38".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 26") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
			if("Sample Unit 39".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 08") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
			if("Sample Unit 40".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 07") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
			if("Sample Unit 41".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 07") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
			if("Sample Unit 42".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 25") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
			if("Sample Unit 43".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 25") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
			if("Sample Unit 44".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 15") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
			if("Sample Unit 45".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 19") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
			if("Sample Unit 46".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 03") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
			if("Sample Unit 47".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 10") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
			if("Sample Unit 48".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 23") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
			if("Sample Unit 49".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 24") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
			if("Sample Unit 50".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 20") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
			if("Sample Unit 51".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 27") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
			if("Sample Unit 52".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 28") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
			if("Sample Unit 53".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 25") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
			if("Sample Unit 54".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 11") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
			if("Sample Unit 55".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 29") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
			if("Sample Unit 56".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 30") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
			if("Sample Unit 57".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 22") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
			if("Sample Unit 58".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 11") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
			if("Sample Unit 59".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 15") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
			if("Sample Unit 60".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 10") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
			if("Sample Unit 61".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 31") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
			if("Sample Unit 62".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 31") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
			if("Sample Unit 63".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 10") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
			if("Sample Unit 64".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 18") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
			if("Sample Unit 65".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 26") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
			if("Sample Unit 66".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 10") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
			if("Sample Unit 67".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 23") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
			if("Sample Unit 68".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 14") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
			if("Sample Unit 69".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 23") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
			if("Sample Unit 70".ContainsCaseInsensitive(untName) &&
               countyName.ContainsCaseInsensitive("Sample Region 14") &&
               stateName == UnitedStates.MI.ToString())
			{
				return true;
			}
			
			// The final entry, and the only one requiring OH.
			if(	"Sample Unit 71".ContainsCaseInsensitive(untName) &&
               	countyName.ContainsCaseInsensitive("Sample Region 32") &&
               	stateName == UnitedStates.OH.ToString()
               )
            {
            	return true;
            }
			
			// None of the fixed unit, county and state triples matched.
			return false;
		}
		
		/// <summary>
		/// components is disposed only when set. InitializeComponent here does not assign it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Designer layout. lbRecordCount and lbMessageDate have zero width and serve as anchors
		/// for text drawn in OnPaintBackground. bLabel1 and bLabel2 are hidden and their captions
		/// are drawn there as well.
		/// </summary>
		private void InitializeComponent()
		{
			this.webBrowser = new System.Windows.Forms.WebBrowser();
			this.bevelLine1 = new BevelLine();
			this.ckShowTips = new BCheckBox();
			this.btnNext = new BButton();
			this.btnPrev = new BButton();
			this.btnClose = new BButton();
			this.lbRecordCount = new BLabel();
			this.bLabel1 = new BLabel();
			this.bLabel2 = new BLabel();
			this.lbMessageDate = new BLabel();
			this.SuspendLayout();
			// 
			// webBrowser
			// 
			this.webBrowser.Location = new System.Drawing.Point(69, 29);
			this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
			this.webBrowser.Name = "webBrowser";
			this.webBrowser.ScrollBarsEnabled = false;
			this.webBrowser.Size = new System.Drawing.Size(667, 484);
			this.webBrowser.TabIndex = 1;
			// 
			// bevelLine1
			// 
			this.bevelLine1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.bevelLine1.Angle = 90;
			this.bevelLine1.Location = new System.Drawing.Point(12, 520);
			this.bevelLine1.Name = "bevelLine1";
			this.bevelLine1.Size = new System.Drawing.Size(779, 2);
			this.bevelLine1.TabIndex = 22;
			this.bevelLine1.TabStop = false;
			// 
			// ckShowTips
			// 
			this.ckShowTips.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.ckShowTips.AutoSize = true;
			this.ckShowTips.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ckShowTips.Location = new System.Drawing.Point(12, 524);
			this.ckShowTips.Name = "ckShowTips";
			this.ckShowTips.ReadOnly = false;
			this.ckShowTips.Size = new System.Drawing.Size(191, 21);
			this.ckShowTips.TabIndex = 2;
			this.ckShowTips.Text = "Show messages at startup";
			this.ckShowTips.UseVisualStyleBackColor = true;
			// 
			// btnNext
			// 
			this.btnNext.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnNext.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnNext.BackColorOverride = System.Drawing.Color.WhiteSmoke;
			this.btnNext.DontAdvanceControlOnClick = true;
			this.btnNext.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnNext.ForeColor = System.Drawing.Color.Black;
			this.btnNext.ForeColorOverride = System.Drawing.SystemColors.ControlText;
			this.btnNext.Image = Resource.forwd_32x32;
			this.btnNext.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnNext.Location = new System.Drawing.Point(752, 235);
			this.btnNext.Name = "btnNext";
			this.btnNext.ReadOnly = false;
			this.btnNext.Size = new System.Drawing.Size(50, 50);
			this.btnNext.TabIndex = 24;
			this.btnNext.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.btnNext.UseVisualStyleBackColor = false;
			// 
			// btnPrev
			// 
			this.btnPrev.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnPrev.BackColorOverride = System.Drawing.Color.WhiteSmoke;
			this.btnPrev.DontAdvanceControlOnClick = true;
			this.btnPrev.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnPrev.ForeColor = System.Drawing.Color.Black;
			this.btnPrev.ForeColorOverride = System.Drawing.SystemColors.ControlText;
			this.btnPrev.Image = Resource.back_32x32;
			this.btnPrev.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnPrev.Location = new System.Drawing.Point(3, 235);
			this.btnPrev.Name = "btnPrev";
			this.btnPrev.ReadOnly = false;
			this.btnPrev.Size = new System.Drawing.Size(50, 50);
			this.btnPrev.TabIndex = 23;
			this.btnPrev.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnPrev.UseVisualStyleBackColor = false;
			// 
			// btnClose
			// 
			this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btnClose.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnClose.BackColorOverride = System.Drawing.Color.WhiteSmoke;
			this.btnClose.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnClose.ForeColor = System.Drawing.Color.Black;
			this.btnClose.ForeColorOverride = System.Drawing.SystemColors.ControlText;
			this.btnClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnClose.Location = new System.Drawing.Point(716, 530);
			this.btnClose.Name = "btnClose";
			this.btnClose.ReadOnly = false;
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 25;
			this.btnClose.Text = "&Close";
			this.btnClose.UseVisualStyleBackColor = false;
			// 
			// lbRecordCount
			// 
			this.lbRecordCount.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.lbRecordCount.AutoSize = true;
			this.lbRecordCount.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
			this.lbRecordCount.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbRecordCount.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbRecordCount.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lbRecordCount.Location = new System.Drawing.Point(650, 9);
			this.lbRecordCount.Name = "lbRecordCount";
			this.lbRecordCount.Size = new System.Drawing.Size(0, 17);
			this.lbRecordCount.TabIndex = 26;
			// 
			// bLabel1
			// 
			this.bLabel1.AutoSize = true;
			this.bLabel1.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
			this.bLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLabel1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bLabel1.Location = new System.Drawing.Point(4, 294);
			this.bLabel1.Name = "bLabel1";
			this.bLabel1.Size = new System.Drawing.Size(59, 34);
			this.bLabel1.TabIndex = 27;
			this.bLabel1.Text = "Prev\r\nMessage";
			this.bLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.bLabel1.Visible = false;
			// 
			// bLabel2
			// 
			this.bLabel2.AutoSize = true;
			this.bLabel2.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
			this.bLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.bLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bLabel2.Location = new System.Drawing.Point(742, 294);
			this.bLabel2.Name = "bLabel2";
			this.bLabel2.Size = new System.Drawing.Size(59, 34);
			this.bLabel2.TabIndex = 28;
			this.bLabel2.Text = "Next\r\nMessage";
			this.bLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.bLabel2.Visible = false;
			// 
			// lbMessageDate
			// 
			this.lbMessageDate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.lbMessageDate.AutoSize = true;
			this.lbMessageDate.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
			this.lbMessageDate.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbMessageDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbMessageDate.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lbMessageDate.Location = new System.Drawing.Point(79, 9);
			this.lbMessageDate.Name = "lbMessageDate";
			this.lbMessageDate.Size = new System.Drawing.Size(0, 17);
			this.lbMessageDate.TabIndex = 29;
			// 
			// WebTipOfTheDayViewer
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(805, 565);
			this.Controls.Add(this.lbMessageDate);
			this.Controls.Add(this.bLabel2);
			this.Controls.Add(this.bLabel1);
			this.Controls.Add(this.lbRecordCount);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.btnPrev);
			this.Controls.Add(this.ckShowTips);
			this.Controls.Add(this.bevelLine1);
			this.Controls.Add(this.webBrowser);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Name = "WebTipOfTheDayViewer";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "JALTARO Message Center";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
