using LanbeLia.Dialog.Base;
using LanbeLia.Tools;
using MelveTor;
using MelveTor.Tools;
using System;
using System.Windows.Forms;

namespace LanbeLia.Tools
{
    /// <summary>
    /// This is a MenuItem for a DataGridView's contextMenu that will allow adding Fields to the Report Favorites
    /// </summary>
    public class AddToReportFavoritesGridMenuItem : ToolStripMenuItem
    {
        /// <summary>
        /// The grid is fixed at construction; its parent is where the search for the record type
        /// starts.
        /// </summary>
        private DataGridView _Grid;

        /// <summary>
        /// The DataGridView parent of this MenuItem
        /// </summary>
        public DataGridView Grid
        {
            get { return _Grid; }
        }

        private string tableName = string.Empty;
        private string columnName = string.Empty;
        private string description = string.Empty;

        /// <summary>
        /// Creates a new instance of this MenuItem and sets it's Text to &Add To Report Favorites
        /// </summary>
        /// <param name="grid">The DataGridView that this will be added to</param>
        public AddToReportFavoritesGridMenuItem(DataGridView grid)
            : base()
        {
            _Grid = grid;

            //Set the Name and Text
            this.Name = "gridMenuItemAddToReportFavorites";
            this.Text = "&Add To Report Favorites";
            this.Click += new EventHandler(AddToReportFavoritesGridMenuItem_Click);
        }

        /// <summary>
        /// Clears the table, column and description of the item
        /// </summary>
        public void ClearItemInformation()
        {
            tableName = string.Empty;
            columnName = string.Empty;
            description = string.Empty;
        }

        /// <summary>
        /// Sets the table, column and description of the item
        /// </summary>
        public void SetItemInformation(string tableName, string columnName, string description)
        {
            this.tableName = tableName;
            this.columnName = columnName;
            this.description = description;
        }

        /// <summary>
        /// This will add the Field to the Report Favorites
        /// </summary>
        private void AddToReportFavoritesGridMenuItem_Click(object sender, EventArgs e)
        {
            string recordType = string.Empty;
            // Starts at the grid's parent because the grid itself is not searched for a record
            // view.
            Control ctrl = Grid.Parent;

            //Get Record Type
            AddToReportFavoritesMenuItem.GetRecordTypeStringFromControl(ref recordType, ref ctrl);
            // With no record view found, recordType stays empty and is passed through as is.
            DatabaseFormLinker.UpdateReportFavoritesList(recordType, description, columnName, tableName);
        }
    }
}
