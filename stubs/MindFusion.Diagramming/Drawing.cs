// Stand-in for MindFusion.Drawing: the brush and pen types diagram items are painted with.
using System.Drawing;

namespace MindFusion.Drawing
{
    public abstract class Brush
    {
        public abstract System.Drawing.Brush CreateGdiBrush();
    }

    public class SolidBrush : Brush
    {
        public SolidBrush(Color color)
        {
            Color = color;
        }

        /// <summary>A colour written as #AARRGGBB or #RRGGBB.</summary>
        public SolidBrush(string color)
            : this(ColorTranslator.FromHtml(color.Length == 9 ? "#" + color.Substring(3) : color))
        {
            if (color.Length == 9)
            {
                Color = Color.FromArgb(System.Convert.ToInt32(color.Substring(1, 2), 16), Color);
            }
        }

        public Color Color { get; set; }

        public override System.Drawing.Brush CreateGdiBrush()
        {
            return new System.Drawing.SolidBrush(Color);
        }
    }

    public class Pen
    {
        public Pen(Color color)
            : this(color, 0)
        {
        }

        public Pen(Color color, float width)
        {
            Color = color;
            Width = width;
        }

        public Color Color { get; set; }

        public float Width { get; set; }

        public System.Drawing.Pen CreateGdiPen()
        {
            return new System.Drawing.Pen(Color, Width);
        }
    }
}
