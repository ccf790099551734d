/*
 * Shows an attachment file inside a WinForms user control, either as a raster image in a LEADTOOLS
 * RasterImageViewer (ltImage) or as a PDF in a BPDFViewer (pdfViewer). SetImage is the entry
 * point: it clears the previous content with DisposeImage, then chooses a branch by file extension
 * (PDF, CMP, TIF/TIFF, or anything else) and places the matching viewer in bPanel1. Multi-page
 * TIFFs and PDFs share the pageCount and curPage fields. The Prev/Next links change curPage, then
 * either step the PDF viewer or reload the chosen TIFF frame from disk through UpdateCurrentPage.
 * Non-TIFF images and TIFF frames pass through Get96DPIVersionOfImage before they are converted to
 * a RasterImage. SizeMode, ToggleStretch and SetZoomFactor apply their settings to both viewers
 * together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using LanbeLia.Tools;
using LanbeLia.UserInterface;
using Leadtools;
using Leadtools.Codecs;
using Leadtools.Drawing;
using Leadtools.ImageProcessing;
using Leadtools.WinForms;
using LanbeLia.Controls.Common;

using LanbeLia.Controls.Base;

namespace LanbeLia.Controls.Internal
{
    /// <summary>
    /// Both viewers dock Fill in bPanel1, but SetImage keeps only one of them in bPanel1.Controls
    /// at a time. The strip below holds the page text and the Prev/Next links.
    /// </summary>
    public class AttachmentViewerPictureBox : BRALANORUserControl
    {
        #region instance vars
        /// <summary>
        /// SetImage rejects any image taller than this many pixels and returns false. The field is
        /// static and writable, so changing it affects every instance at runtime.
        /// </summary>
        public static int MAX_DISPLAY_HEIGHT = 10000;

        /// <summary>
        /// The System.Drawing image last loaded from disk. For TIFFs it holds the full multi-frame
        /// image until UpdateCurrentPage replaces it with the selected frame.
        /// </summary>
        private Image image = null;
        #endregion

        /// <summary>
        /// ltImage_GotFocus raises this with the inner raster viewer as the sender, not this
        /// control.
        /// </summary>
        [Category("Action")]
        [Description("Fires when the item gets the focus")]
        public event EventHandler ImageGotFocus;

        /// <summary>
        /// The getter returns Normal when ltImage is null, and the setter then does nothing.
        /// Otherwise Normal turns PDF stretch-to-fit off and any other mode turns it on, which
        /// keeps the two viewers in step.
        /// </summary>
        public RasterPaintSizeMode SizeMode
        {
            get
            {
                return ltImage != null ? ltImage.SizeMode : RasterPaintSizeMode.Normal;
            }

            set
            {
                if (ltImage != null)
                {
                    ltImage.SizeMode = value;

                    if (value == RasterPaintSizeMode.Normal)
                      pdfViewer.SetStretchToFit(false);
                    else
                      pdfViewer.SetStretchToFit(true);
                }
            }
        }

        private RasterImageViewer ImageControl
        {
            get
            {
                return ltImage;
            }
        }

        public string CurrentFileName
        {
            get { return currentFileName; }
        }

        /// <summary>
        /// Set by SetImage. The page links check its extension to choose PDF or TIFF paging, and
        /// UpdateCurrentPage reopens this path on every page change.
        /// </summary>
        private string currentFileName = string.Empty;

        public AttachmentViewerPictureBox()
        {
            InitializeComponent();

            // In the designer only InitializeComponent runs, so no viewer settings or event
            // handlers are applied there.
            if (ControlTools.DesignMode())
            {
                return;
            }

            // Replaces the designer's magnifier (150x150 circle, scale 2, full-size crosshair)
            // with a 300x200 glass at 3x with no crosshair.
            ltImage.MagnifyGlass.Crosshair = RasterMagnifyGlassCrosshair.None;
            ltImage.MagnifyGlass.Size = new Size(300, 200);
            ltImage.MagnifyGlass.ScaleFactor = 3;
            ltImage.BackColor = Color.Transparent;
            ltImage.Visible = true;
            this.ltImage.GotFocus += new EventHandler(ltImage_GotFocus);
            // This is set on ltImage directly rather than through the SizeMode property, so
            // pdfViewer's stretch-to-fit is not touched here.
            ltImage.SizeMode = RasterPaintSizeMode.Fit;

            SetupRubberBandingHelper();

            // to make transparent regions transparent
            RasterPaintProperties p = new RasterPaintProperties();
            // Every image load in SetImage and UpdateCurrentPage later replaces these properties
            // with RasterPaintProperties.Default plus the GDI+ engine.
            p.PaintDisplayMode = RasterPaintDisplayModeFlags.Resample;
            p.PaintEngine = RasterPaintEngine.GdiPlus;
            ltImage.PaintProperties = p;

            llNext.LinkClicked += new LinkLabelLinkClickedEventHandler(llNext_LinkClicked);
            llPrev.LinkClicked += new LinkLabelLinkClickedEventHandler(llPrev_LinkClicked);

            // Keeps the paging strip centred whenever the control is resized.
            this.SizeChanged += new EventHandler(AttachmentViewerPictureBox_SizeChanged);
        }

        void AttachmentViewerPictureBox_SizeChanged(object sender, EventArgs e)
        {
            // The strip is centred using panelControls' width, not its own. Example: a control 231
            // wide with panelControls 156 wide gives X = 115 - 78 = 37, because both halves use
            // integer division.
            panelMultiPageInfo.Location = new Point(this.Width / 2 - panelControls.Width / 2, panelMultiPageInfo.Location.Y);
        }

        public void HidePictureBoxPanel(bool hide)
        {
          // Visible is written only when it differs from the requested state; hide = true makes
          // bPanel1 invisible.
          if (bPanel1.Visible == hide)
            bPanel1.Visible = !hide;
        }

        /// <summary>
        /// Only Normal switches to Stretch with Pan. Every other mode, including the initial Fit,
        /// switches to Normal with HandScroll, so the first toggle after construction gives Normal.
        /// </summary>
        public void ToggleStretch()
        {
            if (ImageControl.SizeMode == RasterPaintSizeMode.Normal)
            {
              ImageControl.SizeMode = RasterPaintSizeMode.Stretch;
              ImageControl.InteractiveMode = RasterViewerInteractiveMode.Pan;
              pdfViewer.SetStretchToFit(true);
            }
            else
            {
              ImageControl.SizeMode = RasterPaintSizeMode.Normal;

              ImageControl.InteractiveMode = RasterViewerInteractiveMode.HandScroll;
              pdfViewer.SetStretchToFit(false);
            }
            
            // Setting the scale back to 1 stops a zoom set earlier by SetZoomFactor from carrying
            // over into the new size mode.
            ImageControl.ScaleFactor = 1;
            this.Refresh();
        }

        /// <summary>
        /// Applies the same factor to both viewers, even though only one is in bPanel1 at a time.
        /// </summary>
        public void SetZoomFactor(double scaleFactor)
        {      
            ImageControl.ScaleFactor = scaleFactor;
            ImageControl.Refresh();
            pdfViewer.SetZoomFactor(scaleFactor);
            pdfViewer.Refresh();
        }

        /// <summary>
        /// Returns false only when the PDF fails to open or an image is taller than
        /// MAX_DISPLAY_HEIGHT. Any exception is caught, the viewers are cleared, and the method
        /// still returns true.
        /// </summary>
        public bool SetImage(string fileName)
        {
            try
            {
                // Clears the current raster image and closes any open PDF before the new content
                // is loaded.
                DisposeImage();

                // The match ignores case and checks only the ending, so "a.pdf" matches, and so
                // does a name ending in "pdf" with no dot.
                if ((fileName != null) && (fileName.ToUpper().EndsWith("PDF")))
                {
                  // Swaps the viewers so that only pdfViewer is a child of bPanel1.
                  if (bPanel1.Controls.Contains(ltImage))
                    bPanel1.Controls.Remove(ltImage);

                  if (!bPanel1.Controls.Contains(pdfViewer))
                    bPanel1.Controls.Add(pdfViewer);

                  bool opened = pdfViewer.OpenPDF(fileName);

                  if (!opened)
                    return false;

                    // Takes the page count from the PDF; UpdatePageCountControlsVisibility then
                    // resets the strip to page 1.
                    pageCount = pdfViewer.GetPageCount();
                    currentFileName = fileName;
                    UpdatePageCountControlsVisibility();
                }
                else
                {
                  if (bPanel1.Controls.Contains(pdfViewer))
                    bPanel1.Controls.Remove(pdfViewer);                    

                  if (!bPanel1.Controls.Contains(ltImage))
                    bPanel1.Controls.Add(ltImage);

                    currentFileName = fileName;

                    // CMP files are decoded with RasterCodecs instead of System.Drawing.
                    // RasterCodecs.Startup and Shutdown bracket the codec work on both the success
                    // path and the error path.
                    if (!string.IsNullOrEmpty(fileName) && fileName.ToUpper().EndsWith("CMP"))
                    {
                        try
                        {
                            RasterCodecs.Startup();

                            using (RasterCodecs codecs = new RasterCodecs())
                            {
                                RasterImage raster = codecs.Load(fileName);

                                // to make transparent regions transparent
                                RasterPaintProperties p1 = RasterPaintProperties.Default;
                                p1.PaintEngine = RasterPaintEngine.GdiPlus;
                                ltImage.PaintProperties = p1;
                                // The viewer receives a new RasterImage built from the loaded
                                // raster.
                                ltImage.Image = new RasterImage(raster);

                                // to save the image
                                using (MemoryStream m1 = new MemoryStream())
                                {
                                    codecs.Save(raster, m1, RasterImageFormat.Jpeg, 24);
                                }

                            }
                            RasterCodecs.Shutdown();
                        }
                        catch (Exception ex)
                        {
                            //do not forget to call Shutdown if we are expecting an exception and able to recover from it
                            RasterCodecs.Shutdown();
                            throw ex;
                        }

                        // CMP files are shown as single images, so the paging strip is hidden.
                        panelMultiPageInfo.Visible = false;
                    }
                    else
                    {
                        // A TIFF is kept with all its frames so that the page count can be read
                        // from the Page frame dimension.
                        if (!string.IsNullOrEmpty(fileName) && (fileName.ToUpper().EndsWith("TIFF") || fileName.ToUpper().EndsWith("TIF")))
                        {
                            image = ImageFromFileReleaseHandle(fileName);

                            if (image != null)
                                pageCount = image.GetFrameCount(FrameDimension.Page);

                            // The height checked here is that of the frame active after loading,
                            // which is normally the first.
                            if (image != null && image.Height > MAX_DISPLAY_HEIGHT)
                            {
                                ltImage.Image = null;
                                image.Dispose();
                                return false;
                            }
                                                       
                            // Resets the strip to page 1. UpdateCurrentPage then reopens
                            // currentFileName and shows frame curPage - 1, which is 0.
                            UpdatePageCountControlsVisibility();
                            currentFileName = fileName;
                            UpdateCurrentPage();
                        }
                        else if (string.IsNullOrEmpty(fileName))
                        {
                            // A null or empty name leaves the viewers cleared and the strip
                            // hidden, and the method returns true.
                            panelMultiPageInfo.Visible = false;
                        }
                        else
                        {
                            // For other formats this returns a 96 DPI Bitmap that is no longer
                            // tied to the file stream.
                            image = ImageFromFileReleaseHandle(fileName);

                            if (image != null && image.Height > MAX_DISPLAY_HEIGHT)
                            {
                                ltImage.Image = null;
                                image.Dispose();
                                return false;
                            }

                            // Uses the same paint setup as the CMP branch, so the GDI+ engine
                            // handles transparent regions.
                            RasterPaintProperties p1 = RasterPaintProperties.Default;
                            p1.PaintEngine = RasterPaintEngine.GdiPlus;
                            ltImage.PaintProperties = p1;
                            ltImage.Image = RasterImageConverter.ConvertFromImage(image, ConvertFromImageOptions.None);
                            panelMultiPageInfo.Visible = false;
                        }
                    }
                }
            }
            catch
            {
                DisposeImage();
            }

      
            return true;
        }

        /// <summary>
        /// Resets paging to page 1 and lays out the links after the label. Example: the label at X
        /// 3 and 62 wide puts llPrev at 71, and llPrev 29 wide puts llNext at 71 + 29 + 6 = 106.
        /// </summary>
        private void UpdatePageCountControlsVisibility()
        {
            if (pageCount > 1)
            {
                panelMultiPageInfo.Visible = true;
                panelMultiPageInfo.BringToFront();
                lbImageText.Text = "Page 1 of " + pageCount.ToString();
                llPrev.Location = new Point(lbImageText.Location.X + lbImageText.Width + 6, llPrev.Location.Y);
                llNext.Location = new Point(llPrev.Location.X + llPrev.Width + 6, llNext.Location.Y);
                curPage = 1;
                llPrev.Enabled = false;
                llNext.Enabled = true;
            }
            else
            {
                panelMultiPageInfo.Visible = false;
                curPage = 1;
                llPrev.Enabled = false;
                llNext.Enabled = false;
            }
        }

        /// <summary>
        /// Number of pages, from the PDF or from the TIFF's Page frames; 1 for other files.
        /// </summary>
        int pageCount = 1;
        /// <summary>
        /// One-based current page, shared by PDF and TIFF paging.
        /// </summary>
        int curPage = 1;

        void llPrev_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The page number changes first, and both branches below then read the new value.
            curPage--;

            if (currentFileName.ToUpper().EndsWith("PDF"))
            {
              pdfViewer.GoPrevPage();
              UpdatePrevNextLinks();
            }
            else
              UpdateCurrentPage();
        }

        void llNext_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Mirrors llPrev_LinkClicked, stepping forward instead.
            curPage++;

            if (currentFileName.ToUpper().EndsWith("PDF"))
            {
                pdfViewer.GoNextPage();
                UpdatePrevNextLinks();
            }
            else
              UpdateCurrentPage();
        }

        /// <summary>
        /// Reopens the file on each page change, selects frame curPage - 1 (never below 0),
        /// normalises it to 96 DPI, and hands a converted RasterImage to ltImage.
        /// </summary>
        private void UpdateCurrentPage()
        {
            FileStream stream = null;

            try
            {
                stream = new FileStream(currentFileName, FileMode.Open, FileAccess.Read);
                image = Image.FromStream(stream);
                // Uses the image's first frame dimension; for TIFFs this is the page dimension
                // that SetImage counted. Example: curPage 3 selects frame index 2.
                Guid objGuid = image.FrameDimensionsList[0];
                FrameDimension fd = new FrameDimension(objGuid);
                image.SelectActiveFrame(fd, Math.Max(0, curPage - 1));
                Get96DPIVersionOfImage(ref image);

                RasterPaintProperties rp = RasterPaintProperties.Default;
                rp.PaintEngine = RasterPaintEngine.GdiPlus;
                ltImage.PaintProperties = rp;
                ltImage.Image = RasterImageConverter.ConvertFromImage(image, ConvertFromImageOptions.None);

                UpdatePrevNextLinks();
            }
            finally
            {
                stream.Close();
            }
        }

        /// <summary>
        /// Rewrites the "Page x of y" text, moves the links to follow its new width, and enables
        /// links by position. The last-page check runs first, so it takes precedence; page 2 of 3
        /// enables both links.
        /// </summary>
        private void UpdatePrevNextLinks()
        {
            lbImageText.Text = "Page " + curPage.ToString() + " of " + pageCount.ToString();
            llPrev.Location = new Point(lbImageText.Location.X + lbImageText.Width + 6, llPrev.Location.Y);
            llNext.Location = new Point(llPrev.Location.X + llPrev.Width + 6, llNext.Location.Y);

            if (curPage == pageCount)
            {
                llPrev.Enabled = true;
                llNext.Enabled = false;
            }
            else if (curPage == 1)
            {
                llPrev.Enabled = false;
                llNext.Enabled = true;
            }
            else
            {
                llPrev.Enabled = true;
                llNext.Enabled = true;
            }
        }

        /// <summary>
        /// Changes only Bitmaps whose horizontal or vertical resolution is above 96. The scale
        /// comes from the vertical resolution alone and is applied to both axes. The caller's image
        /// is disposed and replaced through the ref parameter.
        /// </summary>
        public void Get96DPIVersionOfImage(ref Image image)
        {
            if (image is Bitmap)
            {
                if ((image.VerticalResolution > 96) || (image.HorizontalResolution > 96))
                {
                    // Example: 192 DPI gives a scale of 0.5, so the resolution becomes 96 and a
                    // 2000x1000 image becomes 1000x500.
                    float scale = 96 / image.VerticalResolution;
                    (image as Bitmap).SetResolution(Math.Ceiling(image.HorizontalResolution * scale).ToType<float>(), Math.Ceiling(image.VerticalResolution * scale).ToType<float>());

                    // With a zero dimension only the resolution metadata changes, and the same
                    // object is kept.
                    if (image.Width != 0 && image.Height != 0)
                    {
                        Rectangle destRect = new Rectangle(0, 0, Math.Ceiling(image.Width * scale).ToType<int>(), Math.Ceiling(image.Height * scale).ToType<int>());
                        Bitmap destImage = new Bitmap(destRect.Width, destRect.Height);
                        // The source resolution was already rescaled above, so the new bitmap
                        // takes the 96-based values.
                        destImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);

                        using (Graphics graphics = Graphics.FromImage(destImage))
                        {
                            // Draws the whole source scaled into destRect, which resamples the
                            // pixels to the smaller size.
                            graphics.DrawImage(image, destRect);
                        }

                        image.Dispose();
                        image = destImage;
                    }
                }
            }

        }

        /// <summary>
        /// Loads through a FileStream that the finally block closes. Errors are reported through
        /// MiscTools.DisplayError and return null.
        /// </summary>
        public Image ImageFromFileReleaseHandle(string filename)
        {
            FileStream incomingFile = null;

            try
            {
                incomingFile = new FileStream(filename, FileMode.Open, FileAccess.Read);

                if (incomingFile == null)
                {
                    BMessageBox.Show("Error opening file '" + filename + "'.", "Error Opening File", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }

                Image tempImg = Image.FromStream(incomingFile);

                // TIFFs are returned as loaded so all frames stay available for GetFrameCount;
                // copying into a new Bitmap would keep a single frame.
                if (filename.ToUpper().EndsWith("TIFF") || filename.ToUpper().EndsWith("TIF"))
                    return tempImg;
                else
                {
                  Image original = tempImg;
                  Get96DPIVersionOfImage(ref tempImg);
                  // Detects whether Get96DPIVersionOfImage made a new bitmap. If it did not, a
                  // copy is made and the stream-backed image is disposed, so the returned image
                  // does not depend on the stream closed below.
                  if (ReferenceEquals(original, tempImg))
                  {
                      tempImg = new Bitmap(original);
                      original.Dispose();
                  }
                  return tempImg;
                }
            }
            catch (Exception ex)
            {
                MiscTools.DisplayError(new MelveTor.ErrorCode("Error opening file '" + filename + "'.", ex), false, false);
                return null;
            }
            finally
            {
                if (incomingFile != null)
                    incomingFile.Close();
            }
        }

        public void RefreshGamma()
        {
        }

        /// <summary>
        /// Loads the file with RasterCodecs and saves it as "1" plus the chosen extension, relative
        /// to the working directory. With the values set above the GIF branch runs, giving an 8-bit
        /// 1.gif.
        /// </summary>
        public static void ConvertToJpgOrGif(string file)
        {
            bool doIot = false;
            string outputType = "gif";
            string outputExtension = ".jpg";
            RasterImageFormat outputImageFormat = RasterImageFormat.Jpeg;
            int outputBPP = 24;

            if (outputType.ToLower().Equals("gif"))
            {
                outputExtension = ".gif";
                outputImageFormat = RasterImageFormat.Gif;
                outputBPP = 8;
            }

            try
            {
                RasterCodecs.Startup();
                string anImage = "1";
                string outputFile = anImage + outputExtension;

                using (RasterCodecs codecs = new RasterCodecs())
                {
                    RasterImage raster = codecs.Load(file);

                    // When taken, builds a region outside the file's alpha mask, fills it with the
                    // system Control colour, marks that colour transparent, and saves an 8-bit
                    // GIF.
                    if (doIot && outputBPP == 8)
                    {
                        CodecsImageInfo info = codecs.GetInformation(file, false);

                        if (info.HasAlpha)
                        {
                            RasterImage original = codecs.Load(file);
                            RasterImage a = new RasterImage(original.CreateAlphaImage());
                            raster = original.Clone();
                            raster.AddMaskToRegion(null, a, RasterRegionCombineMode.SetNot);

                            FillCommand fillCommand = new FillCommand(new RasterColor(System.Drawing.SystemColors.Control.A, System.Drawing.SystemColors.Control.R, System.Drawing.SystemColors.Control.G, System.Drawing.SystemColors.Control.B));
                            fillCommand.Run(raster);

                            raster.TransparentColor = new RasterColor(System.Drawing.SystemColors.Control.A, System.Drawing.SystemColors.Control.R, System.Drawing.SystemColors.Control.G, System.Drawing.SystemColors.Control.B);
                            raster.Transparent = true;
                            codecs.Save(raster, outputFile, RasterImageFormat.Gif, 8, 1, 1, 1, CodecsSavePageMode.Overwrite);
                        }
                        else
                        {
                            codecs.Save(raster, outputFile, outputImageFormat, outputBPP);
                        }
                    }
                    else
                    {
                        codecs.Save(raster, outputFile, outputImageFormat, outputBPP);
                    }

                }
                RasterCodecs.Shutdown();

            }
            catch (Exception ex)
            {
                //do not forget to call Shutdown if we are expecting an exception and able to recover from it
                RasterCodecs.Shutdown();
                throw ex;
            }

        }

        /// <summary>
        /// Re-raises the viewer's focus event as ImageGotFocus.
        /// </summary>
        void ltImage_GotFocus(object sender, EventArgs e)
        {
            if (this.ImageGotFocus != null)
                this.ImageGotFocus(sender, e);
        }

        /// <summary>
        /// Disposes and clears ltImage's current image, ignoring any errors from either step, then
        /// closes any PDF open in pdfViewer.
        /// </summary>
        public void DisposeImage()
        {
            if ((ltImage != null) && !ltImage.IsDisposed)
            {
                if (ltImage.Image != null)
                  try
                  {                  
                      ltImage.Image.Dispose();                      
                  }
                  catch
                  {
                  }

                try
                {
                    ltImage.Image = null;
                }
                catch
                {
                }
            }

            if ((pdfViewer != null) && !pdfViewer.IsDisposed)
            {
              pdfViewer.ClosePDF();                
            }
        }

        /// <summary>
        /// Refreshing the base class is followed by an explicit refresh of ltImage.
        /// </summary>
        public override void Refresh()
        {
          base.Refresh();

          if (ltImage != null)
            ltImage.Refresh();
        }

        public void SetImageBackColor(Color color)
        {
          ltImage.BackColor = color;
        }

        private void SetupRubberBandingHelper()
        {
        }

        private void CleanUpRubberBandHelper()
        {
        }

        #region IDisposable
        /// <summary>
        /// Disposes the designer components, runs the rubber-band cleanup, and then hands off to
        /// the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            CleanUpRubberBandHelper();

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
          Leadtools.WinForms.RasterMagnifyGlass rasterMagnifyGlass1 = new Leadtools.WinForms.RasterMagnifyGlass();
          this.panelMultiPageInfo = new LanbeLia.Controls.Common.BPanel();
          this.panelControls = new LanbeLia.Controls.Common.BPanel();
          this.llNext = new LanbeLia.Controls.Common.BLinkLabel();
          this.llPrev = new LanbeLia.Controls.Common.BLinkLabel();
          this.lbImageText = new LanbeLia.Controls.Common.BLabel();
          this.bPanel1 = new LanbeLia.Controls.Common.BPanel();
          this.ltImage = new Leadtools.WinForms.RasterImageViewer();
          this.pdfViewer = new LanbeLia.Controls.Common.BPDFViewer();
          this.panelMultiPageInfo.SuspendLayout();
          this.panelControls.SuspendLayout();
          this.bPanel1.SuspendLayout();
          this.SuspendLayout();
          // 
          // panelMultiPageInfo
          // 
          this.panelMultiPageInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
          this.panelMultiPageInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
          this.panelMultiPageInfo.Controls.Add(this.panelControls);
          this.panelMultiPageInfo.Location = new System.Drawing.Point(3, 126);
          this.panelMultiPageInfo.Name = "panelMultiPageInfo";
          this.panelMultiPageInfo.Size = new System.Drawing.Size(225, 24);
          this.panelMultiPageInfo.TabIndex = 4;
          this.panelMultiPageInfo.Visible = false;
          // 
          // panelControls
          // 
          this.panelControls.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
          this.panelControls.Controls.Add(this.llNext);
          this.panelControls.Controls.Add(this.llPrev);
          this.panelControls.Controls.Add(this.lbImageText);
          this.panelControls.Location = new System.Drawing.Point(42, 0);
          this.panelControls.Name = "panelControls";
          this.panelControls.Size = new System.Drawing.Size(156, 24);
          this.panelControls.TabIndex = 5;
          // 
          // llNext
          // 
          this.llNext.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
          this.llNext.AutoSize = true;
          this.llNext.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
          this.llNext.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.llNext.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
          this.llNext.LinkColor = System.Drawing.Color.Green;
          this.llNext.Location = new System.Drawing.Point(124, 6);
          this.llNext.Name = "llNext";
          this.llNext.Size = new System.Drawing.Size(30, 13);
          this.llNext.TabIndex = 2;
          this.llNext.TabStop = true;
          this.llNext.Text = "Next";
          // 
          // llPrev
          // 
          this.llPrev.ActiveLinkColor = System.Drawing.Color.DodgerBlue;
          this.llPrev.AutoSize = true;
          this.llPrev.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
          this.llPrev.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
          this.llPrev.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
          this.llPrev.LinkColor = System.Drawing.Color.Green;
          this.llPrev.Location = new System.Drawing.Point(89, 6);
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
          this.bPanel1.Controls.Add(this.ltImage);
          this.bPanel1.Location = new System.Drawing.Point(3, 0);
          this.bPanel1.Name = "bPanel1";
          this.bPanel1.Size = new System.Drawing.Size(225, 123);
          this.bPanel1.TabIndex = 5;
          // 
          // ltImage
          // 
          this.ltImage.AnimateFloater = true;
          this.ltImage.AnimateRegion = true;
          this.ltImage.AutoDisposeImages = true;
          this.ltImage.AutoResetScaleFactor = true;
          this.ltImage.AutoResetScrollPosition = true;
          this.ltImage.AutoScroll = true;
          this.ltImage.BindingData = null;
          this.ltImage.BindingLoadBitsPerPixel = 24;
          this.ltImage.BindingRasterCodecs = null;
          this.ltImage.BindingSaveBitsPerPixel = 24;
          this.ltImage.BindingSaveImageFormat = Leadtools.RasterImageFormat.Jpeg;
          this.ltImage.BorderStyle = System.Windows.Forms.BorderStyle.None;
          this.ltImage.Dock = System.Windows.Forms.DockStyle.Fill;
          this.ltImage.DoubleBuffer = true;
          this.ltImage.EnableScrollingInterface = false;
          this.ltImage.EnableTimer = false;
          this.ltImage.FloaterImage = null;
          this.ltImage.FloaterPosition = new System.Drawing.Point(0, 0);
          this.ltImage.FloaterVisible = true;
          this.ltImage.FrameColor = System.Drawing.Color.Black;
          this.ltImage.FrameShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
          this.ltImage.FrameShadowSize = new System.Drawing.SizeF(0F, 0F);
          this.ltImage.FramesIsPartOfImage = true;
          this.ltImage.FrameSize = new System.Drawing.SizeF(0F, 0F);
          this.ltImage.HorizontalAlignMode = Leadtools.RasterPaintAlignMode.Center;
          this.ltImage.Image = null;
          this.ltImage.InteractiveMode = Leadtools.WinForms.RasterViewerInteractiveMode.HandScroll;
          this.ltImage.InteractiveRegionCombineMode = Leadtools.RasterRegionCombineMode.Set;
          this.ltImage.InteractiveRegionType = Leadtools.WinForms.RasterViewerInteractiveRegionType.Rectangle;
          this.ltImage.Location = new System.Drawing.Point(0, 0);
          rasterMagnifyGlass1.Border3DStyle = System.Windows.Forms.Border3DStyle.Raised;
          rasterMagnifyGlass1.BorderColor = System.Drawing.Color.Black;
          rasterMagnifyGlass1.BorderWidth = 1;
          rasterMagnifyGlass1.Crosshair = Leadtools.WinForms.RasterMagnifyGlassCrosshair.FullSize;
          rasterMagnifyGlass1.CrosshairColor = System.Drawing.Color.Black;
          rasterMagnifyGlass1.CrosshairWidth = 1;
          rasterMagnifyGlass1.RoundRectangleEllipseSize = new System.Drawing.Size(20, 20);
          rasterMagnifyGlass1.ScaleFactor = 2F;
          rasterMagnifyGlass1.Shape = Leadtools.WinForms.RasterMagnifyGlassShape.Circle;
          rasterMagnifyGlass1.Size = new System.Drawing.Size(150, 150);
          this.ltImage.MagnifyGlass = rasterMagnifyGlass1;
          this.ltImage.Name = "ltImage";
          this.ltImage.ScaleFactor = 1D;
          this.ltImage.ScrollPosition = new System.Drawing.Point(0, 0);
          this.ltImage.Size = new System.Drawing.Size(225, 123);
          this.ltImage.SizeMode = Leadtools.RasterPaintSizeMode.Fit;
          this.ltImage.SmallScrollChangeRatio = 20;
          this.ltImage.SourceRectangle = new System.Drawing.Rectangle(0, 0, 0, 0);
          this.ltImage.TabIndex = 4;
          this.ltImage.Text = "ltImage";
          this.ltImage.UseDpi = false;
          this.ltImage.VerticalAlignMode = Leadtools.RasterPaintAlignMode.Near;
          // 
          // pdfViewer
          // 
          this.pdfViewer.Dock = System.Windows.Forms.DockStyle.Fill;
          // 
          // AttachmentViewerPictureBox
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.Controls.Add(this.bPanel1);
          this.Controls.Add(this.panelMultiPageInfo);
          this.Name = "AttachmentViewerPictureBox";
          this.Size = new System.Drawing.Size(231, 150);
          this.panelMultiPageInfo.ResumeLayout(false);
          this.panelControls.ResumeLayout(false);
          this.panelControls.PerformLayout();
          this.bPanel1.ResumeLayout(false);
          this.ResumeLayout(false);

        }
    
      #endregion


        private IContainer components = null;
        private LanbeLia.Controls.Common.BPanel panelMultiPageInfo;
        private LanbeLia.Controls.Common.BPanel panelControls;
        private LanbeLia.Controls.Common.BLabel lbImageText;
        private LanbeLia.Controls.Common.BLinkLabel llNext;
        private LanbeLia.Controls.Common.BLinkLabel llPrev;
        private LanbeLia.Controls.Common.BPanel bPanel1;
        /// <summary>
        /// This field is public, so callers can reach the viewer directly. Changes made through it
        /// skip SetImage's page tracking and currentFileName.
        /// </summary>
        public RasterImageViewer ltImage;
        /// <summary>
        /// This field is also public. Opening a document through it directly leaves pageCount and
        /// curPage unchanged.
        /// </summary>
        public LanbeLia.Controls.Common.BPDFViewer pdfViewer;
        #endregion
    }
}
