/*
 * Builds a fixed catalogue of Michigan local units for licensing, with nested classes for Ionia
 * and Berrien counties and, under each county's Units class, one class per city, township or
 * village. Unit classes answer through static GetName and GetUnitType methods that return
 * constants, and through a static GetLicense that wraps the county's name and UnitedStates.MI in a
 * CountyLicenseInformation and pairs it with the unit's name and type in a new LicenseInformation.
 * Instance overrides of Name, UnitType and License on the UnitObject and CountyObject bases
 * forward to those static methods, so the same values come back whether a caller names the class
 * or holds a base-typed instance. Berrien's UnitList property turns its unit classes into a list
 * of instances for callers that walk a county's units.
 */
using System.Collections.Generic;

using System.Web;

using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;



namespace MelveTor {
    namespace Licensing {

        #region "US States List"
        public partial class UnitList {

            public partial class Michigan : StateObject {
				#region "County List"

				// County List
				public partial class Ionia : CountyObject  {

					#region "Unit List - " + Counties.Ionia

					public static partial class Units {


						// Class : NorthPlainsTownship
						public partial class NorthPlainsTownship : UnitObject  {

							// Method : GetLicense
							public static LicenseInformation GetLicense () {
								// The county half of the license is built from Ionia's own GetName
								// rather than a literal, so every Ionia unit below picks up the
								// same county text from one place; the state is fixed to
								// UnitedStates.MI.
								CountyLicenseInformation c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ionia.GetName(), UnitedStates.MI );
								// The type is passed as the literal UnitType.Township, not through
								// GetUnitType(), so the two must be kept in step by hand: editing
								// only GetUnitType would leave the license carrying the old type.
								// Traced: county from Ionia.GetName(), unit name "North Plains",
								// type Township.
								LicenseInformation l = new LicenseInformation( c, NorthPlainsTownship.GetName() , UnitType.Township );
								// Each call builds and returns a separate LicenseInformation;
								// nothing is cached, so whether two results compare equal rests on
								// LicenseInformation's own equality, not on shared identity.
								return l;
							}


							/// <summary>
							/// Name is the instance route to the static GetName, so code holding
							/// only a UnitObject reference gets the same text as code that names
							/// this class directly.
							/// </summary>
							public override string Name {
								get {
									// Forwarding instead of copying the literal means the name
									// string exists in one spot per class; change GetName and both
									// routes follow.
									return GetName();
								}
							}

							/// <summary>
							/// UnitType forwards to the static GetUnitType, which lets a list typed
							/// as UnitObject be sorted or filtered by township, village or city
							/// without knowing the concrete classes.
							/// </summary>
							public override UnitType UnitType {
								get {
									return GetUnitType() ;
								}
							}

							// Method : GetName
							public static string GetName () {
								// The name is the bare place name without the word Township; the
								// kind is held apart in GetUnitType, so "North Plains" and
								// Township together make up the unit's identity.
								return "North Plains" ;
							}

							// Method : GetUnitType
							public static UnitType GetUnitType () {
								// This value should match the literal passed in GetLicense above,
								// since License and UnitType are read from different sources.
								return UnitType.Township ;
							}
						}


						// Class : OdessaTownship
						public class OdessaTownship : UnitObject  {
							/// <summary>
							/// License goes through the same static GetLicense, so the instance
							/// property and the static method cannot return different contents for
							/// this class.
							/// </summary>
							public override LicenseInformation License {
								get {
									return GetLicense();
								}
							}

							// Method : GetLicense
							public static LicenseInformation GetLicense () {
								// Same county source as the other Ionia units: Ionia's GetName
								// plus UnitedStates.MI, rebuilt on each call.
								CountyLicenseInformation c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ionia.GetName(), UnitedStates.MI );
								// Traced result: county from Ionia, name "Odessa", type Township;
								// the literal type here and GetUnitType must agree.
								LicenseInformation l = new LicenseInformation( c, OdessaTownship.GetName() , UnitType.Township );
								return l;
							}


							public override string Name {
								get {
									return GetName();
								}
							}

							public override UnitType UnitType {
								get {
									return GetUnitType() ;
								}
							}

							// Method : GetName
							public static string GetName () {
								// "Odessa" is a separate string from the village "Lake Odessa" in
								// the same county, so an exact match tells them apart while a
								// substring search for "Odessa" would return both.
								return "Odessa" ;
							}

							// Method : GetUnitType
							public static UnitType GetUnitType () {
								// Township here and in GetLicense keep this unit distinct from the
								// village of a similar name.
								return UnitType.Township ;
							}
						}


						// Class : OrangeTownship
						public class OrangeTownship : UnitObject  {
							/// <summary>
							/// Delegates to the static GetLicense, so each read of License creates
							/// a fresh object.
							/// </summary>
							public override LicenseInformation License {
								get {
									return GetLicense();
								}
							}

							// Method : GetLicense
							public static LicenseInformation GetLicense () {
								// County text comes from Ionia.GetName(), not from the Ionia
								// units' own names, keeping every unit under one county label.
								CountyLicenseInformation c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ionia.GetName(), UnitedStates.MI );
								// Traced result: county from Ionia, name "Orange", type Township.
								LicenseInformation l = new LicenseInformation( c, OrangeTownship.GetName() , UnitType.Township );
								return l;
							}


							public override string Name {
								get {
									return GetName();
								}
							}

							public override UnitType UnitType {
								get {
									return GetUnitType() ;
								}
							}

							// Method : GetName
							public static string GetName () {
								// Plain place name; the Township kind is carried only by
								// GetUnitType and the literal in GetLicense.
								return "Orange" ;
							}

							// Method : GetUnitType
							public static UnitType GetUnitType () {
								return UnitType.Township ;
							}
						}


						// Class : OrleansTownship
						public class OrleansTownship : UnitObject  {
							/// <summary>
							/// Instance route to the static GetLicense; nothing is stored on the
							/// object.
							/// </summary>
							public override LicenseInformation License {
								get {
									return GetLicense();
								}
							}

							// Method : GetLicense
							public static LicenseInformation GetLicense () {
								CountyLicenseInformation c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ionia.GetName(), UnitedStates.MI );
								// Traced result: county from Ionia, name "Orleans", type Township,
								// with the type written as a literal instead of read from
								// GetUnitType.
								LicenseInformation l = new LicenseInformation( c, OrleansTownship.GetName() , UnitType.Township );
								return l;
							}


							public override string Name {
								get {
									return GetName();
								}
							}

							public override UnitType UnitType {
								get {
									return GetUnitType() ;
								}
							}

							// Method : GetName
							public static string GetName () {
								// Returned unchanged by the Name property as well, so both routes
								// give "Orleans".
								return "Orleans" ;
							}

							// Method : GetUnitType
							public static UnitType GetUnitType () {
								return UnitType.Township ;
							}
						}


						// Class : OtiscoTownship
						public class OtiscoTownship : UnitObject  {
							/// <summary>
							/// Forwards to GetLicense so a UnitObject reference yields the same
							/// license as a direct static call.
							/// </summary>
							public override LicenseInformation License {
								get {
									return GetLicense();
								}
							}

							// Method : GetLicense
							public static LicenseInformation GetLicense () {
								CountyLicenseInformation c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ionia.GetName(), UnitedStates.MI );
								// Traced result: county from Ionia, name "Otisco", type Township.
								LicenseInformation l = new LicenseInformation( c, OtiscoTownship.GetName() , UnitType.Township );
								return l;
							}


							public override string Name {
								get {
									return GetName();
								}
							}

							public override UnitType UnitType {
								get {
									return GetUnitType() ;
								}
							}

							// Method : GetName
							public static string GetName () {
								// The name has no suffix; callers that want "Otisco Township" must
								// combine it with the unit type themselves.
								return "Otisco" ;
							}

							// Method : GetUnitType
							public static UnitType GetUnitType () {
								return UnitType.Township ;
							}
						}


						// Class : PortlandTownship
						public class PortlandTownship : UnitObject  {
							/// <summary>
							/// License delegates to the static builder, so the object carries no
							/// license state of its own.
							/// </summary>
							public override LicenseInformation License {
								get {
									return GetLicense();
								}
							}

							// Method : GetLicense
							public static LicenseInformation GetLicense () {
								CountyLicenseInformation c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ionia.GetName(), UnitedStates.MI );
								// Traced result: county from Ionia, name "Portland", type
								// Township.
								LicenseInformation l = new LicenseInformation( c, PortlandTownship.GetName() , UnitType.Township );
								return l;
							}


							public override string Name {
								get {
									return GetName();
								}
							}

							public override UnitType UnitType {
								get {
									return GetUnitType() ;
								}
							}

							// Method : GetName
							public static string GetName () {
								// Only the county in the license separates this "Portland" from a
								// unit of the same name in another county, so comparisons on name
								// alone are not enough across counties.
								return "Portland" ;
							}

							// Method : GetUnitType
							public static UnitType GetUnitType () {
								return UnitType.Township ;
							}
						}


						// Class : RonaldTownship
						public class RonaldTownship : UnitObject  {
							/// <summary>
							/// Same forwarding pattern: the property computes its value on each
							/// read.
							/// </summary>
							public override LicenseInformation License {
								get {
									return GetLicense();
								}
							}

							// Method : GetLicense
							public static LicenseInformation GetLicense () {
								CountyLicenseInformation c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ionia.GetName(), UnitedStates.MI );
								// Traced result: county from Ionia, name "Ronald", type Township.
								LicenseInformation l = new LicenseInformation( c, RonaldTownship.GetName() , UnitType.Township );
								return l;
							}


							public override string Name {
								get {
									return GetName();
								}
							}

							public override UnitType UnitType {
								get {
									return GetUnitType() ;
								}
							}

							// Method : GetName
							public static string GetName () {
								// Fixed string returned on every call; both Name and GetLicense
								// read it from here.
								return "Ronald" ;
							}

							// Method : GetUnitType
							public static UnitType GetUnitType () {
								return UnitType.Township ;
							}
						}


						// Class : SebewaTownship
						public class SebewaTownship : UnitObject  {
							/// <summary>
							/// Forwards to the static GetLicense so base-typed callers get the same
							/// license.
							/// </summary>
							public override LicenseInformation License {
								get {
									return GetLicense();
								}
							}

							// Method : GetLicense
							public static LicenseInformation GetLicense () {
								CountyLicenseInformation c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ionia.GetName(), UnitedStates.MI );
								// Traced result: county from Ionia, name "Sebewa", type Township.
								LicenseInformation l = new LicenseInformation( c, SebewaTownship.GetName() , UnitType.Township );
								return l;
							}


							public override string Name {
								get {
									return GetName();
								}
							}

							public override UnitType UnitType {
								get {
									return GetUnitType() ;
								}
							}

							// Method : GetName
							public static string GetName () {
								// The name text flows into the license through
								// SebewaTownship.GetName(), so editing it here changes both Name
								// and License.
								return "Sebewa" ;
							}

							// Method : GetUnitType
							public static UnitType GetUnitType () {
								return UnitType.Township ;
							}
						}


						// Class : ClarksvilleVillage
						public class ClarksvilleVillage : UnitObject  {
							/// <summary>
							/// Village units forward License the same way as the townships; only
							/// the type they pass differs.
							/// </summary>
							public override LicenseInformation License {
								get {
									return GetLicense();
								}
							}

							// Method : GetLicense
							public static LicenseInformation GetLicense () {
								CountyLicenseInformation c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ionia.GetName(), UnitedStates.MI );
								// Here the literal is UnitType.Village, so the result is county
								// from Ionia, name "Clarksville", type Village; copying a township
								// block without changing this literal would misclassify the
								// license.
								LicenseInformation l = new LicenseInformation( c, ClarksvilleVillage.GetName() , UnitType.Village );
								return l;
							}


							public override string Name {
								get {
									return GetName();
								}
							}

							public override UnitType UnitType {
								get {
									return GetUnitType() ;
								}
							}

							// Method : GetName
							public static string GetName () {
								// Bare place name; the Village kind comes from GetUnitType.
								return "Clarksville" ;
							}

							// Method : GetUnitType
							public static UnitType GetUnitType () {
								// Must stay in step with the Village literal used in GetLicense.
								return UnitType.Village ;
							}
						}


						// Class : HubbardstonVillage
						public class HubbardstonVillage : UnitObject  {
							/// <summary>
							/// Computed on each read by delegating to GetLicense.
							/// </summary>
							public override LicenseInformation License {
								get {
									return GetLicense();
								}
							}

							// Method : GetLicense
							public static LicenseInformation GetLicense () {
								CountyLicenseInformation c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ionia.GetName(), UnitedStates.MI );
								// Traced result: county from Ionia, name "Hubbardston", type
								// Village.
								LicenseInformation l = new LicenseInformation( c, HubbardstonVillage.GetName() , UnitType.Village );
								return l;
							}


							public override string Name {
								get {
									return GetName();
								}
							}

							public override UnitType UnitType {
								get {
									return GetUnitType() ;
								}
							}

							// Method : GetName
							public static string GetName () {
								// Returned as-is by both Name and the license builder.
								return "Hubbardston" ;
							}

							// Method : GetUnitType
							public static UnitType GetUnitType () {
								return UnitType.Village ;
							}
						}


						// Class : LakeOdessaVillage
						public class LakeOdessaVillage : UnitObject  {
							/// <summary>
							/// Forwarding keeps the instance and static license identical for this
							/// village.
							/// </summary>
							public override LicenseInformation License {
								get {
									return GetLicense();
								}
							}

							// Method : GetLicense
							public static LicenseInformation GetLicense () {
								CountyLicenseInformation c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ionia.GetName(), UnitedStates.MI );
								// Traced result: county from Ionia, name "Lake Odessa", type
								// Village, which differs from Odessa Township in both name and
								// type.
								LicenseInformation l = new LicenseInformation( c, LakeOdessaVillage.GetName() , UnitType.Village );
								return l;
							}


							public override string Name {
								get {
									return GetName();
								}
							}

							public override UnitType UnitType {
								get {
									return GetUnitType() ;
								}
							}

							// Method : GetName
							public static string GetName () {
								// Two words with a space; exact string comparison keeps it
								// distinct from "Odessa".
								return "Lake Odessa" ;
							}

							// Method : GetUnitType
							public static UnitType GetUnitType () {
								// Village, matching the literal in GetLicense above.
								return UnitType.Village ;
							}
						}


						// Class : LyonsVillage
						public class LyonsVillage : UnitObject  {
							/// <summary>
							/// Delegates to the static GetLicense; no caching.
							/// </summary>
							public override LicenseInformation License {
								get {
									return GetLicense();
								}
							}

							// Method : GetLicense
							public static LicenseInformation GetLicense () {
								CountyLicenseInformation c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ionia.GetName(), UnitedStates.MI );
								// Traced result: county from Ionia, name "Lyons", type Village.
								LicenseInformation l = new LicenseInformation( c, LyonsVillage.GetName() , UnitType.Village );
								return l;
							}


							public override string Name {
								get {
									return GetName();
								}
							}

							public override UnitType UnitType {
								get {
									return GetUnitType() ;
								}
							}

							// Method : GetName
							public static string GetName () {
								// Plain name without a type suffix.
								return "Lyons" ;
							}

							// Method : GetUnitType
							public static UnitType GetUnitType () {
								return UnitType.Village ;
							}
						}


						// Class : MuirVillage
						public class MuirVillage : UnitObject  {
							/// <summary>
							/// Same forwarding pattern as the other units.
							/// </summary>
							public override LicenseInformation License {
								get {
									return GetLicense();
								}
							}

							// Method : GetLicense
							public static LicenseInformation GetLicense () {
								CountyLicenseInformation c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ionia.GetName(), UnitedStates.MI );
								// Traced result: county from Ionia, name "Muir", type Village.
								LicenseInformation l = new LicenseInformation( c, MuirVillage.GetName() , UnitType.Village );
								return l;
							}


							public override string Name {
								get {
									return GetName();
								}
							}

							public override UnitType UnitType {
								get {
									return GetUnitType() ;
								}
							}

							// Method : GetName
							public static string GetName () {
								// Read by both Name and GetLicense, so this is the single place to
								// change it.
								return "Muir" ;
							}

							// Method : GetUnitType
							public static UnitType GetUnitType () {
								return UnitType.Village ;
							}
						}


						// Class : PewamoVillage
						public class PewamoVillage : UnitObject  {
							/// <summary>
							/// License is computed fresh through GetLicense on each read.
							/// </summary>
							public override LicenseInformation License {
								get {
									return GetLicense();
								}
							}

							// Method : GetLicense
							public static LicenseInformation GetLicense () {
								CountyLicenseInformation c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ionia.GetName(), UnitedStates.MI );
								// Traced result: county from Ionia, name "Pewamo", type Village.
								LicenseInformation l = new LicenseInformation( c, PewamoVillage.GetName() , UnitType.Village );
								return l;
							}


							public override string Name {
								get {
									return GetName();
								}
							}

							public override UnitType UnitType {
								get {
									return GetUnitType() ;
								}
							}

							// Method : GetName
							public static string GetName () {
								// Bare place name; the kind is carried separately.
								return "Pewamo" ;
							}

							// Method : GetUnitType
							public static UnitType GetUnitType () {
								return UnitType.Village ;
							}
						}


						// Class : SaranacVillage
						public class SaranacVillage : UnitObject  {
							/// <summary>
							/// Forwards to the static GetLicense like the other Ionia units.
							/// </summary>
							public override LicenseInformation License {
								get {
									return GetLicense();
								}
							}

							// Method : GetLicense
							public static LicenseInformation GetLicense () {
								CountyLicenseInformation c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ionia.GetName(), UnitedStates.MI );
								// Traced result: county from Ionia, name "Saranac", type Village.
								LicenseInformation l = new LicenseInformation( c, SaranacVillage.GetName() , UnitType.Village );
								return l;
							}


							public override string Name {
								get {
									return GetName();
								}
							}

							public override UnitType UnitType {
								get {
									return GetUnitType() ;
								}
							}

							// Method : GetName
							public static string GetName () {
								// Fixed name used by Name and by the license.
								return "Saranac" ;
							}

							// Method : GetUnitType
							public static UnitType GetUnitType () {
								// Village, in step with the literal in GetLicense.
								return UnitType.Village ;
							}
						}
					}

					#endregion
				}

						# endregion




				#region "County List"

				// County List
				public partial class Berrien : CountyObject  {
					/// <summary>
					/// The county object's own License forwards to the static GetLicense, so a
					/// county can be handled like a unit wherever a license is needed.
					/// </summary>
					public override LicenseInformation License {
						get {
							return GetLicense();
						}
					}

					// Method : GetLicense
					public static LicenseInformation GetLicense () {
						// The county name serves as both the county part of the license and, on
						// the next line, as the unit name, so the county licenses itself.
						CountyLicenseInformation c = new CountyLicenseInformation(Berrien.GetName(), UnitedStates.MI );
						// Traced result: county "Berrien", name "Berrien", type County. Berrien
						// Township below yields county "Berrien" and name "Berrien" too, so only
						// UnitType County versus Township tells the two licenses apart.
						LicenseInformation l = new LicenseInformation( c,Berrien.GetName() , UnitType.County );
						return l;
					}


					/// <summary>
					/// Name forwards to GetName, which the Berrien units also call for their county
					/// text, so all of them share this one string.
					/// </summary>
					public override string Name {
						get {
							return GetName();
						}
					}

					// Method : GetName
					public static string GetName () {
						// This string reaches every Berrien unit license through
						// Michigan.Berrien.GetName(), so changing it relabels all of them.
						return "Berrien" ;
					}

					#region "Unit List - " + Counties.Berrien
					// County : Berrien Units
					public override List<UnitObject> UnitList {
						// A new list is built on every read, so a caller may add or remove entries
						// without affecting later reads; the cost is that every access creates all
						// units again.
						get {
							List<UnitObject> units = new List<UnitObject>();
							// Adds 27 fresh unit instances in fixed order: five cities, then
							// eighteen townships, then four villages. Because the units are listed
							// by hand, a new unit class is not returned until it is added here,
							// and anything relying on list order sees this sequence.
							units.AddRange(new UnitObject[]{new Units.BentonHarborCity(), new Units.BridgmanCity(), new Units.ColomaCity(), new Units.StJosephCity(), new Units.WatervlietCity(), new Units.BainbridgeTownship(), new Units.BarodaTownship(), new Units.BentonCharterTownship(), new Units.BentonTownship(), new Units.BerrienTownship(), new Units.BertrandTownship(), new Units.BuchananTownship(), new Units.ChikamingTownship(), new Units.HagarTownship(), new Units.LakeTownship(), new Units.LincolnTownship(), new Units.NewBuffaloTownship(), new Units.OronokoTownship(), new Units.RoyaltonTownship(), new Units.SodusTownship(), new Units.StJosephTownship(), new Units.WatervlietTownship(), new Units.WeesawTownship(), new Units.BarodaVillage(), new Units.EauClaireVillage(), new Units.MichianaVillage(), new Units.ThreeOaksVillage()});
							// The caller receives its own List, not a shared one.
							return units;
						}
					}

					public static partial class Units {
						// Class : BentonHarborCity
						public class BentonHarborCity : UnitObject  {
							/// <summary>
							/// Berrien units forward License the same way as Ionia's; only the
							/// county source changes.
							/// </summary>
							public override LicenseInformation License {
								get {
									return GetLicense();
								}
							}

							// Method : GetLicense
							public static LicenseInformation GetLicense () {
								// County text comes from Michigan.Berrien.GetName(), which returns
								// "Berrien", with UnitedStates.MI as the state.
								CountyLicenseInformation c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Berrien.GetName(), UnitedStates.MI );
								// Traced result: county "Berrien", name "Benton Harbor", type
								// City.
								LicenseInformation l = new LicenseInformation( c, BentonHarborCity.GetName() , UnitType.City );
								return l;
							}


							public override string Name {
								get {
									return GetName();
								}
							}

							public override UnitType UnitType {
								get {
									return GetUnitType() ;
								}
							}

							// Method : GetName
							public static string GetName () {
								// Shares the word "Benton" with Benton Township and Benton Charter
								// Township, so only an exact match picks this unit out.
								return "Benton Harbor" ;
							}

							// Method : GetUnitType
							public static UnitType GetUnitType () {
								// City, matching the literal in GetLicense.
								return UnitType.City ;
							}
						}


						// Class : BridgmanCity
						public class BridgmanCity : UnitObject  {
							/// <summary>
							/// Computed on each read by delegating to GetLicense.
							/// </summary>
							public override LicenseInformation License {
								get {
									return GetLicense();
								}
							}

							// Method : GetLicense
							public static LicenseInformation GetLicense () {
								CountyLicenseInformation c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Berrien.GetName(), UnitedStates.MI );
								// Traced result: county "Berrien", name "Bridgman", type City.
								LicenseInformation l = new LicenseInformation( c, BridgmanCity.GetName() , UnitType.City );
								return l;
							}


							public override string Name {
								get {
									return GetName();
								}
							}

							public override UnitType UnitType {
								get {
									return GetUnitType() ;
								}
							}

							// Method : GetName
							public static string GetName () {
								// Bare place name; City comes from GetUnitType.
								return "Bridgman" ;
							}

							// Method : GetUnitType
							public static UnitType GetUnitType () {
								return UnitType.City ;
							}
						}


						// Class : ColomaCity
						public class ColomaCity : UnitObject  {
							/// <summary>
							/// Same forwarding pattern as the other units.
							/// </summary>
							public override LicenseInformation License {
								get {
									return GetLicense();
								}
							}

							// Method : GetLicense
							public static LicenseInformation GetLicense () {
								CountyLicenseInformation c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Berrien.GetName(), UnitedStates.MI );
								// Traced result: county "Berrien", name "Coloma", type City.
								LicenseInformation l = new LicenseInformation( c, ColomaCity.GetName() , UnitType.City );
								return l;
							}


							public override string Name {
								get {
									return GetName();
								}
							}

							public override UnitType UnitType {
								get {
									return GetUnitType() ;
								}
							}

							// Method : GetName
							public static string GetName () {
								// Read by both Name and the license builder.
								return "Coloma" ;
							}

							// Method : GetUnitType
							public static UnitType GetUnitType () {
								return UnitType.City ;
							}
						}


						// Class : StJosephCity
						public class StJosephCity : UnitObject  {
							/// <summary>
							/// License delegates to the static builder with no stored state.
							/// </summary>
							public override LicenseInformation License {
								get {
									return GetLicense();
								}
							}

							// Method : GetLicense
							public static LicenseInformation GetLicense () {
								CountyLicenseInformation c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Berrien.GetName(), UnitedStates.MI );
								// Traced result: county "Berrien", name "St Joseph", type City.
								LicenseInformation l = new LicenseInformation( c, StJosephCity.GetName() , UnitType.City );
								return l;
							}


							public override string Name {
								get {
									return GetName();
								}
							}

							public override UnitType UnitType {
								get {
									return GetUnitType() ;
								}
							}

							// Method : GetName
							public static string GetName () {
								// Written as "St Joseph" without a period, so an exact lookup
								// using "St. Joseph" would not match.
								return "St Joseph" ;
							}

							// Method : GetUnitType
							public static UnitType GetUnitType () {
								return UnitType.City ;
							}
						}


						// Class : WatervlietCity
						public class WatervlietCity : UnitObject  {
							/// <summary>
							/// Forwards to GetLicense so base-typed callers get the same result.
							/// </summary>
							public override LicenseInformation License {
								get {
									return GetLicense();
								}
							}

							// Method : GetLicense
							public static LicenseInformation GetLicense () {
								CountyLicenseInformation c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Berrien.GetName(), UnitedStates.MI );
								// Traced result: county "Berrien", name "Watervliet", type City.
								LicenseInformation l = new LicenseInformation( c, WatervlietCity.GetName() , UnitType.City );
								return l;
							}


							public override string Name {
								get {
									return GetName();
								}
							}

							public override UnitType UnitType {
								get {
									return GetUnitType() ;
								}
							}

							// Method : GetName
							public static string GetName () {
								// Plain name; the City kind is carried separately.
								return "Watervliet" ;
							}

							// Method : GetUnitType
							public static UnitType GetUnitType () {
								return UnitType.City ;
							}
						}


						// Class : BainbridgeTownship
						public class BainbridgeTownship : UnitObject  {
							/// <summary>
							/// Township units in Berrien follow the same forwarding pattern.
							/// </summary>
							public override LicenseInformation License {
								get {
									return GetLicense();
								}
							}

							// Method : GetLicense
							public static LicenseInformation GetLicense () {
								CountyLicenseInformation c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Berrien.GetName(), UnitedStates.MI );
								// Traced result: county "Berrien", name "Bainbridge", type
								// Township.
								LicenseInformation l = new LicenseInformation( c, BainbridgeTownship.GetName() , UnitType.Township );
								return l;
							}


							public override string Name {
								get {
									return GetName();
								}
							}

							public override UnitType UnitType {
								get {
									return GetUnitType() ;
								}
							}

							// Method : GetName
							public static string GetName () {
								// Fixed string shared by Name and GetLicense.
								return "Bainbridge" ;
							}

							// Method : GetUnitType
							public static UnitType GetUnitType () {
								return UnitType.Township ;
							}
						}


						// Class : BarodaTownship
						public class BarodaTownship : UnitObject  {
							/// <summary>
							/// Computed on each read through GetLicense.
							/// </summary>
							public override LicenseInformation License {
								get {
									return GetLicense();
								}
							}

							// Method : GetLicense
							public static LicenseInformation GetLicense () {
								CountyLicenseInformation c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Berrien.GetName(), UnitedStates.MI );
								// Traced result: county "Berrien", name "Baroda", type Township;
								// this entry comes before BarodaVillage in UnitList and differs
								// from it by type.
								LicenseInformation l = new LicenseInformation( c, BarodaTownship.GetName() , UnitType.Township );
								return l;
							}


							public override string Name {
								get {
									return GetName();
								}
							}

							public override UnitType UnitType {
								get {
									return GetUnitType() ;
								}
							}

							// Method : GetName
							public static string GetName () {
								// Only the unit type separates this name from the Baroda village
								// entry in UnitList, if that entry uses the same text.
								return "Baroda" ;
							}

							// Method : GetUnitType
							public static UnitType GetUnitType () {
								return UnitType.Township ;
							}
						}


						// Class : BentonCharterTownship
						public class BentonCharterTownship : UnitObject  {
							/// <summary>
							/// Same forwarding as the other townships.
							/// </summary>
							public override LicenseInformation License {
								get {
									return GetLicense();
								}
							}

							// Method : GetLicense
							public static LicenseInformation GetLicense () {
								CountyLicenseInformation c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Berrien.GetName(), UnitedStates.MI );
								// Charter status is not a separate type here: the result is county
								// "Berrien", name "Benton Charter", type Township, so "Charter"
								// lives only in the name text.
								LicenseInformation l = new LicenseInformation( c, BentonCharterTownship.GetName() , UnitType.Township );
								return l;
							}


							public override string Name {
								get {
									return GetName();
								}
							}

							public override UnitType UnitType {
								get {
									return GetUnitType() ;
								}
							}

							// Method : GetName
							public static string GetName () {
								// Distinct from "Benton" by the extra word, which is what keeps
								// the two Benton townships apart under the same type.
								return "Benton Charter" ;
							}

							// Method : GetUnitType
							public static UnitType GetUnitType () {
								return UnitType.Township ;
							}
						}


						// Class : BentonTownship
						public class BentonTownship : UnitObject  {
							/// <summary>
							/// Delegates to the static GetLicense.
							/// </summary>
							public override LicenseInformation License {
								get {
									return GetLicense();
								}
							}

							// Method : GetLicense
							public static LicenseInformation GetLicense () {
								CountyLicenseInformation c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Berrien.GetName(), UnitedStates.MI );
								// Traced result: county "Berrien", name "Benton", type Township.
								LicenseInformation l = new LicenseInformation( c, BentonTownship.GetName() , UnitType.Township );
								return l;
							}


							public override string Name {
								get {
									return GetName();
								}
							}

							public override UnitType UnitType {
								get {
									return GetUnitType() ;
								}
							}

							// Method : GetName
							public static string GetName () {
								// Same county and type as Benton Charter, so this exact name is
								// the only thing that tells the two apart.
								return "Benton" ;
							}

							// Method : GetUnitType
							public static UnitType GetUnitType () {
								return UnitType.Township ;
							}
						}


						// Class : BerrienTownship
						public class BerrienTownship : UnitObject  {
							/// <summary>
							/// Forwards License like every other Berrien township.
							/// </summary>
							public override LicenseInformation License {
								get {
									return GetLicense();
								}
							}

							// Method : GetLicense
							public static LicenseInformation GetLicense () {
								CountyLicenseInformation c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Berrien.GetName(), UnitedStates.MI );
								// Traced result: county "Berrien", name "Berrien", type Township,
								// the same county and name as the county's own license; the
								// Township type is what makes it different.
								LicenseInformation l = new LicenseInformation( c, BerrienTownship.GetName() , UnitType.Township );
								return l;
							}


							public override string Name {
								get {
									return GetName();
								}
							}

							public override UnitType UnitType {
								get {
									return GetUnitType() ;
								}
							}

							// Method : GetName
							public static string GetName () {
								// Same text as the county's GetName, so a lookup by name alone
								// within Berrien finds both the county and this township.
								return "Berrien" ;
							}

							// Method : GetUnitType
							public static UnitType GetUnitType () {
								// Township here is what separates this unit from the County-typed
								// license of Berrien itself.
								return UnitType.Township ;
							}
						}


						// Class : BertrandTownship
						public class BertrandTownship : UnitObject  {
							/// <summary>
							/// Computed on each read through GetLicense.
							/// </summary>
							public override LicenseInformation License {
								get {
									return GetLicense();
								}
							}

							// Method : GetLicense
							public static LicenseInformation GetLicense () {
								CountyLicenseInformation c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Berrien.GetName(), UnitedStates.MI );
								// Traced result: county "Berrien", name "Bertrand", type Township.
								LicenseInformation l = new LicenseInformation( c, BertrandTownship.GetName() , UnitType.Township );
								return l;
							}


							public override string Name {
								get {
									return GetName();
								}
							}

							public override UnitType UnitType {
								get {
									return GetUnitType() ;
								}
							}

							// Method : GetName
							public static string GetName () {
								// Plain name without a type suffix.
								return "Bertrand" ;
							}

							// Method : GetUnitType
							public static UnitType GetUnitType () {
								return UnitType.Township ;
							}
						}


						// Class : BuchananTownship
						public class BuchananTownship : UnitObject  {
							/// <summary>
							/// Same forwarding pattern.
							/// </summary>
							public override LicenseInformation License {
								get {
									return GetLicense();
								}
							}

							// Method : GetLicense
							public static LicenseInformation GetLicense () {
								CountyLicenseInformation c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Berrien.GetName(), UnitedStates.MI );
								// Traced result: county "Berrien", name "Buchanan", type Township.
								LicenseInformation l = new LicenseInformation( c, BuchananTownship.GetName() , UnitType.Township );
								return l;
							}


							public override string Name {
								get {
									return GetName();
								}
							}

							public override UnitType UnitType {
								get {
									return GetUnitType() ;
								}
							}

							// Method : GetName
							public static string GetName () {
								// Shared by Name and GetLicense.
								return "Buchanan" ;
							}

							// Method : GetUnitType
							public static UnitType GetUnitType () {
								return UnitType.Township ;
							}
						}


						// Class : ChikamingTownship
						public class ChikamingTownship : UnitObject  {
							/// <summary>
							/// Delegates to the static GetLicense.
							/// </summary>
							public override LicenseInformation License {
								get {
									return GetLicense();
								}
							}

							// Method : GetLicense
							public static LicenseInformation GetLicense () {
								CountyLicenseInformation c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Berrien.GetName(), UnitedStates.MI );
								// Traced result: county "Berrien", name "Chikaming", type
								// Township.
								LicenseInformation l = new LicenseInformation( c, ChikamingTownship.GetName() , UnitType.Township );
								return l;
							}


							public override string Name {
								get {
									return GetName();
								}
							}

							public override UnitType UnitType {
								get {
									return GetUnitType() ;
								}
							}

							// Method : GetName
							public static string GetName () {
								// Bare place name.
								return "Chikaming" ;
							}

							// Method : GetUnitType
							public static UnitType GetUnitType () {
								return UnitType.Township ;
							}
						}


						// Class : HagarTownship
						public class HagarTownship : UnitObject  {
							/// <summary>
							/// Same forwarding as the other units.
							/// </summary>
							public override LicenseInformation License {
								get {
									return GetLicense();
								}
							}

							// Method : GetLicense
							public static LicenseInformation GetLicense () {
								CountyLicenseInformation c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Berrien.GetName(), UnitedStates.MI );
								// Traced result: county "Berrien", name "Hagar", type Township.
								LicenseInformation l = new LicenseInformation( c, HagarTownship.GetName() , UnitType.Township );
								return l;
							}


							public override string Name {
								get {
									return GetName();
								}
							}

							public override UnitType UnitType {
								get {
									return GetUnitType() ;
								}
							}

							// Method : GetName
							public static string GetName () {
								// Fixed text returned by both routes.
								return "Hagar" ;
							}

							// Method : GetUnitType
							public static UnitType GetUnitType () {
								return UnitType.Township ;
							}
						}


						// Class : LakeTownship
						public class LakeTownship : UnitObject  {
							/// <summary>
							/// Computed on each read through GetLicense.
							/// </summary>
							public override LicenseInformation License {
								get {
									return GetLicense();
								}
							}

							// Method : GetLicense
							public static LicenseInformation GetLicense () {
								CountyLicenseInformation c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Berrien.GetName(), UnitedStates.MI );
								// Traced result: county "Berrien", name "Lake", type Township.
								LicenseInformation l = new LicenseInformation( c, LakeTownship.GetName() , UnitType.Township );
								return l;
							}


							public override string Name {
								get {
									return GetName();
								}
							}

							public override UnitType UnitType {
								get {
									return GetUnitType() ;
								}
							}

							// Method : GetName
							public static string GetName () {
								// A one-word generic name; callers searching by name should match
								// exactly, since many names contain "Lake", such as Lake Odessa in
								// Ionia.
								return "Lake" ;
							}

							// Method : GetUnitType
							public static UnitType GetUnitType () {
								return UnitType.Township ;
							}
						}


						// Class : LincolnTownship
						public class LincolnTownship : UnitObject  {
							/// <summary>
							/// Same forwarding pattern.
							/// </summary>
							public override LicenseInformation License {
								get {
									return GetLicense();
								}
							}

							// Method : GetLicense
							public static LicenseInformation GetLicense () {
								CountyLicenseInformation c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Berrien.GetName(), UnitedStates.MI );
								// Traced result: county "Berrien", name "Lincoln", type Township.
								LicenseInformation l = new LicenseInformation( c, LincolnTownship.GetName() , UnitType.Township );
								return l;
							}


							public override string Name {
								get {
									return GetName();
								}
							}

							public override UnitType UnitType {
								get {
									return GetUnitType() ;
								}
							}

							// Method : GetName
							public static string GetName () {
								// Only the county in the license tells it apart from a Lincoln in
								// another county.
								return "Lincoln" ;
							}

							// Method : GetUnitType
							public static UnitType GetUnitType () {
								return UnitType.Township ;
							}
						}


						// Class : NewBuffaloTownship
						public class NewBuffaloTownship : UnitObject  {
							/// <summary>
							/// Delegates to the static GetLicense.
							/// </summary>
							public override LicenseInformation License {
								get {
									return GetLicense();
								}
							}

							// Method : GetLicense
							public static LicenseInformation GetLicense () {
								CountyLicenseInformation c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Berrien.GetName(), UnitedStates.MI );
								// Traced result: county "Berrien", name "New Buffalo", type
								// Township.
								LicenseInformation l = new LicenseInformation( c, NewBuffaloTownship.GetName() , UnitType.Township );
								return l;
							}


							public override string Name {
								get {
									return GetName();
								}
							}

							public override UnitType UnitType {
								get {
									return GetUnitType() ;
								}
							}

							// Method : GetName
							public static string GetName () {
								// Two words with a space, kept as written.
								return "New Buffalo" ;
							}

							// Method : GetUnitType
							public static UnitType GetUnitType () {
								return UnitType.Township ;
							}
						}


						// Class : OronokoTownship
						public class OronokoTownship : UnitObject  {
							/// <summary>
							/// Same forwarding pattern.
							/// </summary>
							public override LicenseInformation License {
								get {
									return GetLicense();
								}
							}

							// Method : GetLicense
							public static LicenseInformation GetLicense () {
								CountyLicenseInformation c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Berrien.GetName(), UnitedStates.MI );
								// Traced result: county "Berrien", name "Oronoko", type Township.
								LicenseInformation l = new LicenseInformation( c, OronokoTownship.GetName() , UnitType.Township );
								return l;
							}


							public override string Name {
								get {
									return GetName();
								}
							}

							public override UnitType UnitType {
								get {
									return GetUnitType() ;
								}
							}

							// Method : GetName
							public static string GetName () {
								// Plain name; Township is carried by GetUnitType.
								return "Oronoko" ;
							}

							// Method : GetUnitType
							public static UnitType GetUnitType () {
								return UnitType.Township ;
							}
						}


						// Class : RoyaltonTownship
						public class RoyaltonTownship : UnitObject  {
							/// <summary>
							/// Computed on each read through GetLicense.
							/// </summary>
							public override LicenseInformation License {
								get {
									return GetLicense();
								}
							}

							// Method : GetLicense
							public static LicenseInformation GetLicense () {
								CountyLicenseInformation c = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Berrien.GetName(), UnitedStates.MI );
								// Traced result: county "Berrien", name "Royalton", type Township.
								LicenseInformation l = new LicenseInformation( c, RoyaltonTownship.GetName() , UnitType.Township );
								return l;
							}


							public override string Name {
								get {
									return GetName();
								}
							}

							public override UnitType UnitType {
								get {
									return GetUnitType() ;
								}
							}

							// Method : GetName
							public static string GetName () {
								// Fixed string shared by Name and GetLicense.
								return "Royalton" ;
							}

							// Method : GetUnitType
							public static UnitType GetUnitType () {
								return UnitType.Township ;
							}
						}


						// Class : SodusTownship
						public partial class SodusTownship : UnitObject  {
							/// <summary>
							/// License forwards to the static GetLicense, the same as the other
							/// unit classes, so the SodusTownship instance that UnitList creates
							/// answers License like its neighbours.
							/// </summary>
							public override LicenseInformation License {
								get {
									return GetLicense();
								}
							}
						}
					}
					#endregion
				}

				#endregion

            }
        }
        #endregion
    }

}
