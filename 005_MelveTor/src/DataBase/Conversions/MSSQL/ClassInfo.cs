using System;
using System.Collections;
using System.ComponentModel;

namespace MelveTor.DataBase.Conversions.MSSQL
{
    /// <summary>
    /// This represents a simple C++ structure that is to be represented as a class in C#
    /// </summary>
    public class ClassInfo
    {

        /// <summary>
        /// The structure name from C++
        /// </summary>
        [Category("Class Information"), Description("This is original Structure name from your C++ code.")]
        public string OriginalStructName
        {
            get { return _OriginalStructName; }
        }


        /// <summary>
        /// The number of fields in the structure
        /// </summary>
        [Category("Class Information"), Description("This the total number of fields in your class.")]
        public Int32 TotalFields
        {
            get { return _TotalFields; }
        }

        /// <summary>
        /// When generating the C# code, this is the name of the class that will be used.
        /// </summary>
        [Category("Class Information"), Description("This is the Class Name that will be used when you generate your C# class code, it has no effect on anything it is just a way for you to give your old structures a new/better name.")]
        public string ClassName
        {
            get { return _ClassName; }
            set { _ClassName = value; }
        }

        public ArrayList Fields = new ArrayList();

        private string _OriginalStructName = "";
        private string _ClassName = "";
        private Int32 _TotalFields = 0;

        /// <summary>
        /// The class name is the struct name with its first letter made upper case. An empty name
        /// throws here.
        /// </summary>
        public ClassInfo(string className)
        {
            string firstLetter, lastPart;
            firstLetter = className.Substring(0, 1);
            lastPart = className.Substring(1, className.Length - 1);
            firstLetter = firstLetter.ToUpper();
            ClassName = firstLetter + lastPart;
            _OriginalStructName = className;
        }

        /// <summary>
        /// Use AddField rather than Fields.Add so TotalFields stays equal to the number of fields.
        /// </summary>
        public void AddField(FieldInformation fInfo)
        {
            Fields.Add(fInfo);
            _TotalFields++;
        }

        public override string ToString()
        {
            return _ClassName;
        }
    }
}
