/*
 * Describes Indiana for the licensing catalogue with two counties, Steuben and Lake, each holding
 * one city under its Units container. Counties and units report names and licenses through static
 * methods, which the overriding instance properties forward to. Each unit builds its license from
 * its own county's GetName plus the IN state code.
 */
using System.Collections.Generic;

namespace MelveTor.Licensing
{
	public partial class UnitList
	{

		public class Indiana : StateObject
		{
			public override string Name { get { return "Indiana"; } }
			public override List<CountyObject> CountyList
			{
				get
				{
					List<CountyObject> response = new List<CountyObject>();
					
					// Steuben comes before Lake in the returned list, and a new list is made on
					// every read.
					response.AddRange(new CountyObject[] { new Steuben(), new Lake()});
					
					
					return response;
				}
			}


			public class Steuben : CountyObject
			{
				public override LicenseInformation License { get { return GetLicense(); } }
				public static LicenseInformation GetLicense()
				{
					CountyLicenseInformation countyLicense = new CountyLicenseInformation(Steuben.GetName(), UnitedStates.IN);

					LicenseInformation response = new LicenseInformation(countyLicense, Steuben.GetName(), MelveTor.UnitType.County);

					return response;
				}
				public override string Name { get { return GetName(); } }


				public static string GetName()
				{
					return "Steuben";
				}
				public override List<UnitObject> UnitList
				{
					get
					{
						List<UnitObject> response = new List<UnitObject>();
						
						response.AddRange(new UnitObject[] { new Units.AngolaCity() });
						
						
						return response;
					}
				}

				public static class Units
				{

					public class AngolaCity : UnitObject
					{
						public override LicenseInformation License { get { return GetLicense(); } }
						/// <summary>
						/// Trace: CountyLicenseInformation("Steuben", IN) is built first, then
						/// wrapped in a LicenseInformation with unit name "Angola" and
						/// UnitType.City.
						/// </summary>
						public static LicenseInformation GetLicense()
						{
							CountyLicenseInformation countyLicense = new CountyLicenseInformation(Steuben.GetName(), UnitedStates.IN);

							LicenseInformation response = new LicenseInformation(countyLicense, AngolaCity.GetName(), MelveTor.UnitType.City);

							return response;
						}
						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }


						public static string GetName()
						{
							return "Angola";
						}
						public static UnitType GetUnitType()
						{
							UnitType response = MelveTor.UnitType.City;

						
							return response;
						}

					}

				}
			}

			/// <summary>
			/// Shares its class name with Lake in the Illinois file, but because each is nested in
			/// its own state class, UnitList.Indiana.Lake and UnitList.Illinois.Lake are distinct
			/// types and never collide.
			/// </summary>
			public class Lake : CountyObject
			{
				public override LicenseInformation License { get { return GetLicense(); } }
				public static LicenseInformation GetLicense()
				{
					// Both this class and Illinois's Lake return the name "Lake" from GetName; the
					// IN code here is what tells this county's license apart from that one.
					CountyLicenseInformation countyLicense = new CountyLicenseInformation(Lake.GetName(), UnitedStates.IN);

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

						response.AddRange(new UnitObject[] { new Units.WhitingCity() });


						return response;
					}
				}

				public static class Units
				{

					public class WhitingCity : UnitObject
					{
						public override LicenseInformation License { get { return GetLicense(); } }
						public static LicenseInformation GetLicense()
						{
							// Inside Indiana.Lake.Units, the name Lake binds to the enclosing
							// Indiana.Lake, so Whiting's license carries ("Lake", IN) and not the
							// Illinois county.
							CountyLicenseInformation countyLicense = new CountyLicenseInformation(Lake.GetName(), UnitedStates.IN);

							LicenseInformation response = new LicenseInformation(countyLicense, WhitingCity.GetName(), MelveTor.UnitType.City);

							return response;
						}
						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }


						public static string GetName()
						{
							return "Whiting";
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
