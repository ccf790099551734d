/*
 * Describes Wisconsin for the licensing catalogue as one county, Milwaukee, holding two units,
 * Brown Deer and Glendale. The state's CountyList and the county's UnitList build new lists on
 * each read. Counties and units expose their names and licenses through static methods, which the
 * overriding properties forward to. Each unit's license reuses Milwaukee.GetName() with the WI
 * state code.
 */
using System.Collections.Generic;

namespace MelveTor.Licensing
{
	public partial class UnitList
	{

		public class Wisconsin : StateObject
		{
			public override string Name { get { return "Wisconsin"; } }
			public override List<CountyObject> CountyList
			{
				get
				{
					List<CountyObject> response = new List<CountyObject>();
					
					// Milwaukee is the only county, and callers receive a fresh one-element list
					// each time.
					response.AddRange(new CountyObject[] { new Milwaukee()});
					
					
					return response;
				}
			}


			public class Milwaukee : CountyObject
			{
				public override LicenseInformation License { get { return GetLicense(); } }
				public static LicenseInformation GetLicense()
				{
					CountyLicenseInformation countyLicense = new CountyLicenseInformation(Milwaukee.GetName(), UnitedStates.WI);

					LicenseInformation response = new LicenseInformation(countyLicense, Milwaukee.GetName(), MelveTor.UnitType.County);

					return response;
				}
				public override string Name { get { return GetName(); } }


				public static string GetName()
				{
					return "Milwaukee";
				}
				public override List<UnitObject> UnitList
				{
					get
					{
						List<UnitObject> response = new List<UnitObject>();
						
						// The order is fixed by this array: Brown Deer first, then Glendale.
						response.AddRange(new UnitObject[] { new Units.BrownDeerVillage(), new Units.GlendaleCity() });
						
						
						return response;
					}
				}

				public static class Units
				{

					public class BrownDeerVillage : UnitObject
					{
						public override LicenseInformation License { get { return GetLicense(); } }
						public static LicenseInformation GetLicense()
						{
							CountyLicenseInformation countyLicense = new CountyLicenseInformation(Milwaukee.GetName(), UnitedStates.WI);

							// Brown Deer is built as a Village, matching its GetUnitType, while
							// Glendale below uses City, so the kind is set per unit and not per
							// county.
							LicenseInformation response = new LicenseInformation(countyLicense, BrownDeerVillage.GetName(), MelveTor.UnitType.Village);

							return response;
						}
						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }


						public static string GetName()
						{
							return "Brown Deer";
						}
						public static UnitType GetUnitType()
						{
							UnitType response = MelveTor.UnitType.Village;

						
							return response;
						}

					}

					public class GlendaleCity : UnitObject
					{
						public override LicenseInformation License { get { return GetLicense(); } }
						public static LicenseInformation GetLicense()
						{
							CountyLicenseInformation countyLicense = new CountyLicenseInformation(Milwaukee.GetName(), UnitedStates.WI);

							// Trace: CountyLicenseInformation("Milwaukee", WI) is wrapped with
							// unit name "Glendale" and UnitType.City, the same kind GetUnitType
							// returns.
							LicenseInformation response = new LicenseInformation(countyLicense, GlendaleCity.GetName(), MelveTor.UnitType.City);

							return response;
						}
						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }


						public static string GetName()
						{
							return "Glendale";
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
