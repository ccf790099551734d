/*
 * Defines Kalamazoo as a Michigan county with its own License, its name, and a UnitList of twelve
 * local units: one city, nine townships and two villages, each a nested class of Units. The county
 * License puts "Kalamazoo" in both the county name and the unit name, with UnitType.County. Each
 * nested unit builds its license from Kalamazoo.GetName() and UnitedStates.MI plus its own
 * constant name and type. Every read of License or UnitList constructs new objects, so nothing is
 * cached or shared. Several units share a Name string, but every Name and UnitType pair in the
 * list is distinct.
 */
using System.Collections.Generic;

namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan: StateObject
        {
            /// <summary>
            /// County-level entry. Unlike the unit classes, it overrides no UnitType here, and its
            /// License is tagged UnitType.County.
            /// </summary>
            public class Kalamazoo: CountyObject
            {
                public override LicenseInformation License { get { return GetLicense(); } }
                /// <summary>
                /// Builds the county's own license. GetName() here resolves to Kalamazoo.GetName(),
                /// so the result is county "Kalamazoo", state UnitedStates.MI, name "Kalamazoo" and
                /// type County.
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(GetName(), UnitedStates.MI);

                    LicenseInformation returnValue = new LicenseInformation(countyLicenseInformation, GetName(), UnitType.County);

                    return returnValue;
                }

                /// <summary>
                /// Name forwards to the static GetName. The string can be read from an instance,
                /// or, as the nested units do, from the type without creating one.
                /// </summary>
                public override string Name { get { return GetName(); } }
                public static string GetName()
                {
                    return "Kalamazoo";
                }

                /// <summary>
                /// Each get creates twelve new unit objects and a new list. Nothing is cached, so
                /// repeated reads are independent and always come back in the same written order.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        List<UnitObject> list = new List<UnitObject>();

                        // Two pairs share a Name string: the "Kalamazoo" city and township, and
                        // the "Schoolcraft" township and village. Only their class and UnitType
                        // tell them apart.
                        list.AddRange(new UnitObject[] {
                            new Units.KalamazooCity(),
                            new Units.ComstockTownship(),
                            new Units.CooperCharterTownship(),
                            new Units.CooperTownship(),
                            new Units.KalamazooTownship(),
                            new Units.OshtemoCharterTownship(),
                            new Units.OshtemoTownship(),
                            new Units.PavilionTownship(),
                            new Units.PrairieRondeTownship(),
                            new Units.SchoolcraftTownship(),
                            new Units.ClimaxVillage(),
                            new Units.SchoolcraftVillage()
                        });

                        // The caller owns this list; adding or removing entries does not change
                        // what the next get returns.
                        return list;
                    }
                }
                /// <summary>
                /// Groups the unit classes. Each class has no fields and is built with its implicit
                /// parameterless constructor, so instances of one class are interchangeable.
                /// </summary>
                public static class Units
                {
                    /// <summary>
                    /// Shares its name with the county and with KalamazooTownship; only
                    /// UnitType.City sets it apart from the township.
                    /// </summary>
                    public class KalamazooCity: UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // The call is qualified because, inside this class, GetName() means
                            // KalamazooCity.GetName(). Both return "Kalamazoo", so dropping the
                            // qualifier would go unnoticed here but would give the wrong county in
                            // any unit with a different name.
                            CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Kalamazoo.GetName(), UnitedStates.MI);

                            // Result: CountyLicenseInformation("Kalamazoo", MI) combined with the
                            // name "Kalamazoo" and UnitType.City. This literal must stay in step
                            // with GetUnitType below.
                            LicenseInformation returnValue = new LicenseInformation(countyLicenseInformation, GetName(), UnitType.City);

                            return returnValue;
                        }

                        public override string Name { get { return GetName(); } }
                        /// <summary>
                        /// UnitType forwards to GetUnitType, but License never reads it. The two
                        /// agree only because both literals say City.
                        /// </summary>
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Kalamazoo";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// Comstock: the Kalamazoo county in MI, the name "Comstock" and
                    /// UnitType.Township in both License and GetUnitType.
                    /// </summary>
                    public class ComstockTownship: UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Kalamazoo.GetName(), UnitedStates.MI);

                            LicenseInformation returnValue = new LicenseInformation(countyLicenseInformation, GetName(), UnitType.Township);

                            return returnValue;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Comstock";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// "Cooper Charter" and "Cooper" are both Township. Unlike the Kalamazoo and
                    /// Schoolcraft pairs, these two units differ only in their Name strings.
                    /// </summary>
                    public class CooperCharterTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Kalamazoo.GetName(), UnitedStates.MI);

                            LicenseInformation returnValue = new LicenseInformation(countyLicenseInformation, GetName(), UnitType.Township);

                            return returnValue;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            // The space and the word Charter are part of the returned name, so an
                            // exact-string lookup must include both.
                            return "Cooper Charter";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// The plain Cooper entry; its License differs from CooperCharterTownship's
                    /// only in the name argument "Cooper".
                    /// </summary>
                    public class CooperTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Kalamazoo.GetName(), UnitedStates.MI);

                            LicenseInformation returnValue = new LicenseInformation(countyLicenseInformation, GetName(), UnitType.Township);

                            return returnValue;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Cooper";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Shares the name "Kalamazoo" with KalamazooCity and with the county. Its
                    /// License differs from the city's only in the UnitType.Township argument.
                    /// </summary>
                    public class KalamazooTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // As in KalamazooCity, the county part comes from the qualified
                            // Kalamazoo.GetName(), not from this class's own GetName, even though
                            // both strings are equal.
                            CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Kalamazoo.GetName(), UnitedStates.MI);

                            LicenseInformation returnValue = new LicenseInformation(countyLicenseInformation, GetName(), UnitType.Township);

                            return returnValue;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Kalamazoo";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Works like the Cooper pair: "Oshtemo Charter" and "Oshtemo" are both
                    /// townships, told apart only by name.
                    /// </summary>
                    public class OshtemoCharterTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Kalamazoo.GetName(), UnitedStates.MI);

                            LicenseInformation returnValue = new LicenseInformation(countyLicenseInformation, GetName(), UnitType.Township);

                            return returnValue;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Oshtemo Charter";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// The plain Oshtemo entry; its License is the Kalamazoo county in MI,
                    /// "Oshtemo" and UnitType.Township.
                    /// </summary>
                    public class OshtemoTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Kalamazoo.GetName(), UnitedStates.MI);

                            LicenseInformation returnValue = new LicenseInformation(countyLicenseInformation, GetName(), UnitType.Township);

                            return returnValue;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Oshtemo";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Pavilion follows the township pattern with no special cases.
                    /// </summary>
                    public class PavilionTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Kalamazoo.GetName(), UnitedStates.MI);

                            LicenseInformation returnValue = new LicenseInformation(countyLicenseInformation, GetName(), UnitType.Township);

                            return returnValue;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Pavilion";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Result for Prairie Ronde: the Kalamazoo county in MI, the name "Prairie
                    /// Ronde" with its space, and UnitType.Township.
                    /// </summary>
                    public class PrairieRondeTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Kalamazoo.GetName(), UnitedStates.MI);

                            LicenseInformation returnValue = new LicenseInformation(countyLicenseInformation, GetName(), UnitType.Township);

                            return returnValue;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Prairie Ronde";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Its name matches SchoolcraftVillage's. The county argument is the same for
                    /// both, so their licenses differ only in UnitType.
                    /// </summary>
                    public class SchoolcraftTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Kalamazoo.GetName(), UnitedStates.MI);

                            LicenseInformation returnValue = new LicenseInformation(countyLicenseInformation, GetName(), UnitType.Township);

                            return returnValue;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            // The same string is returned by SchoolcraftVillage.GetName, so this
                            // name alone cannot identify the unit.
                            return "Schoolcraft";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// The villages end the list. Both village classes pass UnitType.Village in
                    /// License and return it from GetUnitType.
                    /// </summary>
                    public class ClimaxVillage : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Kalamazoo.GetName(), UnitedStates.MI);

                            // Result for Climax: the Kalamazoo county in MI, the name "Climax" and
                            // UnitType.Village.
                            LicenseInformation returnValue = new LicenseInformation(countyLicenseInformation, GetName(), UnitType.Village);

                            return returnValue;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Climax";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Village;
                        }
                    }
                    /// <summary>
                    /// Uses the same name, "Schoolcraft", as SchoolcraftTownship; the
                    /// UnitType.Village in its license is what separates this entry.
                    /// </summary>
                    public class SchoolcraftVillage : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Kalamazoo.GetName(), UnitedStates.MI);

                            LicenseInformation returnValue = new LicenseInformation(countyLicenseInformation, GetName(), UnitType.Village);

                            return returnValue;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Schoolcraft";
                        }

                        public static UnitType GetUnitType()
                        {
                            // Must equal the Village literal passed in GetLicense above, or
                            // UnitType and License will report different types.
                            return UnitType.Village;
                        }
                    }
                }
            }
        }
    }
}
