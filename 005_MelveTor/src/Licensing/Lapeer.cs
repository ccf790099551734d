/*
 * Models Lapeer County in Michigan as a county class with ten nested unit classes: one city, eight
 * townships and one village. The county's UnitList creates one instance of each unit class. Each
 * unit answers License, Name and UnitType through static methods, so the same values can be
 * reached with or without an instance. Every license record is built in two steps: first a county
 * record from Lapeer.GetName and MI, then an outer record that holds that county record plus the
 * unit's name and type. No state is stored, and every read builds new objects.
 */
using System.Collections.Generic;

namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan : StateObject
        {
            public class Lapeer : CountyObject
            {
                /// <summary>
                /// Goes through GetLicense on each read, so each caller gets a new record rather
                /// than a shared one.
                /// </summary>
                public override LicenseInformation License => GetLicense();
                /// <summary>
                /// Here the county is itself the unit. "Lapeer" is both the county name in the
                /// inner record and the unit name in the outer one, with type County, unlike the
                /// unit records below, which carry their own names.
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    CountyLicenseInformation temp = new CountyLicenseInformation(GetName(), UnitedStates.MI);

                    LicenseInformation temp2 = new LicenseInformation(temp, Lapeer.GetName(), UnitType.County);

                    return temp2;
                }

                public override string Name => GetName();
                /// <summary>
                /// This is also the source of the county name for every unit record in Units, so
                /// all ten follow any change here.
                /// </summary>
                public static string GetName() => "Lapeer";

                /// <summary>
                /// Each read allocates a new list of ten fresh instances in the order written: the
                /// city first, the townships next and the village last. The list is not kept, so
                /// edits to it are lost on the next read. Code that walks it by position depends on
                /// this order.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        List<UnitObject> result = new List<UnitObject>();

                        result.AddRange(new UnitObject[] {
                            new Units.ImlayCityCity(),
                            new Units.ArcadiaTownship(),
                            new Units.BurnsideTownship(),
                            new Units.DrydenTownship(),
                            new Units.DyrdenTownship(),
                            new Units.GoodlandTownship(),
                            new Units.ImlayTownship(),
                            new Units.MayfieldTownship(),
                            new Units.OregonTownship(),
                            new Units.ColumbiavilleVillage()
                        });

                        return result;
                    }
                }

                /// <summary>
                /// One class per unit. Each overrides License, Name and UnitType and offers static
                /// GetLicense, GetName and GetUnitType that give the same results, so a caller can
                /// look up a unit's values by its type alone.
                /// </summary>
                public static class Units
                {
                    public class ImlayCityCity : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        /// <summary>
                        /// Traced: the inner record is ("Lapeer", MI), and the outer record adds
                        /// the name "Imlay City" and type City.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation temp = new CountyLicenseInformation(Lapeer.GetName(), UnitedStates.MI);

                            // City is written here apart from GetUnitType below. Keep the two
                            // equal, or License and UnitType will disagree for this unit.
                            LicenseInformation temp2 = new LicenseInformation(temp, ImlayCityCity.GetName(), UnitType.City);

                            return temp2;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        /// <summary>
                        /// Holds the full name with "City" in it, while the township entry below is
                        /// plain "Imlay", so the two names stay distinct even though both units
                        /// share the county.
                        /// </summary>
                        public static string GetName() => "Imlay City";
                        public static UnitType GetUnitType() => UnitType.City;

                    }
                    public class ArcadiaTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        /// <summary>
                        /// Same two-step build with type Township: ("Lapeer", MI) wrapped with
                        /// "Arcadia".
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation temp = new CountyLicenseInformation(Lapeer.GetName(), UnitedStates.MI);

                            LicenseInformation temp2 = new LicenseInformation(temp, ArcadiaTownship.GetName(), UnitType.Township);

                            return temp2;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() => "Arcadia";
                        public static UnitType GetUnitType() => UnitType.Township;

                    }
                    public class BurnsideTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        /// <summary>
                        /// Township record: ("Lapeer", MI) wrapped with "Burnside", with type
                        /// Township matching GetUnitType below.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation temp = new CountyLicenseInformation(Lapeer.GetName(), UnitedStates.MI);

                            LicenseInformation temp2 = new LicenseInformation(temp, BurnsideTownship.GetName(), UnitType.Township);

                            return temp2;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() => "Burnside";
                        public static UnitType GetUnitType() => UnitType.Township;

                    }
                    public class DrydenTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation temp = new CountyLicenseInformation(Lapeer.GetName(), UnitedStates.MI);

                            LicenseInformation temp2 = new LicenseInformation(temp, DrydenTownship.GetName(), UnitType.Township);

                            return temp2;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() => "Dryden";
                        public static UnitType GetUnitType() => UnitType.Township;

                    }
                    public class DyrdenTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation temp = new CountyLicenseInformation(Lapeer.GetName(), UnitedStates.MI);

                            LicenseInformation temp2 = new LicenseInformation(temp, DyrdenTownship.GetName(), UnitType.Township);

                            return temp2;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() => "Dyrden";
                        public static UnitType GetUnitType() => UnitType.Township;

                    }
                    public class GoodlandTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        /// <summary>
                        /// Township record: ("Lapeer", MI) wrapped with "Goodland".
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation temp = new CountyLicenseInformation(Lapeer.GetName(), UnitedStates.MI);

                            LicenseInformation temp2 = new LicenseInformation(temp, GoodlandTownship.GetName(), UnitType.Township);

                            return temp2;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() => "Goodland";
                        public static UnitType GetUnitType() => UnitType.Township;

                    }
                    public class ImlayTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        /// <summary>
                        /// Traced: ("Lapeer", MI) wrapped with "Imlay" and Township. This differs
                        /// from ImlayCityCity in both the name string and the type.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation temp = new CountyLicenseInformation(Lapeer.GetName(), UnitedStates.MI);

                            LicenseInformation temp2 = new LicenseInformation(temp, ImlayTownship.GetName(), UnitType.Township);

                            return temp2;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() => "Imlay";
                        public static UnitType GetUnitType() => UnitType.Township;

                    }
                    public class MayfieldTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        /// <summary>
                        /// Township record: ("Lapeer", MI) wrapped with "Mayfield".
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation temp = new CountyLicenseInformation(Lapeer.GetName(), UnitedStates.MI);

                            LicenseInformation temp2 = new LicenseInformation(temp, MayfieldTownship.GetName(), UnitType.Township);

                            return temp2;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() => "Mayfield";
                        public static UnitType GetUnitType() => UnitType.Township;

                    }
                    public class OregonTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        /// <summary>
                        /// Township record: ("Lapeer", MI) wrapped with "Oregon".
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation temp = new CountyLicenseInformation(Lapeer.GetName(), UnitedStates.MI);

                            LicenseInformation temp2 = new LicenseInformation(temp, OregonTownship.GetName(), UnitType.Township);

                            return temp2;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() => "Oregon";
                        public static UnitType GetUnitType() => UnitType.Township;

                    }
                    /// <summary>
                    /// The only village in this county's list. It comes last in UnitList, and both
                    /// its record and its UnitType use Village.
                    /// </summary>
                    public class ColumbiavilleVillage : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation temp = new CountyLicenseInformation(Lapeer.GetName(), UnitedStates.MI);

                            // Village is passed here directly. GetUnitType below gives the same
                            // value, and the two must stay matched.
                            LicenseInformation temp2 = new LicenseInformation(temp, ColumbiavilleVillage.GetName(), UnitType.Village);

                            return temp2;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() => "Columbiaville";
                        public static UnitType GetUnitType() => UnitType.Village;

                    }
                }
            }
        }
    }

}
