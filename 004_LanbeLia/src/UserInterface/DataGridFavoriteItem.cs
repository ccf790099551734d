/*
 * Records which DataGridView cell is under the mouse cursor when the object is built, along with
 * that column's header text, bound property name and source table name. The constructor reads the
 * screen cursor position through user32 GetCursorPos, converts it to grid client coordinates and
 * hit-tests it. Only a hit on a real data cell fills the fields and sets ShowItem; an early exit
 * or an exception leaves ShowItem false. Callers can then use HasTableAndColumnSet before relying
 * on TableName and ColumnName.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Data;

namespace LanbeLia.UserInterface
{
    public class DataGridFavoriteItem
    {
        private string _ReportWriterDescription = string.Empty;
        private string _TableName;
        private string _ColumnName;
        /// <summary>
        /// Both indices stay -1 when the cursor cannot be read or the hit is not on a data cell.
        /// </summary>
        private int _RowIndex = -1;
        private int _ColumnIndex = -1;
        private DataGridView _Grid;
        private bool _ShowItem;

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        static extern bool GetCursorPos(ref Point lpPoint);

        public string ReportWriterDescription
        {
            get { return _ReportWriterDescription; }
            set
            {
                if (_ReportWriterDescription == value) return;
                _ReportWriterDescription = value;
            }
        }

        public string TableName
        {
            get { return _TableName; }
            set
            {
                if (_TableName == value) return;
                _TableName = value;
            }
        }

        public string ColumnName
        {
            get { return _ColumnName; }
            set
            {
                if (_ColumnName == value) return;
                _ColumnName = value;
            }
        }

        public int RowIndex
        {
            get { return _RowIndex; }
        }

        public int ColumnIndex
        {
            get { return _ColumnIndex; }
        }

        public DataGridView Grid
        {
            get { return _Grid; }
        }

        public bool ShowItem
        {
            get { return _ShowItem; }
            set
            {
                if (_ShowItem == value) return;
                _ShowItem = value;
            }
        }


        public DataGridFavoriteItem(DataGridView grid)
        {
            _Grid = grid;

            try
            {
                Point p = new Point();

                // On failure the item keeps ShowItem false and both indices at -1.
                if (!GetCursorPos(ref p))
                {
                    return;
                }

                DataGridView.HitTestInfo info = grid.HitTest(p.X, p.Y);

                // GetCursorPos returns screen coordinates but HitTest needs client coordinates, so
                // the point is converted before the hit test whose result is used. Example: a
                // cursor at screen (500, 300) over a grid whose client origin is at screen (400,
                // 250) is tested at (100, 50).
                p = grid.PointToClient(p);
                info = grid.HitTest(p.X, p.Y);

                // Header cells and empty grid space report -1 for a row or column index, so they
                // produce no item.
                if (info.ColumnIndex < 0 || info.RowIndex < 0)
                {
                    return;
                }

                _RowIndex = info.RowIndex;
                _ColumnIndex = info.ColumnIndex;

                DataGridViewColumn col = null;

                if (ColumnIndex < 0 || ColumnIndex >= Grid.Columns.Count)
                {
                    return;
                }

                col = Grid.Columns[ColumnIndex];

                _ReportWriterDescription = col.HeaderText;

                string columnName = col.DataPropertyName;


                // A BindingSource over a DataTable or DataView gives that table's name, and over a
                // DataSet gives the BindingSource's DataMember. A grid bound directly to a
                // DataTable gives its name, and any other source leaves the name empty.
                string table = string.Empty;

                if (Grid.DataSource is BindingSource)
                {
                    BindingSource src = (BindingSource)Grid.DataSource;

                    if (src.DataSource is DataTable)
                    {
                        table = (src.DataSource as DataTable).TableName;
                    }
                    else if (src.DataSource is DataView)
                    {
                        table = (src.DataSource as DataView).Table.TableName;
                    }
                    else if (src.DataSource is DataSet)
                    {
                        table = src.DataMember;
                    }
                }
                else if (Grid.DataSource is DataTable)
                {
                    table = (Grid.DataSource as DataTable).TableName;
                }

                // Set even when the table name came out empty; HasTableAndColumnSet is the
                // stricter check.
                _ShowItem = true;

                _TableName = table;
                _ColumnName = columnName;
            }
            catch (Exception)
            {
                _ShowItem = false;
            }

        }

        /// <summary>
        /// True only when both names are non-empty. An unrecognised data source or a column with no
        /// DataPropertyName gives false.
        /// </summary>
        public bool HasTableAndColumnSet()
        {
            return !(string.IsNullOrEmpty(TableName) || string.IsNullOrEmpty(ColumnName));
        }
    }
}
