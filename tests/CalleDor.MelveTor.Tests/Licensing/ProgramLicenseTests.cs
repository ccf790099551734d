using MelveTor;
using MelveTor.Licensing;
using Xunit;

namespace CalleDor.MelveTor.Tests.Licensing
{
	/// <summary>
	/// The matching rules of licenses built in memory.
	/// </summary>
	public class ProgramLicenseTests
	{
		static ProgramLicense License(string state, string county, string unit, UnitType unitType, LicenseType licenseType = LicenseType.Workstation)
		{
			return new ProgramLicense { State = state, County = county, Unit = unit, UnitType = unitType, LicenseType = licenseType };
		}

		[Fact]
		public void IsLicensedToUnitComparesStateTypeCountyAndNameIgnoringCase()
		{
			LicenseInformation bayCity = UnitList.Michigan.Bay.Units.BayCityCity.GetLicense();

			// The state matches as abbreviation or full name, and every field ignores case. State,
			// unit type, county and unit name must all match.
			Assert.True(License("mi", "BAY", "bay city", UnitType.City).IsLicensedTo(bayCity));
			Assert.True(License("Michigan", "Bay", "Bay City", UnitType.City).IsLicensedTo(bayCity));
			Assert.False(License("Indiana", "Bay", "Bay City", UnitType.City).IsLicensedTo(bayCity));
			Assert.False(License("IN", "Bay", "Bay City", UnitType.City).IsLicensedTo(bayCity));
			Assert.False(License("MI", "Bay", "Bay City", UnitType.Township).IsLicensedTo(bayCity));
			Assert.False(License("MI", "Kent", "Bay City", UnitType.City).IsLicensedTo(bayCity));
			Assert.False(License("MI", "Bay", "Auburn", UnitType.City).IsLicensedTo(bayCity));
			// A county's own county name is not compared.
			Assert.True(License("MI", "Kent", "Bay", UnitType.County).IsLicensedTo(UnitList.Michigan.Bay.GetLicense()));
		}

		[Fact]
		public void ImpersonatedUnitReplacesTheLicensedUnit()
		{
			ProgramLicense license = License("MI", "Kent", "Lowell", UnitType.City, LicenseType.Internal);
			// While impersonating, matching and LicensedTo use the impersonated unit instead of
			// Kent/Lowell.
			license.ImpersonatingUnit = true;
			license.ImpersonatedLicenseInformation = UnitList.Michigan.Bay.Units.BayCityCity.GetLicense();

			Assert.True(license.IsLicensedTo(UnitList.Michigan.Bay.Units.BayCityCity.GetLicense()));
			// Only the impersonated unit itself matches, not another unit of its county.
			Assert.False(license.IsLicensedTo(UnitList.Michigan.Bay.Units.AuburnCity.GetLicense()));
			Assert.Equal("City of Bay City, County of Bay, MI", license.LicensedTo);
		}

		[Fact]
		public void IsLicensedToTextAndStateMatchTheDisplayText()
		{
			ProgramLicense city = License("MI", "Kent", "Lowell", UnitType.City);
			ProgramLicense county = License("Indiana", "Kent", "Kent", UnitType.County);

			Assert.Equal("City of Lowell, County of Kent, MI", city.LicensedTo);
			// A text matches when it is part of the display text, in any case: "county of KENT" is
			// in "City of Lowell, County of Kent, MI".
			Assert.True(city.IsLicensedTo("county of KENT"));
			Assert.False(city.IsLicensedTo("Ottawa"));
			Assert.True(city.IsLicensedTo("Lowell", false));
			// The unit type must match as well as the name.
			Assert.False(city.IsLicensedTo("Lowell", UnitType.Township));
			Assert.True(county.IsLicensedTo("Kent County", true));
			// The full state name "Indiana" matches its enum value IN, and MI does not match.
			Assert.True(county.IsLicensedTo(UnitedStates.IN));
			Assert.False(county.IsLicensedTo(UnitedStates.MI));
			Assert.True(License("IN", "Kent", "Kent", UnitType.County).IsLicensedTo(UnitedStates.IN));
		}

		[Fact]
		public void OnlyInternalAndQaTestingLicensesAreInternal()
		{
			// Only the Internal and QaTesting license types count as internal.
			Assert.True(License("MI", "", "", UnitType.Other, LicenseType.Internal).IsInternal());
			Assert.True(License("MI", "", "", UnitType.Other, LicenseType.QaTesting).IsInternal());
			Assert.False(License("MI", "", "", UnitType.Other, LicenseType.Workstation).IsInternal());
			Assert.False(License("MI", "", "", UnitType.Other, LicenseType.Demonstration).IsInternal());
		}
	}
}
