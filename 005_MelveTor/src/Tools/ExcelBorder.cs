/*
 * Wraps one border of a borders collection, fetched by its enum value through the collection's
 * Item property, and reads or writes its line style, colour and weight as integers on the COM
 * object. Each getter falls back to a default when the COM object or the property value is
 * missing, and each setter does nothing in that case. The holder releases the COM reference with
 * Dispose, and the finalizer runs the same path. ExcelBorders creates these inside using blocks
 * for one-off changes.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;


namespace MelveTor.Tools
{
   public class ExcelBorder : IDisposable
   {
      private object _ExcelBorderObject;
      public object ExcelBorderObject
      {
         get { return _ExcelBorderObject; }
      }

      public ExcelBorders.LineStyleType LineStyle
      {
         get
         {
            if (_ExcelBorderObject == null)
               return ExcelBorders.LineStyleType.None;

            ExcelBorders.LineStyleType type = ExcelBorders.LineStyleType.None;
            // A non-null value is cast straight to the enum, so an integer the enum does not list
            // passes through unchanged.
            object oValue = COMTools.GetProperty(_ExcelBorderObject, "LineStyle");
            if (oValue != null)
            {
               int currentLineStyle = DataTools.ToType<int>(oValue);
               return (ExcelBorders.LineStyleType)currentLineStyle;
            }

            return type;
         }
         set
         {
            if (_ExcelBorderObject == null)
               return;

            int intLineStyle = (int)value;
            COMTools.SetProperty(_ExcelBorderObject, "LineStyle", intLineStyle);
         }
      }

      public Color Color
      {
         get { return ColorHelper.GetColor(_ExcelBorderObject); }
         set { ColorHelper.SetColor(_ExcelBorderObject, value); }
      }

      public ExcelBorders.BorderWeight Weight
      {
         get
         {
            if (_ExcelBorderObject == null)
               return ExcelBorders.BorderWeight.Hairline;

            ExcelBorders.BorderWeight weight = ExcelBorders.BorderWeight.Hairline;
            object oValue = COMTools.GetProperty(_ExcelBorderObject, "Weight");
            if (oValue != null)
            {
               int intBorderWeight = DataTools.ToType<int>(oValue);
               return (ExcelBorders.BorderWeight)intBorderWeight;
            }

            return weight;
         }
         set
         {
            if (_ExcelBorderObject == null)
               return;

            int weight = (int)value;
            COMTools.SetProperty(_ExcelBorderObject, "Weight", weight);
         }
      }
      internal ExcelBorder(ExcelBorders borders, ExcelBorders.Borders border)
      {
         // The enum value is passed as the Item index. A null result leaves the wrapper inert, so
         // every read returns its default and every write is skipped.
         this._ExcelBorderObject = COMTools.GetProperty(borders.ExcelBordersObject, "Item", border);
      }

      ~ExcelBorder()
      {
         Dispose();
      }

      public void Dispose()
      {
         // Clear our internal objects
         if (_ExcelBorderObject != null)
         {
            Marshal.FinalReleaseComObject(_ExcelBorderObject);
            // Nulling the field makes a second Dispose a no-op, such as the finalizer running
            // after a using block.
            _ExcelBorderObject = null;
         }
      }


   }
}
