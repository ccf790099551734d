using System;
using System.Collections.Generic;
using MelveTor.ExcelNPOI.Interfaces;

namespace MelveTor.ExcelNPOI
{
    /// <summary>
    /// A newly created column is editable, and by default an enum column accepts an empty value.
    /// </summary>
    public class IndexColumnConfiguration : IIndexColumnConfiguration
    {
        public IndexColumnConfiguration()
        {
            IsReadOnlyField = false;
            AllowEmptyEnum = true;
        }

        public Type DataType { get; set; }

        public string Name { get; set; }

        //Populated if it is a number column
        public INumberSettings NumberSettings { get; set; }

        //Populated if it is a datetime column
        public IDateTimeSettings DateTimeSettings { get; set; }

        //Populated if the column is based on another table
        public ILookupSettings LookupSettings { get; set; }

        public bool IsEnumColumn { get; set; }

        //Populated if the datatype is an enum
        public List<string> IndexBasedStringValues { get; set; }

        public bool AllowEmptyEnum { get; set; }

        public bool IsHiddenColumn { get; set; }

        public bool IsPrimaryKey { get; set; }

        public bool IsRequiredField { get; set; }

        public bool IsReadOnlyField { get; set; }
    }

}
