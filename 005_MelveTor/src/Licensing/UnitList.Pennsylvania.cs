/*
 * Describes Pennsylvania for the licensing catalogue as one county, Bucks, with the single unit
 * Warwick, a township. Each level is a nested class, and the lists of children are built anew on
 * every read. Licenses come from static GetLicense methods, which the License properties forward
 * to.
 */
using System.Collections.Generic;

namespace MelveTor.Licensing
{
	public partial class UnitList
	{

		public class Pennsylvania : StateObject
		{
			public override string Name { get { return "Pennsylvania"; } }
			public override List<CountyObject> CountyList
			{
				get
				{
					List<CountyObject> response = new List<CountyObject>();
					
					response.AddRange(new CountyObject[] { new Bucks()});
					
					
					return response;
				}
			}


			public class Bucks : CountyObject
			{
				public override LicenseInformation License { get { return GetLicense(); } }
				public static LicenseInformation GetLicense()
				{
					// Trace: CountyLicenseInformation("Bucks", PA) is built, then a
					// LicenseInformation with unit name "Bucks" and UnitType.County, marking the
					// county itself.
					CountyLicenseInformation countyLicense = new CountyLicenseInformation(Bucks.GetName(), UnitedStates.PA);

					LicenseInformation response = new LicenseInformation(countyLicense, Bucks.GetName(), MelveTor.UnitType.County);

					return response;
				}
				public override string Name { get { return GetName(); } }


				public static string GetName()
				{
					return "Bucks";
				}
				public override List<UnitObject> UnitList
				{
					get
					{
						List<UnitObject> response = new List<UnitObject>();
						
						response.AddRange(new UnitObject[] { new Units.WarwickTownship() });
						
						
						return response;
					}
				}

				public static class Units
				{

					public class WarwickTownship : UnitObject
					{
						public override LicenseInformation License { get { return GetLicense(); } }
						public static LicenseInformation GetLicense()
						{
							// Warwick's license reuses Bucks.GetName() and PA for the county part.
							// It adds "Warwick" with UnitType.Township, the same kind that
							// GetUnitType returns.
							CountyLicenseInformation countyLicense = new CountyLicenseInformation(Bucks.GetName(), UnitedStates.PA);

							LicenseInformation response = new LicenseInformation(countyLicense, WarwickTownship.GetName(), MelveTor.UnitType.Township);

							return response;
						}
						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }


						public static string GetName()
						{
							return "Warwick";
						}
						public static UnitType GetUnitType()
						{
							UnitType response = MelveTor.UnitType.Township;

						
							return response;
						}

					}

				}
			}
		}
	}
}
