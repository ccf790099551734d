// Stand-in for the PDFView4NET viewer component (a PDF renderer, not rebuilt here): PDFDocument
// checks the file is a PDF and counts its pages; PDFPageView keeps the page number and zoom and
// paints the page number in place of the page.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace O2S.Components.PDFView4NET
{
    public enum PDFPageLayout { SinglePage, OneColumn, TwoColumnLeft, TwoColumnRight }

    public enum PDFPageMode { UseNone, UseOutlines, UseThumbs, FullScreen }

    public enum UserInteractiveWorkMode { None, HandTool, ZoomIn, ZoomOut, SelectText }

    public enum PDFZoomMode { NoZoom, FitBestFit, FitWidth, FitHeight }

    public class PDFDocument : Component
    {
        public PDFDocument() { }

        public PDFDocument(IContainer container)
        {
            container.Add(this);
        }

        public object Metadata { get; set; }
        public PDFPageLayout PageLayout { get; set; }
        public PDFPageMode PageMode { get; set; }
        public string SerialNumber { get; set; }
        public string FileName { get; private set; }
        public int PageCount { get; private set; }

        public event EventHandler DocumentChanged;

        /// <summary>Opens the file; throws when it does not start with the PDF header.</summary>
        public void Load(string fileName)
        {
            byte[] data = File.ReadAllBytes(fileName);
            string text = Encoding.GetEncoding("ISO-8859-1").GetString(data);
            if (!text.StartsWith("%PDF-", StringComparison.Ordinal))
            {
                throw new InvalidDataException(fileName + " is not a PDF file.");
            }
            FileName = fileName;
            // Counts "/Type /Page" markers in the raw bytes, so pages kept in compressed object
            // streams are missed. PDFView4NET reads the page tree instead.
            PageCount = Regex.Matches(text, @"/Type\s*/Page(?![s\w])").Count;
            DocumentChanged?.Invoke(this, EventArgs.Empty);
        }

        public void Close()
        {
            FileName = null;
            PageCount = 0;
            DocumentChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class PDFPageView : ScrollableControl
    {
        private PDFDocument _Document;
        private int _PageNumber;

        public PDFPageView()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            BackColor = SystemColors.AppWorkspace;
            Zoom = 100;
        }

        public PDFDocument Document
        {
            get { return _Document; }
            set
            {
                if (_Document != null)
                {
                    _Document.DocumentChanged -= Document_DocumentChanged;
                }
                _Document = value;
                if (_Document != null)
                {
                    _Document.DocumentChanged += Document_DocumentChanged;
                }
                _PageNumber = 0;
                Invalidate();
            }
        }

        /// <summary>The page shown, from 0.</summary>
        public int PageNumber
        {
            get { return _PageNumber; }
            set
            {
                int last = _Document == null ? 0 : Math.Max(_Document.PageCount - 1, 0);
                _PageNumber = Math.Max(0, Math.Min(value, last));
                Invalidate();
            }
        }

        public BorderStyle BorderStyle { get; set; }
        public int DefaultEllipseAnnotationBorderWidth { get; set; }
        public int DefaultInkAnnotationWidth { get; set; }
        public int DefaultRectangleAnnotationBorderWidth { get; set; }
        public bool EnableRepeatedKeys { get; set; }
        public Point ScrollPosition { get; set; }
        public object SubstituteFonts { get; set; }
        public UserInteractiveWorkMode WorkMode { get; set; }
        public PDFZoomMode ZoomMode { get; set; }
        /// <summary>
        /// Zoom, ZoomMode, WorkMode and ScrollPosition are only stored and never change what is
        /// painted. The real viewer applies them.
        /// </summary>
        public double Zoom { get; set; }

        public void GoToNextPage() { PageNumber = _PageNumber + 1; }
        public void GoToPrevPage() { PageNumber = _PageNumber - 1; }
        public void GoToFirstPage() { PageNumber = 0; }
        public void GoToLastPage() { PageNumber = int.MaxValue; }

        private void Document_DocumentChanged(object sender, EventArgs e)
        {
            _PageNumber = 0;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_Document == null || _Document.FileName == null)
            {
                return;
            }
            string text = string.Format("{0}\r\nPage {1} of {2}", Path.GetFileName(_Document.FileName), _PageNumber + 1, _Document.PageCount);
            TextRenderer.DrawText(e.Graphics, text, Font, ClientRectangle, SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
