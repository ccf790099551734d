/*
 * Models Livingston County in Michigan as a county class with sixteen nested unit classes: two
 * cities, twelve townships and two villages. The county's UnitList creates one instance of each.
 * Every unit builds its license record the same way, wrapping a county record of
 * Livingston.GetName and MI with its own name and type. Two pairs of units share a name, Howell
 * and Brighton, each once as a city and once as a township, so only name and type together tell
 * them apart. Nothing is cached, and each property read builds new objects.
 */
using System.Collections.Generic;

namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan : StateObject
        {
            public class Livingston : CountyObject
            {
                /// <summary>
                /// Delegates to the static GetLicense on every read, so callers never share one
                /// county record.
                /// </summary>
                public override LicenseInformation License => GetLicense();
                /// <summary>
                /// The inner record takes "Livingston" and MI. The outer record repeats
                /// "Livingston" as the unit name with type County, which marks this as the county
                /// itself rather than a place inside it.
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    CountyLicenseInformation temp = new CountyLicenseInformation(GetName(), UnitedStates.MI);

                    LicenseInformation temp2 = new LicenseInformation(temp, Livingston.GetName(), UnitType.County);

                    return temp2;
                }

                public override string Name => GetName();
                /// <summary>
                /// Every unit below reads its county name from here through Livingston.GetName, so
                /// a change reaches all sixteen records at once.
                /// </summary>
                public static string GetName() => "Livingston";

                /// <summary>
                /// Each read returns a new list of sixteen new instances, in array order: Howell
                /// city, the twelve townships, the two villages, and Brighton city at the very end.
                /// Code that walks the list by position therefore sees Brighton city last, not
                /// beside Howell city. Changes to the returned list are not kept for the next read.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        List<UnitObject> result = new List<UnitObject>();

                        result.AddRange(new UnitObject[] {
                            new Units.HowellCity(),
                            new Units.BrightonTownship(),
                            new Units.CohoctahTownship(),
                            new Units.ConwayTownship(),
                            new Units.GenoaTownship(),
                            new Units.GreenOakTownship(),
                            new Units.HamburgTownship(),
                            new Units.HartlandTownship(),
                            new Units.HowellTownship(),
                            new Units.MarionTownship(),
                            new Units.OceolaTownship(),
                            new Units.PutnamTownship(),
                            new Units.TyroneTownship(),
                            new Units.FowlervilleVillage(),
                            new Units.PinckneyVillage(),
                            new Units.BrightonCity()
                        });

                        return result;
                    }
                }

                /// <summary>
                /// Each nested class overrides License, Name and UnitType, and each of these is
                /// backed by a static twin, so a lookup by type needs no instance. Because two
                /// names repeat here, Name alone is not a unique key among these classes.
                /// </summary>
                public static class Units
                {
                    public class HowellCity : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        /// <summary>
                        /// Traced: the county record is ("Livingston", MI), and the outer record
                        /// adds the name "Howell" and type City.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation temp = new CountyLicenseInformation(Livingston.GetName(), UnitedStates.MI);

                            // City is written here separately from GetUnitType. Editing only one
                            // would make License and UnitType report different types, and the type
                            // is what separates this unit from HowellTownship.
                            LicenseInformation temp2 = new LicenseInformation(temp, HowellCity.GetName(), UnitType.City);

                            return temp2;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        /// <summary>
                        /// This is the same string as HowellTownship's name, so pair it with
                        /// UnitType City when telling the two apart.
                        /// </summary>
                        public static string GetName() => "Howell";
                        public static UnitType GetUnitType() => UnitType.City;

                    }
                    public class BrightonTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        /// <summary>
                        /// Builds ("Livingston", MI) wrapped with "Brighton" and Township.
                        /// BrightonCity below makes the same call with City, so the two records
                        /// differ only in type.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation temp = new CountyLicenseInformation(Livingston.GetName(), UnitedStates.MI);

                            LicenseInformation temp2 = new LicenseInformation(temp, BrightonTownship.GetName(), UnitType.Township);

                            return temp2;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        /// <summary>
                        /// Shared with BrightonCity; only the unit type separates them.
                        /// </summary>
                        public static string GetName() => "Brighton";
                        public static UnitType GetUnitType() => UnitType.Township;

                    }
                    public class CohoctahTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        /// <summary>
                        /// Township record: ("Livingston", MI) wrapped with "Cohoctah".
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation temp = new CountyLicenseInformation(Livingston.GetName(), UnitedStates.MI);

                            LicenseInformation temp2 = new LicenseInformation(temp, CohoctahTownship.GetName(), UnitType.Township);

                            return temp2;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() => "Cohoctah";
                        public static UnitType GetUnitType() => UnitType.Township;

                    }
                    public class ConwayTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        /// <summary>
                        /// Township record: ("Livingston", MI) wrapped with "Conway".
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation temp = new CountyLicenseInformation(Livingston.GetName(), UnitedStates.MI);

                            LicenseInformation temp2 = new LicenseInformation(temp, ConwayTownship.GetName(), UnitType.Township);

                            return temp2;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() => "Conway";
                        public static UnitType GetUnitType() => UnitType.Township;

                    }
                    public class GenoaTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        /// <summary>
                        /// Township record: ("Livingston", MI) wrapped with "Genoa".
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation temp = new CountyLicenseInformation(Livingston.GetName(), UnitedStates.MI);

                            LicenseInformation temp2 = new LicenseInformation(temp, GenoaTownship.GetName(), UnitType.Township);

                            return temp2;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() => "Genoa";
                        public static UnitType GetUnitType() => UnitType.Township;

                    }
                    public class GreenOakTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        /// <summary>
                        /// Township record: ("Livingston", MI) wrapped with "Green Oak", the spaced
                        /// form from GetName below.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation temp = new CountyLicenseInformation(Livingston.GetName(), UnitedStates.MI);

                            LicenseInformation temp2 = new LicenseInformation(temp, GreenOakTownship.GetName(), UnitType.Township);

                            return temp2;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        /// <summary>
                        /// The name has a space, "Green Oak", unlike the class name, so any caller
                        /// matching on Name has to use this spelled form.
                        /// </summary>
                        public static string GetName() => "Green Oak";
                        public static UnitType GetUnitType() => UnitType.Township;

                    }
                    public class HamburgTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        /// <summary>
                        /// Township record: ("Livingston", MI) wrapped with "Hamburg".
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation temp = new CountyLicenseInformation(Livingston.GetName(), UnitedStates.MI);

                            LicenseInformation temp2 = new LicenseInformation(temp, HamburgTownship.GetName(), UnitType.Township);

                            return temp2;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() => "Hamburg";
                        public static UnitType GetUnitType() => UnitType.Township;

                    }
                    public class HartlandTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        /// <summary>
                        /// Township record: ("Livingston", MI) wrapped with "Hartland".
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation temp = new CountyLicenseInformation(Livingston.GetName(), UnitedStates.MI);

                            LicenseInformation temp2 = new LicenseInformation(temp, HartlandTownship.GetName(), UnitType.Township);

                            return temp2;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() => "Hartland";
                        public static UnitType GetUnitType() => UnitType.Township;

                    }
                    public class HowellTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        /// <summary>
                        /// Traced: ("Livingston", MI) wrapped with "Howell" and Township. Only that
                        /// type keeps this record apart from HowellCity's, which has the same
                        /// county and name.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation temp = new CountyLicenseInformation(Livingston.GetName(), UnitedStates.MI);

                            LicenseInformation temp2 = new LicenseInformation(temp, HowellTownship.GetName(), UnitType.Township);

                            return temp2;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        /// <summary>
                        /// Equal to HowellCity's name; the Township type from GetUnitType is what
                        /// distinguishes them.
                        /// </summary>
                        public static string GetName() => "Howell";
                        public static UnitType GetUnitType() => UnitType.Township;

                    }
                    public class MarionTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        /// <summary>
                        /// Township record: ("Livingston", MI) wrapped with "Marion".
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation temp = new CountyLicenseInformation(Livingston.GetName(), UnitedStates.MI);

                            LicenseInformation temp2 = new LicenseInformation(temp, MarionTownship.GetName(), UnitType.Township);

                            return temp2;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() => "Marion";
                        public static UnitType GetUnitType() => UnitType.Township;

                    }
                    public class OceolaTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        /// <summary>
                        /// Township record: ("Livingston", MI) wrapped with "Oceola", spelled
                        /// exactly as GetName below gives it.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation temp = new CountyLicenseInformation(Livingston.GetName(), UnitedStates.MI);

                            LicenseInformation temp2 = new LicenseInformation(temp, OceolaTownship.GetName(), UnitType.Township);

                            return temp2;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() => "Oceola";
                        public static UnitType GetUnitType() => UnitType.Township;

                    }
                    public class PutnamTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        /// <summary>
                        /// Township record: ("Livingston", MI) wrapped with "Putnam".
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation temp = new CountyLicenseInformation(Livingston.GetName(), UnitedStates.MI);

                            LicenseInformation temp2 = new LicenseInformation(temp, PutnamTownship.GetName(), UnitType.Township);

                            return temp2;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() => "Putnam";
                        public static UnitType GetUnitType() => UnitType.Township;

                    }
                    public class TyroneTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        /// <summary>
                        /// Township record: ("Livingston", MI) wrapped with "Tyrone". This is the
                        /// last township in UnitList order.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation temp = new CountyLicenseInformation(Livingston.GetName(), UnitedStates.MI);

                            LicenseInformation temp2 = new LicenseInformation(temp, TyroneTownship.GetName(), UnitType.Township);

                            return temp2;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() => "Tyrone";
                        public static UnitType GetUnitType() => UnitType.Township;

                    }
                    /// <summary>
                    /// The first of the two villages. It follows the townships in UnitList.
                    /// </summary>
                    public class FowlervilleVillage : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        /// <summary>
                        /// Traced: ("Livingston", MI) wrapped with "Fowlerville" and Village,
                        /// matching GetUnitType below.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation temp = new CountyLicenseInformation(Livingston.GetName(), UnitedStates.MI);

                            LicenseInformation temp2 = new LicenseInformation(temp, FowlervilleVillage.GetName(), UnitType.Village);

                            return temp2;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() => "Fowlerville";
                        public static UnitType GetUnitType() => UnitType.Village;

                    }
                    public class PinckneyVillage : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        /// <summary>
                        /// Village record: ("Livingston", MI) wrapped with "Pinckney". The literal
                        /// Village must stay equal to GetUnitType.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation temp = new CountyLicenseInformation(Livingston.GetName(), UnitedStates.MI);

                            LicenseInformation temp2 = new LicenseInformation(temp, PinckneyVillage.GetName(), UnitType.Village);

                            return temp2;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() => "Pinckney";
                        public static UnitType GetUnitType() => UnitType.Village;

                    }
                    /// <summary>
                    /// Listed last in UnitList, after the villages, although it is a city.
                    /// </summary>
                    public class BrightonCity : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        /// <summary>
                        /// Same county record and name as BrightonTownship. The City type passed
                        /// here is what separates the two records.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation temp = new CountyLicenseInformation(Livingston.GetName(), UnitedStates.MI);

                            LicenseInformation temp2 = new LicenseInformation(temp, BrightonCity.GetName(), UnitType.City);

                            return temp2;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        /// <summary>
                        /// Returns "Brighton", equal to BrightonTownship's name, so a lookup by
                        /// name alone would match both units.
                        /// </summary>
                        public static string GetName() => "Brighton";
                        public static UnitType GetUnitType() => UnitType.City;

                    }
                }
            }
        }
    }

}
