/*
 * Shows list items in an owner-drawn list box. Each row's background and text colour depend on
 * whether the item is selected, whether the list has focus, whether it is enabled, and whether
 * selection is allowed at all. Pressing Enter hands focus on through the nearest enclosing
 * BRALANORForm. When the control is created, its row height grows by the GUI scale factor. The
 * shared helper object made in the constructor has its subscriptions removed on dispose.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.UserInterface;

namespace LanbeLia.Controls.Common
{
    public class BListBox : ListBox
    {
        /// <summary>
        /// Created once in the constructor; Dispose calls RemoveSubscriptions on it only while the
        /// control is not yet disposed.
        /// </summary>
        private BControlShared bControlShared;

        public BListBox()
        {
            // Changes only the font family to Tahoma and keeps the inherited size, style, unit and
            // character set.
            this.Font = new Font("Tahoma", this.Font.Size, this.Font.Style, this.Font.Unit, this.Font.GdiCharSet, this.Font.GdiVerticalFont);
            InitializeComponent();
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.EnableNotifyMessage, true);
            bControlShared = new BControlShared(this);
            // With OwnerDrawFixed, OnDrawItem runs for each visible row, and every row uses the
            // same ItemHeight, which OnCreateControl may later scale.
            this.DrawMode = DrawMode.OwnerDrawFixed;
        }

        /// <summary>
        /// When true, OnDrawItem skips all of its own painting, so rows show only what DrawItem
        /// event handlers draw.
        /// </summary>
        private bool _OverrideDrawing = false;
        public bool OverrideDrawing
        {
            get
            {
                return _OverrideDrawing;
            }
            set
            {
                if (_OverrideDrawing == value) { return; }
                _OverrideDrawing = value;
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {

            // This is the default text colour, and the branches below may replace it: ReadOnlyText
            // when disabled, HighlightText for a selected row in a focused list.
            Color textColor = BControlColors.TextBoxForeColor;

            if (OverrideDrawing)
            {
                base.OnDrawItem(e);
                return;
            }

            if (!Enabled)
            {
                textColor = BControlColors.ReadOnlyText;
            }

            // A row counts as selected when the framework hands it the system highlight back
            // colour. That case is ignored when SelectionMode is None.
            if (e.BackColor == SystemColors.Highlight && SelectionMode != System.Windows.Forms.SelectionMode.None)
            {
                if (Focused)
                {
                    // A selected row in a focused list keeps the standard highlight background and
                    // uses the standard highlight text colour.
                    e.DrawBackground();
                    textColor = SystemColors.HighlightText;
                }
                else
                {
                    // A selected row in an unfocused list gets a custom fill instead, so the
                    // selection stays visible but differs from the focused look. This resets the
                    // ReadOnlyText colour chosen earlier for a disabled list.
                    textColor = BControlColors.TextBoxForeColor;
                    if (Enabled)
                    {
                        using (SolidBrush brush = new SolidBrush(BControlColors.UnFocusedSelectedGridRowColor))
                        {
                            e.Graphics.FillRectangle(brush, e.Bounds);
                        }
                    }
                    else
                    {
                        using (SolidBrush brush = new SolidBrush(BControlColors.ReadOnlyBackColorFocused))
                        {
                            e.Graphics.FillRectangle(brush, e.Bounds);
                        }
                    }
                }
            }
            else if (SelectionMode == System.Windows.Forms.SelectionMode.None)
            {
                if (Enabled)
                {
                    using (SolidBrush brush = new SolidBrush(BControlColors.GridRowColor))
                    {
                        e.Graphics.FillRectangle(brush, e.Bounds);
                    }
                }
                else
                {
                    using (SolidBrush brush = new SolidBrush(BControlColors.ReadOnlyBackColor))
                    {
                        e.Graphics.FillRectangle(brush, e.Bounds);
                    }
                }
            }
            else
            {
                e.DrawBackground();
            }

            StringFormat format = new StringFormat();

            using (SolidBrush textBrush = new SolidBrush(textColor))
            {
                // The text is skipped when the index is out of range, for example -1 or any index
                // when the list is empty, because the background and focus steps still run for
                // such calls.
                if (this.Items.Count > 0 && e.Index >= 0 && e.Index < this.Items.Count)
                {
                    e.Graphics.DrawString(this.Items[e.Index].ToString(), e.Font, textBrush, e.Bounds, format);
                }
            }

            if (SelectionMode != SelectionMode.None)
            {
                e.DrawFocusRectangle();
            }
            

            // Raises the DrawItem event after the built-in painting, so subscribers draw on top of
            // it.
            base.OnDrawItem(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Marked handled before the search below, so Enter is consumed whether or not a
                // form is found.
                e.Handled = true;

                // Enter moves focus through the nearest enclosing BRALANORForm. If there is none,
                // the key is still marked handled and focus stays put.
                Control p = Parent;

                while (p != null)
                {
                    if (p is LanbeLia.Dialog.Base.BRALANORForm) { break; }
                    p = p.Parent;
                }

                if (p != null)
                {
                    (p as LanbeLia.Dialog.Base.BRALANORForm).AdvanceFocus();
                }
            }

            base.OnKeyDown(e);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            ControlTools.SetFontSize(this);
            // The height is scaled only for factors above 1. For example, an ItemHeight of 13 at
            // factor 1.25 becomes Math.Ceiling(16.25) = 17.
            if (LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.GuiScaleFactor > 1)
            {
                ItemHeight = (int)Math.Ceiling(ItemHeight * LanbeLia.Settings.ApplicationGlobal.ApplicationConstants.GuiScaleFactor);
            }
        }

        protected override void OnNotifyMessage(Message m)
        {
            // Notifications with id 0x14 are not passed to the base handler. All other
            // notifications are.
            if (m.Msg != 0x14)
            {
                base.OnNotifyMessage(m);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (!this.IsDisposed)
            {
                if (bControlShared != null)
                {
                    bControlShared.RemoveSubscriptions();
                }
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer

        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
