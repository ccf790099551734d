/*
 * Declares a fixed catalogue of counties and their local units as nested classes under
 * UnitList.Michigan, each reporting a place name, a unit kind and license information. Most unit
 * classes expose static GetName, GetUnitType and GetLicense so callers can read these values from
 * the type alone, and their instance overrides of Name, UnitType and License simply forward to
 * those statics. GetLicense builds a CountyLicenseInformation from the owning county's GetName and
 * UnitedStates.MI, then wraps it in a LicenseInformation together with the unit's own name and
 * kind. The county classes Alpena and Landeno list their units through UnitList, which constructs
 * fresh instances in a set order on each read. No fields are declared, so nothing is cached and
 * the members shown can be called in any order.
 */
using MelveTor;
using System.Collections.Generic;
namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan : StateObject
        {
            public partial class Gratiot : CountyObject
            {
                public static partial class Units
                {
                    public partial class PineRiverTownship : UnitObject
                    {
                        /// <summary>
                        /// Static so the kind can be read without creating an instance; it takes no
                        /// input and returns Township on each call.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.Township;
                        }

                        /// <summary>
                        /// Empty constructor: nothing is stored, so one instance differs from
                        /// another only by reference.
                        /// </summary>
                        public PineRiverTownship()
                        {
                        }
                    }

                    /// <summary>
                    /// Township in Gratiot. Traced through GetLicense: the parent is built from
                    /// Gratiot.GetName() and UnitedStates.MI, and the unit part is "Wheeler" with
                    /// kind Township.
                    /// </summary>
                    public class WheelerTownship : UnitObject
                    {
                        /// <summary>
                        /// Expression-bodied, so each read of License runs GetLicense again and
                        /// constructs a new CountyLicenseInformation and LicenseInformation; two
                        /// reads give two separately built results, not one stored object.
                        /// </summary>
                        public override LicenseInformation License => GetLicense();
                        /// <summary>
                        /// Static so callers can get the license from the type alone; the License
                        /// property above only forwards here.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Gratiot is named explicitly: inside WheelerTownship an unqualified
                            // GetName() binds to WheelerTownship.GetName, which would put
                            // "Wheeler" in the county slot.
                            CountyLicenseInformation parentLicense = new CountyLicenseInformation(Gratiot.GetName(), UnitedStates.MI);
                            // The kind argument is a literal written apart from GetUnitType below;
                            // both say Township now, and editing only one would let License and
                            // UnitType disagree for the same unit.
                            LicenseInformation l = new LicenseInformation(parentLicense, WheelerTownship.GetName(), MelveTor.UnitType.Township);
                            return l;
                        }
                        /// <summary>
                        /// Name and UnitType forward to the static methods, so an instance and its
                        /// type report the same values.
                        /// </summary>
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            // Only the place name; the kind is reported by UnitType, not folded
                            // into this string.
                            return "Wheeler";
                        }
                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.Township;
                        }
                        /// <summary>
                        /// No setup is needed because License, Name and UnitType all read from
                        /// static methods.
                        /// </summary>
                        public WheelerTownship()
                        {
                        }
                    }
                    /// <summary>
                    /// Village in Gratiot. Traced: parent from Gratiot.GetName() with
                    /// UnitedStates.MI, unit "Ashley", kind Village, matching GetUnitType.
                    /// </summary>
                    public class AshleyVillage : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            // Same qualified parent lookup as WheelerTownship; the county name is
                            // read on each call rather than copied into this class.
                            CountyLicenseInformation parentLicense = new CountyLicenseInformation(Gratiot.GetName(), UnitedStates.MI);
                            // AshleyVillage.GetName() is qualified, but a bare call would bind to
                            // this same method, so the qualifier does not change the result.
                            LicenseInformation l = new LicenseInformation(parentLicense, AshleyVillage.GetName(), MelveTor.UnitType.Village);
                            return l;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            return "Ashley";
                        }
                        public static UnitType GetUnitType()
                        {
                            // Village is the value the literal in GetLicense above has to keep
                            // matching.
                            return MelveTor.UnitType.Village;
                        }
                        public AshleyVillage()
                        {
                        }
                    }
                    /// <summary>
                    /// Village in Gratiot. Traced: parent from Gratiot.GetName() with
                    /// UnitedStates.MI, unit "Breckenridge", kind Village.
                    /// </summary>
                    public class BreckenridgeVillage:UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation parentLicense = new CountyLicenseInformation(Gratiot.GetName(), UnitedStates.MI);
                            // Of the three Gratiot units shown with licenses, two pass Village and
                            // one passes Township; the kind comes from this argument, never from
                            // the suffix of the class name.
                            LicenseInformation l = new LicenseInformation(parentLicense, BreckenridgeVillage.GetName(), MelveTor.UnitType.Village);
                            return l;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            return "Breckenridge";
                        }
                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.Village;
                        }
                        public BreckenridgeVillage()
                        {
                        }

                    }

                }
            }
            /// <summary>
            /// Alpena county. It overrides License, Name and UnitList and declares no UnitType
            /// override of its own; its units sit in the nested Units class below.
            /// </summary>
            public class Alpena : CountyObject
            {
                /// <summary>
                /// Forwards to the static GetLicense, so each read builds new license objects.
                /// </summary>
                public override LicenseInformation License => GetLicense();
                public static LicenseInformation GetLicense()
                {
                    // This method is a member of Alpena, so the bare GetName() binds to
                    // Alpena.GetName and the county names itself as the parent: ("Alpena",
                    // UnitedStates.MI).
                    CountyLicenseInformation parentLicense = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    // Traced: parent "Alpena", unit "Alpena", kind County. AlpenaCity yields the
                    // same two names with kind City, so the kind is the only field that tells the
                    // county's license from the city's.
                    LicenseInformation l = new LicenseInformation(parentLicense, Alpena.GetName(), MelveTor.UnitType.County);
                    return l;
                }
                /// <summary>
                /// Block-bodied getter; it behaves the same as the expression-bodied Name used by
                /// the unit classes.
                /// </summary>
                public override string Name
                {
                    get
                    {
                        return GetName();
                    }
                }
                /// <summary>
                /// Each class in Alpena.Units calls this for its parent name, so changing the
                /// string here renames the parent in all five unit licenses.
                /// </summary>
                public static string GetName()
                {
                    return "Alpena";
                }
                /// <summary>
                /// Builds a new list on each read, so a caller can add, remove or reorder entries
                /// without changing what the next read returns, and no unit instance is shared
                /// between reads.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        List<UnitObject> t = new List<UnitObject>();
                        // Five entries, and array order becomes list order: the city first, then
                        // the four townships in alphabetical order of class name.
                        UnitObject[] arr = { new Units.AlpenaCity(),
                            new Units.LongRapidsTownship(),
                            new Units.MapleRidgeTownship(),
                            new Units.OssinekeTownship(),
                            new Units.WellingtonTownship()};
                        // AddRange appends the array's elements in index order to the empty list,
                        // so the result holds exactly these five.
                        t.AddRange(arr);
                        return t;
                    }
                }
                /// <summary>
                /// The base() call names the parameterless base constructor the compiler would call
                /// anyway; the body adds nothing.
                /// </summary>
                public Alpena():base()
                {
                }
                /// <summary>
                /// A static class cannot be instantiated; it only groups the unit types that
                /// UnitList above reaches as Units.AlpenaCity and so on.
                /// </summary>
                public static class Units
                {
                    /// <summary>
                    /// City whose name string, "Alpena", equals its county's.
                    /// </summary>
                    public class AlpenaCity : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            // If this call were bare it would bind to AlpenaCity.GetName, which
                            // also returns "Alpena", so today the result would be the same; the
                            // qualifier keeps the parent right if either string is edited.
                            CountyLicenseInformation parentLicense = new CountyLicenseInformation(Alpena.GetName(), UnitedStates.MI);
                            // Kind City, here and in GetUnitType, is what separates this license
                            // from Alpena's own County license.
                            LicenseInformation l = new LicenseInformation(parentLicense, AlpenaCity.GetName(), MelveTor.UnitType.City);
                            return l;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            return "Alpena";
                        }
                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.City;
                        }
                        public AlpenaCity()
                        {
                        }
                    }
                    /// <summary>
                    /// Township in Alpena. Traced: parent ("Alpena", UnitedStates.MI), unit "Long
                    /// Rapids", kind Township.
                    /// </summary>
                    public class LongRapidsTownship:UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation parentLicense = new CountyLicenseInformation(Alpena.GetName(), UnitedStates.MI);
                            LicenseInformation l = new LicenseInformation(parentLicense, LongRapidsTownship.GetName(), MelveTor.UnitType.Township);
                            return l;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            // The returned name holds a space that the class name lacks, so the
                            // type name and Name give different strings.
                            return "Long Rapids";
                        }
                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.Township;
                        }
                        public LongRapidsTownship()
                        {
                        }
                    }
                    /// <summary>
                    /// Township in Alpena. Traced: parent ("Alpena", UnitedStates.MI), unit "Maple
                    /// Ridge", kind Township.
                    /// </summary>
                    public class MapleRidgeTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation parentLicense = new CountyLicenseInformation(Alpena.GetName(), UnitedStates.MI);
                            // Only the unit name differs from LongRapidsTownship's license;
                            // parent, state argument and kind are the same.
                            LicenseInformation l = new LicenseInformation(parentLicense, MapleRidgeTownship.GetName(), MelveTor.UnitType.Township);
                            return l;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            return "Maple Ridge";
                        }
                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.Township;
                        }
                        public MapleRidgeTownship()
                        {
                        }
                    }
                    /// <summary>
                    /// Township in Alpena. Traced: parent ("Alpena", UnitedStates.MI), unit
                    /// "Ossineke", kind Township.
                    /// </summary>
                    public class OssinekeTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation parentLicense = new CountyLicenseInformation(Alpena.GetName(), UnitedStates.MI);
                            LicenseInformation l = new LicenseInformation(parentLicense, OssinekeTownship.GetName(), MelveTor.UnitType.Township);
                            return l;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            return "Ossineke";
                        }
                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.Township;
                        }
                        /// <summary>
                        /// Constructed by Alpena.UnitList on each read of that property.
                        /// </summary>
                        public OssinekeTownship()
                        {
                        }
                    }
                    /// <summary>
                    /// Township in Alpena and the last entry of Alpena.UnitList. Traced: parent
                    /// ("Alpena", UnitedStates.MI), unit "Wellington", kind Township.
                    /// </summary>
                    public class WellingtonTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation parentLicense = new CountyLicenseInformation(Alpena.GetName(), UnitedStates.MI);
                            // Parent and kind here match the other Alpena townships, so this
                            // license is told apart from theirs by unit name alone.
                            LicenseInformation l = new LicenseInformation(parentLicense, WellingtonTownship.GetName(), MelveTor.UnitType.Township);
                            return l;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            return "Wellington";
                        }
                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.Township;
                        }
                        public WellingtonTownship()
                        {
                        }
                    }
                }
            }
            public partial class Landeno : CountyObject
            {
                /// <summary>
                /// Same forwarding as in Alpena: each read of License calls the static GetLicense
                /// and gets newly built objects.
                /// </summary>
                public override LicenseInformation License => GetLicense();
                public static LicenseInformation GetLicense()
                {
                    // As in Alpena, a bare GetName is Landeno.GetName here. The county license
                    // names "Landeno" as its own parent and as the unit, with kind County.
                    CountyLicenseInformation parentLicense = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    // Kind County is passed directly here, while the unit classes below pass City
                    // or Township in the same position.
                    LicenseInformation l = new LicenseInformation(parentLicense, Landeno.GetName(), MelveTor.UnitType.County);
                    return l;
                }
                /// <summary>
                /// Same value as the static GetName, read through the instance override.
                /// </summary>
                public override string Name
                {
                    get
                    {
                        return GetName();
                    }
                }
                /// <summary>
                /// Each class in Landeno.Units shown below calls this for its parent, so this one
                /// string names the county in all of their licenses.
                /// </summary>
                public static string GetName()
                {
                    return "Landeno";
                }
                /// <summary>
                /// Each read constructs 33 new unit instances and returns them in a new list;
                /// nothing is cached, so editing the returned list has no effect on later reads.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        List<UnitObject> t = new List<UnitObject>();
                        // Order: 20 cities, then 11 townships, then 2 villages. Entries are
                        // written Landeno.Units.X while Alpena writes Units.X; inside Landeno both
                        // forms bind to the same nested classes.
                        UnitObject[] arr =
                        {new Landeno.Units.AuburnHillsCity(),
                        new Landeno.Units.BirminghamCity(),
                        new Landeno.Units.FarmingtonHillsCity(),
                        new Landeno.Units.FarmingtonCity(),
                        new Landeno.Units.FentonCity(),
                        new Landeno.Units.HazelParkCity(),
                        new Landeno.Units.HuntingtonWoodsCity(),
                        new Landeno.Units.LathrupVillageCity(),
                        new Landeno.Units.MadisonHeightsCity(),
                        new Landeno.Units.NoviCity(),
                        new Landeno.Units.OrchardLakeVillageCity(),
                        new Landeno.Units.PleasantRidgeCity(),
                        new Landeno.Units.PontiacCity(),
                        new Landeno.Units.RochesterCity(),
                        new Landeno.Units.RoyalOakCity(),
                        new Landeno.Units.SouthfieldCity(),
                        new Landeno.Units.SylvanLakeCity(),
                        new Landeno.Units.TroyCity(),
                        new Landeno.Units.WalleLakeCity(),
                        new Landeno.Units.WalledLakeCity(),
                        new Landeno.Units.AddisonTownship(), 
                        new Landeno.Units.GrovelandTownship(), 
                        new Landeno.Units.HollyTownship(), 
                        new Landeno.Units.IndependenceCharterTownship(), 
                        new Landeno.Units.MilfordTownship(), 
                        new Landeno.Units.LandenoTownship(), 
                        new Landeno.Units.RocklandTownship(), 
                        new Landeno.Units.RoseTownship(), 
                        new Landeno.Units.RoyalOakTownship(), 
                        new Landeno.Units.SpringfieldTownship(), 
                        new Landeno.Units.WestCalrenexTownship(), 
                        new Landeno.Units.HollyVillage(), 
                        new Landeno.Units.MilfordVillage()
                        }; 
                        // Appends the 33 array elements in array order.
                        t.AddRange(arr);
                        return t;
                    }
                }
                /// <summary>
                /// Explicit base() call with an empty body, as in Alpena.
                /// </summary>
                public Landeno() : base()
                {
                }
                public static partial class Units
                {
                    /// <summary>
                    /// A city in Landeno county. Every unit class below follows the same shape: the
                    /// parent is Landeno in MI, and the kind literal in GetLicense matches
                    /// GetUnitType.
                    /// </summary>
                    public class AuburnHillsCity : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            // Landeno.GetName is qualified because a bare call inside this class
                            // resolves to AuburnHillsCity.GetName. That would make the unit its
                            // own parent county. Every unit class below keeps the same qualifier
                            // for the same reason.
                            CountyLicenseInformation parentLicense = new CountyLicenseInformation(Landeno.GetName(), UnitedStates.MI);
                            // Traced: parent ("Landeno", UnitedStates.MI), unit "Auburn Hills",
                            // kind City.
                            LicenseInformation l = new LicenseInformation(parentLicense, AuburnHillsCity.GetName(), MelveTor.UnitType.City);
                            return l;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            return "Auburn Hills";
                        }
                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.City;
                        }
                        public AuburnHillsCity()
                        {
                        }
                    }
                    /// <summary>
                    /// City in Landeno. Traced: parent ("Landeno", UnitedStates.MI), unit
                    /// "Birmingham", kind City.
                    /// </summary>
                    public class BirminghamCity : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            // The county name is read through Landeno.GetName() on each call, so a
                            // changed county string appears in the next license built.
                            CountyLicenseInformation parentLicense = new CountyLicenseInformation(Landeno.GetName(), UnitedStates.MI);
                            LicenseInformation l = new LicenseInformation(parentLicense, BirminghamCity.GetName(), MelveTor.UnitType.City);
                            return l;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            return "Birmingham";
                        }
                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.City;
                        }
                        public BirminghamCity()
                        {
                        }
                    }
                    /// <summary>
                    /// City in Landeno. Traced: parent ("Landeno", UnitedStates.MI), unit
                    /// "Farmington Hills", kind City.
                    /// </summary>
                    public class FarmingtonHillsCity : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation parentLicense = new CountyLicenseInformation(Landeno.GetName(), UnitedStates.MI);
                            LicenseInformation l = new LicenseInformation(parentLicense, FarmingtonHillsCity.GetName(), MelveTor.UnitType.City);
                            return l;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            // This string begins with "Farmington", the name FarmingtonCity
                            // returns, so a prefix test on names matches both classes while an
                            // exact comparison tells them apart.
                            return "Farmington Hills";
                        }
                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.City;
                        }
                        public FarmingtonHillsCity()
                        {
                        }
                    }
                    /// <summary>
                    /// City in Landeno. Traced: parent ("Landeno", UnitedStates.MI), unit
                    /// "Farmington", kind City.
                    /// </summary>
                    public class FarmingtonCity : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation parentLicense = new CountyLicenseInformation(Landeno.GetName(), UnitedStates.MI);
                            LicenseInformation l = new LicenseInformation(parentLicense, FarmingtonCity.GetName(), MelveTor.UnitType.City);
                            return l;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            return "Farmington";
                        }
                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.City;
                        }
                        public FarmingtonCity()
                        {
                        }
                    }
                    /// <summary>
                    /// City in Landeno. Traced: parent ("Landeno", UnitedStates.MI), unit "Fenton",
                    /// kind City.
                    /// </summary>
                    public class FentonCity : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation parentLicense = new CountyLicenseInformation(Landeno.GetName(), UnitedStates.MI);
                            // The unit passes City, not County; the link to the county is carried
                            // only by the parent license built on the line above.
                            LicenseInformation l = new LicenseInformation(parentLicense, FentonCity.GetName(), MelveTor.UnitType.City);
                            return l;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            return "Fenton";
                        }
                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.City;
                        }
                        public FentonCity()
                        {
                        }
                    }
                    /// <summary>
                    /// City in Landeno. Traced: parent ("Landeno", UnitedStates.MI), unit "Hazel
                    /// Park", kind City.
                    /// </summary>
                    public class HazelParkCity : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation parentLicense = new CountyLicenseInformation(Landeno.GetName(), UnitedStates.MI);
                            LicenseInformation l = new LicenseInformation(parentLicense, HazelParkCity.GetName(), MelveTor.UnitType.City);
                            return l;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            // Returned directly from a literal; no state is kept between calls.
                            return "Hazel Park";
                        }
                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.City;
                        }
                        public HazelParkCity()
                        {
                        }
                    }
                    /// <summary>
                    /// City in Landeno. Traced: parent ("Landeno", UnitedStates.MI), unit
                    /// "Huntington Woods", kind City.
                    /// </summary>
                    public class HuntingtonWoodsCity : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation parentLicense = new CountyLicenseInformation(Landeno.GetName(), UnitedStates.MI);
                            LicenseInformation l = new LicenseInformation(parentLicense, HuntingtonWoodsCity.GetName(), MelveTor.UnitType.City);
                            return l;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            return "Huntington Woods";
                        }
                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.City;
                        }
                        public HuntingtonWoodsCity()
                        {
                        }
                    }
                    /// <summary>
                    /// The name contains the word Village but the kind is City. Traced: parent
                    /// ("Landeno", UnitedStates.MI), unit "Lathrup Village", kind City.
                    /// </summary>
                    public class LathrupVillageCity : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation parentLicense = new CountyLicenseInformation(Landeno.GetName(), UnitedStates.MI);
                            // The kind comes from this literal, not from the words in the name, so
                            // "Village" in the name string has no effect on UnitType.
                            LicenseInformation l = new LicenseInformation(parentLicense, LathrupVillageCity.GetName(), MelveTor.UnitType.City);
                            return l;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            return "Lathrup Village";
                        }
                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.City;
                        }
                        public LathrupVillageCity()
                        {
                        }
                    }
                    /// <summary>
                    /// City in Landeno. Traced: parent ("Landeno", UnitedStates.MI), unit "Madison
                    /// Heights", kind City.
                    /// </summary>
                    public class MadisonHeightsCity : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation parentLicense = new CountyLicenseInformation(Landeno.GetName(), UnitedStates.MI);
                            LicenseInformation l = new LicenseInformation(parentLicense, MadisonHeightsCity.GetName(), MelveTor.UnitType.City);
                            return l;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            return "Madison Heights";
                        }
                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.City;
                        }
                        /// <summary>
                        /// Instantiated in Landeno.UnitList each time that property is read.
                        /// </summary>
                        public MadisonHeightsCity()
                        {
                        }
                    }
                    /// <summary>
                    /// City in Landeno. Traced: parent ("Landeno", UnitedStates.MI), unit "Novi",
                    /// kind City.
                    /// </summary>
                    public class NoviCity : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation parentLicense = new CountyLicenseInformation(Landeno.GetName(), UnitedStates.MI);
                            LicenseInformation l = new LicenseInformation(parentLicense, NoviCity.GetName(), MelveTor.UnitType.City);
                            return l;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            return "Novi";
                        }
                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.City;
                        }
                        public NoviCity()
                        {
                        }
                    }
                    /// <summary>
                    /// As with LathrupVillageCity, "Village" is part of the name while the kind is
                    /// City. Traced: parent ("Landeno", UnitedStates.MI), unit "Orchard Lake
                    /// Village", kind City.
                    /// </summary>
                    public class OrchardLakeVillageCity : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation parentLicense = new CountyLicenseInformation(Landeno.GetName(), UnitedStates.MI);
                            LicenseInformation l = new LicenseInformation(parentLicense, OrchardLakeVillageCity.GetName(), MelveTor.UnitType.City);
                            return l;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            return "Orchard Lake Village";
                        }
                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.City;
                        }
                        public OrchardLakeVillageCity()
                        {
                        }
                    }
                    /// <summary>
                    /// City in Landeno. Traced: parent ("Landeno", UnitedStates.MI), unit "Pleasant
                    /// Ridge", kind City.
                    /// </summary>
                    public class PleasantRidgeCity : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation parentLicense = new CountyLicenseInformation(Landeno.GetName(), UnitedStates.MI);
                            LicenseInformation l = new LicenseInformation(parentLicense, PleasantRidgeCity.GetName(), MelveTor.UnitType.City);
                            return l;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            return "Pleasant Ridge";
                        }
                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.City;
                        }
                        public PleasantRidgeCity()
                        {
                        }
                    }
                    /// <summary>
                    /// City in Landeno. Traced: parent ("Landeno", UnitedStates.MI), unit
                    /// "Pontiac", kind City.
                    /// </summary>
                    public class PontiacCity : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation parentLicense = new CountyLicenseInformation(Landeno.GetName(), UnitedStates.MI);
                            LicenseInformation l = new LicenseInformation(parentLicense, PontiacCity.GetName(), MelveTor.UnitType.City);
                            return l;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            return "Pontiac";
                        }
                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.City;
                        }
                        public PontiacCity()
                        {
                        }
                    }
                    /// <summary>
                    /// City in Landeno. Traced: parent ("Landeno", UnitedStates.MI), unit
                    /// "Rochester", kind City.
                    /// </summary>
                    public class RochesterCity : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation parentLicense = new CountyLicenseInformation(Landeno.GetName(), UnitedStates.MI);
                            LicenseInformation l = new LicenseInformation(parentLicense, RochesterCity.GetName(), MelveTor.UnitType.City);
                            return l;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            return "Rochester";
                        }
                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.City;
                        }
                        public RochesterCity()
                        {
                        }
                    }
                    /// <summary>
                    /// City in Landeno; Landeno.UnitList also holds a separate RoyalOakTownship
                    /// entry, and this class reports kind City. Traced: parent ("Landeno",
                    /// UnitedStates.MI), unit "Royal Oak", kind City.
                    /// </summary>
                    public class RoyalOakCity : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation parentLicense = new CountyLicenseInformation(Landeno.GetName(), UnitedStates.MI);
                            LicenseInformation l = new LicenseInformation(parentLicense, RoyalOakCity.GetName(), MelveTor.UnitType.City);
                            return l;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            return "Royal Oak";
                        }
                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.City;
                        }
                        public RoyalOakCity()
                        {
                        }
                    }
                    /// <summary>
                    /// City in Landeno. Traced: parent ("Landeno", UnitedStates.MI), unit
                    /// "Southfield", kind City.
                    /// </summary>
                    public class SouthfieldCity : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation parentLicense = new CountyLicenseInformation(Landeno.GetName(), UnitedStates.MI);
                            LicenseInformation l = new LicenseInformation(parentLicense, SouthfieldCity.GetName(), MelveTor.UnitType.City);
                            return l;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            return "Southfield";
                        }
                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.City;
                        }
                        public SouthfieldCity()
                        {
                        }
                    }
                    /// <summary>
                    /// City in Landeno. Traced: parent ("Landeno", UnitedStates.MI), unit "Sylvan
                    /// Lake", kind City.
                    /// </summary>
                    public class SylvanLakeCity : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation parentLicense = new CountyLicenseInformation(Landeno.GetName(), UnitedStates.MI);
                            LicenseInformation l = new LicenseInformation(parentLicense, SylvanLakeCity.GetName(), MelveTor.UnitType.City);
                            return l;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            return "Sylvan Lake";
                        }
                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.City;
                        }
                        public SylvanLakeCity()
                        {
                        }
                    }
                    /// <summary>
                    /// City in Landeno. Traced: parent ("Landeno", UnitedStates.MI), unit "Troy",
                    /// kind City.
                    /// </summary>
                    public class TroyCity : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation parentLicense = new CountyLicenseInformation(Landeno.GetName(), UnitedStates.MI);
                            LicenseInformation l = new LicenseInformation(parentLicense, TroyCity.GetName(), MelveTor.UnitType.City);
                            return l;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            return "Troy";
                        }
                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.City;
                        }
                        public TroyCity()
                        {
                        }
                    }
                    /// <summary>
                    /// City in Landeno. Traced: parent ("Landeno", UnitedStates.MI), unit "Walle
                    /// Lake", kind City.
                    /// </summary>
                    public class WalleLakeCity : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation parentLicense = new CountyLicenseInformation(Landeno.GetName(), UnitedStates.MI);
                            LicenseInformation l = new LicenseInformation(parentLicense, WalleLakeCity.GetName(), MelveTor.UnitType.City);
                            return l;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            return "Walle Lake";
                        }
                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.City;
                        }
                        public WalleLakeCity()
                        {
                        }
                    }
                    /// <summary>
                    /// City in Landeno and the last city in Landeno.UnitList. Traced: parent
                    /// ("Landeno", UnitedStates.MI), unit "Walled Lake", kind City.
                    /// </summary>
                    public class WalledLakeCity : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation parentLicense = new CountyLicenseInformation(Landeno.GetName(), UnitedStates.MI);
                            LicenseInformation l = new LicenseInformation(parentLicense, WalledLakeCity.GetName(), MelveTor.UnitType.City);
                            return l;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            return "Walled Lake";
                        }
                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.City;
                        }
                        public WalledLakeCity()
                        {
                        }
                    }

                    /// <summary>
                    /// First township in Landeno.UnitList, right after the 20 cities. Traced:
                    /// parent ("Landeno", UnitedStates.MI), unit "Addison", kind Township.
                    /// </summary>
                    public class AddisonTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation parentLicense = new CountyLicenseInformation(Landeno.GetName(), UnitedStates.MI);
                            // Township is passed here and returned by GetUnitType below; the two
                            // have to stay equal for License and UnitType to agree.
                            LicenseInformation l = new LicenseInformation(parentLicense, AddisonTownship.GetName(), MelveTor.UnitType.Township);
                            return l;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            return "Addison";
                        }
                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.Township;
                        }
                        public AddisonTownship()
                        {
                        }
                    }
                    /// <summary>
                    /// Township in Landeno. Traced: parent ("Landeno", UnitedStates.MI), unit
                    /// "Groveland", kind Township.
                    /// </summary>
                    public class GrovelandTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation parentLicense = new CountyLicenseInformation(Landeno.GetName(), UnitedStates.MI);
                            LicenseInformation l = new LicenseInformation(parentLicense, GrovelandTownship.GetName(), MelveTor.UnitType.Township);
                            return l;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            return "Groveland";
                        }
                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.Township;
                        }
                        public GrovelandTownship()
                        {
                        }
                    }
                    /// <summary>
                    /// Township in Landeno; the class HollyVillage also appears in
                    /// Landeno.UnitList, and this one reports kind Township. Traced: parent
                    /// ("Landeno", UnitedStates.MI), unit "Holly", kind Township.
                    /// </summary>
                    public class HollyTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation parentLicense = new CountyLicenseInformation(Landeno.GetName(), UnitedStates.MI);
                            LicenseInformation l = new LicenseInformation(parentLicense, HollyTownship.GetName(), MelveTor.UnitType.Township);
                            return l;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            return "Holly";
                        }
                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.Township;
                        }
                        public HollyTownship()
                        {
                        }
                    }
                    /// <summary>
                    /// Township in Landeno. Traced: parent ("Landeno", UnitedStates.MI), unit
                    /// "Independence Charter", kind Township.
                    /// </summary>
                    public class IndependenceCharterTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation parentLicense = new CountyLicenseInformation(Landeno.GetName(), UnitedStates.MI);
                            // The kind passed is plain Township; "Charter" lives only in the name
                            // string.
                            LicenseInformation l = new LicenseInformation(parentLicense, IndependenceCharterTownship.GetName(), MelveTor.UnitType.Township);
                            return l;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            // Two words with a space, while the class name joins them and adds
                            // "Township".
                            return "Independence Charter";
                        }
                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.Township;
                        }
                        /// <summary>
                        /// Like the other unit constructors, it sets nothing, since each value is
                        /// produced by the static methods above.
                        /// </summary>
                        public IndependenceCharterTownship()
                        {
                        }
                    }
                }
            }
        }
    }
}
