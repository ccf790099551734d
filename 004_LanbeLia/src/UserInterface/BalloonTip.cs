/*
 * Shows one shared balloon window through a COM tooltip object looked up by ProgID, registering
 * the COM DLL if the object cannot be created. Format records an anchor (a control, a tool strip
 * item or a screen rectangle) and copies title, text, icon and colours into a BToolTip. Show then
 * sets display properties on the COM object and sends the HTML through FormatText. It turns the
 * anchor and alignment into a screen point and calls ShowAt. The static Show overloads run Format
 * and then Show on the single instance from GetBallonTip. BalloonShowDuration and WrapLength apply
 * to one display and are reset afterwards.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using MelveTor.Tools;
using LanbeLia.Controls;
using LanbeLia.Dialog.Base;

namespace LanbeLia.UserInterface
{
    public class BalloonTip : System.IDisposable
    {
        /// <summary>
        /// COM tooltip instance; it stays null when creation and registration both fail, and
        /// FormatText, Show, Hide and IsShowing check for null before using it.
        /// </summary>
        private object objToolTip;
        private System.Type objClassType;
        /// <summary>
        /// Anchor of the balloon; Format sets one of the control, the tool strip item and the
        /// rectangle and clears the other two.
        /// </summary>
        private Control _parentControl;
        private ToolStripItem _parentToolStripButton;
        private System.Drawing.Rectangle _parentRect = System.Drawing.Rectangle.Empty;
        /// <summary>
        /// Returns the anchor's bounds in screen coordinates: the stored rectangle as given, a tool
        /// strip item's Bounds mapped through its Owner, or a control's client area mapped to the
        /// screen. Empty means no anchor, so a stored rectangle equal to Rectangle.Empty counts as
        /// missing.
        /// </summary>
        private System.Drawing.Rectangle GetParentRect()
        {
            if (_parentRect != System.Drawing.Rectangle.Empty)
            {
                return _parentRect;
            }
            else if (_parentToolStripButton != null)
            {
                System.Drawing.Rectangle rect = _parentToolStripButton.Bounds;
                // Item Bounds are relative to the owning strip, so the conversion goes through
                // Owner.
                rect = _parentToolStripButton.Owner.RectangleToScreen(rect);
                return rect;
            }
            else if (_parentControl != null)
            {
                return _parentControl.RectangleToScreen(_parentControl.ClientRectangle);
            }

            return System.Drawing.Rectangle.Empty;
        }
        /// <summary>
        /// Default display time in milliseconds; Show resets BalloonShowDuration to it after each
        /// display.
        /// </summary>
        private const int _DefaultDuration = 5000;
        public int DefaultDuration
        {
            get { return _DefaultDuration; }
        }

        /// <summary>
        /// Holds title, text, icon and colours between Format and Show; its HTMLText is what
        /// FormatText sends to the COM object. It has no control attached.
        /// </summary>
        private BToolTip _toolTip = new BToolTip(null, string.Empty, string.Empty);
        public BToolTip ToolTip
        {
            get { return _toolTip; }
        }
        private BalloonAlignment _align = BalloonAlignment.TopRight;
        private bool _absPosn = false;            
        private bool _centerStem = false;
        private int _showDuration = _DefaultDuration;

        /// <summary>
        /// Returns the one instance built by the static initializer below; every static Show
        /// overload uses it.
        /// </summary>
        public static BalloonTip GetBallonTip()
        {
            return _BalloonTip;
        }
        private static BalloonTip _BalloonTip = new BalloonTip();
        /// <summary>
        /// Private, so the static field holds the only instance. Resolves the ProgID and creates
        /// the COM object, and if that fails, tries to register the DLL and create the object
        /// again.
        /// </summary>
        private BalloonTip()
        {
            _parentRect = System.Drawing.Rectangle.Empty;
            _parentControl = null;
            _parentToolStripButton = null;
            _balloonTipType = BalloonTipType.MessageBalloon;

            // Try to create a tooltip instance then test for failure
            objClassType = COMTools.GetTypeFromProgID("VXPLib.VXPTooltip");
            bool registerFailed = false;

            try
            {
                if (objClassType != null)
                {
                    objToolTip = System.Activator.CreateInstance(objClassType);
                }
                else
                {
                    registerFailed = true;
                }
            }
            catch
            {
                registerFailed = true;
            }

            // With ApplicationType None the failure flag is cleared, so no registration is tried
            // and objToolTip may stay null.
            if (Settings.ApplicationGlobal.ApplicationConstants.ApplicationType == MelveTor.ApplicationType.None)
            {
                registerFailed = false;
            }

            if (registerFailed)
            {
                // Ok first lets try to register it
                try
                {
                    // The DLL in the current working directory is tried first; otherwise the one
                    // under the Program Files common files folder is used.
                    string dllPath = Path.Combine(Environment.CurrentDirectory, "VXPLib.dll");

                    // Check the local dir first.
                    if (File.Exists(dllPath))
                    {
                        MelveTor.Tools.DllRegServer regServer = new MelveTor.Tools.DllRegServer(dllPath);
                        if (regServer.Register())
                        {
                            // After a successful registration the ProgID is resolved and the
                            // object created again; an exception here goes to the catch below.
                            objClassType = System.Type.GetTypeFromProgID("VXPLib.VXPTooltip");
                            objToolTip = System.Activator.CreateInstance(objClassType);
                        }
                        else
                        {
                            // Error dialogs are skipped for Desktop and None application types;
                            // the balloon just stays unavailable.
                            if (Settings.ApplicationGlobal.ApplicationConstants.ApplicationType != MelveTor.ApplicationType.Desktop &&
                                Settings.ApplicationGlobal.ApplicationConstants.ApplicationType != MelveTor.ApplicationType.None)
                            {
                                BMessageBox.Show("Failed creating balloon tips.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                    else
                    {
                        string programFiles = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
                        dllPath = Path.Combine(programFiles, @"Common Files\Northwind Tools\VXPLib.dll");

                        MelveTor.Tools.DllRegServer regServer = new MelveTor.Tools.DllRegServer(dllPath);
                        if (regServer.Register())
                        {
                            objClassType = System.Type.GetTypeFromProgID("VXPLib.VXPTooltip");
                            objToolTip = System.Activator.CreateInstance(objClassType);
                        }
                        else
                        {
                            if (Settings.ApplicationGlobal.ApplicationConstants.ApplicationType != MelveTor.ApplicationType.Desktop &&
                                Settings.ApplicationGlobal.ApplicationConstants.ApplicationType != MelveTor.ApplicationType.None)
                            {
                                BMessageBox.Show("Failed creating balloon tips.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                }
                catch (Exception E)
                {
                    // Any exception from registration or creation is reported with details, under
                    // the same application-type rule.
                    if (Settings.ApplicationGlobal.ApplicationConstants.ApplicationType != MelveTor.ApplicationType.Desktop &&
                        Settings.ApplicationGlobal.ApplicationConstants.ApplicationType != MelveTor.ApplicationType.None)
                    {
                        BMessageBoxWithDetails.ShowError("Failed creating balloon tips.", E);
                    }
                }
            }
        }

        ~BalloonTip()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose(false);
        }

        // Implement IDisposable.
        // Do not make this method virtual.
        // A derived class should not be able to override this method.
        public void Dispose()
        {
            Dispose(true);
            // Take yourself off the Finalization queue
            // to prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        private bool disposed = false;
        /// <summary>
        /// Only records that disposal ran, so repeated calls change nothing; the COM object is not
        /// touched here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!this.disposed)
            {
                // Note disposing has been done.
                disposed = true;
            }
        }

        /// <summary>
        /// Returns the point on the anchor rectangle named by the alignment; the halves use integer
        /// division. Example: a rectangle at (100, 50) sized 200 x 40 gives (200, 50) for TopMiddle
        /// and (300, 90) for BottomRight. An alignment with no case gives (0, 0).
        /// </summary>
        private System.Drawing.Point SetBalloonPosition(System.Drawing.Rectangle rect)
        {
            int x = 0;
            int y = 0;

            switch (_align)
            {
                case (BalloonAlignment.TopLeft):
                    x = rect.Left;
                    y = rect.Top;
                    break;
                case (BalloonAlignment.TopMiddle):
                    x = rect.Left + rect.Width / 2;
                    y = rect.Top;
                    break;
                case (BalloonAlignment.TopRight):
                    x = rect.Left + rect.Width;
                    y = rect.Top;
                    break;

                case (BalloonAlignment.LeftMiddle):
                    x = rect.Left;
                    y = rect.Top + rect.Height / 2;
                    break;
                case (BalloonAlignment.RightMiddle):
                    x = rect.Left + rect.Width;
                    y = rect.Top + rect.Height / 2;
                    break;

                case (BalloonAlignment.BottomLeft):
                    x = rect.Left;
                    y = rect.Top + rect.Height;
                    break;
                case (BalloonAlignment.BottomMiddle):
                    x = rect.Left + rect.Width / 2;
                    y = rect.Top + rect.Height;
                    break;
                case (BalloonAlignment.BottomRight):
                    x = rect.Left + rect.Width;
                    y = rect.Top + rect.Height;
                    break;

                default: break;

            }

            return new System.Drawing.Point(x, y);

        }


        /// <summary>
        /// Packs the low 16 bits of loWord with hiWord shifted up 16 bits. Example: loWord 0x12345
        /// and hiWord 2 give 0x20000 | 0x2345 = 0x22345; bits of hiWord above bit 15 are shifted
        /// out.
        /// </summary>
        private int MAKELONG(int loWord, int hiWord)
        {
            return ((loWord & 0xffff) | (hiWord << 16));

        }

        /// <summary>
        /// Walks up the parent chain to the nearest TabPage and selects it in its TabControl, so
        /// the anchor's page is on screen. It stops at the first TabPage found and does nothing if
        /// that page's parent is not a TabControl.
        /// </summary>
        private void FocusTabPage(Control Control)
        {
            if (Control == null) return;
            if (Control is TabPage)
            {
                TabPage tp = Control as TabPage;
                if (tp.Parent == null || !(tp.Parent is TabControl)) return;
                (tp.Parent as TabControl).SelectedTab = tp;
                return;
            }

            FocusTabPage(Control.Parent);
        }

        public void Format(System.Drawing.Rectangle rect, BalloonTipType balloonType, string titleText, string bodyText)
        {
            // Defaults to BottomRight alignment and no icon.
            Format(rect, balloonType, titleText, bodyText, BalloonAlignment.BottomRight, BalloonTipIcon.None);
        }
        public void Format(System.Drawing.Rectangle rect, BalloonTipType balloonType, string titleText, string bodyText, BalloonAlignment balloonAlign, BalloonTipIcon ballonIcon)
        {
            BalloonTipParams balloonParams = new BalloonTipParams(rect, titleText, bodyText);
            balloonParams.Align = balloonAlign;
            balloonParams.BalloonIcon = ballonIcon;

            Format(balloonParams);
        }

        public void Format(ToolStripButton parent, BalloonTipType balloonType, string titleText, string bodyText)
        {
            Format(parent as ToolStripItem, balloonType, titleText, bodyText, BalloonAlignment.BottomRight, BalloonTipIcon.None);
        }
        public void Format(ToolStripItem parent, BalloonTipType balloonType, string titleText, string bodyText)
        {
            Format(parent, balloonType, titleText, bodyText, BalloonAlignment.BottomRight, BalloonTipIcon.None);
        }

        public void Format(ToolStripItem button, BalloonTipType balloonType, string titleText, string bodyText, BalloonAlignment balloonAlign, BalloonTipIcon ballonIcon)
        {
            BalloonTipParams balloonParams = new BalloonTipParams(button, titleText, bodyText);
            balloonParams.Align = balloonAlign;
            balloonParams.BalloonIcon = ballonIcon;

            Format(balloonParams);
        }

        public void Format(Control parent, BalloonTipType balloonType, string titleText, string bodyText)
        {
            Format(parent, balloonType, titleText, bodyText, BalloonAlignment.BottomRight, BalloonTipIcon.None);
        }
        public void Format(Control parent, BalloonTipType balloonType, string titleText, string bodyText, BalloonAlignment balloonAlign, BalloonTipIcon ballonIcon)
        {
            BalloonTipParams balloonParams = new BalloonTipParams(parent, titleText, bodyText);
            balloonParams.Align = balloonAlign;
            balloonParams.BalloonIcon = ballonIcon;

            Format(balloonParams);
        }

        /// <summary>
        /// Stores the anchor with priority Control, then ToolStripButton, then Rect, and copies
        /// text, icon, colours and wrap length for the next Show. Nothing is displayed here.
        /// </summary>
        public void Format(BalloonTipParams balloonParams)
        {
            if (balloonParams.Control != null)
            {
                _parentRect = System.Drawing.Rectangle.Empty;
                _parentControl = balloonParams.Control;
                _parentToolStripButton = null;
            }
            else if (balloonParams.ToolStripButton != null)
            {
                _parentRect = System.Drawing.Rectangle.Empty;
                _parentControl = null;
                _parentToolStripButton = balloonParams.ToolStripButton;
            }
            else
            {
                _parentRect = balloonParams.Rect;
                _parentControl = null;
                _parentToolStripButton = null;
            }
            // Set to MessageBalloon on every call, whatever type was passed to an overload.
            _balloonTipType = BalloonTipType.MessageBalloon;
            _align = balloonParams.Align;
            _toolTip.Text = balloonParams.Text;
            _toolTip.Title = balloonParams.Title;
            // The title icon is taken from the params' BalloonIcon; their TitleIcon property is
            // not read.
            _toolTip.TitleIcon = balloonParams.BalloonIcon;
            _toolTip.BackgroundColor = balloonParams.BackgroundColor;
            _toolTip.BackgroundGradientColor = balloonParams.BackgroundGradientColor;
            _toolTip.TitleColor = balloonParams.TitleColor;
            // Consumed by the next FormatText, which then resets WrapLength to DefaultWrapLength.
            WrapLength = balloonParams.WrapLength;

            if (_parentControl != null)
            {
                FocusTabPage(_parentControl.Parent);
            }
        }
        /// <summary>
        /// Hands the pending wrap length to the BToolTip, resets it to the default and sends the
        /// resulting HTML to the COM object. Without a COM object it returns before the reset, so
        /// WrapLength keeps its value. COM errors are swallowed.
        /// </summary>
        private void FormatText()
        {
            if (objToolTip == null) return;
            _toolTip.WrapLength = WrapLength;
            WrapLength = DefaultWrapLength;
            string tooltipHTML = _toolTip.HTMLText;
            try
            {
                COMTools.InvokeMethod(objToolTip, "SetHTMLSourceText", tooltipHTML);
            }
            catch (Exception)
            {
            }
        }

        /// <cSummary>
        /// A static class for showing properly formatted balloon windows
        /// </cSummary>
        public static void Show(BalloonTipParams balloonParams)
        {
            // Formats the shared instance from the params and shows it; the other static overloads
            // reach the same instance through the Format overloads.
            BalloonTip balloon = GetBallonTip();
            balloon.Format(balloonParams);
            balloon.Show();
        }
        public static void Show(System.Drawing.Rectangle rect, BalloonTipType balloonType, string titleText, string bodyText)
        {
            Show(rect, balloonType, titleText, bodyText, BalloonAlignment.BottomRight, BalloonTipIcon.None);
        }

        public static void Show(System.Drawing.Rectangle rect, BalloonTipType balloonType, string titleText, string bodyText, BalloonAlignment balloonAlign, BalloonTipIcon ballonIcon)
        {
            BalloonTip balloon = GetBallonTip();
            // The balloonType argument is replaced with MessageBalloon here.
            balloon.Format(rect, BalloonTipType.MessageBalloon, titleText, bodyText, balloonAlign, ballonIcon);
            balloon.Show();
        }

        public static void Show(System.Windows.Forms.ToolStripButton parent, string titleText, string bodyText)
        {
            Show(parent, titleText, bodyText, BalloonTipIcon.None);
        }
        public static void Show(System.Windows.Forms.ToolStripItem parent, string titleText, string bodyText)
        {
            Show(parent, titleText, bodyText, BalloonTipIcon.None);
        }
        public static void Show(System.Windows.Forms.ToolStripButton parent, string titleText, string bodyText, BalloonTipIcon balloonTipIcon)
        {
            Show(parent, BalloonTipType.MessageBalloon, titleText, bodyText, BalloonAlignment.BottomRight, balloonTipIcon);
        }
        public static void Show(System.Windows.Forms.ToolStripItem parent, string titleText, string bodyText, BalloonTipIcon balloonTipIcon)
        {
            Show(parent, BalloonTipType.MessageBalloon, titleText, bodyText, BalloonAlignment.BottomRight, balloonTipIcon);
        }

        public static void Show(System.Windows.Forms.ToolStripButton parent, BalloonTipType balloonType, string titleText, string bodyText)
        {
            Show(parent as ToolStripItem, balloonType, titleText, bodyText, BalloonAlignment.BottomRight, BalloonTipIcon.None);
        }

        public static void Show(System.Windows.Forms.ToolStripItem parent, BalloonTipType balloonType, string titleText, string bodyText)
        {
            Show(parent, balloonType, titleText, bodyText, BalloonAlignment.BottomRight, BalloonTipIcon.None);
        }

        public static void Show(System.Windows.Forms.ToolStripItem button, BalloonTipType balloonType, string titleText, string bodyText, BalloonAlignment balloonAlign, BalloonTipIcon ballonIcon)
        {
            BalloonTip balloon = GetBallonTip();
            balloon.Format(button, BalloonTipType.MessageBalloon, titleText, bodyText, balloonAlign, ballonIcon);
            balloon.Show();
        }

        public static void Show(System.Windows.Forms.Control parent, string titleText, string bodyText)
        {
            Show(parent, titleText, bodyText, BalloonTipIcon.None);
        }
        public static void Show(System.Windows.Forms.Control parent, string titleText, string bodyText, BalloonTipIcon balloonTipIcon)
        {
            Show(parent, BalloonTipType.MessageBalloon, titleText, bodyText, BalloonAlignment.BottomRight, balloonTipIcon);
        }

        public static void Show(System.Windows.Forms.Control parent, BalloonTipType balloonType, string titleText, string bodyText)
        {
            Show(parent, balloonType, titleText, bodyText, BalloonAlignment.BottomRight, BalloonTipIcon.None);
        }

        public static void Show(System.Windows.Forms.Control parent, BalloonTipType balloonType, string titleText, string bodyText, BalloonAlignment balloonAlign, BalloonTipIcon ballonIcon)
        {
            BalloonTip balloon = GetBallonTip();
            balloon.Format(parent, BalloonTipType.MessageBalloon, titleText, bodyText, balloonAlign, ballonIcon);
            balloon.Show();
        }

        /// <summary>
        /// Displays the balloon from the state left by the last Format, after hiding any previous
        /// one without fade. With no COM object it only shows the text in a message box, and only
        /// when the executable path contains devenv.exe. All exceptions are swallowed.
        /// </summary>
        public void Show()
        {
            try
            {
                if (objToolTip == null)
                {
                    if (Application.ExecutablePath.ToLower().IndexOf("devenv.exe") > -1)
                    {
                        // We are running in debug mode for design, so let's show something
                        BMessageBox.Show(Text, Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    return;
                }

                // Remove any previous tooltips
                Hide(true);


                // The duration is read and then reset to the default, so a custom value lasts for
                // one display. Only the default is extended for long text, by 1 ms per 20
                // characters past 100 with integer division: 300 characters give 5000 + 200 / 20 =
                // 5010.
                int showDuration = BalloonShowDuration;
                BalloonShowDuration = DefaultDuration;
                if (showDuration == DefaultDuration && this.Text.Length > 100)
                {
                    showDuration += (this.Text.Length - 100) / 20;
                }

                // These display properties are written again on every Show, replacing any values
                // set on the COM object in between.
                COMTools.SetProperty(objToolTip, "Round", (byte)3);
                COMTools.SetProperty(objToolTip, "IsBalloonTip", true);
                COMTools.SetProperty(objToolTip, "DisplayTime", showDuration);
                COMTools.SetProperty(objToolTip, "TraceMode", false);
                COMTools.SetProperty(objToolTip, "HasTail", true);
                COMTools.SetProperty(objToolTip, "FadeHide", (short)200);
                COMTools.SetProperty(objToolTip, "FadeShow", (short)200);

                // Tail side by alignment: BottomLeft gets right, TopRight gets left, TopLeft and
                // TopMiddle get top, and every other value, including the default BottomRight,
                // gets no tail.
                switch (_align)
                {

                    case BalloonAlignment.BottomLeft:
                        COMTools.SetProperty(objToolTip, "TailPositioning", (int)vxpTipTailPositionType.TIP_POSITION_TAILED_RIGHT); break;
                    case BalloonAlignment.TopRight:
                        COMTools.SetProperty(objToolTip, "TailPositioning", (int)vxpTipTailPositionType.TIP_POSITION_TAILED_LEFT); break;
                    case BalloonAlignment.TopLeft:
                    case BalloonAlignment.TopMiddle:
                        COMTools.SetProperty(objToolTip, "TailPositioning", (int)vxpTipTailPositionType.TIP_POSITION_TAILED_TOP); break;
                    default:
                        COMTools.SetProperty(objToolTip, "TailPositioning", (int)vxpTipTailPositionType.TIP_POSITION_NON_TAILED); break;

                }
                // The HTML is set after the properties above and before ShowAt.
                FormatText();
                // These coordinates are passed to ShowAt as 16-bit values.
                int screenX = 0;
                int screenY = 0;
                // With no anchor the rectangle is Empty and the balloon goes to screen point (0,
                // 0).
                System.Drawing.Rectangle rect = GetParentRect();
                if (rect != System.Drawing.Rectangle.Empty)
                {
                    System.Drawing.Point pt = SetBalloonPosition(rect);
                    screenX = pt.X;
                    screenY = pt.Y;
                }

                // Move into position and display
                COMTools.InvokeMethod(objToolTip, "ShowAt", new object[] { (short)screenX, (short)screenY });
                return;
            }
            catch
            {

            }
        }

        public void Hide()
        {
            Hide(false);
        }
        /// <summary>
        /// Passes dontShowFade to the COM Hide method, then invalidates the active form and the
        /// main form so both repaint. The invalidation runs even when the COM call fails or no COM
        /// object exists.
        /// </summary>
        public void Hide(bool dontShowFade)
        {
            try
            {
                if (objToolTip != null)
                {
                    COMTools.InvokeMethod(objToolTip, "Hide", dontShowFade);
                }
            }
            catch (Exception)
            {
            }

            Form activeWindow = BRALANORForm.GetActiveWindow();
            if (activeWindow != null)
            {
                activeWindow.Invalidate();
            }
            MainForm mainForm = ControlManager.GetMainForm();
            if (mainForm != null)
            {
                mainForm.Invalidate();
            }
        }

        public string Title
        {
            get { return _toolTip.Title; }
            set { _toolTip.Title = value; }
        }
        public BalloonTipIcon TitleIcon
        {
            get { return _toolTip.TitleIcon; }
            set { _toolTip.TitleIcon = value; }
        }

        private int _WrapLength = 80;
        /// <summary>
        /// Wrap length for the next display only; FormatText copies it into the BToolTip and then
        /// resets it to DefaultWrapLength. Both start at 80.
        /// </summary>
        public int WrapLength
        {
            get { return _WrapLength; }
            set
            {
                if (_WrapLength == value)
                    return;

                _WrapLength = value;
            }
        }
        private int _DefaultWrapLength = 80;
        /// <summary>
        /// Value WrapLength returns to after each display, so changing it affects all later
        /// displays.
        /// </summary>
        public int DefaultWrapLength
        {
            get { return _DefaultWrapLength; }
            set
            {
                if (_DefaultWrapLength == value)
                    return;

                _DefaultWrapLength = value;
            }
        }

        public string Text
        {
            get { return _toolTip.Text; }
            set { _toolTip.Text = value; }
        }
        public BalloonAlignment Align
        {
            get { return _align; }
            set { _align = value; }
        }

        public bool UseAbsolutePositioning
        {
            get { return _absPosn; }
            set { _absPosn = value; }
        }
        public bool CenterStem
        {
            get { return _centerStem; }
            set { _centerStem = value; }
        }
        /// <summary>
        /// Milliseconds for the next display only; Show reads it, resets it to DefaultDuration and
        /// may lengthen a default value for long text.
        /// </summary>
        public int BalloonShowDuration
        {
            get { return _showDuration; }
            set { _showDuration = value; }
        }
        /// <summary>
        /// Reads the COM State property. Any value other than 3 counts as showing, and a null State
        /// is read as 0, so it also counts as showing. A missing COM object or a failed read gives
        /// false.
        /// </summary>
        public bool IsShowing
        {
            get
            {
                if (objToolTip == null)
                    return false;
                int state = 0;
                try
                {
                    object prop = COMTools.GetProperty(objToolTip, "State");
                    if (prop != null)
                    {
                        state = (int)prop;
                    }
                    return (state != 3);
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        private BalloonTipType _balloonTipType;
        /// <summary>
        /// Reset to MessageBalloon by the constructor and by every Format call.
        /// </summary>
        public BalloonTipType BalloonTipType
        {
            get { return _balloonTipType; }
            set
            {
                if (_balloonTipType == value)
                    return;

                _balloonTipType = value;
            }
        }
    }
}
