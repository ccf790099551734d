/*
 * Reads and writes the cell fill colour of a COM object by fetching its Interior sub-object and
 * passing it to ColorHelper. Returns white when the object or its Interior is missing.
 */
using System.Drawing;
using System.Runtime.InteropServices;


namespace MelveTor.Tools
{
   /// <summary>
   /// This class helps translates the windows color obj
   /// that will be assigned to the cells.
   /// </summary>
   internal static class InteriorHelper
   {
      public static Color GetInteriorColor(object obj)
      {
         if (obj == null)
            return Color.White;

         object oInterior = COMTools.GetProperty(obj, "Interior");
         if (oInterior == null)
            return Color.White;

         Color c = ColorHelper.GetColor(oInterior);
         // The Interior reference lives only for this call, so it is released right after the
         // colour is read, and likewise after setting.
         Marshal.FinalReleaseComObject(oInterior);

         return c;
      }

      public static void SetInteriorColor(object obj, Color color)
      {
         if (obj == null)
            return;

         object oInterior = COMTools.GetProperty(obj, "Interior");
         if (oInterior == null)
            return;

         ColorHelper.SetColor(oInterior, color);
         Marshal.FinalReleaseComObject(oInterior);
      }
   }
}
