using System.Linq;
using MelveTor;
using MelveTor.Licensing;
using Xunit;

namespace CalleDor.MelveTor.Tests.Licensing
{
	/// <summary>
	/// The lookups below use Single, so each state, county and unit name must occur exactly once at
	/// its level, or the test throws instead of failing an assertion.
	/// </summary>
	public class UnitListTests
	{
		[Fact]
		public void FindsAKnownUnitAndItsLicenseInformation()
		{
			StateObject michigan = new UnitList().StateList.Single(s => s.Name == "Michigan");
			CountyObject bay = michigan.CountyList.Single(c => c.Name == "Bay");
			UnitObject bayCity = bay.UnitList.Single(u => u.Name == "Bay City");

			LicenseInformation license = bayCity.License;

			Assert.Equal(UnitType.City, bayCity.UnitType);
			Assert.Equal("Bay City", license.UnitName);
			Assert.Equal(UnitType.City, license.UnitType);
			// The unit's license links to its county's license, whose name is the county name and
			// not the unit name.
			Assert.Equal("Bay", license.County.UnitName);
			Assert.Equal(UnitedStates.MI, license.State);
			// A county carries its own license, typed as a county.
			Assert.Equal(UnitType.County, bay.License.UnitType);
		}
	}
}
