/*
 * Builds a fixed, nested catalogue of Michigan licensing units, with each county's cities,
 * townships and villages declared inside the county class they belong to. Units and counties
 * expose their identity as static methods (GetName, GetUnitType, GetLicense) that need no
 * instance, plus overridden instance properties that forward to those statics. Every GetLicense
 * here works the same way: it builds a CountyLicenseInformation from a county name and
 * UnitedStates.MI, then wraps it in a LicenseInformation with a unit name and a UnitType. A
 * county's UnitList getter creates its unit objects on each read, so callers share no list or unit
 * instance, and the file keeps no mutable state.
 */
using System.Collections.Generic;

namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan : StateObject
        {
            public partial class CountyOf : CountyObject
            {
                public static partial class Units
                {
                    public partial class DemoCity : UnitObject
                    {
                        /// <summary>
                        /// Static, so the kind City can be read from the DemoCity type alone
                        /// without creating an instance.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// A City unit named "Fennero" whose license takes its county name from
                    /// CountyOf.GetName rather than from a string repeated here.
                    /// </summary>
                    public class FenneroCity : UnitObject
                    {
                        /// <summary>
                        /// Forwards to the static GetLicense, so each read of License builds and
                        /// returns a new LicenseInformation; nothing is stored on the instance.
                        /// </summary>
                        public override LicenseInformation License => GetLicense();
                        /// <summary>
                        /// Builds the license in two steps: first the county part (county name plus
                        /// the MI state value), then the LicenseInformation that wraps it with this
                        /// unit's name and kind.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // The county part must come from the county's GetName, written out in
                            // full. An unqualified GetName() here would bind to FenneroCity's own
                            // GetName and put "Fennero" in as the county.
                            CountyLicenseInformation countylicenseinformation = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.CountyOf.GetName(), UnitedStates.MI);
                            // The kind is written here as the literal UnitType.City instead of
                            // calling GetUnitType. If the unit's kind ever changes, both this
                            // literal and GetUnitType must change together, or License and
                            // UnitType will report different kinds for the same unit.
                            LicenseInformation licenseinformation = new LicenseInformation(countylicenseinformation, GetName(), UnitType.City);

                            // The caller gets a new object on each call, so changing it does not
                            // affect any later call.
                            return licenseinformation;
                        }
                        /// <summary>
                        /// Forwards to the static GetName, so the instance Name and the type-level
                        /// name always match.
                        /// </summary>
                        public override string Name => GetName();
                        /// <summary>
                        /// Forwards to the static GetUnitType, for the same reason Name forwards to
                        /// GetName.
                        /// </summary>
                        public override UnitType UnitType => GetUnitType();
                        /// <summary>
                        /// The same string "Fennero" is also returned by the FenneroCity under
                        /// EvaluationCopyOnly, so a unit name alone does not pick out one unit in
                        /// this catalogue.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Fennero";
                        }
                        /// <summary>
                        /// Returns the same kind that GetLicense passes as a literal; these two are
                        /// kept in step by hand.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// A unit whose kind is City in both its license and GetUnitType; it is the
                    /// literals, not the name text, that set the kind.
                    /// </summary>
                    public class MarshallAreaFirefightersAmbulanceAuthorityCity : UnitObject
                    {
                        /// <summary>
                        /// Forwards to GetLicense, the same pattern as every unit in this file.
                        /// </summary>
                        public override LicenseInformation License => GetLicense();
                        /// <summary>
                        /// Builds a City license whose county part carries CountyOf's name and the
                        /// MI state value.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // The full namespace path is used for the same reason given in
                            // FenneroCity, so the county name comes from CountyOf and not from
                            // this class's own GetName.
                            CountyLicenseInformation countylicenseinformation = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.CountyOf.GetName(), UnitedStates.MI);
                            // GetName() here is unqualified on purpose: it binds to this class's
                            // GetName and supplies the unit name.
                            LicenseInformation licenseinformation = new LicenseInformation(countylicenseinformation, GetName(), UnitType.City);

                            return licenseinformation;
                        }
                        /// <summary>
                        /// Instance view of the static name below.
                        /// </summary>
                        public override string Name => GetName();
                        /// <summary>
                        /// Instance view of the static kind below.
                        /// </summary>
                        public override UnitType UnitType => GetUnitType();
                        /// <summary>
                        /// This full string is the unit name in the license, so any code that
                        /// matches units by name has to use the exact text, spaces included.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Marshall Area Firefighters Ambulance Authority";
                        }
                        /// <summary>
                        /// Must stay equal to the UnitType.City literal passed in GetLicense above.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// The class name and the string returned by GetName differ. Code that shows or
                    /// compares units reads Name or GetName, so the value below is what appears in
                    /// the license, not the type name.
                    /// </summary>
                    public class TorroVanCity : UnitObject
                    {
                        /// <summary>
                        /// Forwards to GetLicense; each read builds a new license object.
                        /// </summary>
                        public override LicenseInformation License => GetLicense();
                        /// <summary>
                        /// Builds a City license under CountyOf's county name, in the same order as
                        /// the other units: county part first, then the wrapper.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countylicenseinformation = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.CountyOf.GetName(), UnitedStates.MI);
                            LicenseInformation licenseinformation = new LicenseInformation(countylicenseinformation, GetName(), UnitType.City);

                            return licenseinformation;
                        }
                        /// <summary>
                        /// Returns the GetName value, not the class name.
                        /// </summary>
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        /// <summary>
                        /// This string, not the type name, is the unit name written into the
                        /// license.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Mimevan Ralvetia";
                        }
                        /// <summary>
                        /// Kept in step with the City literal in GetLicense.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                }
            }
            /// <summary>
            /// A county entry with a single unit. Like every county class here, it licenses itself
            /// by putting its own name in both the county slot and the unit slot, with the kind
            /// County.
            /// </summary>
            public class EvaluationCopyOnly : CountyObject
            {
                /// <summary>
                /// A static container that only groups this county's unit types; it holds no
                /// members of its own.
                /// </summary>
                public static class Units
                {
                    /// <summary>
                    /// A separate type from CountyOf's FenneroCity, even though its name and kind
                    /// are the same. The two can be told apart only by the enclosing county type or
                    /// by the county name inside their licenses.
                    /// </summary>
                    public class FenneroCity : UnitObject
                    {
                        /// <summary>
                        /// Forwards to the static GetLicense, like the unit properties under
                        /// CountyOf.
                        /// </summary>
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            // This Fennero is licensed against the "Evaluation Copy Only" county.
                            // Its license therefore carries a different county name from the
                            // FenneroCity under CountyOf, even though the unit name "Fennero" and
                            // the kind City are the same.
                            CountyLicenseInformation countylicenseinformation = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.EvaluationCopyOnly.GetName(), UnitedStates.MI);
                            // GetName() here binds to this nested FenneroCity, so the unit name is
                            // "Fennero" while the county part says "Evaluation Copy Only".
                            LicenseInformation licenseinformation = new LicenseInformation(countylicenseinformation, GetName(), UnitType.City);

                            return licenseinformation;
                        }
                        /// <summary>
                        /// Instance view of the static name.
                        /// </summary>
                        public override string Name => GetName();
                        /// <summary>
                        /// Instance view of the static kind.
                        /// </summary>
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            return "Fennero";
                        }
                        /// <summary>
                        /// Must match the City literal passed in this class's GetLicense.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                }

                /// <summary>
                /// The county's own license, built by the static method below on each read.
                /// </summary>
                public override LicenseInformation License => GetLicense();
                /// <summary>
                /// This method sits directly in the county class, so the unqualified GetName()
                /// returns the county's name. Both calls therefore return "Evaluation Copy Only",
                /// filling the county part and the unit-name part with the same text.
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    // The county part uses the same MI state value as every unit license in this
                    // file.
                    CountyLicenseInformation countylicenseinformation = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    // UnitType.County is what tells this license apart from its units' licenses,
                    // which carry the same county name but the kind City, Township or Village.
                    LicenseInformation licenseinformation = new LicenseInformation(countylicenseinformation, GetName(), UnitType.County);

                    return licenseinformation;
                }
                /// <summary>
                /// Instance view of the county name, used by callers that hold a CountyObject.
                /// </summary>
                public override string Name => GetName();
                public static string GetName()
                {
                    // "Evaluation Copy Only" is both the county name and the unit name on this
                    // county's own license, and it is the county name on its Fennero unit's
                    // license.
                    return "Evaluation Copy Only";
                }
                /// <summary>
                /// Overrides the base list of units. Each getter call creates a new List and new
                /// unit objects, so callers may add or remove items without affecting other callers
                /// or later reads.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        // Starts empty and is filled in one AddRange call, so the order of the
                        // array below is the order callers see.
                        List<UnitObject> unitlist = new List<UnitObject>();

                        // The list holds a single unit. As with the other counties, a new list and
                        // a new FenneroCity are made on each read.
                        unitlist.AddRange(new UnitObject[] { new UnitList.Michigan.EvaluationCopyOnly.Units.FenneroCity() });

                        // Returns a list with exactly one element.
                        return unitlist;
                    }
                }
            }
            /// <summary>
            /// A county with one city and three townships, declared in the same pattern as the
            /// other counties.
            /// </summary>
            public class Cass : CountyObject
            {
                /// <summary>
                /// A static container grouping Cass's unit types.
                /// </summary>
                public static class Units
                {
                    /// <summary>
                    /// A City unit whose license names Cass as its county.
                    /// </summary>
                    public class DowagiacCity : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        /// <summary>
                        /// Builds the county part from Cass.GetName and the MI state value, then
                        /// wraps it with "Dowagiac" and the City kind.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // The path starts at the namespace. Inside a county class, the simple
                            // name UnitList in an expression would find the county's own UnitList
                            // property before it reached the outer UnitList class.
                            CountyLicenseInformation countylicenseinformation = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Cass.GetName(), UnitedStates.MI);
                            LicenseInformation licenseinformation = new LicenseInformation(countylicenseinformation, GetName(), UnitType.City);

                            return licenseinformation;
                        }
                        /// <summary>
                        /// Instance view of the static name.
                        /// </summary>
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        /// <summary>
                        /// The name shown and stored in the license.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Dowagiac";
                        }
                        /// <summary>
                        /// Must match the City literal in GetLicense.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// A Township unit; from here on, Cass's units pass UnitType.Township into
                    /// their licenses.
                    /// </summary>
                    public class HowardTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        /// <summary>
                        /// Same two-step build as the city above, but with the kind Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countylicenseinformation = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Cass.GetName(), UnitedStates.MI);
                            // The Township literal must match what GetUnitType returns below.
                            LicenseInformation licenseinformation = new LicenseInformation(countylicenseinformation, GetName(), UnitType.Township);

                            return licenseinformation;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        /// <summary>
                        /// The unit name in the license is only "Howard"; the kind Township is a
                        /// separate field, not part of the name.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Howard";
                        }
                        /// <summary>
                        /// Kept in step with the Township literal in GetLicense.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// A Township unit of Cass.
                    /// </summary>
                    public class MasonTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        /// <summary>
                        /// Builds a Township license with Cass as the county.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countylicenseinformation = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Cass.GetName(), UnitedStates.MI);
                            LicenseInformation licenseinformation = new LicenseInformation(countylicenseinformation, GetName(), UnitType.Township);

                            return licenseinformation;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        /// <summary>
                        /// "Mason" is also the name of Ingham's MasonCity. The two licenses differ
                        /// in county ("Cass" or "Ingham") and in kind (Township or City), so a name
                        /// match alone is not enough to identify a unit.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Mason";
                        }
                        /// <summary>
                        /// Returns Township, the same kind written into the license.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// A Township unit of Cass.
                    /// </summary>
                    public class PorterTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        /// <summary>
                        /// Builds a Township license with Cass as the county, following the same
                        /// order as its siblings.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countylicenseinformation = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Cass.GetName(), UnitedStates.MI);
                            LicenseInformation licenseinformation = new LicenseInformation(countylicenseinformation, GetName(), UnitType.Township);

                            return licenseinformation;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        /// <summary>
                        /// The unit name written into the license.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Porter";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                }

                /// <summary>
                /// The county's own license, built on each read.
                /// </summary>
                public override LicenseInformation License => GetLicense();
                /// <summary>
                /// Unqualified GetName() resolves to Cass.GetName because this method belongs to
                /// the county class itself, giving "Cass" in both slots with the kind County.
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    CountyLicenseInformation countylicenseinformation = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    LicenseInformation licenseinformation = new LicenseInformation(countylicenseinformation, GetName(), UnitType.County);

                    return licenseinformation;
                }
                public override string Name => GetName();
                /// <summary>
                /// The single definition of the county name. Every Cass unit's license reads it
                /// through Cass.GetName, so changing this string changes all four unit licenses at
                /// once.
                /// </summary>
                public static string GetName()
                {
                    return "Cass";
                }
                /// <summary>
                /// Builds a new list of Cass's units on each read.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        List<UnitObject> unitlist = new List<UnitObject>();

                        // Four entries in a fixed order: the city first, then the three townships.
                        // A new unit class declared under Units appears here only if it is also
                        // added to this array.
                        unitlist.AddRange(new UnitObject[] { new UnitList.Michigan.Cass.Units.DowagiacCity(), new UnitList.Michigan.Cass.Units.HowardTownship(), new UnitList.Michigan.Cass.Units.MasonTownship(), new UnitList.Michigan.Cass.Units.PorterTownship() });

                        return unitlist;
                    }
                }
            }
            /// <summary>
            /// A county with a single city unit.
            /// </summary>
            public class Shiawasse : CountyObject
            {
                public static class Units
                {
                    /// <summary>
                    /// The only unit in this county; its license takes its county name from
                    /// Shiawasse.GetName.
                    /// </summary>
                    public class DurandCity : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        /// <summary>
                        /// Builds a City license with Shiawasse as the county.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Goes through Shiawasse.GetName rather than a literal, so the county
                            // text is defined in one place.
                            CountyLicenseInformation countylicenseinformation = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Shiawasse.GetName(), UnitedStates.MI);
                            LicenseInformation licenseinformation = new LicenseInformation(countylicenseinformation, GetName(), UnitType.City);

                            return licenseinformation;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            // The unit name written into the license.
                            return "Durand";
                        }
                        public static UnitType GetUnitType()
                        {
                            // Kept in step with the City literal in GetLicense.
                            return UnitType.City;
                        }
                    }
                }

                public override LicenseInformation License => GetLicense();
                /// <summary>
                /// The county's own license, with its name in both slots and the kind County.
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    CountyLicenseInformation countylicenseinformation = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    LicenseInformation licenseinformation = new LicenseInformation(countylicenseinformation, GetName(), UnitType.County);

                    return licenseinformation;
                }
                public override string Name => GetName();
                public static string GetName()
                {
                    // This exact spelling is what every Durand license carries as its county name,
                    // since DurandCity reads it through this method rather than repeating the
                    // string.
                    return "Shiawasse";
                }
                /// <summary>
                /// Each read returns a new one-element list.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        List<UnitObject> unitlist = new List<UnitObject>();

                        // The single entry is a new DurandCity on each read.
                        unitlist.AddRange(new UnitObject[] { new UnitList.Michigan.Shiawasse.Units.DurandCity() });

                        return unitlist;
                    }
                }
            }
            /// <summary>
            /// The largest county here: four cities, eleven townships and two villages, all
            /// licensed under the name returned by Ingham.GetName.
            /// </summary>
            public class Ingham : CountyObject
            {
                public static class Units
                {
                    /// <summary>
                    /// A City unit; its two-word name is stored exactly as returned by GetName.
                    /// </summary>
                    public class EastLansingCity : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        /// <summary>
                        /// Builds a City license with Ingham as the county.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countylicenseinformation = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ingham.GetName(), UnitedStates.MI);
                            LicenseInformation licenseinformation = new LicenseInformation(countylicenseinformation, GetName(), UnitType.City);

                            return licenseinformation;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            return "East Lansing";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// A City unit whose name also belongs to LansingTownship in the same county.
                    /// </summary>
                    public class LansingCity : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countylicenseinformation = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ingham.GetName(), UnitedStates.MI);
                            LicenseInformation licenseinformation = new LicenseInformation(countylicenseinformation, GetName(), UnitType.City);

                            return licenseinformation;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        /// <summary>
                        /// Both LansingCity and LansingTownship return "Lansing" under the county
                        /// "Ingham". Their licenses differ only in kind, City here and Township
                        /// there, so code that looks up units must compare the kind as well as the
                        /// name.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Lansing";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// A City unit of Ingham.
                    /// </summary>
                    public class LeslieCity : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countylicenseinformation = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ingham.GetName(), UnitedStates.MI);
                            LicenseInformation licenseinformation = new LicenseInformation(countylicenseinformation, GetName(), UnitType.City);

                            return licenseinformation;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            return "Leslie";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// A City unit; Cass's MasonTownship shares the name "Mason".
                    /// </summary>
                    public class MasonCity : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countylicenseinformation = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ingham.GetName(), UnitedStates.MI);
                            // Builds a City license, so this "Mason" is told apart from Cass's
                            // Township "Mason" by both county and kind.
                            LicenseInformation licenseinformation = new LicenseInformation(countylicenseinformation, GetName(), UnitType.City);

                            return licenseinformation;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            return "Mason";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// A Township unit whose name has two words; its kind is Township, not a
                    /// separate charter kind.
                    /// </summary>
                    public class DelhiCharterTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countylicenseinformation = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ingham.GetName(), UnitedStates.MI);
                            LicenseInformation licenseinformation = new LicenseInformation(countylicenseinformation, GetName(), UnitType.Township);

                            return licenseinformation;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        /// <summary>
                        /// "Delhi Charter" and the "Delhi" of DelhiTownship are different strings,
                        /// so the two units have different names even though both are Townships in
                        /// Ingham.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Delhi Charter";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// A Township unit named "Delhi", separate from DelhiCharterTownship.
                    /// </summary>
                    public class DelhiTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countylicenseinformation = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ingham.GetName(), UnitedStates.MI);
                            LicenseInformation licenseinformation = new LicenseInformation(countylicenseinformation, GetName(), UnitType.Township);

                            return licenseinformation;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            return "Delhi";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// A Township whose name matches the county's.
                    /// </summary>
                    public class InghamTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countylicenseinformation = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ingham.GetName(), UnitedStates.MI);
                            // Here the county part and the unit name are both "Ingham", as on the
                            // county's own license; only the kind (Township here, County there)
                            // separates the two licenses.
                            LicenseInformation licenseinformation = new LicenseInformation(countylicenseinformation, GetName(), UnitType.Township);

                            return licenseinformation;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            return "Ingham";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// The Township counterpart of LansingCity, with the same name.
                    /// </summary>
                    public class LansingTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countylicenseinformation = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ingham.GetName(), UnitedStates.MI);
                            // Passes Township, the only field that separates this license from
                            // LansingCity's.
                            LicenseInformation licenseinformation = new LicenseInformation(countylicenseinformation, GetName(), UnitType.Township);

                            return licenseinformation;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            return "Lansing";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// A Township unit of Ingham.
                    /// </summary>
                    public class LeroyTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countylicenseinformation = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ingham.GetName(), UnitedStates.MI);
                            LicenseInformation licenseinformation = new LicenseInformation(countylicenseinformation, GetName(), UnitType.Township);

                            return licenseinformation;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            return "Leroy";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// A Township unit of Ingham.
                    /// </summary>
                    public class LockeTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countylicenseinformation = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ingham.GetName(), UnitedStates.MI);
                            LicenseInformation licenseinformation = new LicenseInformation(countylicenseinformation, GetName(), UnitType.Township);

                            return licenseinformation;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            return "Locke";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// A Township unit of Ingham.
                    /// </summary>
                    public class MeridianTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countylicenseinformation = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ingham.GetName(), UnitedStates.MI);
                            LicenseInformation licenseinformation = new LicenseInformation(countylicenseinformation, GetName(), UnitType.Township);

                            return licenseinformation;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            return "Meridian";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// A Township whose name is also used by StockbridgeVillage in this county.
                    /// </summary>
                    public class StockbridgeTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countylicenseinformation = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ingham.GetName(), UnitedStates.MI);
                            LicenseInformation licenseinformation = new LicenseInformation(countylicenseinformation, GetName(), UnitType.Township);

                            return licenseinformation;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        /// <summary>
                        /// Shares the name "Stockbridge" with StockbridgeVillage; the kinds
                        /// Township and Village keep their licenses distinct.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Stockbridge";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// A Township unit of Ingham.
                    /// </summary>
                    public class VevayTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countylicenseinformation = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ingham.GetName(), UnitedStates.MI);
                            LicenseInformation licenseinformation = new LicenseInformation(countylicenseinformation, GetName(), UnitType.Township);

                            return licenseinformation;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            return "Vevay";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// A Township unit whose name has two words.
                    /// </summary>
                    public class WhiteOakTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countylicenseinformation = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ingham.GetName(), UnitedStates.MI);
                            LicenseInformation licenseinformation = new LicenseInformation(countylicenseinformation, GetName(), UnitType.Township);

                            return licenseinformation;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            return "White Oak";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// A Township unit of Ingham.
                    /// </summary>
                    public class WilliamstownTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countylicenseinformation = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ingham.GetName(), UnitedStates.MI);
                            LicenseInformation licenseinformation = new LicenseInformation(countylicenseinformation, GetName(), UnitType.Township);

                            return licenseinformation;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            return "Williamstown";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// One of two Village units; these pass UnitType.Village into their licenses.
                    /// </summary>
                    public class StockbridgeVillage : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countylicenseinformation = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ingham.GetName(), UnitedStates.MI);
                            // The Village literal must stay equal to GetUnitType below, or this
                            // unit's license and UnitType will disagree.
                            LicenseInformation licenseinformation = new LicenseInformation(countylicenseinformation, GetName(), UnitType.Village);

                            return licenseinformation;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            return "Stockbridge";
                        }
                        /// <summary>
                        /// Returns Village, the kind that separates this unit from
                        /// StockbridgeTownship.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Village;
                        }
                    }
                    /// <summary>
                    /// The second Village unit of Ingham.
                    /// </summary>
                    public class WebbervilleVillage : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countylicenseinformation = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ingham.GetName(), UnitedStates.MI);
                            // Builds a Village license with Ingham as the county.
                            LicenseInformation licenseinformation = new LicenseInformation(countylicenseinformation, GetName(), UnitType.Village);

                            return licenseinformation;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            return "Webberville";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Village;
                        }
                    }
                }

                public override LicenseInformation License => GetLicense();
                /// <summary>
                /// The county's own license: "Ingham" in both slots with the kind County.
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    CountyLicenseInformation countylicenseinformation = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    LicenseInformation licenseinformation = new LicenseInformation(countylicenseinformation, GetName(), UnitType.County);

                    return licenseinformation;
                }
                public override string Name => GetName();
                public static string GetName()
                {
                    // Used as the county name by all seventeen Ingham unit licenses, and also
                    // matching the unit name of InghamTownship.
                    return "Ingham";
                }
                /// <summary>
                /// Builds a new list of Ingham's units on each read.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        List<UnitObject> unitlist = new List<UnitObject>();

                        // Seventeen entries: four cities, eleven townships and two villages, in
                        // that order. Same-named units such as the two Lansings and the two
                        // Stockbridges each appear once, as separate types.
                        unitlist.AddRange(new UnitObject[] { new UnitList.Michigan.Ingham.Units.EastLansingCity(), new UnitList.Michigan.Ingham.Units.LansingCity(), new UnitList.Michigan.Ingham.Units.LeslieCity(), new UnitList.Michigan.Ingham.Units.MasonCity(), new UnitList.Michigan.Ingham.Units.DelhiCharterTownship(), new UnitList.Michigan.Ingham.Units.DelhiTownship(), new UnitList.Michigan.Ingham.Units.InghamTownship(), new UnitList.Michigan.Ingham.Units.LansingTownship(), new UnitList.Michigan.Ingham.Units.LeroyTownship(), new UnitList.Michigan.Ingham.Units.LockeTownship(), new UnitList.Michigan.Ingham.Units.MeridianTownship(), new UnitList.Michigan.Ingham.Units.StockbridgeTownship(), new UnitList.Michigan.Ingham.Units.VevayTownship(), new UnitList.Michigan.Ingham.Units.WhiteOakTownship(), new UnitList.Michigan.Ingham.Units.WilliamstownTownship(), new UnitList.Michigan.Ingham.Units.StockbridgeVillage(), new UnitList.Michigan.Ingham.Units.WebbervilleVillage() });

                        return unitlist;
                    }
                }
            }
            public partial class Iosco : CountyObject
            {
                public static partial class Units
                {
                    /// <summary>
                    /// A City unit of Iosco.
                    /// </summary>
                    public class EastTawasCity : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        /// <summary>
                        /// Builds a City license with Iosco as the county.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countylicenseinformation = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Iosco.GetName(), UnitedStates.MI);
                            LicenseInformation licenseinformation = new LicenseInformation(countylicenseinformation, GetName(), UnitType.City);

                            return licenseinformation;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            return "East Tawas";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// The class name ends in City twice because the unit's name, "Tawas City",
                    /// already contains the word; its kind is still City.
                    /// </summary>
                    public class TawasCityCity : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countylicenseinformation = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Iosco.GetName(), UnitedStates.MI);
                            LicenseInformation licenseinformation = new LicenseInformation(countylicenseinformation, GetName(), UnitType.City);

                            return licenseinformation;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        /// <summary>
                        /// Returns "Tawas City", which differs from the "Tawas" returned by the
                        /// TawasCity class below.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Tawas City";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// Despite the class name, GetName returns "Tawas"; the unit with the name
                    /// "Tawas City" is TawasCityCity.
                    /// </summary>
                    public class TawasCity : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countylicenseinformation = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Iosco.GetName(), UnitedStates.MI);
                            LicenseInformation licenseinformation = new LicenseInformation(countylicenseinformation, GetName(), UnitType.City);

                            return licenseinformation;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        /// <summary>
                        /// Iosco has both "Tawas" and "Tawas City" as City units, so the exact
                        /// string matters when matching by name.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Tawas";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    public partial class WhittemoreCity : UnitObject
                    {
                        /// <summary>
                        /// Forwards to GetLicense on each read, like the other units.
                        /// </summary>
                        public override LicenseInformation License => GetLicense();
                        /// <summary>
                        /// Builds a City license with Iosco as the county; the unit name comes from
                        /// the unqualified GetName() call as resolved from WhittemoreCity.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countylicenseinformation = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Iosco.GetName(), UnitedStates.MI);
                            // The City literal sets the kind in the license, whatever any UnitType
                            // property reports.
                            LicenseInformation licenseinformation = new LicenseInformation(countylicenseinformation, GetName(), UnitType.City);

                            return licenseinformation;
                        }
                    }
                }

                public override LicenseInformation License => GetLicense();
                /// <summary>
                /// The county's own license: "Iosco" in both slots with the kind County.
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    CountyLicenseInformation countylicenseinformation = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    LicenseInformation licenseinformation = new LicenseInformation(countylicenseinformation, GetName(), UnitType.County);

                    return licenseinformation;
                }
                public override string Name => GetName();
                public static string GetName()
                {
                    // The county name read by every Iosco unit license through Iosco.GetName.
                    return "Iosco";
                }
                /// <summary>
                /// Builds a new list of Iosco's units on each read.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        List<UnitObject> unitlist = new List<UnitObject>();

                        // Eight entries: four cities followed by four townships, each made with
                        // its parameterless constructor. Both Tawas units are listed, as separate
                        // types.
                        unitlist.AddRange(new UnitObject[] { new UnitList.Michigan.Iosco.Units.EastTawasCity(), new UnitList.Michigan.Iosco.Units.TawasCityCity(), new UnitList.Michigan.Iosco.Units.TawasCity(), new UnitList.Michigan.Iosco.Units.WhittemoreCity(), new UnitList.Michigan.Iosco.Units.AuSableTownship(), new UnitList.Michigan.Iosco.Units.BaldwinTownship(), new UnitList.Michigan.Iosco.Units.OscodaTownship(), new UnitList.Michigan.Iosco.Units.WilberTownship() });

                        return unitlist;
                    }
                }
            }
        }
    }
}
