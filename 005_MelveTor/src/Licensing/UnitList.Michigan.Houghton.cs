/*
 * Describes Houghton County in Michigan and its listed local units as fixed records for the
 * licensing model. Names and unit types come from static methods, and the overrides inherited from
 * CountyObject and UnitObject forward to them, so the values match whether they are read
 * statically or per instance. A License read always builds a new LicenseInformation from a
 * CountyLicenseInformation holding the county name and the MI state value, together with the
 * unit's name and type. The county's UnitList getter ties things together by creating one instance
 * of each listed unit class in a fixed order.
 */
using System.Collections.Generic;

namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan : StateObject
        {
            public partial class Houghton : CountyObject
            {
                /// <summary>
                /// Each read calls GetLicense, so nothing is cached between reads.
                /// </summary>
                public override LicenseInformation License => GetLicense();
                public static LicenseInformation GetLicense()
                {
                    // The county and the state value together form the key that every unit below
                    // rebuilds with the same arguments.
                    CountyLicenseInformation countyName = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    // Gives county "Houghton", unit "Houghton", type County; the city class
                    // returns the same name and differs only by type.
                    LicenseInformation returnValue = new LicenseInformation(countyName, GetName(), UnitType.County);
                    return returnValue;
                }

                public override string Name => GetName();

                public static string GetName()
                {
                    // Shared by the county license and by each unit's license below, so changing
                    // it changes the county recorded in all of them.
                    return "Houghton";
                }

                /// <summary>
                /// A new list with new instances is created on every access, so a caller cannot
                /// change what later reads return.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        List<UnitObject> returnValue = new List<UnitObject>();
                        // Nine entries in a fixed order: the city, then the townships, then a
                        // village, which is the order callers enumerate.
                        returnValue.AddRange(new UnitObject[] { new Units.HoughtonCity(), new Units.AdamsTownship(), new Units.CalumetTownship(), new Units.DuncanTownship(), new Units.OsceolaTownship(), new Units.PortageTownship(), new Units.StantonTownship(), new Units.TorchLakeTownship(), new Units.LakeLindenVillage() });
                        return returnValue;
                    }
                }

                public static partial class Units
                {
                    public partial class HoughtonCity : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            // The full path is required: a bare UnitList inside this county
                            // resolves to the county's UnitList property, and a plain GetName()
                            // would give the unit's own name.
                            CountyLicenseInformation countyName = new CountyLicenseInformation(Licensing.UnitList.Michigan.Houghton.GetName(), UnitedStates.MI);
                            // Gives county "Houghton", unit "Houghton", type City, which is set
                            // apart from the county's own license by the type alone.
                            LicenseInformation returnValue = new LicenseInformation(countyName, GetName(), UnitType.City);
                            return returnValue;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();

                        public static string GetName()
                        {
                            return "Houghton";
                        }

                        /// <summary>
                        /// The value must match the City literal in GetLicense so the License and
                        /// UnitType of one instance agree.
                        /// </summary>
                        public new static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }

                    public partial class AdamsTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyName = new CountyLicenseInformation(Licensing.UnitList.Michigan.Houghton.GetName(), UnitedStates.MI);
                            // Gives county "Houghton", unit "Adams", type Township.
                            LicenseInformation returnValue = new LicenseInformation(countyName, GetName(), UnitType.Township);
                            return returnValue;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();

                        public static string GetName()
                        {
                            return "Adams";
                        }

                        /// <summary>
                        /// Static, so it can be used without an instance; the UnitType override
                        /// above forwards to it.
                        /// </summary>
                        public static new UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public partial class CalumetTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyName = new CountyLicenseInformation(Licensing.UnitList.Michigan.Houghton.GetName(), UnitedStates.MI);
                            // Gives county "Houghton", unit "Calumet", type Township.
                            LicenseInformation returnValue = new LicenseInformation(countyName, GetName(), UnitType.Township);
                            return returnValue;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();

                        public static string GetName()
                        {
                            return "Calumet";
                        }

                        public static new UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public partial class DuncanTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyName = new CountyLicenseInformation(Licensing.UnitList.Michigan.Houghton.GetName(), UnitedStates.MI);
                            // Gives county "Houghton", unit "Duncan", type Township.
                            LicenseInformation returnValue = new LicenseInformation(countyName, GetName(), UnitType.Township);
                            return returnValue;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();

                        public static string GetName()
                        {
                            return "Duncan";
                        }

                        public static new UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public partial class OsceolaTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyName = new CountyLicenseInformation(Licensing.UnitList.Michigan.Houghton.GetName(), UnitedStates.MI);
                            // Gives county "Houghton", unit "Osceola", type Township.
                            LicenseInformation returnValue = new LicenseInformation(countyName, GetName(), UnitType.Township);
                            return returnValue;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();

                        public static string GetName()
                        {
                            return "Osceola";
                        }

                        public static new UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public partial class PortageTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyName = new CountyLicenseInformation(Licensing.UnitList.Michigan.Houghton.GetName(), UnitedStates.MI);
                            // Gives county "Houghton", unit "Portage", type Township.
                            LicenseInformation returnValue = new LicenseInformation(countyName, GetName(), UnitType.Township);
                            return returnValue;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();

                        public static string GetName()
                        {
                            return "Portage";
                        }

                        public static new UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public partial class StantonTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyName = new CountyLicenseInformation(Licensing.UnitList.Michigan.Houghton.GetName(), UnitedStates.MI);
                            // Gives county "Houghton", unit "Stanton", type Township.
                            LicenseInformation returnValue = new LicenseInformation(countyName, GetName(), UnitType.Township);
                            return returnValue;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();

                        public static string GetName()
                        {
                            return "Stanton";
                        }

                        public static new UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public partial class TorchLakeTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyName = new CountyLicenseInformation(Licensing.UnitList.Michigan.Houghton.GetName(), UnitedStates.MI);
                            // Gives county "Houghton", unit "Torch Lake", type Township; the space
                            // in the name is carried into the license unchanged.
                            LicenseInformation returnValue = new LicenseInformation(countyName, GetName(), UnitType.Township);
                            return returnValue;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();

                        public static string GetName()
                        {
                            return "Torch Lake";
                        }

                        /// <summary>
                        /// Kept equal to the Township literal passed in GetLicense above.
                        /// </summary>
                        public static new UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                }
            }
        }
    }
}
