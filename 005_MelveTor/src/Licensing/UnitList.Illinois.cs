/*
 * Describes Illinois for the licensing catalogue: the state class lists the counties DuPage, Cook
 * and Lake, and each county nests its units in a static Units class. Counties and units report a
 * name from a static GetName and a license from a static GetLicense, so both can be read from the
 * type alone. The overriding Name and License properties forward to these for code that walks the
 * tree through the base types. A unit's license combines its county's GetName and the IL code with
 * its own name and kind, so each county name is written once.
 */
using System.Collections.Generic;

namespace MelveTor.Licensing
{
	public partial class UnitList
	{

		public class Illinois : StateObject
		{
			public override string Name { get { return "Illinois"; } }
			/// <summary>
			/// Built fresh on each read. The order is that of the array (DuPage, Cook, Lake), not
			/// the order in which the classes are declared in this file.
			/// </summary>
			public override List<CountyObject> CountyList
			{
				get
				{
					List<CountyObject> response = new List<CountyObject>();
					
					response.AddRange(new CountyObject[] { new DuPage(), new Cook(), new Lake()});
					
					
					return response;
				}
			}


			public class Cook : CountyObject
			{
				public override LicenseInformation License { get { return GetLicense(); } }
				/// <summary>
				/// Each call builds new objects: CountyLicenseInformation("Cook", IL) is wrapped in
				/// a LicenseInformation with unit name "Cook" and UnitType.County. Every county in
				/// this file uses this same shape, naming the county both as the county and as the
				/// unit.
				/// </summary>
				public static LicenseInformation GetLicense()
				{
					CountyLicenseInformation countyLicense = new CountyLicenseInformation(Cook.GetName(), UnitedStates.IL);

					LicenseInformation response = new LicenseInformation(countyLicense, Cook.GetName(), MelveTor.UnitType.County);

					return response;
				}
				public override string Name { get { return GetName(); } }


				public static string GetName()
				{
					return "Cook";
				}
				public override List<UnitObject> UnitList
				{
					get
					{
						List<UnitObject> response = new List<UnitObject>();
						
						// A county with no units would still return an empty list rather than
						// null, because the list is created before AddRange runs.
						response.AddRange(new UnitObject[] { new Units.ArlingtonHeightsParkDistrict() });
						
						
						return response;
					}
				}

				public static class Units
				{

					public class ArlingtonHeightsParkDistrict : UnitObject
					{
						public override LicenseInformation License { get { return GetLicense(); } }
						public static LicenseInformation GetLicense()
						{
							// Inside Cook.Units, the bare name Cook binds to
							// UnitList.Illinois.Cook, so this license carries whatever
							// Cook.GetName() returns.
							CountyLicenseInformation countyLicense = new CountyLicenseInformation(Cook.GetName(), UnitedStates.IL);

							LicenseInformation response = new LicenseInformation(countyLicense, ArlingtonHeightsParkDistrict.GetName(), MelveTor.UnitType.Village);

							return response;
						}
						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }


						public static string GetName()
						{
							return "Arlington Heights Park District";
						}
						public static UnitType GetUnitType()
						{
							UnitType response = MelveTor.UnitType.Village;

						
							return response;
						}

					}

				}
			}

			public class DuPage : CountyObject
			{
				public override LicenseInformation License { get { return GetLicense(); } }
				public static LicenseInformation GetLicense()
				{
					CountyLicenseInformation countyLicense = new CountyLicenseInformation(DuPage.GetName(), UnitedStates.IL);

					LicenseInformation response = new LicenseInformation(countyLicense, DuPage.GetName(), MelveTor.UnitType.County);

					return response;
				}
				public override string Name { get { return GetName(); } }


				public static string GetName()
				{
					// Returns "Du Page" with a space. Both the county license and Burr Ridge's
					// license carry this string, so any lookup by county name must use this
					// spelling rather than the class name DuPage.
					return "Du Page";
				}
				public override List<UnitObject> UnitList
				{
					get
					{
						List<UnitObject> response = new List<UnitObject>();
						
						response.AddRange(new UnitObject[] { new Units.BurrRidgeVillage() });
						
						
						return response;
					}
				}

				public static class Units
				{

					public class BurrRidgeVillage : UnitObject
					{
						public override LicenseInformation License { get { return GetLicense(); } }
						public static LicenseInformation GetLicense()
						{
							CountyLicenseInformation countyLicense = new CountyLicenseInformation(DuPage.GetName(), UnitedStates.IL);

							LicenseInformation response = new LicenseInformation(countyLicense, BurrRidgeVillage.GetName(), MelveTor.UnitType.Village);

							return response;
						}
						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }


						public static string GetName()
						{
							return "Burr Ridge";
						}
						public static UnitType GetUnitType()
						{
							UnitType response = MelveTor.UnitType.Village;

						
							return response;
						}

					}

				}
			}

			/// <summary>
			/// Illinois.Lake is a different type from the Lake county in the Indiana file. Each is
			/// nested in its own state class, and inside each one the bare name Lake binds to its
			/// own county.
			/// </summary>
			public class Lake : CountyObject
			{
				public override LicenseInformation License { get { return GetLicense(); } }
				public static LicenseInformation GetLicense()
				{
					CountyLicenseInformation countyLicense = new CountyLicenseInformation(Lake.GetName(), UnitedStates.IL);

					LicenseInformation response = new LicenseInformation(countyLicense, Lake.GetName(), MelveTor.UnitType.County);

					return response;
				}
				public override string Name { get { return GetName(); } }


				public static string GetName()
				{
					return "Lake";
				}
				public override List<UnitObject> UnitList
				{
					get
					{
						List<UnitObject> response = new List<UnitObject>();
						
						// Lists two units, Libertyville first and Grayslake second. A class nested
						// under Units is returned here only if an instance of it is added to this
						// array.
						response.AddRange(new UnitObject[] { new Units.LibertyvilleVillage(), new Units.Grayslake() });
						
						
						return response;
					}
				}

				public static class Units
				{

					public class LibertyvilleVillage : UnitObject
					{
						public override LicenseInformation License { get { return GetLicense(); } }
						public static LicenseInformation GetLicense()
						{
							CountyLicenseInformation countyLicense = new CountyLicenseInformation(Lake.GetName(), UnitedStates.IL);

							LicenseInformation response = new LicenseInformation(countyLicense, LibertyvilleVillage.GetName(), MelveTor.UnitType.Village);

							return response;
						}
						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }


						public static string GetName()
						{
							return "Libertyville";
						}
						/// <summary>
						/// GetUnitType and the third argument in GetLicense both give Village;
						/// changing one without the other would let the unit's reported kind and
						/// its license kind disagree.
						/// </summary>
						public static UnitType GetUnitType()
						{
							UnitType response = MelveTor.UnitType.Village;

						
							return response;
						}

					}

					public class Grayslake : UnitObject
					{
						public override LicenseInformation License { get { return GetLicense(); } }
						public static LicenseInformation GetLicense()
						{
							CountyLicenseInformation countyLicense = new CountyLicenseInformation(Lake.GetName(), UnitedStates.IL);

							LicenseInformation response = new LicenseInformation(countyLicense, Grayslake.GetName(), MelveTor.UnitType.Village);

							return response;
						}
						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }


						public static string GetName()
						{
							return "Grayslake";
						}
						public static UnitType GetUnitType()
						{
							UnitType response = MelveTor.UnitType.Village;

						
							return response;
						}

					}

					/// <summary>
					/// Has the same shape as the other Lake units: its license is built from
					/// Lake.GetName() and IL, with the name "Lake Villa" and UnitType.Village. It
					/// is readable through the static members without creating an instance.
					/// </summary>
					public class LakeVilla : UnitObject
					{
						public override LicenseInformation License { get { return GetLicense(); } }
						public static LicenseInformation GetLicense()
						{
							CountyLicenseInformation countyLicense = new CountyLicenseInformation(Lake.GetName(), UnitedStates.IL);

							LicenseInformation response = new LicenseInformation(countyLicense, LakeVilla.GetName(), MelveTor.UnitType.Village);

							return response;
						}
						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }


						public static string GetName()
						{
							return "Lake Villa";
						}
						public static UnitType GetUnitType()
						{
							UnitType response = MelveTor.UnitType.Village;

						
							return response;
						}

					}

					/// <summary>
					/// Callers can reach this record directly by type through the static GetLicense
					/// and GetName, e.g. UnitList.Illinois.Lake.Units.Lindenhurst.GetLicense().
					/// </summary>
					public class Lindenhurst : UnitObject
					{
						public override LicenseInformation License { get { return GetLicense(); } }
						public static LicenseInformation GetLicense()
						{
							CountyLicenseInformation countyLicense = new CountyLicenseInformation(Lake.GetName(), UnitedStates.IL);

							LicenseInformation response = new LicenseInformation(countyLicense, Lindenhurst.GetName(), MelveTor.UnitType.Village);

							return response;
						}
						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }


						public static string GetName()
						{
							return "Lindenhurst";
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
