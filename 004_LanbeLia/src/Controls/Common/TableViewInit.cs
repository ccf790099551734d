using System.Data;

namespace LanbeLia.Controls.Common
{
	/// <summary>
	/// How a TableView starts: what it may do (block, mark, check rows), what it loads first and
	/// how it shows itself. A new TableViewInit describes a full table view as the main window
	/// shows it; lookup and search screens switch parts off.
	/// </summary>
	public class TableViewInit
	{
		public TableViewInit()
		{
			AllowBlocking = true;
			AllowMarking = true;
			LoadFirstPage = true;
			FocusTableAfterDataIsLoaded = true;
			ShowTableViewHeaderInformation = true;
		}

		/// <summary>A data set to show in place of the database table; null reads the database.</summary>
		public DataSet DataSet { get; set; }

		public bool AllowBlocking { get; set; }

		public bool AllowMarking { get; set; }

		/// <summary>Set by the search results dialog, whose view lists the results of a search.</summary>
		public bool IsSearchResults { get; set; }

		/// <summary>The column shown first and searched by the index box.</summary>
		public string FirstDisplayedColumnName { get; set; }

		/// <summary>The sort value to start on.</summary>
		public object SortColumnSelectedValue { get; set; }

		/// <summary>The first page is loaded when the view is created.</summary>
		public bool LoadFirstPage { get; set; }

		public bool ShowProgressBarOnInitialLoad { get; set; }

		/// <summary>Inactive records are always hidden, and the hide inactive box is not offered.</summary>
		public bool AlwaysHideInactive { get; set; }

		/// <summary>Offers the hide inactive box even when AlwaysHideInactive is set.</summary>
		public bool ForceShowHideInactiveCheckbox { get; set; }

		/// <summary>Column widths are kept for all users instead of per user.</summary>
		public bool UseGlobalColumnWidthSettings { get; set; }

		public bool FocusTableAfterDataIsLoaded { get; set; }

		/// <summary>Adds a check box column to the grid.</summary>
		public bool IncludeCheckbox { get; set; }

		/// <summary>Shows the header row with the view's name and record count.</summary>
		public bool ShowTableViewHeaderInformation { get; set; }
	}
}
