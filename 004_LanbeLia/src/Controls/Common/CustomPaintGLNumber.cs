using System;
using System.Data;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing ;

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// Class used for custom drawing borders on the specified textbox object (used for GLNumber objects).
    /// </summary>
    internal class CustomPaintGLNumber : NativeWindow
    {
        // The values for the C# Struct that gets assigned to the winapi class used elsewhere in this messaging code
        public struct NCCALCSIZE_PARAMS
        {
            /// <summary>
            /// Field order must match the native NCCALCSIZE_PARAMS layout, because
            /// Marshal.PtrToStructure and StructureToPtr copy it member by member. rect0 is the
            /// rectangle adjusted in the WParam 1 branch.
            /// </summary>
            public RECT rect0;
            public RECT rect1;
            public RECT rect2;
            public IntPtr lppos;
        }
        public struct RECT
        {
            /// <summary>
            /// Left, Top, Right, Bottom is the native RECT order. Reordering these fields would
            /// swap coordinates when marshalled.
            /// </summary>
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        NCCALCSIZE_PARAMS nccsp;

        #region DLL Messages
        const int SWP_NOSIZE = 0x1;
        const int SWP_NOMOVE = 0x2;
        const int SWP_NOZORDER = 0x4;
        const int SWP_NOREDRAW = 0x8;
        const int SWP_NOACTIVATE = 0x10;
        const int SWP_FRAMECHANGED = 0x20;
        const int SWP_SHOWWINDOW = 0x40;
        const int SWP_HIDEWINDOW = 0x80;
        const int SWP_NOCOPYBITS = 0x100;
        const int SWP_NOOWNERZORDER = 0x200;
        const int SWP_NOSENDCHANGING = 0x400;
        const int SWP_DRAWFRAME = SWP_FRAMECHANGED;
        const int SWP_NOREPOSITION = SWP_NOOWNERZORDER;
        const int SWP_DEFERERASE = 0x2000;
        const int SWP_ASYNCWINDOWPOS = 0x4000;
        /// <summary>
        /// GetWindowDC covers the whole window including the non-client area, which is where the
        /// marker is drawn. Each call here is paired with ReleaseDC.
        /// </summary>
        [DllImport("User32.dll")]
        public static extern IntPtr GetWindowDC(IntPtr hWnd);
        [DllImport("User32.dll")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);
        [DllImport("User32", SetLastError=true)]
        static extern int SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, int uFlags) ;
        [DllImport("User32.dll")]
        static extern bool GetWindowRect(IntPtr hWnd, out RECT lpRect);
        #endregion

        //Local objects
        private BGLNumber tbGLNumber ;

        /// The textbox control being customized.
        ///<remarks>This is never null, in a constructor the textBox reference is set to a non-null value.</remarks>
        public Control EditControl
        {
            get
            {
                return tbGLNumber.EditControl;
            }
        }

        ///<summary>Constructor</summary>
        public CustomPaintGLNumber(BGLNumber textBox)
            : base()
        {
            tbGLNumber = textBox;
            // With a null textBox no events are wired and no handle is assigned, so WndProc never
            // sees the edit box's messages.
            if (tbGLNumber == null)
                return;
            

            // Removing each handler before adding it keeps at most one subscription per handler on
            // this instance.
            tbGLNumber.RecordLoaded -= new RecordLoadedEventHandler(tbGLNumber_RecordLoaded);
            tbGLNumber.RecordLoaded += new RecordLoadedEventHandler(tbGLNumber_RecordLoaded);
            tbGLNumber.RecordCleared -= new EventHandler(tbGLNumber_RecordCleared);
            tbGLNumber.RecordCleared += new EventHandler(tbGLNumber_RecordCleared);
            tbGLNumber.EditControl.TextChanged -= new EventHandler(EditControl_TextChanged);
            tbGLNumber.EditControl.TextChanged += new EventHandler(EditControl_TextChanged);
            tbGLNumber.EditControl.BackColorChanged += new EventHandler(tbGLNumber_BackColorChanged);
            TextBoxBase editTextBox = tbGLNumber.EditControl as TextBoxBase;
            if(editTextBox != null)
            {
                // Subclasses the native edit window so the non-client messages handled below reach
                // WndProc. Edit controls that are not TextBoxBase get no marker.
                this.AssignHandle(editTextBox.Handle);
            }
        }


        void EditControl_TextChanged(object sender, EventArgs e)
        {
            // When the edit box is hosted by a DataGridView editing control, the width nudge is
            // skipped.
            if((sender as Control).Parent != null && ((sender as Control).Parent as IDataGridViewEditingControl) != null
                && ((sender as Control).Parent as IDataGridViewEditingControl).EditingControlDataGridView != null)
                return ;
            // Shrinking and restoring the width leaves the size unchanged but forces a resize, so
            // the non-client area is recalculated and the marker follows the current record.
            tbGLNumber.Width -= 1;
            tbGLNumber.Width += 1;
        }

        void tbGLNumber_BackColorChanged(object sender, EventArgs e)
        {
            tbGLNumber.Width -= 1;
            tbGLNumber.Width += 1;
        }

        void tbGLNumber_RecordCleared(object sender, EventArgs e)
        {
            tbGLNumber.Width -= 1;
            tbGLNumber.Width += 1;
        }

        void tbGLNumber_RecordLoaded(object sender, DataRow record)
        {
            tbGLNumber.Width -= 1;
            tbGLNumber.Width += 1;
        }



        /// <summary>Determine if now has project objects.
        /// <para>Side effect: save the return value in the backing field for this 
        /// method (<see cref="_PreviousHasSubProjectsValue"/>)</para>
        /// </summary>
        /// <returns><c>true</c> if that has linked objects; otherwise <c>false</c></returns>
        private bool CheckHasProjectObjects()
        {
            bool result = tbGLNumber.HasProjectObjects();
            _PreviousHasSubProjectsValue = result;
            return result;
        }
        //True if the last time we determined isProject objects, the result was true.
        private bool? _PreviousHasSubProjectsValue = null;



        /// <summary>Paints the project marker in the non-client area of the edit control and reserves
        /// room for it when the GL number has project objects or a grant code.
        /// </summary>
        /// <param name="m">Message object to perform work on (and return back out).</param>
        protected override void WndProc(ref Message m)
        {
            // 0x85 is WM_NCPAINT, 0x83 is WM_NCCALCSIZE and 0x84 is WM_NCHITTEST. Every message
            // still reaches base.WndProc at the end, except a hit-test that lands on the marker
            // strip.
            bool hasProjectObjects = false;
            
            //Message received when the application wants to paint on the window.
            // This method does all the painting.
            if (m.Msg == WindowsAPI.Constants.NCPAINT && _rectDropDown != Rectangle.Empty)
            {
                // Painting waits until the first WM_NCCALCSIZE has filled _rectDropDown. A grant
                // code alone also counts as a reason to show the marker.
                hasProjectObjects = CheckHasProjectObjects();
                if (!hasProjectObjects && tbGLNumber != null && !String.IsNullOrEmpty(tbGLNumber.GetGrantCode()))
                {
                    hasProjectObjects = true;
                }

                if (hasProjectObjects)
                {
                    //This gets the windows device context
                    IntPtr hDC = GetWindowDC(this.Handle);
                    // The DC comes from GetWindowDC and is released with ReleaseDC after this
                    // Graphics is disposed.
                    using (Graphics g = Graphics.FromHdc(hDC))
                    {
                        using (Brush b = new SolidBrush(EditControl.BackColor))
                        {
                            // Clear the reserved strip with the edit control's back color so an
                            // earlier marker or colour does not show through.
                            g.FillRectangle(b, _rectBackground);
                        }

                        // With arrsize 6 and arrloc (2, 1), x runs 2..8 and y runs 2..8. That
                        // gives a vertical line at x 5 plus diagonals (2,3)-(8,7) and (2,7)-(8,3):
                        // an asterisk in a 6-pixel box.
                        int arrsize = 6;
                        //gets the users drop down location
                        Point arrloc = new Point(2, 1);
                        //sets Default drop down color
                        Color drawcolor = Color.Gray;
                        //changes the drop down color to white, depending on the back color.
                        if (EditControl.BackColor == SystemColors.Highlight || EditControl.BackColor == LanbeLia.UserInterface.BControlColors.ReadOnlyBackColor
                            || EditControl.BackColor == LanbeLia.UserInterface.BControlColors.ReadOnlyBackColorFocused)
                        {
                            // White keeps the marker visible on the highlight and read-only back
                            // colours.
                            drawcolor = Color.White;
                        }

                        using (Pen myPen = new Pen(drawcolor, (float)1.3))
                        {
                            int arrX1 = arrloc.X;
                            int arrX2 = arrX1 + arrsize;
                            int arrWidth = arrX2 - arrX1;
                            int arrY1 = arrloc.Y + 1;
                            int arrY2 = arrY1 + arrsize;
                            int arrHeight = arrY2 - arrY1;
                            int space = 1;

                            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                            g.DrawLine(myPen, new Point(arrX1 + arrWidth / 2, arrY1), new Point(arrX1 + arrWidth / 2, arrY2));
                            g.DrawLine(myPen, new Point(arrX1, arrY1 + space), new Point(arrX2, arrY2 - space));
                            g.DrawLine(myPen, new Point(arrX1, arrY2 - space), new Point(arrX2, arrY1 + space));
                        }
                    }

                    //release the device context
                    ReleaseDC(this.Handle, hDC);
                }
            }

            //Message received when the window rect is calculated
            // Here we figure out how big the client rect will be (on an actual screen of course)
            // An ELEGANT solution would have us specify the border size of the EditControl destined for the
            // Client. Unfortunately, I've not been able to figure that out. We'll need to set the border size
            // at that point through the callers code (externally), easily done with a control using this class.
            if (m.Msg == WindowsAPI.Constants.NCCALCSIZE)
            {
                hasProjectObjects = tbGLNumber.HasProjectObjects();
                if (!hasProjectObjects && tbGLNumber != null && !String.IsNullOrEmpty(tbGLNumber.GetGrantCode()))
                {
                    hasProjectObjects = true;
                }

                // The strip is measured once, on the first WM_NCCALCSIZE, and is not recomputed on
                // later resizes. Example: bounds 20 high and client 16 high give top 2. With left
                // also 2, _rectDropDown is (0, 2, 8, 16) and _rectBackground is (2, 2, 10, 16).
                if (_rectDropDown == Rectangle.Empty)
                {
                    // Half the difference between outer and client size is one border's thickness,
                    // assuming equal borders on both sides.
                    int top = (EditControl.Bounds.Height - EditControl.ClientRectangle.Height) / 2;
                    int left = (EditControl.Bounds.Width - EditControl.ClientRectangle.Width) / 2;
                    _rectDropDown = new Rectangle(0, top, 8, EditControl.ClientRectangle.Height);
                    _rectBackground = new Rectangle(left, top, 12 - left, _rectDropDown.Height);
                }

                //Decide if we should be doing something
                if (((int)m.WParam) == 0)
                {
                    // With WParam 0, LParam points to a single RECT holding the window rectangle,
                    // which comes back as the client rectangle.
                    RECT rect = 
                        (RECT)Marshal.PtrToStructure(m.LParam, typeof(RECT));
                    if (hasProjectObjects)
                    {
                        // Moves the client's left edge 8 pixels right (X 0 plus width 8).
                        // base.WndProc runs after this, so the default border is still taken off
                        // the narrowed rectangle.
                        rect.Left += _rectDropDown.X + _rectDropDown.Width;
                    }

                    Marshal.StructureToPtr(rect, m.LParam, false);
                    m.Result = IntPtr.Zero;
                }
                else if ((int)m.WParam == 1)
                {
                    m.Result = IntPtr.Zero;
                    // With WParam 1, rect0 holds the proposed window rectangle and becomes the new
                    // client rectangle.
                    nccsp =
                        (NCCALCSIZE_PARAMS)Marshal.PtrToStructure(
                           m.LParam, typeof(NCCALCSIZE_PARAMS));

                    if (hasProjectObjects)
                    {
                        nccsp.rect0.Left += _rectDropDown.X + _rectDropDown.Width;
                    }

                    Marshal.StructureToPtr(nccsp, m.LParam, false);
                }

                // Repaint the client area at its new width.
                EditControl.Invalidate();
            }

            //Message received when the mouse is passing over a particular part of the window. There's
            // a code for the client rect and non-client rect. 
            if (m.Msg == WindowsAPI.Constants.WM_NCHITTEST)
            {
                hasProjectObjects = tbGLNumber.HasProjectObjects();
                if (!hasProjectObjects && tbGLNumber != null && !String.IsNullOrEmpty(tbGLNumber.GetGrantCode()))
                {
                    hasProjectObjects = true;
                }

                if (hasProjectObjects)
                {
                    // LParam carries screen x in the low word and y in the high word; the
                    // Point(int) constructor splits them.
                    Point pos = new Point(unchecked((int)m.LParam.ToInt64()));
                    RECT windowRect;
                    GetWindowRect(this.Handle, out windowRect);
                    pos = new Point(pos.X - windowRect.Left, pos.Y - windowRect.Top);
                    if (_rectDropDown.Contains(pos))
                    {
                        // Returning here skips both base.WndProc calls, so this result is what the
                        // system receives for the strip.
                        m.Result = (IntPtr)0x12; //We need to pass in a value not supported
                        // this circumvents the drawing of the window borders when the mouse is hovering
                        // in this secondary window 
                        return;
                    }
                }
                base.WndProc(ref m);
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Releases the handle, and dereferences the control.
        /// </summary>
        public void FreeResources()
        {
            // Detaches the record and edit control events and stops subclassing. tbGLNumber is null afterwards, so
            // EditControl and the width-nudge handlers must not run on this instance again.
            if (tbGLNumber != null)
            {
                tbGLNumber.RecordLoaded -= new RecordLoadedEventHandler(tbGLNumber_RecordLoaded);
                tbGLNumber.RecordCleared -= new EventHandler(tbGLNumber_RecordCleared);
                tbGLNumber.EditControl.TextChanged -= new EventHandler(EditControl_TextChanged);
                tbGLNumber.EditControl.BackColorChanged -= new EventHandler(tbGLNumber_BackColorChanged);
            }
            IntPtr hwnd = this.Handle;
            ReleaseHandle();
            tbGLNumber = null;
        }
        /// <summary>
        /// Empty until the first WM_NCCALCSIZE. WM_NCPAINT draws nothing while it is empty.
        /// </summary>
        private Rectangle _rectDropDown = Rectangle.Empty;
        private Rectangle _rectBackground = Rectangle.Empty;


    }
}
