/*
 * Hosts a caller-supplied control under a title header as a topmost popup at the bottom-right of
 * the primary screen. The popup appears without taking focus, fades in and, when auto-hide is on,
 * fades out and closes. Four WinForms timers share the form's Opacity: the fade-in timer raises
 * it, and the hide timer waits and then starts the fade-out timer. The fade-out timer lowers the
 * opacity and closes the form at zero. The mouse timer polls the cursor: hovering pins the form at
 * full visibility, and leaving it starts a short hide delay. The constructor only builds and sizes
 * the form; ShowWindow displays it.
 */
using LanbeLia;
using LanbeLia.Dialog.Base;
using LanbeLia.UserInterface;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Security.Permissions;
using System.Windows.Forms;

namespace LanbeLia.Toast
{
    [ToolboxItem(false)]
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [ExcludeFormFromStack]
    public partial class ToastFormBase : BRALANORForm
    {
        private const int SW_SHOWNA = 8;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override Size DefaultSize
        {
            get { return Size.Empty; }
        }

        protected internal virtual bool IsFullTrust
        {
            get { return false; }
        }

        internal Control DisplayControl
        {
            get
            {
                var controlCollection = this.Controls;
                if (controlCollection == null || controlCollection.Count <= 0) { return null; }
                // The title label sits inside the header, so this yields the control added by the
                // constructor, or null when the form has no controls.
                return controlCollection.Cast<Control>().FirstOrDefault(c => c.Equals(lblTitle) == false && c.Equals(bPanelHeader) == false);
            }
        }

        /// <summary>
        /// WinForms timers tick on the UI thread, so their handlers change Opacity directly.
        /// </summary>
        private Timer _hideFormTimer = new Timer();
        private Timer _fadeInTimer = new Timer();
        private Timer _fadeOutTimer = new Timer();
        private Timer _mouseTimer = new Timer();
        /// <summary>
        /// Set while the cursor is over the form, so that leaving is acted on once per visit.
        /// </summary>
        private bool _mouseWasInForm;
        private bool _useAutoHide;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ToastFormBase(Control displayControl, string optionalTitle, bool useAutoHide)
        {
            _useAutoHide = useAutoHide;
            if (displayControl == null) { throw new ArgumentNullException("displayControl"); }
            InitializeComponent();
            this.FormBorderStyle = FormBorderStyle.None;
            this.AutoScaleBaseSize = new Size(5, 13);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Name = "BralanorToastWindow";
            this.Text = "BralanorToastWindow";
            this.AllowTransparency = true;
            // Example: a 435x131 display control under a 30-pixel header gives a 435x161 form.
            // MinimumSize then keeps it from shrinking below that.
            this.Height = bPanelHeader.Height + displayControl.Height;
            this.Width = displayControl.Width;
            this.MinimumSize = new Size(this.Width, this.Height);
            displayControl.Dock = DockStyle.Bottom;
            this.Controls.Add(displayControl);
            var toastControl = displayControl as IToastControl;
            if (toastControl != null) { toastControl.ParentToastForm = this; }
            if (!StringExtensions.IsNullOrEmpty(optionalTitle)) { lblTitle.Text = optionalTitle; }
            // Without auto-hide, neither the mouse timer nor the hide timer ever starts. The toast
            // then stays until its close box is clicked or it is closed in code.
            if (_useAutoHide)
            {
                _mouseTimer.Interval = 100;
                _mouseTimer.Tick += mouseTimer_Tick;
                _mouseTimer.Start();
            }
            pbClose.Click += pbClose_Click;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ShowWindow()
        {
            if (this.DisplayControl == null) { return; }
            // Example: a 1920x1040 working area and a 435x161 form give a top-left of (1485, 879).
            // The fade-in starts from 10% opacity.
            Rectangle bounds = new Rectangle(Screen.PrimaryScreen.WorkingArea.Width - this.Width, Screen.PrimaryScreen.WorkingArea.Height - this.Height, this.Width, this.Height);
            this.ShowWindow(bounds, 0.1f);
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private void ShowWindow(Rectangle bounds)
        {
            this.ShowWindow(bounds, 0.1f);
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        private void ShowWindow(Rectangle bounds, float opacity)
        {
            // Only a hidden form is shown and given timers; calling this while visible just moves
            // and resizes it.
            if (!this.IsHandleCreated) { this.Opacity = 0; }
            var displayControl = this.DisplayControl;
            if (displayControl != null) { displayControl.Visible = true; }
            // The value is clamped to 0..0.99, and 0.99 is the level the fades treat as fully
            // shown.
            opacity = Math.Min(opacity, 0.99f);
            opacity = Math.Max(opacity, 0f);
            this.Opacity = opacity;

            //Set the location
            this.SetBoundsCore(bounds.Left, bounds.Top, bounds.Width, bounds.Height, BoundsSpecified.All);

            //Show the window but do not activate
            if (!this.Visible) { ShowNoActivate(bounds.Location, true); }
        }

        private void ShowNoActivate(Point location, Boolean topMost)
        {
            // Each 100 ms tick adds 0.05, so from 0.1 the form nears 0.99 in about 18 ticks,
            // roughly 1.8 seconds. With auto-hide on, fading out is scheduled 20 seconds after
            // showing.
            _fadeInTimer.Interval = 100;
            _fadeInTimer.Tick += fadeInTimer_Tick;
            _fadeInTimer.Start();
            if (_useAutoHide) { this.StartFormHideTimer(20000); }
            // SetWindowPos moves the window into the topmost band without activating or resizing
            // it. SW_SHOWNA then shows it while leaving the active window unchanged.
            var handle = topMost ? NativeWindowMethods.HWND_TOPMOST : IntPtr.Zero;
            NativeWindowMethods.SetWindowPos(this.Handle, handle, location.X, location.Y, 0, 0, NativeWindowMethods.SWP_NOACTIVATE | NativeWindowMethods.SWP_NOSIZE);
            NativeWindowMethods.ShowWindow(this.Handle, SW_SHOWNA);
        }

        private void StartFormHideTimer(int interval)
        {
            _hideFormTimer.Interval = interval;
            // Removing before adding keeps a single handler attached, however often this runs, for
            // example on every mouse exit.
            _hideFormTimer.Tick -= hideFormTimer_Tick;
            _hideFormTimer.Tick += hideFormTimer_Tick;
            _hideFormTimer.Start();
        }

        private void StopFade()
        {
            // Both fades halt but the hide timer keeps running. If the hide timer fires while the
            // cursor is still over the form, the next mouse tick cancels that fade-out again.
            this.Opacity = 0.99f;
            StopFadeTimers(false);
        }

        private void StopFadeTimers(Boolean stopHideTimer)
        {
            _fadeInTimer.Tick -= fadeInTimer_Tick;
            _fadeInTimer.Stop();
            _fadeOutTimer.Tick -= fadeOutTimer_Tick;
            _fadeOutTimer.Stop();
            if (stopHideTimer)
            {
                _hideFormTimer.Tick -= hideFormTimer_Tick;
                _hideFormTimer.Stop();
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // All timers are stopped and unhooked so no tick reaches a closing form.
            StopFadeTimers(true);
            _mouseTimer.Tick -= mouseTimer_Tick;
            _mouseTimer.Stop();
            base.OnClosing(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) { components.Dispose(); }
                var displayControl = this.DisplayControl;
                // Removing the caller's control first keeps it from being disposed along with the
                // form's child controls.
                if (displayControl != null) { this.Controls.Remove(displayControl); }
            }
            base.Dispose(disposing);
        }

        private void mouseTimer_Tick(Object sender, EventArgs e)
        {
            if (this.ClientRectangle.Contains(this.PointToClient(MousePosition)))
            {
                _mouseWasInForm = true;
                this.StopFade();
            }
            else
            {
                if (_mouseWasInForm)
                {
                    _mouseWasInForm = false;
                    // After the cursor leaves, a half-second delay replaces whatever remained of
                    // the 20-second wait.
                    this.StartFormHideTimer(500);
                }
            }
        }

        private void pbClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void hideFormTimer_Tick(object sender, EventArgs e)
        {
            _hideFormTimer.Tick -= hideFormTimer_Tick;
            _hideFormTimer.Stop();
            _fadeOutTimer.Interval = 100;
            _fadeOutTimer.Tick += fadeOutTimer_Tick;
            _fadeOutTimer.Start();
        }

        private void fadeOutTimer_Tick(object sender, EventArgs e)
        {
            Double opacity = this.Opacity;
            // Each 100 ms tick removes 0.05, so from 0.99 the form fades and closes after about 20
            // ticks, two seconds.
            opacity -= 0.05f;
            opacity = Math.Min(opacity, 0.99f);
            opacity = Math.Max(opacity, 0);
            this.Opacity = opacity;
            if (this.Opacity == 0)
            {
                this.Close();
            }
        }

        private void fadeInTimer_Tick(object sender, EventArgs e)
        {
            Double opacity = this.Opacity;
            opacity += 0.05f;
            opacity = Math.Min(opacity, 0.99f);
            opacity = Math.Max(opacity, 0);
            this.Opacity = opacity;
            if (this.Opacity == 0.99f)
            {
                this.StopFade();
            }
        }
    }
}
