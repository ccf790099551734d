/*
 * Defines comparison operator flags, logical operators, and a dual COM interface that reads a
 * large integer as two 32-bit halves through dispatch IDs 2 and 3.
 */
using System;
using System.Runtime.InteropServices;

namespace MelveTor.Tools.ActiveDirectory
{
    [Flags]
    public enum Operator
    {
        Equals = 1,
        /// <summary>
        /// Approxamately is 3, which is Equals (1) plus bit 2, so a HasFlag(Operator.Equals) test
        /// on it returns true.
        /// </summary>
        Approxamately = 3,
        GreaterThan = 4,
        LessThan = 8,
    }

    public enum ADLogicalOperator
    {
        AND,
        OR,
        NOT
    }

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("9068270B-0939-11D1-8BE1-00C04FD8D503")]
    internal interface IADsLargeInteger
    {
        [DispId(2)]
        int HighPart { get; set; }

        [DispId(3)]
        int LowPart { get; set; }
    }
}
