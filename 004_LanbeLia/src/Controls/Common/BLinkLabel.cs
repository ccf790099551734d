/*
 * A link label that takes its colors from the theme and shows keyboard focus. Every state change
 * (creation, visibility, focus, enabled) goes through PaintControl. Unless the override flags are
 * set, PaintControl copies BackColor from the parent and LinkColor from BControlColors. While
 * focused the link is always underlined. Enter and Space act as a click, and a click is dropped
 * when the focused editing control fails validation. With TabStop off, any focus it receives is
 * passed to the next control in tab order that has TabStop on.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using LanbeLia.Controls.Internal;
using LanbeLia.UserInterface;
using MelveTor.Tools;
using LanbeLia.Interfaces;
using MelveTor.Interfaces.ControlInterfaces;

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// Provides a foundation for LinkLabels that visibly change color when they receive focus.
    /// </summary>
    [Designer(typeof(BLabelDesigner))]
    public class BLinkLabel : LinkLabel, IBReadOnlyField, IThemedControl
    {
        /// <summary>
        /// When true, PaintControl leaves BackColor alone instead of copying the parent control's
        /// color, in both the enabled and disabled paths.
        /// </summary>
        private bool _OverrideCustomBackColorWithDefault;
        /// <summary>
        /// When true, PaintControl keeps the caller's LinkColor while enabled; a disabled control
        /// still gets the disabled color regardless of this flag.
        /// </summary>
        private bool _OverrideLinkColor;

        /// <summary>
        /// Holds the only state behind Underline, so it is created first in the constructor.
        /// </summary>
        private ControlUnderlineHelper underlineHelper;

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

        // Summary:
        //     Indicates whether the link color should be overridden from the look and feel
        //     manager color
        [DefaultValue(false)]
        public bool OverrideLinkColor
        {
            get
            {
                return _OverrideLinkColor;
            }
            set
            {
                if (_OverrideLinkColor == value)
                {
                    return;
                }
                _OverrideLinkColor = value;
            }
        }

        /// <summary>
        /// Hides the base TabStop with its own field; OnGotFocus reads this value to decide whether
        /// to hand focus on.
        /// </summary>
        private bool _TabStop = true;
        [Category("Behavior")]
        public new bool TabStop
        {
            get { return _TabStop; }
            set
            {
                if (_TabStop == value)
                {
                    return;
                }
                _TabStop = value;
                // Mirrored to the base so the form's own tab order also skips the control.
                base.TabStop = value;
            }
        }

        [Category("Behavior"), Description("Draw an underline the length of the control.  Works best when auto-size is false."), DefaultValue(false)]
        public bool Underline
        {
            get
            {
                return underlineHelper.Underline;
            }
            set
            {
                underlineHelper.Underline = value;
            }
        }

        #region Constructor

        // Summary:
        //     Initializes a new instance of the BLinkLabel class.
        public BLinkLabel()
        {
            underlineHelper = new ControlUnderlineHelper(this);

            // Keeps the current size, style, unit and charset, changing only the family to Tahoma.
            Font = new Font("Tahoma", this.Font.Size, this.Font.Style, this.Font.Unit, this.Font.GdiCharSet, this.Font.GdiVerticalFont);

            InitializeComponent();
            ActiveLinkColor = BControlColors.LinkLabelActiveLinkColor;
            LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;

            // The helper's subscriptions are removed in Dispose.
            bControlShared = new BControlShared(this);

            PaintControl();
        }

        #endregion

        #region Overrides

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Reapplied once the handle exists, with the same values the constructor set.
            ActiveLinkColor = BControlColors.LinkLabelActiveLinkColor;
            LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            PaintControl();
        }

        protected override void Dispose(bool disposing)
        {
            // Guarded by IsDisposed so a repeated Dispose call does not remove the subscriptions a
            // second time.
            if (!IsDisposed && bControlShared != null)
            {
                bControlShared.RemoveSubscriptions();
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            PaintControl();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Always underlined while focused so keyboard focus is visible; OnLostFocus restores
            // HoverUnderline.
            LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            PaintControl();

            // GetNextControl walks forward in tab order from this control, skipping each control
            // whose TabStop is false. The first match gets focus; if the walk reaches null, focus
            // stays here.
            if (!TabStop)
            {
                // Get the control in front of this control
                // Get each control until the control has TabStop = true
                Control cntrlFollowing = this.TopLevelControl.GetNextControl(this, true);
                while (cntrlFollowing != null && !cntrlFollowing.TabStop)
                {
                    cntrlFollowing = this.TopLevelControl.GetNextControl(cntrlFollowing, true);
                }
                if (cntrlFollowing != null)
                {
                    cntrlFollowing.Focus();
                }
            }
        }

        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            // If the focused control fails validation the method returns early, so LinkClicked is
            // not raised for this click.
            Control f = LanbeLia.UserInterface.ControlManager.GetFocusedControl();

            if (!ControlTools.CheckEditingControlPassesValidation(f))
            {
                return;
            }

            base.OnLinkClicked(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            PaintControl();
        }

        protected override void OnKeyDown(KeyEventArgs kevent)
        {
            // These two keys never reach base.OnKeyDown, so KeyDown subscribers do not see them.
            // Click is always raised. LinkClicked is raised only when there is exactly one link,
            // since with several links there is no single target. Enter then also moves focus
            // onward.
            if (kevent.KeyCode == Keys.Enter || kevent.KeyCode == Keys.Space)
            {
                // Throw link clicked event no matter what.
                OnClick(new EventArgs());
                if (Links.Count == 1)
                {
                    // Goes through the override above, so the validation check still applies to
                    // keyboard activation.
                    OnLinkClicked(new LinkLabelLinkClickedEventArgs(Links[0]));
                }
                if (kevent.KeyCode == Keys.Enter)
                {
                    LanbeLia.UserInterface.ControlTools.AdvanceFocus(this);
                }
            }
            else
            {
                base.OnKeyDown(kevent);
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Records the new state as text, e.g. "EnabledChanged NEW VALUE = False".
            ControlTools.RecordAction(this, "EnabledChanged NEW VALUE = " + Enabled.ToString());
            PaintControl();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            ControlTools.SetFontSize(this);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Virtual so derived labels can change the coloring; all state changes in this class land
        /// here. When disabled it sets the back color (unless overridden) and the disabled link
        /// color, ignoring OverrideLinkColor, then returns. The focused and unfocused branches
        /// apply the same colors.
        /// </summary>
        protected virtual void PaintControl()
        {
            if (!Enabled)
            {
                if (!OverrideCustomBackColorWithDefault)
                {
                    BackColor = LanbeLia.UserInterface.ControlManager.FindParentControlColor(this);
                }
                LinkColor = BControlColors.DisabledForeColor;
                return;
            }

            if (Focused)
            {
                if (!OverrideCustomBackColorWithDefault)
                {
                    BackColor = LanbeLia.UserInterface.ControlManager.FindParentControlColor(this);
                }
                if (!OverrideLinkColor)
                {
                    LinkColor = BControlColors.LinkLabelForeColor;
                }
            }
            else
            {
                if (!OverrideCustomBackColorWithDefault)
                {
                    BackColor = LanbeLia.UserInterface.ControlManager.FindParentControlColor(this);
                }
                if (!OverrideLinkColor)
                {
                    LinkColor = BControlColors.LinkLabelForeColor;
                }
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
            components = new System.ComponentModel.Container();
            this.SuspendLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region IBReadOnlyField Members

        /// <summary>
        /// Created in the constructor; Dispose removes its subscriptions.
        /// </summary>
        BControlShared bControlShared;

        /// <summary>
        /// Explicit interface member that forwards straight to Control.Visible.
        /// </summary>
        bool IBReadOnlyField.Visible
        {
            get { return this.Visible; }
            set { this.Visible = value; }
        }

        #endregion
    }
}
