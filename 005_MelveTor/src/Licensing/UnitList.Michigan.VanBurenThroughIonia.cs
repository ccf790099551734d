/*
 * Defines, as nested classes under UnitList.Michigan, the Clinton, Gladwin and Ionia counties,
 * their cities, townships and villages, and a village in Van Buren county. Each unit reports a
 * fixed name and a fixed UnitType. Its GetLicense builds a CountyLicenseInformation from the
 * county's GetName and UnitedStates.MI, then wraps that with the unit's own name and type in a
 * LicenseInformation. A county class builds its own license the same way with UnitType.County. Its
 * UnitList property returns a new list of fresh unit instances, cities first, then townships, then
 * villages. Instance properties only forward to static methods, and none of the members shown
 * keeps or caches state, so each call allocates new objects.
 */
using System.Collections.Generic;

namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan : StateObject
        {
            public partial class VanBuren : CountyObject
            {
                public static partial class Units
                {
                    public partial class MattawanVillage : UnitObject
                    {
                        /// <summary>
                        /// Builds a new license record on every call and never stores it, so two
                        /// calls give two distinct objects. Callers comparing licenses should
                        /// compare their contents, not their references.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // The county half of the license is keyed by VanBuren.GetName(),
                            // qualified on purpose. An unqualified GetName() inside this class
                            // binds to the village's own static method and would put "Mattawan" in
                            // the county slot.
                            CountyLicenseInformation _MainLicense = new CountyLicenseInformation(VanBuren.GetName(), UnitedStates.MI);
                            // UnitType.Village is written here as a literal instead of calling
                            // GetUnitType. If the village's kind ever changes, both places must be
                            // changed together or the license and the UnitType property will
                            // disagree.
                            LicenseInformation _Retn = new LicenseInformation(_MainLicense, GetName(), UnitType.Village);
                            return _Retn;
                        }

                        /// <summary>
                        /// Forwards to the static GetName, so code holding a UnitObject reference
                        /// and code naming the class directly both get the same "Mattawan" string.
                        /// </summary>
                        public override string Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// The property has the same name as its enum type. C#'s rule for a member
                        /// named like its own type lets UnitType.Village elsewhere in this class
                        /// still mean the enum member, not this property.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns only the place name, without the word "Village". The kind
                        /// travels separately through GetUnitType, so it is the name together with
                        /// the type that identifies the unit.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Mattawan";
                        }

                        /// <summary>
                        /// Gives the same value that GetLicense passes as a literal; the two are
                        /// kept equal by hand.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Village;
                        }
                    }
                }
            }
            /// <summary>
            /// County class that acts as its own main license holder. GetName supplies both the
            /// county key and the unit name, and the list of units is rebuilt on each read.
            /// </summary>
            public class Clinton : CountyObject
            {
                /// <summary>
                /// Forwards to the static GetLicense, so each read of License allocates a new
                /// record rather than returning a stored one.
                /// </summary>
                public override LicenseInformation License
                {
                    get
                    {
                        return GetLicense();
                    }
                }

                /// <summary>
                /// Both constructor arguments take GetName, so the county record holds Clinton and
                /// MI, and the outer record holds Clinton with UnitType.County. This is how the
                /// county is represented as a unit of itself.
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    CountyLicenseInformation _MainLicense = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    // UnitType.County marks this record as the county proper. It sets the county
                    // apart from the cities, townships and villages below, whose records carry an
                    // equal county key built from the same "Clinton" string.
                    LicenseInformation _Retn = new LicenseInformation(_MainLicense, GetName(), UnitType.County);
                    return _Retn;
                }

                /// <summary>
                /// Lets code that holds a CountyObject reference read the county name without
                /// knowing the concrete class.
                /// </summary>
                public override string Name
                {
                    get
                    {
                        return GetName();
                    }
                }

                /// <summary>
                /// Every unit class in Units reads this value through Clinton.GetName() for its
                /// county key. Changing the string here changes the county part of all eighteen
                /// unit licenses at once.
                /// </summary>
                public static string GetName()
                {
                    return "Clinton";
                }

                /// <summary>
                /// Each read creates a new list and new unit instances. A caller may add to or
                /// remove from the returned list without affecting later reads, but repeated reads
                /// repeat the allocations.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        // Starts empty and is filled in one AddRange from an array literal, which
                        // keeps the written order.
                        List<UnitObject> _Retn = new List<UnitObject>();
                        // Eighteen entries: four cities, twelve townships, two villages, each
                        // group in class-name order. "Bath" appears as both a city and a township,
                        // and "Victor" likewise, so a lookup by name alone cannot tell those pairs
                        // apart; UnitType must be checked as well.
                        _Retn.AddRange(new UnitObject[]
                        {
                            new Units.BathCity(),
                            new Units.DewittCity(),
                            new Units.StJohnsCity(),
                            new Units.VictorCity(),

                            new Units.BathCharterTownship(),
                            new Units.BathTownship(),
                            new Units.BengalTownship(),
                            new Units.DallasTownship(),
                            new Units.EssexTownship(),
                            new Units.GreenbushTownship(),
                            new Units.LebanonTownship(),
                            new Units.OliveTownship(),
                            new Units.OvidTownship(),
                            new Units.RileyTownship(),
                            new Units.TestTownship(),
                            new Units.VictorTownship(),

                            new Units.ElsieVillage(),
                            new Units.FowlerVillage()
                        });
                        // The caller receives the list itself, and nothing here keeps a reference
                        // to it.
                        return _Retn;
                    }
                }
                /// <summary>
                /// Static container holding one class per Clinton unit. Each unit takes its county
                /// key from Clinton.GetName() and stamps its own name and type onto the license.
                /// </summary>
                public static class Units
                {
                    /// <summary>
                    /// City-type unit named "Bath". BathTownship reports the same name, so the two
                    /// differ only by UnitType.
                    /// </summary>
                    public class BathCity : UnitObject
                    {
                        /// <summary>
                        /// Forwards to the static GetLicense on every read, so each access builds a
                        /// new record.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: the county record is built from "Clinton" and UnitedStates.MI,
                        /// and the outer record adds "Bath" and UnitType.City.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Clinton.GetName() is qualified because an unqualified call here
                            // binds to BathCity.GetName and would yield "Bath" as the county.
                            CountyLicenseInformation _MainLicense = new CountyLicenseInformation(Clinton.GetName(), UnitedStates.MI);
                            // The City literal must match what GetUnitType returns; nothing ties
                            // the two together except care.
                            LicenseInformation _Retn = new LicenseInformation(_MainLicense, GetName(), UnitType.City);
                            return _Retn;
                        }

                        public override string Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// The property shares the enum's name; C# still resolves UnitType.City in
                        /// this class to the enum member.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// The same string as BathTownship.GetName, which is why the type, not the
                        /// name, separates these two units.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Bath";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// City-type unit in Clinton county, listed second among the cities in
                    /// Clinton.UnitList.
                    /// </summary>
                    public class DewittCity : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county record from "Clinton" and MI, outer record with "Dewitt"
                        /// and City. A new pair of objects is allocated on each call.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified as Clinton.GetName() so the county key does not pick up
                            // this class's own "Dewitt".
                            CountyLicenseInformation _MainLicense = new CountyLicenseInformation(Clinton.GetName(), UnitedStates.MI);
                            LicenseInformation _Retn = new LicenseInformation(_MainLicense, GetName(), UnitType.City);
                            return _Retn;
                        }

                        public override string Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returned exactly as written, in the same spelling used for the license's
                        /// unit name.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Dewitt";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// City-type unit in Clinton county whose name contains a space.
                    /// </summary>
                    public class StJohnsCity : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county record from "Clinton" and MI, outer record with "St
                        /// Johns" and City.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Takes the county key from Clinton rather than from this class, whose
                            // GetName would return the city's own name.
                            CountyLicenseInformation _MainLicense = new CountyLicenseInformation(Clinton.GetName(), UnitedStates.MI);
                            LicenseInformation _Retn = new LicenseInformation(_MainLicense, GetName(), UnitType.City);
                            return _Retn;
                        }

                        public override string Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        public static string GetName()
                        {
                            // The space, and the absence of a period after "St", are part of the
                            // value. Any code that compares or parses names sees exactly this
                            // spelling.
                            return "St Johns";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// City-type unit named "Victor". VictorTownship reports the same name, so only
                    /// UnitType distinguishes the two.
                    /// </summary>
                    public class VictorCity : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county record from "Clinton" and MI, outer record with "Victor"
                        /// and City.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified county lookup; an unqualified GetName() here would give
                            // "Victor".
                            CountyLicenseInformation _MainLicense = new CountyLicenseInformation(Clinton.GetName(), UnitedStates.MI);
                            LicenseInformation _Retn = new LicenseInformation(_MainLicense, GetName(), UnitType.City);
                            return _Retn;
                        }

                        public override string Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Identical to VictorTownship.GetName, so the name alone does not identify
                        /// this unit.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Victor";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }

                    /// <summary>
                    /// Township-type unit whose name is "Bath Charter". It is a different string
                    /// from BathTownship's "Bath", so these two do not collide on name.
                    /// </summary>
                    public class BathCharterTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county record from "Clinton" and MI, outer record with "Bath
                        /// Charter" and Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified county lookup through Clinton, for the same binding reason
                            // as in the other unit classes.
                            CountyLicenseInformation _MainLicense = new CountyLicenseInformation(Clinton.GetName(), UnitedStates.MI);
                            // Township literal paired with the one in GetUnitType below; the
                            // charter status is expressed only in the name string, not in the
                            // type.
                            LicenseInformation _Retn = new LicenseInformation(_MainLicense, GetName(), UnitType.Township);
                            return _Retn;
                        }

                        public override string Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        public static string GetName()
                        {
                            // Two words with a space; any code that splits or matches names must
                            // allow for it.
                            return "Bath Charter";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Township-type unit named "Bath", sharing that name with BathCity. Its type
                    /// is Township, so the license records differ only in that field.
                    /// </summary>
                    public class BathTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county record from "Clinton" and MI, outer record with "Bath"
                        /// and Township, against BathCity's "Bath" and City.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified so the county key is "Clinton" and not this class's
                            // "Bath".
                            CountyLicenseInformation _MainLicense = new CountyLicenseInformation(Clinton.GetName(), UnitedStates.MI);
                            LicenseInformation _Retn = new LicenseInformation(_MainLicense, GetName(), UnitType.Township);
                            return _Retn;
                        }

                        public override string Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        public static string GetName()
                        {
                            // Identical to BathCity.GetName; pair it with GetUnitType whenever a
                            // unit must be told apart by name.
                            return "Bath";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Township-type unit in Clinton county; its name is unique within
                    /// Clinton.UnitList.
                    /// </summary>
                    public class BengalTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county record from "Clinton" and MI, outer record with "Bengal"
                        /// and Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // County name comes from Clinton.GetName(), kept qualified because
                            // this class declares its own GetName.
                            CountyLicenseInformation _MainLicense = new CountyLicenseInformation(Clinton.GetName(), UnitedStates.MI);
                            LicenseInformation _Retn = new LicenseInformation(_MainLicense, GetName(), UnitType.Township);
                            return _Retn;
                        }

                        public override string Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        public static string GetName()
                        {
                            return "Bengal";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Township-type unit in Clinton county, fourth among the townships in
                    /// Clinton.UnitList.
                    /// </summary>
                    public class DallasTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county record from "Clinton" and MI, outer record with "Dallas"
                        /// and Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified county lookup; unqualified would resolve to
                            // DallasTownship.GetName.
                            CountyLicenseInformation _MainLicense = new CountyLicenseInformation(Clinton.GetName(), UnitedStates.MI);
                            LicenseInformation _Retn = new LicenseInformation(_MainLicense, GetName(), UnitType.Township);
                            return _Retn;
                        }

                        public override string Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        public static string GetName()
                        {
                            return "Dallas";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Township-type unit in Clinton county.
                    /// </summary>
                    public class EssexTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county record from "Clinton" and MI, outer record with "Essex"
                        /// and Township, freshly built on each call.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Uses Clinton.GetName() for the county key, not this class's GetName.
                            CountyLicenseInformation _MainLicense = new CountyLicenseInformation(Clinton.GetName(), UnitedStates.MI);
                            LicenseInformation _Retn = new LicenseInformation(_MainLicense, GetName(), UnitType.Township);
                            return _Retn;
                        }

                        public override string Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        public static string GetName()
                        {
                            return "Essex";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Township-type unit in Clinton county.
                    /// </summary>
                    public class GreenbushTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county record from "Clinton" and MI, outer record with
                        /// "Greenbush" and Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified county lookup, for the same binding reason as in the other
                            // unit classes.
                            CountyLicenseInformation _MainLicense = new CountyLicenseInformation(Clinton.GetName(), UnitedStates.MI);
                            LicenseInformation _Retn = new LicenseInformation(_MainLicense, GetName(), UnitType.Township);
                            return _Retn;
                        }

                        public override string Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        public static string GetName()
                        {
                            return "Greenbush";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Township-type unit in Clinton county.
                    /// </summary>
                    public class LebanonTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county record from "Clinton" and MI, outer record with "Lebanon"
                        /// and Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // County key comes from Clinton, so renaming the county changes this
                            // license too.
                            CountyLicenseInformation _MainLicense = new CountyLicenseInformation(Clinton.GetName(), UnitedStates.MI);
                            LicenseInformation _Retn = new LicenseInformation(_MainLicense, GetName(), UnitType.Township);
                            return _Retn;
                        }

                        public override string Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        public static string GetName()
                        {
                            return "Lebanon";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Township-type unit in Clinton county.
                    /// </summary>
                    public class OliveTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county record from "Clinton" and MI, outer record with "Olive"
                        /// and Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified so the county slot holds "Clinton" and not "Olive".
                            CountyLicenseInformation _MainLicense = new CountyLicenseInformation(Clinton.GetName(), UnitedStates.MI);
                            LicenseInformation _Retn = new LicenseInformation(_MainLicense, GetName(), UnitType.Township);
                            return _Retn;
                        }

                        public override string Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        public static string GetName()
                        {
                            return "Olive";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Township-type unit in Clinton county.
                    /// </summary>
                    public class OvidTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county record from "Clinton" and MI, outer record with "Ovid"
                        /// and Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // County key taken from Clinton.GetName(), not from this class's own
                            // name.
                            CountyLicenseInformation _MainLicense = new CountyLicenseInformation(Clinton.GetName(), UnitedStates.MI);
                            LicenseInformation _Retn = new LicenseInformation(_MainLicense, GetName(), UnitType.Township);
                            return _Retn;
                        }

                        public override string Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        public static string GetName()
                        {
                            return "Ovid";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Township-type unit in Clinton county.
                    /// </summary>
                    public class RileyTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county record from "Clinton" and MI, outer record with "Riley"
                        /// and Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified county lookup, so the county slot holds "Clinton" and not
                            // this class's "Riley".
                            CountyLicenseInformation _MainLicense = new CountyLicenseInformation(Clinton.GetName(), UnitedStates.MI);
                            LicenseInformation _Retn = new LicenseInformation(_MainLicense, GetName(), UnitType.Township);
                            return _Retn;
                        }

                        public override string Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        public static string GetName()
                        {
                            return "Riley";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Township-type unit included in Clinton.UnitList like any other. Its license
                    /// and name flow through the same path as the real townships.
                    /// </summary>
                    public class TestTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county record from "Clinton" and MI, outer record with "test"
                        /// and Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified county lookup through Clinton, for the same binding reason
                            // as in the other unit classes.
                            CountyLicenseInformation _MainLicense = new CountyLicenseInformation(Clinton.GetName(), UnitedStates.MI);
                            LicenseInformation _Retn = new LicenseInformation(_MainLicense, GetName(), UnitType.Township);
                            return _Retn;
                        }

                        public override string Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        public static string GetName()
                        {
                            // Lower-case, unlike every other name in this file, so a
                            // case-sensitive comparison against a capitalised form will not match
                            // it.
                            return "test";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Township-type unit named "Victor", sharing the name with VictorCity. The two
                    /// are told apart only by UnitType.
                    /// </summary>
                    public class VictorTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county record from "Clinton" and MI, outer record with "Victor"
                        /// and Township, against VictorCity's "Victor" and City.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified so the county slot is "Clinton", not this township's own
                            // "Victor".
                            CountyLicenseInformation _MainLicense = new CountyLicenseInformation(Clinton.GetName(), UnitedStates.MI);
                            LicenseInformation _Retn = new LicenseInformation(_MainLicense, GetName(), UnitType.Township);
                            return _Retn;
                        }

                        public override string Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        public static string GetName()
                        {
                            // Same string as VictorCity.GetName; identify this unit by name and
                            // type together.
                            return "Victor";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    /// <summary>
                    /// Village-type unit in Clinton county, first of the two villages at the end of
                    /// Clinton.UnitList.
                    /// </summary>
                    public class ElsieVillage : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county record from "Clinton" and MI, outer record with "Elsie"
                        /// and Village.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified county lookup through Clinton, as in every Clinton unit.
                            CountyLicenseInformation _MainLicense = new CountyLicenseInformation(Clinton.GetName(), UnitedStates.MI);
                            // The Village literal here and GetUnitType's return value must agree;
                            // neither reads the other.
                            LicenseInformation _Retn = new LicenseInformation(_MainLicense, GetName(), UnitType.Village);
                            return _Retn;
                        }

                        public override string Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        public static string GetName()
                        {
                            return "Elsie";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Village;
                        }
                    }
                    /// <summary>
                    /// Village-type unit in Clinton county, last entry of Clinton.UnitList.
                    /// </summary>
                    public class FowlerVillage : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county record from "Clinton" and MI, outer record with "Fowler"
                        /// and Village.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // The county key comes from Clinton.GetName(), so this unit follows
                            // any rename of the county.
                            CountyLicenseInformation _MainLicense = new CountyLicenseInformation(Clinton.GetName(), UnitedStates.MI);
                            LicenseInformation _Retn = new LicenseInformation(_MainLicense, GetName(), UnitType.Village);
                            return _Retn;
                        }

                        public override string Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        public static string GetName()
                        {
                            return "Fowler";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Village;
                        }
                    }
                }
            }
            /// <summary>
            /// County class with the same shape as Clinton: its own license uses UnitType.County,
            /// and it has a one-entry unit list.
            /// </summary>
            public class Gladwin : CountyObject
            {
                /// <summary>
                /// Forwards to the static GetLicense, building a new record on each read.
                /// </summary>
                public override LicenseInformation License
                {
                    get
                    {
                        return GetLicense();
                    }
                }

                /// <summary>
                /// Traced: county record from "Gladwin" and MI, outer record with "Gladwin" and
                /// County.
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    CountyLicenseInformation _MainLicense = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    LicenseInformation _Retn = new LicenseInformation(_MainLicense, GetName(), UnitType.County);
                    return _Retn;
                }

                public override string Name
                {
                    get
                    {
                        return GetName();
                    }
                }

                /// <summary>
                /// Also the county key read by BeavertonCity through Gladwin.GetName().
                /// </summary>
                public static string GetName()
                {
                    return "Gladwin";
                }

                /// <summary>
                /// Returns a new single-element list on each read, holding a fresh BeavertonCity.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        List<UnitObject> _Retn = new List<UnitObject>();
                        // Uses the same AddRange-from-array pattern as the larger counties, so
                        // adding a unit means adding one more array element.
                        _Retn.AddRange(new UnitObject[]
                        {
                            new Units.BeavertonCity()
                        });
                        return _Retn;
                    }
                }
                /// <summary>
                /// Holds the Gladwin unit classes; each reaches the county key through
                /// Gladwin.GetName().
                /// </summary>
                public static class Units
                {
                    /// <summary>
                    /// City-type unit and the only entry in Gladwin.UnitList.
                    /// </summary>
                    public class BeavertonCity : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county record from "Gladwin" and MI, outer record with
                        /// "Beaverton" and City.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified as Gladwin.GetName(); unqualified would bind to this
                            // class's own "Beaverton".
                            CountyLicenseInformation _MainLicense = new CountyLicenseInformation(Gladwin.GetName(), UnitedStates.MI);
                            LicenseInformation _Retn = new LicenseInformation(_MainLicense, GetName(), UnitType.City);
                            return _Retn;
                        }

                        public override string Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        public static string GetName()
                        {
                            return "Beaverton";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                }
            }
            public partial class Ionia : CountyObject
            {
                /// <summary>
                /// Forwards to the static GetLicense, so each read builds a new county record.
                /// </summary>
                public override LicenseInformation License
                {
                    get
                    {
                        return GetLicense();
                    }
                }

                /// <summary>
                /// Traced: county record from "Ionia" and MI, outer record with "Ionia" and County.
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    CountyLicenseInformation _MainLicense = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    // UnitType.County is the only thing that separates this record from
                    // IoniaCity's and IoniaTownship's. All three carry the name "Ionia" and an
                    // equal county key.
                    LicenseInformation _Retn = new LicenseInformation(_MainLicense, GetName(), UnitType.County);
                    return _Retn;
                }

                public override string Name
                {
                    get
                    {
                        return GetName();
                    }
                }

                /// <summary>
                /// Used both as the county name and as the county key for every Ionia unit, and it
                /// equals the names of IoniaCity and IoniaTownship.
                /// </summary>
                public static string GetName()
                {
                    return "Ionia";
                }

                /// <summary>
                /// Builds a new list of new unit instances on each read; changes a caller makes to
                /// the list do not carry over.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        // Filled by one AddRange, so the list order is exactly the array order
                        // below.
                        List<UnitObject> _Retn = new List<UnitObject>();
                        // Twenty-six entries: three cities, sixteen townships, seven villages,
                        // each group in class-name order. "Ionia" appears as both a city and a
                        // township, so name-only lookups need the UnitType to pick one.
                        _Retn.AddRange(new UnitObject[]
                        {
                            new Units.BeldingCity(),
                            new Units.IoniaCity(),
                            new Units.PortlandCity(),

                            new Units.BerlinTownship(),
                            new Units.BostonTownship(),
                            new Units.CampbellTownship(),
                            new Units.DanbyTownship(),
                            new Units.EastonTownship(),
                            new Units.IoniaTownship(),
                            new Units.KeeneTownship(),
                            new Units.LyonsTownship(),
                            new Units.NorthPlainsTownship(),
                            new Units.OdessaTownship(),
                            new Units.OrangeTownship(),
                            new Units.OrleansTownship(),
                            new Units.OtiscoTownship(),
                            new Units.PortlandTownship(),
                            new Units.RonaldTownship(),
                            new Units.SebewaTownship(),
                            
                            new Units.ClarksvilleVillage(),
                            new Units.HubbardstonVillage(),
                            new Units.LakeOdessaVillage(),
                            new Units.LyonsVillage(),
                            new Units.MuirVillage(),
                            new Units.PewamoVillage(),
                            new Units.SaranacVillage()
                        });
                        // The caller receives the list itself, and nothing here keeps a reference
                        // to it.
                        return _Retn;
                    }
                }

                public static partial class Units
                {
                    /// <summary>
                    /// City-type unit in Ionia county, first entry of Ionia.UnitList.
                    /// </summary>
                    public class BeldingCity : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county record from "Ionia" and MI, outer record with "Belding"
                        /// and City.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified as Ionia.GetName(), because the unqualified name binds to
                            // BeldingCity's own GetName.
                            CountyLicenseInformation _MainLicense = new CountyLicenseInformation(Ionia.GetName(), UnitedStates.MI);
                            LicenseInformation _Retn = new LicenseInformation(_MainLicense, GetName(), UnitType.City);
                            return _Retn;
                        }

                        public override string Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        public static string GetName()
                        {
                            return "Belding";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// City-type unit named "Ionia", the same name as its county and as
                    /// IoniaTownship; only UnitType tells the three records apart.
                    /// </summary>
                    public class IoniaCity : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county record from "Ionia" and MI, outer record with "Ionia" and
                        /// City. Both strings match, yet they come from two different methods.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Ionia.GetName() gives the county. This class's own GetName happens
                            // to return the same string, but it is the city's name.
                            CountyLicenseInformation _MainLicense = new CountyLicenseInformation(Ionia.GetName(), UnitedStates.MI);
                            LicenseInformation _Retn = new LicenseInformation(_MainLicense, GetName(), UnitType.City);
                            return _Retn;
                        }

                        public override string Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Equal to the county name and to IoniaTownship.GetName, so never use it
                        /// alone as a key.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Ionia";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// City-type unit in Ionia county, last of the three cities in Ionia.UnitList.
                    /// </summary>
                    public class PortlandCity : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county record from "Ionia" and MI, outer record with "Portland"
                        /// and City.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified county lookup, so the county slot holds "Ionia" and not
                            // this class's "Portland".
                            CountyLicenseInformation _MainLicense = new CountyLicenseInformation(Ionia.GetName(), UnitedStates.MI);
                            LicenseInformation _Retn = new LicenseInformation(_MainLicense, GetName(), UnitType.City);
                            return _Retn;
                        }

                        public override string Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        public static string GetName()
                        {
                            return "Portland";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }

                    /// <summary>
                    /// Township-type unit in Ionia county, first of the townships in
                    /// Ionia.UnitList.
                    /// </summary>
                    public class BerlinTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county record from "Ionia" and MI, outer record with "Berlin"
                        /// and Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // County key taken from Ionia, so all Ionia unit licenses share an
                            // equal county record.
                            CountyLicenseInformation _MainLicense = new CountyLicenseInformation(Ionia.GetName(), UnitedStates.MI);
                            LicenseInformation _Retn = new LicenseInformation(_MainLicense, GetName(), UnitType.Township);
                            return _Retn;
                        }

                        public override string Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        public static string GetName()
                        {
                            return "Berlin";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Township-type unit in Ionia county.
                    /// </summary>
                    public class BostonTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county record from "Ionia" and MI, outer record with "Boston"
                        /// and Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified county lookup, for the same binding reason as in the other
                            // unit classes.
                            CountyLicenseInformation _MainLicense = new CountyLicenseInformation(Ionia.GetName(), UnitedStates.MI);
                            LicenseInformation _Retn = new LicenseInformation(_MainLicense, GetName(), UnitType.Township);
                            return _Retn;
                        }

                        public override string Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        public static string GetName()
                        {
                            return "Boston";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Township-type unit in Ionia county.
                    /// </summary>
                    public class CampbellTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county record from "Ionia" and MI, outer record with "Campbell"
                        /// and Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Uses Ionia.GetName() for the county, not this class's GetName.
                            CountyLicenseInformation _MainLicense = new CountyLicenseInformation(Ionia.GetName(), UnitedStates.MI);
                            LicenseInformation _Retn = new LicenseInformation(_MainLicense, GetName(), UnitType.Township);
                            return _Retn;
                        }

                        public override string Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        public static string GetName()
                        {
                            return "Campbell";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Township-type unit in Ionia county.
                    /// </summary>
                    public class DanbyTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county record from "Ionia" and MI, outer record with "Danby" and
                        /// Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified county lookup through Ionia.
                            CountyLicenseInformation _MainLicense = new CountyLicenseInformation(Ionia.GetName(), UnitedStates.MI);
                            LicenseInformation _Retn = new LicenseInformation(_MainLicense, GetName(), UnitType.Township);
                            return _Retn;
                        }

                        public override string Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        public static string GetName()
                        {
                            return "Danby";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Township-type unit in Ionia county.
                    /// </summary>
                    public class EastonTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county record from "Ionia" and MI, outer record with "Easton"
                        /// and Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified so the county slot is "Ionia", not "Easton".
                            CountyLicenseInformation _MainLicense = new CountyLicenseInformation(Ionia.GetName(), UnitedStates.MI);
                            LicenseInformation _Retn = new LicenseInformation(_MainLicense, GetName(), UnitType.Township);
                            return _Retn;
                        }

                        public override string Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        public static string GetName()
                        {
                            return "Easton";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Township-type unit named "Ionia", sharing that name with the county and with
                    /// IoniaCity.
                    /// </summary>
                    public class IoniaTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county record from "Ionia" and MI, outer record with "Ionia" and
                        /// Township. Only the Township type separates it from IoniaCity's license.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // The county key and this unit's name are equal strings here, but they
                            // come from different methods. Renaming one does not rename the other.
                            CountyLicenseInformation _MainLicense = new CountyLicenseInformation(Ionia.GetName(), UnitedStates.MI);
                            LicenseInformation _Retn = new LicenseInformation(_MainLicense, GetName(), UnitType.Township);
                            return _Retn;
                        }

                        public override string Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        public static string GetName()
                        {
                            // Equal to IoniaCity.GetName and Ionia.GetName; identify this unit by
                            // name and type together.
                            return "Ionia";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Township-type unit in Ionia county.
                    /// </summary>
                    public class KeeneTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county record from "Ionia" and MI, outer record with "Keene" and
                        /// Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified county lookup through Ionia, as in every Ionia unit.
                            CountyLicenseInformation _MainLicense = new CountyLicenseInformation(Ionia.GetName(), UnitedStates.MI);
                            LicenseInformation _Retn = new LicenseInformation(_MainLicense, GetName(), UnitType.Township);
                            return _Retn;
                        }

                        public override string Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        public static string GetName()
                        {
                            return "Keene";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Township-type unit in Ionia county, listed before NorthPlainsTownship in
                    /// Ionia.UnitList.
                    /// </summary>
                    public class LyonsTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county record from "Ionia" and MI, outer record with "Lyons" and
                        /// Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified county lookup, so the county slot holds "Ionia" and not
                            // this class's "Lyons".
                            CountyLicenseInformation _MainLicense = new CountyLicenseInformation(Ionia.GetName(), UnitedStates.MI);
                            LicenseInformation _Retn = new LicenseInformation(_MainLicense, GetName(), UnitType.Township);
                            return _Retn;
                        }

                        public override string Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns the bare place name, and the Township kind comes from
                        /// GetUnitType. Any other unit with this name can only be told apart by its
                        /// type.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Lyons";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    public partial class NorthPlainsTownship : UnitObject
                    {
                        /// <summary>
                        /// Returns whatever GetLicense yields on each read. Nothing is stored here,
                        /// so repeated reads do not share a result.
                        /// </summary>
                        public override LicenseInformation License
                        {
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
