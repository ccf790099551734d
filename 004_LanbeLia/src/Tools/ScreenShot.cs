/*
 * Captures screen pixels through Win32 GDI and crops them to the application's open windows.
 * CaptureWindow copies a window's device context into a GDI bitmap with BitBlt and turns it into a
 * managed Image. CaptureScreen applies this to the desktop window, sized to cover the monitors.
 * GetWindowsFromScreenBitmap takes such a capture and draws each form's rectangle into a new
 * bitmap just large enough to hold them. Errors while building images are not thrown; they are
 * stored in LastException and null is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace LanbeLia.Tools
{
    /// <summary>
    /// ScreenShot class - Capturing desktop or any window to Image object
    /// </summary>
    public static class ScreenShot
    {
        /// <summary>
        /// Holds the last error caught by CaptureWindow or GetWindowsFromScreenBitmap. It is shared
        /// by all callers and is not cleared on success.
        /// </summary>
        public static Exception LastException;

        // GDI32.dll
        private sealed class GDI32
        {
            /// <summary>
            /// A raster operation that copies source pixels to the destination unchanged.
            /// </summary>
            public const int SRCCOPY = 0x00CC0020; // BitBlt dwRop parameter

            [DllImport("gdi32.dll")]
            public static extern bool BitBlt(IntPtr hObject,
                int nXDest,
                int nYDest,
                int nWidth,
                int nHeight,
                IntPtr hObjectSource,
                int nXSrc,
                int nYSrc,
                int dwRop);
            [DllImport("gdi32.dll")]
            public static extern IntPtr CreateCompatibleBitmap(IntPtr hDC,
                int nWidth,
                int nHeight);
            [DllImport("gdi32.dll")]
            public static extern IntPtr CreateCompatibleDC(IntPtr hDC);
            [DllImport("gdi32.dll")]
            public static extern bool DeleteDC(IntPtr hDC);
            [DllImport("gdi32.dll")]
            public static extern bool DeleteObject(IntPtr hObject);
            [DllImport("gdi32.dll")]
            public static extern IntPtr SelectObject(IntPtr hDC,
                IntPtr hObject);
        }

        // User32.dll
        private sealed class User32
        {
            /// <summary>
            /// Sequential layout keeps the fields in the left, top, right, bottom order that
            /// GetWindowRect fills through the ref parameter.
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            public struct RECT
            {
                public int left;
                public int top;
                public int right;
                public int bottom;
            }

            [DllImport("user32.dll")]
            public static extern IntPtr GetDesktopWindow();
            [DllImport("user32.dll")]
            public static extern IntPtr GetWindowDC(IntPtr hWnd);
            [DllImport("user32.dll")]
            public static extern IntPtr ReleaseDC(IntPtr hWnd,
                IntPtr hDC);
            [DllImport("user32.dll")]
            public static extern IntPtr GetWindowRect(IntPtr hWnd,
                ref RECT rect);
        }

        /// <summary>
        /// The desktop size used for the capture is worked out in CaptureWindow from
        /// Screen.AllScreens, not from the desktop window's own rectangle.
        /// </summary>
        public static Image CaptureScreen()
        {
            return CaptureWindow(User32.GetDesktopWindow());
        }

        /// <summary>
        /// Returns null when the GDI bitmap cannot be turned into an Image. Every handle it obtains
        /// is released before it returns: the window DC through ReleaseDC, the memory DC through
        /// DeleteDC and the bitmap through DeleteObject in the finally block.
        /// </summary>
        public static Image CaptureWindow(IntPtr handle)
        {
            IntPtr hdcSrc = User32.GetWindowDC(handle);
            User32.RECT windowRect = new User32.RECT();
            User32.GetWindowRect(handle, ref windowRect);
            // The window rectangle is in screen coordinates, so right minus left is the width;
            // left 100 and right 900 give 800.
            int width = windowRect.right - windowRect.left;
            int height = windowRect.bottom - windowRect.top;
            // For the desktop the size is replaced by screens laid side by side: widths are summed
            // and the height is the tallest screen. A 1920x1080 and a 1280x1024 monitor give
            // 3200x1080.
            if (handle == User32.GetDesktopWindow())
            {
                width = 0;
                height = 0;

                foreach (Screen s in Screen.AllScreens)
                {
                    width += s.Bounds.Width;
                    height = Math.Max(height, s.Bounds.Height);
                }
            }

            // The memory DC is compatible with the source, so the bitmap created next matches its
            // pixel format.
            IntPtr hdcDest = GDI32.CreateCompatibleDC(hdcSrc);
            IntPtr hBitmap = GDI32.CreateCompatibleBitmap(hdcSrc, width, height);
            // The previously selected object is kept so it can be put back before the DC is
            // deleted.
            IntPtr hOld = GDI32.SelectObject(hdcDest, hBitmap);

            GDI32.BitBlt(hdcDest, 0, 0, width, height, hdcSrc, 0, 0, GDI32.SRCCOPY);
            // Selecting the old object back detaches the bitmap from the memory DC, so the DC can
            // be deleted while hBitmap stays usable for FromHbitmap.
            GDI32.SelectObject(hdcDest, hOld);
            GDI32.DeleteDC(hdcDest);
            User32.ReleaseDC(handle, hdcSrc);

            try
            {
                // FromHbitmap makes a managed copy of the pixels, which is why the GDI bitmap can
                // be deleted in finally whether or not this call succeeds.
                return Image.FromHbitmap(hBitmap);
            }
            catch (Exception error)
            {
                LastException = error;
                return null;
            }
            finally
            {
                GDI32.DeleteObject(hBitmap);
            }
        }

        public static void CaptureWindowToFile(IntPtr handle, string filename, ImageFormat format)
        {
            Image img = CaptureWindow(handle);
            img.Save(filename, format);
        }

        public static void CaptureScreenToFile(string filename, ImageFormat format)
        {
            Image img = CaptureScreen();
            img.Save(filename, format);
        }

        /// <summary>
        /// Returns null for a null screen image, or when drawing fails with LastException set.
        /// Otherwise it returns a new bitmap the caller must dispose.
        /// </summary>
        public static Bitmap GetWindowsFromScreenBitmap(Image imageScreen, List<Form> listForms)
        {
            if (imageScreen == null)
            {
                return null;
            }

            int height = imageScreen.Height;
            int width = imageScreen.Width;
            // Start values chosen so the first counted form replaces them: llx and lly track the
            // smallest form location, while urx and ury track the largest right and bottom edges.
            int llx = int.MaxValue;
            int lly = int.MaxValue;
            int urx = 0;
            int ury = 0;
           
            foreach (Form openForm in listForms)
            {
                if(openForm.Name == "PopupForm")
                {
                    //
                    //Skip the popup forms becuase they could be up if the graphics or data panel is performing an operation
                    //
                    continue;
                }

                    //
                    //Determine the Total window size
                    //
                    int windowWidth = openForm.Bounds.Width;
                int windowHeight = openForm.Bounds.Height;

                if (openForm.Location.X < llx)
                {
                    llx = openForm.Location.X;
                }
                if (openForm.Location.Y < lly)
                {
                    lly = openForm.Location.Y;
                }

                if (openForm.Location.X + windowWidth > urx)
                {
                    urx = openForm.Location.X + windowWidth;
                }
                if (openForm.Location.Y + windowHeight > ury)
                {
                    ury = openForm.Location.Y + windowHeight;
                }
            }

            // Example: forms at (100,50) sized 800x600 and at (300,200) sized 400x300 give llx
            // 100, lly 50, urx 900 and ury 650, an 800x600 box. With no forms counted, width is 0
            // minus int.MaxValue, which is negative.
            width = urx - llx;
            height = ury - lly;

            try
            {
                // Math.Max turns a zero or negative size, such as the no-form case, into 1, since
                // Bitmap rejects sizes below 1.
                Bitmap newScreenimage = new Bitmap(Math.Max(width, 1), Math.Max(height, 1));
                using (Graphics g = Graphics.FromImage(newScreenimage))
                {
                    //Draw on the form on the BackGround
                    foreach (Form openForm in listForms)
                    {
                        // Form locations are used directly as pixel coordinates in the screen
                        // image, and the destination is shifted by llx and lly. In the example
                        // above, the second form lands at (200,150).
                        Rectangle selectRect = new Rectangle(openForm.Location.X, openForm.Location.Y, openForm.Width, openForm.Height);
                        Rectangle newSelectRect = new Rectangle(openForm.Location.X - (llx), openForm.Location.Y - (lly), selectRect.Width, selectRect.Height);

                        g.DrawImage(imageScreen, newSelectRect, selectRect, GraphicsUnit.Pixel);
                    }
                }

                return newScreenimage;
            }
            catch (Exception error)
            {
                //Something has gone wrong with the Screenshot taking, so return nothing
                LastException = error;

                return null;
            }
        }
    }
}
