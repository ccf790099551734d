/*
 * A modal dialog where the user chooses a report's destination, number of copies and printer,
 * writes those choices into reportView.ReportOptions, saves them, and unless OnlyGetDestination is
 * set, has ApplicationGlobal.ReportManager run the report. The constructor fills the destination
 * combo from the ReportDestination enum and selects the saved destination. It then shows the
 * printer name and enables or disables the copies box for that selection. Run and close both pass
 * through OnClosing, which saves the options again. Combo positions are cast straight to
 * ReportDestination, so the item order has to match the enum's numeric values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.UserInterface;
using LanbeLia.Reporting.Other;
using LanbeLia.Settings;
using LanbeLia.Tools;
using MelveTor;
using MelveTor.Data.Auditing;
using MelveTor.Reporting;
using MelveTor.Settings;

namespace LanbeLia.Reporting.Forms
{
    public class DestinationOnlyReportDialog : BRALANORForm
    {
        /// <summary>
        /// Passed to RunReport as its ignoreSecurity argument.
        /// </summary>
        private bool _IgnoreSecurity = false;
        /// <summary>
        /// When true, a failed run's ReportErrorCode is shown through MiscTools.DisplayError after
        /// the run.
        /// </summary>
        private bool _DisplayErrorMessages = false;
        /// <summary>
        /// When true, the run button only records and saves the chosen destination and copies;
        /// RunReport is not called.
        /// </summary>
        private bool _OnlyGetDestination = false;
        /// <summary>
        /// The report whose options the dialog reads at construction and writes back on run,
        /// printer setup, spreadsheet link and close. Every method but the constructor dereferences
        /// it without a null check.
        /// </summary>
        private IReportView reportView = null;
        private IContainer components = null;
        private BevelLine bevelLine1;
        private BComboBox comboDestination;
        private BNumberBox ntbCopies;
        private BLabel labelCopies;
        private BButton buttonClose;
        private BButton buttonRun;
        private BLabel label2;
        private BLabel lblDescription;
        private BButton btnPrinterSetup;
        private BLabel bLabel1;
        private BReadOnlyField lbCurrentPrinter;
        private BButton btnReportOptions;
        private BPanel panelSpreadsheet;
        private PictureBox pbSpreadSheet;
        private BLinkLabel btnSpreadsheet;
        protected BButton btnMarginFonts;
        
        public bool IgnoreSecurity
        {
            get
            {
                return _IgnoreSecurity;
            }
            set
            {
                if (_IgnoreSecurity == value)
                {
                    return;
                }

                _IgnoreSecurity = value;
            }
        }

        public bool DisplayErrorMessages
        {
            get
            {
                return _DisplayErrorMessages;
            }
            set
            {
                if (_DisplayErrorMessages == value)
                {
                    return;
                }

                _DisplayErrorMessages = value;
            }
        }

        public string TitleText
        {
            get
            {
                return Text;
            }
            set
            {
                if (Text == value)
                {
                    return;
                }

                Text = value;
            }
        }

        /// <summary>
        /// Setting this replaces the caption directly, without the access-key insertion the
        /// constructor applies to its runReportButtonText argument.
        /// </summary>
        public string RunReportText
        {
            get
            {
                return this.buttonRun.Text;
            }
            set
            {
                if (this.buttonRun.Text == value)
                {
                    return;
                }

                this.buttonRun.Text = value;
            }
        }

        /// <summary>
        /// Holds the result of the last RunReport call. With OnlyGetDestination set no run happens,
        /// so the error check after the run sees the instance created here.
        /// </summary>
        private MelveTor.ErrorCode _ReportErrorCode = new MelveTor.ErrorCode(true);
        public MelveTor.ErrorCode ReportErrorCode
        {
            get
            {
                return _ReportErrorCode;
            }
            set
            {
                if (_ReportErrorCode == value)
                {
                    return;
                }

                _ReportErrorCode = value;
            }
        }

        public bool OnlyGetDestination
        {
            get
            {
                return _OnlyGetDestination;
            }
            set
            {
                if (_OnlyGetDestination == value)
                {
                    return;
                }

                _OnlyGetDestination = value;
            }
        }

        /// <summary>
        /// A plain cast of the combo position; it gives -1 when nothing is selected.
        /// </summary>
        public ReportDestination SelectedDestination
        {
            get
            {
                return (ReportDestination)comboDestination.SelectedIndex;
            }
        }

        /// <summary>
        /// Lets you show report options
        /// </summary>
        public bool ShowReportOptions
        {
            get
            {
                return this.btnReportOptions.Visible;
            }
            // Visibility and enabled state are set together. The designer starts the button hidden
            // and disabled. The run handler also reads this property to decide whether to prompt
            // for extra options.
            set
            {
                if (this.btnReportOptions.Visible == value)
                {
                    return;
                }

                btnReportOptions.Visible = value;
                btnReportOptions.Enabled = value;
            }
        }


        #region Constructors

        /// <summary>
        /// When false, the Close button, Escape key and control box are removed. The default run
        /// caption becomes "&amp;Ok", and a failed file-path check leaves the dialog open instead
        /// of cancelling it.
        /// </summary>
        private bool allowClose = true;
        public DestinationOnlyReportDialog(IReportView reportView, string dialogTitle, string runReportButtonText,
            bool allowClose)
            : base(true)
        {
            InitializeComponent();
            this.allowClose = allowClose;

            if (!string.IsNullOrEmpty(dialogTitle))
            {
                this.Text = dialogTitle;
            }
            else
            {
                this.Text = "Run Report";
            }

            if (!string.IsNullOrEmpty(runReportButtonText))
            {
                // A caption without '&' gets one before its first character that is not 'c' or
                // 'C', keeping the access key off C, which "&Close" takes. "Create" becomes
                // "C&reate", "Print" becomes "&Print", and a caption made only of c's gets no '&'.
                if (runReportButtonText.IndexOf('&') < 0)
                {
                    for (int i = 0; i < runReportButtonText.Length; i++)
                    {
                        if (runReportButtonText[i].ToString().ToLower() != "c")
                        {
                            if (i == 0)
                            {
                                runReportButtonText = "&" + runReportButtonText;
                                break;
                            }
                            else
                            {
                                runReportButtonText = runReportButtonText.Substring(0, i) + "&" +
                                    runReportButtonText.Substring(i);
                                break;
                            }
                        }
                    }
                }

                this.buttonRun.Text = runReportButtonText;
            }
            else
            {
                if (allowClose)
                {
                    this.buttonRun.Text = "&Run Report";
                }
                else
                {
                    this.buttonRun.Text = "&Ok";
                }
            }

            if (!allowClose)
            {
                buttonClose.Visible = false;
                // The run button takes the hidden Close button's position so no gap is left at the
                // right edge.
                buttonRun.Location = buttonClose.Location;
                this.CloseOnEscapeKey = false;
                this.ControlBox = false;
            }

            this.reportView = reportView;
            lbCurrentPrinter.Text = String.Empty;
            lblDescription.Text = "Please choose your target destination";
            panelSpreadsheet.Visible = false;

            // The designer's four placeholder items are discarded and rebuilt from the enum in its
            // value order.
            comboDestination.Items.Clear();
            foreach (ReportDestination reportDest in Enum.GetValues(
                typeof(ReportDestination)))
            {
                // Spreadsheet is listed only when the view implements IExcelReportExport, which is
                // false for a null view. Only then is the spreadsheet link panel shown.
                if (!(reportView is IExcelReportExport) &&
                    reportDest == ReportDestination.Spreadsheet)
                {
                    continue;
                }
                else
                {
                    if (reportDest == ReportDestination.Spreadsheet)
                    {
                        this.panelSpreadsheet.Visible = true;
                    }
                }
                comboDestination.Items.Add(reportDest.ToString());
            }

            if (reportView != null)
            {
                // A saved destination whose value is past the end of the list falls back to the
                // first item. For example, with four items, a saved value of 4 selects index 0.
                if ((int)(reportView.ReportOptions.ReportDestination) >=
                        comboDestination.Items.Count)
                {
                    comboDestination.SelectedIndex = 0;
                }
                else
                {
                    comboDestination.SelectedIndex =
                        (int)(reportView.ReportOptions.ReportDestination);
                }

                // A locked destination only disables the combo; the spreadsheet link handler can
                // still change the selection.
                if (reportView.ReportOptions.ReportDestinationLocked)
                {
                    comboDestination.Enabled = false;
                }
                
                ntbCopies.Value = reportView.ReportOptions.NumberOfCopies;
            }

            ntbCopies.AssociatedLabel = labelCopies;
            // Runs after the combo selection is set, because EnableDisableCopies reads
            // SelectedIndex. Both calls dereference reportView.ReportOptions.
            SetPrinterName();
            EnableDisableCopies();

            // The designer does not wire this button, so the handler is attached here.
            btnMarginFonts.Click += btnMarginFonts_Click;
        }

        #endregion

        #region Events

        /// <summary>
        /// Options are saved on every close, including Cancel and the Close button, so edited
        /// copies and destination persist even when no report is run.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            SaveReportOptions();
            base.OnClosing(e);
        }

        /// <summary>
        /// Only grows the form, because each dimension is the larger of its current and required
        /// size. With designer positions, a description label at its 420-pixel maximum ends at 429,
        /// so the width becomes at least 443. Close ends at 440, giving 454, and the larger value
        /// wins. The height is at least label bottom 28, plus offset 114 (129 - 15), plus button
        /// 23, plus 14, which is 179.
        /// </summary>
        protected virtual void ResizeDialog()
        {
            int lblDescriptionRight = lblDescription.Location.X + lblDescription.Width;
            int lblDescriptionBottom = lblDescription.Location.Y + lblDescription.Height;
            int buttonCloseRight = buttonClose.Location.X + buttonClose.Width;
            int generalOffset = buttonRun.Location.Y - lblDescription.Location.Y;

            Width = Math.Max(Width, Math.Max(lblDescriptionRight + 14, buttonCloseRight + 14));
            Height = Math.Max(Height, lblDescriptionBottom + generalOffset + buttonRun.Height + 14);

        }

        /// <summary>
        /// Copies go through Convert.ToInt16; the designer's 1–999 range for ntbCopies fits. A save
        /// failure is reported in a message box and swallowed, so closing continues.
        /// </summary>
        private void SaveReportOptions()
        {
            if (reportView.ReportOptions != null)
            {
                reportView.ReportOptions.NumberOfCopies = Convert.ToInt16(ntbCopies.Value);
                reportView.ReportOptions.ReportDestination = (ReportDestination)comboDestination.SelectedIndex;
                try
                {
                    BaseSettingsManager.Save(reportView.ReportOptions);
                }
                catch (System.Exception ex)
                {
                    BMessageBoxWithDetails.ShowError("Saving report options failed.", ex);
                }
            }
        }

        private void EnableDisableCopies()
        {
            // Positions 0 and 1 (screen and printer in the enum order) enable printer setup and
            // copies. When copies are locked, the copies box keeps whatever enabled state it had.
            // Every other position disables both controls.
            switch (comboDestination.SelectedIndex)
            {
                case 0: // screen
                case 1: // printer

                    btnPrinterSetup.Enabled = true;
                    if (!reportView.ReportOptions.NumberOfCopiesLocked)
                    {
                        ntbCopies.Enabled = true;
                    }
                    break;

                default:
                    ntbCopies.Enabled = false;
                    btnPrinterSetup.Enabled = false;
                    break;
            }
        }

        private void SetPrinterName()
        {
            // A saved printer name wins. Otherwise a placeholder is shown first, then replaced by
            // a fresh PrintDialog's default printer name. If reading that name throws, the
            // placeholder is restored.
            if (!string.IsNullOrEmpty(reportView.ReportOptions.PrinterName))
            {
                lbCurrentPrinter.Text = reportView.ReportOptions.PrinterName;
            }
            else
            {
                lbCurrentPrinter.Text = "<Error getting default printer name>";
                System.Windows.Forms.PrintDialog pd = new System.Windows.Forms.PrintDialog();

                if (pd.PrinterSettings != null)
                {
                    try
                    {
                        lbCurrentPrinter.Text = pd.PrinterSettings.PrinterName;
                    }
                    catch { lbCurrentPrinter.Text = "<Error getting default printer name>"; }
                }
            }
        }

        #endregion

        #region Private Events

        /// <summary>
        /// The description label auto-sizes, so changing its text, as the constructor does, can
        /// raise this and enlarge the dialog.
        /// </summary>
        private void lblDescription_Resize(object sender, System.EventArgs e)
        {
            ResizeDialog();
        }

        private void buttonRunReport_Click(object sender, EventArgs e)
        {
            #region Report Options Form Code
            // The options form runs with ReportPopulationLocked set. Anything but OK returns here
            // and leaves this dialog open for another attempt.
            if (ShowReportOptions &&
                ApplicationGlobal.UserApplicationSettings.DisplayExtraReportOptionsPrompt)
            {
                BRALANORForm form =
                    ApplicationGlobal.ReportManager.GetReportOptionsForm(reportView);
                if (form != null)
                {
                    if (form is ReportOptionsBaseForm)
                    {
                        ReportOptionsBaseForm reportForm =
                            form as ReportOptionsBaseForm;
                        reportForm.ReportView.ReportOptions.
                            ReportPopulationLocked = true;
                        reportForm.ShowDialog();

                        if (reportForm.DialogResult != System.Windows.Forms.DialogResult.OK)
                        {
                            return;
                        }

                        reportForm.ReportView.ReportOptions.
                            ReportPopulationLocked = false;
                        reportForm.Dispose();
                        reportForm = null;
                    }
                }
            }
            #endregion


            // Copies and destination are written before the file-path check, which receives
            // reportView.
            reportView.ReportOptions.NumberOfCopies = Convert.ToInt16(ntbCopies.Value);
            reportView.ReportOptions.ReportDestination =
                    (ReportDestination)comboDestination.SelectedIndex;

            // On a failed check, a closable dialog cancels and closes. A non-closable one returns
            // and stays open so the user can choose again.
            if (!ApplicationGlobal.ReportManager.HasFilePathIsRequiredAndFilePathIsValid(reportView,
                    allowClose))
            {
                if (allowClose)
                {
                    DialogResult = DialogResult.Cancel;
                    Close();
                }
                return;
            }

            // Hidden before saving and running, so the dialog is not shown while RunReport
            // displays progress.
            Visible = false;
            SaveReportOptions();

            // Let's see if we are just getting destination information
            if (!OnlyGetDestination)
            {
                // Here we call to run the report 
                ReportErrorCode = ApplicationGlobal.ReportManager.RunReport(reportView, showProgress: true,
                    ignoreSecurity: IgnoreSecurity);
            }

            if (DisplayErrorMessages == true && !ReportErrorCode.Success)
            {
                MiscTools.DisplayError(ReportErrorCode, true, false);
            }

            // Application.DoEvents processes pending window messages while the dialog is hidden.
            // Close then raises OnClosing, which saves the options a second time.
            DialogResult = DialogResult.OK;
            Visible = false;
            Application.DoEvents();
            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // OnClosing still runs on this path, so the current selections are saved even though
            // the result is Cancel.
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        private void comboDestination_SelectedIndexChanged(object sender,
            EventArgs e)
        {
            EnableDisableCopies();
        }

        private void btnPrinterSetup_Click(object sender, EventArgs e)
        {
            // Current copies are pushed into the options before setup. A true result means the
            // setup may have changed the printer and copies, so both are reloaded into the dialog.
            reportView.ReportOptions.NumberOfCopies = Convert.ToInt16(ntbCopies.Value);
            if (ReportFormSharedTools.SetupPrinterSettings(this, reportView))
            {
                SetPrinterName();
                ntbCopies.Value = reportView.ReportOptions.NumberOfCopies;
            }
        }

        private void btnMarginFonts_Click(object sender, System.EventArgs e)
        {
            // The four margins are snapshotted before the margins/fonts form opens. Only margin
            // changes are audited; font changes are not compared.
            double left = this.reportView.ReportOptions.LeftMargin;
            double right = this.reportView.ReportOptions.RightMargin;
            double top = this.reportView.ReportOptions.TopMargin;
            double bottom = this.reportView.ReportOptions.BottomMargin;

            using (ReportMarginFontsForm form = new ReportMarginFontsForm(this.reportView))
            {
                form.ShowDialog();
                // Exact double comparison. Any difference produces one audit record with a detail
                // entry for each changed margin. For example, a left margin changed from 0.5 to
                // 0.75 adds a single detail with old "0.5" and new "0.75".
                if (left != this.reportView.ReportOptions.LeftMargin ||
                    right != this.reportView.ReportOptions.RightMargin ||
                     top != this.reportView.ReportOptions.TopMargin ||
                    bottom != this.reportView.ReportOptions.BottomMargin)
                {
                    // record was modified
                    var audit = new MelveTor.Data.Auditing.AuditRecord();
                    audit.ReferenceId = -1;
                    audit.ReferenceTable = "Reporting";
                    audit.UserName = ApplicationGlobal.User.Username;
                    audit.AuditType = AuditTypes.InsertRecord;
                    audit.Description = "Report Margins Modified";
                    audit.ReferenceFieldLabel1 = "Category:";
                    audit.ReferenceFieldLabel2 = "Report Name:";
                    audit.ReferenceField1 = this.reportView.ReportObject.Category.Name;
                    audit.ReferenceField2 = this.reportView.ReportObject.Name;
                    audit.AuditDate = DateTime.Now;

                    if (left != this.reportView.ReportOptions.LeftMargin)
                    {
                        audit.Details.Add(new AuditDetailItem(-1, "ReportMargins", "LeftMargin", "Left Margin", left.ToString(),
                             this.reportView.ReportOptions.LeftMargin.ToString(), AuditTypes.InsertRecord));
                    }
                    if (right != this.reportView.ReportOptions.RightMargin)
                    {
                        audit.Details.Add(new AuditDetailItem(-1, "ReportMargins", "RightMargin", "Right Margin", right.ToString(),
                             this.reportView.ReportOptions.RightMargin.ToString(), AuditTypes.InsertRecord));
                    }
                    if (top != this.reportView.ReportOptions.TopMargin)
                    {
                        audit.Details.Add(new AuditDetailItem(-1, "ReportMargins", "TopMargin", "Top Margin", top.ToString(),
                             this.reportView.ReportOptions.TopMargin.ToString(), AuditTypes.InsertRecord));
                    }
                    if (bottom != this.reportView.ReportOptions.BottomMargin)
                    {
                        audit.Details.Add(new AuditDetailItem(-1, "ReportMargins", "BottomMargin", "Bottom Margin", bottom.ToString(),
                             this.reportView.ReportOptions.BottomMargin.ToString(), AuditTypes.InsertRecord));
                    }
                    // The record is written to the application database with ReferenceId -1 and
                    // the report's category and name as reference fields.
                    MelveTor.Data.Auditing.AuditManager.InsertAuditRecord(audit,
                        ApplicationGlobal.ApplicationDatabaseSettings.DbInfo);
                }
            }
        }

        private void btnReportOptions_Click(object sender, EventArgs e)
        {
            // The same options prompt as the run path, but on demand. A null result or any form
            // that is not a ReportOptionsBaseForm shows a balloon tip saying no options exist.
            BRALANORForm form = ApplicationGlobal.ReportManager.GetReportOptionsForm(reportView);
            if (form is ReportOptionsBaseForm)
            {
                ReportOptionsBaseForm reportForm =
                    form as ReportOptionsBaseForm;
                reportForm.ReportView.ReportOptions.
                    ReportPopulationLocked = true;
                reportForm.ShowDialog();

                if (reportForm.DialogResult != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }

                reportForm.ReportView.ReportOptions.
                    ReportPopulationLocked = false;
                reportForm.Dispose();
                reportForm = null;
            }
            else
            {
                BalloonTip balloonTip = BalloonTip.GetBallonTip();
                balloonTip.Format(btnReportOptions, BalloonTipType.MessageBalloon,
                    "Information", "No report options exist for this report.");
                balloonTip.Show();
            }
        }

        private void btnSpreadsheet_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Selects by the enum's numeric value, which only matches the Spreadsheet item while
            // the list positions mirror the enum. The change raises SelectedIndexChanged and so
            // reruns EnableDisableCopies.
            comboDestination.SelectedIndex = (int)ReportDestination.Spreadsheet;
            if (this.reportView != null)
            {
                this.reportView.ReportOptions.ReportDestination =
                    ReportDestination.Spreadsheet;
            }
        }

        #endregion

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
        /// Designer layout. The combo items set here are replaced in the constructor, copies are
        /// limited to 1–999, Report Options starts hidden and disabled, and Margins/Fonts has no
        /// Click wiring here.
        /// </summary>
        private void InitializeComponent()
        {
            this.bevelLine1 = new LanbeLia.Controls.BevelLine();
            this.comboDestination = new LanbeLia.Controls.Common.BComboBox();
            this.ntbCopies = new LanbeLia.Controls.Common.BNumberBox();
            this.labelCopies = new LanbeLia.Controls.Common.BLabel();
            this.buttonClose = new LanbeLia.Controls.Common.BButton();
            this.buttonRun = new LanbeLia.Controls.Common.BButton();
            this.label2 = new LanbeLia.Controls.Common.BLabel();
            this.lblDescription = new LanbeLia.Controls.Common.BLabel();
            this.btnPrinterSetup = new LanbeLia.Controls.Common.BButton();
            this.bLabel1 = new LanbeLia.Controls.Common.BLabel();
            this.lbCurrentPrinter = new LanbeLia.Controls.Common.BReadOnlyField();
            this.btnReportOptions = new LanbeLia.Controls.Common.BButton();
            this.panelSpreadsheet = new LanbeLia.Controls.Common.BPanel();
            this.pbSpreadSheet = new System.Windows.Forms.PictureBox();
            this.btnSpreadsheet = new LanbeLia.Controls.Common.BLinkLabel();
            this.btnMarginFonts = new LanbeLia.Controls.Common.BButton();
            this.panelSpreadsheet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSpreadSheet)).BeginInit();
            this.SuspendLayout();
            // 
            // bevelLine1
            // 
            this.bevelLine1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Location = new System.Drawing.Point(12, 123);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(428, 2);
            this.bevelLine1.TabIndex = 12;
            this.bevelLine1.TabStop = false;
            // 
            // comboDestination
            // 
            this.comboDestination.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.comboDestination.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDestination.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.comboDestination.ForeColor = System.Drawing.Color.Green;
            this.comboDestination.FormattingEnabled = true;
            this.comboDestination.Items.AddRange(new object[] {
            "Screen",
            "Printer",
            "File",
            "Image"});
            this.comboDestination.Location = new System.Drawing.Point(96, 42);
            this.comboDestination.Name = "comboDestination";
            this.comboDestination.Size = new System.Drawing.Size(133, 21);
            this.comboDestination.TabIndex = 3;
            this.comboDestination.SelectedIndexChanged += new System.EventHandler(this.comboDestination_SelectedIndexChanged);
            // 
            // ntbCopies
            // 
            this.ntbCopies.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.ntbCopies.BackColor = System.Drawing.SystemColors.Window;
            this.ntbCopies.DecimalIsImplied = LanbeLia.Controls.Common.BNumberBox.DecimalImpliedOptions.Normal;
            this.ntbCopies.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ntbCopies.ForeColor = System.Drawing.Color.Blue;
            this.ntbCopies.InputType = LanbeLia.Controls.Common.BNumberBox.NumEditType.Integer;
            this.ntbCopies.Location = new System.Drawing.Point(96, 69);
            this.ntbCopies.Maximum = 999;
            this.ntbCopies.Minimum = 1;
            this.ntbCopies.Name = "ntbCopies";
            this.ntbCopies.Size = new System.Drawing.Size(53, 21);
            this.ntbCopies.TabIndex = 9;
            this.ntbCopies.Text = "0";
            this.ntbCopies.TextAlign = HorizontalAlignment.Right;
            this.ntbCopies.Value = 0;
            // 
            // labelCopies
            // 
            this.labelCopies.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.labelCopies.AutoSize = true;
            this.labelCopies.BackColor = System.Drawing.Color.FromArgb(((byte)(232)), ((byte)(232)), ((byte)(232)));
            this.labelCopies.FlatStyle = FlatStyle.System;
            this.labelCopies.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelCopies.ForeColor = SystemColors.ControlText;
            this.labelCopies.Location = new System.Drawing.Point(47, 72);
            this.labelCopies.Name = "labelCopies";
            this.labelCopies.Size = new System.Drawing.Size(43, 13);
            this.labelCopies.TabIndex = 8;
            this.labelCopies.Text = "Copies:";
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonClose.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonClose.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonClose.ForeColor = System.Drawing.Color.Black;
            this.buttonClose.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.buttonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonClose.Location = new System.Drawing.Point(335, 129);
            this.buttonClose.Margin = new Padding(3, 1, 3, 3);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.ReadOnly = false;
            this.buttonClose.Size = new System.Drawing.Size(105, 23);
            this.buttonClose.TabIndex = 13;
            this.buttonClose.Text = "&Close";
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonRun
            // 
            this.buttonRun.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonRun.BackColor = System.Drawing.Color.WhiteSmoke;
            this.buttonRun.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.buttonRun.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.buttonRun.ForeColor = System.Drawing.Color.Black;
            this.buttonRun.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.buttonRun.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRun.Location = new System.Drawing.Point(224, 129);
            this.buttonRun.Margin = new Padding(3, 1, 3, 3);
            this.buttonRun.Name = "buttonRun";
            this.buttonRun.ReadOnly = false;
            this.buttonRun.Size = new System.Drawing.Size(105, 23);
            this.buttonRun.TabIndex = 0;
            this.buttonRun.Text = "&Run Report";
            this.buttonRun.UseVisualStyleBackColor = false;
            this.buttonRun.Click += new System.EventHandler(this.buttonRunReport_Click);
            // 
            // label2
            // 
            this.label2.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.FromArgb(((byte)(232)), ((byte)(232)), ((byte)(232)));
            this.label2.FlatStyle = FlatStyle.System;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(25, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Destination:";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.BackColor = System.Drawing.Color.FromArgb(((byte)(232)), ((byte)(232)), ((byte)(232)));
            this.lblDescription.FlatStyle = FlatStyle.System;
            this.lblDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription.ForeColor = SystemColors.ControlText;
            this.lblDescription.Location = new System.Drawing.Point(9, 15);
            this.lblDescription.MaximumSize = new System.Drawing.Size(420, 500);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(193, 13);
            this.lblDescription.TabIndex = 1;
            this.lblDescription.Text = "Please choose your target destination.";
            this.lblDescription.Resize += new System.EventHandler(this.lblDescription_Resize);
            // 
            // btnPrinterSetup
            // 
            this.btnPrinterSetup.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnPrinterSetup.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnPrinterSetup.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnPrinterSetup.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnPrinterSetup.ForeColor = System.Drawing.Color.Black;
            this.btnPrinterSetup.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnPrinterSetup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPrinterSetup.Location = new System.Drawing.Point(335, 92);
            this.btnPrinterSetup.Margin = new Padding(3, 1, 3, 3);
            this.btnPrinterSetup.Name = "btnPrinterSetup";
            this.btnPrinterSetup.ReadOnly = false;
            this.btnPrinterSetup.Size = new System.Drawing.Size(105, 23);
            this.btnPrinterSetup.TabIndex = 7;
            this.btnPrinterSetup.Text = "Printer &Settings...";
            this.btnPrinterSetup.UseVisualStyleBackColor = false;
            this.btnPrinterSetup.Click += new System.EventHandler(this.btnPrinterSetup_Click);
            // 
            // bLabel1
            // 
            this.bLabel1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.bLabel1.AutoSize = true;
            this.bLabel1.BackColor = System.Drawing.Color.FromArgb(((byte)(232)), ((byte)(232)), ((byte)(232)));
            this.bLabel1.FlatStyle = FlatStyle.System;
            this.bLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.bLabel1.ForeColor = SystemColors.ControlText;
            this.bLabel1.Location = new System.Drawing.Point(7, 99);
            this.bLabel1.Name = "bLabel1";
            this.bLabel1.Size = new System.Drawing.Size(83, 13);
            this.bLabel1.TabIndex = 10;
            this.bLabel1.Text = "Current Printer:";
            // 
            // lbCurrentPrinter
            // 
            this.lbCurrentPrinter.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.lbCurrentPrinter.BackColor = System.Drawing.Color.FromArgb(((byte)(232)), ((byte)(232)), ((byte)(232)));
            this.lbCurrentPrinter.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lbCurrentPrinter.ForeColor = System.Drawing.Color.Navy;
            this.lbCurrentPrinter.Location = new System.Drawing.Point(96, 99);
            this.lbCurrentPrinter.Name = "lbCurrentPrinter";
            this.lbCurrentPrinter.Size = new System.Drawing.Size(233, 13);
            this.lbCurrentPrinter.TabIndex = 11;
            this.lbCurrentPrinter.Text = "Current Printer";
            this.lbCurrentPrinter.Underline = true;
            this.lbCurrentPrinter.UseMnemonic = false;
            // 
            // btnReportOptions
            // 
            this.btnReportOptions.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnReportOptions.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnReportOptions.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnReportOptions.Enabled = false;
            this.btnReportOptions.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnReportOptions.ForeColor = System.Drawing.Color.Black;
            this.btnReportOptions.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnReportOptions.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnReportOptions.Location = new System.Drawing.Point(335, 40);
            this.btnReportOptions.Name = "btnReportOptions";
            this.btnReportOptions.ReadOnly = false;
            this.btnReportOptions.Size = new System.Drawing.Size(105, 23);
            this.btnReportOptions.TabIndex = 5;
            this.btnReportOptions.Text = "Report &Options...";
            this.btnReportOptions.UseVisualStyleBackColor = false;
            this.btnReportOptions.Visible = false;
            this.btnReportOptions.Click += new System.EventHandler(this.btnReportOptions_Click);
            // 
            // panelSpreadsheet
            // 
            this.panelSpreadsheet.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.panelSpreadsheet.BackColor = System.Drawing.Color.FromArgb(((byte)(232)), ((byte)(232)), ((byte)(232)));
            this.panelSpreadsheet.Controls.Add(this.pbSpreadSheet);
            this.panelSpreadsheet.Controls.Add(this.btnSpreadsheet);
            this.panelSpreadsheet.Location = new System.Drawing.Point(235, 39);
            this.panelSpreadsheet.Name = "panelSpreadsheet";
            this.panelSpreadsheet.Size = new System.Drawing.Size(94, 21);
            this.panelSpreadsheet.TabIndex = 4;
            // 
            // pbSpreadSheet
            // 
            this.pbSpreadSheet.Image = Resource.excel;
            this.pbSpreadSheet.Location = new System.Drawing.Point(0, 1);
            this.pbSpreadSheet.Margin = new Padding(0, 0, 0, 0);
            this.pbSpreadSheet.Name = "pbSpreadSheet";
            this.pbSpreadSheet.Size = new System.Drawing.Size(19, 19);
            this.pbSpreadSheet.TabIndex = 54;
            this.pbSpreadSheet.TabStop = false;
            // 
            // btnSpreadsheet
            // 
            this.btnSpreadsheet.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
            this.btnSpreadsheet.AutoSize = true;
            this.btnSpreadsheet.BackColor = System.Drawing.Color.FromArgb(((byte)(232)), ((byte)(232)), ((byte)(232)));
            this.btnSpreadsheet.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnSpreadsheet.LinkBehavior = LinkBehavior.HoverUnderline;
            this.btnSpreadsheet.LinkColor = System.Drawing.Color.Green;
            this.btnSpreadsheet.Location = new System.Drawing.Point(22, 4);
            this.btnSpreadsheet.Name = "btnSpreadsheet";
            this.btnSpreadsheet.Size = new System.Drawing.Size(68, 13);
            this.btnSpreadsheet.TabIndex = 0;
            this.btnSpreadsheet.TabStop = true;
            this.btnSpreadsheet.Text = "Spreadsheet";
            this.btnSpreadsheet.LinkClicked += new LinkLabelLinkClickedEventHandler(this.btnSpreadsheet_LinkClicked);
            // 
            // btnMarginFonts
            // 
            this.btnMarginFonts.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnMarginFonts.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnMarginFonts.BackColorOverride = System.Drawing.Color.WhiteSmoke;
            this.btnMarginFonts.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnMarginFonts.ForeColor = System.Drawing.Color.Black;
            this.btnMarginFonts.ForeColorOverride = System.Drawing.SystemColors.ControlText;
            this.btnMarginFonts.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMarginFonts.ImageKey = "edit_16x16.bmp";
            this.btnMarginFonts.Location = new System.Drawing.Point(335, 67);
            this.btnMarginFonts.Margin = new Padding(3, 1, 3, 3);
            this.btnMarginFonts.Name = "btnMarginFonts";
            this.btnMarginFonts.ReadOnly = false;
            this.btnMarginFonts.Size = new System.Drawing.Size(105, 21);
            this.btnMarginFonts.TabIndex = 6;
            this.btnMarginFonts.Text = "&Margins/Fonts...";
            this.btnMarginFonts.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnMarginFonts.UseVisualStyleBackColor = false;
            // 
            // DestinationOnlyReportDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(452, 164);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.panelSpreadsheet);
            this.Controls.Add(this.bevelLine1);
            this.Controls.Add(this.btnMarginFonts);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonRun);
            this.Controls.Add(this.lbCurrentPrinter);
            this.Controls.Add(this.bLabel1);
            this.Controls.Add(this.ntbCopies);
            this.Controls.Add(this.labelCopies);
            this.Controls.Add(this.btnPrinterSetup);
            this.Controls.Add(this.comboDestination);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnReportOptions);
            this.Name = "DestinationOnlyReportDialog";
            this.Text = "Run Report";
            this.panelSpreadsheet.ResumeLayout(false);
            this.panelSpreadsheet.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSpreadSheet)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
