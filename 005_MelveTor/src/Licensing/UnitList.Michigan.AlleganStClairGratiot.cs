/*
 * Describes the Michigan counties Allegan and Gratiot, plus two St Clair townships, as a catalog
 * of units that can be licensed. Each county class gives its name and a county-level
 * LicenseInformation. On every read of UnitList it also builds a new list of new unit instances
 * from its nested Units class. Each unit class answers Name, UnitType and License by forwarding to
 * its own static GetName, GetUnitType and GetLicense, so the same values are reachable with or
 * without an instance. A unit's license pairs a CountyLicenseInformation, made from the parent
 * county's static GetName and UnitedStates.MI, with the unit's own name and type. Nothing is
 * cached, and several names repeat across units of different type, so only name and type together
 * tell those units apart.
 */
using System.Runtime.Serialization.Json;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data.Sql;
using Renci.SshNet.Common;
using Renci.SshNet;
using Microsoft.SqlServer.Types;
using System.Management;
using Microsoft.SqlServer.Management.Smo;
using ICSharpCode.SharpZipLib.Zip;
	

namespace MelveTor.Licensing
{
	public partial class UnitList
	{
		public partial class Michigan : StateObject
		{
			/// <summary>
			/// Allegan county. License, Name and UnitList override CountyObject members and forward
			/// to statics, so a caller holding only a CountyObject reference still gets these
			/// values. The static GetName here also supplies the county part of every nested unit's
			/// license.
			/// </summary>
			public class Allegan : CountyObject
			{
				/// <summary>
				/// Builds a new LicenseInformation on every read, so two reads never return the
				/// same object and a reference comparison between them will not match.
				/// </summary>
				public override LicenseInformation License { get { return GetLicense(); } }
				/// <summary>
				/// The new modifier hides the inherited static of the same name. A call made
				/// through the base type's static reaches the base member, and only the License
				/// override routes to this one. The county name is passed twice: once inside
				/// CountyLicenseInformation with the state, and once as the unit name paired with
				/// UnitType.County.
				/// </summary>
				public static new LicenseInformation GetLicense() {
					CountyLicenseInformation CLI = new CountyLicenseInformation(GetName(), UnitedStates.MI);
					// Traced for this county: CountyLicenseInformation("Allegan", MI) with unit
					// name "Allegan" and UnitType.County.
					LicenseInformation LI = new LicenseInformation(CLI, GetName(), UnitType.County);
					return LI;
				}
				public override string Name { get { return GetName(); } }
				/// <summary>
				/// The county part of all nineteen Allegan unit licenses below comes from this
				/// string, because each of them calls Allegan.GetName().
				/// </summary>
				public static new string GetName(){ return "Allegan"; }
				/// <summary>
				/// Each read allocates a new list and new unit instances. A caller may add or
				/// remove items without affecting later reads, and instances from two reads are
				/// never the same objects.
				/// </summary>
				public override List<UnitObject> UnitList 
				{
					get {
						List<UnitObject> list = new List<UnitObject>();
						// Callers see entries in this order: six cities, then thirteen townships.
						// Otsego, Saugatuck and Wayland each appear once as a city and once as a
						// township, so Name alone does not identify an entry and UnitType has to
						// separate them.
						list.AddRange(new UnitObject[] {
							new Allegan.Units.AlleganCity(),
							new Allegan.Units.OtsegoCity(),
							new Allegan.Units.PlainwellCity(),
							new Allegan.Units.SaugatuckCity(),
							new Allegan.Units.DouglasCity(),
							new Allegan.Units.WaylandCity(),
							new Allegan.Units.DorrTownship(),
							new Allegan.Units.GunPlainTownship(),
							new Allegan.Units.HeathTownship(),
							new Allegan.Units.LaketownTownship(),
							new Allegan.Units.LeightonTownship(),
							new Allegan.Units.ManliusTownship(),
							new Allegan.Units.MartinTownship(),
							new Allegan.Units.MontereyTownship(),
							new Allegan.Units.OtsegoTownship(),
							new Allegan.Units.OveriselTownship(),
							new Allegan.Units.SaugatuckTownship(),
							new Allegan.Units.WaylandTownship(),
							new Allegan.Units.WayllandTownship(),

						});
						return list;
					}
				}
				/// <summary>
				/// Holds one class per Allegan unit. Each class describes itself entirely through
				/// statics, so a license can be built without creating an instance.
				/// </summary>
				public static class Units {
					/// <summary>
					/// Shares the string "Allegan" with its county. Only UnitType.City, rather than
					/// UnitType.County, separates its license from the county's own license.
					/// </summary>
					public class AlleganCity : UnitObject
					{
						public override LicenseInformation License { get { return GetLicense(); } }
						public static new LicenseInformation GetLicense() {
							// The county part comes from Allegan.GetName() and not from this
							// class's own GetName, even though both return "Allegan" here.
							CountyLicenseInformation CL = new CountyLicenseInformation(Allegan.GetName(), UnitedStates.MI);
							// Traced: CountyLicenseInformation("Allegan", MI), name "Allegan",
							// type City.
							LicenseInformation LI = new LicenseInformation(CL, AlleganCity.GetName(), AlleganCity.GetUnitType());
							return LI;
						}
						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						public static string GetName() { return "Allegan"; }
						public static UnitType GetUnitType() { return UnitType.City; }
					}
					/// <summary>
					/// Uses the name "Otsego" with type City. OtsegoTownship below uses the same
					/// name with type Township, so the two licenses share county and name and
					/// differ only in type.
					/// </summary>
					public class OtsegoCity : UnitObject
					{
						public override LicenseInformation License { get { return GetLicense(); } }
						public static new LicenseInformation GetLicense() {
							// Each unit names its county through Allegan.GetName(), so every unit
							// under this county gets the same county part.
							CountyLicenseInformation CL = new CountyLicenseInformation(Allegan.GetName(), UnitedStates.MI);
							LicenseInformation LI = new LicenseInformation(CL, OtsegoCity.GetName(), OtsegoCity.GetUnitType());
							return LI;
						}
						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						public static string GetName() { return "Otsego"; }
						public static UnitType GetUnitType() { return UnitType.City; }
					}
					/// <summary>
					/// An ordinary city entry with no name shared with any other unit of the
					/// county.
					/// </summary>
					public class PlainwellCity : UnitObject
					{
						public override LicenseInformation License { get { return GetLicense(); } }
						public static new LicenseInformation GetLicense() {
							CountyLicenseInformation CL = new CountyLicenseInformation(Allegan.GetName(), UnitedStates.MI);
							LicenseInformation LI = new LicenseInformation(CL, PlainwellCity.GetName(), PlainwellCity.GetUnitType());
							return LI;
						}
						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						public static string GetName() { return "Plainwell"; }
						public static UnitType GetUnitType() { return UnitType.City; }
					}
					/// <summary>
					/// Pairs with SaugatuckTownship: both return "Saugatuck", and only City versus
					/// Township tells their licenses apart.
					/// </summary>
					public class SaugatuckCity : UnitObject
					{
						public override LicenseInformation License { get { return GetLicense(); } }
						public static new LicenseInformation GetLicense() {
							CountyLicenseInformation CL = new CountyLicenseInformation(Allegan.GetName(), UnitedStates.MI);
							LicenseInformation LI = new LicenseInformation(CL, SaugatuckCity.GetName(), SaugatuckCity.GetUnitType());
							return LI;
						}
						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						public static string GetName() { return "Saugatuck"; }
						public static UnitType GetUnitType() { return UnitType.City; }
					}
					/// <summary>
					/// Another city entry. Its license is CountyLicenseInformation("Allegan", MI)
					/// with "Douglas" and type City.
					/// </summary>
					public class DouglasCity : UnitObject
					{
						public override LicenseInformation License { get { return GetLicense(); } }
						public static new LicenseInformation GetLicense() {
							CountyLicenseInformation CL = new CountyLicenseInformation(Allegan.GetName(), UnitedStates.MI);
							LicenseInformation LI = new LicenseInformation(CL, DouglasCity.GetName(), DouglasCity.GetUnitType());
							return LI;
						}
						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						public static string GetName() { return "Douglas"; }
						public static UnitType GetUnitType() { return UnitType.City; }
					}
					/// <summary>
					/// Shares "Wayland" with WaylandTownship. Its license differs from that
					/// township's only in carrying type City.
					/// </summary>
					public class WaylandCity : UnitObject
					{
						public override LicenseInformation License { get { return GetLicense(); } }
						public static new LicenseInformation GetLicense() {
							CountyLicenseInformation CL = new CountyLicenseInformation(Allegan.GetName(), UnitedStates.MI);
							LicenseInformation LI = new LicenseInformation(CL, WaylandCity.GetName(), WaylandCity.GetUnitType());
							return LI;
						}
						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						public static string GetName() { return "Wayland"; }
						public static UnitType GetUnitType() { return UnitType.City; }
					}
					/// <summary>
					/// The first township entry. It keeps the same contract as the cities, but
					/// GetUnitType returns Township.
					/// </summary>
					public class DorrTownship : UnitObject
					{
						public override LicenseInformation License { get { return GetLicense(); } }
						public static new LicenseInformation GetLicense() {
							CountyLicenseInformation CL = new CountyLicenseInformation(Allegan.GetName(), UnitedStates.MI);
							LicenseInformation LI = new LicenseInformation(CL, DorrTownship.GetName(), DorrTownship.GetUnitType());
							return LI;
						}
						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						public static string GetName(){ return "Dorr"; }
						public static UnitType GetUnitType(){ return UnitType.Township; }
					}
					/// <summary>
					/// The returned name "Gun Plain" contains a space that the class name lacks, so
					/// any code that matches on Name must use the spaced form.
					/// </summary>
					public class GunPlainTownship : UnitObject
					{
						public override LicenseInformation License { get { return GetLicense(); } }
						public static new LicenseInformation GetLicense() {
							CountyLicenseInformation CL = new CountyLicenseInformation(Allegan.GetName(), UnitedStates.MI);
							LicenseInformation LI = new LicenseInformation(CL, GunPlainTownship.GetName(), GunPlainTownship.GetUnitType());
							return LI;
						}
						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						/// <summary>
						/// This string, not the class name, is what LicenseInformation receives as
						/// the unit name.
						/// </summary>
						public static string GetName() { return "Gun Plain"; }
						public static UnitType GetUnitType() { return UnitType.Township; }
					}
					/// <summary>
					/// A township whose name is not shared with any other unit of the county.
					/// </summary>
					public class HeathTownship : UnitObject
					{
						public override LicenseInformation License { get { return GetLicense(); } }
						public static new LicenseInformation GetLicense() {
							CountyLicenseInformation CL = new CountyLicenseInformation(Allegan.GetName(), UnitedStates.MI);
							LicenseInformation LI = new LicenseInformation(CL, HeathTownship.GetName(), HeathTownship.GetUnitType());
							return LI;
						}
						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						public static string GetName() { return "Heath"; }
						public static UnitType GetUnitType() { return UnitType.Township; }
					}
					/// <summary>
					/// Township entry whose license is CountyLicenseInformation("Allegan", MI) with
					/// "Laketown" and type Township.
					/// </summary>
					public class LaketownTownship : UnitObject
					{
						public override LicenseInformation License { get { return GetLicense(); } }
						public static new LicenseInformation GetLicense() {
							CountyLicenseInformation CL = new CountyLicenseInformation(Allegan.GetName(), UnitedStates.MI);
							LicenseInformation LI = new LicenseInformation(CL, LaketownTownship.GetName(), LaketownTownship.GetUnitType());
							return LI;
						}
						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						public static string GetName() { return "Laketown"; }
						public static UnitType GetUnitType() { return UnitType.Township; }
					}
					/// <summary>
					/// Township entry built the same way; only GetName's string differs from its
					/// neighbours.
					/// </summary>
					public class LeightonTownship : UnitObject
					{
						public override LicenseInformation License { get { return GetLicense(); } }
						public static new LicenseInformation GetLicense() {
							CountyLicenseInformation CL = new CountyLicenseInformation(Allegan.GetName(), UnitedStates.MI);
							LicenseInformation LI = new LicenseInformation(CL, LeightonTownship.GetName(), LeightonTownship.GetUnitType());
							return LI;
						}
						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						public static string GetName() { return "Leighton"; }
						public static UnitType GetUnitType() { return UnitType.Township; }
					}
					/// <summary>
					/// Township entry; same pattern, with the name "Manlius".
					/// </summary>
					public class ManliusTownship : UnitObject
					{
						public override LicenseInformation License { get { return GetLicense(); } }
						public static new LicenseInformation GetLicense() {
							CountyLicenseInformation CL = new CountyLicenseInformation(Allegan.GetName(), UnitedStates.MI);
							LicenseInformation LI = new LicenseInformation(CL, ManliusTownship.GetName(), ManliusTownship.GetUnitType());
							return LI;
						}
						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						public static string GetName() { return "Manlius"; }
						public static UnitType GetUnitType() { return UnitType.Township; }
					}
					/// <summary>
					/// Township entry; same pattern, with the name "Martin".
					/// </summary>
					public class MartinTownship : UnitObject
					{
						public override LicenseInformation License { get { return GetLicense(); } }
						public static new LicenseInformation GetLicense() {
							CountyLicenseInformation CL = new CountyLicenseInformation(Allegan.GetName(), UnitedStates.MI);
							LicenseInformation LI = new LicenseInformation(CL, MartinTownship.GetName(), MartinTownship.GetUnitType());
							return LI;
						}
						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						public static string GetName() { return "Martin"; }
						public static UnitType GetUnitType() { return UnitType.Township; }
					}
					/// <summary>
					/// Township entry; same pattern, with the name "Monterey".
					/// </summary>
					public class MontereyTownship : UnitObject
					{
						public override LicenseInformation License { get { return GetLicense(); } }
						public static new LicenseInformation GetLicense() {
							CountyLicenseInformation CL = new CountyLicenseInformation(Allegan.GetName(), UnitedStates.MI);
							LicenseInformation LI = new LicenseInformation(CL, MontereyTownship.GetName(), MontereyTownship.GetUnitType());
							return LI;
						}
						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						public static string GetName() { return "Monterey"; }
						public static UnitType GetUnitType() { return UnitType.Township; }
					}
					/// <summary>
					/// Its name "Otsego" matches OtsegoCity's. Only the Township type makes this
					/// license distinct.
					/// </summary>
					public class OtsegoTownship : UnitObject
					{
						public override LicenseInformation License { get { return GetLicense(); } }
						public static new LicenseInformation GetLicense() {
							CountyLicenseInformation CL = new CountyLicenseInformation(Allegan.GetName(), UnitedStates.MI);
							LicenseInformation LI = new LicenseInformation(CL, OtsegoTownship.GetName(), OtsegoTownship.GetUnitType());
							return LI;
						}
						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						public static string GetName() { return "Otsego"; }
						public static UnitType GetUnitType() { return UnitType.Township; }
					}
					/// <summary>
					/// Township entry with the name "Overisel", which no other unit here uses.
					/// </summary>
					public class OveriselTownship : UnitObject
					{
						public override LicenseInformation License { get { return GetLicense(); } }
						public static new LicenseInformation GetLicense() {
							CountyLicenseInformation CL = new CountyLicenseInformation(Allegan.GetName(), UnitedStates.MI);
							LicenseInformation LI = new LicenseInformation(CL, OveriselTownship.GetName(), OveriselTownship.GetUnitType());
							return LI;
						}
						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						public static string GetName() { return "Overisel"; }
						public static UnitType GetUnitType() { return UnitType.Township; }
					}
					/// <summary>
					/// The Township counterpart of SaugatuckCity. Name and county are the same, and
					/// the type differs.
					/// </summary>
					public class SaugatuckTownship : UnitObject
					{
						public override LicenseInformation License { get { return GetLicense(); } }
						public static new LicenseInformation GetLicense() {
							CountyLicenseInformation CL = new CountyLicenseInformation(Allegan.GetName(), UnitedStates.MI);
							LicenseInformation LI = new LicenseInformation(CL, SaugatuckTownship.GetName(), SaugatuckTownship.GetUnitType());
							return LI;
						}
						public override string Name {get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						public static string GetName() { return "Saugatuck"; }
						public static UnitType GetUnitType() { return UnitType.Township; }
					}
					/// <summary>
					/// The Township counterpart of WaylandCity. Name and county are the same, and
					/// the type differs.
					/// </summary>
					public class WaylandTownship : UnitObject
					{
						public override LicenseInformation License { get { return GetLicense(); } }
						public static new LicenseInformation GetLicense() {
							CountyLicenseInformation CL = new CountyLicenseInformation(Allegan.GetName(), UnitedStates.MI);
							LicenseInformation LI = new LicenseInformation(CL, WaylandTownship.GetName(), WaylandTownship.GetUnitType());
							return LI;
						}
						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						public static string GetName() { return "Wayland"; }
						public static UnitType GetUnitType() { return UnitType.Township; }
					}
					/// <summary>
					/// Its name "Waylland" differs from the "Wayland" of WaylandCity and
					/// WaylandTownship, so any lookup by name treats it as a separate unit.
					/// </summary>
					public class WayllandTownship : UnitObject
					{
						public override LicenseInformation License { get { return GetLicense(); } }
						public static new LicenseInformation GetLicense() {
							CountyLicenseInformation CL = new CountyLicenseInformation(Allegan.GetName(), UnitedStates.MI);
							LicenseInformation LI = new LicenseInformation(CL, WayllandTownship.GetName(), WayllandTownship.GetUnitType());
							return LI;
						}
						public override string Name {  get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						/// <summary>
						/// This exact string is what goes into the license, so a comparison against
						/// "Wayland" will not match it.
						/// </summary>
						public static string GetName() { return "Waylland"; }
						public static UnitType GetUnitType() { return UnitType.Township; }
					}
			 	}
			}
			public partial class StClair : CountyObject
			{
				public static partial class Units {
					/// <summary>
					/// A St Clair unit. The county part of its license comes from StClair.GetName()
					/// on the enclosing partial class, and the unit's own name is "St Clair",
					/// without a period.
					/// </summary>
					public class StClairTownship : UnitObject
					{

						public override LicenseInformation License { get { return GetLicense(); } }
						public static new LicenseInformation GetLicense() {
							// Uses the enclosing county's static, so the county string stays the
							// same as whatever StClair.GetName() returns to the county itself.
							CountyLicenseInformation CL = new CountyLicenseInformation(StClair.GetName(), UnitedStates.MI);
							LicenseInformation LI = new LicenseInformation(CL, StClairTownship.GetName(), StClairTownship.GetUnitType());
							return LI;
						}

						public override string Name {get { return GetName(); } }
						public override UnitType UnitType {get { return GetUnitType(); } }

						/// <summary>
						/// Uses a space and no period. Code that compares names must use exactly
						/// this form.
						/// </summary>
						public static string GetName(){ return "St Clair"; }
						public static UnitType GetUnitType(){ return UnitType.Township; }
					}
					/// <summary>
					/// The second St Clair unit. Its license pairs the county part from
					/// StClair.GetName() with "Wales" and type Township.
					/// </summary>
					public class WalesTownship : UnitObject
					{

						public override LicenseInformation License { get { return GetLicense(); } }
						public static new LicenseInformation GetLicense() {
							CountyLicenseInformation CL = new CountyLicenseInformation(StClair.GetName(), UnitedStates.MI);
							LicenseInformation LI = new LicenseInformation(CL, WalesTownship.GetName(), WalesTownship.GetUnitType());
							return LI;
						}

						public override string Name {get { return GetName(); } }
						public override UnitType UnitType {get { return GetUnitType(); } }

						public static string GetName(){ return "Wales"; }
						public static UnitType GetUnitType(){ return UnitType.Township; }
					}
				}
			}
			public partial class Gratiot : CountyObject
			{
				/// <summary>
				/// Gratiot county follows the same pattern as Allegan: the overrides forward to
				/// statics, and the statics build new objects on each call.
				/// </summary>
				public override LicenseInformation License { get { return GetLicense(); } }
				public static new LicenseInformation GetLicense() {
					CountyLicenseInformation CLI = new CountyLicenseInformation(GetName(), UnitedStates.MI);
					// Traced: CountyLicenseInformation("Gratiot", MI) with unit name "Gratiot" and
					// UnitType.County.
					LicenseInformation LI = new LicenseInformation(CLI, GetName(), UnitType.County);
					return LI;
				}
				public override string Name { get { return GetName(); } }
				/// <summary>
				/// Every Gratiot unit below takes its county part from this string through
				/// Gratiot.GetName().
				/// </summary>
				public static new string GetName(){ return "Gratiot"; }
				public override List<UnitObject> UnitList 
				{
					get {
						// As with Allegan, each read makes a new list and new instances, so
						// changes a caller makes to the list do not persist.
						List<UnitObject> list = new List<UnitObject>();
						// Callers see three cities, then ten townships, then two villages, fifteen
						// entries in all.
						list.AddRange(new UnitObject[] {
							new Gratiot.Units.AlmaCity(),
							new Gratiot.Units.IthacaCity(),
							new Gratiot.Units.StLouisCity(),
							new Gratiot.Units.ArcadaTownship(),
							new Gratiot.Units.BethanyTownship(),
							new Gratiot.Units.ElbaTownship(),
							new Gratiot.Units.EmersonTownship(),
							new Gratiot.Units.FultonTownship(),
							new Gratiot.Units.HamiltonTownship(),
							new Gratiot.Units.NewarkTownship(),
							new Gratiot.Units.NorthStarTownship(),
							new Gratiot.Units.PineRiverTownship(),
							new Gratiot.Units.WheelerTownship(),
							new Gratiot.Units.AshleyVillage(),
							new Gratiot.Units.BreckenridgeVillage(),
						});
						return list;
					}
				}
				public static partial class Units {
					/// <summary>
					/// A Gratiot city. Its license is CountyLicenseInformation("Gratiot", MI) with
					/// "Alma" and type City.
					/// </summary>
					public class AlmaCity : UnitObject
					{
						public override LicenseInformation License { get { return GetLicense(); } }
						public static new LicenseInformation GetLicense() {
							// The county part comes from Gratiot.GetName(), which ties every
							// Gratiot unit to the same county string.
							CountyLicenseInformation CL = new CountyLicenseInformation(Gratiot.GetName(), UnitedStates.MI);
							LicenseInformation LI = new LicenseInformation(CL, AlmaCity.GetName(), AlmaCity.GetUnitType());
							return LI;
						}
						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						public static string GetName() { return "Alma"; }
						public static UnitType GetUnitType() { return UnitType.City; }
					}
					/// <summary>
					/// City entry with the name "Ithaca", which no other unit here uses.
					/// </summary>
					public class IthacaCity : UnitObject
					{
						public override LicenseInformation License { get { return GetLicense(); } }
						public static new LicenseInformation GetLicense() {
							CountyLicenseInformation CL = new CountyLicenseInformation(Gratiot.GetName(), UnitedStates.MI);
							LicenseInformation LI = new LicenseInformation(CL, IthacaCity.GetName(), IthacaCity.GetUnitType());
							return LI;
						}
						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						public static string GetName() { return "Ithaca"; }
						public static UnitType GetUnitType() { return UnitType.City; }
					}
					/// <summary>
					/// The name "St Louis" has a space and no period, unlike the class name.
					/// Matching must use this exact form.
					/// </summary>
					public class StLouisCity : UnitObject
					{
						public override LicenseInformation License { get { return GetLicense(); } }
						public static new LicenseInformation GetLicense() {
							CountyLicenseInformation CL = new CountyLicenseInformation(Gratiot.GetName(), UnitedStates.MI);
							LicenseInformation LI = new LicenseInformation(CL, StLouisCity.GetName(), StLouisCity.GetUnitType());
							return LI;
						}
						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						public static string GetName() { return "St Louis"; }
						public static UnitType GetUnitType() { return UnitType.City; }
					}
		
					/// <summary>
					/// The first Gratiot township. From here on GetUnitType returns Township.
					/// </summary>
					public class ArcadaTownship : UnitObject
					{
						public override LicenseInformation License { get { return GetLicense(); } }
						public static new LicenseInformation GetLicense() {
							CountyLicenseInformation CL = new CountyLicenseInformation(Gratiot.GetName(), UnitedStates.MI);
							LicenseInformation LI = new LicenseInformation(CL, ArcadaTownship.GetName(), ArcadaTownship.GetUnitType());
							return LI;
						}
						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						public static string GetName() { return "Arcada"; }
						public static UnitType GetUnitType() { return UnitType.Township; }
					}
					/// <summary>
					/// Township entry; same pattern, with the name "Bethany".
					/// </summary>
					public class BethanyTownship : UnitObject
					{
						public override LicenseInformation License { get { return GetLicense(); } }
						public static new LicenseInformation GetLicense() {
							CountyLicenseInformation CL = new CountyLicenseInformation(Gratiot.GetName(), UnitedStates.MI);
							LicenseInformation LI = new LicenseInformation(CL, BethanyTownship.GetName(), BethanyTownship.GetUnitType());
							return LI;
						}
						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						public static string GetName() { return "Bethany"; }
						public static UnitType GetUnitType() { return UnitType.Township; }
					}
					/// <summary>
					/// Township entry; same pattern, with the name "Elba".
					/// </summary>
					public class ElbaTownship : UnitObject
					{
						public override LicenseInformation License { get { return GetLicense(); } }
						public static new LicenseInformation GetLicense() {
							CountyLicenseInformation CL = new CountyLicenseInformation(Gratiot.GetName(), UnitedStates.MI);
							LicenseInformation LI = new LicenseInformation(CL, ElbaTownship.GetName(), ElbaTownship.GetUnitType());
							return LI;
						}
						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						public static string GetName() { return "Elba"; }
						public static UnitType GetUnitType() { return UnitType.Township; }
					}
					/// <summary>
					/// Township entry; same pattern, with the name "Emerson".
					/// </summary>
					public class EmersonTownship : UnitObject
					{
						public override LicenseInformation License { get { return GetLicense(); } }
						public static new LicenseInformation GetLicense() {
							CountyLicenseInformation CL = new CountyLicenseInformation(Gratiot.GetName(), UnitedStates.MI);
							LicenseInformation LI = new LicenseInformation(CL, EmersonTownship.GetName(), EmersonTownship.GetUnitType());
							return LI;
						}
						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						public static string GetName() { return "Emerson"; }
						public static UnitType GetUnitType() { return UnitType.Township; }
					}
					/// <summary>
					/// Township entry; same pattern, with the name "Fulton".
					/// </summary>
					public class FultonTownship : UnitObject
					{
						public override LicenseInformation License { get { return GetLicense(); } }
						public static new LicenseInformation GetLicense() {
							CountyLicenseInformation CL = new CountyLicenseInformation(Gratiot.GetName(), UnitedStates.MI);
							LicenseInformation LI = new LicenseInformation(CL, FultonTownship.GetName(), FultonTownship.GetUnitType());
							return LI;
						}
						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						public static string GetName() { return "Fulton"; }
						public static UnitType GetUnitType() { return UnitType.Township; }
					}
					/// <summary>
					/// Township entry; same pattern, with the name "Hamilton".
					/// </summary>
					public class HamiltonTownship : UnitObject
					{
						public override LicenseInformation License { get { return GetLicense(); } }
						public static new LicenseInformation GetLicense() {
							CountyLicenseInformation CL = new CountyLicenseInformation(Gratiot.GetName(), UnitedStates.MI);
							LicenseInformation LI = new LicenseInformation(CL, HamiltonTownship.GetName(), HamiltonTownship.GetUnitType());
							return LI;
						}
						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						public static string GetName() { return "Hamilton"; }
						public static UnitType GetUnitType() { return UnitType.Township; }
					}
					/// <summary>
					/// Township entry; same pattern, with the name "Newark".
					/// </summary>
					public class NewarkTownship : UnitObject
					{
						public override LicenseInformation License { get { return GetLicense(); } }
						public static new LicenseInformation GetLicense() {
							CountyLicenseInformation CL = new CountyLicenseInformation(Gratiot.GetName(), UnitedStates.MI);
							LicenseInformation LI = new LicenseInformation(CL, NewarkTownship.GetName(), NewarkTownship.GetUnitType());
							return LI;
						}
						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						public static string GetName() { return "Newark"; }
						public static UnitType GetUnitType() { return UnitType.Township; }
					}
					/// <summary>
					/// The returned name "North Star" contains a space that the class name lacks.
					/// </summary>
					public class NorthStarTownship : UnitObject
					{
						public override LicenseInformation License { get { return GetLicense(); } }
						public static new LicenseInformation GetLicense() {
							CountyLicenseInformation CL = new CountyLicenseInformation(Gratiot.GetName(), UnitedStates.MI);
							LicenseInformation LI = new LicenseInformation(CL, NorthStarTownship.GetName(), NorthStarTownship.GetUnitType());
							return LI;
						}
						public override string Name { get { return GetName(); } }
						public override UnitType UnitType { get { return GetUnitType(); } }
						public static string GetName() { return "North Star"; }
						public static UnitType GetUnitType() { return UnitType.Township; }
					}
					public partial class PineRiverTownship : UnitObject
					{
						/// <summary>
						/// This class is declared partial. Its license pairs the county part from
						/// Gratiot.GetName() and the name "Pine River" with whatever
						/// PineRiverTownship.GetUnitType() returns.
						/// </summary>
						public override LicenseInformation License { get { return GetLicense(); } }
						public static new LicenseInformation GetLicense() {
							CountyLicenseInformation CL = new CountyLicenseInformation(Gratiot.GetName(), UnitedStates.MI);
							LicenseInformation LI = new LicenseInformation(CL, PineRiverTownship.GetName(), PineRiverTownship.GetUnitType());
							return LI;
						}
						public override string Name { get { return GetName(); } }
						/// <summary>
						/// Routes to the static GetUnitType, so the instance and the license always
						/// report the same type.
						/// </summary>
						public override UnitType UnitType { get { return GetUnitType(); } }
						/// <summary>
						/// The spaced form "Pine River" is the value that callers see and compare
						/// against.
						/// </summary>
						public static string GetName() { return "Pine River"; }
					}
				}
			}
		}
	}
}
