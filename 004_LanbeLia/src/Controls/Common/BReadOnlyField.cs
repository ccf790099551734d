/*
 * A read-only display field built on Label that colors itself from theme values: ForeColor comes
 * from BControlColors.ReadOnlyText and BackColor from ControlManager.FindParentControlColor,
 * reapplied on creation, visibility and enable changes and theme refresh. Setting FreezePainting
 * to true copies the control's current pixels into a bitmap through GetDC and BitBlt, and OnPaint
 * then draws that snapshot instead of the live label until the freeze is lifted. When no snapshot
 * exists, an optional silver underline is drawn at a height worked out from a cached font
 * measurement. An associated label is kept in step for Enabled and ReadOnly and is linked back by
 * reflection. A context menu copies the text to the clipboard.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using MelveTor.Tools;
using LanbeLia.UserInterface;
using System.Runtime.InteropServices;
using LanbeLia.Controls.Internal;
using LanbeLia.Tools;

namespace LanbeLia.Controls.Common
{
    public class BReadOnlyField : Label, IControlUsesAssociatedLabel, LanbeLia.Interfaces.IReadOnly, MelveTor.Interfaces.ControlInterfaces.IBReadOnlyField, LanbeLia.Interfaces.IThemedControl
    {
        #region Annonymous Variables
        protected const int WM_SETREDRAW = 11;

        //Bitmap used for double buffering
        protected Bitmap bitmapControl;
        #endregion

        #region Instance Variables
        /// <summary>
        /// Last freeze state applied through Freeze; the FreezePainting setter compares against it
        /// so repeated assignments do nothing.
        /// </summary>
        private bool _FreezePainting = false;

        private bool _Underline = false;

        private bool _ReadOnly = false;

        private bool _AuditDisplayNameOverride = false;

        BLabel labelUnderline;

        /// <summary>
        /// Installed as this control's ContextMenu in InitializeComponent; the constructor wires
        /// its copy item and also hands it to DatabaseFormLinker.
        /// </summary>
        private System.Windows.Forms.ContextMenu contextMenuStrip;
        private System.Windows.Forms.MenuItem menuItemCopyToClipboard;


        /// <summary>
        /// When true, PaintControl leaves ForeColor as set instead of forcing the read-only text
        /// color; the next field does the same for BackColor.
        /// </summary>
        private bool _OverrideCustomColorWithDefault = false;
        private bool _OverrideCustomBackColorWithDefault = false;

        #endregion



        #region BitBlt
        /// <summary>
        /// GDI block transfer that copies a pixel rectangle from one device context to another;
        /// DrawToBitmap uses it to copy the window into the snapshot bitmap.
        /// </summary>
        [DllImport("gdi32.dll")]
        static extern bool BitBlt(IntPtr hdcDest,
           int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc,
           int nXSrc, int nYSrc, int dwRop);
        #endregion

        #region Freeze Painting
        //Declare a couple of external Win32 Functions
        [DllImport("User32.dll")]
        public static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("User32.dll")]
        public static extern int ReleaseDC(
        IntPtr hWnd, // handle to window
        IntPtr hDC   // handle to device context
        );

        [DllImport("User32", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        protected static extern Boolean SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        //Turn on or off the display of the data on the form
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool FreezePainting
        {
            get
            {
                return _FreezePainting;
            }
            set
            {
                // Assigning the current state returns early, so a second true does not retake the
                // snapshot and a second false does not refresh again.
                if ((_FreezePainting == value)) return;

                // A request to freeze a hidden control is dropped and the flag stays false, so it
                // can be set again once the control is visible; unfreezing is never blocked here.
                if (value && !this.Visible) return; //dont freeze if the control has not yet been made visible

                _FreezePainting = value;
                // The field is updated before Freeze runs, so OnPaint calls triggered by the
                // refresh in Freeze already see the new state.
                Freeze(value);
            }
        }
        #endregion

        /// <summary>
        /// The order matters: InitializeComponent has to create the menu and its item before the
        /// Click handler is attached and the menu is passed to the linker.
        /// </summary>
        public BReadOnlyField()
        {
            InitializeComponent();

            // Builds a Tahoma font that keeps the current size, style, unit and character set; the
            // assignment goes through the Font override, which also clears the cached text
            // measurement.
            this.Font = new System.Drawing.Font("Tahoma", this.Font.Size,
               this.Font.Style, this.Font.Unit, this.Font.GdiCharSet,
               this.Font.GdiVerticalFont);

            // With mnemonics off, an ampersand in the displayed data is shown literally instead of
            // underlining the next character.
            UseMnemonic = false;

            // Applies the theme colors once at construction; later changes are handled by the
            // overrides and by PaintControl calls from other code.
            PaintControl();

            menuItemCopyToClipboard.Click += new EventHandler(menuItemCopyToClipboard_Click);

            DatabaseFormLinker.AddReportFavoritesContextMenuItem(this, contextMenuStrip);
        }

        /// <summary>
        /// Copies Text to the clipboard, with null sent as an empty string; the second argument
        /// asks for the data to stay on the clipboard after the application exits, and any
        /// clipboard exception is swallowed, so a failed copy leaves no trace.
        /// </summary>
        void menuItemCopyToClipboard_Click(object sender, EventArgs e)
        {
            try
            {
                string text = this.Text;
                if (text == null) text = string.Empty;
                Clipboard.SetDataObject(text, true);
            }
            catch { }
        }

        /// <summary>
        /// Draw an underline the length of the control.  Works best when auto-size is false.
        /// </summary>
        [Category("Behavior"), DefaultValue(false), Description("Draw an underline the length of the control.  Works best when auto-size is false.")]
        public bool Underline
        {
            get { return _Underline; }
            set
            {
                _Underline = value;
            }

        }

        /// <summary>
        /// Cached size of the string "1" in the current Font, used to place the underline; null
        /// means it has to be measured again on the next paint.
        /// </summary>
        private Nullable<SizeF> _textSize = null;

        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                // Assigning an equal font keeps the cache; any other font clears it so the
                // underline position is recomputed with the new height.
                if (this.Font == value) return;

                _textSize = null;

                base.Font = value;
            }
        }


        #region Overrides

        /// <summary>
        /// While a snapshot exists, only the bitmap is drawn at the origin and base painting is
        /// skipped, so text changes do not appear until the freeze is lifted.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {


            if (this.bitmapControl != null)
            {
                e.Graphics.DrawImage(this.bitmapControl, new Point(0, 0));
            }
            else
            {
                if (this.Underline && this.Height > 0)
                {
                    Graphics graphics = e.Graphics;

                    // Measured once per font through the paint Graphics and then reused on later
                    // paints.
                    if (_textSize == null)
                    {
                        _textSize = graphics.MeasureString("1", this.Font);
                    }

                    SizeF myStrSize = _textSize.Value;

                    int lineHeight = this.Height;
                    // Example: Height 20 and measured height 13.8 give (int)(14.7) = 14 and diff
                    // 6, so lineHeight is 13 + 3 = 16 and the line is drawn at y = 15.
                    int diff = this.Height - (int)(myStrSize.Height + .9);

                    lineHeight = (int)myStrSize.Height + diff / 2;


                    Point p1 = new Point(0, lineHeight - 1);
                    // The end point uses the full control width, so the line runs from edge to
                    // edge.
                    Point p2 = new Point(this.Bounds.Width, lineHeight - 1);

                    graphics.DrawLine(Pens.Silver, p1, p2);
                }

                // Base painting runs after the underline, so the text is drawn over the line.
                base.OnPaint(e);
            }

        }
        /// <summary>
        /// After the base handling, the field recolors itself, then copies its Enabled value to the
        /// associated label and repaints that label too when it is a BLabel.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            PaintControl();

            if (_AssociatedLabel != null)
            {
                _AssociatedLabel.Enabled = this.Enabled;

                if (_AssociatedLabel as BLabel != null)
                {
                    (_AssociatedLabel as BLabel).PaintControl();
                }
            }
        }

        /// <summary>
        /// Once the control is created, colors are applied again, and UseMnemonic is forced back
        /// off in case it was turned on after the constructor ran.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            PaintControl();
            if (this.UseMnemonic)
                this.UseMnemonic = false;

        }

        /// <summary>
        /// Colors are applied before the base method raises VisibleChanged, so handlers already see
        /// the updated colors.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            PaintControl();
            base.OnVisibleChanged(e);
        }

        /// <summary>
        /// The underline label and the context menu are disposed whether or not disposing is true;
        /// the designer container is disposed only on an explicit dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.labelUnderline != null)
            {
                this.labelUnderline.Dispose();
                this.labelUnderline = null;
            }

            if (this.contextMenuStrip != null)
            {
                this.contextMenuStrip.Dispose();
                this.contextMenuStrip = null;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            // Runs after every base layout pass, so ControlTools.SetFontSize sees the laid-out
            // control.
            ControlTools.SetFontSize(this);
        }

        /// <summary>
        /// Colors are assigned only when they differ from the current ones, so an unchanged theme
        /// triggers no property change; derived classes replace this with their own color rules.
        /// </summary>
        public virtual void PaintControl()
        {
            if (!this.OverrideCustomColorWithDefault)
            {
                if (this.ForeColor != BControlColors.ReadOnlyText)
                {
                    this.ForeColor = BControlColors.ReadOnlyText;
                }
            }

            if (!this.OverrideCustomBackColorWithDefault)
            {
                if (this.BackColor != ControlManager.FindParentControlColor(this))
                {
                    this.BackColor = ControlManager.FindParentControlColor(this);
                }
            }
        }

        #endregion

        #region Freeze

        /// <summary>
        /// Freezing takes a new snapshot; unfreezing disposes the snapshot and calls Refresh, so
        /// the next paint falls back to live label drawing.
        /// </summary>
        private void Freeze(bool freeze)
        {
            if (freeze)
            {
                DrawToBitmap();
            }
            else
            {
                if (this.bitmapControl != null)
                {
                    this.bitmapControl.Dispose();
                    this.bitmapControl = null;
                }

                this.Refresh();
            }
        }

        /// <summary>
        /// Any previous snapshot is disposed first; for a zero-width or zero-height client area the
        /// method returns before creating a Bitmap, because a Bitmap cannot have a zero dimension.
        /// </summary>
        private void DrawToBitmap()
        {
            if (this.bitmapControl != null)
            {
                this.bitmapControl.Dispose();
            }

            Rectangle rec = this.ClientRectangle;

            if (this.ClientRectangle.Width == 0 || this.ClientRectangle.Height == 0) return;

            this.bitmapControl = new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height);

            // The source is this control's window device context, so the copy is what the window
            // currently shows in its client area.
            IntPtr formHdc = BReadOnlyField.GetDC(this.Handle);

            Graphics g = Graphics.FromImage(this.bitmapControl);
            IntPtr bitmapHdc = g.GetHdc();

            // 0x00CC0020 is the SRCCOPY raster operation, which copies source pixels unchanged;
            // the copy starts at the origin of both contexts and covers the full bitmap size.
            BitBlt(bitmapHdc, 0, 0, this.bitmapControl.Width, this.bitmapControl.Height, formHdc, 0, 0, 0x00CC0020);

            // Both handles are released before the Graphics is disposed; GetHdc has to be matched
            // by ReleaseHdc before the Graphics can be used or disposed.
            BReadOnlyField.ReleaseDC(this.Handle, formHdc);
            g.ReleaseHdc(bitmapHdc);
            g.Dispose();
        }

        #endregion





        private string _AuditDisplayName = string.Empty;
        [Category("Audit Settings")]
        [Description("Indicates the AuditDisplayName property will be used when auditing this field.")]
        [DefaultValue(false)]
        public bool AuditDisplayNameOverride
        {
            get
            {
                return _AuditDisplayNameOverride;
            }
            set
            {
                if (_AuditDisplayNameOverride == value)
                    return;

                _AuditDisplayNameOverride = value;
            }

        }
        [Category("Audit Settings")]
        [Description("Indicates the Display Name that will be used when auditing this field.")]
        [DefaultValue("")]
        public string AuditDisplayName
        {
            get
            {
                return _AuditDisplayName;
            }
            set
            {
                if (_AuditDisplayName == value)
                    return;

                _AuditDisplayName = value;
            }

        }




        private Label _AssociatedLabel;
        [Category("Associated Controls")]
        [Description("Indicates the Label whose Enabled property should be tied to the Control Enabled property.")]
        [DefaultValue(null)]
        public Label AssociatedLabel
        {
            get { return this._AssociatedLabel; }
            set
            {
                if (_AssociatedLabel == value) return;

                _AssociatedLabel = value;

                if (_AssociatedLabel != null)
                {
                    Type type = _AssociatedLabel.GetType();

                    System.Reflection.PropertyInfo associatedControlProperty = type.GetProperty("AssociatedControl");
                    if (associatedControlProperty != null)
                    {
                        if (associatedControlProperty.GetValue(_AssociatedLabel, null) != this)
                        {
                            associatedControlProperty.SetValue(_AssociatedLabel, this, null);
                        }
                    }

                }
                if (_AssociatedLabel != null)
                {
                    // A newly assigned label takes this field's current Enabled state at once.
                    _AssociatedLabel.Enabled = this.Enabled;
                }
            }
        }


        [DefaultValue(false)]
        public bool OverrideCustomColorWithDefault
        {
            get { return this._OverrideCustomColorWithDefault; }
            set
            {
                if (this._OverrideCustomColorWithDefault == value) return;

                this._OverrideCustomColorWithDefault = value;
            }
        }


        [DefaultValue(false)]
        public bool OverrideCustomBackColorWithDefault
        {
            get { return this._OverrideCustomBackColorWithDefault; }
            set
            {
                if (this._OverrideCustomBackColorWithDefault == value) return;

                this._OverrideCustomBackColorWithDefault = value;
            }
        }



        #region IThemedControl Members
        /// <summary>
        /// A theme refresh only reruns PaintControl, which picks up the current theme colors.
        /// </summary>
        void LanbeLia.Interfaces.IThemedControl.RefreshColors()
        {
            this.PaintControl();
        }


        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return this._ReadOnly; }
            set
            {
                if (this._ReadOnly == value) return;

                this._ReadOnly = value;

                this.PaintControl();

                if (this._AssociatedLabel != null)
                {
                    LanbeLia.UserInterface.ControlTools.SetReadOnly(this._AssociatedLabel, value);
                }
            }
        }


        #endregion



        #region Component Designer generated code

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Builds the context menu with its single copy item, sets up the underline label, and
        /// installs the menu as this control's ContextMenu while layout is suspended.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenu();
            this.menuItemCopyToClipboard = new System.Windows.Forms.MenuItem();
            this.labelUnderline = new LanbeLia.Controls.Common.BLabel();
            this.SuspendLayout();
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemCopyToClipboard});
            this.contextMenuStrip.Name = "contextMenuStrip";
            // 
            // menuItemCopyToClipboard
            // 
            this.menuItemCopyToClipboard.Name = "menuItemCopyToClipboard";
            this.menuItemCopyToClipboard.Text = "&Copy To Clipboard";
            // 
            // labelUnderline
            // 
            this.labelUnderline.AssociatedControl = null;
            this.labelUnderline.BackColor = System.Drawing.Color.Silver;
            this.labelUnderline.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelUnderline.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUnderline.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelUnderline.Location = new System.Drawing.Point(0, 20);
            this.labelUnderline.Name = "labelUnderline";
            this.labelUnderline.OverrideCustomBackColorWithDefault = true;
            this.labelUnderline.ReadOnly = false;
            this.labelUnderline.RequiredField = false;
            this.labelUnderline.Size = new System.Drawing.Size(120, 1);
            this.labelUnderline.TabIndex = 1;
            // 
            // BReadOnlyField
            // 
            this.ContextMenu = this.contextMenuStrip;
            this.ResumeLayout(false);

        }
        #endregion

        #region IBReadOnlyField Members

        /// <summary>
        /// Explicit interface member that reads and writes the ordinary Control.Visible property.
        /// </summary>
        bool MelveTor.Interfaces.ControlInterfaces.IBReadOnlyField.Visible
        {
            get
            {
                return this.Visible;
            }
            set
            {
                this.Visible = value;
            }
        }

        #endregion
    }
}
