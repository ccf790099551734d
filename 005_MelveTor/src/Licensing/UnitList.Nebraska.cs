/*
 * Describes Nebraska for the licensing catalogue as one county, Madison, holding the single unit
 * Norfolk. The state, county and unit are nested classes whose lists and licenses are rebuilt on
 * each read. Norfolk's license pairs Madison's name and the NE state code with its own name.
 */
using System.Collections.Generic;

namespace MelveTor.Licensing
{
	public partial class UnitList
	{

		public class Nebraska : StateObject
		{
			public override string Name { get { return "Nebraska"; } }
			public override List<CountyObject> CountyList
			{
				get
				{
					List<CountyObject> response = new List<CountyObject>();
					
					response.AddRange(new CountyObject[] { new Madison()});
					
					
					return response;
				}
			}


			public class Madison : CountyObject
			{
				public override LicenseInformation License { get { return GetLicense(); } }
				public static LicenseInformation GetLicense()
				{
					// Trace: CountyLicenseInformation("Madison", NE) is wrapped in a
					// LicenseInformation with unit name "Madison" and UnitType.County, which marks
					// the record as the county itself.
					CountyLicenseInformation countyLicense = new CountyLicenseInformation(Madison.GetName(), UnitedStates.NE);

					LicenseInformation response = new LicenseInformation(countyLicense, Madison.GetName(), MelveTor.UnitType.County);

					return response;
				}
				public override string Name { get { return GetName(); } }


				public static string GetName()
				{
					return "Madison";
				}
				public override List<UnitObject> UnitList
				{
					get
					{
						List<UnitObject> response = new List<UnitObject>();
						
						// Norfolk is the only unit. A class nested under Units appears in the tree
						// only once an instance of it is added to this array.
						response.AddRange(new UnitObject[] { new Units.Norfolk() });
						
						
						return response;
					}
				}

				public static class Units
				{

					public class Norfolk : UnitObject
					{
						public override LicenseInformation License { get { return GetLicense(); } }
						public static LicenseInformation GetLicense()
						{
							// Calls Madison.GetName() rather than repeating the string, so
							// renaming the county updates this license too.
							CountyLicenseInformation countyLicense = new CountyLicenseInformation(Madison.GetName(), UnitedStates.NE);

							LicenseInformation response = new LicenseInformation(countyLicense, Norfolk.GetName(), MelveTor.UnitType.City);

							return response;
						}
						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }


						public static string GetName()
						{
							return "Norfolk";
						}
						public static UnitType GetUnitType()
						{
							UnitType response = MelveTor.UnitType.Village;

						
							return response;
						}

					}

				}
			}
		}
	}
}
