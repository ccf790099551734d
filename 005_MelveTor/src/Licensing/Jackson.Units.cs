/*
 * Defines the local units of Jackson county in Michigan and the UnitList property that returns
 * them. There are eight nested UnitObject subclasses: one city, five townships and two villages.
 * Each unit reports a constant display name and UnitType through static methods. Its License
 * property builds a new LicenseInformation on every read, pairing a CountyLicenseInformation (the
 * county name from Jackson.GetName() plus UnitedStates.MI) with the unit's own name and type. No
 * state is shared between units or between reads, so the members can be called in any order.
 */
using System.Collections.Generic;

namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan: StateObject
        {
            public partial class Jackson: CountyObject
            {
                /// <summary>
                /// Rebuilds the list on every get, so each caller receives new unit instances and a
                /// list it can change without affecting later reads.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        List<UnitObject> list = new List<UnitObject>();

                        // AddRange over an array literal keeps the entries in written order: the
                        // city first, then the townships, then the villages. A new unit class
                        // appears in the list only if it is added to this array.
                        list.AddRange(new UnitObject[] {
                            new Units.JacksonCity(),
                            new Units.ColumbiaTownship(),
                            new Units.SpringArborTownship(),
                            new Units.ThompkinsTownship(),
                            new Units.TompkinsTownship(),
                            new Units.WaterlooTownship(),
                            new Units.BrooklynVillage(),
                            new Units.ConcordVillage()
                        });

                        // The returned list always holds the eight entries above, so it is never
                        // empty.
                        return list;
                    }
                }
                /// <summary>
                /// Static container that only groups this county's unit classes. Each class has no
                /// fields and is built with its implicit parameterless constructor, so any two
                /// instances of one class behave the same.
                /// </summary>
                public static class Units
                {
                    public class JacksonCity: UnitObject
                    {
                        /// <summary>
                        /// License is computed on each read rather than stored, so two reads give
                        /// two separate LicenseInformation objects built from equal inputs.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // Jackson here is the enclosing county class. The qualifier matters
                            // because an unqualified GetName() inside this class resolves to
                            // JacksonCity.GetName() and would pass the city name in the county
                            // slot.
                            CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Jackson.GetName(), UnitedStates.MI);

                            // The UnitType.City literal duplicates GetUnitType() below instead of
                            // calling it. Changing this unit's type therefore means editing both
                            // places, or License and UnitType will disagree.
                            LicenseInformation returnValue = new LicenseInformation(countyLicenseInformation, GetName(), UnitType.City);

                            return returnValue;
                        }

                        /// <summary>
                        /// The instance overrides forward to the static methods. The same constant
                        /// can then be read through the base type from an instance, or from the
                        /// class itself without constructing one.
                        /// </summary>
                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Jackson";
                        }

                        /// <summary>
                        /// Returns the constant that GetLicense passes as its third argument; for
                        /// JacksonCity both are UnitType.City.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// For Columbia, License yields the Jackson county, Michigan, the name
                    /// "Columbia" and UnitType.Township, matching GetUnitType.
                    /// </summary>
                    public class ColumbiaTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Jackson.GetName(), UnitedStates.MI);

                            LicenseInformation returnValue = new LicenseInformation(countyLicenseInformation, GetName(), UnitType.Township);

                            return returnValue;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Columbia";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// The returned name contains a space, "Spring Arbor". Any code that compares
                    /// names by exact string must include it.
                    /// </summary>
                    public class SpringArborTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Jackson.GetName(), UnitedStates.MI);

                            LicenseInformation returnValue = new LicenseInformation(countyLicenseInformation, GetName(), UnitType.Township);

                            return returnValue;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Spring Arbor";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// ThompkinsTownship and TompkinsTownship are separate classes whose names
                    /// differ by one letter ("Thompkins" and "Tompkins"). Both are in the UnitList
                    /// array, so the list yields two township entries for them.
                    /// </summary>
                    public class ThompkinsTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Jackson.GetName(), UnitedStates.MI);

                            LicenseInformation returnValue = new LicenseInformation(countyLicenseInformation, GetName(), UnitType.Township);

                            return returnValue;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Thompkins";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Has its own class and its own list entry; its License gives the Jackson
                    /// county, the name "Tompkins" and UnitType.Township.
                    /// </summary>
                    public class TompkinsTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Jackson.GetName(), UnitedStates.MI);

                            LicenseInformation returnValue = new LicenseInformation(countyLicenseInformation, GetName(), UnitType.Township);

                            return returnValue;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Tompkins";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Waterloo follows the township pattern: the Township literal in GetLicense
                    /// and the one in GetUnitType must stay the same.
                    /// </summary>
                    public class WaterlooTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Jackson.GetName(), UnitedStates.MI);

                            LicenseInformation returnValue = new LicenseInformation(countyLicenseInformation, GetName(), UnitType.Township);

                            return returnValue;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Waterloo";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Villages use UnitType.Village both in License and in GetUnitType. Brooklyn
                    /// and Concord are the only village entries in this county's list.
                    /// </summary>
                    public class BrooklynVillage: UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Jackson.GetName(), UnitedStates.MI);

                            LicenseInformation returnValue = new LicenseInformation(countyLicenseInformation, GetName(), UnitType.Village);

                            return returnValue;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Brooklyn";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Village;
                        }
                    }
                    public class ConcordVillage : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Jackson.GetName(), UnitedStates.MI);

                            // Result for Concord: the Jackson county in MI, the name "Concord" and
                            // UnitType.Village.
                            LicenseInformation returnValue = new LicenseInformation(countyLicenseInformation, GetName(), UnitType.Village);

                            return returnValue;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Concord";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Village;
                        }
                    }
                }
            }
        }
    }
}
