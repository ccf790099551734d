using MelveTor.Data;
using MelveTor.TableViewInformation;

namespace MelveTor.RecordManagement
{
    /// <summary>
    /// The record editing engine behind an IRecordView: it holds the view, the table it edits and
    /// the field and table-view information the applications' record managers derive from.
    /// </summary>
    public abstract class RecordManagerBase
    {
        private readonly IRecordView _RecordView;
        private readonly TableInformation _TableInfo;
        private readonly AddRecordFieldInformation _AddRecordFieldInfo;
        private readonly TableViewInformationBase _TableViewInfoBase;

        protected RecordManagerBase(IRecordView recordView, TableInformation tableInfo)
            : this(recordView, tableInfo, null, null)
        {
        }

        protected RecordManagerBase(IRecordView recordView, TableInformation tableInfo, TableViewInformationBase tableViewInfoBase)
            : this(recordView, tableInfo, null, tableViewInfoBase)
        {
        }

        protected RecordManagerBase(IRecordView recordView, TableInformation tableInfo, AddRecordFieldInformation addRecordFieldInfo)
            : this(recordView, tableInfo, addRecordFieldInfo, null)
        {
        }

        protected RecordManagerBase(IRecordView recordView, TableInformation tableInfo, AddRecordFieldInformation addRecordFieldInfo, TableViewInformationBase tableViewInfoBase)
        {
            _RecordView = recordView;
            _TableInfo = tableInfo;
            _AddRecordFieldInfo = addRecordFieldInfo;
            _TableViewInfoBase = tableViewInfoBase;
        }

        public IRecordView RecordView
        {
            get { return _RecordView; }
        }

        public TableInformation TableInfo
        {
            get { return _TableInfo; }
        }

        public AddRecordFieldInformation AddRecordFieldInfo
        {
            get { return _AddRecordFieldInfo; }
        }

        public TableViewInformationBase TableViewInfoBase
        {
            get { return _TableViewInfoBase; }
        }
    }
}
