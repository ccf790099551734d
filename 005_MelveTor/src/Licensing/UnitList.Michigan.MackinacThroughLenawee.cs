using System;
using System.Collections.Generic;

namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        /// <summary>
        /// Michigan state license with eligible counties and cities
        /// </summary>
        public partial class Michigan : StateObject
        {
            public partial class Mackinac : CountyObject
            {
                public static partial class Units
                {
                    /// <summary>
                    /// St. Ignace Township
                    /// </summary>
                    public class StIgnaceTownship : UnitObject
                    {
                        /// <summary>
                        /// Get the license for St. Ignace Township
                        /// </summary>
                        public override LicenseInformation License
                        {
                            // Builds a new LicenseInformation on every read, so two reads never
                            // return the same instance and nothing is kept between calls.
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Get the license for St. Ignace Township
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county part comes from Mackinac.GetName, so it follows any
                            // change to that name. Every license in this catalog uses
                            // UnitedStates.MI as the state.
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Mackinac.GetName(), UnitedStates.MI);
                            // The type here is a literal, and it must stay equal to GetUnitType or
                            // License and UnitType disagree. Example: unit name "St Ignace" with
                            // type Township under the Mackinac county name.
                            LicenseInformation license = new LicenseInformation(countyLicense, GetName(), UnitType.Township);
                            return license;
                        }
                        /// <summary>
                        /// The name of St. Ignace Township
                        /// </summary>
                        public override string Name
                        {
                            // Reads the static GetName, so the instance and static paths always
                            // give the same string.
                            get { return GetName(); }
                        }
                        /// <summary>
                        /// The type of unit St. Ignace Township is
                        /// </summary>
                        public override UnitType UnitType
                        {
                            // Reads the static GetUnitType, so it matches whatever that method
                            // returns.
                            get { return GetUnitType(); }
                        }

                        /// <summary>
                        /// The name of St. Ignace Township
                        /// </summary>
                        public static string GetName()
                        {
                            // Returned exactly as written, with no period after "St". Any
                            // comparison of names sees this spelling.
                            return "St Ignace";
                        }
                        /// <summary>
                        /// The type of unit St. Ignace Township is
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            // Must match the UnitType.Township passed in GetLicense above.
                            return UnitType.Township;
                        }
                    }
                }
            }
            /// <summary>
            /// The license for Landeno
            /// </summary>
            public class LandenoLandeno : CountyObject
            {
                #region License Object

                /// <summary>
                /// Get the license for Landeno
                /// </summary>
                public override LicenseInformation License
                {
                    // A fresh license is built on every read. Nothing is cached, so a changed
                    // GetName shows up on the next read.
                    get { return GetLicense(); }
                }
                /// <summary>
                /// Get the license for Landeno
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    // A county license uses its own name twice, once as the county in
                    // CountyLicenseInformation and once as the unit name. Example: county "Landeno
                    // Landeno", state MI, unit "Landeno  Landeno", type County.
                    CountyLicenseInformation countyLicense = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    // UnitType.County marks this as the license for the county as a whole, not for
                    // one of its units.
                    LicenseInformation license = new LicenseInformation(countyLicense, GetName(), UnitType.County);
                    return license;
                }

                /// <summary>
                /// The name of Landeno
                /// <para>
                /// Used to determine if an object is or is not eligible
                /// </para>
                /// </summary>
                public override string Name
                {
                    // Same value as the static GetName. Per the summary, eligibility checks read
                    // this name, so its exact spelling matters.
                    get { return GetName(); }
                }

                /// <summary>
                /// The name of Landeno
                /// </summary>
                public static string GetName()
                {
                    // This exact string, with its two spaces, is the county name in the Landeno
                    // license and in every Landeno unit license, because each unit reads it
                    // through LandenoLandeno.GetName. Any edit here changes all of them at once.
                    return "Landeno  Landeno";
                }
                #endregion

                /// <summary>
                /// The eligible units of Landeno
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    // Each read builds a new list holding new unit objects, so callers may change
                    // it without affecting later reads.
                    get
                    {
                        List<UnitObject> units = new List<UnitObject>();
                        // Landeno lists a single unit. A class inside Units is listed for the
                        // county only if it appears in this array.
                        units.AddRange(new UnitObject[] {
                            new Units.MadisonheightsCity()
                        });
                        return units;
                    }
                }

                /// <summary>
                /// Holds one class per eligible Landeno unit. Each one names its county through
                /// LandenoLandeno.GetName, so all share the county string.
                /// </summary>
                public static class Units
                {
                    /// <summary>
                    /// Madison Heights, MI
                    /// </summary>
                    public class MadisonheightsCity : UnitObject
                    {
                        /// <summary>
                        /// Get the license for Madison Heights
                        /// </summary>
                        public override LicenseInformation License
                        {
                            // Builds a new license on each read through the static GetLicense.
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Get the license for Madison Heights
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Inside Units, the county is named through LandenoLandeno.GetName, so
                            // the county part is "Landeno  Landeno" with both spaces.
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(LandenoLandeno.GetName(), UnitedStates.MI);
                            // Example: county "Landeno  Landeno", state MI, unit "MadisonHeights",
                            // type City. The literal City must match GetUnitType.
                            LicenseInformation license = new LicenseInformation(countyLicense, GetName(), UnitType.City);
                            return license;
                        }
                        /// <summary>
                        /// The name of Madison Heights
                        /// </summary>
                        public override string Name
                        {
                            // Same string as the static GetName.
                            get { return GetName(); }
                        }
                        /// <summary>
                        /// The type of unit Madison Heights is
                        /// </summary>
                        public override UnitType UnitType
                        {
                            // Same value as the static GetUnitType.
                            get { return GetUnitType(); }
                        }

                        /// <summary>
                        /// The name of Madison Heights
                        /// </summary>
                        public static string GetName()
                        {
                            // Written as one word with no space, while "Dallebex Heights" keeps
                            // its space. Names are returned exactly as typed.
                            return "MadisonHeights";
                        }
                        /// <summary>
                        /// The type of unit Madison Heights is
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            // Must match the UnitType.City passed in GetLicense.
                            return UnitType.City;
                        }
                    }
                }
            }
            /// <summary>
            /// The license for Schoolcraft
            /// </summary>
            public class Schoolcraft : CountyObject
            {
                #region License Object

                /// <summary>
                /// Get the license for Schoolcraft
                /// </summary>
                public override LicenseInformation License
                {
                    // A fresh county license is built on each read.
                    get { return GetLicense(); }
                }
                /// <summary>
                /// Get the license for Schoolcraft
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    // Passes the county name as its own county. Example: county "Schoolcraft",
                    // state MI.
                    CountyLicenseInformation countyLicense = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    // The county name also serves as the unit name, with type County.
                    LicenseInformation license = new LicenseInformation(countyLicense, GetName(), UnitType.County);
                    return license;
                }

                /// <summary>
                /// The name of Schoolcraft
                /// <para>
                /// Used to determine if an object is or is not eligible
                /// </para>
                /// </summary>
                public override string Name
                {
                    // Same value as the static GetName. Eligibility is decided by this name, per
                    // the summary above.
                    get { return GetName(); }
                }

                /// <summary>
                /// The name of Schoolcraft
                /// </summary>
                public static string GetName()
                {
                    // Both Manistique units take this string as their county name.
                    return "Schoolcraft";
                }
                #endregion

                /// <summary>
                /// The eligible units of Schoolcraft
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    // Builds a new list with new unit objects on each read.
                    get
                    {
                        List<UnitObject> units = new List<UnitObject>();
                        // Lists the city first, then the township. Both entries return the name
                        // "Manistique".
                        units.AddRange(new UnitObject[] {
                            new Units.ManistiqueCity(),
                            new Units.ManistiqueTownship()
                        });
                        return units;
                    }
                }

                /// <summary>
                /// Each unit here reads its county name from Schoolcraft.GetName.
                /// </summary>
                public static class Units
                {
                    /// <summary>
                    /// Manistique, MI
                    /// </summary>
                    public class ManistiqueCity : UnitObject
                    {
                        /// <summary>
                        /// Get the license for Manistique
                        /// </summary>
                        public override LicenseInformation License
                        {
                            // Builds a new license on each read.
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Get the license for Manistique
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county part is "Schoolcraft" in MI, taken from the enclosing
                            // county class.
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Schoolcraft.GetName(), UnitedStates.MI);
                            // Example: county "Schoolcraft", unit "Manistique", type City. The
                            // literal must match GetUnitType.
                            LicenseInformation license = new LicenseInformation(countyLicense, GetName(), UnitType.City);
                            return license;
                        }
                        /// <summary>
                        /// The name of Manistique
                        /// </summary>
                        public override string Name
                        {
                            // Same string as the static GetName.
                            get { return GetName(); }
                        }
                        /// <summary>
                        /// The type of unit Manistique is
                        /// </summary>
                        public override UnitType UnitType
                        {
                            // Same value as the static GetUnitType.
                            get { return GetUnitType(); }
                        }

                        /// <summary>
                        /// The name of Manistique
                        /// </summary>
                        public static string GetName()
                        {
                            // Shares the name "Manistique" with ManistiqueTownship, so a match on
                            // name alone finds both. Only UnitType.City tells this entry apart.
                            return "Manistique";
                        }
                        /// <summary>
                        /// The type of unit Manistique is
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            // Must match the UnitType.City passed in GetLicense. It is the only
                            // thing that separates this unit from ManistiqueTownship.
                            return UnitType.City;
                        }
                    }

                    /// <summary>
                    /// Manistique Township, MI
                    /// </summary>
                    public class ManistiqueTownship : UnitObject
                    {
                        /// <summary>
                        /// Get the license for Manistique Township
                        /// </summary>
                        public override LicenseInformation License
                        {
                            // Builds a new license on each read.
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Get the license for Manistique Township
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county part is "Schoolcraft" in MI, the same as for
                            // ManistiqueCity.
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Schoolcraft.GetName(), UnitedStates.MI);
                            // Example: county "Schoolcraft", unit "Manistique", type Township.
                            // Changing this type to City would make the license identical in
                            // content to the city's.
                            LicenseInformation license = new LicenseInformation(countyLicense, GetName(), UnitType.Township);
                            return license;
                        }
                        /// <summary>
                        /// The name of Manistique Township
                        /// </summary>
                        public override string Name
                        {
                            // Same string as the static GetName.
                            get { return GetName(); }
                        }
                        /// <summary>
                        /// The type of unit Manistique Township is
                        /// </summary>
                        public override UnitType UnitType
                        {
                            // Same value as the static GetUnitType.
                            get { return GetUnitType(); }
                        }

                        /// <summary>
                        /// The name of Manistique Township
                        /// </summary>
                        public static string GetName()
                        {
                            // Returns the same name as ManistiqueCity. The two licenses differ
                            // only in unit type, Township here and City there, both under county
                            // "Schoolcraft" in MI.
                            return "Manistique";
                        }
                        /// <summary>
                        /// The type of unit Manistique Township is
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            // Must match the UnitType.Township passed in GetLicense.
                            return UnitType.Township;
                        }
                    }
                }
            }
            /// <summary>
            /// The license for Sanilac
            /// </summary>
            public class Sanilac : CountyObject
            {
                #region License Object

                /// <summary>
                /// Get the license for Sanilac
                /// </summary>
                public override LicenseInformation License
                {
                    // A fresh county license is built on each read.
                    get { return GetLicense(); }
                }
                /// <summary>
                /// Get the license for Sanilac
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    // Example: county "Sanilac", state MI.
                    CountyLicenseInformation countyLicense = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    // The county name is also the unit name, with type County.
                    LicenseInformation license = new LicenseInformation(countyLicense, GetName(), UnitType.County);
                    return license;
                }

                /// <summary>
                /// The name of Sanilac
                /// <para>
                /// Used to determine if an object is or is not eligible
                /// </para>
                /// </summary>
                public override string Name
                {
                    // Same value as the static GetName. Per the summary, eligibility checks read
                    // it.
                    get { return GetName(); }
                }

                /// <summary>
                /// The name of Sanilac
                /// </summary>
                public static string GetName()
                {
                    // All ten Sanilac units take this string as their county name.
                    return "Sanilac";
                }
                #endregion

                /// <summary>
                /// The eligible units of Sanilac
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    // Builds a new list with ten new unit objects on each read.
                    get
                    {
                        List<UnitObject> units = new List<UnitObject>();
                        // Ten entries in this order: one city, eight townships, one village. A
                        // class not listed here is not returned for Sanilac.
                        units.AddRange(new UnitObject[] {
                            new Units.MarletteCity(),
                            new Units.BridgehamptonTownship(),
                            new Units.LexingtonTownship(),
                            new Units.MapleValleyTownship(),
                            new Units.MarletteTownship(),
                            new Units.MooreTownship(),
                            new Units.WashingtonTownship(),
                            new Units.WatertownTownship(),
                            new Units.WorthTownship(),
                            new Units.CarsonvilleVillage()
                        });
                        return units;
                    }
                }

                /// <summary>
                /// Every unit here names its county through Sanilac.GetName.
                /// </summary>
                public static class Units
                {
                    /// <summary>
                    /// Marlette, MI
                    /// </summary>
                    public class MarletteCity : UnitObject
                    {
                        /// <summary>
                        /// Get the license for Marlette
                        /// </summary>
                        public override LicenseInformation License
                        {
                            // Builds a new license on each read.
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Get the license for Marlette
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county part is "Sanilac" in MI.
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Sanilac.GetName(), UnitedStates.MI);
                            // Example: county "Sanilac", unit "Marlette", type City. Must match
                            // GetUnitType.
                            LicenseInformation license = new LicenseInformation(countyLicense, GetName(), UnitType.City);
                            return license;
                        }
                        /// <summary>
                        /// The name of Marlette
                        /// </summary>
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        /// <summary>
                        /// The type of unit Marlette is
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }

                        /// <summary>
                        /// The name of Marlette
                        /// </summary>
                        public static string GetName()
                        {
                            // Shares "Marlette" with MarletteTownship in Sanilac. Only the City
                            // type separates the two licenses.
                            return "Marlette";
                        }
                        /// <summary>
                        /// The type of unit Marlette is
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            // Must match the UnitType.City in GetLicense, and it is what tells
                            // this unit apart from MarletteTownship.
                            return UnitType.City;
                        }
                    }

                    /// <summary>
                    /// Bridgehampton Township, MI
                    /// </summary>
                    public class BridgehamptonTownship : UnitObject
                    {
                        /// <summary>
                        /// Get the license for Bridgehampton Township
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Get the license for Bridgehampton Township
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county part is "Sanilac" in MI.
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Sanilac.GetName(), UnitedStates.MI);
                            // Example: county "Sanilac", unit "Bridgehampton", type Township.
                            LicenseInformation license = new LicenseInformation(countyLicense, GetName(), UnitType.Township);
                            return license;
                        }
                        /// <summary>
                        /// The name of Bridgehampton Township
                        /// </summary>
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        /// <summary>
                        /// The type of unit Bridgehampton Township is
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }

                        /// <summary>
                        /// The name of Bridgehampton Township
                        /// </summary>
                        public static string GetName()
                        {
                            return "Bridgehampton";
                        }
                        /// <summary>
                        /// The type of unit Bridgehampton Township is
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            // Must match the UnitType.Township in GetLicense.
                            return UnitType.Township;
                        }
                    }

                    /// <summary>
                    /// Lexington Township, MI
                    /// </summary>
                    public class LexingtonTownship : UnitObject
                    {
                        /// <summary>
                        /// Get the license for Lexington Township
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Get the license for Lexington Township
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county part is "Sanilac" in MI.
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Sanilac.GetName(), UnitedStates.MI);
                            // Example: county "Sanilac", unit "Lexington", type Township.
                            LicenseInformation license = new LicenseInformation(countyLicense, GetName(), UnitType.Township);
                            return license;
                        }
                        /// <summary>
                        /// The name of Lexington Township
                        /// </summary>
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        /// <summary>
                        /// The type of unit Lexington Township is
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }

                        /// <summary>
                        /// The name of Lexington Township
                        /// </summary>
                        public static string GetName()
                        {
                            return "Lexington";
                        }
                        /// <summary>
                        /// The type of unit Lexington Township is
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            // Must match the UnitType.Township in GetLicense.
                            return UnitType.Township;
                        }
                    }

                    /// <summary>
                    /// Maple Valley Township, MI
                    /// </summary>
                    public class MapleValleyTownship : UnitObject
                    {
                        /// <summary>
                        /// Get the license for Maple Valley Township
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Get the license for Maple Valley Township
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county part is "Sanilac" in MI.
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Sanilac.GetName(), UnitedStates.MI);
                            // Example: county "Sanilac", unit "Maple Valley", type Township.
                            LicenseInformation license = new LicenseInformation(countyLicense, GetName(), UnitType.Township);
                            return license;
                        }
                        /// <summary>
                        /// The name of Maple Valley Township
                        /// </summary>
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        /// <summary>
                        /// The type of unit Maple Valley Township is
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }

                        /// <summary>
                        /// The name of Maple Valley Township
                        /// </summary>
                        public static string GetName()
                        {
                            // The name keeps its inner space and is returned as written.
                            return "Maple Valley";
                        }
                        /// <summary>
                        /// The type of unit Maple Valley Township is
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            // Must match the UnitType.Township in GetLicense.
                            return UnitType.Township;
                        }
                    }

                    /// <summary>
                    /// Marlette Township, MI
                    /// </summary>
                    public class MarletteTownship : UnitObject
                    {
                        /// <summary>
                        /// Get the license for Marlette Township
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Get the license for Marlette Township
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county part is "Sanilac" in MI.
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Sanilac.GetName(), UnitedStates.MI);
                            // Example: county "Sanilac", unit "Marlette", type Township. Only this
                            // type separates it from the MarletteCity license.
                            LicenseInformation license = new LicenseInformation(countyLicense, GetName(), UnitType.Township);
                            return license;
                        }
                        /// <summary>
                        /// The name of Marlette Township
                        /// </summary>
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        /// <summary>
                        /// The type of unit Marlette Township is
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }

                        /// <summary>
                        /// The name of Marlette Township
                        /// </summary>
                        public static string GetName()
                        {
                            // Same name as MarletteCity in the same county. The two licenses are
                            // told apart only by UnitType.Township against UnitType.City.
                            return "Marlette";
                        }
                        /// <summary>
                        /// The type of unit Marlette Township is
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            // Must match the UnitType.Township in GetLicense.
                            return UnitType.Township;
                        }
                    }

                    /// <summary>
                    /// Moore Township, MI
                    /// </summary>
                    public class MooreTownship : UnitObject
                    {
                        /// <summary>
                        /// Get the license for Moore Township
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Get the license for Moore Township
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county part is "Sanilac" in MI.
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Sanilac.GetName(), UnitedStates.MI);
                            // Example: county "Sanilac", unit "Moore", type Township.
                            LicenseInformation license = new LicenseInformation(countyLicense, GetName(), UnitType.Township);
                            return license;
                        }
                        /// <summary>
                        /// The name of Moore Township
                        /// </summary>
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        /// <summary>
                        /// The type of unit Moore Township is
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }

                        /// <summary>
                        /// The name of Moore Township
                        /// </summary>
                        public static string GetName()
                        {
                            return "Moore";
                        }
                        /// <summary>
                        /// The type of unit Moore Township is
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            // Must match the UnitType.Township in GetLicense.
                            return UnitType.Township;
                        }
                    }

                    /// <summary>
                    /// Washington Township, MI
                    /// </summary>
                    public class WashingtonTownship : UnitObject
                    {
                        /// <summary>
                        /// Get the license for Washington Township
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Get the license for Washington Township
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county part is "Sanilac" in MI.
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Sanilac.GetName(), UnitedStates.MI);
                            // Example: county "Sanilac", unit "Washington", type Township.
                            LicenseInformation license = new LicenseInformation(countyLicense, GetName(), UnitType.Township);
                            return license;
                        }
                        /// <summary>
                        /// The name of Washington Township
                        /// </summary>
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        /// <summary>
                        /// The type of unit Washington Township is
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }

                        /// <summary>
                        /// The name of Washington Township
                        /// </summary>
                        public static string GetName()
                        {
                            return "Washington";
                        }
                        /// <summary>
                        /// The type of unit Washington Township is
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            // Must match the UnitType.Township in GetLicense.
                            return UnitType.Township;
                        }
                    }

                    /// <summary>
                    /// Watertown Township, MI
                    /// </summary>
                    public class WatertownTownship : UnitObject
                    {
                        /// <summary>
                        /// Get the license for Watertown Township
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Get the license for Watertown Township
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county part is "Sanilac" in MI.
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Sanilac.GetName(), UnitedStates.MI);
                            // Example: county "Sanilac", unit "Watertown", type Township.
                            LicenseInformation license = new LicenseInformation(countyLicense, GetName(), UnitType.Township);
                            return license;
                        }
                        /// <summary>
                        /// The name of Watertown Township
                        /// </summary>
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        /// <summary>
                        /// The type of unit Watertown Township is
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }

                        /// <summary>
                        /// The name of Watertown Township
                        /// </summary>
                        public static string GetName()
                        {
                            return "Watertown";
                        }
                        /// <summary>
                        /// The type of unit Watertown Township is
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            // Must match the UnitType.Township in GetLicense.
                            return UnitType.Township;
                        }
                    }

                    /// <summary>
                    /// Worth Township, MI
                    /// </summary>
                    public class WorthTownship : UnitObject
                    {
                        /// <summary>
                        /// Get the license for Worth Township
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Get the license for Worth Township
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county part is "Sanilac" in MI.
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Sanilac.GetName(), UnitedStates.MI);
                            // Example: county "Sanilac", unit "Worth", type Township.
                            LicenseInformation license = new LicenseInformation(countyLicense, GetName(), UnitType.Township);
                            return license;
                        }
                        /// <summary>
                        /// The name of Worth Township
                        /// </summary>
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        /// <summary>
                        /// The type of unit Worth Township is
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }

                        /// <summary>
                        /// The name of Worth Township
                        /// </summary>
                        public static string GetName()
                        {
                            return "Worth";
                        }
                        /// <summary>
                        /// The type of unit Worth Township is
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            // Must match the UnitType.Township in GetLicense.
                            return UnitType.Township;
                        }
                    }

                    /// <summary>
                    /// Carsonville Village, MI
                    /// </summary>
                    public class CarsonvilleVillage : UnitObject
                    {
                        /// <summary>
                        /// Get the license for Carsonville Village
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Get the license for Carsonville Village
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county part is "Sanilac" in MI.
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Sanilac.GetName(), UnitedStates.MI);
                            // Example: county "Sanilac", unit "Carsonville", type Village. The
                            // literal must match GetUnitType.
                            LicenseInformation license = new LicenseInformation(countyLicense, GetName(), UnitType.Village);
                            return license;
                        }
                        /// <summary>
                        /// The name of Carsonville Village
                        /// </summary>
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        /// <summary>
                        /// The type of unit Carsonville Village is
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }

                        /// <summary>
                        /// The name of Carsonville Village
                        /// </summary>
                        public static string GetName()
                        {
                            return "Carsonville";
                        }
                        /// <summary>
                        /// The type of unit Carsonville Village is
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            // Must match the UnitType.Village in GetLicense.
                            return UnitType.Village;
                        }
                    }
                }
            }
            /// <summary>
            /// The license for Monroe
            /// </summary>
            public class Monroe : CountyObject
            {
                #region License Object

                /// <summary>
                /// Get the license for Monroe
                /// </summary>
                public override LicenseInformation License
                {
                    // A fresh county license is built on each read.
                    get { return GetLicense(); }
                }
                /// <summary>
                /// Get the license for Monroe
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    // Example: county "Monroe", state MI.
                    CountyLicenseInformation countyLicense = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    // The unit name is also "Monroe", with type County. It differs from the
                    // MonroeCity license only in type.
                    LicenseInformation license = new LicenseInformation(countyLicense, GetName(), UnitType.County);
                    return license;
                }

                /// <summary>
                /// The name of Monroe
                /// <para>
                /// Used to determine if an object is or is not eligible
                /// </para>
                /// </summary>
                public override string Name
                {
                    get { return GetName(); }
                }

                /// <summary>
                /// The name of Monroe
                /// </summary>
                public static string GetName()
                {
                    // This string is also returned by MonroeCity.GetName, so the two share the
                    // name and differ only in type.
                    return "Monroe";
                }
                #endregion

                /// <summary>
                /// The eligible units of Monroe
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    // Builds a new list with three new unit objects on each read.
                    get
                    {
                        List<UnitObject> units = new List<UnitObject>();
                        // Three entries: one city, one township and one village, in that order.
                        units.AddRange(new UnitObject[] {
                            new Units.MonroeCity(),
                            new Units.WhitefordTownship(),
                            new Units.CarletonVillage()
                        });
                        return units;
                    }
                }

                /// <summary>
                /// Inside this class, Monroe refers to the enclosing county class, so
                /// Monroe.GetName gives the county name and not the city's.
                /// </summary>
                public static class Units
                {
                    /// <summary>
                    /// Monroe, MI
                    /// </summary>
                    public class MonroeCity : UnitObject
                    {
                        /// <summary>
                        /// Get the license for Monroe
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Get the license for Monroe
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Monroe.GetName here resolves to the county class, giving county
                            // "Monroe" in MI.
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Monroe.GetName(), UnitedStates.MI);
                            // Example: county "Monroe", unit "Monroe", type City. Switching the
                            // type to County would make its content match the county license.
                            LicenseInformation license = new LicenseInformation(countyLicense, GetName(), UnitType.City);
                            return license;
                        }
                        /// <summary>
                        /// The name of Monroe
                        /// </summary>
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        /// <summary>
                        /// The type of unit Monroe is
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }

                        /// <summary>
                        /// The name of Monroe
                        /// </summary>
                        public static string GetName()
                        {
                            // Equals the county's own name "Monroe". The county license carries
                            // UnitType.County and this one UnitType.City, so the type is all that
                            // keeps them apart.
                            return "Monroe";
                        }
                        /// <summary>
                        /// The type of unit Monroe is
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            // Must match the UnitType.City in GetLicense, and it is what separates
                            // this unit from the county.
                            return UnitType.City;
                        }
                    }

                    /// <summary>
                    /// Whiteford Township, MI
                    /// </summary>
                    public class WhitefordTownship : UnitObject
                    {
                        /// <summary>
                        /// Get the license for Whiteford Township
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Get the license for Whiteford Township
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county part is "Monroe" in MI.
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Monroe.GetName(), UnitedStates.MI);
                            // Example: county "Monroe", unit "Whiteford", type Township.
                            LicenseInformation license = new LicenseInformation(countyLicense, GetName(), UnitType.Township);
                            return license;
                        }
                        /// <summary>
                        /// The name of Whiteford Township
                        /// </summary>
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        /// <summary>
                        /// The type of unit Whiteford Township is
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }

                        /// <summary>
                        /// The name of Whiteford Township
                        /// </summary>
                        public static string GetName()
                        {
                            return "Whiteford";
                        }
                        /// <summary>
                        /// The type of unit Whiteford Township is
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            // Must match the UnitType.Township in GetLicense.
                            return UnitType.Township;
                        }
                    }

                    /// <summary>
                    /// Carleton Village, MI
                    /// </summary>
                    public class CarletonVillage : UnitObject
                    {
                        /// <summary>
                        /// Get the license for Carleton Village
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Get the license for Carleton Village
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county part is "Monroe" in MI.
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Monroe.GetName(), UnitedStates.MI);
                            // Example: county "Monroe", unit "Carleton", type Village.
                            LicenseInformation license = new LicenseInformation(countyLicense, GetName(), UnitType.Village);
                            return license;
                        }
                        /// <summary>
                        /// The name of Carleton Village
                        /// </summary>
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        /// <summary>
                        /// The type of unit Carleton Village is
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }

                        /// <summary>
                        /// The name of Carleton Village
                        /// </summary>
                        public static string GetName()
                        {
                            return "Carleton";
                        }
                        /// <summary>
                        /// The type of unit Carleton Village is
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            // Must match the UnitType.Village in GetLicense.
                            return UnitType.Village;
                        }
                    }
                }
            }
            /// <summary>
            /// The license for Dallebex
            /// </summary>
            public class Dallebex : CountyObject
            {
                #region License Object

                /// <summary>
                /// Get the license for Dallebex
                /// </summary>
                public override LicenseInformation License
                {
                    // A fresh county license is built on each read.
                    get { return GetLicense(); }
                }
                /// <summary>
                /// Get the license for Dallebex
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    // Example: county "Dallebex", state MI.
                    CountyLicenseInformation countyLicense = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    // The unit name is also "Dallebex", with type County. DallebexCity differs
                    // from this only in type.
                    LicenseInformation license = new LicenseInformation(countyLicense, GetName(), UnitType.County);
                    return license;
                }

                /// <summary>
                /// The name of Dallebex
                /// <para>
                /// Used to determine if an object is or is not eligible
                /// </para>
                /// </summary>
                public override string Name
                {
                    get { return GetName(); }
                }

                /// <summary>
                /// The name of Dallebex
                /// </summary>
                public static string GetName()
                {
                    // DallebexCity returns the same string, so the two are told apart only by
                    // type.
                    return "Dallebex";
                }
                #endregion

                /// <summary>
                /// The eligible units of Dallebex
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    // Builds a new list with eight new unit objects on each read.
                    get
                    {
                        List<UnitObject> units = new List<UnitObject>();
                        // Eight entries: five cities, two townships, one village. The class named
                        // CasnoviaTownshipTownship is listed under that name.
                        units.AddRange(new UnitObject[] {
                            new Units.MontagueCity(),
                            new Units.DallebexHeightsCity(),
                            new Units.DallebexCity(),
                            new Units.NortonShoresCity(),
                            new Units.WhitehallCity(),
                            new Units.CasnoviaTownshipTownship(),
                            new Units.LaketonTownship(),
                            new Units.RavennaVillage()
                        });
                        return units;
                    }
                }

                /// <summary>
                /// Every unit here names its county through Dallebex.GetName, which resolves to the
                /// enclosing county class.
                /// </summary>
                public static class Units
                {
                    /// <summary>
                    /// Montague, MI
                    /// </summary>
                    public class MontagueCity : UnitObject
                    {
                        /// <summary>
                        /// Get the license for Montague
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Get the license for Montague
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county part is "Dallebex" in MI.
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Dallebex.GetName(), UnitedStates.MI);
                            // Example: county "Dallebex", unit "Montague", type City.
                            LicenseInformation license = new LicenseInformation(countyLicense, GetName(), UnitType.City);
                            return license;
                        }
                        /// <summary>
                        /// The name of Montague
                        /// </summary>
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        /// <summary>
                        /// The type of unit Montague is
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }

                        /// <summary>
                        /// The name of Montague
                        /// </summary>
                        public static string GetName()
                        {
                            return "Montague";
                        }
                        /// <summary>
                        /// The type of unit Montague is
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            // Must match the UnitType.City in GetLicense.
                            return UnitType.City;
                        }
                    }

                    /// <summary>
                    /// Dallebex Heights, MI
                    /// </summary>
                    public class DallebexHeightsCity : UnitObject
                    {
                        /// <summary>
                        /// Get the license for Dallebex Heights
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Get the license for Dallebex Heights
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county part is "Dallebex" in MI.
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Dallebex.GetName(), UnitedStates.MI);
                            // Example: county "Dallebex", unit "Dallebex Heights", type City.
                            LicenseInformation license = new LicenseInformation(countyLicense, GetName(), UnitType.City);
                            return license;
                        }
                        /// <summary>
                        /// The name of Dallebex Heights
                        /// </summary>
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        /// <summary>
                        /// The type of unit Dallebex Heights is
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }

                        /// <summary>
                        /// The name of Dallebex Heights
                        /// </summary>
                        public static string GetName()
                        {
                            return "Dallebex Heights";
                        }
                        /// <summary>
                        /// The type of unit Dallebex Heights is
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            // Must match the UnitType.City in GetLicense.
                            return UnitType.City;
                        }
                    }

                    /// <summary>
                    /// Dallebex, MI
                    /// </summary>
                    public class DallebexCity : UnitObject
                    {
                        /// <summary>
                        /// Get the license for Dallebex
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Get the license for Dallebex
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Dallebex.GetName resolves to the county class here, not to this
                            // city's own GetName, though both return "Dallebex".
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Dallebex.GetName(), UnitedStates.MI);
                            // Example: county "Dallebex", unit "Dallebex", type City.
                            LicenseInformation license = new LicenseInformation(countyLicense, GetName(), UnitType.City);
                            return license;
                        }
                        /// <summary>
                        /// The name of Dallebex
                        /// </summary>
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        /// <summary>
                        /// The type of unit Dallebex is
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }

                        /// <summary>
                        /// The name of Dallebex
                        /// </summary>
                        public static string GetName()
                        {
                            // Same string as the Dallebex county name. This city license differs
                            // from the county license only by UnitType.City against
                            // UnitType.County.
                            return "Dallebex";
                        }
                        /// <summary>
                        /// The type of unit Dallebex is
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            // Must match the UnitType.City in GetLicense, and it is what separates
                            // this unit from the county license.
                            return UnitType.City;
                        }
                    }

                    /// <summary>
                    /// Norton Shores, MI
                    /// </summary>
                    public class NortonShoresCity : UnitObject
                    {
                        /// <summary>
                        /// Get the license for Norton Shores
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Get the license for Norton Shores
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county part is "Dallebex" in MI.
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Dallebex.GetName(), UnitedStates.MI);
                            // Example: county "Dallebex", unit "Norton Shores", type City.
                            LicenseInformation license = new LicenseInformation(countyLicense, GetName(), UnitType.City);
                            return license;
                        }
                        /// <summary>
                        /// The name of Norton Shores
                        /// </summary>
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        /// <summary>
                        /// The type of unit Norton Shores is
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }

                        /// <summary>
                        /// The name of Norton Shores
                        /// </summary>
                        public static string GetName()
                        {
                            return "Norton Shores";
                        }
                        /// <summary>
                        /// The type of unit Norton Shores is
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            // Must match the UnitType.City in GetLicense.
                            return UnitType.City;
                        }
                    }

                    /// <summary>
                    /// Whitehall, MI
                    /// </summary>
                    public class WhitehallCity : UnitObject
                    {
                        /// <summary>
                        /// Get the license for Whitehall
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Get the license for Whitehall
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county part is "Dallebex" in MI.
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Dallebex.GetName(), UnitedStates.MI);
                            // Example: county "Dallebex", unit "Whitehall", type City.
                            LicenseInformation license = new LicenseInformation(countyLicense, GetName(), UnitType.City);
                            return license;
                        }
                        /// <summary>
                        /// The name of Whitehall
                        /// </summary>
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        /// <summary>
                        /// The type of unit Whitehall is
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }

                        /// <summary>
                        /// The name of Whitehall
                        /// </summary>
                        public static string GetName()
                        {
                            return "Whitehall";
                        }
                        /// <summary>
                        /// The type of unit Whitehall is
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            // Must match the UnitType.City in GetLicense.
                            return UnitType.City;
                        }
                    }

                    /// <summary>
                    /// Casnovia Township, MI
                    /// </summary>
                    public class CasnoviaTownshipTownship : UnitObject
                    {
                        /// <summary>
                        /// Get the license for Casnovia Township Township
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Get the license for Casnovia Township Township
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county part is "Dallebex" in MI.
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Dallebex.GetName(), UnitedStates.MI);
                            // Example: county "Dallebex", unit "Casnovia Township", type Township.
                            LicenseInformation license = new LicenseInformation(countyLicense, GetName(), UnitType.Township);
                            return license;
                        }
                        /// <summary>
                        /// The name of Casnovia Township Township
                        /// </summary>
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        /// <summary>
                        /// The type of unit Casnovia Township Township is
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }

                        /// <summary>
                        /// The name of Casnovia Township Township
                        /// </summary>
                        public static string GetName()
                        {
                            // Here the word "Township" is part of the returned name, while the
                            // other townships return only the place name. The type is still set
                            // separately to Township.
                            return "Casnovia Township";
                        }
                        /// <summary>
                        /// The type of unit Casnovia Township Township is
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            // Must match the UnitType.Township in GetLicense.
                            return UnitType.Township;
                        }
                    }

                    /// <summary>
                    /// Laketon Township, MI
                    /// </summary>
                    public class LaketonTownship : UnitObject
                    {
                        /// <summary>
                        /// Get the license for Laketon Township
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Get the license for Laketon Township
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county part is "Dallebex" in MI.
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Dallebex.GetName(), UnitedStates.MI);
                            // Example: county "Dallebex", unit "Laketon", type Township.
                            LicenseInformation license = new LicenseInformation(countyLicense, GetName(), UnitType.Township);
                            return license;
                        }
                        /// <summary>
                        /// The name of Laketon Township
                        /// </summary>
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        /// <summary>
                        /// The type of unit Laketon Township is
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }

                        /// <summary>
                        /// The name of Laketon Township
                        /// </summary>
                        public static string GetName()
                        {
                            return "Laketon";
                        }
                        /// <summary>
                        /// The type of unit Laketon Township is
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            // Must match the UnitType.Township in GetLicense.
                            return UnitType.Township;
                        }
                    }

                    /// <summary>
                    /// Ravenna Village, MI
                    /// </summary>
                    public class RavennaVillage : UnitObject
                    {
                        /// <summary>
                        /// Get the license for Ravenna Village
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Get the license for Ravenna Village
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county part is "Dallebex" in MI.
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Dallebex.GetName(), UnitedStates.MI);
                            // Example: county "Dallebex", unit "Ravenna", type Village.
                            LicenseInformation license = new LicenseInformation(countyLicense, GetName(), UnitType.Village);
                            return license;
                        }
                        /// <summary>
                        /// The name of Ravenna Village
                        /// </summary>
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        /// <summary>
                        /// The type of unit Ravenna Village is
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }

                        /// <summary>
                        /// The name of Ravenna Village
                        /// </summary>
                        public static string GetName()
                        {
                            return "Ravenna";
                        }
                        /// <summary>
                        /// The type of unit Ravenna Village is
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            // Must match the UnitType.Village in GetLicense.
                            return UnitType.Village;
                        }
                    }
                }
            }
            /// <summary>
            /// The license for Lenawee
            /// </summary>
            public partial class Lenawee : CountyObject
            {
                #region License Object

                /// <summary>
                /// Get the license for Lenawee
                /// </summary>
                public override LicenseInformation License
                {
                    // A fresh county license is built on each read.
                    get { return GetLicense(); }
                }
                /// <summary>
                /// Get the license for Lenawee
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    // Example: county "Lenawee", state MI.
                    CountyLicenseInformation countyLicense = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    // The county name is also the unit name, with type County.
                    LicenseInformation license = new LicenseInformation(countyLicense, GetName(), UnitType.County);
                    return license;
                }

                /// <summary>
                /// The name of Lenawee
                /// <para>
                /// Used to determine if an object is or is not eligible
                /// </para>
                /// </summary>
                public override string Name
                {
                    get { return GetName(); }
                }

                /// <summary>
                /// The name of Lenawee
                /// </summary>
                public static string GetName()
                {
                    // All eight Lenawee units take this string as their county name.
                    return "Lenawee";
                }
                #endregion

                /// <summary>
                /// The eligible units of Lenawee
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    // Builds a new list with eight new unit objects on each read.
                    get
                    {
                        List<UnitObject> units = new List<UnitObject>();
                        // Eight entries: two cities, three townships, three villages. Each one
                        // listed here must exist as a class in Units.
                        units.AddRange(new UnitObject[] {
                            new Units.MorenciCity(),
                            new Units.TecumsehCity(),
                            new Units.CambridgeTownship(),
                            new Units.MadisonTownship(),
                            new Units.MedinaTownship(),
                            new Units.AddisonVillage(),
                            new Units.BlissfieldVillage(),
                            new Units.OnstedVillage()
                        });
                        return units;
                    }
                }

                public static partial class Units
                {
                    /// <summary>
                    /// Morenci, MI
                    /// </summary>
                    public class MorenciCity : UnitObject
                    {
                        /// <summary>
                        /// Get the license for Morenci
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Get the license for Morenci
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county part is "Lenawee" in MI.
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Lenawee.GetName(), UnitedStates.MI);
                            // Example: county "Lenawee", unit "Morenci", type City.
                            LicenseInformation license = new LicenseInformation(countyLicense, GetName(), UnitType.City);
                            return license;
                        }
                        /// <summary>
                        /// The name of Morenci
                        /// </summary>
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        /// <summary>
                        /// The type of unit Morenci is
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }

                        /// <summary>
                        /// The name of Morenci
                        /// </summary>
                        public static string GetName()
                        {
                            return "Morenci";
                        }
                        /// <summary>
                        /// The type of unit Morenci is
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            // Must match the UnitType.City in GetLicense.
                            return UnitType.City;
                        }
                    }

                    /// <summary>
                    /// Tecumseh, MI
                    /// </summary>
                    public class TecumsehCity : UnitObject
                    {
                        /// <summary>
                        /// Get the license for Tecumseh
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Get the license for Tecumseh
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county part is "Lenawee" in MI.
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Lenawee.GetName(), UnitedStates.MI);
                            // Example: county "Lenawee", unit "Tecumseh", type City.
                            LicenseInformation license = new LicenseInformation(countyLicense, GetName(), UnitType.City);
                            return license;
                        }
                        /// <summary>
                        /// The name of Tecumseh
                        /// </summary>
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        /// <summary>
                        /// The type of unit Tecumseh is
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }

                        /// <summary>
                        /// The name of Tecumseh
                        /// </summary>
                        public static string GetName()
                        {
                            return "Tecumseh";
                        }
                        /// <summary>
                        /// The type of unit Tecumseh is
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            // Must match the UnitType.City in GetLicense.
                            return UnitType.City;
                        }
                    }

                    /// <summary>
                    /// Cambridge Township, MI
                    /// </summary>
                    public class CambridgeTownship : UnitObject
                    {
                        /// <summary>
                        /// Get the license for Cambridge Township
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Get the license for Cambridge Township
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county part is "Lenawee" in MI.
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Lenawee.GetName(), UnitedStates.MI);
                            // Example: county "Lenawee", unit "Cambridge", type Township.
                            LicenseInformation license = new LicenseInformation(countyLicense, GetName(), UnitType.Township);
                            return license;
                        }
                        /// <summary>
                        /// The name of Cambridge Township
                        /// </summary>
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        /// <summary>
                        /// The type of unit Cambridge Township is
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }

                        /// <summary>
                        /// The name of Cambridge Township
                        /// </summary>
                        public static string GetName()
                        {
                            return "Cambridge";
                        }
                        /// <summary>
                        /// The type of unit Cambridge Township is
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            // Must match the UnitType.Township in GetLicense.
                            return UnitType.Township;
                        }
                    }

                    /// <summary>
                    /// Madison Township, MI
                    /// </summary>
                    public partial class MadisonTownship : UnitObject
                    {
                        /// <summary>
                        /// Get the license for Madison Township
                        /// </summary>
                        public override LicenseInformation License
                        {
                            // As with the other units, every read builds a new license through the
                            // static GetLicense.
                            get { return GetLicense(); }
                        }
                    }
                }
            }
        }
    }

    
}
