// Stand-in for the ColorProgressBar control library: a progress bar drawn in a chosen colour,
// solid or in blocks, with the members the workstation hardware test form sets.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ColorProgressBar
{
    [ToolboxItem(true)]
    public class ColorProgressBar : Control
    {
        public enum FillStyles { Solid, Dashed }

        private int _Minimum;
        private int _Maximum = 100;
        private int _Value;

        public ColorProgressBar()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            BarColor = Color.FromArgb(255, 128, 128);
            BorderColor = Color.Black;
            Step = 10;
        }

        public Color BarColor { get; set; }
        public Color BorderColor { get; set; }
        public FillStyles FillStyle { get; set; }
        public int Step { get; set; }

        public int Minimum
        {
            get { return _Minimum; }
            set { _Minimum = value; if (_Maximum < value) _Maximum = value; Value = _Value; }
        }

        public int Maximum
        {
            get { return _Maximum; }
            set { _Maximum = value; if (_Minimum > value) _Minimum = value; Value = _Value; }
        }

        /// <summary>The position, kept between Minimum and Maximum.</summary>
        public int Value
        {
            get { return _Value; }
            set { _Value = Math.Max(_Minimum, Math.Min(_Maximum, value)); Invalidate(); }
        }

        public void PerformStep()
        {
            Value = _Value + Step;
        }

        /// <summary>The filled part of the client area.</summary>
        public Rectangle GetBarRectangle()
        {
            int range = _Maximum - _Minimum;
            int width = range <= 0 ? 0 : (int)((long)(ClientSize.Width - 2) * (_Value - _Minimum) / range);
            return new Rectangle(1, 1, width, ClientSize.Height - 2);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle bar = GetBarRectangle();
            using (SolidBrush brush = new SolidBrush(BarColor))
            {
                if (FillStyle == FillStyles.Solid)
                {
                    e.Graphics.FillRectangle(brush, bar);
                }
                else
                {
                    int block = Math.Max(bar.Height / 2, 4);
                    for (int x = bar.Left; x < bar.Right; x += block + 2)
                    {
                        e.Graphics.FillRectangle(brush, x, bar.Top, Math.Min(block, bar.Right - x), bar.Height);
                    }
                }
            }
            using (Pen pen = new Pen(BorderColor))
            {
                e.Graphics.DrawRectangle(pen, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            }
        }
    }
}
