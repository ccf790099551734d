/*
 * Draws a group box's frame by hand: an octagon with 3-pixel cut corners whose top edge runs
 * through the middle of the caption, then the caption over a patch of back colour, then an
 * AdditionalPaint event for extra drawing. Its back colour is taken from the parent through
 * ControlManager at creation, on visibility changes and when the theme asks for a refresh. Each
 * child added is passed to BRALANORForm.HandleBindableControls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeLia.Dialog.Base;
using LanbeLia.Interfaces;
using LanbeLia.UserInterface;

namespace LanbeLia.Controls.Common
{
    [Designer(typeof(GroupPanelDesigner))]
    public class BWinGroupBox : GroupBox, IThemedControl
    {
        private System.ComponentModel.IContainer components = null;

        public event PaintEventHandler AdditionalPaint;

        /// <summary>
        /// Horizontal start of the caption, in pixels from the left edge.
        /// </summary>
        private int textOffset = 11;
        private Color borderColor = Color.FromArgb(172, 168, 153);
        
        public BWinGroupBox()
        {
            InitializeComponent();
            
            // User painting with double buffering and a redraw on resize; all drawing happens in
            // OnPaint.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.ContainerControl, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            BRALANORForm.HandleBindableControls(e.Control);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            SetControlColors();
            ControlTools.SetFontSize(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Recolours when shown, since the parent's colour may have changed in the meantime.
            SetControlColors();
        }

        private void SetControlColors()
        {
            BackColor = ControlManager.FindParentControlColor(this);
        }

        protected override void OnPaint( PaintEventArgs pe)
        {
            var area = ClientRectangle;
            // Shrunk by 1 pixel so the right and bottom border lines stay inside the client area.
            area.Inflate(-1, -1);
            var size = new SizeF();
            if(Text.Length > 0)
            {
                size = pe.Graphics.MeasureString(Text, Font);
                // Half the caption height less 1: text 14 pixels high moves the top edge down 6
                // and shortens the frame by the same amount.
                var heightToUse = Convert.ToInt32(size.Height / 2.0f) - 1;
                area.Height -= heightToUse;         // the top border goes through the middle of the text
                area.Location = new Point(area.Location.X, area.Location.Y + heightToUse);
            }
            var drawPoints = new Point[8];
            // Corners are cut diagonally by 3 pixels; the eight points go round clockwise from the
            // lower left.
            drawPoints[0] = new Point(area.Left, area.Bottom - 3);
            drawPoints[1] = new Point(area.Left, area.Top + 3);
            drawPoints[2] = new Point(area.Left + 3, area.Top);
            drawPoints[3] = new Point(area.Right - 3, area.Top);
            drawPoints[4] = new Point(area.Right, area.Top + 3);
            drawPoints[5] = new Point(area.Right, area.Bottom - 3);
            drawPoints[6] = new Point(area.Right - 3, area.Bottom);
            drawPoints[7] = new Point(area.Left + 3, area.Bottom);
            using(var pen = new Pen(borderColor))
            {
                pe.Graphics.DrawPolygon(pen, drawPoints);              
            }
            if(Text.Length > 0)
            {
                using(var backgroundBrush = new SolidBrush(BackColor))
                {
                    // Blanks the border behind the caption so the top line does not cross the
                    // text.
                    pe.Graphics.FillRectangle(backgroundBrush, new Rectangle(new Point(textOffset, 0), new Size(Convert.ToInt32(size.Width), Convert.ToInt32(size.Height))));
                }
                if(Enabled)
                {
                    using(var writeBrush = new SolidBrush(BControlColors.GroupBoxForeColor))
                    {
                        pe.Graphics.DrawString(Text, Font, writeBrush, new PointF(textOffset, 0));
                    }
                }
                else
                {
                    // A disabled caption is drawn in grey instead of the group box colour.
                    using (var writeBrush = new SolidBrush(Color.Gray))
                    {
                        pe.Graphics.DrawString(Text, Font, writeBrush, new PointF(textOffset, 0));
                    }                   
                }
            }
            // Subscribers draw after the frame and caption, on the same Graphics.
            if (AdditionalPaint != null)
            {
                AdditionalPaint(this, pe);
            }
        }

        /// <summary>
        /// A theme refresh re-reads the parent colour and repaints at once.
        /// </summary>
        void IThemedControl.RefreshColors()
        {
            SetControlColors();
            Refresh();
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
