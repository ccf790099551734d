using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using O2S.Components.PDFView4NET;
using LanbeLia.Controls.Base;

namespace LanbeLia.Controls.Common
{
	/// <summary>
	/// Hosts a PDF page view that is only created on the first OpenPDF call, so the paging and zoom
	/// methods act on a view that may not exist yet.
	/// </summary>
	public class BPDFViewer : BRALANORUserControl
	{
		/// <summary>
		/// Kept apart from the view so a SetStretchToFit call made before the first OpenPDF is
		/// still applied when the view is created.
		/// </summary>
		private bool _stretchToFit = false;

		#region Component initialization

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private O2S.Components.PDFView4NET.PDFDocument pdfDocument;
		private O2S.Components.PDFView4NET.PDFPageView pdfPageView;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			// ClosePDF runs before the container is disposed, so the document is closed before the
			// container that owns it is torn down.
			if ( disposing && ( components != null ) ) {
				ClosePDF();
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			this.SuspendLayout();
			// 
			// BPDFViewer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "BPDFViewer";
			this.Size = new System.Drawing.Size( 727, 494 );
			this.ResumeLayout( false );

		}
		#endregion

		#endregion

		/// <summary>
		/// Create the PDF viewer.
		/// </summary>
		public BPDFViewer() : base()
		{
			// This call is required by the designer.
			InitializeComponent();
		}

		/// <summary>
		/// Open the given PDF file.
		/// </summary>
		/// <param name="filename">The name of the file to show.</param>
		/// <returns>Returns true if the open works, false if not.</returns>
		public bool OpenPDF( string filename )
		{
			// Creates the document and view once and reuses them for every later file. The
			// document is added to the components container, so it is disposed together with it.
			if ( pdfPageView == null ) {
				pdfDocument = new O2S.Components.PDFView4NET.PDFDocument( components );
				pdfPageView = new O2S.Components.PDFView4NET.PDFPageView();
				pdfDocument.Metadata = null;
				pdfDocument.PageLayout = O2S.Components.PDFView4NET.PDFPageLayout.SinglePage;
				pdfDocument.PageMode = O2S.Components.PDFView4NET.PDFPageMode.UseNone;
				pdfPageView.AutoScroll = true;
				pdfPageView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
				pdfPageView.DefaultEllipseAnnotationBorderWidth = 1;
				pdfPageView.DefaultInkAnnotationWidth = 1;
				pdfPageView.DefaultRectangleAnnotationBorderWidth = 1;
				pdfPageView.Dock = System.Windows.Forms.DockStyle.Fill;
				pdfPageView.Document = pdfDocument;
				pdfPageView.EnableRepeatedKeys = false;
				pdfPageView.Location = new System.Drawing.Point( 0, 0 );
				pdfPageView.Name = "pdfPageView";
				pdfPageView.PageNumber = 0;
				pdfPageView.ScrollPosition = new System.Drawing.Point( 0, 0 );
				pdfPageView.Size = new System.Drawing.Size( 727, 494 );
				pdfPageView.SubstituteFonts = null;
				pdfPageView.TabIndex = 1;
				pdfPageView.WorkMode = O2S.Components.PDFView4NET.UserInteractiveWorkMode.HandTool;

				Controls.Add( pdfPageView );

				pdfDocument.SerialNumber = "YOUR-PDFVIEW4NET-SERIAL-NUMBER";
				// Applies the flag stored before the view existed.
				SetStretchToFit( _stretchToFit );
			}

			// Closes any previously loaded file on every call, so a failed open leaves the view
			// with no document rather than the old one.
			ClosePDF();

			try {
				// A missing file returns false without reaching Load.
				if ( File.Exists( filename ) ) {
					pdfDocument.Load( filename );
				}
				else {
					return false;
				}
			}
			catch ( System.Exception ) {
				// Any exception thrown while loading is reported only as false.
				return false;
			}

			return true;
		}

		/// <summary>
		/// Close the PDF file.
		/// </summary>
		public void ClosePDF()
		{
			// Nothing has been opened yet.
			if ( pdfDocument == null ) {
				return;
			}
			// Errors from Close are swallowed so that Dispose and a following OpenPDF can still go
			// on.
			try {
				pdfDocument.Close();
			}
			catch ( System.Exception ) {
			}
		}

		/// <summary>
		/// Set the 'stretch to fit' flag.
		/// </summary>
		/// <param name="stretchToFit">Flag value.</param>
		public void SetStretchToFit( bool stretchToFit )
		{
			// Stored even when there is no view yet; OpenPDF applies it later.
			_stretchToFit = stretchToFit;

			if ( pdfPageView == null ) {
				return;
			}

			if ( stretchToFit ) {
				pdfPageView.ZoomMode = PDFZoomMode.FitBestFit;
			}
			else {
				pdfPageView.ZoomMode = PDFZoomMode.NoZoom;
				// Resets the view to actual size when fit mode is turned off.
				pdfPageView.Zoom = 100;
			}

		}

		/// <summary>
		/// Set the zoom factor (the scale).
		/// </summary>
		/// <param name="scaleFactor">The scale factor.</param>
		public void SetZoomFactor( double scaleFactor )
		{
			if ( pdfPageView == null ) {
				return;
			}

			// The factor is a multiplier and the view takes a percentage: 1.0 gives 100 and 1.5
			// gives 150. Before the first OpenPDF this call has no effect.
			pdfPageView.Zoom = scaleFactor * 100;
		}

		/// <summary>
		/// Get the page count.
		/// </summary>
		/// <returns>Returns the page count.</returns>
		public int GetPageCount()
		{
			// Returns zero until the first OpenPDF creates the document.
			if ( pdfDocument == null ) {
				return 0;
			}

			return pdfDocument.PageCount;
		}

		/// <summary>
		/// Go to the next page of the document.
		/// </summary>
		public void GoNextPage()
		{
			if ( pdfPageView == null ) {
				return;
			}

			pdfPageView.GoToNextPage();
		}

		/// <summary>
		/// Go to the previous page of the document.
		/// </summary>
		public void GoPrevPage()
		{
			if ( pdfPageView == null ) {
				return;
			}

			pdfPageView.GoToPrevPage();
		}

		/// <summary>
		/// Go to the first page of the document.
		/// </summary>
		public void GoToFirstPage()
		{
			if ( pdfPageView == null ) {
				return;
			}

			pdfPageView.GoToFirstPage();
		}

		/// <summary>
		/// Go to the last page of the document.
		/// </summary>
		public void GoToLastPage()
		{
			if ( pdfPageView == null ) {
				return;
			}

			pdfPageView.GoToLastPage();
		}
	}
}
