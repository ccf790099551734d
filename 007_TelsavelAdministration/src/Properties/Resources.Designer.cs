namespace Telsavel.Administration.Properties
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The images of the unit navigation toolbar (blank placeholders).
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Telsavel.Administration.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static Bitmap PreviousRecord => (Bitmap)ResourceManager.GetObject("PreviousRecord", Culture);
        internal static Bitmap NextRecord => (Bitmap)ResourceManager.GetObject("NextRecord", Culture);
        internal static Bitmap fields_16x16 => (Bitmap)ResourceManager.GetObject("fields_16x16", Culture);
        internal static Bitmap AddRecord => (Bitmap)ResourceManager.GetObject("AddRecord", Culture);
        internal static Bitmap DeleteRecord => (Bitmap)ResourceManager.GetObject("DeleteRecord", Culture);
        internal static Bitmap tools_16x16 => (Bitmap)ResourceManager.GetObject("tools_16x16", Culture);
    }
}
