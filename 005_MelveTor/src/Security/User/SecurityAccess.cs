namespace MelveTor.Security.User
{
	/// <summary>
	/// Values are explicit, so renumbering would change their meaning wherever the numbers are
	/// stored.
	/// </summary>
	public enum SecurityAccess
	{
		NoAccess = 0,
		AdministratorAccess = 1,
		SetAccess = 2,
		NoLogin = 3
	}
}
