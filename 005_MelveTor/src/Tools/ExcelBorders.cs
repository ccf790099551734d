using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;


namespace MelveTor.Tools
{
   /// <summary>
   /// Wraps a range's Borders collection. Properties set here apply to every border of the range at
   /// once; the Set methods target a single edge.
   /// </summary>
   public class ExcelBorders : IDisposable
   {
      /// <summary>
      /// Values are the Excel border index constants and are passed unchanged to Borders.Item.
      /// </summary>
      public enum Borders
      {
         DiagonalDown = 5,
         DiagonalUp = 6,
         EdgeBottom = 9,
         EdgeLeft = 7,
         EdgeRight = 10,
         EdgeTop = 8,
         InsideHorizontal = 12,
         InsideVertical = 11,
      }

      /// <summary>
      /// Excel line style constants. None clears the line.
      /// </summary>
      public enum LineStyleType
      {
         Continuous = 1,
         Dash = -4115,
         DashDot = 4,
         DashDotDot = 5,
         Dot = -4118,
         Double = -4119,
         SlashDashDot = 13,
         None = -4142,
      }

      /// <summary>
      /// Excel border weight constants. They are ordered by Excel's values, not by thickness.
      /// </summary>
      public enum BorderWeight
      {
         Hairline = 1,
         Medium = -4238,
         Thick = 4,
         Thin = 2,
      }

      private object _ExcelBordersObject;
      public object ExcelBordersObject
      {
         get { return _ExcelBordersObject; }
      }

      public LineStyleType LineStyle
      {
         get
         {
            if (_ExcelBordersObject == null)
               return LineStyleType.None;

            LineStyleType type = LineStyleType.None;
            object oValue = COMTools.GetProperty(_ExcelBordersObject, "LineStyle");
            if (oValue != null)
            {
               int currentLineStyle = DataTools.ToType<int>(oValue);
               return (LineStyleType)currentLineStyle;
            }

            return type;
         }
         set
         {
            if (_ExcelBordersObject == null)
               return;

            int intLineStyle = (int)value;
            COMTools.SetProperty(_ExcelBordersObject, "LineStyle", intLineStyle);
         }
      }

      public Color Color
      {
         get { return ColorHelper.GetColor(_ExcelBordersObject); }
         set { ColorHelper.SetColor(_ExcelBordersObject, value); }
      }

      public BorderWeight Weight
      {
         get
         {
            // Hairline is returned both when the collection is missing and when no value comes
            // back.
            if (_ExcelBordersObject == null)
               return BorderWeight.Hairline;

            BorderWeight weight = BorderWeight.Hairline;
            object oValue = COMTools.GetProperty(_ExcelBordersObject, "Weight");
            if (oValue != null)
            {
               int intBorderWeight = DataTools.ToType<int>(oValue);
               return (BorderWeight)intBorderWeight;
            }

            return weight;
         }
         set
         {
            if (_ExcelBordersObject == null)
               return;

            int weight = (int)value;
            COMTools.SetProperty(_ExcelBordersObject, "Weight", weight);
         }
      }

      internal List<ExcelBorder> listBorder = new List<ExcelBorder>();
      internal ExcelBorders(ExcelRange range)
      {
         // Registers with the range so that disposing the range releases this collection.
         range.listBorders.Add(this);
         _ExcelBordersObject = COMTools.GetProperty(range.RangeObject, "Borders");
      }

      ~ExcelBorders()
      {
         Dispose();
      }

      public void Dispose()
      {
         // dispose any borders
         foreach (ExcelBorder border in listBorder)
         {
            border.Dispose();
         }

         // Clear our internal objects
         if (_ExcelBordersObject != null)
         {
            Marshal.FinalReleaseComObject(_ExcelBordersObject);
            _ExcelBordersObject = null;
         }
      }

      /// <summary>
      /// A non instanced method of changing a border color.
      /// </summary>
      /// <param name="border">
      /// The border, in which the user wants to change its 
      /// color.
      /// </param>
      /// <param name="color">
      /// The color that is going to be applied to the border
      /// </param>
      public void SetBorderColor(Borders border, Color color)
      {
         // The single edge is released as soon as its colour is set and is never added to
         // listBorder.
         using (ExcelBorder excelBorder = new ExcelBorder(this, border))
         {
            excelBorder.Color = color;
         }
      }

      /// <summary>
      /// A non instanced method of changing a border line style.
      /// </summary>
      /// <param name="border">
      /// The border, in which the user wants to change its 
      /// line style.
      /// </param>
      /// <param name="type">
      /// The line style in which the border will take on.
      /// </param>
      public void SetBorderLineStyle(Borders border, LineStyleType type)
      {
         // Same pattern as SetBorderColor: a temporary edge, released right after the change.
         using (ExcelBorder excelBorder = new ExcelBorder(this, border))
         {
            excelBorder.LineStyle = type;
         }
      }

      /// <summary>
      /// A non instanced method of changing a border weight.
      /// </summary>
      /// <param name="border">
      /// The border, in which the user wants to change its 
      /// weight.
      /// </param>
      /// <param name="weight">
      /// The weight that the border will shape to.
      /// </param>
      public void SetBorderWeight(Borders border, BorderWeight weight)
      {
         // Same pattern as SetBorderColor: a temporary edge, released right after the change.
         using (ExcelBorder excelBorder = new ExcelBorder(this, border))
         {
            excelBorder.Weight = weight;
         }
      }


   }



}
