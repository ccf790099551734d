/*
 * A dialog that opens one PDF file in an embedded viewer. It lets the user page through it, zoom
 * with a slider, toggle stretch-to-fit, or open the file with the system's associated program. The
 * constructor wires the link and resize events, loads the file through SetImage, then sets up the
 * zoom slider. SetImage records the page count and file name that the page links and the
 * external-viewer link read later. Each page handler moves the form's own curPage counter and the
 * viewer's position together, then UpdatePrevNextLinks rewrites the label and link states. Closing
 * the form closes the PDF in the viewer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LanbeLia.Controls;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using LanbeLia.UserInterface;
using MelveTor.Tools;

namespace LanbeLia.Dialog.Internal {
	public class ViewPDFForm : BRALANORForm {
		/// <summary>
		/// Mirrors the stretch state last sent to the viewer; it starts false, so the first toggle
		/// turns stretching on.
		/// </summary>
		bool stretchedToFit;

		private System.ComponentModel.IContainer components;

		#region Custom Controls

		private BLinkLabel llNext;
		private BPanel panelMultiPageInfo;
		private BPanel panelControls;
		private BLinkLabel llPrev;
		private BLabel lbImageText;
		private BPanel bPanel1;
		public BPDFViewer pdfViewer;
		private BevelLine bevelLine1;
		private OkCancel okCancel1;
		private BButton btnToggleStretch;
		private TrackBar trackBar1;
		private BLabel lbZoom;
		private BLinkLabel llExternalViewer;
		private BLinkLabel llLast;
		private BLinkLabel llFirst;

		#endregion

		/// <summary>
		/// Stays empty until a PDF opens successfully, so the external-viewer link does nothing
		/// before then.
		/// </summary>
		string currentFileName = string.Empty;
		int pageCount = 1;
		/// <summary>
		/// One-based page number kept by the form beside the viewer's own position; the page links
		/// keep the two in step.
		/// </summary>
		int curPage = 1;

		public ViewPDFForm(string pdfFileName) {
			InitializeComponent();

			this.llNext.LinkClicked += new LinkLabelLinkClickedEventHandler(llNext_LinkClicked);
			this.llPrev.LinkClicked += new LinkLabelLinkClickedEventHandler(llPrev_LinkClicked);
			this.llFirst.LinkClicked += new LinkLabelLinkClickedEventHandler(llFirst_LinkClicked);
			this.llLast.LinkClicked += new LinkLabelLinkClickedEventHandler(llLast_LinkClicked);
			this.llExternalViewer.LinkClicked += new LinkLabelLinkClickedEventHandler(llExternalViewer_LinkClicked);
			SizeChanged += new EventHandler(ViewPDFForm_SizeChanged);

			// The result is ignored, so the form still opens when the file is missing or fails to
			// load.
			SetImage(pdfFileName);

			btnToggleStretch.Click += new EventHandler(btnToggleStretch_Click);
			// These values replace the designer's Maximum of 20. Starting at 40 / 2 = 20 gives a
			// zoom factor of 1.0 on the first scroll calculation.
			trackBar1.Minimum = 5;
			trackBar1.Maximum = 40;
			trackBar1.Value = trackBar1.Maximum / 2;
			trackBar1.Scroll += new EventHandler(trackBar1_Scroll);
		}

		#region Event Handlers

		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);

			ControlTools.ResizeFormToFitScreen(this);

			// Centres the page controls inside the bottom panel, for example (708 / 2) - (211 / 2)
			// = 354 - 105 = 249.
			this.panelControls.Location = new Point((this.panelMultiPageInfo.Width / 2) - (panelControls.Width / 2), panelControls.Location.Y);
		}

		protected override void OnClosing(CancelEventArgs e) {
			this.pdfViewer.ClosePDF();
			base.OnClosing(e);
		}

		void trackBar1_Scroll(object sender, EventArgs e) {
			// Divides by half the maximum, so the range 5..40 maps to 0.25..2.0; for example, a
			// value of 30 gives 30 / 20.0 = 1.5.
			SetZoomFactor(this.trackBar1.Value / (this.trackBar1.Maximum / 2.0));
		}

		void btnToggleStretch_Click(object sender, EventArgs e) {
			ToggleStretch();
			// Only the slider is re-centred here; setting Value in code does not raise Scroll, so
			// no zoom factor is sent.
			this.trackBar1.Value = this.trackBar1.Maximum / 2;

			this.Refresh();
		}

		void ViewPDFForm_SizeChanged(object sender, EventArgs e) {
			this.panelControls.Location = new Point((this.panelMultiPageInfo.Width / 2) - (panelControls.Width / 2), panelControls.Location.Y);
		}

		private void llExternalViewer_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			// Process.Start on a file path opens it with whatever program the system associates
			// with the extension.
			if (File.Exists(currentFileName)) {
				System.Diagnostics.Process.Start(currentFileName);
			}
		}

		private void llPrev_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			// Relies on Prev being disabled on page 1, which UpdatePrevNextLinks ensures, to keep
			// curPage at 1 or above.
			this.curPage--;
			this.pdfViewer.GoPrevPage();
			UpdatePrevNextLinks();
		}

		private void llNext_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			this.curPage++;
			this.pdfViewer.GoNextPage();
			UpdatePrevNextLinks();
		}

		private void llLast_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			this.curPage = this.pageCount;
			this.pdfViewer.GoToLastPage();
			UpdatePrevNextLinks();
		}

		private void llFirst_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			this.curPage = 1;
			this.pdfViewer.GoToFirstPage();
			UpdatePrevNextLinks();
		}

		#endregion

		#region Methods

		private void ToggleStretch() {
			if (!this.stretchedToFit) {
				this.pdfViewer.SetStretchToFit(true);
				this.stretchedToFit = true;
			}
			else {
				this.pdfViewer.SetStretchToFit(false);
				this.stretchedToFit = false;
			}

			this.Refresh();
		}

		private void SetZoomFactor(double scaleFactor) {
			this.pdfViewer.SetZoomFactor(scaleFactor);
			this.pdfViewer.Refresh();
		}

		/// <summary>
		/// Returns false only for a missing file, after showing a message, or when the viewer
		/// reports a failed open. A name not ending in PDF, or an exception thrown while opening,
		/// still returns true.
		/// </summary>
		private bool SetImage(string fileName) {
			if (!File.Exists(fileName)) {
				BMessageBox.Show("Could not find file '" + fileName + "'.", "Error Opening PDF File", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			try {
				// Upper-casing makes the extension test case-insensitive; the test has no dot, so
				// any name ending in those three letters passes.
				if (fileName != null && fileName.ToUpper().EndsWith("PDF")) {
					bool openSuccess = this.pdfViewer.OpenPDF(fileName);

					if (!openSuccess) {
						return false;
					}
					this.pageCount = this.pdfViewer.GetPageCount();
					this.currentFileName = fileName;

					UpdatePageCountControlsVisibility();

					// Underscores become spaces first, so "Q3_Summary.pdf" becomes "Q3
					// Summary.pdf" before the ".pdf" replacement.
					this.Text = StringTools.CaseInsensativeReplace(Path.GetFileName(this.currentFileName).Replace("_", " "), ".pdf", string.Empty);
					return true;
				}
			}
			catch {
			}

			return true;
		}

		/// <summary>
		/// Both branches show the bottom panel. A single-page file hides only the page controls,
		/// leaving the external-viewer link visible.
		/// </summary>
		private void UpdatePageCountControlsVisibility() {
			if (this.pageCount > 1) {
				this.panelMultiPageInfo.Visible = true;
				this.panelMultiPageInfo.BringToFront();
				this.lbImageText.Text = "Page 1 of " + this.pageCount.ToString();


				// Lays the links out left to right, each 6 pixels after the previous one, starting
				// after the label, whose auto-sized width changes with its text.
				this.llFirst.Location = new Point(this.lbImageText.Location.X + this.lbImageText.Width + 6, this.llPrev.Location.Y);
				this.llPrev.Location = new Point(this.llFirst.Location.X + this.llFirst.Width + 6, this.llPrev.Location.Y);
				this.llNext.Location = new Point(this.llPrev.Location.X + this.llPrev.Width + 6, this.llNext.Location.Y);
				this.llLast.Location = new Point(this.llNext.Location.X + this.llNext.Width + 6, this.llLast.Location.Y);

				this.curPage = 1;
				this.llFirst.Enabled = false;
				this.llPrev.Enabled = false;
				this.llNext.Enabled = true;
				this.llLast.Enabled = true;
			}
			else {
				this.panelMultiPageInfo.Visible = true;
				this.panelMultiPageInfo.BringToFront();
				this.panelControls.Visible = false;

				this.curPage = 1;
				this.llFirst.Enabled = false;
				this.llPrev.Enabled = false;
				this.llNext.Enabled = false;
				this.llLast.Enabled = true;
			}
		}

		/// <summary>
		/// Runs after curPage has been changed. The last-page test comes first, so the first-page
		/// branch is reached only when the two differ.
		/// </summary>
		private void UpdatePrevNextLinks() {
			this.lbImageText.Text = "Page " + this.curPage.ToString() + " of " + this.pageCount.ToString();
			this.llFirst.Location = new Point(this.lbImageText.Location.X + this.lbImageText.Width + 6, this.llPrev.Location.Y);
			this.llPrev.Location = new Point(this.llFirst.Location.X + this.llFirst.Width + 6, this.llPrev.Location.Y);
			this.llNext.Location = new Point(this.llPrev.Location.X + this.llPrev.Width + 6, this.llNext.Location.Y);
			this.llLast.Location = new Point(this.llNext.Location.X + this.llNext.Width + 6, this.llLast.Location.Y);

			if (this.curPage == this.pageCount) {
				this.llFirst.Enabled = true;
				this.llPrev.Enabled = true;
				this.llNext.Enabled = false;
				this.llLast.Enabled = false;
			}
			else if (this.curPage == 1) {
				this.llFirst.Enabled = false;
				this.llPrev.Enabled = false;
				this.llNext.Enabled = true;
				this.llLast.Enabled = true;
			}
			else {
				this.llFirst.Enabled = true;
				this.llPrev.Enabled = true;
				this.llNext.Enabled = true;
				this.llLast.Enabled = true;
			}
		}

		#endregion

		#region Designer Code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (this.components != null)) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewPDFForm));
			this.llNext = new LanbeLia.Controls.Common.BLinkLabel();
			this.panelMultiPageInfo = new LanbeLia.Controls.Common.BPanel();
			this.llExternalViewer = new LanbeLia.Controls.Common.BLinkLabel();
			this.panelControls = new LanbeLia.Controls.Common.BPanel();
			this.llLast = new LanbeLia.Controls.Common.BLinkLabel();
			this.llFirst = new LanbeLia.Controls.Common.BLinkLabel();
			this.llPrev = new LanbeLia.Controls.Common.BLinkLabel();
			this.lbImageText = new LanbeLia.Controls.Common.BLabel();
			this.bPanel1 = new LanbeLia.Controls.Common.BPanel();
			this.btnToggleStretch = new LanbeLia.Controls.Common.BButton();
			this.pdfViewer = new LanbeLia.Controls.Common.BPDFViewer();
			this.trackBar1 = new System.Windows.Forms.TrackBar();
			this.lbZoom = new LanbeLia.Controls.Common.BLabel();
			this.bevelLine1 = new LanbeLia.Controls.BevelLine();
			this.okCancel1 = new LanbeLia.Controls.OkCancel();
			this.panelMultiPageInfo.SuspendLayout();
			this.panelControls.SuspendLayout();
			this.bPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
			this.SuspendLayout();
			// 
			// llNext
			// 
			this.llNext.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
			this.llNext.AutoSize = true;
			this.llNext.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.llNext.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.llNext.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.llNext.LinkColor = System.Drawing.Color.Green;
			this.llNext.Location = new System.Drawing.Point(140, 6);
			this.llNext.Name = "llNext";
			this.llNext.Size = new System.Drawing.Size(30, 13);
			this.llNext.TabIndex = 2;
			this.llNext.TabStop = true;
			this.llNext.Text = "Next";
			// 
			// panelMultiPageInfo
			// 
			this.panelMultiPageInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.panelMultiPageInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.panelMultiPageInfo.Controls.Add(this.llExternalViewer);
			this.panelMultiPageInfo.Controls.Add(this.panelControls);
			this.panelMultiPageInfo.Location = new System.Drawing.Point(12, 469);
			this.panelMultiPageInfo.Name = "panelMultiPageInfo";
			this.panelMultiPageInfo.Size = new System.Drawing.Size(708, 24);
			this.panelMultiPageInfo.TabIndex = 7;
			this.panelMultiPageInfo.Visible = false;
			// 
			// llExternalViewer
			// 
			this.llExternalViewer.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
			this.llExternalViewer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.llExternalViewer.AutoSize = true;
			this.llExternalViewer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.llExternalViewer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.llExternalViewer.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.llExternalViewer.LinkColor = System.Drawing.Color.Green;
			this.llExternalViewer.Location = new System.Drawing.Point(581, 6);
			this.llExternalViewer.Name = "llExternalViewer";
			this.llExternalViewer.Size = new System.Drawing.Size(124, 13);
			this.llExternalViewer.TabIndex = 6;
			this.llExternalViewer.TabStop = true;
			this.llExternalViewer.Text = "Open In External Viewer";
			// 
			// panelControls
			// 
			this.panelControls.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.panelControls.Controls.Add(this.llLast);
			this.panelControls.Controls.Add(this.llFirst);
			this.panelControls.Controls.Add(this.llNext);
			this.panelControls.Controls.Add(this.llPrev);
			this.panelControls.Controls.Add(this.lbImageText);
			this.panelControls.Location = new System.Drawing.Point(231, 0);
			this.panelControls.Name = "panelControls";
			this.panelControls.Size = new System.Drawing.Size(211, 24);
			this.panelControls.TabIndex = 5;
			// 
			// llLast
			// 
			this.llLast.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
			this.llLast.AutoSize = true;
			this.llLast.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.llLast.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.llLast.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.llLast.LinkColor = System.Drawing.Color.Green;
			this.llLast.Location = new System.Drawing.Point(176, 6);
			this.llLast.Name = "llLast";
			this.llLast.Size = new System.Drawing.Size(27, 13);
			this.llLast.TabIndex = 4;
			this.llLast.TabStop = true;
			this.llLast.Text = "Last";
			// 
			// llFirst
			// 
			this.llFirst.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
			this.llFirst.AutoSize = true;
			this.llFirst.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.llFirst.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.llFirst.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.llFirst.LinkColor = System.Drawing.Color.Green;
			this.llFirst.Location = new System.Drawing.Point(71, 6);
			this.llFirst.Name = "llFirst";
			this.llFirst.Size = new System.Drawing.Size(28, 13);
			this.llFirst.TabIndex = 3;
			this.llFirst.TabStop = true;
			this.llFirst.Text = "First";
			// 
			// llPrev
			// 
			this.llPrev.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
			this.llPrev.AutoSize = true;
			this.llPrev.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.llPrev.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.llPrev.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.llPrev.LinkColor = System.Drawing.Color.Green;
			this.llPrev.Location = new System.Drawing.Point(105, 6);
			this.llPrev.Name = "llPrev";
			this.llPrev.Size = new System.Drawing.Size(29, 13);
			this.llPrev.TabIndex = 1;
			this.llPrev.TabStop = true;
			this.llPrev.Text = "Prev";
			// 
			// lbImageText
			// 
			this.lbImageText.AutoSize = true;
			this.lbImageText.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.lbImageText.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbImageText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbImageText.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lbImageText.Location = new System.Drawing.Point(3, 6);
			this.lbImageText.Name = "lbImageText";
			this.lbImageText.Size = new System.Drawing.Size(62, 13);
			this.lbImageText.TabIndex = 0;
			this.lbImageText.Text = "Page 1 of 1";
			// 
			// bPanel1
			// 
			this.bPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.bPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.bPanel1.Controls.Add(this.btnToggleStretch);
			this.bPanel1.Controls.Add(this.pdfViewer);
			this.bPanel1.Location = new System.Drawing.Point(12, 12);
			this.bPanel1.Name = "bPanel1";
			this.bPanel1.Size = new System.Drawing.Size(708, 425);
			this.bPanel1.TabIndex = 8;
			// 
			// btnToggleStretch
			// 
			this.btnToggleStretch.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnToggleStretch.BackColorOverride = System.Drawing.Color.WhiteSmoke;
			this.btnToggleStretch.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnToggleStretch.ForeColor = System.Drawing.Color.Black;
			this.btnToggleStretch.ForeColorOverride = System.Drawing.SystemColors.ControlText;
			this.btnToggleStretch.Image = ((System.Drawing.Image)(resources.GetObject("btnToggleStretch.Image")));
			this.btnToggleStretch.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnToggleStretch.Location = new System.Drawing.Point(1, 1);
			this.btnToggleStretch.Margin = new System.Windows.Forms.Padding(1);
			this.btnToggleStretch.Name = "btnToggleStretch";
			this.btnToggleStretch.ReadOnly = false;
			this.btnToggleStretch.Size = new System.Drawing.Size(26, 26);
			this.btnToggleStretch.TabIndex = 20;
			this.btnToggleStretch.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnToggleStretch.UseVisualStyleBackColor = false;
			// 
			// pdfViewer
			// 
			this.pdfViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pdfViewer.Location = new System.Drawing.Point(0, 0);
			this.pdfViewer.MinimumSize = new System.Drawing.Size(536, 374);
			this.pdfViewer.Name = "pdfViewer";
			this.pdfViewer.Size = new System.Drawing.Size(708, 425);
			this.pdfViewer.TabIndex = 6;
			// 
			// trackBar1
			// 
			this.trackBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.trackBar1.AutoSize = false;
			this.trackBar1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.trackBar1.Location = new System.Drawing.Point(61, 443);
			this.trackBar1.Maximum = 20;
			this.trackBar1.Name = "trackBar1";
			this.trackBar1.Size = new System.Drawing.Size(659, 20);
			this.trackBar1.TabIndex = 18;
			this.trackBar1.TickStyle = System.Windows.Forms.TickStyle.None;
			// 
			// lbZoom
			// 
			this.lbZoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lbZoom.AutoSize = true;
			this.lbZoom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
			this.lbZoom.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbZoom.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbZoom.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lbZoom.Location = new System.Drawing.Point(18, 446);
			this.lbZoom.Name = "lbZoom";
			this.lbZoom.Size = new System.Drawing.Size(37, 13);
			this.lbZoom.TabIndex = 19;
			this.lbZoom.Text = "Zoom:";
			// 
			// bevelLine1
			// 
			this.bevelLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.bevelLine1.Angle = 90;
			this.bevelLine1.Location = new System.Drawing.Point(12, 499);
			this.bevelLine1.Name = "bevelLine1";
			this.bevelLine1.Size = new System.Drawing.Size(708, 2);
			this.bevelLine1.TabIndex = 10;
			this.bevelLine1.TabStop = false;
			// 
			// okCancel1
			// 
			this.okCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.okCancel1.ButtonColor = System.Drawing.Color.WhiteSmoke;
			this.okCancel1.CancelButtonText = "&Cancel";
			this.okCancel1.CanceledEnabled = false;
			this.okCancel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.okCancel1.HorizontalAlignment = LanbeLia.Controls.ButtonAlignment.Right;
			this.okCancel1.Location = new System.Drawing.Point(544, 507);
			this.okCancel1.MaximumSize = new System.Drawing.Size(0, 23);
			this.okCancel1.MinimumSize = new System.Drawing.Size(176, 25);
			this.okCancel1.Name = "okCancel1";
			this.okCancel1.OkButtonText = "&Close";
			this.okCancel1.OkEnabled = true;
			this.okCancel1.ShowCancel = false;
			this.okCancel1.ShowOk = true;
			this.okCancel1.Size = new System.Drawing.Size(176, 25);
			this.okCancel1.TabIndex = 9;
			// 
			// ViewPDFForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(732, 544);
			this.Controls.Add(this.bevelLine1);
			this.Controls.Add(this.trackBar1);
			this.Controls.Add(this.lbZoom);
			this.Controls.Add(this.okCancel1);
			this.Controls.Add(this.panelMultiPageInfo);
			this.Controls.Add(this.bPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
			this.Name = "ViewPDFForm";
			this.Text = "View PDF Files";
			this.panelMultiPageInfo.ResumeLayout(false);
			this.panelMultiPageInfo.PerformLayout();
			this.panelControls.ResumeLayout(false);
			this.panelControls.PerformLayout();
			this.bPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		#endregion
	}
}
