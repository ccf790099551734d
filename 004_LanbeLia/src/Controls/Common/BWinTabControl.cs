/*
 * Draws a Windows Forms tab control entirely by itself and adds keyboard and focus handling on top
 * of the standard TabControl. OnPaint hands all painting to DrawControl, which fills the
 * background with the parent's color, frames the page area, recolors each page and calls DrawTab
 * for every tab. DrawTab gets an outline from GetTabDrawingPoints, fills it through DrawTabTop and
 * then writes the caption. The Alignment, Multiline and ItemSize wrappers limit the layout to top,
 * bottom or left tabs. Selecting a tab by click, index change or mnemonic moves focus to the first
 * control on the new page through FocusFirstControlIfNecessary, and per-page caption colors are
 * kept as a flag in a dictionary in the page's Tag.
 */
using LanbeLia.Dialog.Base;
using LanbeLia.Interfaces;
using LanbeLia.Settings;
using LanbeLia.UserInterface;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace LanbeLia.Controls.Common
{
    [ToolboxBitmap(typeof(TabControl))]
    public class BWinTabControl : TabControl, IThemedControl
    {
        /// <summary>
        /// Background painted behind the tabs. DrawControl overwrites it on every paint with the
        /// color from ControlManager.FindParentControlColor, so a value set through
        /// TabControlBackColor lasts only until the next paint.
        /// </summary>
        private Color _TabControlBackColor = BControlColors.FormBackColor;
        private IContainer components;

        /// <summary>
        /// Re-exposes the base page collection so the designer edits it with
        /// TabpageExCollectionEditor, which adds plain TabPage items.
        /// </summary>
        [EditorAttribute(typeof(TabpageExCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public TabControl.TabPageCollection TabPages
        {
            get { return base.TabPages; }
        }

        [Browsable(true)]
        [Category("Appearance")]
        [Description("Set this to the backcolor of the tab control's parent")]
        public Color TabControlBackColor
        {
            get { return _TabControlBackColor; }
            set { _TabControlBackColor = value; Invalidate(); }
        }

        /// <summary>
        /// Read only by DrawTab, where it lets SelectedItemTextColor replace the default caption
        /// color of the selected tab. The setter does not repaint, so a change shows at the next
        /// paint.
        /// </summary>
        private bool _OverrideSelectedItemTextColor = false;
        [DefaultValue(false)]
        public bool OverrideSelectedItemTextColor
        {
            get
            {
                return _OverrideSelectedItemTextColor;
            }
            set
            {
                if (_OverrideSelectedItemTextColor == value)
                    return;
                _OverrideSelectedItemTextColor = value;
            }
        }

        private Color _SelectedItemTextColor = BControlColors.TabPageForeColor;
        [Browsable(true)]
        [Category("Appearance")]
        [Description("The color of the text for the selected tab")]
        public Color SelectedItemTextColor
        {
            get { return _SelectedItemTextColor; }
            set { _SelectedItemTextColor = value; Invalidate(); }
        }

        /// <summary>
        /// Chooses the color DrawControl gives every page: FormBackColor when true,
        /// GroupPanelBackColor when false. The setter does not repaint, so pages change at the next
        /// paint.
        /// </summary>
        private bool _InsideGroupPanel = false;
        [Category("Appearance")]
        [Description("Set this to true if the tab is inside a GroupPanel, it will make it a lighter color so it has a contrast in colors")]
        public bool InsideGroupPanel
        {
            get
            {
                return _InsideGroupPanel;
            }
            set
            {
                if (_InsideGroupPanel == value)
                    return;
                _InsideGroupPanel = value;
            }
        }

        public new TabAlignment Alignment
        {
            get { return base.Alignment; }
            set
            {
                // Right is never applied; it is turned into Top before anything else happens.
                TabAlignment newAlignment = value;
                if (newAlignment == TabAlignment.Right)
                {
                    newAlignment = TabAlignment.Top;
                }
                TabAlignment oldAlignment = base.Alignment;
                base.Alignment = newAlignment;
                // Left always forces fixed-size tabs of 35 by 100 and returns early, so these
                // settings are applied again even when Left was already set.
                if (newAlignment == TabAlignment.Left)
                {
                    base.SizeMode = TabSizeMode.Fixed;
                    base.ItemSize = new Size(35, 100);
                    base.DrawMode = TabDrawMode.Normal;
                    return;
                }
                // Any other real change of alignment, such as Left to Bottom, resets to normal
                // sizing with a 73 by 21 item size. Setting the same Top or Bottom again leaves
                // the size settings untouched.
                if (oldAlignment != newAlignment)
                {
                    base.SizeMode = TabSizeMode.Normal;
                    base.ItemSize = new Size(73, 21);
                    base.DrawMode = TabDrawMode.Normal;
                }
            }
        }

        /// <summary>
        /// Clamps each dimension to at least 1, so an assigned (0, 21) is stored as (1, 21).
        /// </summary>
        public new Size ItemSize
        {
            get { return base.ItemSize; }
            set
            {
                if (value.Width < 1)
                    value.Width = 1;
                if (value.Height < 1)
                    value.Height = 1;
                base.ItemSize = value;
            }
        }

        public new TabSizeMode SizeMode
        {
            get { return base.SizeMode; }
            set { base.SizeMode = value; }
        }

        public new TabDrawMode DrawMode
        {
            get { return base.DrawMode; }
            set { base.DrawMode = value; }
        }

        /// <summary>
        /// Hidden from the property grid. Left-aligned tabs ignore the value, Bottom always forces
        /// single-line, and only Top accepts it. Turning it on at Top also switches the size mode
        /// to FillToRight.
        /// </summary>
        [Browsable(false)]
        public new bool Multiline
        {
            get { return base.Multiline; }
            set
            {
                if (Alignment == TabAlignment.Left)
                    return;
                if (Alignment != TabAlignment.Top)
                {
                    base.Multiline = false;
                    return;
                }
                base.Multiline = value;
                if (value)
                {
                    SizeMode = TabSizeMode.FillToRight;
                }
            }
        }

        private const int nMargin = 5;

        /// <summary>
        /// Native font handle last passed to the window in OnFontChanged. It is kept so the
        /// previous handle can be freed when the font changes again and in Dispose.
        /// </summary>
        private IntPtr _hFont = IntPtr.Zero;

        /// <summary>
        /// Frees a GDI object, here the font handle created by Font.ToHfont.
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// UserPaint, AllPaintingInWmPaint and double buffering make OnPaint the only drawing, with
        /// no separate background erase. At run time the control cannot be selected and redraws on
        /// every resize. In the designer those two styles are left as they are.
        /// </summary>
        public BWinTabControl()
        {
            InitializeComponent();
            this.Font = new Font("Tahoma", 8.25F);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.ContainerControl, true);
            if (!ControlTools.DesignMode())
            {
                this.SetStyle(ControlStyles.Selectable, false);
                this.SetStyle(ControlStyles.ResizeRedraw, true);
            }
            this.TabStop = false;
        }

        /// <summary>
        /// Every control added, including each TabPage, is passed to
        /// BRALANORForm.HandleBindableControls.
        /// </summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            BRALANORForm.HandleBindableControls(e.Control);
        }

        /// <summary>
        /// Ctrl+Tab moves to the next page, wraps from the last page back to the first, and is
        /// always consumed. With three pages and index 2 it selects page 0. With no pages nothing
        /// changes, but the key is still consumed.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (msg.Msg == 0x100 || msg.Msg == 0x104)          // WM_KEYDOWN || WM_SYSKEYDOWN
            {
                if (keyData == (Keys.Control | Keys.Tab))
                {
                    if (this.SelectedIndex == this.TabCount - 1 && this.TabCount > 0)
                    {
                        this.SelectedTab = this.TabPages[0];
                    }
                    else if (this.SelectedIndex < this.TabCount - 1)
                    {
                        this.SelectedTab = this.TabPages[this.SelectedIndex + 1];
                    }
                    return true;
                }
                else
                {
                    // When a BButton has focus, plain digit keys from the main row or the keypad
                    // are swallowed here and never reach the tab control or its pages. Alt plus a
                    // digit still passes on.
                    if (ControlManager.GetFocusedControl() is BButton)
                    {
                        // Only Alt is stripped, so the range test below matches digits that carry
                        // no other modifier. Shift+5 or Ctrl+5 fall outside both ranges and pass
                        // through.
                        Keys key = keyData & ~Keys.Alt;

                        if ((key >= Keys.NumPad0 && key <= Keys.NumPad9) || (key >= Keys.D0 && key <= Keys.D9))
                        {
                            if ((keyData & Keys.Alt) != Keys.Alt)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Base painting is not called; DrawControl paints the whole client area.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            DrawControl(e.Graphics);
        }

        /// <summary>
        /// Mnemonics are handled only at run time, by CharCodeIsMnemonic, which also selects the
        /// matching page.
        /// </summary>
        protected override bool ProcessMnemonic(char charCode)
        {
            if (ControlTools.DesignMode())
                return false;
            if (this.CharCodeIsMnemonic(charCode))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Converts the new font to a native handle and passes it straight to the control's own
        /// window procedure as a message carrying that handle. It then frees the handle sent last
        /// time and keeps the new one. Reading Handle creates the window if it does not exist yet.
        /// </summary>
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            if (ControlTools.DesignMode())
                return;
            IntPtr hFont = this.Font.ToHfont();
            Message msg = Message.Create(this.Handle, 0x0030, hFont, new IntPtr(0));
            this.WndProc(ref msg);
            if (_hFont != IntPtr.Zero)
                DeleteObject(_hFont);
            _hFont = hFont;
        }

        /// <summary>
        /// At run time the font is reset to Tahoma 8.25 after creation, which runs OnFontChanged
        /// again. ControlTools.SetFontSize is then applied to the control.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (ControlTools.DesignMode())
                return;
            //No matter what, Tabs should always have the same font
            this.Font = new Font("Tahoma", 8.25F);
            ControlTools.SetFontSize(this);

            this.TabStop = false;
        }

        /// <summary>
        /// The native font handle is freed on both the disposing and the finalizer paths, after the
        /// base control has released its window. The field is zeroed so a second call does not free
        /// it again.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            if (_hFont != IntPtr.Zero)
            {
                DeleteObject(_hFont);
                _hFont = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Runs after the base raises SelectedIndexChanged. Passing false means focus moves to the
        /// new page only when no other visible control holds it.
        /// </summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (ControlTools.DesignMode())
                return;
            FocusFirstControlIfNecessary(false);
        }

        /// <summary>
        /// A click on the tab strip gets the same focus handling as a change of index, which also
        /// covers clicking the tab that is already selected.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (ControlTools.DesignMode())
                return;
            FocusFirstControlIfNecessary(false);
        }

        /// <summary>
        /// Scans pages in order and takes the first whose caption has charCode as its &amp;
        /// mnemonic, so with two pages both marked &amp;A the earlier one wins. Passing true moves
        /// focus to that page's first control even when another control holds it.
        /// </summary>
        private bool CharCodeIsMnemonic(char charCode)
        {
            foreach (TabPage tPg in this.TabPages)
            {
                if (Control.IsMnemonic(charCode, tPg.Text))
                {
                    this.SelectedTab = tPg;
                    FocusFirstControlIfNecessary(true);
                    return true;
                }
            }
            return false;
        }

        private void DrawControl(Graphics g)
        {
            // Hidden controls skip painting entirely.
            if (!Visible)
                return;
            Rectangle r = ClientRectangle;
            Rectangle rTabArea = DisplayRectangle;
            _TabControlBackColor = ControlManager.FindParentControlColor(this);
            using (SolidBrush br = new SolidBrush(_TabControlBackColor))
            {
                g.FillRectangle(br, r);
            }

            // DisplayRectangle is the page area. Widening it by the 3D border width places the
            // frame just outside the pages.
            int nDelta = SystemInformation.Border3DSize.Width;
            using (Pen border = new Pen(BControlColors.GroupPanelBorderColor))
            {
                rTabArea.Inflate(nDelta, nDelta);
                g.DrawRectangle(border, rTabArea);
            }

            Region rSaveRegion = g.Clip;
            int nSelWidthDelta = rTabArea.Width + nMargin;
            Rectangle rSelection = new Rectangle(rTabArea.Left, r.Top, nSelWidthDelta - nMargin, r.Height);

            // Page colors are set only when they differ, because each Refresh repaints the page.
            // Later paints of the tab control therefore cause no extra page repaints.
            for (int i = 0; i < TabCount; i++)
            {
                if (_InsideGroupPanel)
                {
                    if (TabPages[i].BackColor != BControlColors.FormBackColor)
                    {
                        TabPages[i].BackColor = BControlColors.FormBackColor;
                        TabPages[i].Refresh();
                    }
                }
                else
                {
                    if (TabPages[i].BackColor != BControlColors.GroupPanelBackColor)
                    {
                        TabPages[i].BackColor = BControlColors.GroupPanelBackColor;
                        TabPages[i].Refresh();
                    }
                }
                DrawTab(g, TabPages[i], i);
            }
            // Two rectangles in the selected page's color, one and two pixels inside the frame,
            // fill the band between the frame and the page with the page's own color.
            if (SelectedTab != null)
            {
                TabPage tSelect = SelectedTab;
                Color c = tSelect.BackColor;
                using (Pen p = new Pen(c))
                {
                    rTabArea.Offset(1, 1);
                    rTabArea.Width -= 2;
                    rTabArea.Height -= 2;
                    g.DrawRectangle(p, rTabArea);
                    rTabArea.Width -= 1;
                    rTabArea.Height -= 1;
                    g.DrawRectangle(p, rTabArea);
                }
            }
        }

        /// <summary>
        /// Builds a closed seven-point outline whose first and last points match, with the two
        /// outer corners cut by 3 pixels. For Top and bounds (10, 0, 60, 20) the points are
        /// (10,20), (10,3), (13,0), (67,0), (70,3), (70,20), (10,20). For Left the open side faces
        /// right. Any other alignment leaves all seven points at (0,0).
        /// </summary>
        private void GetTabDrawingPoints(Rectangle rectBounds, out Point[] pt)
        {
            pt = new Point[7];
            if (this.Alignment == TabAlignment.Top)
            {
                pt[0] = new Point(rectBounds.Left, rectBounds.Bottom);
                pt[1] = new Point(rectBounds.Left, rectBounds.Top + 3);
                pt[2] = new Point(rectBounds.Left + 3, rectBounds.Top);
                pt[3] = new Point(rectBounds.Right - 3, rectBounds.Top);
                pt[4] = new Point(rectBounds.Right, rectBounds.Top + 3);
                pt[5] = new Point(rectBounds.Right, rectBounds.Bottom);
                pt[6] = new Point(rectBounds.Left, rectBounds.Bottom);
            }
            else if (this.Alignment == TabAlignment.Bottom)
            {
                pt[0] = new Point(rectBounds.Left, rectBounds.Top);
                pt[1] = new Point(rectBounds.Right, rectBounds.Top);
                pt[2] = new Point(rectBounds.Right, rectBounds.Bottom - 3);
                pt[3] = new Point(rectBounds.Right - 3, rectBounds.Bottom);
                pt[4] = new Point(rectBounds.Left + 3, rectBounds.Bottom);
                pt[5] = new Point(rectBounds.Left, rectBounds.Bottom - 3);
                pt[6] = new Point(rectBounds.Left, rectBounds.Top);
            }
            else if (this.Alignment == TabAlignment.Left)
            {
                pt[0] = new Point(rectBounds.Right, rectBounds.Bottom);
                pt[1] = new Point(rectBounds.Left + 3, rectBounds.Bottom);
                pt[2] = new Point(rectBounds.Left, rectBounds.Bottom - 3);
                pt[3] = new Point(rectBounds.Left, rectBounds.Top + 3);
                pt[4] = new Point(rectBounds.Left + 3, rectBounds.Top);
                pt[5] = new Point(rectBounds.Right, rectBounds.Top);
                pt[6] = new Point(rectBounds.Right, rectBounds.Bottom);
            }
        }

        /// <summary>
        /// Fills the tab in two passes. A selected tab first gets a gradient between
        /// SelectedBackColor and GroupPanelBackColor, reversed for Bottom so the stronger color
        /// lies at the outer edge. Its outline is then rebuilt 2 pixels smaller and shifted by 2
        /// pixels, down and right for Top and Left, up and right for Bottom, so the second fill
        /// leaves part of that gradient visible. Because pt is reassigned only locally, the
        /// caller's outline stays unchanged.
        /// </summary>
        private void DrawTabTop(Graphics g, Rectangle rectBounds, Point[] pt, bool bSelected)
        {

            if (bSelected)
            {
                Rectangle r = rectBounds;
                Color c1 = this.Alignment == TabAlignment.Bottom ? BControlColors.GroupPanelBackColor : BControlColors.SelectedBackColor;
                Color c2 = this.Alignment == TabAlignment.Bottom ? BControlColors.SelectedBackColor : BControlColors.GroupPanelBackColor;
                using (LinearGradientBrush br = new LinearGradientBrush(r, c1, c2, this.Alignment == TabAlignment.Left ? LinearGradientMode.Horizontal : LinearGradientMode.Vertical))
                {
                    g.FillPolygon(br, pt);
                }


                rectBounds.Height -= 2;
                rectBounds.Width -= 2;
                rectBounds.Width = Math.Max(1, rectBounds.Width);
                rectBounds.Height = Math.Max(1, rectBounds.Height);

                GetTabDrawingPoints(rectBounds, out pt);
                for (int i = 0; i < pt.Length; i++)
                {
                    if (this.Alignment == TabAlignment.Bottom)
                    {
                        pt[i].X += 2;
                        pt[i].Y -= 2;
                    }
                    else
                    {
                        pt[i].X += 2;
                        pt[i].Y += 2;
                    }
                }
                rectBounds.Height += 2;
                rectBounds.Width += 2;
            }

            // LinearGradientBrush rejects a rectangle with zero width or height, so both sizes are
            // kept at 1 or more.
            rectBounds.Width = Math.Max(1, rectBounds.Width);
            rectBounds.Height = Math.Max(1, rectBounds.Height);
            
            Rectangle r2 = rectBounds;
            Color c3 = Color.White;
            Color c4 = BControlColors.GroupPanelBackColor;
            using (LinearGradientBrush br2 = new LinearGradientBrush(r2, c3, c4, this.Alignment == TabAlignment.Left ? LinearGradientMode.Horizontal : LinearGradientMode.Vertical))
            {
                // The blend replaces the white-to-panel gradient. It holds GroupPanelBackColor at
                // both ends and up to 5 percent in, rises to a much lighter tint of it at 20
                // percent, and returns to the panel color from 80 percent on.
                ColorBlend x = new ColorBlend();
                Color c5 = ControlPaint.LightLight(BControlColors.GroupPanelBackColor);
                x.Colors = new Color[] { Color.FromArgb(255, BControlColors.GroupPanelBackColor), Color.FromArgb(255, BControlColors.GroupPanelBackColor), c5, Color.FromArgb(255, BControlColors.GroupPanelBackColor), Color.FromArgb(255, BControlColors.GroupPanelBackColor), BControlColors.GroupPanelBackColor };
                x.Positions = new float[] { 0.0f, 0.05f, 0.20f, 0.80f, 0.95f, 1.0f };
                br2.InterpolationColors = x;
                g.FillPolygon(br2, pt);
            }


        }

        /// <summary>
        /// Paints one tab: fill, outline, joining lines for the selected tab, then the caption. The
        /// rectangle from GetTabRect serves both as the outline's bounds and, as floats, as the
        /// text area.
        /// </summary>
        private void DrawTab(Graphics g, TabPage tabPage, int nIndex)
        {

            Rectangle recBounds = GetTabRect(nIndex);
            RectangleF tabTextArea = (RectangleF)GetTabRect(nIndex);
            bool bSelected = (SelectedIndex == nIndex);
            Point[] pt;

            GetTabDrawingPoints(recBounds, out pt);

            // Anti-aliasing applies only to the fill and the outline. It is restored before the
            // straight joining lines are drawn.
            SmoothingMode SmthMode = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            DrawTabTop(g, recBounds, pt, bSelected);

            Color tabBorderColor = BControlColors.GroupPanelBorderColor;
            if (!bSelected)
            {
                // Unselected tabs get a lighter border than the selected one.
                tabBorderColor = ControlPaint.Light(BControlColors.GroupPanelBorderColor);
            }
            using (Pen p = new Pen(tabBorderColor))
            {
                g.DrawPolygon(p, pt);
            }
            g.SmoothingMode = SmthMode;
            // For the selected tab, lines in the page's back color are drawn over the side that
            // touches the page, two rows for Top and three for Bottom and Left, so the tab and the
            // page read as one surface.
            if (bSelected)
            {
                using (Pen p = new Pen(tabPage.BackColor))
                {
                    switch (this.Alignment)
                    {
                        case TabAlignment.Top:
                            g.DrawLine(p, recBounds.Left + 1, recBounds.Bottom, recBounds.Right - 1, recBounds.Bottom);
                            g.DrawLine(p, recBounds.Left + 1, recBounds.Bottom + 1, recBounds.Right - 1, recBounds.Bottom + 1);
                            break;
                        case TabAlignment.Bottom:
                            g.DrawLine(p, recBounds.Left + 1, recBounds.Top, recBounds.Right - 1, recBounds.Top);
                            g.DrawLine(p, recBounds.Left + 1, recBounds.Top - 1, recBounds.Right - 1, recBounds.Top - 1);
                            g.DrawLine(p, recBounds.Left + 1, recBounds.Top - 2, recBounds.Right - 1, recBounds.Top - 2);
                            break;
                        case TabAlignment.Left:
                            g.DrawLine(p, recBounds.Right, recBounds.Top + 1, recBounds.Right, recBounds.Bottom - 1);
                            g.DrawLine(p, recBounds.Right - 1, recBounds.Top + 3, recBounds.Right - 1, recBounds.Bottom - 1);
                            g.DrawLine(p, recBounds.Right - 2, recBounds.Top + 3, recBounds.Right - 2, recBounds.Bottom - 1);
                            break;
                    }
                }
            }
            using (StringFormat stringFormat = new StringFormat())
            {
                // Left tabs get their caption indented 3 pixels and left-aligned, and others are
                // centered. HotkeyPrefix.Show draws the & mnemonic as an underline instead of a
                // literal ampersand.
                if (this.Alignment == TabAlignment.Left)
                {
                    tabTextArea.X += 3;
                    tabTextArea.Width -= 3;
                    stringFormat.Alignment = StringAlignment.Near;
                    stringFormat.LineAlignment = StringAlignment.Center;
                }
                else
                {
                    stringFormat.Alignment = StringAlignment.Center;
                    stringFormat.LineAlignment = StringAlignment.Center;
                }
                stringFormat.HotkeyPrefix = HotkeyPrefix.Show;

                // Caption color is chosen in order, each later rule winning. It starts as
                // TabPageForeColor, lightened for unselected tabs. The selected tab uses
                // SelectedItemTextColor when OverrideSelectedItemTextColor is on. The page's own
                // ForeColor wins when its Tag dictionary holds OverrideFontColor set to true.
                Color tabFontColor = BControlColors.TabPageForeColor;
                if (!bSelected)
                {
                    tabFontColor = ControlPaint.Light(tabFontColor);
                }
                else
                {
                    if (this.OverrideSelectedItemTextColor)
                    {
                        tabFontColor = this.SelectedItemTextColor;
                    }
                }

                // A Tag of any other type, or a value under the key that is not a bool, is
                // ignored.
                if (tabPage != null && tabPage.Tag != null && tabPage.Tag is Dictionary<string, object>)
                {
                    Dictionary<string, object> dict = tabPage.Tag as Dictionary<string, object>;
                    if (dict.ContainsKey("OverrideFontColor") && dict["OverrideFontColor"] is bool && (bool)dict["OverrideFontColor"])
                    {
                        tabFontColor = tabPage.ForeColor;
                    }
                }

                using (SolidBrush fontBrush = new SolidBrush(tabFontColor))
                {
                    g.DrawString(tabPage.Text, Font, fontBrush, tabTextArea, stringFormat);
                }
            }
        }

        /// <summary>
        /// Clears a font color override for a specific tab page
        /// </summary>
        public void ClearCustomFontColor(TabPage tabPage)
        {
            // A page with no Tag has never been given an override, so there is nothing to clear.
            // The flag is set to false rather than removed, which makes DrawTab fall back to the
            // computed color while ForeColor keeps its value.
            if (tabPage.Tag == null)
            {
                return;
            }
            Dictionary<string, object> dict = tabPage.Tag as Dictionary<string, object>;
            dict["OverrideFontColor"] = false;
        }

        /// <summary>
        /// sets a font color override for a specific tab page
        /// </summary>
        public void SetFontColor(TabPage tabPage, Color color)
        {
            // A missing Tag gets a fresh dictionary. The flag makes DrawTab draw this page's
            // caption in ForeColor from the next paint on.
            if (tabPage.Tag == null)
            {
                tabPage.Tag = new Dictionary<string, object>();
            }
            Dictionary<string, object> dict = tabPage.Tag as Dictionary<string, object>;
            dict["OverrideFontColor"] = true;
            tabPage.ForeColor = color;
        }

        /// <summary>
        /// Moves focus to the first control on the selected page, as chosen by a KeyPressManager.
        /// With ignoreFocusedControl false it leaves focus alone when a visible control other than
        /// this one already holds it.
        /// </summary>
        private void FocusFirstControlIfNecessary(bool ignoreFocusedControl = false)
        {
            if (SelectedTab == null)
            {
                return;
            }

            //if our control currently has focus, don't switch focus
            Control focused = ControlManager.GetFocusedControl();
            if (!ignoreFocusedControl && focused != null && focused.Visible && !focused.Equals(this))
            {
                return;
            }

            KeyPressManager kpm = null;
            //if we have a MainForm instance set, let it create the key press manager
            if (ApplicationGlobal.MainForm != null && ApplicationGlobal.MainForm.Startup != null)
            {
                //see if the main form's startup instance has a key press manager
                kpm = ApplicationGlobal.MainForm.Startup.OnGetNewKeyPressManager(null);
            }
            //if none found, make one
            if (kpm == null)
            {
                kpm = new KeyPressManager();
            }

            //work it
            Control focusCtrl = kpm.GetFirstControl(SelectedTab);
            // A page with no control to focus leaves focus unchanged.
            if (focusCtrl != null)
            {
                kpm.FocusControl(focusCtrl);
            }
        }

        /// <summary>
        /// Call to remove a tab page programmatically
        /// </summary>
        public void RemoveTabPage(TabPage tabPage)
        {
            // Removing a page that is not in the collection does nothing.
            if (TabPages.Contains(tabPage))
            {
                TabPages.Remove(tabPage);
            }
        }

        /// <summary>
        /// Refresh repaints at once, and the paint re-reads the parent color and sets the page
        /// colors again, so theme changes show without other work.
        /// </summary>
        void IThemedControl.RefreshColors()
        {
            this.Refresh();
        }

        private void InitializeComponent()
        {
            components = new Container();
        }

        /// <summary>
        /// Designer collection editor whose new items are TabPage instances.
        /// </summary>
        internal class TabpageExCollectionEditor : CollectionEditor
        {
            public TabpageExCollectionEditor(Type type)
                : base(type)
            {
            }

            protected override Type CreateCollectionItemType()
            {
                return typeof(TabPage);
            }
        }
    }
}
