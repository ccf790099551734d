/*
 * Provides the common base for business objects: an Id property with overridable read and change
 * hooks, validation through DataValidator, ordering by Id within one exact runtime type, and
 * static helpers that map between database column names and generated property names. Reads go
 * through OnGetPropertyValue, so a CustomGetPropertyValueEvent subscriber can replace stored
 * values. GetPropertyNameForColumnName appends an underscore to names that clash with a keyword or
 * the table name, and GetActualColumnName strips it again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using MelveTor.RecordManagement;
using MelveTor.Tools;
using MelveTor.Data.SqlClient;
using MelveTor.Infrastructure.DataValidation;
using MelveTor.Infrastructure.Utilities;
using MelveTor.Data;

namespace MelveTor.Infrastructure
{
    /// <summary>
    /// Basic template for business objects consumed by the applications.
    /// </summary>
    public abstract class BusinessObjectBase : DataRowObjectBase, IBusinessObject
    {
        private long _id;
        /// <summary>
        /// When subscribed, each read routed through OnGetPropertyValue returns the handler's
        /// result, cast to the property type, instead of the stored field.
        /// </summary>
        public event CustomGetPropertyValueEventHandler CustomGetPropertyValueEvent;

        public long Id
        {
            get { return this.OnGetPropertyValue("id", _id); }
            // OnBeforePropertyChanged runs even when the value is unchanged. The other two hooks
            // run only on a real change, and OnPropertyChanged still sees the old value because
            // _id is assigned after it.
            set
            {
                this.OnBeforePropertyChanged("id");
                if (_id == value) return;
                this.OnPropertyChanged("id", _id, value);
                _id = value;
                this.OnAfterPropertyChanged("id");
            }
        }

        /// <summary>
        /// Initializes a new instance of the BusinessObjectBase class.
        /// </summary>
        public BusinessObjectBase()
        {
            // Going through the setter runs the virtual OnBeforePropertyChanged, so a derived
            // override executes before the derived constructor body; _id already starts at 0, so
            // the setter then returns early.
            this.Id = 0;
        }

        /// <summary>
        /// Results are collected privately and then appended, so entries already in
        /// validationResults are kept.
        /// </summary>
        public bool TryValidate(ICollection<DataValidationResult> validationResults)
        {
            var myResults = new List<DataValidationResult>();
            var success = DataValidator.TryValidateObject(this, myResults);
            foreach (var result in myResults)
                validationResults.Add(result);
            return success;
        }

        #region IComparer Members

        /// <summary>
        /// Different runtime types throw ArgumentException; otherwise CompareTo orders by Id, so
        /// ids 3 and 7 give a negative result.
        /// </summary>
        public virtual int Compare(object lhs, object rhs)
        {
            if (lhs.GetType() != rhs.GetType())
            {
                string errMsg = string.Format("Attempting to compare a {0} to a {1}.  No such comparison Exists", lhs.GetType().ToString(), rhs.GetType().ToString());
                throw new ArgumentException(errMsg);
            }

            BusinessObjectBase leftE = (BusinessObjectBase)lhs;
            BusinessObjectBase rightE = (BusinessObjectBase)rhs;

            return leftE.CompareTo(rightE);
        }

        #endregion

        #region IComparable Members

        public virtual int CompareTo(object obj)
        {
            if (this.GetType() != obj.GetType())
            {
                string errMsg = string.Format("Attempting to compare a {0} to a {1}.  No such comparison Exists", obj.GetType().ToString(), this.GetType().ToString());
                throw new ArgumentException(errMsg);
            }
            
            BusinessObjectBase other = (BusinessObjectBase)obj;
            return this.Id.CompareTo(other.Id);
        }

        #endregion


        #region Extendable Event Methods
        protected virtual void OnObjectCreated()
        {
        }

        protected virtual T OnGetPropertyValue<T>(string columnName, T currentValue)
        {
            if (CustomGetPropertyValueEvent != null)
            {
                Type type = typeof(T);
                var e = new CustomGetPropertyValueEventArgs(columnName, type, currentValue);
                // With several subscribers the multicast call yields the last handler's return
                // value.
                return (T)CustomGetPropertyValueEvent(this, e);
            }

            return currentValue;
        }

        protected virtual void OnPropertyChanged<T>(string columnName, T currentValue, T proposedValue)
        {

        }

        protected virtual void OnBeforePropertyChanged(string columnName)
        {

        }

        protected virtual void OnAfterPropertyChanged(string columnName)
        {
            
        }
        #endregion
        /// <summary>
        /// The string from MemberWithoutInstance is treated as the property name and mapped back to
        /// the column through GetActualColumnName, with the type's name as table name.
        /// </summary>
        public static string GetColumnName<T, TValue>(Expression<Func<T, TValue>> column) where T : IBusinessObject
        {
            string columnName = column.MemberWithoutInstance();
            string tableName = typeof(T).Name;
            return GetActualColumnName(tableName, columnName);
        }

        public static string GetColumnName<T>(Expression<Func<T, object>> column)
            where T : IBusinessObject
        {
            var columnName = column.MemberWithoutInstance();
            var tableName = typeof(T).Name;
            return GetActualColumnName(tableName, columnName);
        }

        /// <summary>
        /// Traced: table Order and column customerid give Customerid and then CustomerId, because
        /// the lowercase form ends in id; column order gives Order, which equals the table name, so
        /// the result is Order_.
        /// </summary>
        public static string GetPropertyNameForColumnName(string tableName, string columnName)
        {
            var myname = columnName;
            if (!char.IsUpper(myname[0]))
                myname = myname.Substring(0, 1).ToUpper() + myname.Substring(1);
            
            var testValue = myname.ToLower();
            if (testValue.EndsWith("id") && !testValue.EndsWith("guid") && !testValue.EndsWith("void") && testValue != "guid" && testValue != "void")
                myname = myname.Substring(0, myname.Length - 2) + "Id";

            if (IsStringKeyword(myname) || tableName.Equals(myname))
            {
                return string.Format("{0}_", myname);
            }

            return myname;
        }

        /// <summary>
        /// Reverses the underscore suffix: Order_ in table Order yields Order, while a suffixed
        /// name whose core is neither a keyword nor the table name comes back unchanged.
        /// </summary>
        public static string GetActualColumnName(string tableName, string columnName)
        {
            if (!columnName.EndsWith("_"))
                return columnName;


            var columnCore = columnName.Substring(0, columnName.Length - 1);
            bool isKeyword = IsStringKeyword(columnCore);
            if (isKeyword || tableName.EqualsIgnoreCase(columnCore))
            {
                return columnCore;
            }

            return columnName;
        }

        /// <summary>
        /// Linear scan of ModelCodeGenerator.ColumnKeywords using exact Equals, stopping after the
        /// first match.
        /// </summary>
        private static bool IsStringKeyword(string testString)
        {
            bool isKeyword = false;
            foreach (var column in ModelCodeGenerator.ColumnKeywords)
            {
                if (isKeyword)
                    break;

                if (column.Equals(testString))
                    isKeyword = true;
            }

            return isKeyword;
        }
    }
}
