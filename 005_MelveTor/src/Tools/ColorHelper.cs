/*
 * Converts between the integer Color property of a COM object and a System.Drawing.Color, reading
 * and writing it through COMTools. The font, border and interior wrappers all route their colours
 * through here.
 */
using System.Drawing;

namespace MelveTor.Tools
{
   /// <summary>
   /// This class helps translate a windows color object.
   /// </summary>
   internal static class ColorHelper
   {
      public static Color GetColor(object obj)
      {
         if (obj == null)
            return Color.White;

         Color color = Color.Black;
         object oValue = COMTools.GetProperty(obj, "Color");
         if (oValue != null)
         {
            int intValue = DataTools.ToType<int>(oValue);
            // The integer keeps red in the low byte, green in the next byte and blue in the third.
            // For example, 33023 (255 + 128*256) gives red 255, green 128 and blue 0.
            int red = (intValue & 255);
            int green = ((intValue >> 8) & 255);
            int blue = ((intValue >> 16) & 255);
            color = Color.FromArgb(red, green, blue);
         }

         return color;
      }

      public static void SetColor(object obj, Color color)
      {
         if (obj == null)
            return;

         // Shifts bind tighter than |, so this packs the channels back into the same byte layout
         // that GetColor reads. The alpha channel is dropped.
         int iValue = (color.R | color.G << 8 | color.B << 16);
         COMTools.SetProperty(obj, "Color", iValue);
      }
   }
}
