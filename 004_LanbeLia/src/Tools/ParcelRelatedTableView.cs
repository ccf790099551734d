/*
 * Immutable holder that pairs a TableView with the name of its parcel column and a flag for
 * whether it is the primary parcel table. All three values are set once in the constructor and
 * exposed through read-only properties.
 */
using MelveTor;
using MelveTor.Tools;

using LanbeLia.UserInterface;
using LanbeLia.Controls.Common;

namespace LanbeLia.Tools
{
    public class ParcelRelatedTableView
    {
        private bool _IsPrimaryParcelTable;
        public bool IsPrimaryParcelTable { get { return _IsPrimaryParcelTable; } }

        private string _ParcelColumnName;
        public string ParcelColumnName { get { return _ParcelColumnName; } }

        private TableView _TableView;
        public TableView TableView { get { return _TableView; } }

        public ParcelRelatedTableView(bool isPrimaryParcelTable, string parcelColumnName, TableView tableView)
        {
            _IsPrimaryParcelTable = isPrimaryParcelTable;
            _ParcelColumnName = parcelColumnName;
            _TableView = tableView;
        }
    }
}
