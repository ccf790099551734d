// Stand-in for the LEADTOOLS imaging toolkit: the image, codec, paint and TWAIN types that
// 004_LanbeLia's attachment viewer calls. Images are System.Drawing bitmaps; loading and saving go
// through GDI+ (so the toolkit's own formats such as CMP are not read); there is no TWAIN device.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Leadtools
{
    public class LeadtoolsException : Exception
    {
        public LeadtoolsException(string message) : base(message) { }
    }

    public enum RasterImageFormat { Jpeg, Gif, Png, Bmp, Tif }

    public enum RasterPaintSizeMode { Normal, Stretch, Fit, FitAlways, FitWidth, FitHeight }

    public enum RasterPaintAlignMode { Near, Center, Far }

    public enum RasterRegionCombineMode { Set, And, Or, Xor, SetNot }

    public enum RasterPaintEngine { Gdi, GdiPlus }

    [Flags]
    public enum RasterPaintDisplayModeFlags { None = 0, Resample = 1 }

    public struct RasterColor
    {
        public RasterColor(int a, int r, int g, int b)
            : this()
        {
            Color = Color.FromArgb(a, r, g, b);
        }

        public Color Color { get; }
    }

    public class RasterPaintProperties
    {
        public static RasterPaintProperties Default
        {
            get { return new RasterPaintProperties(); }
        }

        public RasterPaintDisplayModeFlags PaintDisplayMode { get; set; }
        public RasterPaintEngine PaintEngine { get; set; }
    }

    /// <summary>A bitmap with an optional region (the pixels a command works on) and a transparent colour.</summary>
    public class RasterImage : IDisposable
    {
        private bool[,] _Region;

        public RasterImage(Bitmap bitmap)
        {
            Bitmap = bitmap;
        }

        public RasterImage(RasterImage image)
            : this(new Bitmap(image.Bitmap))
        {
        }

        public Bitmap Bitmap { get; private set; }
        public int Width { get { return Bitmap.Width; } }
        public int Height { get { return Bitmap.Height; } }
        public RasterColor TransparentColor { get; set; }
        public bool Transparent { get; set; }

        /// <summary>True when the pixel is in the region; every pixel is when there is no region.</summary>
        public bool IsInRegion(int x, int y)
        {
            return _Region == null || _Region[x, y];
        }

        public RasterImage Clone()
        {
            RasterImage clone = new RasterImage(new Bitmap(Bitmap));
            clone._Region = _Region == null ? null : (bool[,])_Region.Clone();
            clone.TransparentColor = TransparentColor;
            clone.Transparent = Transparent;
            return clone;
        }

        /// <summary>The alpha channel as a grey image: opaque pixels white, clear pixels black.</summary>
        public Bitmap CreateAlphaImage()
        {
            Bitmap alpha = new Bitmap(Width, Height);
            for (int y = 0; y < Height; y++)
            {
                for (int x = 0; x < Width; x++)
                {
                    int a = Bitmap.GetPixel(x, y).A;
                    alpha.SetPixel(x, y, Color.FromArgb(255, a, a, a));
                }
            }
            return alpha;
        }

        /// <summary>
        /// Makes a region from a mask: the non-black pixels, or with SetNot the black ones. The
        /// transform argument is not used.
        /// </summary>
        public void AddMaskToRegion(object transform, RasterImage mask, RasterRegionCombineMode mode)
        {
            bool[,] region = new bool[Width, Height];
            for (int y = 0; y < Height; y++)
            {
                for (int x = 0; x < Width; x++)
                {
                    bool set = x < mask.Width && y < mask.Height && mask.Bitmap.GetPixel(x, y).GetBrightness() > 0;
                    region[x, y] = mode == RasterRegionCombineMode.SetNot ? !set : set;
                }
            }
            _Region = region;
        }

        public void Dispose()
        {
            if (Bitmap != null)
            {
                Bitmap.Dispose();
                Bitmap = null;
            }
        }
    }
}

namespace Leadtools.Codecs
{
    public enum CodecsSavePageMode { Overwrite, Append }

    public class CodecsImageInfo
    {
        public int Width { get; set; }
        public int Height { get; set; }
        public bool HasAlpha { get; set; }
    }

    /// <summary>Loads and saves images through GDI+.</summary>
    public class RasterCodecs : IDisposable
    {
        public static void Startup() { }

        public static void Shutdown() { }

        public RasterImage Load(string fileName)
        {
            using (Image image = Image.FromFile(fileName))
            {
                return new RasterImage(new Bitmap(image));
            }
        }

        public CodecsImageInfo GetInformation(string fileName, bool totalPages)
        {
            using (Image image = Image.FromFile(fileName))
            {
                return new CodecsImageInfo { Width = image.Width, Height = image.Height, HasAlpha = Image.IsAlphaPixelFormat(image.PixelFormat) };
            }
        }

        public void Save(RasterImage image, Stream stream, RasterImageFormat format, int bitsPerPixel)
        {
            Prepare(image).Save(stream, GetFormat(format));
        }

        public void Save(RasterImage image, string fileName, RasterImageFormat format, int bitsPerPixel)
        {
            Prepare(image).Save(fileName, GetFormat(format));
        }

        public void Save(RasterImage image, string fileName, RasterImageFormat format, int bitsPerPixel, int firstPage, int lastPage, int firstSavePageNumber, CodecsSavePageMode pageMode)
        {
            Save(image, fileName, format, bitsPerPixel);
        }

        private static Bitmap Prepare(RasterImage image)
        {
            if (image.Transparent)
            {
                image.Bitmap.MakeTransparent(image.TransparentColor.Color);
            }
            return image.Bitmap;
        }

        private static ImageFormat GetFormat(RasterImageFormat format)
        {
            switch (format)
            {
                case RasterImageFormat.Gif: return ImageFormat.Gif;
                case RasterImageFormat.Png: return ImageFormat.Png;
                case RasterImageFormat.Bmp: return ImageFormat.Bmp;
                case RasterImageFormat.Tif: return ImageFormat.Tiff;
                default: return ImageFormat.Jpeg;
            }
        }

        public void Dispose() { }
    }
}

namespace Leadtools.Drawing
{
    public enum ConvertFromImageOptions { None }

    public static class RasterImageConverter
    {
        public static RasterImage ConvertFromImage(Image image, ConvertFromImageOptions options)
        {
            return new RasterImage(new Bitmap(image));
        }
    }
}

namespace Leadtools.ImageProcessing
{
    /// <summary>Fills the image's region (all of it when it has none) with a colour.</summary>
    public class FillCommand
    {
        public FillCommand(RasterColor color)
        {
            Color = color;
        }

        public RasterColor Color { get; set; }

        public void Run(RasterImage image)
        {
            for (int y = 0; y < image.Height; y++)
            {
                for (int x = 0; x < image.Width; x++)
                {
                    if (image.IsInRegion(x, y))
                    {
                        image.Bitmap.SetPixel(x, y, Color.Color);
                    }
                }
            }
        }
    }
}

namespace Leadtools.Twain
{
    /// <summary>No TWAIN device exists here: choosing a source always fails.</summary>
    public class TwainSession
    {
        public void SelectSource(string sourceName)
        {
            throw new LeadtoolsException("No TWAIN source is available on this machine.");
        }
    }
}
