/*
 * A one-line status strip: a colored text label with an optional 24 by 24 image to its left, drawn
 * straight onto the control's own surface. Callers set the text, its color and the image through
 * properties that write into the child label or a private field. ShowImage hides or shows a
 * placeholder panel and moves the label right or left to make room for it. OnPaint then draws the
 * image into a rectangle placed where that panel sits, but only when an image is set and ShowImage
 * is true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Controls.Common;

namespace LanbeLia.Controls.Base
{
    /// <summary>
    /// Cannot take focus (see the constructor) and starts at 306 by 24 pixels with a light grey
    /// background.
    /// </summary>
    public class RecordControlInformation : BRALANORUserControl
    {
        #region Fields

        /// <summary>
        /// Lock taken only around DrawImage in OnPaint. The imageRectangle below is a fixed 24 by
        /// 24 box; OnPaint moves its Location onto panelImage before every draw.
        /// </summary>
        private object drawLock = new object();

        // Style / size
        private System.Drawing.Rectangle imageRectangle = new System.Drawing.Rectangle(new Point(0, 0), new Size(24, 24));

        #endregion

        #region Properties

        private Image _Image = null;
        public Image Image
        {
            get
            {
                return _Image;
            }
            set
            {
                // Reference comparison: assigning the same Image object skips the repaint, but a
                // different object with identical pixels still triggers one.
                if (_Image == value)
                {
                    return;
                }

                _Image = value;
                // Refresh repaints synchronously, so a new image appears at once when ShowImage is
                // already true.
                this.Refresh();
            }
        }

        /// <summary>
        /// Gets the location of the current status string in relation to the user control
        /// </summary>
        public System.Drawing.Point StringLocation
        {
            get
            {
                return this.stcInfoText.Location;
            }
        }

        /// <summary>
        /// Gets the width of the string in pixels
        /// </summary>
        public int StringWidth
        {
            get
            {
                // Caps the label width at the space left before the control's right edge. Example:
                // control width 306, label at X 34 and 261 wide gives min(261, 272) = 261; at
                // width 200 it gives min(261, 166) = 166.
                return Math.Min(this.stcInfoText.Width, this.Width - this.stcInfoText.Location.X);
            }
        }

        public string CurrentStatusText
        {
            get
            {
                return this.stcInfoText.Text;
            }
            set
            {
                if (this.stcInfoText.Text == value)
                {
                    return;
                }

                this.stcInfoText.Text = value;
            }
        }

        public System.Drawing.Color CurrentStatusTextColor
        {
            get
            { return this.stcInfoText.ForeColor; }
            set
            {
                if (this.stcInfoText.ForeColor == value)
                {
                    return;
                }
                this.stcInfoText.ForeColor = value;
            }
        }

        private bool _ShowImage = false;
        public bool ShowImage
        {
            get
            {
                return this._ShowImage;
            }
            set
            {
                // ShowImage starts false, so a first assignment of false returns here and the
                // label keeps its designer X of 34 until ShowImage is set true and then false.
                if (this._ShowImage == value)
                {
                    return;
                }

                this.panelImage.Visible = value;

                if (value)
                {
                    this.panelImage.Size = new Size(24, 24);
                    // Puts the label 6 pixels past the panel's right edge: with the panel at X 4
                    // and 24 wide, X = 4 + 24 + 6 = 34.
                    this.stcInfoText.Location = new Point(panelImage.Location.X + panelImage.Width + 6, stcInfoText.Location.Y);
                }
                else
                {
                    // The hidden panel gets zero size, and the label moves onto the panel's own X,
                    // which is 4 by default.
                    this.panelImage.Size = Size.Empty;
                    this.stcInfoText.Location = new Point(panelImage.Location.X, stcInfoText.Location.Y);
                }

                this._ShowImage = value;
                // Queues a repaint so that OnPaint starts or stops drawing the image.
                this.Invalidate();
            }
        }

        public object GroupPanelHeaderText
        {
            get
            {
                return this.Tag;
            }
            set
            {
                // Tag is typed object, so this is reference equality; an equal string held in a
                // different instance is still assigned.
                if (this.Tag == value)
                {
                    return;
                }

                this.Tag = value;
            }
        }
        #endregion

        #region Constructors

        public RecordControlInformation()
        {
            InitializeComponent();

            // Non-selectable, so the control never takes keyboard focus.
            this.SetStyle(ControlStyles.Selectable, false);
        }

        #endregion

        #region Methods


        protected override void OnPaint(PaintEventArgs e)
        {
            // Any exception from the base paint or from the draw is caught and dropped, leaving
            // what was already painted.
            try
            {
                base.OnPaint(e);

                // Both conditions are needed: an image set while ShowImage is false is kept but
                // not drawn.
                if (this.Image != null && this.ShowImage)
                {
                    // Keeps the placeholder panel hidden, because a visible child panel would
                    // cover the image drawn on this control's surface.
                    this.panelImage.Visible = false;
                    imageRectangle.Location = panelImage.Location;
                    lock (drawLock)
                    {
                        // Drawing into a rectangle scales the image to 24 by 24 whatever its own
                        // size.
                        e.Graphics.DrawImage(this.Image, imageRectangle);
                    }
                }
            }
            catch
            {
            }
        }
        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private BLabel stcInfoText;
        private BPanel panelImage;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: label at X 34 as if the image were shown, panel at X 4 and hidden, all
        /// on the same grey; the control's Tag starts as the GroupPanelHeaderText value.
        /// </summary>
        private void InitializeComponent()
        {
            this.stcInfoText = new LanbeLia.Controls.Common.BLabel();
            this.panelImage = new LanbeLia.Controls.Common.BPanel();
            this.SuspendLayout();
            // 
            // stcInfoText
            // 
            this.stcInfoText.AssociatedControl = null;
            this.stcInfoText.AutoSize = true;
            this.stcInfoText.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.stcInfoText.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.stcInfoText.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stcInfoText.ForeColor = System.Drawing.Color.Firebrick;
            this.stcInfoText.Location = new System.Drawing.Point(34, 0);
            this.stcInfoText.Name = "stcInfoText";
            this.stcInfoText.OverrideCustomColorWithDefault = true;
            this.stcInfoText.ReadOnly = false;
            this.stcInfoText.RequiredField = false;
            this.stcInfoText.Size = new System.Drawing.Size(261, 24);
            this.stcInfoText.TabIndex = 1;
            this.stcInfoText.Tag = "";
            this.stcInfoText.Text = "Viewing Existing Invoice";
            this.stcInfoText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelImage
            // 
            this.panelImage.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.panelImage.Location = new System.Drawing.Point(4, 0);
            this.panelImage.Name = "panelImage";
            this.panelImage.Size = new System.Drawing.Size(24, 24);
            this.panelImage.TabIndex = 8;
            this.panelImage.Visible = false;
            // 
            // RecordControlInformation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.Controls.Add(this.stcInfoText);
            this.Controls.Add(this.panelImage);
            this.Name = "RecordControlInformation";
            this.Size = new System.Drawing.Size(306, 24);
            this.Tag = "Current Status";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
