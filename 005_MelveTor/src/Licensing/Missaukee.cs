/*
 * Defines Missaukee as a Michigan county with its own License, its name, and a UnitList of ten
 * local units: two cities and eight townships, with no villages. The county License uses
 * "Missaukee" as both the county name and the unit name, with UnitType.County. Each nested unit
 * builds a new LicenseInformation per read from Missaukee.GetName(), UnitedStates.MI, its own
 * constant name and its type literal. UnitList returns new instances on every get, and no state is
 * shared. "Lake" is the name of both a city and a township, so only UnitType tells them apart.
 */
using System.Collections.Generic;

namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan: StateObject
        {
            /// <summary>
            /// County-level entry; its License is tagged UnitType.County rather than a unit type.
            /// </summary>
            public class Missaukee : CountyObject
            {
                public override LicenseInformation License { get { return GetLicense(); } }
                /// <summary>
                /// GetName() here resolves to Missaukee.GetName(), so the result is county
                /// "Missaukee", state MI, name "Missaukee" and type County.
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(GetName(), UnitedStates.MI);

                    LicenseInformation returnValue = new LicenseInformation(countyLicenseInformation, GetName(), UnitType.County);

                    return returnValue;
                }

                /// <summary>
                /// Name forwards to the static GetName, which the nested units call through the
                /// Missaukee qualifier to fill the county slot.
                /// </summary>
                public override string Name { get { return GetName(); } }
                public static string GetName()
                {
                    return "Missaukee";
                }

                /// <summary>
                /// Each get creates ten new unit objects and a new list, so callers can change the
                /// result freely and later reads are unaffected.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        List<UnitObject> list = new List<UnitObject>();

                        // The entries keep their written order, which is not sorted (Calrenex
                        // precedes Butterfield). Callers that need sorted output must sort it
                        // themselves.
                        list.AddRange(new UnitObject[] {
                            new Units.LakeCity(),
                            new Units.McbainCity(),
                            new Units.AetnaTownship(),
                            new Units.CalrenexTownship(),
                            new Units.ButterfieldTownship(),
                            new Units.EnterpriseTownship(),
                            new Units.HollandTownship(),
                            new Units.LakeTownship(),
                            new Units.NorwichTownship(),
                            new Units.ReederTownship()
                        });

                        // The caller always receives all ten entries; the list is never empty.
                        return list;
                    }
                }
                /// <summary>
                /// Groups the unit classes. Each has no fields and is built with its implicit
                /// parameterless constructor.
                /// </summary>
                public static class Units
                {
                    /// <summary>
                    /// The name "Lake" is also LakeTownship's. City versus Township is the only
                    /// difference between their Name and UnitType pairs and between their licenses.
                    /// </summary>
                    public class LakeCity : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // The qualified call is essential here: an unqualified GetName() would
                            // resolve to LakeCity.GetName() and put "Lake" in the county slot
                            // instead of the county name.
                            CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Missaukee.GetName(), UnitedStates.MI);

                            // Result: CountyLicenseInformation("Missaukee", MI) combined with the
                            // name "Lake" and UnitType.City.
                            LicenseInformation returnValue = new LicenseInformation(countyLicenseInformation, GetName(), UnitType.City);

                            return returnValue;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Lake";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// The class name is spelled Mcbain, but GetName returns "McBain" with a
                    /// capital B; the returned string is what Name exposes.
                    /// </summary>
                    public class McbainCity : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Missaukee.GetName(), UnitedStates.MI);

                            // The second of the two City entries in this county; the literal must
                            // match GetUnitType below.
                            LicenseInformation returnValue = new LicenseInformation(countyLicenseInformation, GetName(), UnitType.City);

                            return returnValue;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "McBain";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// Aetna: the Missaukee county in MI, the name "Aetna" and UnitType.Township.
                    /// </summary>
                    public class AetnaTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Missaukee.GetName(), UnitedStates.MI);

                            LicenseInformation returnValue = new LicenseInformation(countyLicenseInformation, GetName(), UnitType.Township);

                            return returnValue;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Aetna";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Calrenex sits before Butterfield in the UnitList array and keeps that
                    /// position in every list returned.
                    /// </summary>
                    public class CalrenexTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Missaukee.GetName(), UnitedStates.MI);

                            LicenseInformation returnValue = new LicenseInformation(countyLicenseInformation, GetName(), UnitType.Township);

                            return returnValue;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Calrenex";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Butterfield follows the township pattern; its License and GetUnitType both
                    /// use Township.
                    /// </summary>
                    public class ButterfieldTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Missaukee.GetName(), UnitedStates.MI);

                            LicenseInformation returnValue = new LicenseInformation(countyLicenseInformation, GetName(), UnitType.Township);

                            return returnValue;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Butterfield";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Enterprise: the county part comes from the qualified Missaukee.GetName(),
                    /// not from this class's GetName.
                    /// </summary>
                    public class EnterpriseTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Missaukee.GetName(), UnitedStates.MI);

                            LicenseInformation returnValue = new LicenseInformation(countyLicenseInformation, GetName(), UnitType.Township);

                            return returnValue;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Enterprise";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Holland follows the township pattern with no special cases.
                    /// </summary>
                    public class HollandTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Missaukee.GetName(), UnitedStates.MI);

                            LicenseInformation returnValue = new LicenseInformation(countyLicenseInformation, GetName(), UnitType.Township);

                            return returnValue;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Holland";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Shares the name "Lake" with LakeCity, so code that matches only on Name
                    /// finds two entries in this list.
                    /// </summary>
                    public class LakeTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Missaukee.GetName(), UnitedStates.MI);

                            // Result: CountyLicenseInformation("Missaukee", MI) combined with the
                            // name "Lake" and UnitType.Township, which differs from LakeCity's
                            // license only in the type.
                            LicenseInformation returnValue = new LicenseInformation(countyLicenseInformation, GetName(), UnitType.Township);

                            return returnValue;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Lake";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Norwich: the Township literal in GetLicense and the one in GetUnitType must
                    /// be kept equal.
                    /// </summary>
                    public class NorwichTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Missaukee.GetName(), UnitedStates.MI);

                            LicenseInformation returnValue = new LicenseInformation(countyLicenseInformation, GetName(), UnitType.Township);

                            return returnValue;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Norwich";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// The last list entry; no village classes follow in this county.
                    /// </summary>
                    public class ReederTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Missaukee.GetName(), UnitedStates.MI);

                            LicenseInformation returnValue = new LicenseInformation(countyLicenseInformation, GetName(), UnitType.Township);

                            return returnValue;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Reeder";
                        }

                        public static UnitType GetUnitType()
                        {
                            // Returns the same Township value that GetLicense passes in, so
                            // UnitType and License agree for Reeder.
                            return UnitType.Township;
                        }
                    }
                }
            }

        }
    }
}
