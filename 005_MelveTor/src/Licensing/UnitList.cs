/*
 * Builds a fixed, in-code catalog of licensing units as a three-level tree: states, then their
 * counties, then the cities, townships and villages inside each county. Every level is reached
 * through a getter that creates a new list of new objects on each call, so nothing is cached or
 * shared between callers. Each county and each unit can produce its own LicenseInformation. A
 * unit's license wraps a CountyLicenseInformation built from its parent county's name and the MI
 * code, and carries the unit's own name and type on the outer object. Static GetName, GetUnitType
 * and GetLicense members expose the same data without creating an instance.
 */
using System.Collections.Generic;

namespace MelveTor.Licensing
{
	public partial class UnitList
	{
		/// <summary>
		/// Seven state objects, in the order of the array below. Both the list and its elements are
		/// new on every read, so adding to or removing from the returned list never changes what
		/// the next caller gets.
		/// </summary>
		public List<StateObject> StateList
		{
			get
			{
				var output = new List<StateObject>();
				// The array's element type is StateObject, so every class named here must derive
				// from it or this line will not compile.
				output.AddRange(new StateObject[] {new Michigan(), new Indiana(), new Florida(), new Pennsylvania(), new Wisconsin(), new Nebraska(), new Illinois()});
				return output;
			}
		}

		public partial class Michigan : StateObject
		{
			public override string Name
			{
				get
				{
					return "Michigan";
				}
			}

			/// <summary>
			/// Rebuilt on each read from the array literal: one new object per class named, in the
			/// order written across these lines, with no sorting or removal of entries. A lookup by
			/// Name matches only the exact text each county class returns.
			/// </summary>
			public override List<CountyObject> CountyList
			{
				get
				{
					var output = new List<CountyObject>();
					// The array is typed CountyObject, so each class listed must derive from it.
					// Adding a county means declaring its class and also adding it here; a class
					// not named in this literal never appears in CountyList.
					output.AddRange(new CountyObject[] {new Calhoun(), new StClair(), new Allegan(), new Gratiot(), new Alpena(), new Landeno(), new Bay(), new VanBuren(), new Clinton(), new Gladwin(), new Ionia(), new Berrien(), new Mecosta(), new Bob(), new Charlevoix(), new Bralanor(), new StJoseph()
						  , new Genesee(), new Tuscola(), new Montcalm(), new Huron(), new Iron(), new Kent(), new Washtenaw(), new Clare(), new Branch(), new Midland(), new Ottawa(), new Shiawassee(), new Wayne(), new CountyOf(), new EvaluationCopyOnly(), new Cass()
						  , new Shiawasse(), new Ingham(), new Iosco(), new Macomb(), new Eaton(), new Delta(), new Saginaw(), new Newaygo(), new Otsego(), new KentCounty(), new Jh(), new Emmet(), new Oceana(), new Barry(), new Hillsdale(), new Houghton()
						  , new Livingston(), new Lapeer(), new Dickinson(), new Jackson(), new Kalamazoo(), new Ketn(), new Missaukee(), new Lawrence(), new Benton(), new Mason(), new Mackinac(), new LandenoLandeno(), new Schoolcraft(), new Sanilac(), new Monroe(), new Dallebex()
						  , new Lenawee(), new Isabella(), new Mahaska(), new Shiawasee(), new Osceola(), new Ogemaw(), new Chippewa(), new Some(), new Menominee(), new Test(), new Test4chirs(), new GrandTraverse(), new Antrim(), new Arenac(), new Baraga(), new Cheboygan(), new Conversion()
						  , new Crawford(), new Gogebic(), new InghamCounty(), new Keweenaw(), new Lake(), new Leelanau(), new Linn(), new Iowa(), new Madison(), new Manistee(), new MecostaLimited(), new Montmorency(), new My(), new Ontonagon(), new Roscommon(), new SanilacCountyLimited()
						  , new StateOfMichigan(), new Wexford(), new InghamCountyLandBank(), new KalamazooCountyLandBank(), new OttawaCountyPublicUtilities(), new SouthCountyWaterDepartment(), new SouthernClintonCountyMunicipalUtilitiesAuthority(), new Cheybogan(), new PresqueIsle(), new Alger()
						  , new Marquette(), new Oscoda(), new Benzie(), new Kalkaska(), new Leelenau(), new Harris(), new Gensee(), new Presque(), new Oaklabd(), new Cook(), new Dupage(), new Breckenridge(), new IsabellaCo(), new Alcona()});
					return output;
				}
			}

			/// <summary>
			/// County entry whose own license is county-level. Its CountyLicenseInformation and its
			/// outer LicenseInformation both carry the county's own name, unlike its units, which
			/// put their own name on the outer object.
			/// </summary>
			public class Calhoun : CountyObject
			{
				/// <summary>
				/// Delegates to the static GetLicense, so every read builds a new
				/// LicenseInformation rather than returning a stored one.
				/// </summary>
				public override LicenseInformation License
				{
					get
					{
						return GetLicense();
					}
				}

				/// <summary>
				/// Trace: GetName() gives "Calhoun", so the result is
				/// LicenseInformation(CountyLicenseInformation("Calhoun", MI), "Calhoun", County).
				/// </summary>
				public static LicenseInformation GetLicense()
				{
					// GetName is called twice rather than stored, but both calls return the same
					// literal, so the inner and outer names always agree.
					var ulic = new CountyLicenseInformation(GetName(), UnitedStates.MI);
					var output = new LicenseInformation(ulic, GetName(), UnitType.County);
					return output;
				}

				public override string Name
				{
					get
					{
						return GetName();
					}
				}

				/// <summary>
				/// This is the one place the county name is written. The Name property, GetLicense
				/// above and every GetLicense in Units call it, so changing this literal renames
				/// the county in every license built for it and for its units.
				/// </summary>
				public static string GetName()
				{
					return "Calhoun";
				}

				/// <summary>
				/// Eight units, all declared in the Units class below. That class is not partial,
				/// so these eight classes are its only members. The order of the list is the order
				/// written in the array.
				/// </summary>
				public override List<UnitObject> UnitList
				{
					get
					{
						var output = new List<UnitObject>();
						output.AddRange(new UnitObject[] {new Units.AlbionCity(), new Units.BattleCreekCity(), new Units.SpringfieldCity(), new Units.ConvisTownship(), new Units.EckfordTownship(), new Units.HomerTownship(), new Units.SheridanTownship(), new Units.TekonshaVillage()});
						return output;
					}
				}

				/// <summary>
				/// Static holder for the county's unit classes. It cannot be instantiated, and each
				/// unit class is reached as Calhoun.Units.Name, which keeps unit classes with the
				/// same name in different counties apart.
				/// </summary>
				public static class Units
				{
					/// <summary>
					/// Trace: GetLicense builds CountyLicenseInformation("Calhoun", MI) from the
					/// parent county, then wraps it with "Albion" and City. The Name property
					/// returns "Albion", and UnitType returns City.
					/// </summary>
					public class AlbionCity : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return GetLicense();
							}
						}

						public static LicenseInformation GetLicense()
						{
							// The county part comes from Michigan.Calhoun.GetName(), not from this
							// unit, so the license names both the county and the unit.
							var ulic = new CountyLicenseInformation(Michigan.Calhoun.GetName(), UnitedStates.MI);
							// UnitType.City here is a separate literal from the one in GetUnitType
							// below. Both must be changed together, or the license type and the
							// UnitType property will disagree.
							var output = new LicenseInformation(ulic, GetName(), UnitType.City);
							return output;
						}

						public override string Name
						{
							get
							{
								return GetName();
							}
						}

						/// <summary>
						/// Reads through the static GetUnitType, so code holding only the class,
						/// not an instance, can get the same value.
						/// </summary>
						public override UnitType UnitType
						{
							get
							{
								return GetUnitType();
							}
						}

						public static string GetName()
						{
							return "Albion";
						}

						public static UnitType GetUnitType()
						{
							return UnitType.City;
						}
					}

					/// <summary>
					/// Same shape as AlbionCity, but its name contains a space. Name is "Battle
					/// Creek", not the class name BattleCreekCity, so any match must use the
					/// string.
					/// </summary>
					public class BattleCreekCity : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return GetLicense();
							}
						}

						public static LicenseInformation GetLicense()
						{
							// Same parent county literal as every other Calhoun unit, so all eight
							// unit licenses share the county text "Calhoun".
							var ulic = new CountyLicenseInformation(Michigan.Calhoun.GetName(), UnitedStates.MI);
							var output = new LicenseInformation(ulic, GetName(), UnitType.City);
							return output;
						}

						public override string Name
						{
							get
							{
								return GetName();
							}
						}

						public override UnitType UnitType
						{
							get
							{
								return GetUnitType();
							}
						}

						public static string GetName()
						{
							return "Battle Creek";
						}

						public static UnitType GetUnitType()
						{
							return UnitType.City;
						}
					}

					/// <summary>
					/// Name is "Springfield" alone. The City suffix lives only in the class name
					/// and in UnitType.City.
					/// </summary>
					public class SpringfieldCity : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return GetLicense();
							}
						}

						public static LicenseInformation GetLicense()
						{
							// Trace: CountyLicenseInformation("Calhoun", MI) wrapped with
							// "Springfield" and City.
							var ulic = new CountyLicenseInformation(Michigan.Calhoun.GetName(), UnitedStates.MI);
							var output = new LicenseInformation(ulic, GetName(), UnitType.City);
							return output;
						}

						public override string Name
						{
							get
							{
								return GetName();
							}
						}

						public override UnitType UnitType
						{
							get
							{
								return GetUnitType();
							}
						}

						public static string GetName()
						{
							return "Springfield";
						}

						public static UnitType GetUnitType()
						{
							return UnitType.City;
						}
					}

					/// <summary>
					/// First township in Calhoun's list. GetLicense and GetUnitType both use
					/// UnitType.Township, while the license's county part is still "Calhoun".
					/// </summary>
					public class ConvisTownship : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return GetLicense();
							}
						}

						public static LicenseInformation GetLicense()
						{
							var ulic = new CountyLicenseInformation(Michigan.Calhoun.GetName(), UnitedStates.MI);
							// Township passed to LicenseInformation here must match the value
							// GetUnitType returns below.
							var output = new LicenseInformation(ulic, GetName(), UnitType.Township);
							return output;
						}

						public override string Name
						{
							get
							{
								return GetName();
							}
						}

						public override UnitType UnitType
						{
							get
							{
								return GetUnitType();
							}
						}

						public static string GetName()
						{
							return "Convis";
						}

						public static UnitType GetUnitType()
						{
							return UnitType.Township;
						}
					}

					/// <summary>
					/// Township entry that differs from ConvisTownship only in its name literal. A
					/// further Calhoun township needs a class of this shape plus an entry in
					/// UnitList.
					/// </summary>
					public class EckfordTownship : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return GetLicense();
							}
						}

						public static LicenseInformation GetLicense()
						{
							var ulic = new CountyLicenseInformation(Michigan.Calhoun.GetName(), UnitedStates.MI);
							// Trace: CountyLicenseInformation("Calhoun", MI) wrapped with
							// "Eckford" and Township.
							var output = new LicenseInformation(ulic, GetName(), UnitType.Township);
							return output;
						}

						public override string Name
						{
							get
							{
								return GetName();
							}
						}

						public override UnitType UnitType
						{
							get
							{
								return GetUnitType();
							}
						}

						public static string GetName()
						{
							return "Eckford";
						}

						public static UnitType GetUnitType()
						{
							return UnitType.Township;
						}
					}

					/// <summary>
					/// Township entry named "Homer", with Township on both the license and the
					/// UnitType property.
					/// </summary>
					public class HomerTownship : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return GetLicense();
							}
						}

						public static LicenseInformation GetLicense()
						{
							var ulic = new CountyLicenseInformation(Michigan.Calhoun.GetName(), UnitedStates.MI);
							// The outer name comes from this class's own GetName, not the
							// county's, so it reads "Homer".
							var output = new LicenseInformation(ulic, GetName(), UnitType.Township);
							return output;
						}

						public override string Name
						{
							get
							{
								return GetName();
							}
						}

						public override UnitType UnitType
						{
							get
							{
								return GetUnitType();
							}
						}

						public static string GetName()
						{
							return "Homer";
						}

						public static UnitType GetUnitType()
						{
							return UnitType.Township;
						}
					}

					/// <summary>
					/// Last township in Calhoun's unit list. Its license is
					/// CountyLicenseInformation("Calhoun", MI) wrapped with "Sheridan" and
					/// Township.
					/// </summary>
					public class SheridanTownship : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return GetLicense();
							}
						}

						public static LicenseInformation GetLicense()
						{
							var ulic = new CountyLicenseInformation(Michigan.Calhoun.GetName(), UnitedStates.MI);
							var output = new LicenseInformation(ulic, GetName(), UnitType.Township);
							return output;
						}

						public override string Name
						{
							get
							{
								return GetName();
							}
						}

						public override UnitType UnitType
						{
							get
							{
								return GetUnitType();
							}
						}

						public static string GetName()
						{
							return "Sheridan";
						}

						public static UnitType GetUnitType()
						{
							return UnitType.Township;
						}
					}

					/// <summary>
					/// The only village in Calhoun's list, and the only unit in this file that
					/// passes UnitType.Village to LicenseInformation.
					/// </summary>
					public class TekonshaVillage : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return GetLicense();
							}
						}

						public static LicenseInformation GetLicense()
						{
							var ulic = new CountyLicenseInformation(Michigan.Calhoun.GetName(), UnitedStates.MI);
							// Village here and in GetUnitType below must stay the same, or the
							// license and the property report different types.
							var output = new LicenseInformation(ulic, GetName(), UnitType.Village);
							return output;
						}

						public override string Name
						{
							get
							{
								return GetName();
							}
						}

						public override UnitType UnitType
						{
							get
							{
								return GetUnitType();
							}
						}

						public static string GetName()
						{
							return "Tekonsha";
						}

						public static UnitType GetUnitType()
						{
							return UnitType.Village;
						}
					}
				}
			}

			public partial class StClair : CountyObject
			{
				/// <summary>
				/// Builds a new county-level license on each read, the same way as for Calhoun.
				/// </summary>
				public override LicenseInformation License
				{
					get
					{
						return GetLicense();
					}
				}

				public static LicenseInformation GetLicense()
				{
					// Trace: GetName() gives "St Clair", so the result is
					// LicenseInformation(CountyLicenseInformation("St Clair", MI), "St Clair",
					// County).
					var ulic = new CountyLicenseInformation(GetName(), UnitedStates.MI);
					var output = new LicenseInformation(ulic, GetName(), UnitType.County);
					return output;
				}

				public override string Name
				{
					get
					{
						return GetName();
					}
				}

				/// <summary>
				/// The name is written with a space and no period. Every St Clair unit license
				/// below takes this exact text as its county part.
				/// </summary>
				public static string GetName()
				{
					return "St Clair";
				}

				/// <summary>
				/// Twenty entries, four cities followed by sixteen townships, in the order written
				/// in the array.
				/// </summary>
				public override List<UnitObject> UnitList
				{
					get
					{
						var output = new List<UnitObject>();
						output.AddRange(new UnitObject[] {new Units.AlgonacCity(), new Units.MarineCityCity(), new Units.MarysvilleCity(), new Units.PortHuronCity(), new Units.BerlinTownship(), new Units.ChinaCharterTownship(), new Units.ChinaTownship(), new Units.ClayTownship(), new Units.ColumbusTownship(), new Units.EastChinaCharterTownship(), new Units.EastChinaTownship(), new Units.EmmettTownship(), new Units.FortGratiotTownship(), new Units.GrantTownship(), new Units.IraTownship(), new Units.KenockeeTownship(), new Units.MusseyTownship(), new Units.PortHuronTownship()
							, new Units.StClairTownship(), new Units.WalesTownship()});
						return output;
					}
				}

				public static partial class Units
				{
					/// <summary>
					/// Trace: CountyLicenseInformation("St Clair", MI) wrapped with "Algonac" and
					/// City.
					/// </summary>
					public class AlgonacCity : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return GetLicense();
							}
						}

						public static LicenseInformation GetLicense()
						{
							// The county part comes from Michigan.StClair.GetName(), so renaming
							// the county updates every unit license under it.
							var ulic = new CountyLicenseInformation(Michigan.StClair.GetName(), UnitedStates.MI);
							var output = new LicenseInformation(ulic, GetName(), UnitType.City);
							return output;
						}

						public override string Name
						{
							get
							{
								return GetName();
							}
						}

						public override UnitType UnitType
						{
							get
							{
								return GetUnitType();
							}
						}

						public static string GetName()
						{
							return "Algonac";
						}

						public static UnitType GetUnitType()
						{
							return UnitType.City;
						}
					}

					/// <summary>
					/// The name "Marine City" already contains the word City. The class name adds a
					/// second City as its type suffix, while UnitType is still just City.
					/// </summary>
					public class MarineCityCity : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return GetLicense();
							}
						}

						public static LicenseInformation GetLicense()
						{
							var ulic = new CountyLicenseInformation(Michigan.StClair.GetName(), UnitedStates.MI);
							// Trace: CountyLicenseInformation("St Clair", MI) wrapped with "Marine
							// City" and City.
							var output = new LicenseInformation(ulic, GetName(), UnitType.City);
							return output;
						}

						public override string Name
						{
							get
							{
								return GetName();
							}
						}

						public override UnitType UnitType
						{
							get
							{
								return GetUnitType();
							}
						}

						public static string GetName()
						{
							return "Marine City";
						}

						public static UnitType GetUnitType()
						{
							return UnitType.City;
						}
					}

					/// <summary>
					/// City entry named "Marysville". Its license and UnitType both carry City.
					/// </summary>
					public class MarysvilleCity : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return GetLicense();
							}
						}

						public static LicenseInformation GetLicense()
						{
							var ulic = new CountyLicenseInformation(Michigan.StClair.GetName(), UnitedStates.MI);
							// Name comes from this class's GetName, so the outer license text is
							// "Marysville".
							var output = new LicenseInformation(ulic, GetName(), UnitType.City);
							return output;
						}

						public override string Name
						{
							get
							{
								return GetName();
							}
						}

						public override UnitType UnitType
						{
							get
							{
								return GetUnitType();
							}
						}

						public static string GetName()
						{
							return "Marysville";
						}

						public static UnitType GetUnitType()
						{
							return UnitType.City;
						}
					}

					/// <summary>
					/// Its name "Port Huron" is the same text as PortHuronTownship's. Only UnitType
					/// tells the two apart, so a lookup by Name alone within this county returns
					/// two units.
					/// </summary>
					public class PortHuronCity : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return GetLicense();
							}
						}

						public static LicenseInformation GetLicense()
						{
							var ulic = new CountyLicenseInformation(Michigan.StClair.GetName(), UnitedStates.MI);
							// Trace: CountyLicenseInformation("St Clair", MI) wrapped with "Port
							// Huron" and City.
							var output = new LicenseInformation(ulic, GetName(), UnitType.City);
							return output;
						}

						public override string Name
						{
							get
							{
								return GetName();
							}
						}

						public override UnitType UnitType
						{
							get
							{
								return GetUnitType();
							}
						}

						public static string GetName()
						{
							return "Port Huron";
						}

						public static UnitType GetUnitType()
						{
							return UnitType.City;
						}
					}

					/// <summary>
					/// First township in St Clair's list. Its license is
					/// CountyLicenseInformation("St Clair", MI) wrapped with "Berlin" and Township.
					/// </summary>
					public class BerlinTownship : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return GetLicense();
							}
						}

						public static LicenseInformation GetLicense()
						{
							var ulic = new CountyLicenseInformation(Michigan.StClair.GetName(), UnitedStates.MI);
							var output = new LicenseInformation(ulic, GetName(), UnitType.Township);
							return output;
						}

						public override string Name
						{
							get
							{
								return GetName();
							}
						}

						public override UnitType UnitType
						{
							get
							{
								return GetUnitType();
							}
						}

						public static string GetName()
						{
							return "Berlin";
						}

						public static UnitType GetUnitType()
						{
							return UnitType.Township;
						}
					}

					/// <summary>
					/// Name keeps the word Charter in the string, while UnitType stays Township. As
					/// a result, "China Charter" and "China" are two distinct units, each with its
					/// own license.
					/// </summary>
					public class ChinaCharterTownship : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return GetLicense();
							}
						}

						public static LicenseInformation GetLicense()
						{
							var ulic = new CountyLicenseInformation(Michigan.StClair.GetName(), UnitedStates.MI);
							// Trace: CountyLicenseInformation("St Clair", MI) wrapped with "China
							// Charter" and Township.
							var output = new LicenseInformation(ulic, GetName(), UnitType.Township);
							return output;
						}

						public override string Name
						{
							get
							{
								return GetName();
							}
						}

						public override UnitType UnitType
						{
							get
							{
								return GetUnitType();
							}
						}

						public static string GetName()
						{
							return "China Charter";
						}

						public static UnitType GetUnitType()
						{
							return UnitType.Township;
						}
					}

					/// <summary>
					/// Name is just "China". A match on this name does not also pick up "China
					/// Charter" unless the comparison is by prefix.
					/// </summary>
					public class ChinaTownship : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return GetLicense();
							}
						}

						public static LicenseInformation GetLicense()
						{
							var ulic = new CountyLicenseInformation(Michigan.StClair.GetName(), UnitedStates.MI);
							var output = new LicenseInformation(ulic, GetName(), UnitType.Township);
							return output;
						}

						public override string Name
						{
							get
							{
								return GetName();
							}
						}

						public override UnitType UnitType
						{
							get
							{
								return GetUnitType();
							}
						}

						public static string GetName()
						{
							return "China";
						}

						public static UnitType GetUnitType()
						{
							return UnitType.Township;
						}
					}

					/// <summary>
					/// Township entry named "Clay", with the same county part as the other St Clair
					/// units.
					/// </summary>
					public class ClayTownship : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return GetLicense();
							}
						}

						public static LicenseInformation GetLicense()
						{
							var ulic = new CountyLicenseInformation(Michigan.StClair.GetName(), UnitedStates.MI);
							// Township here must match GetUnitType below for the license and the
							// property to agree.
							var output = new LicenseInformation(ulic, GetName(), UnitType.Township);
							return output;
						}

						public override string Name
						{
							get
							{
								return GetName();
							}
						}

						public override UnitType UnitType
						{
							get
							{
								return GetUnitType();
							}
						}

						public static string GetName()
						{
							return "Clay";
						}

						public static UnitType GetUnitType()
						{
							return UnitType.Township;
						}
					}

					/// <summary>
					/// Township entry. Its license is CountyLicenseInformation("St Clair", MI)
					/// wrapped with "Columbus" and Township.
					/// </summary>
					public class ColumbusTownship : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return GetLicense();
							}
						}

						public static LicenseInformation GetLicense()
						{
							var ulic = new CountyLicenseInformation(Michigan.StClair.GetName(), UnitedStates.MI);
							var output = new LicenseInformation(ulic, GetName(), UnitType.Township);
							return output;
						}

						public override string Name
						{
							get
							{
								return GetName();
							}
						}

						public override UnitType UnitType
						{
							get
							{
								return GetUnitType();
							}
						}

						public static string GetName()
						{
							return "Columbus";
						}

						public static UnitType GetUnitType()
						{
							return UnitType.Township;
						}
					}

					/// <summary>
					/// Name is "East China Charter", which is distinct from both "East China" and
					/// "China Charter". Each of these strings maps to exactly one class here.
					/// </summary>
					public class EastChinaCharterTownship : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return GetLicense();
							}
						}

						public static LicenseInformation GetLicense()
						{
							var ulic = new CountyLicenseInformation(Michigan.StClair.GetName(), UnitedStates.MI);
							// Trace: CountyLicenseInformation("St Clair", MI) wrapped with "East
							// China Charter" and Township.
							var output = new LicenseInformation(ulic, GetName(), UnitType.Township);
							return output;
						}

						public override string Name
						{
							get
							{
								return GetName();
							}
						}

						public override UnitType UnitType
						{
							get
							{
								return GetUnitType();
							}
						}

						public static string GetName()
						{
							return "East China Charter";
						}

						public static UnitType GetUnitType()
						{
							return UnitType.Township;
						}
					}

					/// <summary>
					/// Name "East China" without Charter, with the type Township.
					/// </summary>
					public class EastChinaTownship : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return GetLicense();
							}
						}

						public static LicenseInformation GetLicense()
						{
							var ulic = new CountyLicenseInformation(Michigan.StClair.GetName(), UnitedStates.MI);
							var output = new LicenseInformation(ulic, GetName(), UnitType.Township);
							return output;
						}

						public override string Name
						{
							get
							{
								return GetName();
							}
						}

						public override UnitType UnitType
						{
							get
							{
								return GetUnitType();
							}
						}

						public static string GetName()
						{
							return "East China";
						}

						public static UnitType GetUnitType()
						{
							return UnitType.Township;
						}
					}

					/// <summary>
					/// Township entry named "Emmett". Its county part comes from
					/// Michigan.StClair.GetName().
					/// </summary>
					public class EmmettTownship : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return GetLicense();
							}
						}

						public static LicenseInformation GetLicense()
						{
							var ulic = new CountyLicenseInformation(Michigan.StClair.GetName(), UnitedStates.MI);
							// Trace: CountyLicenseInformation("St Clair", MI) wrapped with
							// "Emmett" and Township.
							var output = new LicenseInformation(ulic, GetName(), UnitType.Township);
							return output;
						}

						public override string Name
						{
							get
							{
								return GetName();
							}
						}

						public override UnitType UnitType
						{
							get
							{
								return GetUnitType();
							}
						}

						public static string GetName()
						{
							return "Emmett";
						}

						public static UnitType GetUnitType()
						{
							return UnitType.Township;
						}
					}

					/// <summary>
					/// Two-word name "Fort Gratiot" with a space. Name returns that string, not the
					/// class name.
					/// </summary>
					public class FortGratiotTownship : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return GetLicense();
							}
						}

						public static LicenseInformation GetLicense()
						{
							var ulic = new CountyLicenseInformation(Michigan.StClair.GetName(), UnitedStates.MI);
							// The outer license gets "Fort Gratiot" and Township, and the inner
							// one gets "St Clair" and MI.
							var output = new LicenseInformation(ulic, GetName(), UnitType.Township);
							return output;
						}

						public override string Name
						{
							get
							{
								return GetName();
							}
						}

						public override UnitType UnitType
						{
							get
							{
								return GetUnitType();
							}
						}

						public static string GetName()
						{
							return "Fort Gratiot";
						}

						public static UnitType GetUnitType()
						{
							return UnitType.Township;
						}
					}

					/// <summary>
					/// Township entry named "Grant", in the same shape as the other St Clair
					/// townships.
					/// </summary>
					public class GrantTownship : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return GetLicense();
							}
						}

						public static LicenseInformation GetLicense()
						{
							var ulic = new CountyLicenseInformation(Michigan.StClair.GetName(), UnitedStates.MI);
							// Township here is the same value that GetUnitType returns below.
							var output = new LicenseInformation(ulic, GetName(), UnitType.Township);
							return output;
						}

						public override string Name
						{
							get
							{
								return GetName();
							}
						}

						public override UnitType UnitType
						{
							get
							{
								return GetUnitType();
							}
						}

						public static string GetName()
						{
							return "Grant";
						}

						public static UnitType GetUnitType()
						{
							return UnitType.Township;
						}
					}

					/// <summary>
					/// Township entry named "Ira". Its license is CountyLicenseInformation("St
					/// Clair", MI) wrapped with "Ira" and Township.
					/// </summary>
					public class IraTownship : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return GetLicense();
							}
						}

						public static LicenseInformation GetLicense()
						{
							var ulic = new CountyLicenseInformation(Michigan.StClair.GetName(), UnitedStates.MI);
							var output = new LicenseInformation(ulic, GetName(), UnitType.Township);
							return output;
						}

						public override string Name
						{
							get
							{
								return GetName();
							}
						}

						public override UnitType UnitType
						{
							get
							{
								return GetUnitType();
							}
						}

						public static string GetName()
						{
							return "Ira";
						}

						public static UnitType GetUnitType()
						{
							return UnitType.Township;
						}
					}

					/// <summary>
					/// Township entry named "Kenockee", with the same license shape as its
					/// neighbours.
					/// </summary>
					public class KenockeeTownship : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return GetLicense();
							}
						}

						public static LicenseInformation GetLicense()
						{
							var ulic = new CountyLicenseInformation(Michigan.StClair.GetName(), UnitedStates.MI);
							// Trace: CountyLicenseInformation("St Clair", MI) wrapped with
							// "Kenockee" and Township.
							var output = new LicenseInformation(ulic, GetName(), UnitType.Township);
							return output;
						}

						public override string Name
						{
							get
							{
								return GetName();
							}
						}

						public override UnitType UnitType
						{
							get
							{
								return GetUnitType();
							}
						}

						public static string GetName()
						{
							return "Kenockee";
						}

						public static UnitType GetUnitType()
						{
							return UnitType.Township;
						}
					}

					/// <summary>
					/// Township entry named "Mussey". Its county part is "St Clair" and its state
					/// code is MI.
					/// </summary>
					public class MusseyTownship : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return GetLicense();
							}
						}

						public static LicenseInformation GetLicense()
						{
							var ulic = new CountyLicenseInformation(Michigan.StClair.GetName(), UnitedStates.MI);
							// The outer name comes from this class's GetName, so the license reads
							// "Mussey".
							var output = new LicenseInformation(ulic, GetName(), UnitType.Township);
							return output;
						}

						public override string Name
						{
							get
							{
								return GetName();
							}
						}

						public override UnitType UnitType
						{
							get
							{
								return GetUnitType();
							}
						}

						public static string GetName()
						{
							return "Mussey";
						}

						public static UnitType GetUnitType()
						{
							return UnitType.Township;
						}
					}

					/// <summary>
					/// Shares the name "Port Huron" with PortHuronCity, but returns Township from
					/// both GetLicense and GetUnitType, which is what keeps the two entries apart.
					/// </summary>
					public class PortHuronTownship : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return GetLicense();
							}
						}

						public static LicenseInformation GetLicense()
						{
							var ulic = new CountyLicenseInformation(Michigan.StClair.GetName(), UnitedStates.MI);
							// Trace: CountyLicenseInformation("St Clair", MI) wrapped with "Port
							// Huron" and Township. This differs from PortHuronCity's license only
							// in the unit type.
							var output = new LicenseInformation(ulic, GetName(), UnitType.Township);
							return output;
						}

						public override string Name
						{
							get
							{
								return GetName();
							}
						}

						public override UnitType UnitType
						{
							get
							{
								return GetUnitType();
							}
						}

						public static string GetName()
						{
							return "Port Huron";
						}

						/// <summary>
						/// Township here, against City in PortHuronCity, is the only value that
						/// separates the two "Port Huron" units.
						/// </summary>
						public static UnitType GetUnitType()
						{
							return UnitType.Township;
						}
					}
				}
			}
		}
	}
}
