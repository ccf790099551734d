/*
 * Access levels with explicit values from 0 to 11, so reordering members keeps their numbers.
 */
namespace MelveTor.Security.User
{
	public enum SecurityAccess
	{
		NoAccess = 0,
		AdministratorAccess = 1,
		SetAccess = 2,
		NoLogin = 3,
		Change = 4,
		FullSecurity = 5,
		Normal = 6,
		Restricted = 7,
		Supervisor = 8,
		WriteRead = 9,
		AUTHORIZED = 10,
		EntirelyUseable = 11
	}
}
