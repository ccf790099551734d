/*
 * Reports which desktop visual style is in effect, and turns a bitmap into a copy with a randomly
 * torn bottom and right edge plus a soft drop shadow. CurrentTheme checks the common-controls
 * version, then the uxtheme active flag, then the ThemeManager registry values, and falls back to
 * WindowsClassic at each step. GetTornEdgeBitmap builds a jagged polygon on a copy of the input
 * and passes it to ApplyTornEdges. ApplyTornEdges blanks everything outside the polygon, draws a
 * black mask of the same shape, blurs it with ApplyGaussianBlur, and composes mask then image onto
 * a canvas 5 pixels larger in each dimension. The input bitmap is never drawn on, and the caller
 * owns the returned bitmap.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Drawing.Drawing2D;

using Microsoft.Win32;

namespace LanbeLia.Tools.Drawing
{
    class DrawingTools
    {
        // Supported Themes in XP
        public enum Theme
        {
            WindowsClassic = 0,
            XPBlue = 1,
            XPGreen = 2,
            XPSilver = 3,
            /// <summary>
            /// CurrentTheme never returns DefaultTheme, Windows7Plain or Yosemite.
            /// </summary>
            DefaultTheme = 4,
            Windows7Plain = 5,
            Yosemite = 6
        }

        #region DLLVERSIONINFO struct
        /// <summary>
        /// Field order and int sizes follow the native version structure that DllGetVersion fills,
        /// and cbSize must carry the marshalled size (20 bytes for five ints) before the call.
        /// </summary>
        public struct DLLVERSIONINFO
        {
            public int cbSize;
            public int dwMajorVersion;
            public int dwMinorVersion;
            public int dwBuildNumber;
            public int dwPlatformID;
        }
        #endregion

        [DllImport("Comctl32.dll")]
        private static extern int DllGetVersion(ref DLLVERSIONINFO s);

        [DllImport("UxTheme")]
        private static extern bool IsThemeActive();

        // Getting The Current Theme
        public static Theme CurrentTheme()
        {
            // Stage one: common controls version 6 or later is needed for visual styles. Any
            // exception while querying it, such as a missing export, means testing continues
            // rather than returning classic.
            bool bTestTheme = true;
            try
            {
                DLLVERSIONINFO dvi = new DLLVERSIONINFO();
                dvi.cbSize = Marshal.SizeOf(typeof(DLLVERSIONINFO));
                int Result = DllGetVersion(ref dvi);
                if (dvi.dwMajorVersion >= 6)
                    bTestTheme = true;
                else
                    bTestTheme = false;
            }
            catch (Exception) 
            {
                bTestTheme = true;
            }
    
            if (bTestTheme == false)
                return Theme.WindowsClassic;
    
            // Stage two: with themes switched off the result is classic, whatever the registry
            // says.
            bool bTheme = IsThemeActive();
            if (bTheme == false)
                return Theme.WindowsClassic;
    
            // Stage three: only a ThemeActive string of exactly "1" counts. A missing key, another
            // value, or a null or unrecognised ColorName all fall through to WindowsClassic.
            RegistryKey rk = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\ThemeManager");
            if (rk != null && "1" == (string)rk.GetValue("ThemeActive"))
            {
                string st = ((string)rk.GetValue("ColorName"));
                if (st != null)
                {
                    // The match ignores case, so "normalcolor" also maps to XPBlue.
                    if (string.Compare(st, "NormalColor", true) == 0)
                        return Theme.XPBlue;
                    else if (string.Compare(st, "HomeStead", true) == 0)
                        return Theme.XPGreen;
                    else if (string.Compare(st, "Metallic", true) == 0)
                        return Theme.XPSilver;
                }
            }
            return Theme.WindowsClassic;
        }

        /// <summary>
        /// A candidate vertex of the tear outline. Only points flagged bDisplaced or bIsCorner
        /// reach the final polygon.
        /// </summary>
        private struct TEARPOINT
        {
            public Point pt;
            public bool bDisplaced;
            public bool bIsCorner;
        }

        /// <summary>
        /// Traces a closed outline. It runs along the bottom from the left edge to
        /// CornerBottomRight in 10-pixel steps, then up the right side in 10-row steps to
        /// CornerBottomLeft at the top, then to (0,0) and back down to CornerTopLeft. Each segment
        /// aims at a fresh random depth, so every call gives a different tear. An image under 41
        /// pixels wide or tall gets no steps on that edge.
        /// </summary>
        public static Bitmap GetTornEdgeBitmap(Bitmap origBitmap)
        {
            List<TEARPOINT> lTP = new List<TEARPOINT>();
            Point CornerTopLeft = new Point();
            Point CornerBottomRight = new Point();
            Point CornerBottomLeft = new Point();

            // nTearSpan bounds the random depth: 0 to 23 px beyond a fixed inset of 24/4 = 6.
            // nVertices is both the step count per segment and the segment length in pixels.
            int nTearSpan = 24;
            int nVertices = 10;

            using (Bitmap tempBitmap = new Bitmap(origBitmap))
            {
                Random rand = new Random();
                CornerTopLeft.X = 0;
                // This point sits on the left edge near the bottom. For Height 200 its Y is 193
                // minus 0..23, giving 170..193.
                CornerTopLeft.Y = tempBitmap.Height - 1 - (nTearSpan / 4) - rand.Next() % nTearSpan;
                // Deepest fixed inset of the tear: Width 300 and Height 200 give (269, 169).
                CornerBottomRight.X = tempBitmap.Width - 1 - (nTearSpan / 4) - nTearSpan;
                CornerBottomRight.Y = tempBitmap.Height - 1 - (nTearSpan / 4) - nTearSpan;
                int nOffsetRight = (CornerBottomRight.X - CornerTopLeft.X) / nVertices;
                // Top end of the right edge: Y is 0 and X is inset by 6 plus 0..23 px.
                CornerBottomLeft.X = tempBitmap.Width - 1 - (nTearSpan / 4) - rand.Next() % nTearSpan;
                CornerBottomLeft.Y = 0;
                int nOffsetLeft = (CornerBottomRight.Y - CornerBottomLeft.Y) / nVertices;
                int nXCur = CornerTopLeft.X;
                int nYCur = CornerTopLeft.Y;
                int nHead = 0;
                // Number of whole 10-pixel segments along the bottom. Width 300 gives 269/10 = 26,
                // covering X 1..260.
                nOffsetRight = (CornerBottomRight.X - CornerTopLeft.X) / nVertices;
                for (int x = 1; x <= nOffsetRight; x++)
                {
                    nHead = rand.Next() % nTearSpan;
                    int nDest = CornerTopLeft.X + (x * nVertices);
                    // Each segment gets a new random target depth, between Height-30 and Height-7.
                    int nBase = tempBitmap.Height - 1 - (nTearSpan / 4) - nHead;
                    for (int xv = 1; xv <= nVertices; xv++)
                    {
                        TEARPOINT tp;
                        tp.bDisplaced = false;
                        tp.bIsCorner = false;
                        int xDest = nXCur + xv;
                        // The run is always 10, because nXCur is the previous segment's end.
                        // Integer division therefore turns a rise of -15 into slope -1 and a rise
                        // of -7 into 0, so the step lands near nBase, not on it.
                        int yDest = ((nBase - nYCur) / (nDest - nXCur)) * (xDest - nXCur) + nYCur;
                        // With nTearSpan 24 the divisor is 2 + 0 = 2. Every even vertex, 5 per
                        // segment including the last, is moved 0..2 px up or down and kept for the
                        // polygon.
                        if ((xv % (2 + nTearSpan / 12 / 3)) == 0)
                        {
                            tp.bDisplaced = true;
                            if (rand.Next() % 2 == 1)
                                yDest += rand.Next() % (3 + (nTearSpan / 12 / 3));
                            else
                                yDest -= rand.Next() % (3 + (nTearSpan / 12 / 3));
                        }
                        Point myPt = new Point(xDest, yDest);
                        tp.pt = myPt;
                        lTP.Add(tp);
                        // The segment's last point, displacement included, becomes the start of
                        // the next segment, so the outline stays continuous.
                        if (xv == nVertices)
                        {
                            nXCur = xDest;
                            nYCur = yDest;
                        }
                    }
                }
                // When the span is not a multiple of 10 the loop stops short, so the corner itself
                // is appended. In the 300-wide example the remainder is 9 and (269,169) is added.
                if (((CornerBottomRight.X - CornerTopLeft.X) % nVertices) != 0)
                {
                    TEARPOINT tp;
                    tp.bDisplaced = false;
                    tp.bIsCorner = true;
                    tp.pt = CornerBottomRight;
                    lTP.Add(tp);
                }
                nXCur = CornerBottomRight.X;
                nYCur = CornerBottomRight.Y;
                // The right edge runs upward from CornerBottomRight.Y toward 0 in
                // CornerBottomRight.Y / 10 segments.
                nOffsetLeft = (CornerBottomRight.Y - CornerBottomLeft.Y) / nVertices;
                for (int y = 1; y <= nOffsetLeft; y++)
                {
                    nHead = rand.Next() % nTearSpan;
                    // Here yDest holds the segment's target X (a random inset from the right), and
                    // xBase holds its target Y.
                    int yDest = tempBitmap.Width - 1 - (nTearSpan / 4) - nHead;
                    int xBase = CornerBottomRight.Y - (y * nVertices);
                    for (int yv = 1; yv <= nVertices; yv++)
                    {
                        TEARPOINT tp;
                        tp.bDisplaced = false;
                        tp.bIsCorner = false;
                        int yCur = nYCur - yv;
                        int xCur;
                        // A zero horizontal run gives a purely vertical step, which is handled
                        // directly.
                        if (yDest == nXCur)
                            xCur = nXCur;
                        else
                            xCur = (int)((yCur - nYCur) / ((float)(xBase - nYCur) / (float)(yDest - nXCur)) + nXCur);
                        // Same every-second-vertex rule as the bottom edge, but the jitter moves X
                        // instead of Y.
                        if ((yv % (2 + nTearSpan / 12 / 3)) == 0)
                        {
                            tp.bDisplaced = true;
                            if (rand.Next() % 2 == 1)
                                xCur += rand.Next() % (3 + (nTearSpan / 12 / 3));
                            else
                                xCur -= rand.Next() % (3 + (nTearSpan / 12 / 3));
                        }
                        Point myPt = new Point(xCur, yCur);
                        tp.pt = myPt;
                        lTP.Add(tp);
                        if (yv == nVertices)
                        {
                            nXCur = xCur;
                            nYCur = yCur;
                        }
                    }
                }
                // Same gap-closing rule at the top. If CornerBottomRight.Y is a multiple of 10,
                // this corner is skipped and the outline goes from the last right-edge point
                // straight to (0,0).
                if (((CornerBottomRight.Y - CornerBottomLeft.Y) % nVertices) != 0)
                {
                    TEARPOINT tp;
                    tp.bDisplaced = false;
                    tp.bIsCorner = true;
                    tp.pt = CornerBottomLeft;
                    lTP.Add(tp);
                }
                // The origin and the lower left-edge point close the shape, so the image's top and
                // left edges stay straight.
                TEARPOINT tpTopLeft;
                tpTopLeft.bDisplaced = false;
                tpTopLeft.bIsCorner = true;
                tpTopLeft.pt = new Point(0, 0);
                lTP.Add(tpTopLeft);
                TEARPOINT tpBottomLeft;
                tpBottomLeft.bDisplaced = false;
                tpBottomLeft.bIsCorner = true;
                tpBottomLeft.pt = CornerTopLeft;
                lTP.Add(tpBottomLeft);

                // Only jittered and corner points form the polygon, so the visible tear is a chain
                // of short straight lines between every second vertex.
                List<Point> vPoints = new List<Point>();
                for (int i = 0; i < lTP.Count; i++)
                    if (lTP[i].bDisplaced || lTP[i].bIsCorner)
                        vPoints.Add(new Point(lTP[i].pt.X, lTP[i].pt.Y));
                // ApplyTornEdges returns a new bitmap, so disposing tempBitmap when the using
                // block ends leaves the result usable.
                return ApplyTornEdges(tempBitmap, vPoints);
            }
        }

        /// <summary>
        /// Changes origBitmap in place, turning the area outside the polygon transparent. Returns a
        /// new canvas 5 px wider and taller that holds the shadow and the cut image.
        /// </summary>
        private static Bitmap ApplyTornEdges(Bitmap origBitmap, List<Point> regionPoints)
        {
            GraphicsPath grPath = new GraphicsPath();
            grPath.AddPolygon(regionPoints.ToArray());
            grPath.CloseFigure();
            Bitmap returnBitmap = null;

            using (Bitmap maskBitmap = new Bitmap(origBitmap.Width, origBitmap.Height, PixelFormat.Format32bppArgb))
            {
                returnBitmap = new Bitmap(origBitmap.Width + 5, origBitmap.Height + 5, PixelFormat.Format32bppArgb);

                using (Graphics gbg = Graphics.FromImage(origBitmap))
                {
                    // The area outside the polygon is painted magenta and then keyed out. Keying
                    // works by colour, so pixels inside the polygon that are already exactly
                    // Color.Magenta become transparent too.
                    gbg.SetClip(new Region(grPath), CombineMode.Exclude);
                    gbg.FillRectangle(new SolidBrush(Color.Magenta), new Rectangle(0, 0, origBitmap.Width, origBitmap.Height));
                    origBitmap.MakeTransparent(Color.Magenta);
                }

                using (Graphics mg = Graphics.FromImage(maskBitmap))
                {
                    // The mask is opaque black inside the outline and transparent outside, which
                    // gives the shadow its shape.
                    mg.SetClip(new Region(grPath), CombineMode.Replace);
                    mg.FillRectangle(new SolidBrush(Color.Black), new Rectangle(0, 0, origBitmap.Width, origBitmap.Height));

                    mg.SetClip(new Region(grPath), CombineMode.Exclude);
                    mg.FillRectangle(new SolidBrush(Color.Magenta), new Rectangle(0, 0, origBitmap.Width, origBitmap.Height));

                    maskBitmap.MakeTransparent(Color.Magenta);
                }

                // The blur softens the mask's edge, and the 5 px offset below places it down and
                // to the right of the tear.
                ApplyGaussianBlur(maskBitmap);

                using (Graphics g = Graphics.FromImage(returnBitmap))
                {
                    // The shadow is drawn first so the cut image covers it, except where it
                    // extends past the torn edge.
                    g.DrawImage(maskBitmap, new Point(5, 5));
                    g.DrawImage(origBitmap, new Point(0, 0));
                }
            }
            return returnBitmap;
        }

        /// <summary>
        /// Applies a 3x3 kernel in place, reading neighbours from a clone so blurred pixels never
        /// feed later ones. Weights are 1 at the corners, 3 on the edges and 4 at the centre,
        /// totalling 20 but divided by 16. One is then added and the result clamped, so a uniform
        /// 200 becomes 251, 0 becomes 1, and 255 stays 255. The outermost row and column keep their
        /// values.
        /// </summary>
        public static unsafe void ApplyGaussianBlur(Bitmap bitmap)
        {
            int weight = 3;
            int kernelSize = 16;

            Bitmap OldBitmap = (Bitmap)bitmap.Clone();
            BitmapData srcData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            BitmapData dstData = OldBitmap.LockBits(new Rectangle(0, 0, OldBitmap.Width, OldBitmap.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            int stride = srcData.Stride;
            int stride2 = stride * 2;
            System.IntPtr Scan0 = srcData.Scan0;
            System.IntPtr SrcScan0 = dstData.Scan0;

            // p writes into bitmap while pSrc reads the clone. Both move together from the
            // top-left byte of the current 3x3 window.
            byte* p = (byte*)(void*)Scan0;
            byte* pSrc = (byte*)(void*)SrcScan0;

            // After Width-2 pixels the pointers have advanced (Width-2)*4 bytes, and adding this
            // lands on the next row. For Width 100 and stride 400, that is 392 + 8 = 400.
            int nOffset = stride + 8 - bitmap.Width * 4;
            int nWidth = bitmap.Width - 2;
            int nHeight = bitmap.Height - 2;
            int nPixel;

            for (int x = 0; x < nHeight; ++x)
            {
                for (int y = 0; y < nWidth; ++y)
                {
                    // Format32bppArgb stores each pixel's bytes as B, G, R, A. Offsets 2, 6 and 10
                    // are therefore the red bytes of three neighbours, and 6 + stride is the
                    // centre pixel's red.
                    nPixel =
                        ((pSrc[2] +
                        pSrc[6] * weight +
                        pSrc[10] +
                        pSrc[2 + stride] * weight +
                        pSrc[6 + stride] * 4 +
                        pSrc[10 + stride] * weight +
                        pSrc[2 + stride2] +
                        pSrc[6 + stride2] * weight +
                        pSrc[10 + stride2]) / kernelSize) + 1;

                    if (nPixel < 0)
                        nPixel = 0;
                    if (nPixel > 255)
                        nPixel = 255;

                    p[6 + stride] = (byte)nPixel;

                    // The green channel, one byte below red.
                    nPixel =
                        ((pSrc[1] +
                        pSrc[5] * weight +
                        pSrc[9] +
                        pSrc[1 + stride] * weight +
                        pSrc[5 + stride] * 4 +
                        pSrc[9 + stride] * weight +
                        pSrc[1 + stride2] +
                        pSrc[5 + stride2] * weight +
                        pSrc[9 + stride2]) / kernelSize) + 1;

                    if (nPixel < 0)
                        nPixel = 0;
                    if (nPixel > 255)
                        nPixel = 255;

                    p[5 + stride] = (byte)nPixel;

                    // The blue channel, the first byte of each pixel.
                    nPixel =
                        ((pSrc[0] +
                        pSrc[4] * weight +
                        pSrc[8] +
                        pSrc[stride] * weight +
                        pSrc[4 + stride] * 4 +
                        pSrc[8 + stride] * weight +
                        pSrc[stride2] +
                        pSrc[4 + stride2] * weight +
                        pSrc[8 + stride2]) / kernelSize) + 1;

                    if (nPixel < 0)
                        nPixel = 0;
                    if (nPixel > 255)
                        nPixel = 255;

                    p[4 + stride] = (byte)nPixel;

                    // The alpha channel, which blurs the mask's opaque area into its transparent
                    // surroundings.
                    nPixel =
                        ((pSrc[3] +
                        pSrc[7] * weight +
                        pSrc[11] +
                        pSrc[3 + stride] * weight +
                        pSrc[7 + stride] * 4 +
                        pSrc[11 + stride] * weight +
                        pSrc[3 + stride2] +
                        pSrc[7 + stride2] * weight +
                        pSrc[11 + stride2]) / kernelSize) + 1;

                    if (nPixel < 0)
                        nPixel = 0;
                    if (nPixel > 255)
                        nPixel = 255;

                    p[3 + stride] = (byte)nPixel;

                    p += 4;
                    pSrc += 4;
                }
                p += nOffset;
                pSrc += nOffset;
            }
            // Unlocking writes the blurred bytes back into bitmap. The clone served only as the
            // read source.
            bitmap.UnlockBits(srcData);
            OldBitmap.UnlockBits(dstData);
        }
    }
}
