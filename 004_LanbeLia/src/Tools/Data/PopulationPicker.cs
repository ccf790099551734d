using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Common;
using LanbeLia.Settings;

namespace LanbeLia.Tools.Data
{
    /// <summary>
    /// Asks the user for the block, range, marked records or current record of a table before a
    /// report or process runs on that population. The table's own view (the one the startup
    /// registered for it) does the asking; what is set lands in the table's shared TableInformation.
    /// </summary>
    public static class PopulationPicker
    {
        public static bool SetupPopulationBlock(string tableName)
        {
            TableView tableView = GetTableView(tableName);
            if (tableView == null) return false;

            tableView.DoQuickBlock(false);
            return tableView.Block != null && !tableView.Block.IsClear;
        }

        public static bool SetupPopulationRange(string tableName)
        {
            TableView tableView = GetTableView(tableName);
            if (tableView == null) return false;

            tableView.DoQuickBlock(true);
            return tableView.Range != null && !tableView.Range.IsClear;
        }

        /// <summary>
        /// Shows the table's records for the user to mark; true when records are marked afterwards.
        /// </summary>
        public static bool SetupPopulationMarks(string tableName)
        {
            TableView tableView = GetTableView(tableName);
            if (tableView == null) return false;

            using (SearchResultsDialog dialog = new SearchResultsDialog(tableView.SortColumnName, null, tableView.TableViewInformation))
            {
                dialog.ShowDialog();
            }
            return tableView.CountMarkedRecords(true) > 0;
        }

        /// <summary>
        /// The record the user picks from the table's records becomes the table's current record.
        /// </summary>
        public static void SetupPopulationCurrentRecord(string tableName)
        {
            TableView tableView = GetTableView(tableName);
            if (tableView == null || !ApplicationGlobal.TableInformationDictionary.ContainsKey(tableName)) return;

            using (SearchResultsDialog dialog = new SearchResultsDialog(tableView.SortColumnName, null, tableView.TableViewInformation))
            {
                if (dialog.ShowDialog() == DialogResult.OK && dialog.SelectedDataRow != null)
                    ApplicationGlobal.TableInformationDictionary[tableName].Update(dialog.SelectedDataRow);
            }
        }

        private static TableView GetTableView(string tableName)
        {
            if (ApplicationGlobal.MainForm == null || ApplicationGlobal.MainForm.Startup == null) return null;
            return ApplicationGlobal.MainForm.Startup.GetTableViewSkipToolbarActivation(tableName);
        }
    }
}
