/*
 * Describes Hillsdale County in Michigan and the cities, townships and village it lists as fixed
 * records used by the licensing model. Each class supplies its name and unit type through static
 * methods, and the instance properties forward to them. Every License read builds a new
 * LicenseInformation from a CountyLicenseInformation that holds the county name and the MI state
 * value, plus the unit's own name and type. The county's UnitList getter creates one instance of
 * each listed unit class, so walking that list reaches every unit's license data through the
 * shared UnitObject overrides.
 */
using System.Collections.Generic;

namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan : StateObject
        {
            public partial class Hillsdale : CountyObject
            {
                /// <summary>
                /// Recomputed on every read; two reads give two separate LicenseInformation objects
                /// with equal contents.
                /// </summary>
                public override LicenseInformation License => GetLicense();
                public static LicenseInformation GetLicense()
                {
                    // Builds the county key from this county's name and the state value; the units
                    // below build the same pair so their licenses refer back to this county.
                    CountyLicenseInformation countyName = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    // For the county itself, the unit name equals the county name and the type is
                    // County, giving county "Hillsdale", unit "Hillsdale", type County.
                    LicenseInformation returnValue = new LicenseInformation(countyName, GetName(), UnitType.County);
                    return returnValue;
                }

                public override string Name => GetName();

                /// <summary>
                /// The city class below returns the same string, so a name alone does not tell the
                /// county from the city; the unit type is what separates them.
                /// </summary>
                public static string GetName()
                {
                    return "Hillsdale";
                }

                /// <summary>
                /// A fresh list with fresh instances is built on every access; changes a caller
                /// makes to it are not kept.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        List<UnitObject> returnValue = new List<UnitObject>();
                        // Eight entries in a fixed order: three cities, then four townships, then
                        // one village. Callers that rely on position see this order.
                        returnValue.AddRange(new UnitObject[] { new Units.HillsdaleCity(), new Units.LitchfieldCity(), new Units.ReadingCity(), new Units.AmboyTownship(), new Units.JeffersonTownship(), new Units.MoscowTownship(), new Units.SomersetTownship(), new Units.JonesvilleVillage() });
                        return returnValue;
                    }
                }

                public static partial class Units
                {
                    public partial class HillsdaleCity : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            // The fully qualified path reaches the county's GetName; inside this
                            // class a plain GetName() would return the unit's own name, and a bare
                            // UnitList would resolve to the county's UnitList property.
                            CountyLicenseInformation countyName = new CountyLicenseInformation(Licensing.UnitList.Michigan.Hillsdale.GetName(), UnitedStates.MI);
                            // Gives county "Hillsdale", unit "Hillsdale", type City, which differs
                            // from the county's own license only in the type.
                            LicenseInformation returnValue = new LicenseInformation(countyName, GetName(), UnitType.City);
                            return returnValue;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();

                        public static string GetName()
                        {
                            return "Hillsdale";
                        }

                        /// <summary>
                        /// The literal City here and the one passed in GetLicense must be changed
                        /// together to keep License and UnitType consistent.
                        /// </summary>
                        public new static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }

                    public partial class LitchfieldCity : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyName = new CountyLicenseInformation(Licensing.UnitList.Michigan.Hillsdale.GetName(), UnitedStates.MI);
                            // Gives county "Hillsdale", unit "Litchfield", type City.
                            LicenseInformation returnValue = new LicenseInformation(countyName, GetName(), UnitType.City);
                            return returnValue;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();

                        public static string GetName()
                        {
                            return "Litchfield";
                        }

                        public new static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }

                    public partial class ReadingCity : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyName = new CountyLicenseInformation(Licensing.UnitList.Michigan.Hillsdale.GetName(), UnitedStates.MI);
                            // Gives county "Hillsdale", unit "Reading", type City; same pattern as
                            // the other two cities.
                            LicenseInformation returnValue = new LicenseInformation(countyName, GetName(), UnitType.City);
                            return returnValue;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();

                        public static string GetName()
                        {
                            return "Reading";
                        }

                        public new static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }

                    public partial class AmboyTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyName = new CountyLicenseInformation(Licensing.UnitList.Michigan.Hillsdale.GetName(), UnitedStates.MI);
                            // Townships pass UnitType.Township as a literal, matching what
                            // GetUnitType returns below.
                            LicenseInformation returnValue = new LicenseInformation(countyName, GetName(), UnitType.Township);
                            return returnValue;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();

                        public static string GetName()
                        {
                            return "Amboy";
                        }

                        /// <summary>
                        /// Static so the type is available without creating an instance; the
                        /// UnitType override forwards here.
                        /// </summary>
                        public static new UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public partial class JeffersonTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyName = new CountyLicenseInformation(Licensing.UnitList.Michigan.Hillsdale.GetName(), UnitedStates.MI);
                            // Gives county "Hillsdale", unit "Jefferson", type Township.
                            LicenseInformation returnValue = new LicenseInformation(countyName, GetName(), UnitType.Township);
                            return returnValue;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();

                        public static string GetName()
                        {
                            return "Jefferson";
                        }

                        public static new UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public partial class MoscowTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyName = new CountyLicenseInformation(Licensing.UnitList.Michigan.Hillsdale.GetName(), UnitedStates.MI);
                            // Gives county "Hillsdale", unit "Moscow", type Township.
                            LicenseInformation returnValue = new LicenseInformation(countyName, GetName(), UnitType.Township);
                            return returnValue;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();

                        public static string GetName()
                        {
                            return "Moscow";
                        }

                        public static new UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public partial class SomersetTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyName = new CountyLicenseInformation(Licensing.UnitList.Michigan.Hillsdale.GetName(), UnitedStates.MI);
                            // Gives county "Hillsdale", unit "Somerset", type Township.
                            LicenseInformation returnValue = new LicenseInformation(countyName, GetName(), UnitType.Township);
                            return returnValue;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();

                        public static string GetName()
                        {
                            return "Somerset";
                        }

                        public static new UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public partial class JonesvilleVillage : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyName = new CountyLicenseInformation(Licensing.UnitList.Michigan.Hillsdale.GetName(), UnitedStates.MI);
                            // The only class in this county's list that passes UnitType.Village;
                            // it must stay matched with GetUnitType below.
                            LicenseInformation returnValue = new LicenseInformation(countyName, GetName(), UnitType.Village);
                            return returnValue;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();

                        public static string GetName()
                        {
                            return "Jonesville";
                        }

                        /// <summary>
                        /// Returns Village, the same value GetLicense writes into the license.
                        /// </summary>
                        public new static UnitType GetUnitType()
                        {
                            return UnitType.Village;
                        }
                    }
                }
            }
        }
    }
}
