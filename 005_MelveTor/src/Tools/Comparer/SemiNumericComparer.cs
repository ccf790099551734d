/*
 * Orders strings by their leading run of digits when both have one, puts digit-led strings before
 * all others, and compares two non-numeric strings case-insensitively. Compare tests each string
 * against the same anchored pattern. Only when both match does it turn each leading run into an
 * Int32 and compare the two numbers.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace MelveTor.Tools.Comparer
{
  /// <summary>
  /// Compares two strings containing semi-numeric values.
  /// This is used to sort unit names, since that string can contain numeric values
  /// mixed with text values.
  /// </summary>
  public class SemiNumericComparer : IComparer<string>
  {
    private const string StartsWithNumericsRegEx = "^[0-9]+";

    private int CompareIntegers(int value1, int value2)
    {
      if (value1 > value2)
      { return 1; }
      else if (value1 < value2)
      { return -1; }
      else
      { return 0; }
    }
    private int GetLeadingDigits(string value)
    {
      return Convert.ToInt32(Regex.Match(value, StartsWithNumericsRegEx).Value);
    }
    private bool StartsWithNumerics(string value)
    {
      return Regex.IsMatch(value, StartsWithNumericsRegEx);
    }

    public int Compare(string value1, string value2)
    {
      bool start1Numerics = StartsWithNumerics(value1);
      bool start2Numerics = StartsWithNumerics(value2);

      if (start1Numerics && start2Numerics)
      {
        // Only the leading number counts: "10A" against "9B" gives 1, and "10A" against "10B"
        // gives 0. A digit run beyond the Int32 range makes Convert.ToInt32 throw an
        // OverflowException.
        return CompareIntegers(GetLeadingDigits(value1), GetLeadingDigits(value2));
      }
      else if (start1Numerics && !start2Numerics)
      {
        return -1;
      }
      else if (!start1Numerics && start2Numerics)
      {
        return 1;
      }
      else
      {
        return string.Compare(value1, value2, true);
      }
    }
  }
}
