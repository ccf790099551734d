/*
 * Describes the licensing units of Michigan counties as a fixed catalogue: the Iron, Kent and
 * Washtenaw classes each nest a Units class of city, township and village classes. Most unit
 * classes pair static GetName, GetUnitType and GetLicense methods with UnitObject overrides that
 * forward to them, so a caller gets the same answers from the type or from an instance. GetLicense
 * joins a CountyLicenseInformation, built from the owning county's static GetName and
 * UnitedStates.MI, with the unit's own name and type. The Kent and Washtenaw UnitList getters
 * build a new list of new unit instances on each read. None of these members reads a field, so no
 * call order is required.
 */
using System.Collections.Generic;

namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan : StateObject
        {
            public partial class Iron : CountyObject
            {
                public static partial class Units
                {
                    public partial class GaastraCity : UnitObject
                    {
                        /// <summary>
                        /// Static, so a caller can get Gaastra's license without creating a
                        /// GaastraCity. Each call builds a new county part and a new
                        /// LicenseInformation; nothing is cached between calls.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // The county name comes from Iron's static GetName by full path.
                            // Inside this class an unqualified GetName() would bind to Gaastra's
                            // own method and put the city's name where the county belongs.
                            var cl = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Iron.GetName(), UnitedStates.MI);
                            // For this class the result reads: county from Iron, state MI, unit
                            // Gaastra, type City.
                            var l = new LicenseInformation(cl, GetName(), UnitType.City);

                            return l;
                        }

                        /// <summary>
                        /// Both getters forward to the statics below, so an instance held as a
                        /// UnitObject reports exactly what the type's static methods return.
                        /// </summary>
                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }
                        
                        /// <summary>
                        /// This literal is the single source of the unit name. GetLicense and Name
                        /// both read it, so editing it renames the unit in both places.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Gaastra";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// Iron's township entry. It follows the same forward-to-static pattern as
                    /// GaastraCity and also overrides License.
                    /// </summary>
                    public class MastodonTownship : UnitObject
                    {
                        /// <summary>
                        /// Every read of License runs GetLicense again, so two reads give two
                        /// separately built results with the same content.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // The full path to Iron.GetName() matters here: a bare GetName() would
                            // return Mastodon and make the township its own county.
                            var cl = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Iron.GetName(), UnitedStates.MI);
                            // UnitType.Township is written as a literal rather than taken from
                            // GetUnitType(). Changing the unit's type means editing both this line
                            // and GetUnitType below.
                            var l = new LicenseInformation(cl, GetName(), UnitType.Township);

                            return l;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Returns only the bare name, without the word Township. The type travels
                        /// separately through GetUnitType and the license.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Mastodon";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                }
            }
            /// <summary>
            /// Kent county entry. Its license names Kent twice, as the county and as the unit, with
            /// UnitType.County. Its UnitList hands out the 28 units defined in Kent.Units.
            /// </summary>
            public class Kent : CountyObject
            {
                public override LicenseInformation License { get { return GetLicense(); } }
                /// <summary>
                /// Static, like the unit versions, so the county's license is reachable from the
                /// type alone.
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    // Inside Kent the unqualified GetName() is Kent's own, so no full path is
                    // needed. The county part reads Kent with state MI.
                    var cl = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    // The county name is reused as the unit name. Example: this yields county
                    // Kent/MI, unit name Kent, type County.
                    var l = new LicenseInformation(cl, GetName(), UnitType.County);

                    return l;
                }

                public override string Name { get { return GetName(); } }
                /// <summary>
                /// Every Kent unit class reads this method through its full path to fill its county
                /// part. Renaming the county here renames it in all 28 unit licenses.
                /// </summary>
                public static string GetName()
                {
                    return "Kent";
                }

                /// <summary>
                /// Rebuilt on each get. Every read allocates a new list and new unit objects, so a
                /// caller that adds or removes entries leaves later reads unaffected.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        // Starts empty and is filled in one AddRange call from a literal array, so
                        // entry order follows the array exactly.
                        var ls = new List<UnitObject>();
                        // Order is 9 cities, then 17 townships, then Kent City and Sand Lake: 28
                        // entries. Grand Rapids appears twice, as a city and as a township, so a
                        // lookup by name alone matches two entries.
                        ls.AddRange(new UnitObject[] 
                        { 
                            //** (9) Cities 
                            new Units.CedarSpringsCity(), new Units.EastGrandRapidsCity(), new Units.GrandRapidsCity(), new Units.GrandvilleCity(), new Units.KentwoodCity(), new Units.LowellCity(), new Units.RockfordCity(), new Units.WalkerCity(), new Units.WyomingCity()
                            //** (17) Townships
                            , new Units.AdaTownship(), new Units.AlgomaTownship(),  new Units.AlpineTownship(), new Units.ByronTownship(), new Units.CaledoniaTownship(), new Units.CannonTownship(), new Units.CascadeCharterTownship(), new Units.CascadeTownship(), new Units.CourtlandTownship(), new Units.GainesTownship(), new Units.GainesCharterTownship(), new Units.GrandRapidsTownship(), new Units.GrattanTownship(), new Units.NelsonTownship(), new Units.SolonTownship(), new Units.TyroneTownship(), new Units.VergennesTownship()
                            //** (2) Village/City
                            ,new Units.KentCityCity(), new Units.SandLakeVillage()
                        });
                        // The caller receives the list itself, with no copy or read-only wrapper.
                        // This is harmless because the next read builds another list.
                        return ls;
                    }
                }

                /// <summary>
                /// One class per Kent unit. Every class here fills its county part from
                /// Kent.GetName() and UnitedStates.MI, and differs from the others only in its name
                /// literal and type.
                /// </summary>
                public static class Units
                {
                    //** Cities
                    public class CedarSpringsCity : UnitObject
                    {
                        /// <summary>
                        /// Forwards to the static GetLicense, so the instance and the type build
                        /// their licenses through the same code.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // Kent.GetName() is reached by full path because an unqualified
                            // GetName() here would return Cedar Springs.
                            var cl = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Kent.GetName(), UnitedStates.MI);
                            // Result for this class: county Kent, state MI, unit Cedar Springs,
                            // type City.
                            var l = new LicenseInformation(cl, GetName(), UnitType.City);

                            return l;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Contains a space. Any code that compares unit names must match the
                        /// spaced form, not the class name.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Cedar Springs";
                        }
                        /// <summary>
                        /// Must agree with the UnitType.City literal in GetLicense above; nothing
                        /// in the code enforces this.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// The name contains Grand Rapids, but it is a separate string, so an exact
                    /// match on Grand Rapids does not select this unit.
                    /// </summary>
                    public class EastGrandRapidsCity : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // The county part is the same for every Kent unit; only the unit name
                            // and type below vary.
                            var cl = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Kent.GetName(), UnitedStates.MI);
                            // The City literal duplicates GetUnitType(). Keep the two in step if
                            // the type ever changes.
                            var l = new LicenseInformation(cl, GetName(), UnitType.City);

                            return l;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "East Grand Rapids";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// Shares the name Grand Rapids with GrandRapidsTownship. Only the UnitType,
                    /// City here and Township there, tells them apart in Kent's list and in their
                    /// licenses.
                    /// </summary>
                    public class GrandRapidsCity : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var cl = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Kent.GetName(), UnitedStates.MI);
                            // Result: county Kent/MI, unit Grand Rapids, type City. The township's
                            // license differs only in its type.
                            var l = new LicenseInformation(cl, GetName(), UnitType.City);

                            return l;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            // Must stay identical to GrandRapidsTownship's name only if both are
                            // meant to share it; each class returns its own literal.
                            return "Grand Rapids";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    public class GrandvilleCity : UnitObject
                    {
                        /// <summary>
                        /// Each read builds a new license through the static method; the instance
                        /// holds no copy of its own.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // A new CountyLicenseInformation is created on each call, so no
                            // license object is shared between units or between calls.
                            var cl = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Kent.GetName(), UnitedStates.MI);
                            var l = new LicenseInformation(cl, GetName(), UnitType.City);

                            return l;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            // A single word with no suffix; the City part is expressed only
                            // through the type.
                            return "Grandville";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// Kentwood is a unit distinct from Kent County. Its name is its own literal,
                    /// while its county part still comes from Kent.GetName().
                    /// </summary>
                    public class KentwoodCity : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var cl = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Kent.GetName(), UnitedStates.MI);
                            // Result: county Kent, state MI, unit Kentwood, type City.
                            var l = new LicenseInformation(cl, GetName(), UnitType.City);

                            return l;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            // Starts with Kent, so a prefix match on the county name would also
                            // hit this unit; an exact match does not.
                            return "Kentwood";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    public class LowellCity : UnitObject
                    {
                        /// <summary>
                        /// Same forwarding pattern as the other Kent cities; overriding License
                        /// lets code holding a UnitObject get Lowell's license.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var cl = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Kent.GetName(), UnitedStates.MI);
                            // The unit name comes from Lowell's own GetName; the county name comes
                            // from Kent's by full path.
                            var l = new LicenseInformation(cl, GetName(), UnitType.City);

                            return l;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Lowell";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    public class RockfordCity : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        /// <summary>
                        /// Static, so Rockford's license can be built without creating a
                        /// RockfordCity.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var cl = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Kent.GetName(), UnitedStates.MI);
                            // Result: county Kent/MI, unit Rockford, type City.
                            var l = new LicenseInformation(cl, GetName(), UnitType.City);

                            return l;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Rockford";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    public class WalkerCity : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        /// <summary>
                        /// Each call returns newly built values; callers can change what they
                        /// receive without affecting other calls.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var cl = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Kent.GetName(), UnitedStates.MI);
                            // City is typed as a literal here and again in GetUnitType below; both
                            // must say the same thing.
                            var l = new LicenseInformation(cl, GetName(), UnitType.City);

                            return l;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Walker";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    public class WyomingCity : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // The county part is built first because LicenseInformation takes it
                            // as its first argument.
                            var cl = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Kent.GetName(), UnitedStates.MI);
                            var l = new LicenseInformation(cl, GetName(), UnitType.City);

                            return l;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            // This literal is what both Name and the license carry for Wyoming.
                            return "Wyoming";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }

                    //** Townships
                    public class AdaTownship : UnitObject
                    {
                        /// <summary>
                        /// Townships follow the city pattern but pass UnitType.Township to the
                        /// license and return it from GetUnitType.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // County part from Kent by full path; a bare GetName() would return
                            // Ada.
                            var cl = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Kent.GetName(), UnitedStates.MI);
                            // Result: county Kent, state MI, unit Ada, type Township.
                            var l = new LicenseInformation(cl, GetName(), UnitType.Township);

                            return l;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Ada";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    public class AlgomaTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // Shared county prefix; only the Algoma name and the Township type
                            // make this license unique.
                            var cl = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Kent.GetName(), UnitedStates.MI);
                            var l = new LicenseInformation(cl, GetName(), UnitType.Township);

                            return l;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Algoma";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    public class AlpineTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // Same construction as the other Kent townships; only the name literal
                            // below changes.
                            var cl = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Kent.GetName(), UnitedStates.MI);
                            var l = new LicenseInformation(cl, GetName(), UnitType.Township);

                            return l;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Alpine";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    public class ByronTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var cl = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Kent.GetName(), UnitedStates.MI);
                            // The Township literal must agree with GetUnitType below, since
                            // callers may read the type through either path.
                            var l = new LicenseInformation(cl, GetName(), UnitType.Township);

                            return l;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Byron";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    public class CaledoniaTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var cl = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Kent.GetName(), UnitedStates.MI);
                            // Result: county Kent/MI, unit Caledonia, type Township.
                            var l = new LicenseInformation(cl, GetName(), UnitType.Township);

                            return l;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Caledonia";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    public class CannonTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var cl = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Kent.GetName(), UnitedStates.MI);
                            // Each call yields a new license; nothing is stored on the
                            // CannonTownship instance.
                            var l = new LicenseInformation(cl, GetName(), UnitType.Township);

                            return l;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Cannon";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Cascade Charter and Cascade are two separate township entries with the same
                    /// type. Only their name strings differ, and both appear in Kent's list.
                    /// </summary>
                    public class CascadeCharterTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var cl = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Kent.GetName(), UnitedStates.MI);
                            // Charter status is carried only in the name string; the type passed
                            // is plain UnitType.Township.
                            var l = new LicenseInformation(cl, GetName(), UnitType.Township);

                            return l;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            // Must differ from CascadeTownship's Cascade, or the two entries would
                            // become indistinguishable by name and type.
                            return "Cascade Charter";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    public class CascadeTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var cl = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Kent.GetName(), UnitedStates.MI);
                            // Result: county Kent, state MI, unit Cascade, type Township.
                            var l = new LicenseInformation(cl, GetName(), UnitType.Township);

                            return l;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Cascade";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    public class CourtlandTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // Built the same way as every other Kent township; only the Courtland
                            // name differs.
                            var cl = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Kent.GetName(), UnitedStates.MI);
                            var l = new LicenseInformation(cl, GetName(), UnitType.Township);

                            return l;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Courtland";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Gaines sits next to Gaines Charter; both are typed Township, so only the
                    /// name tells them apart.
                    /// </summary>
                    public class GainesTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var cl = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Kent.GetName(), UnitedStates.MI);
                            // Result: county Kent/MI, unit Gaines, type Township.
                            var l = new LicenseInformation(cl, GetName(), UnitType.Township);

                            return l;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Gaines";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    public class GainesCharterTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var cl = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Kent.GetName(), UnitedStates.MI);
                            // As with Cascade Charter, Charter lives only in the name. The type is
                            // plain Township.
                            var l = new LicenseInformation(cl, GetName(), UnitType.Township);

                            return l;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Gaines Charter";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// The name equals GrandRapidsCity's. The license built below differs from the
                    /// city's only in UnitType.Township.
                    /// </summary>
                    public class GrandRapidsTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // The county part is identical to the city's, so county and name alone
                            // cannot separate the two Grand Rapids licenses.
                            var cl = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Kent.GetName(), UnitedStates.MI);
                            var l = new LicenseInformation(cl, GetName(), UnitType.Township);

                            return l;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            // Intentionally shared text with GrandRapidsCity.GetName; consumers
                            // must also compare UnitType to find the right one.
                            return "Grand Rapids";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    public class GrattanTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var cl = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Kent.GetName(), UnitedStates.MI);
                            // Result: county Kent, state MI, unit Grattan, type Township.
                            var l = new LicenseInformation(cl, GetName(), UnitType.Township);

                            return l;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Grattan";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    public class NelsonTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var cl = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Kent.GetName(), UnitedStates.MI);
                            // The township's own name fills the unit slot; the county slot always
                            // comes from Kent.
                            var l = new LicenseInformation(cl, GetName(), UnitType.Township);

                            return l;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Nelson";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    public class SolonTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var cl = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Kent.GetName(), UnitedStates.MI);
                            // Result: county Kent/MI, unit Solon, type Township.
                            var l = new LicenseInformation(cl, GetName(), UnitType.Township);

                            return l;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Solon";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    public class TyroneTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var cl = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Kent.GetName(), UnitedStates.MI);
                            // A new county part and license are created on each call; callers get
                            // no shared instance.
                            var l = new LicenseInformation(cl, GetName(), UnitType.Township);

                            return l;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Tyrone";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// The last township in the Kent list; after it the list ends with Kent City
                    /// and Sand Lake.
                    /// </summary>
                    public class VergennesTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var cl = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Kent.GetName(), UnitedStates.MI);
                            // Township is passed as a literal, matching GetUnitType below.
                            var l = new LicenseInformation(cl, GetName(), UnitType.Township);

                            return l;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Vergennes";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    //** Village/City
                    public class KentCityCity : UnitObject
                    {
                        /// <summary>
                        /// Listed under Village/City, yet typed City in both GetLicense and
                        /// GetUnitType.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var cl = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Kent.GetName(), UnitedStates.MI);
                            // Result: county Kent, state MI, unit Kent City, type City. The county
                            // and unit strings differ, since the unit's name carries the City
                            // word.
                            var l = new LicenseInformation(cl, GetName(), UnitType.City);

                            return l;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            // Unlike most names here, this one includes the word City, because the
                            // bare name Kent would collide with the county name.
                            return "Kent City";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// The only Kent unit typed Village; the license literal and GetUnitType both
                    /// say Village.
                    /// </summary>
                    public class SandLakeVillage : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var cl = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Kent.GetName(), UnitedStates.MI);
                            // Result: county Kent/MI, unit Sand Lake, type Village.
                            var l = new LicenseInformation(cl, GetName(), UnitType.Village);

                            return l;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Sand Lake";
                        }
                        public static UnitType GetUnitType()
                        {
                            // Must match the Village literal in GetLicense above, or
                            // instance-based and license-based type checks would disagree.
                            return UnitType.Village;
                        }
                    }
                }
            }
            public partial class Washtenaw : CountyObject
            {
                /// <summary>
                /// Washtenaw county entry. It follows Kent's pattern: the county name is used for
                /// both license parts, with UnitType.County.
                /// </summary>
                public override LicenseInformation License { get { return GetLicense(); } }
                public static LicenseInformation GetLicense()
                {
                    // The unqualified GetName() is Washtenaw's own here. Result: county
                    // Washtenaw/MI, unit Washtenaw, type County.
                    var cl = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    var l = new LicenseInformation(cl, GetName(), UnitType.County);

                    return l;
                }

                public override string Name { get { return GetName(); } }
                /// <summary>
                /// Every Washtenaw unit reads this method through its full path to fill its county
                /// part.
                /// </summary>
                public static string GetName()
                {
                    return "Washtenaw";
                }

                /// <summary>
                /// Like Kent's, it is rebuilt on each read. There are 8 entries in order: Chelsea,
                /// then five townships, then BartonHillsVillage and DexterVillage.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        // Filled from one array literal, so the order above is the order callers
                        // see.
                        var ls = new List<UnitObject>();
                        ls.AddRange(new UnitObject[] 
                        { 
                            //** (1) Cities 
                            new Units.ChelseaCity()
                            //** (5) Townships
                            , new Units.BridgewaterTownship(),   new Units.PittsfieldCharterTownship(), new Units.ScioTownship(), new Units.VanBurenCharterTownship(), new Units.YpsilantiTownship()
                            //** (2) Village/City
                            ,new Units.BartonHillsVillage(), new Units.DexterVillage()
                        });
                        // A new list on every call, so edits made by one caller never reach the
                        // next.
                        return ls;
                    }
                }

                public static partial class Units
                {
                    //** Cities
                    public class ChelseaCity : UnitObject
                    {
                        /// <summary>
                        /// Forwards to the static GetLicense, matching the Kent unit classes.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // Washtenaw is reached by full path because a bare GetName() here
                            // would return Chelsea.
                            var cl = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Washtenaw.GetName(), UnitedStates.MI);
                            // Result: county Washtenaw, state MI, unit Chelsea, type City.
                            var l = new LicenseInformation(cl, GetName(), UnitType.City);

                            return l;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Chelsea";
                        }
                        /// <summary>
                        /// Agrees with the City literal in GetLicense; change both together.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }

                    //** Townships
                    public class BridgewaterTownship : UnitObject
                    {
                        /// <summary>
                        /// Each read rebuilds Bridgewater's license through the static method.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var cl = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Washtenaw.GetName(), UnitedStates.MI);
                            // Result: county Washtenaw/MI, unit Bridgewater, type Township.
                            var l = new LicenseInformation(cl, GetName(), UnitType.Township);

                            return l;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Bridgewater";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public partial class PittsfieldCharterTownship : UnitObject
                    {
                        /// <summary>
                        /// Forwards to the static GetLicense below, which pairs the Washtenaw
                        /// county part with this class's GetName() and UnitType.Township.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // The county part comes from Washtenaw by full path, so it cannot pick
                            // up the township's own name.
                            var cl = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Washtenaw.GetName(), UnitedStates.MI);
                            // Charter status, if it is recorded at all, can only be in the name
                            // string; the type passed is plain Township.
                            var l = new LicenseInformation(cl, GetName(), UnitType.Township);

                            return l;
                        }

                        /// <summary>
                        /// Both getters forward to this class's static GetName and GetUnitType, the
                        /// same pattern the other unit classes use.
                        /// </summary>
                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }
                    }
                }
            }
        }
    }
}
