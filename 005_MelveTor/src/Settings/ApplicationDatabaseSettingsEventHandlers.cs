/*
 * Declares a callback that returns the base database settings, and the choices for which database
 * street master data uses.
 */
namespace MelveTor.Settings
{
	public delegate ApplicationDatabaseSettings GetBaseApplicationDatabaseSettingsDelegate();

	public enum StreetMasterDatabaseType
	{
		DontUse,
		UseAdminDatabase,
		UseAssessingDatabase,
		UseWorkOrderDatabase,
		UseRequestForActionDatabase
	}
}
