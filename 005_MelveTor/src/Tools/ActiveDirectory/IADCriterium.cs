namespace MelveTor.Tools.ActiveDirectory
{
	/// <summary>
	/// A part of an LDAP search filter, a single comparison or a filter of parts; ToString renders it.
	/// </summary>
	public interface IADCriterium
	{
	}
}
