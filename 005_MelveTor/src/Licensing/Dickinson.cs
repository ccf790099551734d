/*
 * Describes Dickinson County in Michigan and the four local units inside it, one city and three
 * townships, as nested classes. The county class gives its own license record, its name and a list
 * of unit instances. Each class under Units gives a license record, a name and a unit type. Every
 * license record is built in two steps: a county record from the county name and the state value
 * MI, then an outer record that wraps it with the unit's own name and type. Nothing is stored, so
 * each property read builds new objects.
 */
using System.Collections.Generic;

namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan : StateObject
        {
            public class Dickinson : CountyObject
            {
                /// <summary>
                /// Calls the static GetLicense on every read, so two reads give two separate
                /// records rather than one shared object.
                /// </summary>
                public override LicenseInformation License => GetLicense();
                /// <summary>
                /// Static, so a caller can get the county's record without an instance. The county
                /// name fills both slots: the inner record gets "Dickinson" with MI, and the outer
                /// record also names the unit "Dickinson", with type County, which marks the county
                /// itself.
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    CountyLicenseInformation temp = new CountyLicenseInformation(GetName(), UnitedStates.MI);

                    LicenseInformation temp2 = new LicenseInformation(temp, Dickinson.GetName(), UnitType.County);

                    return temp2;
                }

                public override string Name => GetName();
                /// <summary>
                /// This is also the county name for all four unit records below, because they call
                /// Dickinson.GetName; a change here reaches every one of them.
                /// </summary>
                public static string GetName() => "Dickinson";

                /// <summary>
                /// Each read makes a new list of fresh instances in the order written: the city
                /// first, then the three townships. The list is not kept, so any change a caller
                /// makes to it is gone on the next read.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        List<UnitObject> result = new List<UnitObject>();

                        result.AddRange(new UnitObject[] {
                            new Units.IronMountainCity(),
                            new Units.BreenTownship(),
                            new Units.BreitungTownship(),
                            new Units.FelchTownship()
                        });

                        return result;
                    }
                }

                public static class Units
                {
                    public class IronMountainCity : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        /// <summary>
                        /// Traced: the inner record is ("Dickinson", MI), and the outer record adds
                        /// the name "Iron Mountain" and type City.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation temp = new CountyLicenseInformation(Dickinson.GetName(), UnitedStates.MI);

                            // City is written here apart from GetUnitType below. Both give City
                            // now, but changing only one would make License and UnitType report
                            // different types for this unit.
                            LicenseInformation temp2 = new LicenseInformation(temp, IronMountainCity.GetName(), UnitType.City);

                            return temp2;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() => "Iron Mountain";
                        public static UnitType GetUnitType() => UnitType.City;

                    }
                    public class BreenTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            // Same two-step build with type Township: ("Dickinson", MI) wrapped
                            // with "Breen".
                            CountyLicenseInformation temp = new CountyLicenseInformation(Dickinson.GetName(), UnitedStates.MI);

                            LicenseInformation temp2 = new LicenseInformation(temp, BreenTownship.GetName(), UnitType.Township);

                            return temp2;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() => "Breen";
                        public static UnitType GetUnitType() => UnitType.Township;

                    }
                    public class BreitungTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation temp = new CountyLicenseInformation(Dickinson.GetName(), UnitedStates.MI);

                            LicenseInformation temp2 = new LicenseInformation(temp, BreitungTownship.GetName(), UnitType.Township);

                            return temp2;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() => "Breitung";
                        public static UnitType GetUnitType() => UnitType.Township;

                    }
                    public class FelchTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation temp = new CountyLicenseInformation(Dickinson.GetName(), UnitedStates.MI);

                            LicenseInformation temp2 = new LicenseInformation(temp, FelchTownship.GetName(), UnitType.Township);

                            return temp2;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() => "Felch";
                        public static UnitType GetUnitType() => UnitType.Township;

                    }
                }
            }
        }
    }
}
