namespace LanbeLia.Database.Utility
{
	/// <summary>
	/// The server connection of the copy-between-servers utility: a DatabaseConfigurationControl
	/// that connects to a server without choosing one database, since the whole group is copied.
	/// </summary>
	public class DatabaseSelectionControl : LanbeLia.Controls.Internal.DatabaseConfigurationControl
	{
		public DatabaseSelectionControl()
		{
			DontShowDatabases = true;
			ShowManageButton = false;
		}
	}
}
