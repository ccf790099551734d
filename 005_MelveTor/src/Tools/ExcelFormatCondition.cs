/*
 * Creates one conditional format by calling Add on a format-conditions COM collection, then
 * exposes its font and its interior cell colour. Creation, registration with the parent collection
 * and font wrapping all happen together in the constructor. Dispose releases the fonts first and
 * the condition object last.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;


namespace MelveTor.Tools
{
   public class ExcelFormatCondition
   {
      private object _FormatConditionObject;
      public object FormatConditionObject
      {
         get { return _FormatConditionObject; }
      }

      private ExcelFont _Font;
      public ExcelFont Font
      {
         get { return _Font; }
      }

      public Color CellColor
      {
         get { return InteriorHelper.GetInteriorColor(_FormatConditionObject); }
         set { InteriorHelper.SetInteriorColor(_FormatConditionObject, value); }
      }

      internal List<ExcelFont> listFonts = new List<ExcelFont>();
      internal ExcelFormatCondition(ExcelFormatConditions formatConditions,
                                    ExcelFormatConditions.FormatConditionType type,
                                    ExcelFormatConditions.FormatConditionOperator conditionOperator,
                                    string part1,
                                    string part2)
      {
         // Arguments go in the order type, operator, first part, second part. Enums are sent as
         // their integer values, for example Between as 1.
         object[] parameters = new object[] { (int)type, (int)conditionOperator, part1, part2 };
         this._FormatConditionObject = COMTools.InvokeMethod(formatConditions.FormatConditionsObject, "Add", parameters);
         // On a null result the condition is not added to the parent's list and Font stays null.
         // ExcelFormatConditions.Add checks for this and returns null.
         if (this._FormatConditionObject != null)
         {
            formatConditions.listConditions.Add(this);
            this._Font = new ExcelFont(this);
         }
      }

      ~ExcelFormatCondition()
      {
         Dispose();
      }

      public void Dispose()
      {
         // Dispose any fonts
         foreach (ExcelFont font in listFonts)
         {
            font.Dispose();
         }

         if (_FormatConditionObject != null)
         {
            Marshal.FinalReleaseComObject(_FormatConditionObject);
            _FormatConditionObject = null;
         }
      }
   }
}
