/*
 * Describes Barry County in Michigan and the local units inside it as fixed records in code for
 * the licensing model. The county and each unit expose a name, a unit type and a
 * LicenseInformation value through static methods, and the instance overrides forward to those
 * statics, so the same data can be read with or without an instance. Each License value is built
 * fresh on every read from a CountyLicenseInformation that pairs the county name with the MI state
 * value. The county's UnitList getter links the two levels by creating one instance of each listed
 * unit class in a fixed order.
 */
using System.Collections.Generic;

namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan : StateObject
        {
            public partial class Barry : CountyObject
            {
                /// <summary>
                /// Each read calls GetLicense again, so callers get a new LicenseInformation every
                /// time and never a cached one.
                /// </summary>
                public override LicenseInformation License => GetLicense();
                public static LicenseInformation GetLicense()
                {
                    // The county record is keyed by this county's name plus the state value; every
                    // unit below rebuilds the same pair, so all of them point at the same county.
                    CountyLicenseInformation countyName = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    // The county passes its own name both as the county and as the unit name, and
                    // marks itself UnitType.County; for this class that gives county "Barry", unit
                    // "Barry", type County.
                    LicenseInformation returnValue = new LicenseInformation(countyName, GetName(), UnitType.County);
                    return returnValue;
                }

                /// <summary>
                /// Forwards to the static GetName so instance and static callers see the same
                /// string.
                /// </summary>
                public override string Name => GetName();

                public static string GetName()
                {
                    return "Barry";
                }

                /// <summary>
                /// Builds a new list and new unit instances on every access, so adding to or
                /// removing from the returned list does not change what later reads return.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        List<UnitObject> returnValue = new List<UnitObject>();
                        // The order of this array is the order callers see: the city first, then
                        // the townships, then the village. Anything that indexes into the list
                        // depends on that order.
                        returnValue.AddRange(new UnitObject[] { new Units.HastingsCity(), new Units.HopeTownship(), new Units.PrairievilleTownship(), new Units.ThornappleTownship(), new Units.YankeeSpringsTownship(), new Units.MiddlevilleVillage() });
                        return returnValue;
                    }
                }

                public static partial class Units
                {
                    public partial class HastingsCity : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            // The full Licensing path is needed here because, inside Barry, the
                            // bare name UnitList would resolve to the county's UnitList property.
                            // An unqualified GetName() would return this unit's own "Hastings"
                            // instead of the county name.
                            CountyLicenseInformation countyName = new CountyLicenseInformation(Licensing.UnitList.Michigan.Barry.GetName(), UnitedStates.MI);
                            // The unit type is written here as a literal and must match what
                            // GetUnitType returns, or License and UnitType disagree for the same
                            // unit; for Hastings both are City.
                            LicenseInformation returnValue = new LicenseInformation(countyName, GetName(), UnitType.City);
                            return returnValue;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();

                        public static string GetName()
                        {
                            return "Hastings";
                        }

                        /// <summary>
                        /// Static, so it can be used without an instance; the UnitType override
                        /// above forwards to it.
                        /// </summary>
                        public new static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }

                    public partial class HopeTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyName = new CountyLicenseInformation(Licensing.UnitList.Michigan.Barry.GetName(), UnitedStates.MI);
                            // Produces county "Barry" with unit "Hope" of type Township, the same
                            // shape as Hastings but with the Township literal.
                            LicenseInformation returnValue = new LicenseInformation(countyName, GetName(), UnitType.Township);
                            return returnValue;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();

                        public static string GetName()
                        {
                            return "Hope";
                        }

                        public static new UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public partial class PrairievilleTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyName = new CountyLicenseInformation(Licensing.UnitList.Michigan.Barry.GetName(), UnitedStates.MI);
                            LicenseInformation returnValue = new LicenseInformation(countyName, GetName(), UnitType.Township);
                            return returnValue;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();

                        public static string GetName()
                        {
                            return "Prairieville";
                        }

                        public static new UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public partial class ThornappleTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyName = new CountyLicenseInformation(Licensing.UnitList.Michigan.Barry.GetName(), UnitedStates.MI);
                            LicenseInformation returnValue = new LicenseInformation(countyName, GetName(), UnitType.Township);
                            return returnValue;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();

                        public static string GetName()
                        {
                            return "Thornapple";
                        }

                        public static new UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public partial class YankeeSpringsTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyName = new CountyLicenseInformation(Licensing.UnitList.Michigan.Barry.GetName(), UnitedStates.MI);
                            LicenseInformation returnValue = new LicenseInformation(countyName, GetName(), UnitType.Township);
                            return returnValue;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();

                        public static string GetName()
                        {
                            // The name contains a space and is passed into the license unchanged.
                            return "Yankee Springs";
                        }

                        public static new UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public partial class MiddlevilleVillage : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyName = new CountyLicenseInformation(Licensing.UnitList.Michigan.Barry.GetName(), UnitedStates.MI);
                            // Passes UnitType.Village, matching GetUnitType below; Middleville is
                            // the one village class in this county's list.
                            LicenseInformation returnValue = new LicenseInformation(countyName, GetName(), UnitType.Village);
                            return returnValue;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();

                        public static string GetName()
                        {
                            return "Middleville";
                        }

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
