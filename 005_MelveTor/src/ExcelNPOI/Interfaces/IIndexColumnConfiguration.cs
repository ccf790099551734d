/*
 * Describes one configured column by name and CLR data type, with optional number, date-time and
 * lookup settings objects. IsEnumColumn pairs with IndexBasedStringValues, a string list read by
 * position, and AllowEmptyEnum. Hidden, primary-key, required and read-only flags complete it.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.ExcelNPOI.Interfaces
{
    public interface IIndexColumnConfiguration
    {
        #region Properties

        Type DataType { get; }
        string Name { get; }
        INumberSettings NumberSettings { get; }
        IDateTimeSettings DateTimeSettings { get; }
        ILookupSettings LookupSettings { get; }
        bool IsEnumColumn { get; }

        List<string> IndexBasedStringValues { get; }
        bool AllowEmptyEnum { get; }

        bool IsHiddenColumn { get; }
        bool IsPrimaryKey { get; }
        bool IsRequiredField { get; }
        bool IsReadOnlyField { get; }

        #endregion

    }
}
