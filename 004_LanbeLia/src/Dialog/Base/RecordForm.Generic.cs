/*
 * Gives RecordForm typed access to its data. DataSetType reports TDataSet, so the base DataSet
 * property creates that typed set on first use. RecordDataSet and RecordRow read the set and row
 * back through RecordTable, and AddDBLink turns a column lambda into the field name used by the
 * string-based link. The constructors only forward to the base.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Forms;
using MelveTor.Data;
using MelveTor.RecordManagement;
using MelveTor.Tools;
using System.Data;

namespace LanbeLia.Dialog.Base
{
    public class RecordForm<TDataSet, TRecord> : RecordForm where TDataSet : DataSet where TRecord : DataRow
    {
        #region Constructors

        public RecordForm(TableInformation tableInfo)
            : base(tableInfo)
        {
        }

        public RecordForm(bool disableFontScaling, TableInformation tableInfo)
            : base(disableFontScaling, tableInfo)
        {
        }

        public RecordForm(TableInformation tableInfo, AddRecordFieldInformation addRecordFieldInfo)
            : base(tableInfo, addRecordFieldInfo)
        {
        }

        public RecordForm(TableInformation tableInfo, bool initialAddMode)
            : base(tableInfo, initialAddMode)
        {
        }

        public RecordForm(TableInformation tableInfo, MelveTor.TableViewInformation.TableViewInformationBase tableViewInfoBase)
            : base(tableInfo, tableViewInfoBase)
        {
        }

        #endregion

        #region Properties
        
        public override Type DataSetType
        {
            get { return typeof(TDataSet); }
        }

        public TDataSet RecordDataSet
        {
            // The as cast yields null when the record table belongs to a set of some other type.
            get { return RecordTable == null ? null : RecordTable.DataSet as TDataSet; }
        }

        public TRecord RecordRow
        {
            // Row 0 is taken as the current record, so a missing or empty table yields null rather
            // than throwing.
            get { return RecordTable == null || RecordTable.Rows.Count == 0 ? null : (TRecord)RecordTable.Rows[0]; }
        }

        #endregion

        #region Methods

        public void AddDBLink(Control formControl, Expression<Func<TRecord, object>> column)
        {
            string propertyName = ExpressionTools.GetPropertyName<TRecord>(column);
            this.AddDBLink(formControl, propertyName);
        }

        #endregion
    }
}
