/*
 * Shows a progress form while work runs either on a BackgroundWorker or as a BProcess on its own
 * thread. The constructor wires events from whichever source was chosen, OnLoad starts the work
 * and a stopwatch, and progress and message reports reach UpdateProgress and UpdateMessage, which
 * post to the UI thread through the SynchronizationContext captured at construction. On completion
 * ProgressCompleted records the outcome in ProgressObject, holds the form open for at least
 * MinimumDisplayTime and then closes it. OnClosing refuses to close until that point. The cancel
 * button asks for confirmation, marks the result Cancelled, raises CancelEvent and then asks the
 * worker or process to stop.
 */
#region Using Directives
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

using MelveTor;
using MelveTor.Threading;

using LanbeLia.Dialog.Base;
using LanbeLia.UserInterface;
using LanbeLia.Controls;
#endregion

namespace LanbeLia.Dialog.Common
{
    public class ProgressDialog : BRALANORForm
    {
        /// <summary>
        /// Used only in process mode, where OnLoad applies it to the new thread before starting it.
        /// </summary>
        private bool _SetSingleThreadedApartmentModel = false;
        public bool SetSingleThreadedApartmentModel
        {
            get { return _SetSingleThreadedApartmentModel; }
            set { _SetSingleThreadedApartmentModel = value; }
        }
    
        #region Private Member Variables
        private string _Title = string.Empty;
        private string _Message = string.Empty;
        private ThreadProgress _ProgressObject = new ThreadProgress();
        private BackgroundWorker _BackgroundWorker = new BackgroundWorker( );
        private BProcess _Process;
        private Exception _Error = null;
        private string _ConfirmCancelText = "Are you sure you wish to cancel?";
        private bool _ConfirmCancelRequest = true;
        private string _CancelButtonText = string.Empty;
        private bool _DisplayCancelButton = true;
        /// <summary>
        /// Milliseconds, because ProgressCompleted compares it with the stopwatch's
        /// ElapsedMilliseconds.
        /// </summary>
        private long _MinimumDisplayTime = 500;
        private bool _IgnoreProgressChange = false;
        /// <summary>
        /// Passed to RunWorkerAsync in OnLoad. It is unused in process mode.
        /// </summary>
        protected object bgWorkerArgument;
        /// <summary>
        /// Set only by ProgressCompleted. Until then OnClosing cancels every close, and cancelling
        /// no longer calls CancelAsync once it is set.
        /// </summary>
        private bool progressComplete = false;
        /// <summary>
        /// Captured in the constructor after InitializeComponent, so posted delegates run on the
        /// thread that built the form.
        /// </summary>
        private SynchronizationContext context;
        private Thread processThread;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ProgressBar progressBar1;
        private LanbeLia.Controls.Common.BLabel labelMessage;
        private LanbeLia.Controls.OkCancel btnCancel;
        private LanbeLia.Controls.Common.BTableLayoutPanel bTableLayoutPanel1;
        #endregion

        #region Public Members
        public string Title
        {
            get { return this.Text; }
            // Also stores the plain title, so the percent suffix added later is built on it rather
            // than on text that already has a suffix.
            set { this.Text = value; _Title = this.Text; }
        }

        /// <summary>
        /// The assigned value is ignored. The caption is rebuilt from _Title and percentComplete,
        /// so _Title "Copy" at 45 percent gives "Copy (45%)".
        /// </summary>
        public string TitleWithPercent
        {
            set
            {
                if (string.IsNullOrEmpty(_Title))
                {
                    _Title = this.Text;
                }
                
                if (percentComplete >= 0)
                {
                    this.Text = _Title + " (" + percentComplete.ToString() + "%)"; 
                }
                else
                {
                    this.Text = _Title;
                }

            }
        }


        public string Message
        {
            get { return _Message; }
            set { this.labelMessage.Text = value; _Message = value; }
        }

        public ThreadProgress ProgressObject { get { return _ProgressObject; } }
        public BackgroundWorker BackgroundWorker { get { return _BackgroundWorker; } }
        public BProcess Process { get { return _Process; } set { _Process = value; } }
        /// <summary>
        /// UpdateProgress forces Continuous, so Marquee set through SetStartAsMarqueeProgressMode
        /// lasts only until the first progress report.
        /// </summary>
        public ProgressBarStyle Style { get { return this.progressBar1.Style; } set { if (this.progressBar1.Style == value) return; this.progressBar1.Style = value; } }

        private event EventHandler _CancelEvent;
        public event EventHandler CancelEvent { add { _CancelEvent += value; } remove { _CancelEvent -= value; } }

        public string ConfirmCancelText { get { return _ConfirmCancelText; } set { if (_ConfirmCancelText == value) return; _ConfirmCancelText = value; } }
        public bool ConfirmCancelRequest { get { return _ConfirmCancelRequest; } set { if (_ConfirmCancelRequest == value) return; _ConfirmCancelRequest = value; } }
        public string CancelButtonText { get { return _CancelButtonText; } set { if (_CancelButtonText == value) return; _CancelButtonText = value; } }
        public bool DisplayCancelButton { get { return _DisplayCancelButton; } set { if (_DisplayCancelButton == value) return; _DisplayCancelButton = value; } }

        public long MinimumDisplayTime { get { return _MinimumDisplayTime; } set { if (_MinimumDisplayTime == value) return; _MinimumDisplayTime = value; } }


        


        public CompletionResult Result
        {
            get { return this.ProgressObject.Result; }
            set { this.ProgressObject.Result = value; }
        }

        public object ProgressWorkerResult
        {
            get { return this.ProgressObject.ProgressWorkerResult; }
            set { this.ProgressObject.ProgressWorkerResult = value; }
        }

        public ErrorCode ErrorCode
        {
            get { return this.ProgressObject.ErrorCode; }
            set { this.ProgressObject.ErrorCode = value; }
        }

        public Exception Error { get { return _Error; } set { _Error = value; } }

        [DefaultValue(false)]
        public bool IgnoreProgressChange { get { return this._IgnoreProgressChange; } set { if (this._IgnoreProgressChange == value) return; this._IgnoreProgressChange = value; } }
        #endregion

        #region Constructors
        public ProgressDialog(string message, string title): this(message, title, null)
        {
        }

        public ProgressDialog(string message, string title, object bgWorkerArgument): this(message, title, false, bgWorkerArgument, null)
        {
        }

        public ProgressDialog(BProcess process, string message, string title): this(message, title, true, null, process)
        {
        }

        private ProgressDialog(string message, string title, bool isProcess, object bgWorkerArgument, BProcess process)
        {
            InitializeComponent();

            this.isProcess = isProcess;

            if (this.isProcess)
            {
                this.Process = process;
                // Process mode subscribes straight to the given process, so a null process throws
                // here.
                this.Process.ProgressChanged += new ProcessProgressEventHandler( Process_ProgressChanged );
                this.Process.ProcessCompleted += new ProcessCompletedEventHandler( Process_ProcessCompleted );
                this.Process.UpdateMessage += new ProcessProgressUpdateMessage( Process_UpdateMessage );
            }
            else
            {
                this.bgWorkerArgument = bgWorkerArgument;
                this.BackgroundWorker.WorkerReportsProgress = true;
                this.BackgroundWorker.WorkerSupportsCancellation = true;
                this.BackgroundWorker.ProgressChanged += new ProgressChangedEventHandler( BackgroundWorker_ProgressChanged );
                this.BackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler( BackgroundWorker_RunWorkerCompleted );

                // These delegates are wired only in worker mode, so the work can read cancellation
                // and bar state through ProgressObject.
                this.ProgressObject.CancellationPending = new CheckThreadCancel(BackgroundWorker_CancellationPending);
                this.ProgressObject.SetProgress = new SetThreadProgress( UpdateProgress ); // delegate for back ground worker thread to call to update the progress bar
                this.ProgressObject.GetCurrentProgress = new GetCurrentProgress(GetCurrentProgress);
                this.ProgressObject.GetCurrentProgressTotal = new GetCurrentProgressTotal(GetCurrentProgressTotal);
            }

            this.context = SynchronizationContext.Current;

            this.Message = message;

            if (title != string.Empty)
            {
                this.Title = title;
            }
        }
        #endregion




        public void SetStartAsMarqueeProgressMode()
        {
            this.Style = ProgressBarStyle.Marquee;
        }

        #region Thread Delegates
        private delegate void UpdateMessageDelegate( string message );
        private delegate void UpdateProgressDelegate( int progress, object data );
        #endregion


        public void UpdateMessage(string message)
        {
            // Skips the UI update when the text is unchanged.
            if (Message == message)
                return;

            // Calls from the worker or process thread are posted asynchronously, so the label may
            // update after this method returns.
            if ( InvokeRequired )
            { 
                context.Post( delegate 
                { 
                    Message = message; 
                }, null );
            }
            else 
                Message = message;
        }

        
        public void UpdateProgress( int complete, int total, object data )
        {
            this.UpdateProgress( (double)complete, (double)total, data );
        }

        public void UpdateProgress(double complete, double total, object data)
        {
            // Converts a count to a whole percent. For example, 3 of 8 gives 0.375 times 100,
            // which is 37.5 and truncates to 37.
            int percent = (int)((complete / total) * 100);

            UpdateProgress( percent, data );
        }

        public void UpdateProgress( int percent )
        {
            UpdateProgress( percent, null );
        }

        /// <summary>
        /// Last reported percent, read by TitleWithPercent for the caption suffix.
        /// </summary>
        private int percentComplete;

        public void UpdateProgress( int percent, object data )
        {
            // While set, all progress reports are dropped, including any message they carry.
            if (this.IgnoreProgressChange)
                return;

            // The bar runs from 0 to 1000, so a percent is stored times ten. The report is skipped
            // when the bar already shows this value and it carries no new message string.
            if (this.progressBar1.Value == percent * 10)
                if (data is string == false)
                    return;
                else

                    if ((data as string) == Message)
                        return;

            

            if (InvokeRequired)
            {
                context.Post( delegate 
                {
                    this.Style = ProgressBarStyle.Continuous;

                    if ( data is string)
                        UpdateMessage( data.ToString() );

                    // Clamped to the bar's range, so out-of-range percents such as 120 or -5 end
                    // up at 1000 or 0 instead of throwing.
                    this.progressBar1.Value = Math.Max(this.progressBar1.Minimum, Math.Min(percent * 10, this.progressBar1.Maximum));
                    percentComplete = percent;
                    
                    this.TitleWithPercent = this.Title;
                }, null );
            }
            else
            {
                this.Style = ProgressBarStyle.Continuous;

                if ( data is string)
                    UpdateMessage( data.ToString() );

                this.progressBar1.Value = Math.Max(this.progressBar1.Minimum, Math.Min(percent * 10, this.progressBar1.Maximum));
                percentComplete = percent;

                this.TitleWithPercent = this.Title;
            }
        }

        private bool isProcess = false;

        #region Event Handlers
        void BackgroundWorker_ProgressChanged( object sender, ProgressChangedEventArgs e )
        {
            ProgressChanged( e.ProgressPercentage, e.UserState );
        }

        void Process_ProgressChanged(object sender, ProcessProgressEventArgs e)
        {
            this.ProgressChanged(e.ProgressPercentage, e.Data);
        }

        void Process_UpdateMessage(string message)
        {
            this.UpdateMessage(message);
        }

        void BackgroundWorker_RunWorkerCompleted( object sender, RunWorkerCompletedEventArgs e )
        {
            // RunWorkerCompletedEventArgs.Result throws when the work was cancelled or failed, so
            // it is read only on success.
            object result = null;
            if ( e.Cancelled == false && e.Error == null )
                result = e.Result;

            ProgressCompleted( e.Cancelled, e.Error, result );
        }

        void Process_ProcessCompleted(object sender, ProcessCompletedEventArgs e)
        {
            this.ProgressCompleted(e.Cancelled, e.Error, e.Result);
        }

        #endregion

        private void ProgressChanged( int progressPercentage, object data )
        {
            this.UpdateProgress( progressPercentage, data );
        }

        System.Diagnostics.Stopwatch stopWatch = new System.Diagnostics.Stopwatch();

        /// <summary>
        /// Runs on whichever thread raised completion. It is the only path that allows the form to
        /// close.
        /// </summary>
        private void ProgressCompleted( bool cancelled, Exception error, object result)
        {
            _Error = error;

            // A Cancelled result set by the cancel button takes precedence over whatever the
            // worker reports. Otherwise cancellation beats error, error beats a false bool result,
            // and anything else counts as Completed.
            if (this.ProgressObject.Result != CompletionResult.Cancelled)
            {
                if (cancelled)
                {
                    this.ProgressObject.Result = CompletionResult.Cancelled;
                }
                else if (error != null)
                {
                    this.ProgressObject.Result = CompletionResult.Error;
                }
                else if (result is bool && (bool)result == false)
                {
                    this.ProgressObject.Result = CompletionResult.Error;

                }
                else
                {
                    this.ProgressObject.Result = CompletionResult.Completed;
                }

            }

            this.ProgressObject.ProgressWorkerResult = result;

            // Must be set before Close, or OnClosing would veto the close.
            this.progressComplete = true;

            stopWatch.Stop();



            if (stopWatch.ElapsedMilliseconds < MinimumDisplayTime)
            {
                // Pumps messages while waiting out the rest of the minimum time. With 200 ms
                // elapsed and a 500 ms minimum, i runs 300, 250 and so on down to 0, giving seven
                // 50 ms sleeps.
                for (long i = this.MinimumDisplayTime - this.stopWatch.ElapsedMilliseconds; i >= 0; i -= 50)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);

                }
            }

            // Close must run on the form's thread, so off-thread completion is queued with
            // BeginInvoke.
            if (InvokeRequired)
            {
                this.BeginInvoke((MethodInvoker)delegate()
                {
                    this.Close();
                });

            }
            else
                this.Close();
        }

        private void okCancel1_CancelClicked(object sender, EventArgs e)
        {
            // Guards against clicks when OnShown has hidden or disabled the button, or a cancel is
            // already under way.
            if (this.btnCancel.Visible == false || this.btnCancel.Enabled == false)
                return;

            if (this.ConfirmCancelRequest)
            {
                DialogResult result = BMessageBox.Show(this.ConfirmCancelText, "Cancel", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (result != DialogResult.Yes)
                    return;
            }

            // Disabling first makes a second click return early at the guard above.
            this.btnCancel.Enabled = false;

            // Set before notifying anyone so that ProgressCompleted keeps Cancelled whatever the
            // worker returns.
            this.ProgressObject.Result = CompletionResult.Cancelled;

            if ( _CancelEvent != null )
                _CancelEvent( this, new EventArgs() );

            if (this.isProcess)
            {
                this.Process.Cancel();
            }
            else if (!this.progressComplete)
            {
                if (this.BackgroundWorker != null)
                    this.BackgroundWorker.CancelAsync();
            }
        }

        protected override void OnClosing( CancelEventArgs e )
        {
            // Blocks every close, including the control box and Escape, until ProgressCompleted
            // has set progressComplete.
            if (!progressComplete)
                e.Cancel = true;

            base.OnClosing( e );
        }

        protected override void OnShown(EventArgs e)
        {
            this.btnCancel.Visible = this.DisplayCancelButton;
            this.btnCancel.Enabled = this.DisplayCancelButton;

            if (this.DisplayCancelButton && String.IsNullOrEmpty(CancelButtonText) == false)
                this.btnCancel.CancelButtonText = this.CancelButtonText;

            // Without a cancel button the user gets no other way to try closing the form.
            if (this.DisplayCancelButton == false)
            {
                this.CloseOnEscapeKey = false;
                this.ControlBox = false;
            }

            base.OnShown( e );
        }

        protected override void OnLoad( EventArgs e )
        {
            base.OnLoad( e );

            // Work starts when the form loads, so a caller that shows the form with ShowDialog
            // blocks until ProgressCompleted closes it.
            if (!isProcess)
            {
                if ( this.BackgroundWorker != null )
                    this.BackgroundWorker.RunWorkerAsync( this.bgWorkerArgument );
            }

            else if (this.isProcess && this.Process != null)
            {
                // Cleared before the run so that a process reused from an earlier cancelled run
                // does not stop at once.
                this.Process.CancellationPending = false;

                this.processThread = new Thread( new ThreadStart(this.Process.Run) );

                if (this.SetSingleThreadedApartmentModel)
                    this.processThread.SetApartmentState(ApartmentState.STA);

                this.processThread.Start();

            }

            // Started after launching the work, so fast work still keeps the form up for
            // MinimumDisplayTime measured from here.
            this.stopWatch.Start();
        }

        /// <summary>
        /// Returns the bar value on its 0 to 1000 scale, not a percent.
        /// </summary>
        public int GetCurrentProgress()
        {
            return this.progressBar1.Value;
        }
        /// <summary>
        /// Always the bar maximum, 1000 as set in InitializeComponent, pairing with
        /// GetCurrentProgress so callers can work out a fraction.
        /// </summary>
        public int GetCurrentProgressTotal()
        {
            return this.progressBar1.Maximum;
        }

        /// <summary>
        /// Checks the cancellation flag of whichever source is in use. A missing worker or process
        /// reads as not cancelled.
        /// </summary>
        public bool BackgroundWorker_CancellationPending()
        {
            if (!isProcess)
            {
                if (this.BackgroundWorker == null)
                    return false;

                return this.BackgroundWorker.CancellationPending;
            }
            else
            {
                if (this.Process == null)
                    return false;

                return this.Process.CancellationPending;
            }
        }

        /// <summary>
        /// The bar maximum of 1000 gives the tenths-of-a-percent scale that UpdateProgress relies
        /// on when it multiplies by ten.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnCancel = new LanbeLia.Controls.OkCancel();
            this.labelMessage = new LanbeLia.Controls.Common.BLabel();
            this.bTableLayoutPanel1 = new LanbeLia.Controls.Common.BTableLayoutPanel();
            this.bTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar1.Location = new System.Drawing.Point(3, 22);
            this.progressBar1.Maximum = 1000;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(406, 23);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar1.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.btnCancel.ButtonColor = System.Drawing.Color.WhiteSmoke;
            this.btnCancel.CancelButtonText = "&Cancel";
            this.btnCancel.CanceledEnabled = true;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
            this.btnCancel.Location = new System.Drawing.Point(233, 51);
            this.btnCancel.MaximumSize = new System.Drawing.Size(0, 30);
            this.btnCancel.MinimumSize = new System.Drawing.Size(176, 30);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.OkButtonText = "&OK";
            this.btnCancel.OkEnabled = false;
            this.btnCancel.ShowCancel = true;
            this.btnCancel.ShowOk = false;
            this.btnCancel.Size = new System.Drawing.Size(176, 30);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.CancelClicked += new System.EventHandler(this.okCancel1_CancelClicked);
            // 
            // labelMessage
            // 
            this.labelMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.labelMessage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelMessage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMessage.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelMessage.Location = new System.Drawing.Point(3, 3);
            this.labelMessage.Margin = new System.Windows.Forms.Padding(3);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(406, 13);
            this.labelMessage.TabIndex = 2;
            this.labelMessage.Tag = "";
            this.labelMessage.Text = "About to begin process...";

            this.bTableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bTableLayoutPanel1.AutoSize = true;
            this.bTableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.bTableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.bTableLayoutPanel1.ColumnCount = 1;
            this.bTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bTableLayoutPanel1.Controls.Add(this.labelMessage, 0, 0);
            this.bTableLayoutPanel1.Controls.Add(this.progressBar1, 0, 1);
            this.bTableLayoutPanel1.Controls.Add(this.btnCancel, 0, 2);
            this.bTableLayoutPanel1.Location = new System.Drawing.Point(12, 12);
            this.bTableLayoutPanel1.Name = "bTableLayoutPanel1";
            this.bTableLayoutPanel1.RowCount = 3;
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bTableLayoutPanel1.Size = new System.Drawing.Size(412, 84);
            this.bTableLayoutPanel1.TabIndex = 3;
            // 
            // ProgressDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(436, 107);
            this.Controls.Add(this.bTableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ProgressDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Current Progress";
            this.bTableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the component container only on an explicit dispose and when it exists,
            // then lets the base form release its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
