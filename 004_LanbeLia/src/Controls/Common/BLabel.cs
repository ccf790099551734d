using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;

using System.Collections;

using LanbeLia.Controls.Internal;
using LanbeLia.UserInterface;
using MelveTor.Tools;
using LanbeLia.Interfaces;
using LanbeLia.Tools;
using MelveTor.Interfaces.ControlInterfaces;


namespace LanbeLia.Controls.Common {
    /// <summary>
    /// This provides the base functionality for all label controls. Label controls are nearly 
    /// the same as the standard label control with two new properties: ReadOnly and RequiredField.
    /// </summary>
    [Designer(typeof(BLabelDesigner))]
    public class BLabel : Label, IReadOnly, IBLabel, IThemedControl
    {
        private SubControlHelper _subControlHelper;
        private System.Windows.Forms.PictureBox pictureStar;

        private Color _DefaultColorWhenEnabled = Color.Black;

        // Summary:
        //     Default color of text when the label is enabled.
        [DefaultValue(typeof(Color), "Black")]
        public Color DefaultColorWhenEnabled
        {
            get
            {
                return _DefaultColorWhenEnabled;
            }
            set
            {
                if (_DefaultColorWhenEnabled == value)
                {
                    return;
                }
                _DefaultColorWhenEnabled = value;
            }
        }

        private bool _OverrideCustomColorWithDefault;

        // Summary:
        //     Override custom color with the look and feel defaults.
        [DefaultValue(false)]
        public bool OverrideCustomColorWithDefault
        {
            get
            {
                return _OverrideCustomColorWithDefault;
            }
            set
            {
                if (_OverrideCustomColorWithDefault == value)
                {
                    return;
                }
                _OverrideCustomColorWithDefault = value;
            }
        }

        private bool _OverrideCustomBackColorWithDefault;

        // Summary:
        //     Override custom color with the look and feel defaults.
        [DefaultValue(false)]
        public bool OverrideCustomBackColorWithDefault
        {
            get
            {
                return _OverrideCustomBackColorWithDefault;
            }
            set
            {
                if (_OverrideCustomBackColorWithDefault == value)
                {
                    return;
                }
                _OverrideCustomBackColorWithDefault = value;
            }
        }

        private bool _ReadOnly;

        // Summary:
        //     Occurs when the ReadOnly property value changes.
        public event EventHandler ReadOnlyChanged;

        // Summary:
        //     Gets or sets a value indicating whether the control is read-only.
        //
        // Returns:
        //     true if the text in the control cannot be changed; otherwise, false. The default
        //     is false.
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get
            {
                return _ReadOnly;
            }
            set
            {
                if (_ReadOnly == value)
                {
                    return;
                }
                _ReadOnly = value;

                // Order matters: recolour and redraw the star first, then push the value to the
                // linked control, then fix the tooltip, and raise ReadOnlyChanged last so handlers
                // see the finished state.
                PaintControl();
                if (pictureStar != null)
                {
                    pictureStar.Invalidate();
                }

                if (_AssociatedControl != null)
                {
                    ControlTools.SetReadOnly(_AssociatedControl, value);
                }

                // Do not create any BToolTips in the IDE
                if (Application.ExecutablePath.ToLower().IndexOf("devenv.exe") == -1)
                {
                    //If the control is readonly do not show required
                    if (_ReadOnly && _RequiredField)
                    {
                        BToolTipManager.RemoveToolTip(this);
                    }
                    else
                        if (_RequiredField)
                        {
                            BToolTipManager.RemoveToolTip(this);
                            // The old tooltip is removed first so that switching ReadOnly on and
                            // off never leaves two "Required Field" tooltips.
                            BToolTipManager.AddToolTip(new BToolTip(this, string.Empty, "Required Field"));
                        }
                }

                if (ReadOnlyChanged != null)
                {
                    ReadOnlyChanged(this, new EventArgs());
                }
            }
        }

        // Summary:
        //     Gets the width between the star and associated control.
        public int RequiredGraphicWidth
        {
            get
            {
                return 6;
            }
        }

        private Control _AssociatedControl;
        // Summary:
        //     Gets or sets the control linked to the label.
        //
        // Returns:
        //     The control linked to the label, or null if none exists.
        [DefaultValue(null)]
        public Control AssociatedControl
        {
            get
            {
                return _AssociatedControl;
            }
            set
            {
                if (_AssociatedControl == value)
                {
                    return;
                }
                // The field is stored before the reflection below, so a back-link from the other
                // control finds this value already set and returns at the equality check above.
                _AssociatedControl = value;

                if (_AssociatedControl != null)
                {
                    Type controlType = _AssociatedControl.GetType();
                    PropertyInfo formatProp = controlType.GetProperty("AssociatedLabel");
                    if (formatProp != null)
                    {
                        // Just in case the linked control has this property
                        // We should set it to provide an easier way for the 
                        // linked control to know THIS label
                        if (formatProp.GetValue(_AssociatedControl, null) != this)
                        {
                            formatProp.SetValue(_AssociatedControl, this, null);
                        }
                    }

                    // If in DESIGN MODE don't link Lookup ReadOnly
                    // It does not exist yet
                    if (!ControlTools.DesignMode())
                    {
                        object controlToLook = AssociatedControl;
                        // Example Lookup.EditControl.ReadOnly
                        PropertyInfo editControl = AssociatedControl.GetType().GetProperty("EditControl");
                        if (editControl != null)
                        {
                            // Turbo exceptions
                            if (!(AssociatedControl is BToggleTextBox))
                            {
                                // Get the actual control (Lookup.EditControl)
                                controlToLook = editControl.GetValue(AssociatedControl, null);
                            }
                        }
                        // Find ReadOnly 
                        PropertyInfo linkToReadOnly = controlToLook.GetType().GetProperty("ReadOnly");
                        // The link is only made to a bool ReadOnly property, so a ReadOnly of
                        // another type is left unbound.
                        if (linkToReadOnly != null && linkToReadOnly.PropertyType == typeof(bool))
                        {
                            ControlTools.AddObjectLink(this, "ReadOnly", "ReadOnly", controlToLook);
                        }
                    }
                }
                else
                {
                    // Setting the associated control to null
                    if (!ControlTools.DesignMode())
                    {
                        // Remove readonly binding
                        foreach (Binding bind in this.DataBindings)
                        {
                            // Only the first ReadOnly binding is removed. Returning right after
                            // Remove stops the foreach from going on over the collection it just
                            // changed.
                            if (bind.BindingMemberInfo.BindingField.ToLower() == "readonly")
                            {
                                this.DataBindings.Remove(bind);
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Indicates whether the associated control is required.  Related to readonly and enabled.  
        /// The label will indicate a field is required by drawing a star beside the 
        /// text if the readonly and enabled properties allow.
        /// </summary>
        private bool _RequiredField = false;
        [Category("_RequiredField"), Description("Draw visual queues indicating this field is required."), DefaultValue(false)]
        public bool RequiredField
        {
            get
            {
                return _RequiredField;
            }
            set
            {
                if (_RequiredField == value)
                {
                    return;
                }
                _RequiredField = value;

                // The tooltip exists only while the field is required and editable. Any other
                // state removes it.
                if (Application.ExecutablePath.ToLower().IndexOf("devenv.exe") == -1)
                {
                    if (value && !ReadOnly)
                    {
                        BToolTipManager.RemoveToolTip(this);
                        BToolTipManager.AddToolTip(new BToolTip(this, string.Empty, "Required Field"));
                    }
                    else
                    {
                        BToolTipManager.RemoveToolTip(this);
                    }
                }

                if (AssociatedControl != null)
                {
                    Type controlType = _AssociatedControl.GetType();
                    PropertyInfo pInfo = controlType.GetProperty("RequiredField");
                    // The value is only written when it differs, so repeated sets do not trigger
                    // the linked control's own setter logic.
                    if (pInfo != null && _RequiredField != pInfo.GetValue(_AssociatedControl, null).ToType<bool>())
                    {
                        pInfo.SetValue(_AssociatedControl, _RequiredField, null);
                    }
                }

                // The star is created on the first switch to required and removed on the switch
                // back, so a non-required label has no extra child control.
                if (value == true && pictureStar == null)
                {
                    CreateStar();

                    // Paint the star
                    pictureStar.Visible = value;
                    MoveStar();
                }
                else if (value == false && pictureStar != null)
                {
                    RemoveStar();
                }

                PaintControl();

                // Refresh repaints at once instead of waiting for the next paint message, so the
                // colour and star change together.
                this.Refresh();
            }
        }

        public override System.Drawing.ContentAlignment TextAlign
        {
            get
            {
                return base.TextAlign;
            }
            set
            {
                base.TextAlign = value;
                // The star's X depends on the alignment. See MoveStar.
                MoveStar();
            }
        }

        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                string oldValue = base.Text;
                base.Text = value;

                if (value != oldValue)
                {
                    // The star sits just left of the text, so its position follows the measured
                    // text width.
                    MoveStar();
                }
            }
        }

        /// <summary>
        /// Provide setter to catch when the back color is transparent.
        /// </summary>
        /// <value>Label BackgroundColor</value>
        [DefaultValue(typeof(Color), "Transparent")]
        public override System.Drawing.Color BackColor
        {
            set
            {
                // Providing FlatStyle = System.Windows.Forms.FlatStyle.Standard creates transparent background.
                if (value == Color.Transparent)
                {
                    this.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
                }

                base.BackColor = value;
            }
            get
            {
                return base.BackColor;
            }
        }

        #region Constructor

        // Summary:
        //     Initializes a new instance of the BLabel class.
        public BLabel()
        {
            // Only the family changes to Tahoma. Size, style, unit and charset are kept from the
            // inherited font.
            Font = new Font("Tahoma", this.Font.Size, this.Font.Style, this.Font.Unit, this.Font.GdiCharSet, this.Font.GdiVerticalFont);

            InitializeComponent();
            // With UserPaint the control draws itself. AllPaintingInWmPaint ignores WM_ERASEBKGND,
            // which cuts flicker.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);

            PaintControl();

            DatabaseFormLinker.AddReportFavoritesContextMenuToControl(this, false);
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            // The star is a separate control, so it is invalidated after each label paint to be
            // redrawn beside the fresh text.
            if (m.Msg == WindowsAPI.Constants.WM_PAINT)
            {
                if (pictureStar != null && !pictureStar.IsDisposed)
                {
                    pictureStar.Invalidate();
                }
            }
        }

        #endregion

        #region Overrides

        // Summary:
        //     Handles create control
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            PaintControl();
        }

        protected override void Dispose(bool disposing)
        {
            if (ContextMenu != null)
            {
                ContextMenu.Dispose();
            }

            if (pictureStar != null && !pictureStar.IsDisposed)
            {
                try
                {
                    // The paint handler is detached before disposing, so no paint can reach a
                    // disposed star. The field is nulled so the null checks elsewhere skip it.
                    pictureStar.Paint -= new System.Windows.Forms.PaintEventHandler(this.pictureStar_Paint);
                    pictureStar.Dispose();
                    pictureStar = null;
                }
                catch { }
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // Summary:
        //     Raises the System.Windows.Forms.Control.EnabledChanged event.
        //
        // Parameters:
        //   e:
        //     An System.EventArgs that contains the event data.
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            PaintControl();

            // Make sure the star is visible
            if (pictureStar != null)
            {
                // Keeps the star above any sibling it may overlap after the recolour.
                pictureStar.BringToFront();
            }
        }


        // Summary:
        //     Raises the System.Windows.Forms.Control.Layout event.
        //
        // Parameters:
        //   levent:
        //     Provides data for the layout event.
        protected override void OnLayout(LayoutEventArgs levent)
        {
            // Font size is set before base layout, so layout measures with the final font.
            ControlTools.SetFontSize(this);
            base.OnLayout(levent);
        }


        /// <summary>
        /// The star is drawn only if it is visible, required, enabled and not read-only, and only
        /// if the linked control is not itself read-only. A BToggleTextBox counts as read-only
        /// while its ReadOnlyText is visible.
        /// </summary>
        private void pictureStar_Paint(System.Object sender, System.Windows.Forms.PaintEventArgs e)
        {
            bool paint = false;

            if (pictureStar.Visible && RequiredField && Enabled && !ReadOnly)
            {
                paint = true;

                if (AssociatedControl != null)
                {
                    if (AssociatedControl is BToggleTextBox)
                    {
                        if (((BToggleTextBox)AssociatedControl).ReadOnlyText.Visible)
                        {
                            paint = false;
                        }
                    }

                    if (AssociatedControl is IReadOnly)
                    {
                        if (((IReadOnly)AssociatedControl).ReadOnly)
                        {
                            paint = false;
                        }
                    }
                }
            }

            if (paint && !pictureStar.IsDisposed && !this.IsDisposed)
            {
                DrawStar(e.Graphics, new Point(0, 0));
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            // Switching back to System only when not transparent keeps the Standard style that the
            // BackColor setter needs for transparency.
            if (this.Visible)
            {
                if (this.BackColor != Color.Transparent)
                {
                    this.FlatStyle = System.Windows.Forms.FlatStyle.System;
                }
            }
            PaintControl();
            base.OnVisibleChanged(e);

            if (pictureStar != null)
            {
                // Do not allow any states to show the star if it should not be visible
                if (Visible && !pictureStar.Visible && RequiredField)
                {
                    pictureStar.Visible = true;
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// This detaches the star and drops its helper. CreateStar builds a new one if the field
        /// becomes required again.
        /// </summary>
        private void RemoveStar()
        {
            if (pictureStar == null)
            {
                return;
            }

            if (pictureStar.Parent != null)
            {
                pictureStar.Parent.Controls.Remove(pictureStar);
            }
            _subControlHelper = null;

            pictureStar.Paint -= new System.Windows.Forms.PaintEventHandler(this.pictureStar_Paint);
            pictureStar = null;
        }

        private void CreateStar()
        {
            // Create and add star if needed
            if (pictureStar == null)
            {
                pictureStar = new System.Windows.Forms.PictureBox();
                ((System.ComponentModel.ISupportInitialize)(this.pictureStar)).BeginInit();
                this.pictureStar.BackColor = System.Drawing.Color.Transparent;
                this.pictureStar.InitialImage = null;
                this.pictureStar.Location = new System.Drawing.Point(0, 0);
                this.pictureStar.Margin = new System.Windows.Forms.Padding(0);
                this.pictureStar.Name = "requiredFieldStar";
                // Initial size only. MoveStar resets it to the label height and
                // RequiredGraphicWidth + 1 (7).
                this.pictureStar.Size = new System.Drawing.Size(7, 14);
                this.pictureStar.TabStop = false;
                ((System.ComponentModel.ISupportInitialize)(this.pictureStar)).EndInit();

                // Create the rquired star helper that handles parenting and moving
                _subControlHelper = new SubControlHelper(this, pictureStar, new SubControlHelper.MoveControlDelegate(MoveStar));

                // It starts hidden. The RequiredField setter makes it visible and positions it.
                pictureStar.Visible = false;
                pictureStar.BringToFront();
                // Enable graphics
                pictureStar.Paint -= new System.Windows.Forms.PaintEventHandler(this.pictureStar_Paint);
                pictureStar.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureStar_Paint);
            }
        }

        /// <summary>
        /// Positions the star just left of the text. The star's parent may differ from the label's
        /// parent, so the position is worked out in screen coordinates and then converted into the
        /// star's parent.
        /// </summary>
        private void MoveStar()
        {
            if (pictureStar == null)
            {
                return;
            }

            if (RequiredField && this.Parent != null)
            {

                Graphics g = CreateGraphics();

                // NoPadding gives the bare text width, which the right and centre cases use to
                // find where the text starts.
                Size textSize = TextRenderer.MeasureText(
                                g,
                                Text,
                                Font,
                                new Size(DisplayRectangle.Width, DisplayRectangle.Height),
                                TextFormatFlags.NoPadding);

                g.Dispose();

                pictureStar.Height = this.Height;
                pictureStar.Width = this.RequiredGraphicWidth + 1;
                int locationX = 0;

                // Ensure the star is on screen
                Point ptControlScreenLocation = this.Parent.PointToScreen(this.Location);

                switch (this.TextAlign)
                {
                    // Example: label at screen X 100 gives Max(0, 100 - 6 - 3) = 91. The 7 px star
                    // spans 91 to 97, just left of the label.
                    case System.Drawing.ContentAlignment.TopLeft:
                    case System.Drawing.ContentAlignment.MiddleLeft:
                    case System.Drawing.ContentAlignment.BottomLeft:
                        // Math.Max keeps the star from moving past the left screen edge.
                        locationX = Math.Max(0, ptControlScreenLocation.X - this.RequiredGraphicWidth - 3);
                        break;
                    // Example: Width 100 and text 40 give 100 + 60 - 9 = 151, just left of the
                    // right-aligned text.
                    case System.Drawing.ContentAlignment.TopRight:
                    case System.Drawing.ContentAlignment.MiddleRight:
                    case System.Drawing.ContentAlignment.BottomRight:
                        locationX = Math.Max(0, ptControlScreenLocation.X + (this.Width - textSize.Width) - RequiredGraphicWidth - 3);
                        break;
                    // Example: Width 100 and text 40 give midWidth 30, so X is 100 + 30 - 9 = 121.
                    case System.Drawing.ContentAlignment.TopCenter:
                    case System.Drawing.ContentAlignment.MiddleCenter:
                    case System.Drawing.ContentAlignment.BottomCenter:
                        int midWidth = (this.Width - textSize.Width) / 2;
                        locationX = Math.Max(0, ptControlScreenLocation.X + midWidth - this.RequiredGraphicWidth - 3);
                        break;
                }

                // Ensure pictureStar has not been disposed
                if (pictureStar == null)
                {
                    return;
                }

                // Ensure the pictureStar has a parent so pictureStar.Parent.PointToClient works
                if (pictureStar.Parent == null)
                {
                    // Call this on redundancy, eariler when SnubSubControl(pictureStar) was
                    // called there was no parent/grandParent to subscribe to, now there is
                    _subControlHelper.UpdateChildControlParent();
                }

                // Because we are using a PictureBox we need to make sure it's parent is not null before moving
                // It will be null "visually" until the BlabelDesigner remember to call MoveStar when OnMouseMove is called.
                // Not all controls that use BLabel will use the BLabelDesigner.
                if (pictureStar.Parent != null)
                {
                    // The screen point is converted into the star's own parent, since that may not
                    // be the label's parent.
                    Point pictureStarLocationInScreen = new Point(locationX, ptControlScreenLocation.Y);
                    Point controlToStarLocation = pictureStar.Parent.PointToClient(pictureStarLocationInScreen);

                    // Last chance to cancle out
                    if (pictureStar == null)
                    {
                        return;
                    }

                    pictureStar.Location = controlToStarLocation;
                    pictureStar.BringToFront();
                }
            }
        }

        /// <summary>
        /// With width 6 and a top-left of (0,0): a vertical line at x 3 from y 1 to 7, and an X
        /// from (0,2) to (6,6) and from (0,6) to (6,2). The offset o trims the diagonals so they
        /// stay inside the vertical line.
        /// </summary>
        private void DrawStar(Graphics g, Point ptTopLeft)
        {
            using (Pen p = new Pen(Color.SandyBrown, 1.3F))
            {
                int l = ptTopLeft.X;
                int r = l + this.RequiredGraphicWidth;
                int w = r - l;

                int t = ptTopLeft.Y + 1;
                int b = t + this.RequiredGraphicWidth;
                int h = b - t;

                int o = 1; // truncate nearest point by several pixels

                // Antialias lines for smoothness
                g.SmoothingMode = SmoothingMode.AntiAlias;

                // Drop a line in the middle since it looks nice
                g.DrawLine(p, new Point(l + w / 2, t), new Point(l + w / 2, b));

                // Draw the 'X'
                g.DrawLine(p, new Point(l, t + o), new Point(r, b - o));
                g.DrawLine(p, new Point(l, b - o), new Point(r, t + o));
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Disabled always uses GrayText. Otherwise it uses the themed colour unless
        /// OverrideCustomColorWithDefault selects DefaultColorWhenEnabled.
        /// </summary>
        public void PaintControl()
        {

            if (!Enabled)
            {
                this.ForeColor = SystemColors.GrayText;
            }
            else
            {
                if (RequiredField)
                {
                    if (!OverrideCustomColorWithDefault)
                    {
                        ForeColor = BControlColors.LabelForeColor;
                    }
                    else
                    {
                        this.ForeColor = DefaultColorWhenEnabled;
                    }
                }
                else
                {
                    if (!OverrideCustomColorWithDefault)
                    {
                        ForeColor = BControlColors.LabelForeColor;
                    }
                    else
                    {
                        this.ForeColor = DefaultColorWhenEnabled;
                    }
                }
            }

            if (pictureStar != null && !pictureStar.IsDisposed)
            {
                pictureStar.Invalidate();
            }

            if (!OverrideCustomBackColorWithDefault)
            {
                // This goes through the BackColor override, so an inherited Transparent also
                // forces FlatStyle.Standard.
                BackColor = LanbeLia.UserInterface.ControlManager.FindParentControlColor(this);
            }
        }

        #endregion

        #region IThemedControl Members

        void IThemedControl.RefreshColors()
        {
            PaintControl();
        }

        #endregion
        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            this.ResumeLayout(false);
        }


        #endregion
        #region IBLabel Members

        bool IBLabel.Visible
        {
            get { return this.Visible; }
            set { this.Visible = value; }
        }

        #endregion
    }

    #region BLabelDesigner

    // Summary:
    //     Provides a custom designer for the label control that provides required field alignment
    //     support.
    public class BLabelDesigner : ControlDesigner
    {
        /// <summary>
        /// Adds snap lines so aligned controls line up past the star.
        /// </summary>
        public override IList SnapLines
        {
            get
            {
                ArrayList snapLines = base.SnapLines as ArrayList;

                if (Control is Label)
                {
                    bool @field = false;

                    string _RequiredFieldName = "RequiredField";
                    Type controlType = Control.GetType();
                    PropertyInfo pInfo = controlType.GetProperty(_RequiredFieldName);
                    if (pInfo != null)
                    {
                        @field = (bool)pInfo.GetValue(Control, null);
                    }

                    if (@field)
                    {
                        string _RequiredGraphicWidth = "RequiredGraphicWidth";
                        pInfo = controlType.GetProperty(_RequiredGraphicWidth);
                        if (pInfo != null)
                        {
                            int width = (int)pInfo.GetValue(Control, null);
                            // The left snap line is at RequiredGraphicWidth + 3 = 9 px, the star
                            // width plus its gap.
                            snapLines.Add(new SnapLine(SnapLineType.Left, width + 3));
                        }
                    }
                    // The baseline is pinned one pixel above the bottom edge of the label.
                    snapLines.Add(new SnapLine(SnapLineType.Baseline, Control.Height - 1));
                }

                //Style controls need their horizontal snap line moved up 6px
                for (int i = 0; i < snapLines.Count; i++)
                {
                    // Only horizontal lines at offset 0 move, to -6. Other offsets are left alone.
                    if (snapLines[i] is SnapLine &&
                        (snapLines[i] as SnapLine).SnapLineType == SnapLineType.Horizontal &&
                        (snapLines[i] as SnapLine).Offset == 0)
                    {
                        (snapLines[i] as SnapLine).AdjustOffset(-6);
                    }

                }

                return snapLines;
            }
        }
    }

    #endregion
}
