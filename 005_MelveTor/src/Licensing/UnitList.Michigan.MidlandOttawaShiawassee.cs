/*
 * Builds a fixed catalog of licensing units for three Michigan counties, nested as state, then
 * county, then unit classes. Each unit class gives its name and unit type both as static methods
 * and as instance overrides that forward to them, so callers can read them with or without an
 * instance. A unit's license is built fresh on each request: a county record made from the
 * county's name and the Michigan state value is paired with the unit's own name and type. The
 * Ottawa and Shiawassee county classes also report a county-level license and list their units,
 * creating new unit objects every time that list is read.
 */
using System.Collections.Generic;
using MelveTor;

namespace MelveTor.Licensing
{
	public partial class UnitList
	{
		
		#region Michigan

		public partial class Michigan : StateObject
		{
			#region Midland

			public partial class Midland : CountyObject
			{

				#region Units

				public static partial class Units
				{
					#region ColemanCity
					public partial class ColemanCity : UnitObject
					{
						/// <summary>
						/// Static, so a caller can get Coleman's license without creating a
						/// ColemanCity. Each call builds new objects: the county part names Midland
						/// in Michigan, and the unit part names Coleman as a City.
						/// </summary>
						public static LicenseInformation GetLicense()
						{
							// The county name comes from the Midland county class's GetName rather
							// than a literal, so changing it there changes the county part of
							// every Midland unit's license at once.
							var c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Midland.GetName(), UnitedStates.MI);
							// The type is written as a literal here rather than read through
							// GetUnitType, so the two must be changed together or License and
							// UnitType would disagree.
							return new LicenseInformation(c, GetName(), UnitType.City);
						}

						/// <summary>
						/// The instance properties only forward to the static getters below, so an
						/// instance and a static call always return the same name and type.
						/// </summary>
						public override string Name { get { return ColemanCity.GetName(); } }
						public override UnitType UnitType { get { return ColemanCity.GetUnitType(); } }
						public static string GetName() { return "Coleman"; }
						public static UnitType GetUnitType() { return UnitType.City; }
					}
					#endregion

					#region MidlandCity
					/// <summary>
					/// This class is not partial and, unlike ColemanCity in this block, overrides
					/// License so that an instance can hand out its license through the UnitObject
					/// member.
					/// </summary>
					public class MidlandCity : UnitObject
					{
						/// <summary>
						/// Nothing is cached; each read of License calls GetLicense and builds a
						/// new CountyLicenseInformation and LicenseInformation.
						/// </summary>
						public override LicenseInformation License { get { return MidlandCity.GetLicense(); } }

						public static LicenseInformation GetLicense()
						{
							// As with every Midland unit, the county part is ("Midland", MI),
							// taken from the county class rather than from this unit.
							var c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Midland.GetName(), UnitedStates.MI);
							return new LicenseInformation(c, GetName(), UnitType.City);
						}

						public override string Name { get { return MidlandCity.GetName(); } }
						public override UnitType UnitType { get { return MidlandCity.GetUnitType(); } }
						/// <summary>
						/// "Midland" is also the county name and MidlandTownship's name, so the
						/// name alone does not pick out this unit; only its UnitType, City here and
						/// Township there, tells the two apart.
						/// </summary>
						public static string GetName() { return "Midland"; }
						public static UnitType GetUnitType() { return UnitType.City; }
					}
					#endregion

					#region HopeTownship
					/// <summary>
					/// Townships follow the same pattern as the cities above, with
					/// UnitType.Township used in both GetLicense and GetUnitType.
					/// </summary>
					public class HopeTownship : UnitObject
					{
						public override LicenseInformation License { get { return HopeTownship.GetLicense(); } }

						public static LicenseInformation GetLicense()
						{
							var c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Midland.GetName(), UnitedStates.MI);
							// The unit part here is ("Hope", Township) under the county part
							// ("Midland", MI).
							return new LicenseInformation(c, GetName(), UnitType.Township);
						}

						public override string Name { get { return HopeTownship.GetName(); } }
						public override UnitType UnitType { get { return HopeTownship.GetUnitType(); } }
						public static string GetName() { return "Hope"; }
						public static UnitType GetUnitType() { return UnitType.Township; }
					}
					#endregion

					#region IngersollTownship
					public class IngersollTownship : UnitObject
					{
						public override LicenseInformation License { get { return IngersollTownship.GetLicense(); } }

						public static LicenseInformation GetLicense()
						{
							var c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Midland.GetName(), UnitedStates.MI);
							// The literal Township here must match GetUnitType two lines below for
							// License and UnitType to agree.
							return new LicenseInformation(c, GetName(), UnitType.Township);
						}

						public override string Name { get { return IngersollTownship.GetName(); } }
						public override UnitType UnitType { get { return IngersollTownship.GetUnitType(); } }
						public static string GetName() { return "Ingersoll"; }
						public static UnitType GetUnitType() { return UnitType.Township; }
					}
					#endregion

					#region JeromeTownship
					public class JeromeTownship : UnitObject
					{
						public override LicenseInformation License { get { return JeromeTownship.GetLicense(); } }

						public static LicenseInformation GetLicense()
						{
							var c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Midland.GetName(), UnitedStates.MI);
							// Same county part as every Midland unit; only the unit name "Jerome"
							// differs from the other townships.
							return new LicenseInformation(c, GetName(), UnitType.Township);
						}

						public override string Name { get { return JeromeTownship.GetName(); } }
						public override UnitType UnitType { get { return JeromeTownship.GetUnitType(); } }
						public static string GetName() { return "Jerome"; }
						public static UnitType GetUnitType() { return UnitType.Township; }
					}
					#endregion

					#region LarkinTownship
					public class LarkinTownship : UnitObject
					{
						public override LicenseInformation License { get { return LarkinTownship.GetLicense(); } }

						public static LicenseInformation GetLicense()
						{
							var c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Midland.GetName(), UnitedStates.MI);
							// The township type is passed directly, not through
							// LarkinTownship.GetUnitType.
							return new LicenseInformation(c, GetName(), UnitType.Township);
						}

						public override string Name { get { return LarkinTownship.GetName(); } }
						public override UnitType UnitType { get { return LarkinTownship.GetUnitType(); } }
						public static string GetName() { return "Larkin"; }
						public static UnitType GetUnitType() { return UnitType.Township; }
					}
					#endregion

					#region LeeTownship
					public class LeeTownship : UnitObject
					{
						public override LicenseInformation License { get { return LeeTownship.GetLicense(); } }

						public static LicenseInformation GetLicense()
						{
							var c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Midland.GetName(), UnitedStates.MI);
							// Built anew on every call, so two calls return separate
							// LicenseInformation objects with equal contents.
							return new LicenseInformation(c, GetName(), UnitType.Township);
						}

						public override string Name { get { return LeeTownship.GetName(); } }
						public override UnitType UnitType { get { return LeeTownship.GetUnitType(); } }
						public static string GetName() { return "Lee"; }
						public static UnitType GetUnitType() { return UnitType.Township; }
					}
					#endregion

					#region LincolnTownship
					public class LincolnTownship : UnitObject
					{
						public override LicenseInformation License { get { return LincolnTownship.GetLicense(); } }

						public static LicenseInformation GetLicense()
						{
							var c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Midland.GetName(), UnitedStates.MI);
							// Unit part is ("Lincoln", Township), county part ("Midland", MI).
							return new LicenseInformation(c, GetName(), UnitType.Township);
						}

						public override string Name { get { return LincolnTownship.GetName(); } }
						public override UnitType UnitType { get { return LincolnTownship.GetUnitType(); } }
						public static string GetName() { return "Lincoln"; }
						public static UnitType GetUnitType() { return UnitType.Township; }
					}
					#endregion

					#region MidlandTownship
					public class MidlandTownship : UnitObject
					{
						public override LicenseInformation License { get { return MidlandTownship.GetLicense(); } }

						public static LicenseInformation GetLicense()
						{
							var c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Midland.GetName(), UnitedStates.MI);
							// Together with MidlandCity this gives two Midland units whose
							// licenses differ only in UnitType: City there, Township here.
							return new LicenseInformation(c, GetName(), UnitType.Township);
						}

						public override string Name { get { return MidlandTownship.GetName(); } }
						public override UnitType UnitType { get { return MidlandTownship.GetUnitType(); } }
						/// <summary>
						/// Shares the name "Midland" with MidlandCity and with the county itself.
						/// </summary>
						public static string GetName() { return "Midland"; }
						public static UnitType GetUnitType() { return UnitType.Township; }
					}
					#endregion

					#region MtHaleyTownship
					public class MtHaleyTownship : UnitObject
					{
						public override LicenseInformation License { get { return MtHaleyTownship.GetLicense(); } }

						public static LicenseInformation GetLicense()
						{
							var c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Midland.GetName(), UnitedStates.MI);
							return new LicenseInformation(c, GetName(), UnitType.Township);
						}

						public override string Name { get { return MtHaleyTownship.GetName(); } }
						public override UnitType UnitType { get { return MtHaleyTownship.GetUnitType(); } }
						/// <summary>
						/// The returned name contains a space and keeps the short form "Mt", unlike
						/// the class name.
						/// </summary>
						public static string GetName() { return "Mt Haley"; }
						public static UnitType GetUnitType() { return UnitType.Township; }
					}
					#endregion
				}

				#endregion
			}

			#endregion

			#region Ottawa

			/// <summary>
			/// County class for Ottawa; unlike Midland it is not declared partial, so its license,
			/// name, unit list and unit classes are all in this block.
			/// </summary>
			public class Ottawa : CountyObject
			{
				#region ConstructProperties

				/// <summary>
				/// The county's own license, built on each read like the unit licenses.
				/// </summary>
				public override LicenseInformation License { get { return Ottawa.GetLicense(); } }

				public static LicenseInformation GetLicense()
				{
					// For a county, both parts carry the county name: the county part is
					// ("Ottawa", MI) and the unit part is "Ottawa" with UnitType.County.
					var c = new CountyLicenseInformation(Ottawa.GetName(), UnitedStates.MI);
					return new LicenseInformation(c, GetName(), UnitType.County);
				}

				#endregion

				#region AccessProperties

				/// <summary>
				/// Forwards to the static GetName, which the unit classes below also call to fill
				/// their county part.
				/// </summary>
				public override string Name
				{
					get
					{
						return Ottawa.GetName();
					}
				}

				/// <summary>
				/// Changing this string changes the county part of the license of every Ottawa
				/// unit, since each one calls this method.
				/// </summary>
				public static string GetName()
				{
					return "Ottawa";
				}

				/// <summary>
				/// Builds a new list and new unit objects on every read, so a caller may add to or
				/// remove from the returned list without affecting later reads.
				/// </summary>
				public override List<UnitObject> UnitList
				{
					get
					{
						var units = new List<UnitObject>();
						// Nineteen entries in a fixed order: six cities, then twelve townships,
						// then one village; the order comes from this array, with no sorting.
						units.AddRange(new UnitObject[] {
							new Units.CoopersvilleCity(),
							new Units.FerrysburgCity(),
							new Units.GrandHavenCity(),
							new Units.HollandCity(),
							new Units.HudsonvilleCity(),
							new Units.ZeelandCity(),
							new Units.BlendonTownship(),
							new Units.ChesterTownship(),
							new Units.GeorgetownTownship(),
							new Units.GrandHavenTownship(),
							new Units.HollandTownship(),
							new Units.OliveTownship(),
							new Units.ParkTownship(),
							new Units.PolktonTownship(),
							new Units.RobinsonTownship(),
							new Units.SpringLakeTownship(),
							new Units.TallmadgeTownship(),
							new Units.ZeelandTownship(),
							new Units.SpringLakeVillage(),
						});

						// The list returned holds UnitObject references, so callers reach each
						// unit's Name, UnitType and License through the overrides.
						return units;
					}
				}

				#endregion

				#region Units

				/// <summary>
				/// Holds only the unit classes; it is static, so it cannot be created and serves as
				/// a container for the nested types.
				/// </summary>
				public static class Units
				{
					#region CoopersvilleCity

					/// <summary>
					/// Ottawa units declare the same members as the Midland ones, grouped into a
					/// GetLicense region and an Access region.
					/// </summary>
					public class CoopersvilleCity : UnitObject
					{
						#region GetLicense

						public override LicenseInformation License { get { return CoopersvilleCity.GetLicense(); } }

						public static LicenseInformation GetLicense()
						{
							// The county is named through the fully qualified Ottawa.GetName, so
							// every Ottawa unit gets the county part ("Ottawa", MI).
							var c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ottawa.GetName(), UnitedStates.MI);
							return new LicenseInformation(c, GetName(), UnitType.City);
						}

						#endregion

						#region Access

						/// <summary>
						/// The unqualified GetName resolves to this class's own static GetName,
						/// giving the same result as the qualified calls in the Midland units.
						/// </summary>
						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						public static string GetName() { return "Coopersville"; }
						public static UnitType GetUnitType() { return UnitType.City; }

						#endregion
					}

					#endregion

					#region FerrysburgCity

					public class FerrysburgCity : UnitObject
					{
						#region GetLicense

						public override LicenseInformation License { get { return FerrysburgCity.GetLicense(); } }

						public static LicenseInformation GetLicense()
						{
							// Same county part as the other Ottawa units; the unit part is
							// ("Ferrysburg", City).
							var c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ottawa.GetName(), UnitedStates.MI);
							return new LicenseInformation(c, GetName(), UnitType.City);
						}

						#endregion

						#region Access

						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						public static string GetName() { return "Ferrysburg"; }
						public static UnitType GetUnitType() { return UnitType.City; }

						#endregion
					}

					#endregion

					#region GrandHavenCity

					public class GrandHavenCity : UnitObject
					{
						#region GetLicense

						public override LicenseInformation License { get { return GrandHavenCity.GetLicense(); } }

						public static LicenseInformation GetLicense()
						{
							var c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ottawa.GetName(), UnitedStates.MI);
							return new LicenseInformation(c, GetName(), UnitType.City);
						}

						#endregion

						#region Access

						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						/// <summary>
						/// "Grand Haven" is also the name of GrandHavenTownship; only UnitType City
						/// tells this unit apart from that one.
						/// </summary>
						public static string GetName() { return "Grand Haven"; }
						public static UnitType GetUnitType() { return UnitType.City; }

						#endregion
					}

					#endregion

					#region HollandCity

					public class HollandCity : UnitObject
					{
						#region GetLicense

						public override LicenseInformation License { get { return HollandCity.GetLicense(); } }

						public static LicenseInformation GetLicense()
						{
							var c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ottawa.GetName(), UnitedStates.MI);
							return new LicenseInformation(c, GetName(), UnitType.City);
						}

						#endregion

						#region Access

						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						/// <summary>
						/// Shares the name "Holland" with HollandTownship; the two differ only in
						/// UnitType.
						/// </summary>
						public static string GetName() { return "Holland"; }
						public static UnitType GetUnitType() { return UnitType.City; }

						#endregion
					}

					#endregion

					#region HudsonvilleCity

					public class HudsonvilleCity : UnitObject
					{
						#region GetLicense

						public override LicenseInformation License { get { return HudsonvilleCity.GetLicense(); } }

						public static LicenseInformation GetLicense()
						{
							var c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ottawa.GetName(), UnitedStates.MI);
							// The City literal here must match GetUnitType below for License and
							// UnitType to agree.
							return new LicenseInformation(c, GetName(), UnitType.City);
						}

						#endregion

						#region Access

						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						public static string GetName() { return "Hudsonville"; }
						public static UnitType GetUnitType() { return UnitType.City; }

						#endregion
					}

					#endregion

					#region ZeelandCity

					public class ZeelandCity : UnitObject
					{
						#region GetLicense

						public override LicenseInformation License { get { return ZeelandCity.GetLicense(); } }

						public static LicenseInformation GetLicense()
						{
							var c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ottawa.GetName(), UnitedStates.MI);
							return new LicenseInformation(c, GetName(), UnitType.City);
						}

						#endregion

						#region Access

						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						/// <summary>
						/// Shares the name "Zeeland" with ZeelandTownship in the same county.
						/// </summary>
						public static string GetName() { return "Zeeland"; }
						public static UnitType GetUnitType() { return UnitType.City; }

						#endregion
					}

					#endregion

					#region BlendonTownship

					/// <summary>
					/// First Ottawa township; from here to ZeelandTownship the unit type is
					/// Township in both places.
					/// </summary>
					public class BlendonTownship : UnitObject
					{
						#region GetLicense

						public override LicenseInformation License { get { return BlendonTownship.GetLicense(); } }

						public static LicenseInformation GetLicense()
						{
							var c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ottawa.GetName(), UnitedStates.MI);
							// Unit part ("Blendon", Township) under county part ("Ottawa", MI).
							return new LicenseInformation(c, GetName(), UnitType.Township);
						}

						#endregion

						#region Access

						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						public static string GetName() { return "Blendon"; }
						public static UnitType GetUnitType() { return UnitType.Township; }

						#endregion
					}

					#endregion

					#region ChesterTownship

					public class ChesterTownship : UnitObject
					{
						#region GetLicense

						public override LicenseInformation License { get { return ChesterTownship.GetLicense(); } }

						public static LicenseInformation GetLicense()
						{
							var c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ottawa.GetName(), UnitedStates.MI);
							// Built fresh per call, like every license in this catalog.
							return new LicenseInformation(c, GetName(), UnitType.Township);
						}

						#endregion

						#region Access

						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						public static string GetName() { return "Chester"; }
						public static UnitType GetUnitType() { return UnitType.Township; }

						#endregion
					}

					#endregion

					#region GeorgetownTownship

					public class GeorgetownTownship : UnitObject
					{
						#region GetLicense

						public override LicenseInformation License { get { return GeorgetownTownship.GetLicense(); } }

						public static LicenseInformation GetLicense()
						{
							var c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ottawa.GetName(), UnitedStates.MI);
							// The type literal and GetUnitType below both say Township and have to
							// be kept the same.
							return new LicenseInformation(c, GetName(), UnitType.Township);
						}

						#endregion

						#region Access

						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						public static string GetName() { return "Georgetown"; }
						public static UnitType GetUnitType() { return UnitType.Township; }

						#endregion
					}

					#endregion

					#region GrandHavenTownship

					public class GrandHavenTownship : UnitObject
					{
						#region GetLicense

						public override LicenseInformation License { get { return GrandHavenTownship.GetLicense(); } }

						public static LicenseInformation GetLicense()
						{
							var c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ottawa.GetName(), UnitedStates.MI);
							return new LicenseInformation(c, GetName(), UnitType.Township);
						}

						#endregion

						#region Access

						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						/// <summary>
						/// Same name as GrandHavenCity; the pair is told apart only by UnitType,
						/// Township here.
						/// </summary>
						public static string GetName() { return "Grand Haven"; }
						public static UnitType GetUnitType() { return UnitType.Township; }

						#endregion
					}

					#endregion

					#region HollandTownship

					public class HollandTownship : UnitObject
					{
						#region GetLicense

						public override LicenseInformation License { get { return HollandTownship.GetLicense(); } }

						public static LicenseInformation GetLicense()
						{
							var c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ottawa.GetName(), UnitedStates.MI);
							return new LicenseInformation(c, GetName(), UnitType.Township);
						}

						#endregion

						#region Access

						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						/// <summary>
						/// Same name as HollandCity; UnitType Township separates the two.
						/// </summary>
						public static string GetName() { return "Holland"; }
						public static UnitType GetUnitType() { return UnitType.Township; }

						#endregion
					}

					#endregion

					#region OliveTownship

					public class OliveTownship : UnitObject
					{
						#region GetLicense

						public override LicenseInformation License { get { return OliveTownship.GetLicense(); } }

						public static LicenseInformation GetLicense()
						{
							var c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ottawa.GetName(), UnitedStates.MI);
							// Unit part ("Olive", Township) under ("Ottawa", MI).
							return new LicenseInformation(c, GetName(), UnitType.Township);
						}

						#endregion

						#region Access

						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						public static string GetName() { return "Olive"; }
						public static UnitType GetUnitType() { return UnitType.Township; }

						#endregion
					}

					#endregion

					#region ParkTownship

					public class ParkTownship : UnitObject
					{
						#region GetLicense

						public override LicenseInformation License { get { return ParkTownship.GetLicense(); } }

						public static LicenseInformation GetLicense()
						{
							var c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ottawa.GetName(), UnitedStates.MI);
							// Same pattern as the other townships; only the name "Park" differs.
							return new LicenseInformation(c, GetName(), UnitType.Township);
						}

						#endregion

						#region Access

						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						public static string GetName() { return "Park"; }
						public static UnitType GetUnitType() { return UnitType.Township; }

						#endregion
					}

					#endregion

					#region PolktonTownship

					public class PolktonTownship : UnitObject
					{
						#region GetLicense

						public override LicenseInformation License { get { return PolktonTownship.GetLicense(); } }

						public static LicenseInformation GetLicense()
						{
							var c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ottawa.GetName(), UnitedStates.MI);
							// Built on every call from Ottawa's GetName, so it follows any change
							// to the county name.
							return new LicenseInformation(c, GetName(), UnitType.Township);
						}

						#endregion

						#region Access

						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						public static string GetName() { return "Polkton"; }
						public static UnitType GetUnitType() { return UnitType.Township; }

						#endregion
					}

					#endregion

					#region RobinsonTownship

					public class RobinsonTownship : UnitObject
					{
						#region GetLicense

						public override LicenseInformation License { get { return RobinsonTownship.GetLicense(); } }

						public static LicenseInformation GetLicense()
						{
							var c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ottawa.GetName(), UnitedStates.MI);
							// The Township type is passed as a literal, not taken from
							// GetUnitType.
							return new LicenseInformation(c, GetName(), UnitType.Township);
						}

						#endregion

						#region Access

						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						public static string GetName() { return "Robinson"; }
						public static UnitType GetUnitType() { return UnitType.Township; }

						#endregion
					}

					#endregion

					#region SpringLakeTownship

					public class SpringLakeTownship : UnitObject
					{
						#region GetLicense

						public override LicenseInformation License { get { return SpringLakeTownship.GetLicense(); } }

						public static LicenseInformation GetLicense()
						{
							var c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ottawa.GetName(), UnitedStates.MI);
							return new LicenseInformation(c, GetName(), UnitType.Township);
						}

						#endregion

						#region Access

						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						/// <summary>
						/// "Spring Lake" is used by both this township and SpringLakeVillage; only
						/// UnitType, Township here and Village there, distinguishes them.
						/// </summary>
						public static string GetName() { return "Spring Lake"; }
						public static UnitType GetUnitType() { return UnitType.Township; }

						#endregion
					}

					#endregion

					#region TallmadgeTownship

					public class TallmadgeTownship : UnitObject
					{
						#region GetLicense

						public override LicenseInformation License { get { return TallmadgeTownship.GetLicense(); } }

						public static LicenseInformation GetLicense()
						{
							var c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ottawa.GetName(), UnitedStates.MI);
							// Unit part ("Tallmadge", Township) under ("Ottawa", MI).
							return new LicenseInformation(c, GetName(), UnitType.Township);
						}

						#endregion

						#region Access

						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						public static string GetName() { return "Tallmadge"; }
						public static UnitType GetUnitType() { return UnitType.Township; }

						#endregion
					}

					#endregion

					#region ZeelandTownship

					public class ZeelandTownship : UnitObject
					{
						#region GetLicense

						public override LicenseInformation License { get { return ZeelandTownship.GetLicense(); } }

						public static LicenseInformation GetLicense()
						{
							var c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ottawa.GetName(), UnitedStates.MI);
							return new LicenseInformation(c, GetName(), UnitType.Township);
						}

						#endregion

						#region Access

						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						/// <summary>
						/// Same name as ZeelandCity; UnitType Township tells them apart.
						/// </summary>
						public static string GetName() { return "Zeeland"; }
						public static UnitType GetUnitType() { return UnitType.Township; }

						#endregion
					}

					#endregion

					#region SpringLakeVillage

					/// <summary>
					/// The only Village in Ottawa's unit list, and the last entry in it.
					/// </summary>
					public class SpringLakeVillage : UnitObject
					{
						#region GetLicense

						public override LicenseInformation License { get { return SpringLakeVillage.GetLicense(); } }

						public static LicenseInformation GetLicense()
						{
							var c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ottawa.GetName(), UnitedStates.MI);
							// UnitType.Village here and in GetUnitType below; both must change
							// together.
							return new LicenseInformation(c, GetName(), UnitType.Village);
						}

						#endregion

						#region Access

						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						/// <summary>
						/// Same name as SpringLakeTownship, so a lookup by name alone would match
						/// two Ottawa units.
						/// </summary>
						public static string GetName() { return "Spring Lake"; }
						public static UnitType GetUnitType() { return UnitType.Village; }

						#endregion
					}

					#endregion
				}

				#endregion
			}

			#endregion

			#region Shiawassee

			public partial class Shiawassee : CountyObject
			{
				#region ConstructProperties

				/// <summary>
				/// Shiawassee's county-level license, made like Ottawa's but with this county's
				/// name.
				/// </summary>
				public override LicenseInformation License { get { return Shiawassee.GetLicense(); } }

				public static LicenseInformation GetLicense()
				{
					// County part ("Shiawassee", MI); the unit part below also uses "Shiawassee",
					// with UnitType.County.
					var c = new CountyLicenseInformation(Shiawassee.GetName(), UnitedStates.MI);
					return new LicenseInformation(c, GetName(), UnitType.County);
				}

				#endregion

				#region AccessProperties

				/// <summary>
				/// Forwards to the static GetName, which the Shiawassee units call to fill their
				/// county part.
				/// </summary>
				public override string Name
				{
					get
					{
						return Shiawassee.GetName();
					}
				}

				public static string GetName()
				{
					return "Shiawassee";
				}

				/// <summary>
				/// A new list with new unit objects on each read, so changes made by a caller do
				/// not carry over to the next read.
				/// </summary>
				public override List<UnitObject> UnitList
				{
					get
					{
						var units = new List<UnitObject>();
						// Nine entries in a fixed order: three cities, then four townships, then
						// two villages.
						units.AddRange(new UnitObject[] {
							new Units.CorunnaCity(),
							new Units.DurandCity(),
							new Units.OwossoCity(),
							new Units.CaledoniaTownship(),
							new Units.FairfieldTownship(),
							new Units.MiddleburyTownship(),
							new Units.PerryTownship(),
							new Units.ByronVillage(),
							new Units.VernonVillage(),
						});

						return units;
					}
				}

				#endregion

				#region Units

				public static partial class Units
				{
					#region CorunnaCity

					/// <summary>
					/// Shiawassee units qualify their own static calls in Name and UnitType, the
					/// same way the Midland units do.
					/// </summary>
					public class CorunnaCity : UnitObject
					{
						#region GetLicense

						public override LicenseInformation License { get { return CorunnaCity.GetLicense(); } }

						public static LicenseInformation GetLicense()
						{
							// County part ("Shiawassee", MI), taken through the fully qualified
							// county GetName.
							var c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Shiawassee.GetName(), UnitedStates.MI);
							return new LicenseInformation(c, GetName(), UnitType.City);
						}

						#endregion

						#region Access

						/// <summary>
						/// Qualified with the class name, which here resolves to the same static
						/// method as an unqualified GetName call.
						/// </summary>
						public override string Name { get { return CorunnaCity.GetName(); } }
						public override UnitType UnitType { get { return CorunnaCity.GetUnitType(); } }
						public static string GetName() { return "Corunna"; }
						public static UnitType GetUnitType() { return UnitType.City; }

						#endregion
					}

					#endregion

					#region DurandCity

					public class DurandCity : UnitObject
					{
						#region GetLicense

						public override LicenseInformation License { get { return DurandCity.GetLicense(); } }

						public static LicenseInformation GetLicense()
						{
							var c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Shiawassee.GetName(), UnitedStates.MI);
							// Unit part ("Durand", City) under county part ("Shiawassee", MI).
							return new LicenseInformation(c, GetName(), UnitType.City);
						}

						#endregion

						#region Access

						public override string Name { get { return DurandCity.GetName(); } }
						public override UnitType UnitType { get { return DurandCity.GetUnitType(); } }
						public static string GetName() { return "Durand"; }
						public static UnitType GetUnitType() { return UnitType.City; }

						#endregion
					}

					#endregion

					#region OwossoCity

					public class OwossoCity : UnitObject
					{
						#region GetLicense

						public override LicenseInformation License { get { return OwossoCity.GetLicense(); } }

						public static LicenseInformation GetLicense()
						{
							var c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Shiawassee.GetName(), UnitedStates.MI);
							// The City literal must stay in step with GetUnitType below.
							return new LicenseInformation(c, GetName(), UnitType.City);
						}

						#endregion

						#region Access

						public override string Name { get { return OwossoCity.GetName(); } }
						public override UnitType UnitType { get { return OwossoCity.GetUnitType(); } }
						public static string GetName() { return "Owosso"; }
						public static UnitType GetUnitType() { return UnitType.City; }

						#endregion
					}

					#endregion

					#region CaledoniaTownship

					/// <summary>
					/// First Shiawassee township; its License, Name and UnitType follow the same
					/// forwarding pattern as the cities.
					/// </summary>
					public class CaledoniaTownship : UnitObject
					{
						#region GetLicense

						public override LicenseInformation License { get { return CaledoniaTownship.GetLicense(); } }

						public static LicenseInformation GetLicense()
						{
							var c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Shiawassee.GetName(), UnitedStates.MI);
							// Unit part ("Caledonia", Township) under ("Shiawassee", MI).
							return new LicenseInformation(c, GetName(), UnitType.Township);
						}

						#endregion

						#region Access

						public override string Name { get { return CaledoniaTownship.GetName(); } }
						public override UnitType UnitType { get { return CaledoniaTownship.GetUnitType(); } }
						public static string GetName() { return "Caledonia"; }
						public static UnitType GetUnitType() { return UnitType.Township; }

						#endregion
					}

					#endregion

					#region FairfieldTownship

					public partial class FairfieldTownship : UnitObject
					{
						#region GetLicense

						/// <summary>
						/// FairfieldTownship is partial; in this block it only overrides License,
						/// forwarding to the class's static GetLicense like every other unit.
						/// </summary>
						public override LicenseInformation License { get { return FairfieldTownship.GetLicense(); } }

						#endregion
					}

					#endregion
				}

				#endregion
			}

			#endregion
		}

		#endregion
	}
}
