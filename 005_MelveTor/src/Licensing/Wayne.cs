/*
 * Defines Wayne County, Michigan, as a CountyObject with 27 nested unit classes, 18 cities and 9
 * townships, each giving a name, a unit type and a license record. The county and each unit have
 * instance properties that forward to static GetName, GetLicense and GetUnitType methods, so the
 * same values are available from an instance or from the type. Each unit's GetLicense builds a
 * CountyLicenseInformation from Michigan.Wayne.GetName() and state MI, then pairs it in a
 * LicenseInformation with the unit's own name and a type literal. The UnitList getter creates
 * every unit class, in a fixed order, on each read.
 */
using System.Collections.Generic;

namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan
        {
            /// <summary>
            /// Not declared partial, unlike CountyOf, so all of Wayne's members are in this
            /// declaration.
            /// </summary>
            public class Wayne : CountyObject
            {
                /// <summary>
                /// Calls GetLicense on every read; there is no stored license.
                /// </summary>
                public override LicenseInformation License
                {
                    get
                    {
                        return GetLicense();
                    }
                }
                /// <summary>
                /// Example: the county record is "Wayne" with MI, and the license name is "Wayne"
                /// with type County, so the county is licensed as its own unit.
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    // GetName here is Wayne.GetName, because this method sits directly in Wayne
                    // and not inside a unit.
                    CountyLicenseInformation county = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    LicenseInformation license = new LicenseInformation(county, GetName(), UnitType.County);
                    return license;
                }
                public override string Name
                {
                    get
                    {
                        return GetName();
                    }
                }
                /// <summary>
                /// Every nested unit reads this literal through Michigan.Wayne.GetName, so renaming
                /// it changes the county record of all 27 unit licenses.
                /// </summary>
                public static string GetName()
                {
                    return "Wayne";
                }
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        // A new list is made on each call, so a caller can change the returned
                        // list without affecting later reads.
                        List<UnitObject> _list = new List<UnitObject>();
                        // Units here resolves to Wayne.Units, so this FenneroCity is Wayne's and
                        // not CountyOf's. The order is 18 cities followed by 9 townships.
                        // NorthvilleCity and NorthvilleTownship are both named "Northville" and
                        // differ only in UnitType.
                        _list.AddRange(new UnitObject[]
                            {
                                new Units.DearbornHeightsCity()
                                , new Units.DearbornCity()
                                , new Units.FenneroCity()
                                , new Units.EcorseCity()
                                , new Units.GrossePointeWoodsCity()
                                , new Units.GrossePointeCity()
                                , new Units.HarperWoodsCity()
                                , new Units.InksterCity()
                                , new Units.LincolnParkCity()
                                , new Units.LivoniaCity()
                                , new Units.NorthvilleCity()
                                , new Units.PlymouthCity()
                                , new Units.RiverRougeCity()
                                , new Units.RiverviewCity()
                                , new Units.RockwoodCity()
                                , new Units.SouthgateCity()
                                , new Units.LanvafenCity()
                                , new Units.WoodhavenCity()
                                , new Units.BrownstownCharterTownshipTownship()
                                , new Units.BrownstownCharterTownship()
                                , new Units.BrownstownTownship()
                                , new Units.CantonTownship()
                                , new Units.GrossIleTownship()
                                , new Units.GrosseIleTownship()
                                , new Units.NorthvilleTownship()
                                , new Units.RedfordTownship()
                                , new Units.VanBurenTownship()
                            });
                        return _list;
                    }
                }
                /// <summary>
                /// A static class that only groups the unit types; it cannot be instantiated, but
                /// each nested class can.
                /// </summary>
                public static class Units
                {
                    /// <summary>
                    /// The first entry in UnitList. Its two-word name "Dearborn Heights" keeps its
                    /// space in the license.
                    /// </summary>
                    public class DearbornHeightsCity : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Example: county "Wayne", state MI, unit "Dearborn Heights", type City.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Michigan.Wayne is written out because a bare GetName inside a unit
                            // binds to the unit's own method and would put "Dearborn Heights" in
                            // the county field.
                            CountyLicenseInformation county = new CountyLicenseInformation(Michigan.Wayne.GetName(), UnitedStates.MI);
                            // City is a literal here and again in GetUnitType, so the two must
                            // change together.
                            LicenseInformation license = new LicenseInformation(county, GetName(), UnitType.City);
                            return license;
                        }
                        public override string Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Forwards to the static GetUnitType, so Name, UnitType and License all
                        /// come from static members.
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
                            return "Dearborn Heights";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// A separate unit from DearbornHeightsCity. "Dearborn" is a prefix of
                    /// "Dearborn Heights", so only an exact name comparison tells them apart.
                    /// </summary>
                    public class DearbornCity : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Example: county "Wayne", state MI, unit "Dearborn", type City.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation county = new CountyLicenseInformation(Michigan.Wayne.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(county, GetName(), UnitType.City);
                            return license;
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
                            // The exact string that separates this unit from "Dearborn Heights".
                            return "Dearborn";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// Wayne city "Fennero". A separate class with the same simple name exists
                    /// under CountyOf.Units, so outside this county it must be qualified as
                    /// Michigan.Wayne.Units.FenneroCity to pick this one.
                    /// </summary>
                    public class FenneroCity : UnitObject
                    {
                        /// <summary>
                        /// Builds a new record on each read, through the static GetLicense below.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Example: county "Wayne", state MI, unit "Fennero", type City.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // The county field comes from Michigan.Wayne, so this FenneroCity's
                            // license names Wayne whatever other classes named FenneroCity return.
                            CountyLicenseInformation county = new CountyLicenseInformation(Michigan.Wayne.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(county, GetName(), UnitType.City);
                            return license;
                        }
                        public override string Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Returns City through GetUnitType, the same kind that GetLicense passes.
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
                            // The unit name that goes into the license; the county name is added
                            // separately.
                            return "Fennero";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// The fourth entry in UnitList, a city.
                    /// </summary>
                    public class EcorseCity : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Example: county "Wayne", state MI, unit "Ecorse", type City.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation county = new CountyLicenseInformation(Michigan.Wayne.GetName(), UnitedStates.MI);
                            // GetName binds to EcorseCity.GetName here, which gives "Ecorse"; the
                            // county name came from the qualified call above.
                            LicenseInformation license = new LicenseInformation(county, GetName(), UnitType.City);
                            return license;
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
                            return "Ecorse";
                        }
                        /// <summary>
                        /// Must stay City so that UnitType agrees with the license type.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// Listed before GrossePointeCity in UnitList; the two names differ by the word
                    /// "Woods".
                    /// </summary>
                    public class GrossePointeWoodsCity : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Example: county "Wayne", state MI, unit "Grosse Pointe Woods", type
                        /// City.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation county = new CountyLicenseInformation(Michigan.Wayne.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(county, GetName(), UnitType.City);
                            return license;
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
                            // A three-word name, stored with its spaces exactly as shown.
                            return "Grosse Pointe Woods";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// The shorter "Grosse Pointe" name, which is a prefix of
                    /// GrossePointeWoodsCity's name.
                    /// </summary>
                    public class GrossePointeCity : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Example: county "Wayne", state MI, unit "Grosse Pointe", type City.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation county = new CountyLicenseInformation(Michigan.Wayne.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(county, GetName(), UnitType.City);
                            return license;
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
                            return "Grosse Pointe";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// A city with the two-word name "Harper Woods".
                    /// </summary>
                    public class HarperWoodsCity : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Example: county "Wayne", state MI, unit "Harper Woods", type City.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation county = new CountyLicenseInformation(Michigan.Wayne.GetName(), UnitedStates.MI);
                            // City is fixed here rather than read from GetUnitType; both say City.
                            LicenseInformation license = new LicenseInformation(county, GetName(), UnitType.City);
                            return license;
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
                            return "Harper Woods";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// The eighth entry in UnitList, a city.
                    /// </summary>
                    public class InksterCity : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Example: county "Wayne", state MI, unit "Inkster", type City.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation county = new CountyLicenseInformation(Michigan.Wayne.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(county, GetName(), UnitType.City);
                            return license;
                        }
                        public override string Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Instance view of the static GetUnitType, which gives City.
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
                            return "Inkster";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// A city with the two-word name "Lincoln Park".
                    /// </summary>
                    public class LincolnParkCity : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Example: county "Wayne", state MI, unit "Lincoln Park", type City.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation county = new CountyLicenseInformation(Michigan.Wayne.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(county, GetName(), UnitType.City);
                            return license;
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
                            return "Lincoln Park";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// A city unit, placed after LincolnParkCity in UnitList.
                    /// </summary>
                    public class LivoniaCity : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Example: county "Wayne", state MI, unit "Livonia", type City.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation county = new CountyLicenseInformation(Michigan.Wayne.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(county, GetName(), UnitType.City);
                            return license;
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
                            // The name alone; the license combines it with "Wayne" and MI.
                            return "Livonia";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// The city half of the two "Northville" units. NorthvilleTownship has the same
                    /// name, so only UnitType or the license type tells them apart.
                    /// </summary>
                    public class NorthvilleCity : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Example: county "Wayne", state MI, unit "Northville", type City,
                        /// compared with "Northville", type Township, for NorthvilleTownship.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation county = new CountyLicenseInformation(Michigan.Wayne.GetName(), UnitedStates.MI);
                            // The City literal is what separates this license from
                            // NorthvilleTownship's, which has the same county and unit name.
                            LicenseInformation license = new LicenseInformation(county, GetName(), UnitType.City);
                            return license;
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
                            // The same string as NorthvilleTownship.GetName, so a lookup by name
                            // alone finds two Wayne units.
                            return "Northville";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// A city unit, placed after NorthvilleCity in UnitList.
                    /// </summary>
                    public class PlymouthCity : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Example: county "Wayne", state MI, unit "Plymouth", type City.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation county = new CountyLicenseInformation(Michigan.Wayne.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(county, GetName(), UnitType.City);
                            return license;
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
                            return "Plymouth";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// A city with the two-word name "River Rouge".
                    /// </summary>
                    public class RiverRougeCity : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Example: county "Wayne", state MI, unit "River Rouge", type City.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation county = new CountyLicenseInformation(Michigan.Wayne.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(county, GetName(), UnitType.City);
                            return license;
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
                            return "River Rouge";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// The one-word "Riverview", a separate unit from RiverRougeCity.
                    /// </summary>
                    public class RiverviewCity : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Example: county "Wayne", state MI, unit "Riverview", type City.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation county = new CountyLicenseInformation(Michigan.Wayne.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(county, GetName(), UnitType.City);
                            return license;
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
                            return "Riverview";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// A city unit, listed after RiverviewCity.
                    /// </summary>
                    public class RockwoodCity : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Example: county "Wayne", state MI, unit "Rockwood", type City.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation county = new CountyLicenseInformation(Michigan.Wayne.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(county, GetName(), UnitType.City);
                            return license;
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
                            return "Rockwood";
                        }
                        public static UnitType GetUnitType()
                        {
                            // Keep equal to the City literal in GetLicense.
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// A city unit, listed before LanvafenCity.
                    /// </summary>
                    public class SouthgateCity : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Example: county "Wayne", state MI, unit "Southgate", type City.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation county = new CountyLicenseInformation(Michigan.Wayne.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(county, GetName(), UnitType.City);
                            return license;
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
                            return "Southgate";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// Wayne city "Lanvafen".
                    /// </summary>
                    public class LanvafenCity : UnitObject
                    {
                        /// <summary>
                        /// Calls GetLicense on every read, so there is no shared instance between
                        /// reads.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Example: county "Wayne", state MI, unit "Lanvafen", type City.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Uses the same Wayne county record as every other Wayne unit.
                            CountyLicenseInformation county = new CountyLicenseInformation(Michigan.Wayne.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(county, GetName(), UnitType.City);
                            return license;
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
                            return "Lanvafen";
                        }
                        public static UnitType GetUnitType()
                        {
                            // City, which matches the kind that GetLicense passes.
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// The last of the 18 cities in UnitList; the townships follow it.
                    /// </summary>
                    public class WoodhavenCity : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Example: county "Wayne", state MI, unit "Woodhaven", type City.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation county = new CountyLicenseInformation(Michigan.Wayne.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(county, GetName(), UnitType.City);
                            return license;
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
                            return "Woodhaven";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// The first of the three Brownstown townships. Its name, "Brownstown Charter
                    /// Township", includes the word "Township" inside the string.
                    /// </summary>
                    public class BrownstownCharterTownshipTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Example: county "Wayne", state MI, unit "Brownstown Charter Township",
                        /// type Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation county = new CountyLicenseInformation(Michigan.Wayne.GetName(), UnitedStates.MI);
                            // Township is the literal here, as it is for all nine Wayne townships.
                            LicenseInformation license = new LicenseInformation(county, GetName(), UnitType.Township);
                            return license;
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
                            // The longest of the three Brownstown names; it differs from
                            // BrownstownCharterTownship's "Brownstown Charter" only by the suffix.
                            return "Brownstown Charter Township";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// The second Brownstown entry, named "Brownstown Charter".
                    /// </summary>
                    public class BrownstownCharterTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Example: county "Wayne", state MI, unit "Brownstown Charter", type
                        /// Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation county = new CountyLicenseInformation(Michigan.Wayne.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(county, GetName(), UnitType.Township);
                            return license;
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
                            // A prefix of "Brownstown Charter Township", so only an exact
                            // comparison tells the two apart.
                            return "Brownstown Charter";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// The third Brownstown entry, with the bare name "Brownstown".
                    /// </summary>
                    public class BrownstownTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Example: county "Wayne", state MI, unit "Brownstown", type Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation county = new CountyLicenseInformation(Michigan.Wayne.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(county, GetName(), UnitType.Township);
                            return license;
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
                            // A prefix of both other Brownstown names; all three appear in
                            // UnitList as separate units.
                            return "Brownstown";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// A township unit, listed after the Brownstown entries.
                    /// </summary>
                    public class CantonTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Example: county "Wayne", state MI, unit "Canton", type Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation county = new CountyLicenseInformation(Michigan.Wayne.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(county, GetName(), UnitType.Township);
                            return license;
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
                            return "Canton";
                        }
                        public static UnitType GetUnitType()
                        {
                            // Must stay Township to match the GetLicense literal.
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// A township named "Gross Ile"; it is a separate class and entry from
                    /// GrosseIleTownship.
                    /// </summary>
                    public class GrossIleTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Example: county "Wayne", state MI, unit "Gross Ile", type Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation county = new CountyLicenseInformation(Michigan.Wayne.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(county, GetName(), UnitType.Township);
                            return license;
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
                            // The string "Gross Ile" differs from GrosseIleTownship's "Grosse Ile"
                            // by one letter, so the two give separate names.
                            return "Gross Ile";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// A township named "Grosse Ile", listed right after GrossIleTownship.
                    /// </summary>
                    public class GrosseIleTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Example: county "Wayne", state MI, unit "Grosse Ile", type Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation county = new CountyLicenseInformation(Michigan.Wayne.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(county, GetName(), UnitType.Township);
                            return license;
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
                            return "Grosse Ile";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// The township half of the "Northville" pair; NorthvilleCity has the same name
                    /// with type City.
                    /// </summary>
                    public class NorthvilleTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Example: county "Wayne", state MI, unit "Northville", type Township. The
                        /// type is the only field that differs from NorthvilleCity's license.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation county = new CountyLicenseInformation(Michigan.Wayne.GetName(), UnitedStates.MI);
                            // Township is what keeps this license distinct from NorthvilleCity's,
                            // so it must not change to City.
                            LicenseInformation license = new LicenseInformation(county, GetName(), UnitType.Township);
                            return license;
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
                            // The same string as NorthvilleCity.GetName; this is left as it
                            // stands.
                            return "Northville";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// A township unit, next to last in UnitList.
                    /// </summary>
                    public class RedfordTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Example: county "Wayne", state MI, unit "Redford", type Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation county = new CountyLicenseInformation(Michigan.Wayne.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(county, GetName(), UnitType.Township);
                            return license;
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
                            return "Redford";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// The last entry in UnitList.
                    /// </summary>
                    public class VanBurenTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Example: county "Wayne", state MI, unit "Van Buren", type Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation county = new CountyLicenseInformation(Michigan.Wayne.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(county, GetName(), UnitType.Township);
                            return license;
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
                            // A two-word name, kept with its space.
                            return "Van Buren";
                        }
                        public static UnitType GetUnitType()
                        {
                            // Township, matching the literal in GetLicense above.
                            return UnitType.Township;
                        }
                    }
                }
            }
        }
    }
}
