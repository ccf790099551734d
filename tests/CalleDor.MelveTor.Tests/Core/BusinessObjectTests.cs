using System.ComponentModel;
using System.Data;
using MelveTor.Infrastructure;
using Xunit;

namespace CalleDor.MelveTor.Tests.Core
{
    /// <summary>A business object kept in step with its DataRow, with a property written as ModelCodeGenerator writes it.</summary>
    public class BusinessObjectTests
    {
        private class Vendors : BusinessObjectBase
        {
            private string _name;
            public string Name
            {
                get { return OnGetPropertyValue<string>("name", _name); }
                set
                {
                    // The order is the generated setter's: a before-change hook, then a value-set
                    // hook, then a return if the value is unchanged. After that come the typed
                    // change notice with the old and new values, the field write, and then the
                    // after hooks.
                    OnBeforePropertyChanged("name");
                    OnPropertyValueSet("name", value);
                    if (_name == value)
                        return;
                    OnPropertyChanged<string>("name", _name, value);
                    _name = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("Name"));
                    OnAfterPropertyChanged("name");
                }
            }
        }

        [Fact]
        public void RowAndObjectFollowEachOtherAndUnknownColumnsAreKept()
        {
            var table = new DataTable("Vendors");
            table.Columns.Add("id", typeof(long));
            table.Columns.Add("name", typeof(string));
            table.Columns.Add("memo", typeof(string));
            DataRow row = table.Rows.Add(3L, "Acme", "net 30");
            var vendor = new Vendors();

            using (new DataRowBusinessObjectSynchronizer<Vendors>(vendor, row, InitialSynchronizationMode.DataRowToBusinessObject))
            {
                // Id is not declared here; it is filled from the "id" column.
                Assert.Equal(3, vendor.Id);
                Assert.Equal("Acme", vendor.Name);
                // A column with no matching property, such as memo, is kept in ExtendedRowData.
                Assert.Equal("net 30", vendor.ExtendedRowData["memo"]);

                vendor.Name = "Bolt";
                Assert.Equal("Bolt", row["name"]);
                row["name"] = "Cog";
                Assert.Equal("Cog", vendor.Name);
                vendor.Name = null;
                // A null property is written to the row as DBNull.
                Assert.Equal(System.DBNull.Value, row["name"]);
            }

            var other = table.NewRow();
            // Once the synchronizer is disposed, another row is written only through
            // UpdateDataRowFromProperties. Memo is carried over from ExtendedRowData.
            vendor.Id = 9;
            vendor.UpdateDataRowFromProperties(other);
            Assert.Equal(9L, other["id"]);
            Assert.Equal("net 30", other["memo"]);
            // A column named like its class maps to a property with a trailing underscore, since
            // C# forbids a member named like its enclosing type. GetActualColumnName maps it back.
            Assert.Equal("Vendors_", BusinessObjectBase.GetPropertyNameForColumnName("Vendors", "vendors"));
            Assert.Equal("Vendors", BusinessObjectBase.GetActualColumnName("Vendors", "Vendors_"));
        }
    }
}
