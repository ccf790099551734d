/*
 * Represents a county as a licensed unit; both constructors pass the name and state to the
 * internal county constructor of LicenseInformation.
 */
using System;

namespace MelveTor.Licensing
{
	[Serializable]
	public class CountyLicenseInformation : LicenseInformation
	{
		public CountyLicenseInformation(string countyName) :
			base(countyName) { }

		public CountyLicenseInformation(string countyName, UnitedStates state) :
			base(countyName, state) { }
	}
}
