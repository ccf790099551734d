/*
 * Builds a fixed catalog of licensable local units under UnitList.Michigan. County classes derive
 * from CountyObject, and each county's static Units class holds unit classes that derive from
 * UnitObject. Names, unit types and licenses are hard-coded in static GetName, GetUnitType and
 * GetLicense methods. The overridden instance properties forward to those methods, so callers get
 * the same values with or without an object, and none of the classes here declares a field. Every
 * GetLicense pairs a CountyLicenseInformation, built from a county's GetName and UnitedStates.MI,
 * with a unit name and a UnitType. A county's UnitList returns new instances of its unit classes
 * in a fixed order.
 */
namespace MelveTor.Licensing
{
	public partial class UnitList
	{
		public partial class Michigan : StateObject
		{
			public partial class Marquette : CountyObject
			{
				public static partial class Units
				{
					public partial class PowellTownship : UnitObject
					{
						/// <summary>
						/// A static accessor, so the type can be read without creating a
						/// PowellTownship object.
						/// </summary>
						public static UnitType GetUnitType()
						{
							return UnitType.Township;
						}
					}
					/// <summary>
					/// A Marquette township whose instance properties all delegate to its static
					/// methods, so every instance reports the same name, type and license.
					/// </summary>
					public class RepublicTownship : UnitObject
					{
						/// <summary>
						/// Each read goes through GetLicense and so returns a newly built
						/// LicenseInformation, not a stored one.
						/// </summary>
						public override LicenseInformation License
						{
							get
							{
								return RepublicTownship.GetLicense();
							}
						}
						/// <summary>
						/// The county part comes from Marquette.GetName, so renaming the county
						/// changes this license too, while the unit part comes from this class's
						/// GetName.
						/// </summary>
						public static LicenseInformation GetLicense()
						{
							CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Marquette.GetName(), UnitedStates.MI);
							// Township is written out here rather than taken from GetUnitType, so
							// changing this unit's type means editing both places.
							LicenseInformation result = new LicenseInformation(countyLicenseInformation, RepublicTownship.GetName(), UnitType.Township);
							return result;
						}
						/// <summary>
						/// Forwards to the static GetName, so instance and static callers see the
						/// same string.
						/// </summary>
						public override string Name
						{
							get
							{
								return RepublicTownship.GetName();
							}
						}
						/// <summary>
						/// Mirrors the static GetUnitType, which keeps the instance view and the
						/// license type in agreement as long as both literals match.
						/// </summary>
						public override UnitType UnitType
						{
							get
							{
								return RepublicTownship.GetUnitType();
							}
						}
						/// <summary>
						/// Returns only the bare place name; the word Township is not part of it,
						/// because the unit type is carried separately as a UnitType.
						/// </summary>
						public static string GetName()
						{
							return "Republic";
						}
						public static UnitType GetUnitType()
						{
							return UnitType.Township;
						}
					}
					/// <summary>
					/// Another Marquette township with the same structure as RepublicTownship; it
					/// differs only in the name string it returns.
					/// </summary>
					public class TildenTownship : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return TildenTownship.GetLicense();
							}
						}
						/// <summary>
						/// Traced: the county info is built from Marquette.GetName() and
						/// UnitedStates.MI, and the result carries that county, the name "Tilden"
						/// and UnitType.Township.
						/// </summary>
						public static LicenseInformation GetLicense()
						{
							CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Marquette.GetName(), UnitedStates.MI);
							LicenseInformation result = new LicenseInformation(countyLicenseInformation, TildenTownship.GetName(), UnitType.Township);
							return result;
						}
						public override string Name
						{
							get
							{
								return TildenTownship.GetName();
							}
						}
						/// <summary>
						/// Delegates to GetUnitType, which matches the Township value hard-coded in
						/// GetLicense.
						/// </summary>
						public override UnitType UnitType
						{
							get
							{
								return TildenTownship.GetUnitType();
							}
						}
						/// <summary>
						/// This string becomes the unit name inside every license built for this
						/// township.
						/// </summary>
						public static string GetName()
						{
							return "Tilden";
						}
						public static UnitType GetUnitType()
						{
							return UnitType.Township;
						}
					}
				}
			}
			/// <summary>
			/// A county entry whose License describes the county itself and whose UnitList supplies
			/// its two townships.
			/// </summary>
			public class Oscoda : CountyObject
			{
				public override LicenseInformation License
				{
					get
					{
						return Oscoda.GetLicense();
					}
				}
				/// <summary>
				/// The county name is used twice, once for the county info and once as the unit
				/// name, with UnitType.County. For example, this yields ("Oscoda", MI) + "Oscoda" +
				/// County.
				/// </summary>
				public static LicenseInformation GetLicense()
				{
					CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Oscoda.GetName(), UnitedStates.MI);
					LicenseInformation result = new LicenseInformation(countyLicenseInformation, Oscoda.GetName(), UnitType.County);
					return result;
				}
				public override string Name
				{
					get
					{
						return Oscoda.GetName();
					}
				}
				/// <summary>
				/// Both unit classes nested below call this for their county info, so a change here
				/// reaches their licenses as well.
				/// </summary>
				public static string GetName()
				{
					return "Oscoda";
				}
				/// <summary>
				/// A new list with new unit objects is built on every read, so adding or removing
				/// entries in a returned list does not affect later reads. The order is Clinton,
				/// then Mentor.
				/// </summary>
				public override System.Collections.Generic.List<UnitObject> UnitList
				{
					get
					{
						return new System.Collections.Generic.List<UnitObject>
						{
							new UnitList.Michigan.Oscoda.Units.ClintonTownship(),
							new UnitList.Michigan.Oscoda.Units.MentorTownship()
						};
					}
				}
				/// <summary>
				/// Does no setup of its own beyond the base constructor; all data comes from the
				/// static methods.
				/// </summary>
				public Oscoda() : base()
				{
				}
				/// <summary>
				/// A static container that is never instantiated. It only groups the county's unit
				/// classes, so their full names include Oscoda.Units.
				/// </summary>
				public static class Units
				{
					/// <summary>
					/// An Oscoda township; its instance properties forward to the static members
					/// below.
					/// </summary>
					public class ClintonTownship : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return ClintonTownship.GetLicense();
							}
						}
						/// <summary>
						/// Inside Units, the name Oscoda resolves to the enclosing county class, so
						/// the county info here is ("Oscoda", MI).
						/// </summary>
						public static LicenseInformation GetLicense()
						{
							CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Oscoda.GetName(), UnitedStates.MI);
							// The result is Oscoda county, "Clinton", Township; the type literal
							// must stay in step with GetUnitType below.
							LicenseInformation result = new LicenseInformation(countyLicenseInformation, ClintonTownship.GetName(), UnitType.Township);
							return result;
						}
						public override string Name
						{
							get
							{
								return ClintonTownship.GetName();
							}
						}
						public override UnitType UnitType
						{
							get
							{
								return ClintonTownship.GetUnitType();
							}
						}
						/// <summary>
						/// The bare name, used both as the Name property and as the unit name in
						/// the license.
						/// </summary>
						public static string GetName()
						{
							return "Clinton";
						}
						public static UnitType GetUnitType()
						{
							return UnitType.Township;
						}
					}
					/// <summary>
					/// The second Oscoda township, listed after ClintonTownship in Oscoda.UnitList.
					/// </summary>
					public class MentorTownship : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return MentorTownship.GetLicense();
							}
						}
						/// <summary>
						/// Traced: ("Oscoda", MI) plus "Mentor" and Township.
						/// </summary>
						public static LicenseInformation GetLicense()
						{
							CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Oscoda.GetName(), UnitedStates.MI);
							LicenseInformation result = new LicenseInformation(countyLicenseInformation, MentorTownship.GetName(), UnitType.Township);
							return result;
						}
						public override string Name
						{
							get
							{
								return MentorTownship.GetName();
							}
						}
						public override UnitType UnitType
						{
							get
							{
								return MentorTownship.GetUnitType();
							}
						}
						public static string GetName()
						{
							return "Mentor";
						}
						/// <summary>
						/// Must agree with the Township literal passed in GetLicense, because the
						/// two are set independently.
						/// </summary>
						public static UnitType GetUnitType()
						{
							return UnitType.Township;
						}
					}
				}
			}
			/// <summary>
			/// A county with five units: four townships and one village.
			/// </summary>
			public class Benzie : CountyObject
			{
				public override LicenseInformation License
				{
					get
					{
						return Benzie.GetLicense();
					}
				}
				/// <summary>
				/// Yields ("Benzie", MI) + "Benzie" + County; the county name fills both the county
				/// and the unit slots.
				/// </summary>
				public static LicenseInformation GetLicense()
				{
					CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Benzie.GetName(), UnitedStates.MI);
					LicenseInformation result = new LicenseInformation(countyLicenseInformation, Benzie.GetName(), UnitType.County);
					return result;
				}
				public override string Name
				{
					get
					{
						return Benzie.GetName();
					}
				}
				/// <summary>
				/// All five Benzie unit licenses take their county part from this string.
				/// </summary>
				public static string GetName()
				{
					return "Benzie";
				}
				/// <summary>
				/// Five new objects in fixed order, with the townships first and BeulahVillage
				/// last; any index-based caller depends on this order.
				/// </summary>
				public override System.Collections.Generic.List<UnitObject> UnitList
				{
					get
					{
						return new System.Collections.Generic.List<UnitObject>
						{
							new UnitList.Michigan.Benzie.Units.ColfaxTownship(),
							new UnitList.Michigan.Benzie.Units.CrystalLakeTownship(),
							new UnitList.Michigan.Benzie.Units.GilmoreTownship(),
							new UnitList.Michigan.Benzie.Units.PlatteTownship(),
							new UnitList.Michigan.Benzie.Units.BeulahVillage()
						};
					}
				}
				public Benzie() : base()
				{
				}
				public static class Units
				{
					/// <summary>
					/// A Benzie township whose license and properties come from its static methods.
					/// </summary>
					public class ColfaxTownship : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return ColfaxTownship.GetLicense();
							}
						}
						/// <summary>
						/// Traced: ("Benzie", MI) plus "Colfax" and Township.
						/// </summary>
						public static LicenseInformation GetLicense()
						{
							CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Benzie.GetName(), UnitedStates.MI);
							LicenseInformation result = new LicenseInformation(countyLicenseInformation, ColfaxTownship.GetName(), UnitType.Township);
							return result;
						}
						public override string Name
						{
							get
							{
								return ColfaxTownship.GetName();
							}
						}
						public override UnitType UnitType
						{
							get
							{
								return ColfaxTownship.GetUnitType();
							}
						}
						public static string GetName()
						{
							return "Colfax";
						}
						public static UnitType GetUnitType()
						{
							return UnitType.Township;
						}
					}
					/// <summary>
					/// The class name has no space, but GetName returns "Crystal Lake" with one;
					/// code matching names should use GetName, not the type name.
					/// </summary>
					public class CrystalLakeTownship : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return CrystalLakeTownship.GetLicense();
							}
						}
						/// <summary>
						/// Traced: ("Benzie", MI) plus "Crystal Lake" and Township.
						/// </summary>
						public static LicenseInformation GetLicense()
						{
							CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Benzie.GetName(), UnitedStates.MI);
							LicenseInformation result = new LicenseInformation(countyLicenseInformation, CrystalLakeTownship.GetName(), UnitType.Township);
							return result;
						}
						public override string Name
						{
							get
							{
								return CrystalLakeTownship.GetName();
							}
						}
						public override UnitType UnitType
						{
							get
							{
								return CrystalLakeTownship.GetUnitType();
							}
						}
						public static string GetName()
						{
							// The space is part of the value stored in the license and reported by
							// Name.
							return "Crystal Lake";
						}
						public static UnitType GetUnitType()
						{
							return UnitType.Township;
						}
					}
					/// <summary>
					/// A Benzie township laid out like its siblings.
					/// </summary>
					public class GilmoreTownship : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return GilmoreTownship.GetLicense();
							}
						}
						/// <summary>
						/// Traced: ("Benzie", MI) plus "Gilmore" and Township.
						/// </summary>
						public static LicenseInformation GetLicense()
						{
							CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Benzie.GetName(), UnitedStates.MI);
							LicenseInformation result = new LicenseInformation(countyLicenseInformation, GilmoreTownship.GetName(), UnitType.Township);
							return result;
						}
						public override string Name
						{
							get
							{
								return GilmoreTownship.GetName();
							}
						}
						public override UnitType UnitType
						{
							get
							{
								return GilmoreTownship.GetUnitType();
							}
						}
						public static string GetName()
						{
							return "Gilmore";
						}
						public static UnitType GetUnitType()
						{
							return UnitType.Township;
						}
					}
					/// <summary>
					/// A Benzie township, fourth in Benzie.UnitList.
					/// </summary>
					public class PlatteTownship : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return PlatteTownship.GetLicense();
							}
						}
						/// <summary>
						/// Traced: ("Benzie", MI) plus "Platte" and Township.
						/// </summary>
						public static LicenseInformation GetLicense()
						{
							CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Benzie.GetName(), UnitedStates.MI);
							LicenseInformation result = new LicenseInformation(countyLicenseInformation, PlatteTownship.GetName(), UnitType.Township);
							return result;
						}
						public override string Name
						{
							get
							{
								return PlatteTownship.GetName();
							}
						}
						public override UnitType UnitType
						{
							get
							{
								return PlatteTownship.GetUnitType();
							}
						}
						public static string GetName()
						{
							return "Platte";
						}
						public static UnitType GetUnitType()
						{
							return UnitType.Township;
						}
					}
					/// <summary>
					/// The only village in Benzie. Both GetLicense and GetUnitType use
					/// UnitType.Village for it.
					/// </summary>
					public class BeulahVillage : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return BeulahVillage.GetLicense();
							}
						}
						/// <summary>
						/// Traced: ("Benzie", MI) plus "Beulah" and Village.
						/// </summary>
						public static LicenseInformation GetLicense()
						{
							CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Benzie.GetName(), UnitedStates.MI);
							LicenseInformation result = new LicenseInformation(countyLicenseInformation, BeulahVillage.GetName(), UnitType.Village);
							return result;
						}
						public override string Name
						{
							get
							{
								return BeulahVillage.GetName();
							}
						}
						public override UnitType UnitType
						{
							get
							{
								return BeulahVillage.GetUnitType();
							}
						}
						public static string GetName()
						{
							return "Beulah";
						}
						/// <summary>
						/// Village here and in GetLicense must change together to keep the type and
						/// the license consistent.
						/// </summary>
						public static UnitType GetUnitType()
						{
							return UnitType.Village;
						}
					}
				}
			}
			/// <summary>
			/// The county's own name, "Kalkaska", is also returned by two of its units, so the name
			/// alone cannot tell the three apart.
			/// </summary>
			public class Kalkaska : CountyObject
			{
				public override LicenseInformation License
				{
					get
					{
						return Kalkaska.GetLicense();
					}
				}
				/// <summary>
				/// Yields ("Kalkaska", MI) + "Kalkaska" + County; only UnitType.County separates it
				/// from the same-named units.
				/// </summary>
				public static LicenseInformation GetLicense()
				{
					CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Kalkaska.GetName(), UnitedStates.MI);
					LicenseInformation result = new LicenseInformation(countyLicenseInformation, Kalkaska.GetName(), UnitType.County);
					return result;
				}
				public override string Name
				{
					get
					{
						return Kalkaska.GetName();
					}
				}
				public static string GetName()
				{
					return "Kalkaska";
				}
				/// <summary>
				/// Three new objects in order: Excelsior, the township and the village. The last
				/// two report the same Name.
				/// </summary>
				public override System.Collections.Generic.List<UnitObject> UnitList
				{
					get
					{
						return new System.Collections.Generic.List<UnitObject>
						{
							new UnitList.Michigan.Kalkaska.Units.ExcelsiorTownship(),
							new UnitList.Michigan.Kalkaska.Units.KalkaskaTownship(),
							new UnitList.Michigan.Kalkaska.Units.KalkaskaVillage()
						};
					}
				}
				public Kalkaska() : base()
				{
				}
				public static class Units
				{
					/// <summary>
					/// A Kalkaska township; its static members supply all of its values.
					/// </summary>
					public class ExcelsiorTownship : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return ExcelsiorTownship.GetLicense();
							}
						}
						/// <summary>
						/// Traced: ("Kalkaska", MI) plus "Excelsior" and Township.
						/// </summary>
						public static LicenseInformation GetLicense()
						{
							CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Kalkaska.GetName(), UnitedStates.MI);
							LicenseInformation result = new LicenseInformation(countyLicenseInformation, ExcelsiorTownship.GetName(), UnitType.Township);
							return result;
						}
						public override string Name
						{
							get
							{
								return ExcelsiorTownship.GetName();
							}
						}
						public override UnitType UnitType
						{
							get
							{
								return ExcelsiorTownship.GetUnitType();
							}
						}
						public static string GetName()
						{
							return "Excelsior";
						}
						public static UnitType GetUnitType()
						{
							return UnitType.Township;
						}
					}
					/// <summary>
					/// Inside Units, the name Kalkaska still resolves to the enclosing county
					/// class, because no nested type is called plain Kalkaska.
					/// </summary>
					public class KalkaskaTownship : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return KalkaskaTownship.GetLicense();
							}
						}
						/// <summary>
						/// Traced: ("Kalkaska", MI) plus "Kalkaska" and Township, so the county and
						/// unit name fields hold the same text.
						/// </summary>
						public static LicenseInformation GetLicense()
						{
							CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Kalkaska.GetName(), UnitedStates.MI);
							LicenseInformation result = new LicenseInformation(countyLicenseInformation, KalkaskaTownship.GetName(), UnitType.Township);
							return result;
						}
						public override string Name
						{
							get
							{
								return KalkaskaTownship.GetName();
							}
						}
						public override UnitType UnitType
						{
							get
							{
								return KalkaskaTownship.GetUnitType();
							}
						}
						/// <summary>
						/// This is the same string the county and KalkaskaVillage return, so
						/// lookups must also compare UnitType to pick this unit.
						/// </summary>
						public static string GetName()
						{
							return "Kalkaska";
						}
						public static UnitType GetUnitType()
						{
							return UnitType.Township;
						}
					}
					/// <summary>
					/// Shares its name with the township above and differs from it only in the unit
					/// type.
					/// </summary>
					public class KalkaskaVillage : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return KalkaskaVillage.GetLicense();
							}
						}
						/// <summary>
						/// Traced: ("Kalkaska", MI) plus "Kalkaska" and Village; this differs from
						/// the township's license only in the UnitType argument.
						/// </summary>
						public static LicenseInformation GetLicense()
						{
							CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Kalkaska.GetName(), UnitedStates.MI);
							LicenseInformation result = new LicenseInformation(countyLicenseInformation, KalkaskaVillage.GetName(), UnitType.Village);
							return result;
						}
						public override string Name
						{
							get
							{
								return KalkaskaVillage.GetName();
							}
						}
						public override UnitType UnitType
						{
							get
							{
								return KalkaskaVillage.GetUnitType();
							}
						}
						public static string GetName()
						{
							return "Kalkaska";
						}
						/// <summary>
						/// Village is the only value that separates this unit from
						/// KalkaskaTownship.
						/// </summary>
						public static UnitType GetUnitType()
						{
							return UnitType.Village;
						}
					}
				}
			}
			/// <summary>
			/// A county with a single township.
			/// </summary>
			public class Leelenau : CountyObject
			{
				public override LicenseInformation License
				{
					get
					{
						return Leelenau.GetLicense();
					}
				}
				/// <summary>
				/// Yields ("Leelenau", MI) + "Leelenau" + County.
				/// </summary>
				public static LicenseInformation GetLicense()
				{
					CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Leelenau.GetName(), UnitedStates.MI);
					LicenseInformation result = new LicenseInformation(countyLicenseInformation, Leelenau.GetName(), UnitType.County);
					return result;
				}
				public override string Name
				{
					get
					{
						return Leelenau.GetName();
					}
				}
				/// <summary>
				/// The returned string matches the class name exactly; GlenArborTownship uses it
				/// for its county info.
				/// </summary>
				public static string GetName()
				{
					return "Leelenau";
				}
				/// <summary>
				/// A one-element list that is rebuilt on every read.
				/// </summary>
				public override System.Collections.Generic.List<UnitObject> UnitList
				{
					get
					{
						return new System.Collections.Generic.List<UnitObject>
						{
							new UnitList.Michigan.Leelenau.Units.GlenArborTownship()
						};
					}
				}
				public Leelenau() : base()
				{
				}
				public static class Units
				{
					/// <summary>
					/// The only Leelenau unit.
					/// </summary>
					public class GlenArborTownship : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return GlenArborTownship.GetLicense();
							}
						}
						/// <summary>
						/// Traced: ("Leelenau", MI) plus "Glen Arbor" and Township.
						/// </summary>
						public static LicenseInformation GetLicense()
						{
							CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Leelenau.GetName(), UnitedStates.MI);
							LicenseInformation result = new LicenseInformation(countyLicenseInformation, GlenArborTownship.GetName(), UnitType.Township);
							return result;
						}
						public override string Name
						{
							get
							{
								return GlenArborTownship.GetName();
							}
						}
						public override UnitType UnitType
						{
							get
							{
								return GlenArborTownship.GetUnitType();
							}
						}
						public static string GetName()
						{
							// Contains a space, unlike the class name GlenArborTownship.
							return "Glen Arbor";
						}
						public static UnitType GetUnitType()
						{
							return UnitType.Township;
						}
					}
				}
			}
			/// <summary>
			/// A county with one township, MenomineeTownship.
			/// </summary>
			public class Harris : CountyObject
			{
				public override LicenseInformation License
				{
					get
					{
						return Harris.GetLicense();
					}
				}
				/// <summary>
				/// Yields ("Harris", MI) + "Harris" + County.
				/// </summary>
				public static LicenseInformation GetLicense()
				{
					CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Harris.GetName(), UnitedStates.MI);
					LicenseInformation result = new LicenseInformation(countyLicenseInformation, Harris.GetName(), UnitType.County);
					return result;
				}
				public override string Name
				{
					get
					{
						return Harris.GetName();
					}
				}
				/// <summary>
				/// Supplies the county part of the MenomineeTownship license.
				/// </summary>
				public static string GetName()
				{
					return "Harris";
				}
				/// <summary>
				/// A new single-entry list on each read.
				/// </summary>
				public override System.Collections.Generic.List<UnitObject> UnitList
				{
					get
					{
						return new System.Collections.Generic.List<UnitObject>
						{
							new UnitList.Michigan.Harris.Units.MenomineeTownship()
						};
					}
				}
				public Harris() : base()
				{
				}
				public static class Units
				{
					/// <summary>
					/// The only Harris unit; its properties forward to its static members.
					/// </summary>
					public class MenomineeTownship : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return MenomineeTownship.GetLicense();
							}
						}
						/// <summary>
						/// Traced: ("Harris", MI) plus "Menominee" and Township.
						/// </summary>
						public static LicenseInformation GetLicense()
						{
							CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Harris.GetName(), UnitedStates.MI);
							LicenseInformation result = new LicenseInformation(countyLicenseInformation, MenomineeTownship.GetName(), UnitType.Township);
							return result;
						}
						public override string Name
						{
							get
							{
								return MenomineeTownship.GetName();
							}
						}
						public override UnitType UnitType
						{
							get
							{
								return MenomineeTownship.GetUnitType();
							}
						}
						public static string GetName()
						{
							return "Menominee";
						}
						public static UnitType GetUnitType()
						{
							return UnitType.Township;
						}
					}
				}
			}
			/// <summary>
			/// A county holding one township, MontroseTownship.
			/// </summary>
			public class Gensee : CountyObject
			{
				public override LicenseInformation License
				{
					get
					{
						return Gensee.GetLicense();
					}
				}
				/// <summary>
				/// Yields ("Gensee", MI) + "Gensee" + County.
				/// </summary>
				public static LicenseInformation GetLicense()
				{
					CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Gensee.GetName(), UnitedStates.MI);
					LicenseInformation result = new LicenseInformation(countyLicenseInformation, Gensee.GetName(), UnitType.County);
					return result;
				}
				public override string Name
				{
					get
					{
						return Gensee.GetName();
					}
				}
				/// <summary>
				/// The returned string matches the class name and feeds MontroseTownship's license.
				/// </summary>
				public static string GetName()
				{
					return "Gensee";
				}
				/// <summary>
				/// A new single-entry list on each read.
				/// </summary>
				public override System.Collections.Generic.List<UnitObject> UnitList
				{
					get
					{
						return new System.Collections.Generic.List<UnitObject>
						{
							new UnitList.Michigan.Gensee.Units.MontroseTownship()
						};
					}
				}
				public Gensee() : base()
				{
				}
				public static class Units
				{
					/// <summary>
					/// The only Gensee unit.
					/// </summary>
					public class MontroseTownship : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return MontroseTownship.GetLicense();
							}
						}
						/// <summary>
						/// Traced: ("Gensee", MI) plus "Montrose" and Township.
						/// </summary>
						public static LicenseInformation GetLicense()
						{
							CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Gensee.GetName(), UnitedStates.MI);
							LicenseInformation result = new LicenseInformation(countyLicenseInformation, MontroseTownship.GetName(), UnitType.Township);
							return result;
						}
						public override string Name
						{
							get
							{
								return MontroseTownship.GetName();
							}
						}
						public override UnitType UnitType
						{
							get
							{
								return MontroseTownship.GetUnitType();
							}
						}
						public static string GetName()
						{
							return "Montrose";
						}
						public static UnitType GetUnitType()
						{
							return UnitType.Township;
						}
					}
				}
			}
			/// <summary>
			/// A county holding one township, RogersTownship.
			/// </summary>
			public class Presque : CountyObject
			{
				public override LicenseInformation License
				{
					get
					{
						return Presque.GetLicense();
					}
				}
				/// <summary>
				/// Yields ("Presque", MI) + "Presque" + County.
				/// </summary>
				public static LicenseInformation GetLicense()
				{
					CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Presque.GetName(), UnitedStates.MI);
					LicenseInformation result = new LicenseInformation(countyLicenseInformation, Presque.GetName(), UnitType.County);
					return result;
				}
				public override string Name
				{
					get
					{
						return Presque.GetName();
					}
				}
				/// <summary>
				/// Used both for this county's own license and for RogersTownship's county info.
				/// </summary>
				public static string GetName()
				{
					return "Presque";
				}
				/// <summary>
				/// A new single-entry list on each read.
				/// </summary>
				public override System.Collections.Generic.List<UnitObject> UnitList
				{
					get
					{
						return new System.Collections.Generic.List<UnitObject>
						{
							new UnitList.Michigan.Presque.Units.RogersTownship()
						};
					}
				}
				public Presque() : base()
				{
				}
				public static class Units
				{
					/// <summary>
					/// The only Presque unit.
					/// </summary>
					public class RogersTownship : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return RogersTownship.GetLicense();
							}
						}
						/// <summary>
						/// Traced: ("Presque", MI) plus "Rogers" and Township.
						/// </summary>
						public static LicenseInformation GetLicense()
						{
							CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Presque.GetName(), UnitedStates.MI);
							LicenseInformation result = new LicenseInformation(countyLicenseInformation, RogersTownship.GetName(), UnitType.Township);
							return result;
						}
						public override string Name
						{
							get
							{
								return RogersTownship.GetName();
							}
						}
						public override UnitType UnitType
						{
							get
							{
								return RogersTownship.GetUnitType();
							}
						}
						public static string GetName()
						{
							return "Rogers";
						}
						public static UnitType GetUnitType()
						{
							return UnitType.Township;
						}
					}
				}
			}
			/// <summary>
			/// A county holding one township, WestCalrenexTownship.
			/// </summary>
			public class Oaklabd : CountyObject
			{
				public override LicenseInformation License
				{
					get
					{
						return Oaklabd.GetLicense();
					}
				}
				/// <summary>
				/// Yields ("Oaklabd", MI) + "Oaklabd" + County.
				/// </summary>
				public static LicenseInformation GetLicense()
				{
					CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Oaklabd.GetName(), UnitedStates.MI);
					LicenseInformation result = new LicenseInformation(countyLicenseInformation, Oaklabd.GetName(), UnitType.County);
					return result;
				}
				public override string Name
				{
					get
					{
						return Oaklabd.GetName();
					}
				}
				/// <summary>
				/// The string is spelled exactly like the class name, so name-based lookups must
				/// use this spelling.
				/// </summary>
				public static string GetName()
				{
					return "Oaklabd";
				}
				/// <summary>
				/// A new single-entry list on each read.
				/// </summary>
				public override System.Collections.Generic.List<UnitObject> UnitList
				{
					get
					{
						return new System.Collections.Generic.List<UnitObject>
						{
							new UnitList.Michigan.Oaklabd.Units.WestCalrenexTownship()
						};
					}
				}
				public Oaklabd() : base()
				{
				}
				public static class Units
				{
					/// <summary>
					/// The only Oaklabd unit.
					/// </summary>
					public class WestCalrenexTownship : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return WestCalrenexTownship.GetLicense();
							}
						}
						/// <summary>
						/// Traced: ("Oaklabd", MI) plus "West Calrenex" and Township.
						/// </summary>
						public static LicenseInformation GetLicense()
						{
							CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Oaklabd.GetName(), UnitedStates.MI);
							LicenseInformation result = new LicenseInformation(countyLicenseInformation, WestCalrenexTownship.GetName(), UnitType.Township);
							return result;
						}
						public override string Name
						{
							get
							{
								return WestCalrenexTownship.GetName();
							}
						}
						public override UnitType UnitType
						{
							get
							{
								return WestCalrenexTownship.GetUnitType();
							}
						}
						public static string GetName()
						{
							// Has a space, while the class name has none.
							return "West Calrenex";
						}
						public static UnitType GetUnitType()
						{
							return UnitType.Township;
						}
					}
				}
			}
			/// <summary>
			/// A county holding one village. Its license is built with UnitedStates.MI like every
			/// other county in this file.
			/// </summary>
			public class Cook : CountyObject
			{
				public override LicenseInformation License
				{
					get
					{
						return Cook.GetLicense();
					}
				}
				/// <summary>
				/// Yields ("Cook", MI) + "Cook" + County.
				/// </summary>
				public static LicenseInformation GetLicense()
				{
					CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Cook.GetName(), UnitedStates.MI);
					LicenseInformation result = new LicenseInformation(countyLicenseInformation, Cook.GetName(), UnitType.County);
					return result;
				}
				public override string Name
				{
					get
					{
						return Cook.GetName();
					}
				}
				public static string GetName()
				{
					return "Cook";
				}
				/// <summary>
				/// The fully qualified name picks Cook's BurrRidgeVillage; Dupage declares a class
				/// with the same simple name.
				/// </summary>
				public override System.Collections.Generic.List<UnitObject> UnitList
				{
					get
					{
						return new System.Collections.Generic.List<UnitObject>
						{
							new UnitList.Michigan.Cook.Units.BurrRidgeVillage()
						};
					}
				}
				public Cook() : base()
				{
				}
				public static class Units
				{
					/// <summary>
					/// Has the same simple name and GetName value as Dupage.Units.BurrRidgeVillage;
					/// only the enclosing county and its license differ.
					/// </summary>
					public class BurrRidgeVillage : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return BurrRidgeVillage.GetLicense();
							}
						}
						/// <summary>
						/// Traced: ("Cook", MI) plus "Burr Ridge" and Village. The county info is
						/// the only part that differs from Dupage's copy.
						/// </summary>
						public static LicenseInformation GetLicense()
						{
							CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Cook.GetName(), UnitedStates.MI);
							LicenseInformation result = new LicenseInformation(countyLicenseInformation, BurrRidgeVillage.GetName(), UnitType.Village);
							return result;
						}
						public override string Name
						{
							get
							{
								return BurrRidgeVillage.GetName();
							}
						}
						public override UnitType UnitType
						{
							get
							{
								return BurrRidgeVillage.GetUnitType();
							}
						}
						public static string GetName()
						{
							// Matches Dupage's village name, so Name alone cannot tell the two
							// apart.
							return "Burr Ridge";
						}
						public static UnitType GetUnitType()
						{
							return UnitType.Village;
						}
					}
				}
			}
			/// <summary>
			/// A county holding one village, which shares its name with Cook's.
			/// </summary>
			public class Dupage : CountyObject
			{
				public override LicenseInformation License
				{
					get
					{
						return Dupage.GetLicense();
					}
				}
				/// <summary>
				/// Yields ("Dupage", MI) + "Dupage" + County.
				/// </summary>
				public static LicenseInformation GetLicense()
				{
					CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Dupage.GetName(), UnitedStates.MI);
					LicenseInformation result = new LicenseInformation(countyLicenseInformation, Dupage.GetName(), UnitType.County);
					return result;
				}
				public override string Name
				{
					get
					{
						return Dupage.GetName();
					}
				}
				public static string GetName()
				{
					return "Dupage";
				}
				/// <summary>
				/// Qualified with Dupage.Units so this list builds Dupage's class and not Cook's.
				/// </summary>
				public override System.Collections.Generic.List<UnitObject> UnitList
				{
					get
					{
						return new System.Collections.Generic.List<UnitObject>
						{
							new UnitList.Michigan.Dupage.Units.BurrRidgeVillage()
						};
					}
				}
				public Dupage() : base()
				{
				}
				public static class Units
				{
					/// <summary>
					/// Dupage's copy of BurrRidgeVillage; inside it, the name BurrRidgeVillage
					/// resolves to this class.
					/// </summary>
					public class BurrRidgeVillage : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return BurrRidgeVillage.GetLicense();
							}
						}
						/// <summary>
						/// Traced: ("Dupage", MI) plus "Burr Ridge" and Village, compared with
						/// ("Cook", MI) for Cook's village.
						/// </summary>
						public static LicenseInformation GetLicense()
						{
							CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Dupage.GetName(), UnitedStates.MI);
							LicenseInformation result = new LicenseInformation(countyLicenseInformation, BurrRidgeVillage.GetName(), UnitType.Village);
							return result;
						}
						public override string Name
						{
							get
							{
								return BurrRidgeVillage.GetName();
							}
						}
						public override UnitType UnitType
						{
							get
							{
								return BurrRidgeVillage.GetUnitType();
							}
						}
						public static string GetName()
						{
							return "Burr Ridge";
						}
						/// <summary>
						/// Must agree with the Village literal in GetLicense above.
						/// </summary>
						public static UnitType GetUnitType()
						{
							return UnitType.Village;
						}
					}
				}
			}
			/// <summary>
			/// A county holding one village, GratiotVillage.
			/// </summary>
			public class Breckenridge : CountyObject
			{
				public override LicenseInformation License
				{
					get
					{
						return Breckenridge.GetLicense();
					}
				}
				/// <summary>
				/// Yields ("Breckenridge", MI) + "Breckenridge" + County.
				/// </summary>
				public static LicenseInformation GetLicense()
				{
					CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Breckenridge.GetName(), UnitedStates.MI);
					LicenseInformation result = new LicenseInformation(countyLicenseInformation, Breckenridge.GetName(), UnitType.County);
					return result;
				}
				public override string Name
				{
					get
					{
						return Breckenridge.GetName();
					}
				}
				public static string GetName()
				{
					return "Breckenridge";
				}
				/// <summary>
				/// A new single-entry list on each read.
				/// </summary>
				public override System.Collections.Generic.List<UnitObject> UnitList
				{
					get
					{
						return new System.Collections.Generic.List<UnitObject>
						{
							new UnitList.Michigan.Breckenridge.Units.GratiotVillage()
						};
					}
				}
				public Breckenridge() : base()
				{
				}
				public static class Units
				{
					/// <summary>
					/// The only Breckenridge unit; it is a village, not a township.
					/// </summary>
					public class GratiotVillage : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return GratiotVillage.GetLicense();
							}
						}
						/// <summary>
						/// Traced: ("Breckenridge", MI) plus "Gratiot" and Village.
						/// </summary>
						public static LicenseInformation GetLicense()
						{
							CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Breckenridge.GetName(), UnitedStates.MI);
							LicenseInformation result = new LicenseInformation(countyLicenseInformation, GratiotVillage.GetName(), UnitType.Village);
							return result;
						}
						public override string Name
						{
							get
							{
								return GratiotVillage.GetName();
							}
						}
						public override UnitType UnitType
						{
							get
							{
								return GratiotVillage.GetUnitType();
							}
						}
						public static string GetName()
						{
							return "Gratiot";
						}
						public static UnitType GetUnitType()
						{
							return UnitType.Village;
						}
					}
				}
			}
			/// <summary>
			/// The class name has no space, but the county name it reports has one.
			/// </summary>
			public class IsabellaCo : CountyObject
			{
				public override LicenseInformation License
				{
					get
					{
						return IsabellaCo.GetLicense();
					}
				}
				/// <summary>
				/// Yields ("Isabella Co", MI) + "Isabella Co" + County.
				/// </summary>
				public static LicenseInformation GetLicense()
				{
					CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(IsabellaCo.GetName(), UnitedStates.MI);
					LicenseInformation result = new LicenseInformation(countyLicenseInformation, IsabellaCo.GetName(), UnitType.County);
					return result;
				}
				public override string Name
				{
					get
					{
						return IsabellaCo.GetName();
					}
				}
				/// <summary>
				/// Returns "Isabella Co" with a space, which ShepherdVillage's license also carries
				/// as its county name.
				/// </summary>
				public static string GetName()
				{
					return "Isabella Co";
				}
				/// <summary>
				/// A new single-entry list on each read.
				/// </summary>
				public override System.Collections.Generic.List<UnitObject> UnitList
				{
					get
					{
						return new System.Collections.Generic.List<UnitObject>
						{
							new UnitList.Michigan.IsabellaCo.Units.ShepherdVillage()
						};
					}
				}
				public IsabellaCo() : base()
				{
				}
				public static class Units
				{
					/// <summary>
					/// The only IsabellaCo unit, a village.
					/// </summary>
					public class ShepherdVillage : UnitObject
					{
						public override LicenseInformation License
						{
							get
							{
								return ShepherdVillage.GetLicense();
							}
						}
						/// <summary>
						/// Traced: ("Isabella Co", MI) plus "Shepherd" and Village.
						/// </summary>
						public static LicenseInformation GetLicense()
						{
							CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(IsabellaCo.GetName(), UnitedStates.MI);
							LicenseInformation result = new LicenseInformation(countyLicenseInformation, ShepherdVillage.GetName(), UnitType.Village);
							return result;
						}
						public override string Name
						{
							get
							{
								return ShepherdVillage.GetName();
							}
						}
						public override UnitType UnitType
						{
							get
							{
								return ShepherdVillage.GetUnitType();
							}
						}
						public static string GetName()
						{
							return "Shepherd";
						}
						public static UnitType GetUnitType()
						{
							return UnitType.Village;
						}
					}
				}
			}
			public partial class Alcona : CountyObject
			{
				/// <summary>
				/// Forwards to the static GetLicense, so each read returns a newly built county
				/// license.
				/// </summary>
				public override LicenseInformation License
				{
					get
					{
						return Alcona.GetLicense();
					}
				}
				/// <summary>
				/// Yields ("Alcona", MI) + "Alcona" + County, the same shape as the other counties.
				/// </summary>
				public static LicenseInformation GetLicense()
				{
					CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Alcona.GetName(), UnitedStates.MI);
					LicenseInformation result = new LicenseInformation(countyLicenseInformation, Alcona.GetName(), UnitType.County);
					return result;
				}
				public override string Name
				{
					get
					{
						return Alcona.GetName();
					}
				}
				/// <summary>
				/// The county part of MitchellTownship's license comes from this string.
				/// </summary>
				public static string GetName()
				{
					return "Alcona";
				}
				/// <summary>
				/// Builds three new objects on each read, in the order Mitchell, Hawes,
				/// Harrisville; the order here is the order callers see.
				/// </summary>
				public override System.Collections.Generic.List<UnitObject> UnitList
				{
					get
					{
						return new System.Collections.Generic.List<UnitObject>
						{
							new UnitList.Michigan.Alcona.Units.MitchellTownship(),
							new UnitList.Michigan.Alcona.Units.HawesTownship(),
							new UnitList.Michigan.Alcona.Units.HarrisvilleCity()
						};
					}
				}
				/// <summary>
				/// Does no setup beyond the base constructor.
				/// </summary>
				public Alcona() : base()
				{
				}
				public static partial class Units
				{
					public partial class MitchellTownship : UnitObject
					{
						/// <summary>
						/// Each read builds a new LicenseInformation through GetLicense.
						/// </summary>
						public override LicenseInformation License
						{
							get
							{
								return MitchellTownship.GetLicense();
							}
						}
						/// <summary>
						/// Traced: ("Alcona", MI) plus "Mitchell" and Township.
						/// </summary>
						public static LicenseInformation GetLicense()
						{
							CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Alcona.GetName(), UnitedStates.MI);
							// Township is a literal here, so it has to be kept equal to what
							// GetUnitType returns.
							LicenseInformation result = new LicenseInformation(countyLicenseInformation, MitchellTownship.GetName(), UnitType.Township);
							return result;
						}
						public override string Name
						{
							get
							{
								return MitchellTownship.GetName();
							}
						}
						/// <summary>
						/// Forwards to the static GetUnitType, so instance and static callers get
						/// the same type.
						/// </summary>
						public override UnitType UnitType
						{
							get
							{
								return MitchellTownship.GetUnitType();
							}
						}
						/// <summary>
						/// Returns the bare name, which both Name and the license use as the unit
						/// name.
						/// </summary>
						public static string GetName()
						{
							return "Mitchell";
						}
					}
				}
			}
		}
	}
}
