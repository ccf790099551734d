/*
 * Describes one field of a structure for script generation: its type name, the name it was created
 * with, a current name that can be changed, and a size. The constructor turns a sizeless char into
 * a one-byte byte, and later ScriptGenerator rewrites FieldName and calls SetFieldType on the same
 * object, while OriginalFieldName keeps the constructor's name.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace MelveTor.DataBase.Conversions.MSSQL
{
    public class FieldInformation
    {
        /// <summary>
        /// Not set by the constructor, so it is null until assigned.
        /// </summary>
        public string OldName { 
            get { return _OldName; }
            set
            {
                if (_OldName == value) return;
                _OldName = value;
            }
        }
        private string _OldName;

        /// <summary>
        /// Field Type is the original type defined in your C++ structure.
        /// </summary>
        [Category("Field Information"), Description("This is the Data Type from your C++ Structure.")]
        public string FieldTypeName
        {
            get { return _FieldTypeName; }
        }


        /// <summary>
        /// Original Field Name
        /// </summary>
        [Category("Field Information"), Description("Original field name from your C++ Structure.")]
        public string OriginalFieldName
        {
            get { return _OriginalFieldName; }
        }

        /// <summary>
        /// Field Name to be Used, declared in your C# code
        /// </summary>
        [Category("Field Information"), Description("Field Name will be used when importing and if you decide to generate a SQL Create Table script.")]
        public string FieldName
        {
            get { return _FieldName; }
            set { _FieldName = value; }
        }

        /// <summary>
        /// Field Size represents the size of the field (excluding the data types. like float, and int)
        /// </summary>
        [Category("Field Information"), Description("This is the size of the field being imported from the Btrieve File.  Note, if the size is 0, this means it does not apply because the data type already has a size associated with it.  (example:  int = 4 bytes)")]
        public Int32 FieldSize { get { return _FieldSize; } }
        /// <summary>
        /// Not set by the constructor; null until assigned.
        /// </summary>
        public ArrayList Sizes
        {
            get { return _Sizes; }
            set
            {
                if (_Sizes == value) return;
                _Sizes = value;
            }
        }




        private string _OriginalFieldName = "";
        private string _FieldName = "";
        private string _FieldTypeName;
        private Int32 _FieldSize;
        private ArrayList _Sizes;

        /// <summary>
        /// The char test ignores case: ("char", "flag", 0) becomes type "byte" with size 1, while
        /// ("char", "name", 21) keeps both values.
        /// </summary>
        public FieldInformation(string fieldTypeName, string fieldName, Int32 fieldSize)
        {
            if (fieldSize == 0 && fieldTypeName.ToLower().Equals("char"))
            {
                fieldTypeName = "byte";
                fieldSize = 1;
            }
            _OriginalFieldName = fieldName;
            FieldName = fieldName;
            _FieldSize = fieldSize;
            _FieldTypeName = fieldTypeName;
        }

        /// <summary>
        /// Changes only the type name; FieldSize and both names stay as they are.
        /// </summary>
        public void SetFieldType(string newFieldType)
        {
            _FieldTypeName = newFieldType;
        }
    }
}
