/*
 * Builds DataGridView columns from TableViewInformation column descriptions. Convert picks a
 * concrete grid column type for each description subtype. SetCommonValues copies the shared
 * settings, and Convert then adds the settings specific to each type. If every description has
 * DisplayIndex 0, Convert assigns positions in array order. Otherwise it keeps the display indices
 * that SetCommonValues copied.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MelveTor.TableViewInformation;

namespace LanbeLia.UserInterface
{
    /// <summary>
    /// Converts a TableViewInformation Column to a datagridviewcolumn
    /// Note that as of right now it cannot convert from a datagridviewcolumn to a TableViewInformation Column due to missing view information capabilities in the view information class. All it does is
    /// sets the basic column information for displaying a grid.
    /// </summary>
    public static class TableViewInformationColumnConverter
    {
        /// <summary>
        /// Converts a list of TableViewInformationColumns to DataGridViewColumns
        /// </summary>
        public static DataGridViewColumn[] Convert(TableViewInformationColumn[] columns)
        {
            List<DataGridViewColumn> dgvColumnList = new List<DataGridViewColumn>();
            // Stays true only when every column has DisplayIndex 0, and also for an empty array.
            // Any nonzero index means the descriptions carry their own order, so that order is
            // kept.
            bool setDispalyIndex = true;
            foreach (TableViewInformationColumn column in columns)
            {
                if (column.DisplayIndex != 0)
                {
                    setDispalyIndex = false;
                    break;
                }
            }

            // Array position of the current column; it goes up once per column whichever branch
            // handles it.
            int i = 0;
            foreach (TableViewInformationColumn column in columns)
            {
                if (column is TableViewInformationTextBoxColumn)
                {
                    var newColumn = new LanbeLia.Controls.Common.DataGridViewBTextBoxColumn();
                    SetCommonValues(column, newColumn);
                    // Overwrites the zero that SetCommonValues copied, so columns are shown in
                    // array order.
                    if (setDispalyIndex)
                    {
                        newColumn.DisplayIndex = i;
                    }
                    dgvColumnList.Add(newColumn);
                }
                else if (column is TableViewInformationNumberBoxColumn)
                {
                    var newColumn = new LanbeLia.Controls.Common.DataGridViewBNumberBoxColumn();
                    SetCommonValues(column, newColumn);
                    if (setDispalyIndex)
                    {
                        newColumn.DisplayIndex = i;
                    }
                    // Takes the description's value first; a numeric cell format below may
                    // override it.
                    newColumn.DecimalPlaces = (column as TableViewInformationNumberBoxColumn).DecimalPlaces;
                    int newNum = -1;
                    // A format such as "N2" yields 2 decimal places: its first letter is n, N or
                    // f, and the rest ("2") parses as an int. A bare "N" leaves an empty substring
                    // that fails TryParse, so the description's DecimalPlaces is kept. "F2" does
                    // not match because uppercase F is not checked.
                    if (!string.IsNullOrEmpty(column.CellFormat) && (column.CellFormat.StartsWith("n") || column.CellFormat.StartsWith("N") || column.CellFormat.StartsWith("f")))
                    {
                        if (int.TryParse(column.CellFormat.Substring(1, column.CellFormat.Length - 1), out newNum))
                        {
                            // Converts the same substring that TryParse has already accepted.
                            newColumn.DecimalPlaces = MelveTor.Tools.DataTools.ToType<int>(column.CellFormat.Substring(1, column.CellFormat.Length - 1));
                        }
                    }
                    newColumn.UseComma = (column as TableViewInformationNumberBoxColumn).UseComma;
                    dgvColumnList.Add(newColumn);
                }
                else if (column is TableViewInformationDateTextBoxColumn)
                {
                    var newColumn = new LanbeLia.Controls.Common.DataGridViewBDateTextBoxColumn();
                    SetCommonValues(column, newColumn);
                    if (setDispalyIndex)
                    {
                        newColumn.DisplayIndex = i;
                    }
                    dgvColumnList.Add(newColumn);
                }
                else if (column is TableViewInformationCheckBoxColumn)
                {
                    var newColumn = new LanbeLia.Controls.Common.DataGridViewBCheckBoxColumn();
                    SetCommonValues(column, newColumn);
                    if (setDispalyIndex)
                    {
                        newColumn.DisplayIndex = i;
                    }
                    dgvColumnList.Add(newColumn);
                }
                else
                {
                    // Descriptions of any other subtype fall back to a plain DataGridViewColumn
                    // with only the common values set.
                    DataGridViewColumn newColumn = new DataGridViewColumn();
                    SetCommonValues(column, newColumn);
                    if (setDispalyIndex)
                    {
                        newColumn.DisplayIndex = i;
                    }
                    dgvColumnList.Add(newColumn);
                }
                i++;
            }
            return dgvColumnList.ToArray();
        }

        /// <summary>
        /// Copies the settings shared by all column kinds. The DisplayIndex set here can be
        /// overwritten by Convert afterwards.
        /// </summary>
        private static void SetCommonValues(TableViewInformationColumn column, DataGridViewColumn newColumn)
        {
            //Basic option setup
            newColumn.Name = column.Name;
            newColumn.HeaderText = column.HeaderText;
            newColumn.ReadOnly = column.ReadOnly;
            newColumn.SortMode = GetSortMode(column.SortMode);
            newColumn.Width = column.Width;

            //Cell formatting
            if (!string.IsNullOrEmpty(column.CellFormat))
            {
                newColumn.DefaultCellStyle.Format = column.CellFormat;
            }
            newColumn.Visible = column.Visible;

            //Default view
            newColumn.DisplayIndex = column.DisplayIndex;

            //Object types
            newColumn.ValueType = column.ValueType;
        }

        /// <summary>
        /// Casts by number rather than by name, so each value becomes the
        /// DataGridViewColumnSortMode member with the same underlying integer.
        /// </summary>
        public static DataGridViewColumnSortMode GetSortMode(TableViewInformationColumnSortMode sortMode)
        {
            return (DataGridViewColumnSortMode)sortMode;
        }
    }
}
