// Stand-in for LEADTOOLS' Leadtools.WinForms viewer: a scrolling control that paints a
// RasterImage in the chosen size mode and zoom. The designer's other settings are kept as given.
using System;
using System.Drawing;
using System.Windows.Forms;
using Leadtools.Codecs;

namespace Leadtools.WinForms
{
    public enum RasterViewerInteractiveMode { None, Pan, HandScroll, ZoomTo }

    public enum RasterViewerInteractiveRegionType { Rectangle, Ellipse }

    public enum RasterMagnifyGlassCrosshair { None, Fine, FullSize }

    public enum RasterMagnifyGlassShape { Rectangle, Circle, RoundRectangle }

    public class RasterMagnifyGlass
    {
        public Border3DStyle Border3DStyle { get; set; }
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; }
        public RasterMagnifyGlassCrosshair Crosshair { get; set; }
        public Color CrosshairColor { get; set; }
        public int CrosshairWidth { get; set; }
        public Size RoundRectangleEllipseSize { get; set; }
        public float ScaleFactor { get; set; }
        public RasterMagnifyGlassShape Shape { get; set; }
        public Size Size { get; set; }
    }

    public class RasterImageViewer : ScrollableControl
    {
        private RasterImage _Image;
        private RasterPaintSizeMode _SizeMode = RasterPaintSizeMode.Normal;
        private double _ScaleFactor = 1;

        public RasterImageViewer()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            MagnifyGlass = new RasterMagnifyGlass();
            PaintProperties = RasterPaintProperties.Default;
        }

        public RasterImage Image
        {
            get { return _Image; }
            set
            {
                if (AutoDisposeImages && _Image != null && _Image != value)
                {
                    _Image.Dispose();
                }
                _Image = value;
                if (AutoResetScaleFactor)
                {
                    _ScaleFactor = 1;
                }
                UpdateScrollSize();
            }
        }

        public RasterPaintSizeMode SizeMode
        {
            get { return _SizeMode; }
            set { _SizeMode = value; UpdateScrollSize(); }
        }

        public double ScaleFactor
        {
            get { return _ScaleFactor; }
            set { _ScaleFactor = value <= 0 ? 1 : value; UpdateScrollSize(); }
        }

        public RasterViewerInteractiveMode InteractiveMode { get; set; }
        public RasterMagnifyGlass MagnifyGlass { get; set; }
        public RasterPaintProperties PaintProperties { get; set; }
        public RasterPaintAlignMode HorizontalAlignMode { get; set; }
        public RasterPaintAlignMode VerticalAlignMode { get; set; }
        public bool AnimateFloater { get; set; }
        public bool AnimateRegion { get; set; }
        public bool AutoDisposeImages { get; set; }
        public bool AutoResetScaleFactor { get; set; }
        public bool AutoResetScrollPosition { get; set; }
        public object BindingData { get; set; }
        public int BindingLoadBitsPerPixel { get; set; }
        public RasterCodecs BindingRasterCodecs { get; set; }
        public int BindingSaveBitsPerPixel { get; set; }
        public RasterImageFormat BindingSaveImageFormat { get; set; }
        public BorderStyle BorderStyle { get; set; }
        public bool DoubleBuffer { get; set; }
        public bool EnableScrollingInterface { get; set; }
        public bool EnableTimer { get; set; }
        public RasterImage FloaterImage { get; set; }
        public Point FloaterPosition { get; set; }
        public bool FloaterVisible { get; set; }
        public Color FrameColor { get; set; }
        public Color FrameShadowColor { get; set; }
        public SizeF FrameShadowSize { get; set; }
        public bool FramesIsPartOfImage { get; set; }
        public SizeF FrameSize { get; set; }
        public RasterRegionCombineMode InteractiveRegionCombineMode { get; set; }
        public RasterViewerInteractiveRegionType InteractiveRegionType { get; set; }
        public Point ScrollPosition { get; set; }
        public int SmallScrollChangeRatio { get; set; }
        public Rectangle SourceRectangle { get; set; }
        public bool UseDpi { get; set; }

        /// <summary>Where the image is painted in the client area.</summary>
        public Rectangle GetDestinationRectangle()
        {
            if (_Image == null)
            {
                return Rectangle.Empty;
            }
            Size client = ClientSize;
            Size image = new Size((int)(_Image.Width * _ScaleFactor), (int)(_Image.Height * _ScaleFactor));
            switch (_SizeMode)
            {
                case RasterPaintSizeMode.Stretch:
                    return new Rectangle(Point.Empty, client);
                case RasterPaintSizeMode.Fit:
                case RasterPaintSizeMode.FitAlways:
                // FitWidth and FitHeight fit both sides here, the same as FitAlways. In LEADTOOLS
                // they fit only the width or only the height, so the other side can overflow and
                // scroll.
                case RasterPaintSizeMode.FitWidth:
                case RasterPaintSizeMode.FitHeight:
                    double scale = Math.Min((double)client.Width / _Image.Width, (double)client.Height / _Image.Height);
                    if (_SizeMode == RasterPaintSizeMode.Fit)
                    {
                        scale = Math.Min(scale, 1);
                    }
                    image = new Size((int)(_Image.Width * scale), (int)(_Image.Height * scale));
                    break;
            }
            int x = Align(HorizontalAlignMode, client.Width, image.Width);
            int y = Align(VerticalAlignMode, client.Height, image.Height);
            return new Rectangle(new Point(x + AutoScrollPosition.X, y + AutoScrollPosition.Y), image);
        }

        private static int Align(RasterPaintAlignMode mode, int room, int size)
        {
            if (size >= room || mode == RasterPaintAlignMode.Near)
            {
                return 0;
            }
            return mode == RasterPaintAlignMode.Center ? (room - size) / 2 : room - size;
        }

        private void UpdateScrollSize()
        {
            AutoScrollMinSize = (_Image != null && _SizeMode == RasterPaintSizeMode.Normal)
                ? new Size((int)(_Image.Width * _ScaleFactor), (int)(_Image.Height * _ScaleFactor))
                : Size.Empty;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_Image != null && _Image.Bitmap != null)
            {
                e.Graphics.DrawImage(_Image.Bitmap, GetDestinationRectangle());
            }
        }
    }
}
