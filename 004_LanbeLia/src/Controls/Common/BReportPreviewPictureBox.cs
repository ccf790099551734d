/*
 * Shows a report preview image in a scrolling panel, with a zoom slider in a panel below it.
 * SetImage stores the image's pixel size. SetMinSize then raises the slider's minimum to the scale
 * at which the whole image fits, held between 50% and 100%, and calls Zoom. Zoom resizes the
 * stretched picture box to the slider value divided by half the maximum. The zoom position is
 * shared through ApplicationGlobal.UserDatabaseSettings.ReportPreviewZoomLevel: SetImage and
 * OnResize read it back when it lies in range, and Zoom and SetMinSize write it. Zoom, SetImage,
 * OnResize and SetMinSize do nothing in design mode.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Settings;
using LanbeLia.Tools;
using LanbeLia.UserInterface;

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// This class is used primarily in the templateviewer.
    /// </summary>
    public class BReportPreviewPictureBox : Controls.Base.BRALANORUserControl
    {
        /// <summary>
        /// Pixel size of the image last given to SetImage. Zoom multiplies these by the zoom
        /// factor, and SetMinSize replaces either one with the control's own size while it is still
        /// zero.
        /// </summary>
        int originalHeight;
        int originalWidth;
        /// <summary>
        /// Upper end of the slider. Half of it counts as 100%, so a slider value of 20 shows actual
        /// size and 40 shows double size.
        /// </summary>
        int trackBarMaxVal = 40;

        private System.ComponentModel.IContainer components = null;
        private PictureBox pictureBox1;
        private BPanel bPanel1;
        private BPanel outerPanel;
        private TrackBar trackBar1;
        private BevelLine bevelLine1;
        private BLabel lbZoom;


        public Image Image
        {
            get
            {
                if (pictureBox1 != null)
                {
                    return pictureBox1.Image;
                }

                return null;
            }

        }

        public BReportPreviewPictureBox()
        {
            InitializeComponent();
            // Stretching lets Zoom scale the image only by resizing the picture box.
            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox1.Location = new Point(1, 1);
            outerPanel.Cursor = Cursors.NoMove2D;
            // With AutoScroll on, the panel shows scroll bars once Zoom makes the picture box
            // larger than the visible area.
            outerPanel.AutoScroll = true;

            // Replaces the designer's range of 0 to 20. Because Zoom divides by half the maximum,
            // a value of 9 gives 45% and 40 gives 200%.
            trackBar1.Minimum = 9;
            trackBar1.Maximum = trackBarMaxVal;
            
            // Hovering over the panel or the picture moves focus to the picture box, since Windows
            // sends mouse wheel messages to the focused control.
            outerPanel.MouseEnter += new EventHandler(PictureBox_MouseEnter); 
            pictureBox1.MouseEnter += new EventHandler(PictureBox_MouseEnter);
            pictureBox1.MouseWheel += new MouseEventHandler(PictureBox_MouseWheel);

        }

        public void SetImage(Bitmap image)
        {
            if (UserInterface.ControlTools.DesignMode())
            {
                return;
            }

            if (image == null)
            {
                pictureBox1.Image = null;
                return;
            }

            // The saved zoom level is used only when it lies inside the slider's current range;
            // otherwise the slider keeps its value.
            if ((ApplicationGlobal.UserDatabaseSettings.ReportPreviewZoomLevel >= trackBar1.Minimum) &&
                (ApplicationGlobal.UserDatabaseSettings.ReportPreviewZoomLevel <= trackBar1.Maximum)
               )
            {
                trackBar1.Value = Math.Max(trackBar1.Minimum,ApplicationGlobal.UserDatabaseSettings.ReportPreviewZoomLevel);
            }

            originalHeight = image.Height;
            originalWidth = image.Width;

            // The picture box starts at actual size, and the SetMinSize call below ends in Zoom,
            // which resizes it.
            pictureBox1.Width = image.Width;
            pictureBox1.Height = image.Height;

            
            

            pictureBox1.Image = image;

            SetMinSize();
        }



        private void PictureBox_MouseWheel(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// With zoomToOrigSize true, a zoom below either ratio of available space to image size is
        /// replaced by the smaller ratio, and the slider is moved to match.
        /// </summary>
        private void Zoom(bool zoomToOrigSize)
        {

            if (UserInterface.ControlTools.DesignMode())
            {
                return;
            }

            // The value is saved before the fit check below, so a slider change made there is not
            // written back by this call.
            ApplicationGlobal.UserDatabaseSettings.ReportPreviewZoomLevel = trackBar1.Value;

            // Example: slider 30 with maximum 40 gives 30 / 20 = 1.5, so a 600x800 image becomes
            // 900x1200.
            double percentZoomed = trackBar1.Value / ((double) trackBar1.Maximum / (double) 2);

            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;

            if (zoomToOrigSize)
            {
                //min width is DISPLAYRECORD width - size doesn't matter for min-height -- don't zoom in to report size if report is smaller
                int minWidth = Math.Min(this.Width, originalWidth);
                int minHeight = Math.Min(this.Height - this.bPanel1.Height, originalHeight);
                // Example: a 600x800 image in a 349x278 control with a 43-pixel slider panel gives
                // ratios 349/600 = 0.58 and 235/800 = 0.29. A zoom of 0.45 is below 0.58, so it
                // becomes 0.29.
                if ((percentZoomed < ((double)minWidth / (double)originalWidth)) ||
                    (percentZoomed < ((double)minHeight / (double)originalHeight)))
                {
                    percentZoomed = ((double)minWidth / (double)originalWidth);
                    percentZoomed = Math.Min(percentZoomed, ((double)minHeight / (double)originalHeight));
                    // The slider position is the factor times half of trackBarMaxVal, raised to
                    // Minimum if lower, so 0.29 maps to 5 and then to Minimum.
                    trackBar1.Value = Math.Max(trackBar1.Minimum, (int)(percentZoomed * (double)trackBarMaxVal / (double)2));
                }




            }
         
            pictureBox1.Width = Convert.ToInt32(originalWidth * percentZoomed);
            pictureBox1.Height = Convert.ToInt32(originalHeight * percentZoomed);
        }

        
        private void PictureBox_MouseEnter(object sender, EventArgs e)
        {
            if (!pictureBox1.Focused)
            {
                pictureBox1.Focus();
            }
        }

        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            Zoom(false);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            if (UserInterface.ControlTools.DesignMode())
            {
                return;
            }

            if ((ApplicationGlobal.UserDatabaseSettings.ReportPreviewZoomLevel <= trackBar1.Maximum) &&
                (ApplicationGlobal.UserDatabaseSettings.ReportPreviewZoomLevel >= trackBar1.Minimum)
               )
            {
                trackBar1.Value = ApplicationGlobal.UserDatabaseSettings.ReportPreviewZoomLevel;
            }
            // Refits the image to the new visible area after each resize.
            Zoom(true);
        }

        private void SetMinSize()
        {
            //not sure why this gets messed up in design time - but it does
            if (UserInterface.ControlTools.DesignMode())
            {
                return;
            }


            // With no image size yet, the control's own area is used, which makes both fit ratios
            // 1.
            if (originalWidth == 0)
            {
                originalWidth = this.Width;
            }

            if (originalHeight == 0)
            {
                originalHeight = this.Height - this.bPanel1.Height;
            }
 

            //min width is DISPLAYRECORD width - size doesn't matter for min-height -- don't zoom in to report size if report is smaller
            int minWidth = Math.Min(this.Width, originalWidth);
            int minHeight = Math.Min(this.Height - this.bPanel1.Height, originalHeight);

            //Do not allow EITHER height or width to be cut off when viewing report
            //the report must always fit in the display region, also at the minimum size
            double buttonValue = Math.Max(0.5, ((double)minWidth / (double)originalWidth));
            // Example: the 600x800 image in a 349x235 area gives max(0.5, 0.58) = 0.58 and
            // max(0.5, 0.29) = 0.5, so the minimum becomes 10 (50%). A 200x100 image gives ratios
            // of 1, so the minimum becomes 20 and the image cannot go below actual size.
            buttonValue = Math.Min(buttonValue, Math.Max(0.5, (double)minHeight / (double)originalHeight));

            //order is critical in assigning these UI values
            if (trackBar1.Value <  (int)((buttonValue / 2) * trackBarMaxVal))
            {
                // Value is raised first so it never sits below the Minimum assigned next.
                trackBar1.Value = Math.Max(trackBar1.Minimum, (int)((buttonValue / 2) * trackBarMaxVal));
            }
            trackBar1.Minimum = (int)((buttonValue / 2) * trackBarMaxVal);

            ApplicationGlobal.UserDatabaseSettings.ReportPreviewZoomLevel = trackBar1.Value;

            Zoom(true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a bottom-docked panel holds the zoom label and the slider, and
        /// outerPanel fills the rest and hosts the picture box. The slider's Maximum of 20 is
        /// replaced in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.bPanel1 = new BPanel();
            this.bevelLine1 = new BevelLine();
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.outerPanel = new BPanel();
            this.lbZoom = new BLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.bPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            this.outerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(4, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(165, 85);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // bPanel1
            // 
            this.bPanel1.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.bPanel1.Controls.Add(this.lbZoom);
            this.bPanel1.Controls.Add(this.bevelLine1);
            this.bPanel1.Controls.Add(this.trackBar1);
            this.bPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bPanel1.Location = new System.Drawing.Point(0, 235);
            this.bPanel1.Name = "bPanel1";
            this.bPanel1.Size = new System.Drawing.Size(349, 43);
            this.bPanel1.TabIndex = 3;
            // 
            // bevelLine1
            // 
            this.bevelLine1.Angle = 90;
            this.bevelLine1.Dock = System.Windows.Forms.DockStyle.Top;
            this.bevelLine1.Location = new System.Drawing.Point(0, 0);
            this.bevelLine1.Name = "bevelLine1";
            this.bevelLine1.Size = new System.Drawing.Size(349, 2);
            this.bevelLine1.TabIndex = 2;
            this.bevelLine1.TabStop = false;
            // 
            // trackBar1
            // 
            this.trackBar1.Location = new System.Drawing.Point(47, 6);
            this.trackBar1.Maximum = 20;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Size = new System.Drawing.Size(300, 45);
            this.trackBar1.TabIndex = 1;
            this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
            // 
            // outerPanel
            // 
            this.outerPanel.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.outerPanel.Controls.Add(this.pictureBox1);
            this.outerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.outerPanel.Location = new System.Drawing.Point(0, 0);
            this.outerPanel.Name = "outerPanel";
            this.outerPanel.Size = new System.Drawing.Size(349, 235);
            this.outerPanel.TabIndex = 4;
            // 
            // lbZoom
            // 
            this.lbZoom.AssociatedControl = null;
            this.lbZoom.AutoSize = true;
            this.lbZoom.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.lbZoom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbZoom.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbZoom.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbZoom.Location = new System.Drawing.Point(4, 11);
            this.lbZoom.Name = "lbZoom";
            this.lbZoom.ReadOnly = false;
            this.lbZoom.RequiredField = false;
            this.lbZoom.Size = new System.Drawing.Size(37, 13);
            this.lbZoom.TabIndex = 3;
            this.lbZoom.Text = "Zoom:";
            // 
            // BReportPreviewPictureBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.outerPanel);
            this.Controls.Add(this.bPanel1);
            this.Name = "BReportPreviewPictureBox";
            this.Size = new System.Drawing.Size(349, 278);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.bPanel1.ResumeLayout(false);
            this.bPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            this.outerPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
