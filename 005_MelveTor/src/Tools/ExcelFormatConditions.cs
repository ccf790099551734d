/*
 * Wraps the FormatConditions collection of a range: it reports how many conditions the collection
 * holds and adds new ones. Each new condition is wrapped in an ExcelFormatCondition that registers
 * itself in listConditions. Dispose walks that list, disposing each condition and through it each
 * condition's fonts, then releases the collection's own COM reference.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;


namespace MelveTor.Tools
{
   public class ExcelFormatConditions
   {
      private object _FormatConditionsObject;
      public object FormatConditionsObject
      {
         get { return _FormatConditionsObject; }
      }

      public int Count
      {
         get
         {
            if (_FormatConditionsObject == null)
               return 0;

            int intValue = 0;
            // Count is read live from the COM collection, so it includes conditions not created
            // through this wrapper. It is 0 when the collection object is missing.
            object oValue = COMTools.GetProperty(FormatConditionsObject, "Count");
            if (oValue != null)
               intValue = DataTools.ToType<int>(oValue);

            return intValue;
         }
      }


      public enum FormatConditionType
      {
         CellValue = 1,
         Expression = 2,
      }

      public enum FormatConditionOperator
      {
         Between = 1,
         Equal = 3,
         Greater = 5,
         GreaterEqual = 7,
         Less = 6,
         LessEqual = 8,
         NotBetween = 2,
         NotEqual = 4,
      }

      internal List<ExcelFormatCondition> listConditions = new List<ExcelFormatCondition>();
      public ExcelFormatConditions(ExcelRange range)
      {
         _FormatConditionsObject = COMTools.GetProperty(range.RangeObject, "FormatConditions");
      }

      ~ExcelFormatConditions()
      {
         Dispose();
      }

      public void Dispose()
      {
         // dispose all of the format conditions
         foreach (ExcelFormatCondition condition in listConditions)
         {
            condition.Dispose();
         }

         if(_FormatConditionsObject != null)
         {
            Marshal.FinalReleaseComObject(_FormatConditionsObject);
            _FormatConditionsObject = null;
         }
      }

      public ExcelFormatCondition Add(FormatConditionType type, FormatConditionOperator conditionOperator, string part1, string part2)
      {
         if(_FormatConditionsObject == null)
            return null;

         ExcelFormatCondition formatCondition = new ExcelFormatCondition(this, type, conditionOperator, part1, part2);
         // A condition whose COM Add returned null is not registered and is dropped here. Callers
         // therefore get null both for a missing collection and for a failed add.
         if (formatCondition.FormatConditionObject == null)
            return null;

         return formatCondition;
      }
   }

}
