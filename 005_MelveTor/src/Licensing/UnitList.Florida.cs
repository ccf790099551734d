/*
 * Registers Florida in the licensing catalogue as a state with one county, Citrus, which holds one
 * unit, Crystal River. State, county and unit are nested classes. Each level exposes its children
 * through a list property that is built on every read. Each county and unit exposes its license
 * through a static GetLicense, which pairs the county name and the state code with the unit's own
 * name and kind.
 */
using System.Collections.Generic;

namespace MelveTor.Licensing
{
	public partial class UnitList
	{

		public class Florida : StateObject
		{
			public override string Name { get { return "Florida"; } }
			/// <summary>
			/// A new list is allocated on every read, so a caller that adds or removes entries
			/// changes only its own copy.
			/// </summary>
			public override List<CountyObject> CountyList
			{
				get
				{
					List<CountyObject> response = new List<CountyObject>();
					
					response.AddRange(new CountyObject[] { new Citrus()});
					
					
					return response;
				}
			}


			public class Citrus : CountyObject
			{
				public override LicenseInformation License { get { return GetLicense(); } }
				public static LicenseInformation GetLicense()
				{
					CountyLicenseInformation countyLicense = new CountyLicenseInformation(Citrus.GetName(), UnitedStates.FL);

					LicenseInformation response = new LicenseInformation(countyLicense, Citrus.GetName(), MelveTor.UnitType.County);

					return response;
				}
				public override string Name { get { return GetName(); } }


				public static string GetName()
				{
					return "Citrus";
				}
				public override List<UnitObject> UnitList
				{
					get
					{
						List<UnitObject> response = new List<UnitObject>();
						
						response.AddRange(new UnitObject[] { new Units.CrystalRiverCity() });
						
						
						return response;
					}
				}

				public static class Units
				{

					public class CrystalRiverCity : UnitObject
					{
						public override LicenseInformation License { get { return GetLicense(); } }
						public static LicenseInformation GetLicense()
						{
							// Reuses Citrus.GetName() rather than repeating the string, so the
							// county half of this unit's license always matches the county's own
							// license record.
							CountyLicenseInformation countyLicense = new CountyLicenseInformation(Citrus.GetName(), UnitedStates.FL);

							LicenseInformation response = new LicenseInformation(countyLicense, CrystalRiverCity.GetName(), MelveTor.UnitType.City);

							return response;
						}
						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }


						public static string GetName()
						{
							return "Crystal River";
						}
						public static UnitType GetUnitType()
						{
							UnitType response = MelveTor.UnitType.City;

						
							return response;
						}

					}

				}
			}
		}
	}
}
