using System.Drawing;
using System.Windows.Forms;

namespace LanbeLia.Controls.Common
{
    /// <summary>
    /// A label whose text (ScrollText, the property that data bindings use) moves from right to
    /// left through it while the text is wider than the label.
    /// </summary>
    public class ScrollingLabel : Control
    {
        private readonly Timer _Timer = new Timer { Interval = 50 };
        private string _ScrollText = string.Empty;
        private int _Offset;

        public ScrollingLabel()
        {
            DoubleBuffered = true;
            _Timer.Tick += (sender, e) =>
            {
                // Moves 2 px every 50 ms (40 px a second). Once the text has fully left the left
                // edge it starts again at the right edge; for 300 px of text, that happens once
                // the offset drops below -300.
                _Offset -= 2;
                if (_Offset < -TextRenderer.MeasureText(_ScrollText, Font).Width)
                    _Offset = Width;
                Invalidate();
            };
        }

        public string ScrollText
        {
            get { return _ScrollText; }
            set
            {
                if (_ScrollText == value)
                    return;
                _ScrollText = value ?? string.Empty;
                // New text starts at the left edge, not at the right.
                _Offset = 0;
                UpdateScrolling();
                Invalidate();
            }
        }

        private void UpdateScrolling()
        {
            // Rechecked on every resize, so scrolling stops and the text returns to the left edge
            // once the label is wide enough.
            _Timer.Enabled = TextRenderer.MeasureText(_ScrollText, Font).Width > Width;
            if (!_Timer.Enabled)
                _Offset = 0;
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            UpdateScrolling();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            TextRenderer.DrawText(e.Graphics, _ScrollText, Font, new Point(_Offset, (Height - Font.Height) / 2), ForeColor);
            base.OnPaint(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _Timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
