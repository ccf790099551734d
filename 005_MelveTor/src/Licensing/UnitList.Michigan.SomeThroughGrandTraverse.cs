/*
 * Builds a fixed catalogue of Michigan counties and the local units inside them, each written as a
 * nested class that hands out a name, a unit type and licensing details. County classes derive
 * from CountyObject, and their UnitList getter returns a new List holding one new instance of each
 * unit class it names, in the order written. Unit classes derive from UnitObject, and their
 * instance overrides only forward to static methods, so the same values can be reached with or
 * without an instance. Each GetLicense shown pairs a CountyLicenseInformation, made from the
 * enclosing county's name and UnitedStates.MI, with a unit name and a unit type. No field holds
 * state and nothing is cached: every property read builds new objects.
 */
using System.Collections.Generic;

namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan: StateObject
        {
            /// <summary>
            /// County object
            /// </summary>
            public partial class Some : CountyObject
            {
                /// <summary>
                /// Name of county
                /// </summary>
                public static string GetName()
                {
                    // Returned as a literal on every call. SomeCity below passes this value,
                    // through a fully qualified call, as the county name of its license, so
                    // changing this string also changes the county key of that unit's license.
                    return "Some";
                }
                /// <summary>
                /// List of units in each county
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    // The getter has no backing field and builds the list again on each read, so a
                    // caller that adds to or removes from the returned list doesn't change what
                    // the next read returns.
                    get
                    {
                        // The list starts empty and receives the whole array in one AddRange call,
                        // which appends the entries in the order written in the initializer.
                        List<UnitObject> Result = new List<UnitObject>();
                        // Holds a single unit, so Count is 1 for this county. The entry is a
                        // SomeCity whose Name is "Some", the same string the county itself returns
                        // from GetName.
                        Result.AddRange(new UnitObject[] {
                            new Units.SomeCity()
                        });
                        return Result;
                    }
                }
                /// <summary>
                /// Types of units in the dropdown
                /// </summary>
                public static class Units
                {
                    /// <summary>
                    /// One of many units
                    /// </summary>
                    public class SomeCity : UnitObject
                    {
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public override LicenseInformation License
                        {
                            // Recomputed on each read: the getter calls the static GetLicense,
                            // which uses new for both objects, so two reads give two distinct
                            // LicenseInformation instances with equal contents.
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified as Michigan.Some.GetName() because an unqualified
                            // GetName() inside SomeCity binds to SomeCity's own static method.
                            // Both return "Some" here, so the server is built from ("Some",
                            // UnitedStates.MI), and only the qualified call keeps the county key
                            // right if the two strings ever differ.
                            var server = new CountyLicenseInformation(
                                    MelveTor.Licensing.UnitList.Michigan.Some.GetName(),
                                    MelveTor.Licensing.UnitedStates.MI);
                            // In this static method UnitType.City reaches the City member of the
                            // MelveTor.UnitType type, because C# lets a simple name that matches
                            // both a member and that member's type resolve to the type. Trace: the
                            // license pairs the ("Some", MI) server with unit name "Some" and type
                            // City, the same type GetUnitType returns.
                            var result = new LicenseInformation(server, GetName(), UnitType.City);
                            return result;
                        }
                        /// <summary>
                        /// Name of data dropdown item
                        /// </summary>
                        public override string Name
                        {
                            // Forwards to the static GetName, so the instance property and a
                            // static call always give the same string: "Some" for this class.
                            get
                            {
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Name of the unit type
                        /// </summary>
                        public override UnitType UnitType
                        {
                            // The value is fixed per class rather than stored per instance; it
                            // comes from GetUnitType and is City here.
                            get
                            {
                                return GetUnitType();
                            }
                        }
                        /// <summary>
                        /// Name of unit
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // The unit name equals the county name "Some", so name alone doesn't
                            // tell this city entry from its county; the distinction lies in the
                            // object type (UnitObject against CountyObject) and in UnitType.
                            return "Some";
                        }
                        /// <summary>
                        /// Unit type code
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Written fully qualified, yet it is the same City value that
                            // GetLicense passes to LicenseInformation, so the instance's UnitType
                            // and the type inside its license agree.
                            return MelveTor.UnitType.City;
                        }
                    }
                }
            }
            /// <summary>
            /// County object
            /// </summary>
            public class Menominee : CountyObject
            {
                /// <summary>
                /// Gets county information
                /// </summary>
                /// <returns></returns>
                public override LicenseInformation License
                {
                    // Builds a county-level license on every read by calling GetLicense; the
                    // instance stores no license of its own.
                    get
                    {
                        return GetLicense();
                    }
                }
                /// <summary>
                /// Gets county information
                /// </summary>
                /// <returns></returns>
                public static LicenseInformation GetLicense()
                {
                    // Inside the county class an unqualified GetName() is the county's own method,
                    // so no qualification is needed. The server is made from ("Menominee",
                    // UnitedStates.MI), the same key that every unit class under Menominee.Units
                    // builds through Michigan.Menominee.GetName().
                    var server = new CountyLicenseInformation(
                            GetName(),
                            MelveTor.Licensing.UnitedStates.MI);
                    // The county is licensed as a unit in its own right: GetName() supplies
                    // "Menominee" a second time, as the unit name, paired with UnitType.County.
                    // MenomineeTownship builds the same server and the same unit name with
                    // Township, so the type argument is the only thing that separates the two
                    // licenses.
                    var result = new LicenseInformation(server, GetName(), UnitType.County);
                    return result;
                }
                /// <summary>
                /// Name of data dropdown item
                /// </summary>
                public override string Name
                {
                    // Returns "Menominee" through the static GetName, so this property and the
                    // static calls made by the nested unit classes see the same string.
                    get
                    {
                        return GetName();
                    }
                }
                /// <summary>
                /// Name of county
                /// </summary>
                /// <returns></returns>
                public static string GetName()
                {
                    // This string is the county key for all fourteen unit classes under
                    // Menominee.Units, because each of their GetLicense methods calls this method.
                    // Changing it moves every one of those licenses to a new county key at once.
                    return "Menominee";
                }
                /// <summary>
                /// List of units in each county
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    // Builds a new list on each read, and each read also constructs fourteen new
                    // unit objects, one per entry, so repeated reads don't share instances.
                    get
                    {
                        // AddRange appends in array order, so the list holds the city first, then
                        // the twelve township classes in alphabetical order of class name from
                        // Cedarville to Stephenson, and the village last.
                        List<UnitObject> Result = new List<UnitObject>();
                        // Two pairs share a Name: StephensonCity and StephensonTownship both
                        // report "Stephenson", and DaggettTownship and DaggettVillage both report
                        // "Daggett". Their UnitType values, City against Township and Township
                        // against Village, are what separate each pair.
                        Result.AddRange(new UnitObject[] {
                            new Units.StephensonCity(),
                            new Units.CedarvilleTownship(),
                            new Units.DaggettTownship(),
                            new Units.HarrisTownship(),
                            new Units.HolmesTownship(),
                            new Units.IngallstonTownship(),
                            new Units.LakeTownship(),
                            new Units.MellenTownship(),
                            new Units.MenomineeTownship(),
                            new Units.MeyerTownship(),
                            new Units.NadeauTownship(),
                            new Units.SpaldingTownship(),
                            new Units.StephensonTownship(),
                            new Units.DaggettVillage()
                        });
                        return Result;
                    }
                }
                /// <summary>
                /// Types of units in the dropdown
                /// </summary>
                public static class Units
                {
                    /// <summary>
                    /// One of many units
                    /// </summary>
                    public class StephensonCity : UnitObject
                    {
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public override LicenseInformation License
                        {
                            // Each read calls the static GetLicense and returns a fresh license
                            // tied to Menominee county; nothing is kept on the instance.
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified as Michigan.Menominee.GetName() because an unqualified
                            // GetName() here binds to this class's own method and would give
                            // "Stephenson". The qualified call yields the county key "Menominee",
                            // paired with UnitedStates.MI.
                            var server = new CountyLicenseInformation(
                                    MelveTor.Licensing.UnitList.Michigan.Menominee.GetName(),
                                    MelveTor.Licensing.UnitedStates.MI);
                            // Trace: the server is ("Menominee", MI), the unit name is
                            // "Stephenson" and the type is City. StephensonTownship builds the
                            // same server and name with Township, so the type argument is the only
                            // field that differs between the two licenses.
                            var result = new LicenseInformation(server, GetName(), UnitType.City);
                            return result;
                        }
                        /// <summary>
                        /// Name of data dropdown item
                        /// </summary>
                        public override string Name
                        {
                            // Returns "Stephenson", the same string StephensonTownship's Name
                            // returns.
                            get
                            {
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Name of the unit type
                        /// </summary>
                        public override UnitType UnitType
                        {
                            // City, from GetUnitType. This is the value that sets this entry apart
                            // from the township of the same name in Menominee's list.
                            get
                            {
                                return GetUnitType();
                            }
                        }
                        /// <summary>
                        /// Name of unit
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // Identical to the string StephensonTownship returns, so within
                            // Menominee's UnitList the two entries differ only in UnitType.
                            return "Stephenson";
                        }
                        /// <summary>
                        /// Unit type code
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Matches the UnitType.City passed in GetLicense, so the instance's
                            // UnitType and its license's type agree.
                            return MelveTor.UnitType.City;
                        }
                    }
                    /// <summary>
                    /// One of many units
                    /// </summary>
                    public class CedarvilleTownship : UnitObject
                    {
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public override LicenseInformation License
                        {
                            // Forwards to the static GetLicense on every read, so the license
                            // always reflects the current GetName and county name.
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Builds a server keyed ("Menominee", UnitedStates.MI), identical to
                            // the one every other Menominee unit class builds; the qualified call
                            // is needed because GetName() alone would return "Cedarville".
                            var server = new CountyLicenseInformation(
                                    MelveTor.Licensing.UnitList.Michigan.Menominee.GetName(),
                                    MelveTor.Licensing.UnitedStates.MI);
                            // Trace: the Menominee server, unit name "Cedarville" and type
                            // Township. This is the same Township value that GetUnitType returns
                            // for this class.
                            var result = new LicenseInformation(server, GetName(), UnitType.Township);
                            return result;
                        }
                        /// <summary>
                        /// Name of data dropdown item
                        /// </summary>
                        public override string Name
                        {
                            get
                            {
                                // Returns "Cedarville" through the static GetName.
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Name of the unit type
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                // Township for every instance, from GetUnitType.
                                return GetUnitType();
                            }
                        }
                        /// <summary>
                        /// Name of unit
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // Supplies only the unit part of the license; the county part comes
                            // from Menominee.GetName(). The name is unique within Menominee's
                            // list.
                            return "Cedarville";
                        }
                        /// <summary>
                        /// Unit type code
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Equal to the Township literal passed in GetLicense, so the unit's
                            // own type and its license type agree.
                            return MelveTor.UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// One of many units
                    /// </summary>
                    public class DaggettTownship : UnitObject
                    {
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public override LicenseInformation License
                        {
                            // Each access calls GetLicense and returns a newly built license;
                            // nothing is memoized.
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // County key for this township: Michigan.Menominee.GetName() gives
                            // "Menominee", paired with UnitedStates.MI. An unqualified call would
                            // give "Daggett" instead.
                            var server = new CountyLicenseInformation(
                                    MelveTor.Licensing.UnitList.Michigan.Menominee.GetName(),
                                    MelveTor.Licensing.UnitedStates.MI);
                            // Trace: ("Menominee", MI), "Daggett", Township. DaggettVillage yields
                            // the same server and unit name with Village, so the type is the only
                            // part that tells the two licenses apart.
                            var result = new LicenseInformation(server, GetName(), UnitType.Township);
                            return result;
                        }
                        /// <summary>
                        /// Name of data dropdown item
                        /// </summary>
                        public override string Name
                        {
                            get
                            {
                                // Returns "Daggett", the same string DaggettVillage's Name
                                // returns.
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Name of the unit type
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                // Township, which is the value that sets this entry apart from
                                // DaggettVillage in Menominee's list.
                                return GetUnitType();
                            }
                        }
                        /// <summary>
                        /// Name of unit
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // Same string as DaggettVillage.GetName; the classes differ in type
                            // only.
                            return "Daggett";
                        }
                        /// <summary>
                        /// Unit type code
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Equal to the Township passed when building the license above.
                            return MelveTor.UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// One of many units
                    /// </summary>
                    public class HarrisTownship : UnitObject
                    {
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public override LicenseInformation License
                        {
                            // Delegates to the static GetLicense, so a caller holding an instance
                            // and a caller using the static method get licenses with the same
                            // contents.
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // An unqualified GetName() here would give "Harris"; the qualified
                            // county call supplies "Menominee" as the server's county name
                            // instead.
                            var server = new CountyLicenseInformation(
                                    MelveTor.Licensing.UnitList.Michigan.Menominee.GetName(),
                                    MelveTor.Licensing.UnitedStates.MI);
                            // Builds the license from the ("Menominee", MI) server, unit name
                            // "Harris" and Township.
                            var result = new LicenseInformation(server, GetName(), UnitType.Township);
                            return result;
                        }
                        /// <summary>
                        /// Name of data dropdown item
                        /// </summary>
                        public override string Name
                        {
                            get
                            {
                                // Returns "Harris" from the static GetName.
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Name of the unit type
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                // Township, from GetUnitType.
                                return GetUnitType();
                            }
                        }
                        /// <summary>
                        /// Name of unit
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // Unit name only, unique within Menominee's list.
                            return "Harris";
                        }
                        /// <summary>
                        /// Unit type code
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Kept equal to the type that GetLicense passes to LicenseInformation.
                            return MelveTor.UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// One of many units
                    /// </summary>
                    public class HolmesTownship : UnitObject
                    {
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public override LicenseInformation License
                        {
                            // Builds a new license on every read by calling GetLicense.
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // County key ("Menominee", MI), through the qualified call to the
                            // enclosing county's GetName.
                            var server = new CountyLicenseInformation(
                                    MelveTor.Licensing.UnitList.Michigan.Menominee.GetName(),
                                    MelveTor.Licensing.UnitedStates.MI);
                            // Yields unit name "Holmes" with type Township under the Menominee
                            // server.
                            var result = new LicenseInformation(server, GetName(), UnitType.Township);
                            return result;
                        }
                        /// <summary>
                        /// Name of data dropdown item
                        /// </summary>
                        public override string Name
                        {
                            get
                            {
                                // Returns "Holmes" via GetName.
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Name of the unit type
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }
                        /// <summary>
                        /// Name of unit
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // Unit name unique within Menominee's list; the county is not part of
                            // this string.
                            return "Holmes";
                        }
                        /// <summary>
                        /// Unit type code
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Same Township value as the one used for the license.
                            return MelveTor.UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// One of many units
                    /// </summary>
                    public class IngallstonTownship : UnitObject
                    {
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public override LicenseInformation License
                        {
                            // Forwards to the static GetLicense, so the instance and the static
                            // path build the same license contents.
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county name comes from Michigan.Menominee.GetName(), not from
                            // this class's GetName(), which would give "Ingallston".
                            var server = new CountyLicenseInformation(
                                    MelveTor.Licensing.UnitList.Michigan.Menominee.GetName(),
                                    MelveTor.Licensing.UnitedStates.MI);
                            // Trace: the ("Menominee", MI) server, unit name "Ingallston" and type
                            // Township.
                            var result = new LicenseInformation(server, GetName(), UnitType.Township);
                            return result;
                        }
                        /// <summary>
                        /// Name of data dropdown item
                        /// </summary>
                        public override string Name
                        {
                            get
                            {
                                // Returns "Ingallston" through GetName.
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Name of the unit type
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }
                        /// <summary>
                        /// Name of unit
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // Unit name for both the instance Name and the license.
                            return "Ingallston";
                        }
                        /// <summary>
                        /// Unit type code
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Matches the Township passed in GetLicense.
                            return MelveTor.UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// One of many units
                    /// </summary>
                    public class LakeTownship : UnitObject
                    {
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public override LicenseInformation License
                        {
                            // Each read builds a fresh license via GetLicense; no field holds one.
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Server keyed ("Menominee", UnitedStates.MI), shared in content with
                            // every other Menominee unit.
                            var server = new CountyLicenseInformation(
                                    MelveTor.Licensing.UnitList.Michigan.Menominee.GetName(),
                                    MelveTor.Licensing.UnitedStates.MI);
                            // Trace: the Menominee server, unit name "Lake" and type Township.
                            var result = new LicenseInformation(server, GetName(), UnitType.Township);
                            return result;
                        }
                        /// <summary>
                        /// Name of data dropdown item
                        /// </summary>
                        public override string Name
                        {
                            get
                            {
                                // Returns "Lake" from GetName.
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Name of the unit type
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }
                        /// <summary>
                        /// Name of unit
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // The bare "Lake", without the county name; it is unique within
                            // Menominee's list.
                            return "Lake";
                        }
                        /// <summary>
                        /// Unit type code
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Same Township value that the license carries.
                            return MelveTor.UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// One of many units
                    /// </summary>
                    public class MellenTownship : UnitObject
                    {
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public override LicenseInformation License
                        {
                            // Calls GetLicense on each access, so a change to GetName or to the
                            // county name shows up in the next license read.
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Uses the qualified county method so the server gets "Menominee"
                            // rather than this class's "Mellen".
                            var server = new CountyLicenseInformation(
                                    MelveTor.Licensing.UnitList.Michigan.Menominee.GetName(),
                                    MelveTor.Licensing.UnitedStates.MI);
                            // Trace: ("Menominee", MI), "Mellen", Township.
                            var result = new LicenseInformation(server, GetName(), UnitType.Township);
                            return result;
                        }
                        /// <summary>
                        /// Name of data dropdown item
                        /// </summary>
                        public override string Name
                        {
                            get
                            {
                                // Returns "Mellen" via GetName.
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Name of the unit type
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }
                        /// <summary>
                        /// Name of unit
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // Unit name used for both Name and the license.
                            return "Mellen";
                        }
                        /// <summary>
                        /// Unit type code
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Equal to the license's Township value.
                            return MelveTor.UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// One of many units
                    /// </summary>
                    public class MenomineeTownship : UnitObject
                    {
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public override LicenseInformation License
                        {
                            // Forwards to the static GetLicense; nothing is stored per instance.
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Here both the qualified county call and this class's own GetName()
                            // return "Menominee", so the qualification is what keeps this the
                            // county key if either string changes.
                            var server = new CountyLicenseInformation(
                                    MelveTor.Licensing.UnitList.Michigan.Menominee.GetName(),
                                    MelveTor.Licensing.UnitedStates.MI);
                            // Trace: server ("Menominee", MI), unit name "Menominee", type
                            // Township. The county's own license has the same server and name with
                            // County, so only the type tells the township from the county.
                            var result = new LicenseInformation(server, GetName(), UnitType.Township);
                            return result;
                        }
                        /// <summary>
                        /// Name of data dropdown item
                        /// </summary>
                        public override string Name
                        {
                            get
                            {
                                // Returns "Menominee", the same string the county's Name returns.
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Name of the unit type
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                // Township, the value that distinguishes this entry from the
                                // county of the same name.
                                return GetUnitType();
                            }
                        }
                        /// <summary>
                        /// Name of unit
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // Same string as Menominee.GetName in the county class; the classes
                            // differ in type only.
                            return "Menominee";
                        }
                        /// <summary>
                        /// Unit type code
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Matches the Township in GetLicense and differs from the County that
                            // the county-level license uses.
                            return MelveTor.UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// One of many units
                    /// </summary>
                    public class MeyerTownship : UnitObject
                    {
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public override LicenseInformation License
                        {
                            // Each access builds a new license through GetLicense.
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county key comes from the qualified
                            // Michigan.Menominee.GetName(), giving ("Menominee", UnitedStates.MI).
                            var server = new CountyLicenseInformation(
                                    MelveTor.Licensing.UnitList.Michigan.Menominee.GetName(),
                                    MelveTor.Licensing.UnitedStates.MI);
                            // Trace: the Menominee server, unit name "Meyer" and type Township.
                            var result = new LicenseInformation(server, GetName(), UnitType.Township);
                            return result;
                        }
                        /// <summary>
                        /// Name of data dropdown item
                        /// </summary>
                        public override string Name
                        {
                            get
                            {
                                // Returns "Meyer" from GetName.
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Name of the unit type
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }
                        /// <summary>
                        /// Name of unit
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // Unit name unique within Menominee's list.
                            return "Meyer";
                        }
                        /// <summary>
                        /// Unit type code
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Same Township value as the license.
                            return MelveTor.UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// One of many units
                    /// </summary>
                    public class NadeauTownship : UnitObject
                    {
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public override LicenseInformation License
                        {
                            // Forwards to the static GetLicense, so the instance adds no data of
                            // its own.
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // An unqualified GetName() would give "Nadeau"; the qualified call
                            // gives the county "Menominee".
                            var server = new CountyLicenseInformation(
                                    MelveTor.Licensing.UnitList.Michigan.Menominee.GetName(),
                                    MelveTor.Licensing.UnitedStates.MI);
                            // Trace: ("Menominee", MI), "Nadeau", Township.
                            var result = new LicenseInformation(server, GetName(), UnitType.Township);
                            return result;
                        }
                        /// <summary>
                        /// Name of data dropdown item
                        /// </summary>
                        public override string Name
                        {
                            get
                            {
                                // Returns "Nadeau" via GetName.
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Name of the unit type
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }
                        /// <summary>
                        /// Name of unit
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // Unit name for both Name and the license.
                            return "Nadeau";
                        }
                        /// <summary>
                        /// Unit type code
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Kept equal to the Township passed to LicenseInformation.
                            return MelveTor.UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// One of many units
                    /// </summary>
                    public class SpaldingTownship : UnitObject
                    {
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public override LicenseInformation License
                        {
                            // Each read calls GetLicense and returns a new object.
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Server keyed ("Menominee", UnitedStates.MI), built through the
                            // qualified county method.
                            var server = new CountyLicenseInformation(
                                    MelveTor.Licensing.UnitList.Michigan.Menominee.GetName(),
                                    MelveTor.Licensing.UnitedStates.MI);
                            // Trace: the Menominee server, unit name "Spalding" and type Township.
                            var result = new LicenseInformation(server, GetName(), UnitType.Township);
                            return result;
                        }
                        /// <summary>
                        /// Name of data dropdown item
                        /// </summary>
                        public override string Name
                        {
                            get
                            {
                                // Returns "Spalding" from GetName.
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Name of the unit type
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }
                        /// <summary>
                        /// Name of unit
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // Unit name unique within Menominee's list.
                            return "Spalding";
                        }
                        /// <summary>
                        /// Unit type code
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Same Township value as the license.
                            return MelveTor.UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// One of many units
                    /// </summary>
                    public class StephensonTownship : UnitObject
                    {
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public override LicenseInformation License
                        {
                            // Forwards to GetLicense; the instance holds no license.
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The qualification matters here: an unqualified GetName() would
                            // return "Stephenson", not the county "Menominee".
                            var server = new CountyLicenseInformation(
                                    MelveTor.Licensing.UnitList.Michigan.Menominee.GetName(),
                                    MelveTor.Licensing.UnitedStates.MI);
                            // Trace: ("Menominee", MI), "Stephenson", Township. StephensonCity
                            // gives the same triple with City, so the type alone distinguishes
                            // them.
                            var result = new LicenseInformation(server, GetName(), UnitType.Township);
                            return result;
                        }
                        /// <summary>
                        /// Name of data dropdown item
                        /// </summary>
                        public override string Name
                        {
                            get
                            {
                                // Returns "Stephenson", the same as StephensonCity's Name.
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Name of the unit type
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                // Township, which is what separates this entry from StephensonCity
                                // in Menominee's list.
                                return GetUnitType();
                            }
                        }
                        /// <summary>
                        /// Name of unit
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // Identical to StephensonCity.GetName; only UnitType differs between
                            // the two classes.
                            return "Stephenson";
                        }
                        /// <summary>
                        /// Unit type code
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Matches the Township in GetLicense.
                            return MelveTor.UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// One of many units
                    /// </summary>
                    public class DaggettVillage : UnitObject
                    {
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public override LicenseInformation License
                        {
                            // Each read builds a new license through GetLicense.
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Server keyed ("Menominee", UnitedStates.MI); the qualified call
                            // avoids this class's own GetName, which returns "Daggett".
                            var server = new CountyLicenseInformation(
                                    MelveTor.Licensing.UnitList.Michigan.Menominee.GetName(),
                                    MelveTor.Licensing.UnitedStates.MI);
                            // Trace: ("Menominee", MI), "Daggett", Village. DaggettTownship builds
                            // the same server and name with Township, so Village is the only
                            // differing field.
                            var result = new LicenseInformation(server, GetName(), UnitType.Village);
                            return result;
                        }
                        /// <summary>
                        /// Name of data dropdown item
                        /// </summary>
                        public override string Name
                        {
                            get
                            {
                                // Returns "Daggett", as DaggettTownship's Name does.
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Name of the unit type
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                // Village, the value that separates this entry from
                                // DaggettTownship.
                                return GetUnitType();
                            }
                        }
                        /// <summary>
                        /// Name of unit
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // Same string as DaggettTownship.GetName.
                            return "Daggett";
                        }
                        /// <summary>
                        /// Unit type code
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Matches the Village passed in GetLicense; it is the last entry in
                            // Menominee's list.
                            return MelveTor.UnitType.Village;
                        }
                    }
                }
            }
            /// <summary>
            /// County object
            /// </summary>
            public class Test : CountyObject
            {
                /// <summary>
                /// Gets county information
                /// </summary>
                /// <returns></returns>
                public override LicenseInformation License
                {
                    // Builds a county-level license on every read by calling GetLicense.
                    get
                    {
                        return GetLicense();
                    }
                }
                /// <summary>
                /// Gets county information
                /// </summary>
                /// <returns></returns>
                public static LicenseInformation GetLicense()
                {
                    // Inside the county class, GetName() is the county's own method and gives
                    // "Test", so the server is ("Test", UnitedStates.MI).
                    var server = new CountyLicenseInformation(
                            GetName(),
                            MelveTor.Licensing.UnitedStates.MI);
                    // The county is licensed as a unit of its own: unit name "Test", type County.
                    // TestCity builds the same server and name with City.
                    var result = new LicenseInformation(server, GetName(), UnitType.County);
                    return result;
                }
                /// <summary>
                /// Name of data dropdown item
                /// </summary>
                public override string Name
                {
                    get
                    {
                        // Returns "Test" via the static GetName.
                        return GetName();
                    }
                }
                /// <summary>
                /// Name of county
                /// </summary>
                /// <returns></returns>
                public static string GetName()
                {
                    // County key for TestCity's license, which reaches this method through a fully
                    // qualified call.
                    return "Test";
                }
                /// <summary>
                /// List of units in each county
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        // A new list with a new unit object on every read.
                        List<UnitObject> Result = new List<UnitObject>();
                        // One entry, so Count is 1; its Name is "Test", matching the county's own
                        // name.
                        Result.AddRange(new UnitObject[] {
                            new Units.TestCity()
                        });
                        return Result;
                    }
                }
                /// <summary>
                /// Types of units in the dropdown
                /// </summary>
                public static class Units
                {
                    /// <summary>
                    /// One of many units
                    /// </summary>
                    public class TestCity : UnitObject
                    {
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public override LicenseInformation License
                        {
                            // Each read calls the static GetLicense and returns a new license.
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified as Michigan.Test.GetName() because GetName() alone binds
                            // to TestCity's own method; both return "Test" here.
                            var server = new CountyLicenseInformation(
                                    MelveTor.Licensing.UnitList.Michigan.Test.GetName(),
                                    MelveTor.Licensing.UnitedStates.MI);
                            // Trace: server ("Test", MI), unit name "Test", type City. The
                            // county-level license differs only in using County.
                            var result = new LicenseInformation(server, GetName(), UnitType.City);
                            return result;
                        }
                        /// <summary>
                        /// Name of data dropdown item
                        /// </summary>
                        public override string Name
                        {
                            get
                            {
                                // Returns "Test", the same as the county's Name.
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Name of the unit type
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                // City, the value that, with the object type, sets this unit apart
                                // from its same-named county.
                                return GetUnitType();
                            }
                        }
                        /// <summary>
                        /// Name of unit
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // Same string as the county's GetName.
                            return "Test";
                        }
                        /// <summary>
                        /// Unit type code
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Matches the City passed in GetLicense.
                            return MelveTor.UnitType.City;
                        }
                    }
                }
            }
            /// <summary>
            /// County object
            /// </summary>
            public class Test4chirs : CountyObject
            {
                /// <summary>
                /// Gets county information
                /// </summary>
                /// <returns></returns>
                public override LicenseInformation License
                {
                    // Builds a county-level license on every read through GetLicense.
                    get
                    {
                        return GetLicense();
                    }
                }
                /// <summary>
                /// Gets county information
                /// </summary>
                /// <returns></returns>
                public static LicenseInformation GetLicense()
                {
                    // GetName() here is the county's own method, so the server is made from
                    // ("test4user", UnitedStates.MI).
                    var server = new CountyLicenseInformation(
                            GetName(),
                            MelveTor.Licensing.UnitedStates.MI);
                    // Pairs that server with "test4user" again as the unit name and
                    // UnitType.County.
                    var result = new LicenseInformation(server, GetName(), UnitType.County);
                    return result;
                }
                /// <summary>
                /// Name of data dropdown item
                /// </summary>
                public override string Name
                {
                    get
                    {
                        // Returns "test4user" through the static GetName.
                        return GetName();
                    }
                }
                /// <summary>
                /// Name of county
                /// </summary>
                /// <returns></returns>
                public static string GetName()
                {
                    // The lowercase string is used exactly as written: it is both this county's
                    // Name and the county key of its one unit's license.
                    return "test4user";
                }
                /// <summary>
                /// List of units in each county
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        // A new list and a new unit object on each read.
                        List<UnitObject> Result = new List<UnitObject>();
                        // One entry, so Count is 1; its Name is "test4user", the same as the
                        // county's.
                        Result.AddRange(new UnitObject[] {
                            new Units.Test4chrisCity()
                        });
                        return Result;
                    }
                }
                /// <summary>
                /// Types of units in the dropdown
                /// </summary>
                public static class Units
                {
                    /// <summary>
                    /// One of many units
                    /// </summary>
                    public class Test4chrisCity : UnitObject
                    {
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public override LicenseInformation License
                        {
                            // Forwards to the static GetLicense; nothing is kept per instance.
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The fully qualified county call supplies "test4user" as the county
                            // key; an unqualified GetName() would reach this class's own method,
                            // which happens to return the same string.
                            var server = new CountyLicenseInformation(
                                    MelveTor.Licensing.UnitList.Michigan.Test4chirs.GetName(),
                                    MelveTor.Licensing.UnitedStates.MI);
                            // Trace: server ("test4user", MI), unit name "test4user", type City.
                            // The county-level license differs only in using County.
                            var result = new LicenseInformation(server, GetName(), UnitType.City);
                            return result;
                        }
                        /// <summary>
                        /// Name of data dropdown item
                        /// </summary>
                        public override string Name
                        {
                            get
                            {
                                // Returns "test4user", matching the county's Name.
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Name of the unit type
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                // City, from GetUnitType.
                                return GetUnitType();
                            }
                        }
                        /// <summary>
                        /// Name of unit
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // Same string as the enclosing county's GetName.
                            return "test4user";
                        }
                        /// <summary>
                        /// Unit type code
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Matches the City passed in GetLicense.
                            return MelveTor.UnitType.City;
                        }
                    }
                }
            }
            /// <summary>
            /// County object
            /// </summary>
            public partial class GrandTraverse : CountyObject
            {
                /// <summary>
                /// Gets county information
                /// </summary>
                /// <returns></returns>
                public override LicenseInformation License
                {
                    // Builds a county-level license on every read by calling GetLicense.
                    get
                    {
                        return GetLicense();
                    }
                }
                /// <summary>
                /// Gets county information
                /// </summary>
                /// <returns></returns>
                public static LicenseInformation GetLicense()
                {
                    // GetName() here is the county's own method, giving the server ("Grand
                    // Traverse", UnitedStates.MI). This is the same key each Grand Traverse unit
                    // class builds through the qualified call.
                    var server = new CountyLicenseInformation(
                            GetName(),
                            MelveTor.Licensing.UnitedStates.MI);
                    // The county is also a licensed unit: name "Grand Traverse", type County.
                    var result = new LicenseInformation(server, GetName(), UnitType.County);
                    return result;
                }
                /// <summary>
                /// Name of data dropdown item
                /// </summary>
                public override string Name
                {
                    get
                    {
                        // Returns "Grand Traverse", space included, through GetName.
                        return GetName();
                    }
                }
                /// <summary>
                /// Name of county
                /// </summary>
                /// <returns></returns>
                public static string GetName()
                {
                    // Contains a space, unlike the class name GrandTraverse. This exact string is
                    // the county key for every unit license under GrandTraverse.Units that calls
                    // this method.
                    return "Grand Traverse";
                }
                /// <summary>
                /// List of units in each county
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        // Builds the list again on every read, along with fifteen new unit
                        // objects.
                        List<UnitObject> Result = new List<UnitObject>();
                        // Fifteen entries in this order: the city, twelve township classes in
                        // alphabetical order of class name, then two villages, so FifeLakeTownship
                        // and FifeLakeVillage sit apart. The comma after the last entry is allowed
                        // in a C# array initializer and adds no element.
                        Result.AddRange(new UnitObject[] {
                            new Units.TraverseCityCity(),
                            new Units.AcmeTownship(),
                            new Units.BlairTownship(),
                            new Units.EastBayTownship(),
                            new Units.FifeLakeTownship(),
                            new Units.GarfieldTownship(),
                            new Units.GreenLakeTownship(),
                            new Units.LongLakeTownship(),
                            new Units.MayfieldTownship(),
                            new Units.ParadiseTownship(),
                            new Units.PeninsulaTownship(),
                            new Units.UnionTownship(),
                            new Units.WhitewaterTownship(),
                            new Units.FifeLakeVillage(),
                            new Units.KingsleyVillage(),
                            
                        });
                        // The list is handed to the caller; this class keeps no reference to it.
                        return Result;
                    }
                }
                /// <summary>
                /// Types of units in the dropdown
                /// </summary>
                public static partial class Units
                {
                    /// <summary>
                    /// One of many units
                    /// </summary>
                    public class TraverseCityCity : UnitObject
                    {
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public override LicenseInformation License
                        {
                            // Each read builds a fresh license through GetLicense.
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified as Michigan.GrandTraverse.GetName(), since GetName() alone
                            // would give "Traverse City". The server becomes ("Grand Traverse",
                            // UnitedStates.MI).
                            var server = new CountyLicenseInformation(
                                    MelveTor.Licensing.UnitList.Michigan.GrandTraverse.GetName(),
                                    MelveTor.Licensing.UnitedStates.MI);
                            // Trace: the Grand Traverse server, unit name "Traverse City" and type
                            // City.
                            var result = new LicenseInformation(server, GetName(), UnitType.City);
                            return result;
                        }
                        /// <summary>
                        /// Name of data dropdown item
                        /// </summary>
                        public override string Name
                        {
                            get
                            {
                                // Returns "Traverse City" via GetName.
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Name of the unit type
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                // City, from GetUnitType.
                                return GetUnitType();
                            }
                        }
                        /// <summary>
                        /// Name of unit
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // The display string has a space and drops the trailing "City" of the
                            // class name TraverseCityCity, so the name can't be rebuilt by
                            // splitting the class name.
                            return "Traverse City";
                        }
                        /// <summary>
                        /// Unit type code
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Matches the City passed in GetLicense; this is the first entry in
                            // the county's list.
                            return MelveTor.UnitType.City;
                        }
                    }
                    /// <summary>
                    /// One of many units
                    /// </summary>
                    public class AcmeTownship : UnitObject
                    {
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public override LicenseInformation License
                        {
                            // Forwards to the static GetLicense on every read.
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county key comes from the qualified GrandTraverse.GetName()
                            // rather than this class's "Acme", giving ("Grand Traverse", MI).
                            var server = new CountyLicenseInformation(
                                    MelveTor.Licensing.UnitList.Michigan.GrandTraverse.GetName(),
                                    MelveTor.Licensing.UnitedStates.MI);
                            // Trace: the Grand Traverse server, unit name "Acme" and type
                            // Township.
                            var result = new LicenseInformation(server, GetName(), UnitType.Township);
                            return result;
                        }
                        /// <summary>
                        /// Name of data dropdown item
                        /// </summary>
                        public override string Name
                        {
                            get
                            {
                                // Returns "Acme" from GetName.
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Name of the unit type
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }
                        /// <summary>
                        /// Name of unit
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // Unit name only; the county comes from the separate server argument.
                            return "Acme";
                        }
                        /// <summary>
                        /// Unit type code
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Same Township value as the license.
                            return MelveTor.UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// One of many units
                    /// </summary>
                    public class BlairTownship : UnitObject
                    {
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public override LicenseInformation License
                        {
                            // Each access builds a new license via GetLicense.
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Server keyed ("Grand Traverse", UnitedStates.MI), built through the
                            // qualified county method.
                            var server = new CountyLicenseInformation(
                                    MelveTor.Licensing.UnitList.Michigan.GrandTraverse.GetName(),
                                    MelveTor.Licensing.UnitedStates.MI);
                            // Trace: the Grand Traverse server, unit name "Blair" and type
                            // Township.
                            var result = new LicenseInformation(server, GetName(), UnitType.Township);
                            return result;
                        }
                        /// <summary>
                        /// Name of data dropdown item
                        /// </summary>
                        public override string Name
                        {
                            get
                            {
                                // Returns "Blair" via GetName.
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Name of the unit type
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }
                        /// <summary>
                        /// Name of unit
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // Unit name unique within the Grand Traverse list.
                            return "Blair";
                        }
                        /// <summary>
                        /// Unit type code
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Matches the Township in GetLicense.
                            return MelveTor.UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// One of many units
                    /// </summary>
                    public class EastBayTownship : UnitObject
                    {
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public override LicenseInformation License
                        {
                            // Forwards to GetLicense; the instance stores nothing.
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The qualified call yields "Grand Traverse"; GetName() alone would
                            // give "East Bay".
                            var server = new CountyLicenseInformation(
                                    MelveTor.Licensing.UnitList.Michigan.GrandTraverse.GetName(),
                                    MelveTor.Licensing.UnitedStates.MI);
                            // Trace: the Grand Traverse server, unit name "East Bay" and type
                            // Township.
                            var result = new LicenseInformation(server, GetName(), UnitType.Township);
                            return result;
                        }
                        /// <summary>
                        /// Name of data dropdown item
                        /// </summary>
                        public override string Name
                        {
                            get
                            {
                                // Returns "East Bay", with its space, from GetName.
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Name of the unit type
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }
                        /// <summary>
                        /// Name of unit
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // The display string keeps the space that the class name
                            // EastBayTownship drops.
                            return "East Bay";
                        }
                        /// <summary>
                        /// Unit type code
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Same Township value as the license.
                            return MelveTor.UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// One of many units
                    /// </summary>
                    public class FifeLakeTownship : UnitObject
                    {
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public override LicenseInformation License
                        {
                            // Each read builds a new license through GetLicense.
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Server keyed ("Grand Traverse", UnitedStates.MI), via the qualified
                            // county call.
                            var server = new CountyLicenseInformation(
                                    MelveTor.Licensing.UnitList.Michigan.GrandTraverse.GetName(),
                                    MelveTor.Licensing.UnitedStates.MI);
                            // Trace: the Grand Traverse server, unit name "Fife Lake" and type
                            // Township.
                            var result = new LicenseInformation(server, GetName(), UnitType.Township);
                            return result;
                        }
                        /// <summary>
                        /// Name of data dropdown item
                        /// </summary>
                        public override string Name
                        {
                            get
                            {
                                // Returns "Fife Lake" from GetName.
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Name of the unit type
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }
                        /// <summary>
                        /// Name of unit
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // Unit name with a space, taken from the class name FifeLakeTownship
                            // without its type suffix.
                            return "Fife Lake";
                        }
                        /// <summary>
                        /// Unit type code
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Township, which distinguishes this class's license type from the
                            // Village type FifeLakeVillage is listed under.
                            return MelveTor.UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// One of many units
                    /// </summary>
                    public class GarfieldTownship : UnitObject
                    {
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public override LicenseInformation License
                        {
                            // Forwards to the static GetLicense on each access.
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county key comes from GrandTraverse.GetName() rather than this
                            // class's "Garfield".
                            var server = new CountyLicenseInformation(
                                    MelveTor.Licensing.UnitList.Michigan.GrandTraverse.GetName(),
                                    MelveTor.Licensing.UnitedStates.MI);
                            // Trace: the Grand Traverse server, unit name "Garfield" and type
                            // Township.
                            var result = new LicenseInformation(server, GetName(), UnitType.Township);
                            return result;
                        }
                        /// <summary>
                        /// Name of data dropdown item
                        /// </summary>
                        public override string Name
                        {
                            get
                            {
                                // Returns "Garfield" via GetName.
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Name of the unit type
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }
                        /// <summary>
                        /// Name of unit
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // Unit name unique within the Grand Traverse list.
                            return "Garfield";
                        }
                        /// <summary>
                        /// Unit type code
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Matches the Township in GetLicense.
                            return MelveTor.UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// One of many units
                    /// </summary>
                    public class GreenLakeTownship : UnitObject
                    {
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public override LicenseInformation License
                        {
                            // Each read builds a fresh license via GetLicense.
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Server keyed ("Grand Traverse", UnitedStates.MI), through the
                            // qualified county call.
                            var server = new CountyLicenseInformation(
                                    MelveTor.Licensing.UnitList.Michigan.GrandTraverse.GetName(),
                                    MelveTor.Licensing.UnitedStates.MI);
                            // Trace: the Grand Traverse server, unit name "Green Lake" and type
                            // Township.
                            var result = new LicenseInformation(server, GetName(), UnitType.Township);
                            return result;
                        }
                        /// <summary>
                        /// Name of data dropdown item
                        /// </summary>
                        public override string Name
                        {
                            get
                            {
                                // Returns "Green Lake" from GetName.
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Name of the unit type
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }
                        /// <summary>
                        /// Name of unit
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // Display name with a space, unlike the class name GreenLakeTownship.
                            return "Green Lake";
                        }
                        /// <summary>
                        /// Unit type code
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Same Township value as the license.
                            return MelveTor.UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// One of many units
                    /// </summary>
                    public class LongLakeTownship : UnitObject
                    {
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public override LicenseInformation License
                        {
                            // Forwards to GetLicense on every read.
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The qualified call gives "Grand Traverse"; an unqualified GetName()
                            // would give "Long Lake".
                            var server = new CountyLicenseInformation(
                                    MelveTor.Licensing.UnitList.Michigan.GrandTraverse.GetName(),
                                    MelveTor.Licensing.UnitedStates.MI);
                            // Trace: the Grand Traverse server, unit name "Long Lake" and type
                            // Township.
                            var result = new LicenseInformation(server, GetName(), UnitType.Township);
                            return result;
                        }
                        /// <summary>
                        /// Name of data dropdown item
                        /// </summary>
                        public override string Name
                        {
                            get
                            {
                                // Returns "Long Lake" via GetName.
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Name of the unit type
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }
                        /// <summary>
                        /// Name of unit
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // Display name with a space, unlike the class name LongLakeTownship.
                            return "Long Lake";
                        }
                        /// <summary>
                        /// Unit type code
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Matches the Township in GetLicense.
                            return MelveTor.UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// One of many units
                    /// </summary>
                    public class MayfieldTownship : UnitObject
                    {
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public override LicenseInformation License
                        {
                            // Each access builds a new license through GetLicense.
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Server keyed ("Grand Traverse", UnitedStates.MI), via the qualified
                            // county method.
                            var server = new CountyLicenseInformation(
                                    MelveTor.Licensing.UnitList.Michigan.GrandTraverse.GetName(),
                                    MelveTor.Licensing.UnitedStates.MI);
                            // Trace: the Grand Traverse server, unit name "Mayfield" and type
                            // Township.
                            var result = new LicenseInformation(server, GetName(), UnitType.Township);
                            return result;
                        }
                        /// <summary>
                        /// Name of data dropdown item
                        /// </summary>
                        public override string Name
                        {
                            get
                            {
                                // Returns "Mayfield" from GetName.
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Name of the unit type
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }
                        /// <summary>
                        /// Name of unit
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // Unit name unique within the Grand Traverse list.
                            return "Mayfield";
                        }
                        /// <summary>
                        /// Unit type code
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Same Township value as the license.
                            return MelveTor.UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// One of many units
                    /// </summary>
                    public class ParadiseTownship : UnitObject
                    {
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public override LicenseInformation License
                        {
                            // Forwards to the static GetLicense; nothing is cached.
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county key comes from GrandTraverse.GetName() rather than this
                            // class's "Paradise".
                            var server = new CountyLicenseInformation(
                                    MelveTor.Licensing.UnitList.Michigan.GrandTraverse.GetName(),
                                    MelveTor.Licensing.UnitedStates.MI);
                            // Trace: the Grand Traverse server, unit name "Paradise" and type
                            // Township.
                            var result = new LicenseInformation(server, GetName(), UnitType.Township);
                            return result;
                        }
                        /// <summary>
                        /// Name of data dropdown item
                        /// </summary>
                        public override string Name
                        {
                            get
                            {
                                // Returns "Paradise" via GetName.
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Name of the unit type
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }
                        /// <summary>
                        /// Name of unit
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // Unit name used for both Name and the license.
                            return "Paradise";
                        }
                        /// <summary>
                        /// Unit type code
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Matches the Township in GetLicense.
                            return MelveTor.UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// One of many units
                    /// </summary>
                    public class PeninsulaTownship : UnitObject
                    {
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public override LicenseInformation License
                        {
                            // Each read builds a new license via GetLicense.
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Server keyed ("Grand Traverse", UnitedStates.MI), through the
                            // qualified county call.
                            var server = new CountyLicenseInformation(
                                    MelveTor.Licensing.UnitList.Michigan.GrandTraverse.GetName(),
                                    MelveTor.Licensing.UnitedStates.MI);
                            // Trace: the Grand Traverse server, unit name "Peninsula" and type
                            // Township.
                            var result = new LicenseInformation(server, GetName(), UnitType.Township);
                            return result;
                        }
                        /// <summary>
                        /// Name of data dropdown item
                        /// </summary>
                        public override string Name
                        {
                            get
                            {
                                // Returns "Peninsula" from GetName.
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Name of the unit type
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }
                        /// <summary>
                        /// Name of unit
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // Unit name unique within the Grand Traverse list.
                            return "Peninsula";
                        }
                        /// <summary>
                        /// Unit type code
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Same Township value as the license.
                            return MelveTor.UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// One of many units
                    /// </summary>
                    public class UnionTownship : UnitObject
                    {
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public override LicenseInformation License
                        {
                            // Forwards to GetLicense on every access.
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The qualified call yields "Grand Traverse"; GetName() alone would
                            // yield "Union".
                            var server = new CountyLicenseInformation(
                                    MelveTor.Licensing.UnitList.Michigan.GrandTraverse.GetName(),
                                    MelveTor.Licensing.UnitedStates.MI);
                            // Trace: the Grand Traverse server, unit name "Union" and type
                            // Township.
                            var result = new LicenseInformation(server, GetName(), UnitType.Township);
                            return result;
                        }
                        /// <summary>
                        /// Name of data dropdown item
                        /// </summary>
                        public override string Name
                        {
                            get
                            {
                                // Returns "Union" via GetName.
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Name of the unit type
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }
                        /// <summary>
                        /// Name of unit
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // Unit name used for both Name and the license.
                            return "Union";
                        }
                        /// <summary>
                        /// Unit type code
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Matches the Township in GetLicense.
                            return MelveTor.UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// One of many units
                    /// </summary>
                    public class WhitewaterTownship : UnitObject
                    {
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public override LicenseInformation License
                        {
                            // Each read builds a fresh license through GetLicense.
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Server keyed ("Grand Traverse", UnitedStates.MI), via the qualified
                            // county method.
                            var server = new CountyLicenseInformation(
                                    MelveTor.Licensing.UnitList.Michigan.GrandTraverse.GetName(),
                                    MelveTor.Licensing.UnitedStates.MI);
                            // Trace: the Grand Traverse server, unit name "Whitewater" and type
                            // Township; this is the last township in the county's list.
                            var result = new LicenseInformation(server, GetName(), UnitType.Township);
                            return result;
                        }
                        /// <summary>
                        /// Name of data dropdown item
                        /// </summary>
                        public override string Name
                        {
                            get
                            {
                                // Returns "Whitewater" from GetName.
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Name of the unit type
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }
                        /// <summary>
                        /// Name of unit
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // Unit name unique within the Grand Traverse list.
                            return "Whitewater";
                        }
                        /// <summary>
                        /// Unit type code
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Same Township value as the license.
                            return MelveTor.UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// One of many units
                    /// </summary>
                    public partial class FifeLakeVillage : UnitObject
                    {
                        /// <summary>
                        /// Gets county information
                        /// </summary>
                        /// <returns></returns>
                        public override LicenseInformation License
                        {
                            // Like the other unit classes, reads the license through the class's
                            // static GetLicense on every access instead of storing one on the
                            // instance.
                            get
                            {
                                return GetLicense();
                            }
                        }
                    }
                    
                }
            }
        }
    }
}
