using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using LanbeLia.Tools.Drawing;
using MelveTor.Collections;

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// A Masked Text Box which allows you to supply multiple masks. Text typed is matched across
    /// all masks until a match is found, at which point it resets the mask the the matching one.
    /// This ensures that user entry is always consistent.
    /// </summary>
    public class BMultiMaskedTextBox : BMaskedTextBox
    {
        #region Struct(s)
        /// <summary>
        /// Structure for NCCALCSIZE_PARAMS.  NCCALCSIZE_PARAMS is a structure in the Win API used to calculate the size of the client
        /// area, utilized by this control to reserve the area of the Spin Control.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct NCCALCSIZE_PARAMS
        {
            public RECT rect0;
            public RECT rect1;
            public RECT rect2;
            public IntPtr lppos;
        }

        /// <summary>
        /// Structure for retrieving RECT.  Native windows structure to define a rectangle in a point way.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }
 
        /// <summary>
        /// Structure for TRACKMOUSEEVENT, native code for determining whether or not the mouse over event is utilized
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct TRACKMOUSEEVENT
        {
            public UInt32 cbSize;
            public UInt32 dwFlags;
            public IntPtr hwndTrack;
            public UInt32 dwHoverTime;
        }
        #endregion Struct(s)

        #region DLL Import Functions
        /// <summary>
        /// Native Windows method to retrieve the windows device context when performing custom drawing.
        /// </summary>
        [DllImport("User32.dll")]
        public static extern IntPtr GetWindowDC(IntPtr hWnd);
        /// <summary>
        /// Native Windows method to release the device context obtained within an earlier call to GetWindowDC();
        /// </summary>
        [DllImport("User32.dll")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);
        /// <summary>
        /// Native Windows method to request notification when the mouse leaves the window.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool TrackMouseEvent(ref TRACKMOUSEEVENT lpEventTrack);
        #endregion DLL Import Functions

        #region Constants
        /// <summary>
        /// Tells the mouse track call to observe the none client area for mouse events
        /// </summary>
        const int TME_NONCLIENT = 0x00000010;

        /// <summary>
        /// Native Code Constant for "Tell TrackMouseEvent to notify when the mouse moves out of the client area"
        /// </summary>
        const int TME_LEAVE = 0x00000002;
        #endregion Constants

        #region Member Variable(s)
        /// <summary>
        /// Structure retrieving the invalid regions of the non client area for custom drawing to take place
        /// </summary>
        private NCCALCSIZE_PARAMS nccsp;

        /// <summary>
        /// List of masks which this Multi-Mask Text Box supports for user entry
        /// </summary>
        private EventList<string> _MaskList = new EventList<string>();

        /// <summary>
        /// The width of the up/down spinner control off to the right side of the text box.
        /// </summary>
        int spinWidth = 15;

        /// <summary>
        /// Stores which spinner button is currently being moused over.  This variable
        /// allows for the "Hot" display state of a mouse over the buttons
        /// </summary>
        int mouseOver = -1;

        /// <summary>
        /// Stores which spinner button is currently being mouse down on.  This variable
        /// allows for the "Depressed" display state of a mouse down state event on the buttons
        /// </summary>
        int mouseButtonDown = -1;
        #endregion Member Variable(s)

        #region Propertie(s)
        /// <summary>
        /// Contains the list of masks to support, stored as a simple array of strings.
        /// </summary>
        [System.ComponentModel.DefaultValue(new string[] { })]
        public string[] MaskList
        {
            // Returns a copy, so editing the array does not change the masks; assign a new array
            // instead.
            get { return _MaskList.ToArray(); }
            set
            {
                // Null is treated as an empty list.
                if (value == null)
                    _MaskList = new EventList<string>(new string[0]);
                else
                    _MaskList = new EventList<string>(value);
                // When masks exist, the mask is re-chosen to fit the current text. With none, the
                // current Mask is kept.
                if (_MaskList.Count > 0)
                {
                    string text = this.Text;
                    this.Mask = GuessMask(text);
                    base.Text = text;
                }
                // The size change makes Windows recalculate the frame, so the spinner area is
                // reserved or released to match the new number of masks.
                this.Width--;//fore the text box to be redrawn with the valid details.
                this.Width++;
            }
        }

        /// <summary>
        /// Masked box text. Gets or sets the currently entered text, performing
        /// textbox masking according to the <see cref="Mask"/> property.
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // The mask is chosen before the text is stored, so the value is parsed under the
                // mask that fits it.
                Mask = GuessMask(value);
                base.Text = value;
            }
        }
        #endregion Propertie(s)

        #region Constructor(s)
        /// <summary>
        /// The default constructor.
        /// </summary>
        public BMultiMaskedTextBox()
            : base()
        {
            this._MaskList.ListChanged += new ListChangedEventHandler<string>(_MaskList_ListChanged);

        }

        private void _MaskList_ListChanged()
        {
            if (this._MaskList.Count > 0 && !this._MaskList.Contains(this.Mask))
                this.Mask = this._MaskList[0];
        }

        /// <summary>
        /// Constructor which accepts a single masking string, which is the same available with a standard MaskedTextBox
        /// </summary>
        /// <param name="mask">the masking string</param>
        public BMultiMaskedTextBox(string mask)
            : this()
        {
            // Added before Mask is set, so OnMaskChanged finds it already listed and adds no
            // duplicate.
            this._MaskList.Add(mask);
            this.Mask = mask;
        }

        /// <summary>
        /// Constructor for multiple masking strings, accepts an array of masking strings.
        /// </summary>
        /// <param name="maskList">the list of masking strings</param>
        public BMultiMaskedTextBox(string[] maskList)
            : this()
        {
            // Mask is set only when the array has entries; an empty array leaves the base mask in
            // place.
            this._MaskList = new EventList<string>(maskList);
            if (this._MaskList.Count > 0)
                this.Mask = this._MaskList[0];
        }
        #endregion Constructor(s)

        #region Method(s)
        /// <summary>
        /// Cycles the <see cref="Mask"/> to the next available mask in <see cref="MaskList"/>.
        /// If there are no masks left, the cycle restarts. If <paramref name="prev"/> is true,
        /// the cycle moves backwards, from earliest to latest.
        /// </summary>
        /// <param name="prev">If true, moves backwards.</param>
        private void AdvanceMask(bool prev)
        {
            #region Check Enabled & Disabled Condition
            if (this._MaskList.Count == 0) return;
            #endregion Check Enabled & Disabled Condition

            #region Select New Mask
            // A mask missing from the list gives −1, which still lands in range. Forward gives 0;
            // backward with 3 masks gives (−1 + 3 − 1) % 3 = 1.
            int index = this._MaskList.IndexOf(this.Mask);
            int newIndex;
            // Adding Count − 1 instead of subtracting 1 keeps the value non-negative before the
            // modulo. With 3 masks, going back from 0 gives (0 + 2) % 3 = 2, and going forward
            // from 2 gives 3 % 3 = 0.
            if (prev) newIndex = index + this._MaskList.Count - 1;
            else
                newIndex = index + 1;
            newIndex %= this._MaskList.Count;
            #endregion Select New Mask

            #region Assign New Mask
            // An idle record view is put into Edit first. The mask then changes only with no
            // record view, or in Edit or AddNew mode; any other mode leaves it as it is.
            if (this.RecordView != null && this.RecordView.RecordEditMode == MelveTor.RecordEditMode.None)
                this.RecordView.RecordEditMode = MelveTor.RecordEditMode.Edit;
            bool process = false;
            if (this.RecordView == null) process = true;
            else if (this.RecordView != null)
            {
                if (this.RecordView.RecordEditMode == MelveTor.RecordEditMode.Edit || this.RecordView.RecordEditMode == MelveTor.RecordEditMode.Add) process = true;
            }
            if (process)
                this.Mask = this._MaskList[newIndex];
            #endregion Assign New Mask
        }

        /// <summary>
        /// Given a string, tries all masks in <see cref="MaskList"/> and returns
        /// the first mask to produce a full match. If no masks produce a full match,
        /// returns the mask that fit the most characters.
        /// </summary>
        /// <param name="text">String to test.</param>
        protected virtual string GuessMask(string text)
        {
            // Null or empty text with masks present gives the first mask. An empty list returns
            // the current Mask. The first template whose text round-trips and fills the mask wins
            // at once. A template that round-trips but is not full is remembered, and it ends the
            // length comparison for all later templates. Otherwise the template keeping the most
            // characters wins, and the earlier template wins a tie.
            string mask = this.Mask;
            bool maskFull = false;
            int max = 0;

            if (string.IsNullOrEmpty(text) && this._MaskList.Count > 0)
            {
                mask = this._MaskList[0];
                return mask;
            }

            string[] templates = this._MaskList.ToArray();
            foreach (string template in templates)
            {
                // Probing really changes Mask and base.Text, so MaskChanged fires for each
                // template and the text is left under the last one tried. The Text setter
                // reassigns both afterwards.
                this.Mask = template;
                base.Text = text;
                if (this.Text == text)
                {
                    if (this.MaskFull)
                        return template;
                    mask = template;
                    maskFull = true;
                }
                if (!maskFull)
                {
                    var oldFormat = this.TextMaskFormat;
                    // Excluding prompts and literals counts only the characters the template
                    // accepted. The previous format is restored afterwards.
                    this.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
                    if (this.Text.Length > max)
                    {
                        mask = template;
                        max = this.Text.Length;
                    }
                    this.TextMaskFormat = oldFormat;
                }
            }

            return mask;
        }
        #endregion Method(s)

        #region Event Override(s)
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Same frame recalculation as in the MaskList setter, so the spinner space is reserved
            // once the control is shown.
            this.Width--;//fore the text box to be redrawn with the valid details.
            this.Width++;
        }

        /// <summary>
        /// Handles the KeyDown event, detecting if the user pressed Up or Down and 
        /// cycling the mask.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Base runs first, and a key it handled does not cycle the mask.
            base.OnKeyDown(e);
            if (e.Handled) return;
            if (this.EditMode == false)
            {
                return;
            }
        
            // Up selects the previous mask and Down the next, only in edit mode. The spinner
            // buttons reach this same code.
            switch (e.KeyCode)
            {
                case Keys.Up:
                    AdvanceMask(true);
                    e.Handled = true;
                    break;
                case Keys.Down:
                    AdvanceMask(false);
                    e.Handled = true;
                    break;
            }
        }       

        /// <summary>
        /// Catches the MaskChanged event. If the new mask isn't in
        /// <see cref="MaskList"/>, it is added to the list.
        /// </summary>
        /// <param name="e">Event args.</param>
        protected override void OnMaskChanged(EventArgs e)
        {
            base.OnMaskChanged(e);
            // Any mask assigned through Mask joins the list, so IndexOf in AdvanceMask can find
            // it.
            if (!this._MaskList.Contains(this.Mask))
                this._MaskList.Add(this.Mask);
        }

        /// <summary>
        /// Overridden to not determin the CharacterCasing.
        /// </summary>
        protected override void DetermineCharacterCasing()
        {
        }

        /// <summary>
        /// Sets the Mouse event to track for tracking the drawing state of the up/down spinner
        /// </summary>
        private void TrackMouse()
        {
            TRACKMOUSEEVENT tm = new TRACKMOUSEEVENT();
            tm.hwndTrack = this.Handle;
            // cbSize must hold the structure's size for the call to be accepted.
            tm.cbSize = (uint)Marshal.SizeOf(tm);
            // The flags are distinct bits, so + equals |: 0x10 + 0x2 = 0x12. This asks for a leave
            // notice covering the non-client area, where the spinner sits.
            tm.dwFlags = TME_NONCLIENT + TME_LEAVE;
            TrackMouseEvent(ref tm);
        }

        /// <summary>
        /// Manages the drawing and click events of the custom drawn up/down spinner when the control has multiple masks
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // With one mask or none there is no spinner: no space is reserved, nothing is drawn,
            // and all messages go to base.
            if (this.MaskList == null || this.MaskList.Length <= 1)
            {
                base.WndProc(ref m);
                return;
            }
            // Drawn onto the window DC in window coordinates, because the spinner lies outside the
            // client area. For a 100 by 20 control, r sits at x 83, y 2 and is 15 by 16. Each
            // button is 20 / 2 − 2 = 8 high, with up at y 2 and down at y 10.
            if (m.Msg == WindowsAPI.Constants.WM_PAINT || m.Msg == WindowsAPI.Constants.WM_ERASEBKGND)
            {
                Rectangle r = new Rectangle(this.Bounds.Width - (spinWidth + 2), 2, spinWidth, this.Bounds.Height - 4);
                int buttonHeight = this.Bounds.Height / 2 - 2;
                Rectangle rectUp = new Rectangle(r.X, r.Y, r.Width, buttonHeight);
                Rectangle rectDown = new Rectangle(r.X, r.Y + buttonHeight, r.Width, buttonHeight);

                // The DC from GetWindowDC is released only after the Graphics built on it has been
                // disposed.
                IntPtr ptr = GetWindowDC(this.Handle);
                using (Graphics g = Graphics.FromHdc(ptr))
                {
                    ScrollBarArrowButtonState upButtonState = ScrollBarArrowButtonState.UpNormal;
                    ScrollBarArrowButtonState downButtonState = ScrollBarArrowButtonState.DownNormal;
                    ButtonState upButtonStateClassic = ButtonState.Normal;
                    ButtonState downButtonStateClassic = ButtonState.Normal;
                    ComboBoxState borderState = System.Windows.Forms.VisualStyles.ComboBoxState.Normal;

                    if (this.ReadOnly == true || this.Enabled == false)
                    {
                        upButtonState = ScrollBarArrowButtonState.UpDisabled;
                        downButtonState = ScrollBarArrowButtonState.DownDisabled;
                        upButtonStateClassic = ButtonState.Inactive;
                        downButtonStateClassic = ButtonState.Inactive;
                        borderState = System.Windows.Forms.VisualStyles.ComboBoxState.Disabled;
                    }
                    else
                    {
                        // Pressed needs the button to be held and still under the pointer. Hot
                        // shows only while no button is held.
                        if (this.mouseButtonDown == 1 && this.mouseOver == 1)
                        {
                            upButtonState = ScrollBarArrowButtonState.UpPressed;
                            upButtonStateClassic = ButtonState.Pushed;
                        }
                        else if (this.mouseOver == 1 && this.mouseButtonDown < 1)
                        {
                            upButtonState = ScrollBarArrowButtonState.UpHot;
                            upButtonStateClassic = ButtonState.Normal;
                        }
                        if (this.mouseButtonDown == 2 && this.mouseOver == 2)
                        {
                            downButtonState = ScrollBarArrowButtonState.DownPressed;
                            downButtonStateClassic = ButtonState.Pushed;
                        }
                        else if (this.mouseOver == 2 && this.mouseButtonDown < 1)
                        {
                            downButtonState = ScrollBarArrowButtonState.DownHot;
                            downButtonStateClassic = ButtonState.Normal;
                        }
                    }
                    var theme = DrawingTools.Theme.WindowsClassic;
                    theme = DrawingTools.CurrentTheme();
                    // Classic theme, or no visual-style support, falls back to ControlPaint
                    // drawing.
                    if (!ScrollBarRenderer.IsSupported || theme == DrawingTools.Theme.WindowsClassic)
                    {
                        ControlPaint.DrawBorder3D(g, r, Border3DStyle.Sunken, Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom | Border3DSide.Middle);
                        ControlPaint.DrawScrollButton(g, rectUp, ScrollButton.Up, upButtonStateClassic);
                        ControlPaint.DrawScrollButton(g, rectDown, ScrollButton.Down, downButtonStateClassic);
                    }
                    else
                    {
                        ComboBoxRenderer.DrawTextBox(g, r, borderState);
                        ScrollBarRenderer.DrawArrowButton(g, rectUp, upButtonState);
                        ScrollBarRenderer.DrawArrowButton(g, rectDown, downButtonState);
                    }
                }
                ReleaseDC(this.Handle, ptr);
            }

            if (m.Msg == WindowsAPI.Constants.NCCALCSIZE)
            {
                int ClientWindow = (int)m.WParam; //1 if LParam points to NCCALCSIZE_PARAMS, 0 if it points to a RECT
                if (ClientWindow == 0)
                {
                    RECT myBounds = (RECT)Marshal.PtrToStructure(m.LParam, typeof(RECT));
                    // Taking spinWidth off the right edge of the proposed client rectangle keeps
                    // text from running under the spinner. base.WndProc still receives the message
                    // afterwards.
                    myBounds.Right -= spinWidth;
                    Marshal.StructureToPtr(myBounds, m.LParam, false);
                    m.Result = System.IntPtr.Zero;
                }
                else if (ClientWindow == 1)
                {
                    nccsp = (NCCALCSIZE_PARAMS)Marshal.PtrToStructure(m.LParam, typeof(NCCALCSIZE_PARAMS));
                    nccsp.rect0.Right -= spinWidth;
                    Marshal.StructureToPtr(nccsp, m.LParam, false);
                    m.Result = System.IntPtr.Zero;
                }
                this.Invalidate();
            }

            if (m.Msg == WindowsAPI.Constants.WM_NCHITTEST)
            {
                // LParam packs the screen x and y into one value, and Point(int) splits them.
                Point p = new Point(unchecked((int)m.LParam.ToInt64()));
                p = this.PointToClient(p);
                // The spinner column is reported as border, so clicks there arrive as the
                // non-client mouse messages handled below rather than going to the text. Returns
                // without calling base.
                if (p.X >= this.Width - spinWidth)
                {
                    m.Result = (System.IntPtr)18; //HT_BORDER is 18
                }
                else
                {
                    m.Result = (System.IntPtr)1; //HT_CLIENT is 1
                }
                return;
            }

            // Disabled or read-only controls ignore spinner mouse input; only painting reflects
            // that state.
            if (this.Enabled == true && this.ReadOnly == false)
            {
                if (m.Msg == 0x00a0)
                {
                    // 1 is the upper button and 2 the lower, split at half the control height.
                    // Tracking is requested so the hot state can be cleared when the pointer
                    // leaves.
                    this.mouseOver = -1;
                    if (this.MaskList != null && this.MaskList.Length > 0)
                    {
                        Point coord = new Point(unchecked((int)m.LParam.ToInt64()));
                        coord = this.PointToClient(coord);
                        int pos = this.Bounds.Width;
                        // The hit zone is one pixel wider than spinWidth.
                        if (coord.X >= pos - this.spinWidth - 1)
                        {
                            if (coord.Y < this.Bounds.Height / 2)
                                this.mouseOver = 1;
                            else
                                this.mouseOver = 2;
                            TrackMouse();
                        }
                    }
                    this.Invalidate();
                    return;
                }

                if (m.Msg == 0x00a1)
                {
                    Point coord = new Point(unchecked((int)m.LParam.ToInt64()));
                    coord = this.PointToClient(coord);
                    int pos = this.Bounds.Width;
                    if (coord.X >= pos - this.spinWidth - 1 && this.ReadOnly == false)
                    {
                        if (coord.Y < this.Bounds.Height / 2)
                            this.mouseButtonDown = 1;
                        else
                            this.mouseButtonDown = 2;
                    }
                    this.Invalidate();
                }

                if (m.Msg == 0x00a2)
                {
                    // A step happens only when the release follows a press on a button and the
                    // pointer is still in the spinner column. The pressed state is cleared either
                    // way.
                    if (this.mouseButtonDown >= 1)
                    {
                        Point coord = new Point(unchecked((int)m.LParam.ToInt64()));
                        coord = this.PointToClient(coord);
                        int pos = this.Bounds.Width;
                        if (coord.X >= pos - this.spinWidth - 1 && !this.ReadOnly)
                        {
                            this.Focus();
                            this.Select();
                            // Focus and edit mode come first because OnKeyDown cycles only in edit
                            // mode. The upper button sends Up, which selects the previous mask.
                            this.EnterEditMode();
                            if (this.EditMode == true)
                            {
                                if (this.mouseButtonDown == 1)
                                {
                                    this.OnKeyDown(new KeyEventArgs(Keys.Up));
                                }
                                else
                                {
                                    this.OnKeyDown(new KeyEventArgs(Keys.Down));
                                }                                    
                            }
                        }
                    }
                    this.mouseButtonDown = -1;
                }
                if (m.Msg == 0x2a2)
                {
                    // Clears the hot and pressed states and repaints.
                    this.mouseOver = -1;
                    this.mouseButtonDown = -1;
                    this.Invalidate();
                }
            }
            base.WndProc(ref m);
        }
        #endregion Event Override(s)
    }
}
