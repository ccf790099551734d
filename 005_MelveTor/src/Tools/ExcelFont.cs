/*
 * Exposes the Font sub-object of a range or of a format condition as typed properties: name,
 * colour, size, bold, italic, underline, subscript, superscript and strikethrough. Each getter
 * returns a fixed default (empty string, 0, false or UnderlineType.None) when the font object is
 * null or the COM property comes back null; otherwise it converts the value with DataTools. Each
 * setter is skipped when there is no font object. Both constructors add the new instance to the
 * owner's listFonts before fetching the font, so the instance is registered even when the fetch
 * yields null.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;


namespace MelveTor.Tools
{
   public class ExcelFont : IDisposable
   {
      private object _FontObject;
      public object FontObject
      {
         get { return _FontObject; }
      }
      public string FontName
      {
         get
         {
            if (_FontObject == null)
               return string.Empty;

            string stringValue = string.Empty;
            // Reads go through the FontObject property, which returns the same field that was just
            // checked for null.
            object oValue = COMTools.GetProperty(FontObject, "Name");
            if (oValue != null)
               stringValue = oValue.ToString();

            return stringValue;
         }
         set
         {
            if (_FontObject == null)
               return;

            // The string goes to COMTools as given, with no check for null or empty.
            COMTools.SetProperty(FontObject, "Name", value);
         }
      }

      public Color Color
      {
         get { return ColorHelper.GetColor(_FontObject); }
         set { ColorHelper.SetColor(_FontObject, value); }
      }

      public int Size
      {
         get
         {
            if (_FontObject == null)
               return 0;

            int intValue = 0;
            // Size is handled as an int in both directions, so the getter and setter only deal in
            // whole numbers.
            object oValue = COMTools.GetProperty(FontObject, "Size");
            if (oValue != null)
               intValue = DataTools.ToType<int>(oValue);

            return intValue;
         }
         set
         {
            if (_FontObject == null)
               return;

            COMTools.SetProperty(FontObject, "Size", value);
         }
      }

      public bool Bold
      {
         get
         {
            if (_FontObject == null)
               return false;

            bool boolValue = false;
            // The bold, italic, subscript, superscript and strikethrough getters share this shape:
            // the default stays false unless the COM value exists and DataTools converts it to
            // bool.
            object oValue = COMTools.GetProperty(FontObject, "Bold");
            if (oValue != null)
               boolValue = DataTools.ToType<bool>(oValue);

            return boolValue;
         }
         set
         {
            if (_FontObject == null)
               return;

            COMTools.SetProperty(FontObject, "Bold", value);
         }
      }

      public bool Italic
      {
         get
         {
            if (_FontObject == null)
               return false;

            bool boolValue = false;
            object oValue = COMTools.GetProperty(FontObject, "Italic");
            if (oValue != null)
               boolValue = DataTools.ToType<bool>(oValue);

            return boolValue;
         }
         set
         {
            if (_FontObject == null)
               return;

            COMTools.SetProperty(FontObject, "Italic", value);
         }
      }

      /// <summary>
      /// These are the integers written to and read from the Underline property. The getter and
      /// setter cast directly between them and the enum.
      /// </summary>
      public enum UnderlineType
      {
         None = -4142,
         Single = 0x00000002,
         Double = -4119,
         SingleAccounting = 0x00000004,
         DoubleAccounting = 0x00000005,
      }

      public UnderlineType Underline
      {
         get
         {
            if (_FontObject == null)
               return UnderlineType.None;

            UnderlineType type = UnderlineType.None;
            object oValue = COMTools.GetProperty(FontObject, "Underline");
            if (oValue != null)
            {
               // A value the enum does not list is still cast and returned as it is, rather than
               // being mapped to None.
               int intValue = DataTools.ToType<int>(oValue);
               return (UnderlineType)intValue;
            }

            return type;
         }
         set
         {
            if (_FontObject == null)
               return;

            int intValue = (int)value;
            COMTools.SetProperty(FontObject, "Underline", intValue);
         }
      }

      public bool Subscript
      {
         get
         {
            if (_FontObject == null)
               return false;

            bool boolValue = false;
            object oValue = COMTools.GetProperty(FontObject, "Subscript");
            if (oValue != null)
               boolValue = DataTools.ToType<bool>(oValue);

            return boolValue;
         }
         set
         {
            if (_FontObject == null)
               return;

            COMTools.SetProperty(FontObject, "Subscript", value);
         }
      }

      public bool Superscript
      {
         get
         {
            if (_FontObject == null)
               return false;

            bool boolValue = false;
            object oValue = COMTools.GetProperty(FontObject, "Superscript");
            if (oValue != null)
               boolValue = DataTools.ToType<bool>(oValue);

            return boolValue;
         }
         set
         {
            if (_FontObject == null)
               return;

            COMTools.SetProperty(FontObject, "Superscript", value);
         }
      }

      public bool Strikethrough
      {
         get
         {
            if (_FontObject == null)
               return false;

            bool boolValue = false;
            object oValue = COMTools.GetProperty(FontObject, "Strikethrough");
            if (oValue != null)
               boolValue = DataTools.ToType<bool>(oValue);

            return boolValue;
         }
         set
         {
            if (_FontObject == null)
               return;

            COMTools.SetProperty(FontObject, "Strikethrough", value);
         }
      }

      /// <summary>
      /// This constructor is public, unlike the one for conditions, so callers can build a font for
      /// a range directly. Registration in listFonts happens before the fetch.
      /// </summary>
      public ExcelFont(ExcelRange range)
      {
         range.listFonts.Add(this);
         _FontObject = COMTools.GetProperty(range.RangeObject, "Font");
      }

      internal ExcelFont(ExcelFormatCondition condition)
      {
         condition.listFonts.Add(this);
         // ExcelFormatCondition calls this from its own constructor, and only after the condition
         // object exists.
         _FontObject = COMTools.GetProperty(condition.FormatConditionObject, "Font");
      }

      ~ExcelFont()
      {
         Dispose();
      }

      public void Dispose()
      {
         if (_FontObject != null)
         {
            Marshal.FinalReleaseComObject(_FontObject);
            // Clearing the field turns later property access into defaults or no-ops and makes
            // repeated Dispose calls harmless.
            _FontObject = null;
         }
      }

   }
}
