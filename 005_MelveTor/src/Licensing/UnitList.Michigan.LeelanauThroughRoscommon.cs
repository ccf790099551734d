/*
 * Builds a catalog of licensing units under UnitList.Michigan. Most county classes return a
 * county-level LicenseInformation from License and their unit objects from UnitList, and each
 * class nested in a Units class stands for one township or village. Names are string literals in
 * static GetName methods that the instance Name properties forward to, so they can be read without
 * an instance or through a base-class reference. A unit's GetLicense joins its county's name,
 * reached through the fully qualified county GetName, with its own name and type. Nothing is
 * cached, so each read of License or UnitList builds new objects and no call order is required.
 */
using System.Collections.Generic;

namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan : StateObject
        {
            public partial class Leelanau : CountyObject
            {
                public static partial class Units 
                {
                    public partial class LeelanauTownship : UnitObject
                    {
                        /// <summary>
                        /// Static, so the Township type can be read as
                        /// LeelanauTownship.GetUnitType() without creating an instance of the
                        /// class.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    /// <summary>
                    /// Leland township entry under Leelanau. It holds no fields, so any two
                    /// instances give the same results and carry no state between calls.
                    /// </summary>
                    public class LelandTownship : UnitObject
                    {
                        /// <summary>
                        /// Expression-bodied, so each read calls GetLicense again and gets a new
                        /// LicenseInformation. Two reads return separate objects, so code that
                        /// needs one shared instance has to keep the first result.
                        /// </summary>
                        public override LicenseInformation License => GetLicense();
                        /// <summary>
                        /// Static, so a license can be produced from the type alone. The License
                        /// override makes the same result reachable through a UnitObject reference.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Inside this nested class an unqualified GetName() binds to
                            // LelandTownship.GetName, so the county's name has to be fetched
                            // through the fully qualified Leelanau.GetName(). The result pairs
                            // that county name and UnitedStates.MI with the unit name "Leland" and
                            // UnitType.Township.
                            LicenseInformation license = new LicenseInformation(new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Leelanau.GetName(), UnitedStates.MI), GetName(), UnitType.Township);
                            return license;
                        }
                        /// <summary>
                        /// Name and UnitType forward to the static methods below, so one string
                        /// literal and one enum value serve both the instance and the static view.
                        /// </summary>
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        /// <summary>
                        /// Returns the literal "Leland". Editing it changes Name and the unit name
                        /// inside GetLicense together, since both call this method.
                        /// </summary>
                        public static string GetName() { return "Leland"; }
                        /// <summary>
                        /// Returns Township. GetLicense passes UnitType.Township as its own literal
                        /// rather than calling this method, so the two have to be changed together
                        /// to stay in agreement.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    /// <summary>
                    /// Same shape as LelandTownship, and again tied to the Leelanau county name
                    /// through the qualified Leelanau.GetName() call.
                    /// </summary>
                    public class SuttonsBayTownship : UnitObject
                    {
                        /// <summary>
                        /// A new license object is built on every read; no field stores it.
                        /// </summary>
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense()
                        {
                            // Traced: the county information is built from Leelanau.GetName() and
                            // UnitedStates.MI, and the unit name is "Suttons Bay" from this
                            // class's own GetName, with the embedded space kept exactly as
                            // written.
                            LicenseInformation license = new LicenseInformation(new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Leelanau.GetName(), UnitedStates.MI), GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName()
                        {
                            // The spaced form "Suttons Bay" is what Name and the license carry,
                            // not the class name SuttonsBayTownship, so lookups by Name must use
                            // this exact string.
                            return "Suttons Bay";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                }
            }

            /// <summary>
            /// County entry whose license uses its own name as both the county name and the unit
            /// name.
            /// </summary>
            public class Linn : CountyObject
            {
                public override LicenseInformation License => GetLicense();
                
                public static LicenseInformation GetLicense()
                {
                    // Calls GetName() twice: once inside CountyLicenseInformation and once as the
                    // unit name, with UnitType.County marking the license as county-level. Traced:
                    // county "Linn" with UnitedStates.MI, unit name "Linn", type County.
                    LicenseInformation license = new LicenseInformation(new CountyLicenseInformation(GetName(), UnitedStates.MI), GetName(), UnitType.County);
                    return license;
                }
                public override string Name => GetName();
                public static string GetName()
                {
                    return "Linn";
                }

                /// <summary>
                /// The getter builds a new List on every read, so a caller that adds or removes
                /// entries changes only its own copy, and the next read starts again from the array
                /// below.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        List<UnitObject> list = new List<UnitObject>();
                        // AddRange copies the array's elements in order, so the order of entries
                        // in the list is the order written in the initializer.
                        list.AddRange(new UnitObject[]
                        {
                        });
                        return list;
                    }
                }
            }

            /// <summary>
            /// Same county pattern as Linn, with "Iowa" as both the county name and the unit name.
            /// </summary>
            public class Iowa : CountyObject
            {
                public override LicenseInformation License => GetLicense();

                public static LicenseInformation GetLicense()
                {
                    // Traced: CountyLicenseInformation("Iowa", UnitedStates.MI), unit name "Iowa",
                    // UnitType.County, and a new object on each call.
                    LicenseInformation license = new LicenseInformation(new CountyLicenseInformation(GetName(), UnitedStates.MI), GetName(), UnitType.County);
                    return license;
                }
                public override string Name => GetName();
                public static string GetName()
                {
                    return "Iowa";
                }

                public override List<UnitObject> UnitList
                {
                    get
                    {
                        // Each read allocates a fresh List, so the returned instance is never
                        // shared between callers.
                        List<UnitObject> list = new List<UnitObject>();
                        list.AddRange(new UnitObject[]
                        {
                        });
                        return list;
                    }
                }
            }

            /// <summary>
            /// County entry for "Madison", with the same license and unit-list shape as the
            /// counties above it.
            /// </summary>
            public class Madison : CountyObject
            {
                public override LicenseInformation License => GetLicense();

                public static LicenseInformation GetLicense()
                {
                    // The unqualified GetName() here is Madison.GetName, because no nested type
                    // sits between this method and it. The county name and the unit name are
                    // therefore both "Madison".
                    LicenseInformation license = new LicenseInformation(new CountyLicenseInformation(GetName(), UnitedStates.MI), GetName(), UnitType.County);
                    return license;
                }
                public override string Name => GetName();
                public static string GetName()
                {
                    return "Madison";
                }

                public override List<UnitObject> UnitList
                {
                    get
                    {
                        List<UnitObject> list = new List<UnitObject>();
                        list.AddRange(new UnitObject[]
                        {
                        });
                        return list;
                    }
                }
            }
            /// <summary>
            /// County whose UnitList is filled from its own nested Units classes. Each of those
            /// units reaches back to Manistee.GetName for the county name in its license.
            /// </summary>
            public class Manistee : CountyObject
            {
                public override LicenseInformation License => GetLicense();

                public static LicenseInformation GetLicense()
                {
                    // Traced: county "Manistee" with UnitedStates.MI, unit name "Manistee",
                    // UnitType.County.
                    LicenseInformation license = new LicenseInformation(new CountyLicenseInformation(GetName(), UnitedStates.MI), GetName(), UnitType.County);
                    return license;
                }
                public override string Name => GetName();
                public static string GetName()
                {
                    return "Manistee";
                }

                /// <summary>
                /// Returns 14 entries: 13 townships followed by OnekamaVillage, each a new instance
                /// created during this read.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        // Because the list is fresh on each read, repeated reads give equal
                        // contents but distinct list and element objects. Reference comparisons
                        // between reads therefore return false.
                        List<UnitObject> list = new List<UnitObject>();
                        // The order written here is the order callers see. The village comes last,
                        // after every township.
                        list.AddRange(new UnitObject[]
                        {
                                new UnitList.Michigan.Manistee.Units.ArcadiaTownship(),
                                new UnitList.Michigan.Manistee.Units.BearLakeTownship(),
                                new UnitList.Michigan.Manistee.Units.BrownTownship(),
                                new UnitList.Michigan.Manistee.Units.CleonTownship(),
                                new UnitList.Michigan.Manistee.Units.DicksonTownship(),
                                new UnitList.Michigan.Manistee.Units.FilerTownship(),
                                new UnitList.Michigan.Manistee.Units.MapleGroveTownship(),
                                new UnitList.Michigan.Manistee.Units.MarillaTownship(),
                                new UnitList.Michigan.Manistee.Units.NormanTownship(),
                                new UnitList.Michigan.Manistee.Units.OnekamaTownship(),
                                new UnitList.Michigan.Manistee.Units.PleasantonTownship(),
                                new UnitList.Michigan.Manistee.Units.SpringdaleTownship(),
                                new UnitList.Michigan.Manistee.Units.StronachTownship(),
                                new UnitList.Michigan.Manistee.Units.OnekamaVillage(),
                        });
                        return list;
                    }
                }

                /// <summary>
                /// Static container that cannot be instantiated. It only groups the unit types,
                /// each of which names its county through UnitList.Michigan.Manistee.GetName().
                /// </summary>
                public static class Units
                {
                    /// <summary>
                    /// Township under Manistee. It holds no state and rebuilds its license on each
                    /// request.
                    /// </summary>
                    public class ArcadiaTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense()
                        {
                            // Traced: county information ("Manistee", UnitedStates.MI), unit name
                            // "Arcadia", UnitType.Township.
                            LicenseInformation license = new LicenseInformation(new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Manistee.GetName(), UnitedStates.MI), GetName(), UnitType.Township);
                            return license;
                        }
                        /// <summary>
                        /// Name and UnitType read the static methods, so the values match what
                        /// GetLicense embeds for the name, while the type is repeated as a literal.
                        /// </summary>
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() { return "Arcadia"; }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public class BearLakeTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense()
                        {
                            // Traced: ("Manistee", UnitedStates.MI), "Bear Lake", Township. The
                            // unit name keeps its space while the class name drops it.
                            LicenseInformation license = new LicenseInformation(new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Manistee.GetName(), UnitedStates.MI), GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() { return "Bear Lake"; }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public class BrownTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense()
                        {
                            // Traced: ("Manistee", UnitedStates.MI), "Brown", UnitType.Township.
                            LicenseInformation license = new LicenseInformation(new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Manistee.GetName(), UnitedStates.MI), GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() { return "Brown"; }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public class CleonTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense()
                        {
                            // Traced: ("Manistee", UnitedStates.MI), "Cleon", UnitType.Township.
                            // The county part comes from the qualified call, not from this class.
                            LicenseInformation license = new LicenseInformation(new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Manistee.GetName(), UnitedStates.MI), GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() { return "Cleon"; }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public class DicksonTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense()
                        {
                            // Traced: ("Manistee", UnitedStates.MI), "Dickson", UnitType.Township.
                            LicenseInformation license = new LicenseInformation(new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Manistee.GetName(), UnitedStates.MI), GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() { return "Dickson"; }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public class FilerTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense()
                        {
                            // Traced: ("Manistee", UnitedStates.MI), "Filer", UnitType.Township.
                            LicenseInformation license = new LicenseInformation(new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Manistee.GetName(), UnitedStates.MI), GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() { return "Filer"; }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public class MapleGroveTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense()
                        {
                            // Traced: ("Manistee", UnitedStates.MI), "Maple Grove",
                            // UnitType.Township.
                            LicenseInformation license = new LicenseInformation(new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Manistee.GetName(), UnitedStates.MI), GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        /// <summary>
                        /// Name is "Maple Grove" with a space, unlike the class name
                        /// MapleGroveTownship.
                        /// </summary>
                        public static string GetName() { return "Maple Grove"; }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public class MarillaTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense()
                        {
                            // Traced: ("Manistee", UnitedStates.MI), "Marilla", UnitType.Township.
                            LicenseInformation license = new LicenseInformation(new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Manistee.GetName(), UnitedStates.MI), GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() { return "Marilla"; }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public class NormanTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense()
                        {
                            // Traced: ("Manistee", UnitedStates.MI), "Norman", UnitType.Township.
                            LicenseInformation license = new LicenseInformation(new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Manistee.GetName(), UnitedStates.MI), GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() { return "Norman"; }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    /// <summary>
                    /// Shares the name "Onekama" with OnekamaVillage, so Name alone does not tell
                    /// the two apart. UnitType does: Township here, Village there.
                    /// </summary>
                    public class OnekamaTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense()
                        {
                            // Traced: ("Manistee", UnitedStates.MI), "Onekama", Township. This is
                            // identical to the village's license except for the type argument.
                            LicenseInformation license = new LicenseInformation(new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Manistee.GetName(), UnitedStates.MI), GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() { return "Onekama"; }

                        /// <summary>
                        /// Township is the value that separates this entry from OnekamaVillage when
                        /// both are matched by name.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public class PleasantonTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense()
                        {
                            // Traced: ("Manistee", UnitedStates.MI), "Pleasanton",
                            // UnitType.Township.
                            LicenseInformation license = new LicenseInformation(new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Manistee.GetName(), UnitedStates.MI), GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() { return "Pleasanton"; }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public class SpringdaleTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense()
                        {
                            // Traced: ("Manistee", UnitedStates.MI), "Springdale",
                            // UnitType.Township.
                            LicenseInformation license = new LicenseInformation(new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Manistee.GetName(), UnitedStates.MI), GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() { return "Springdale"; }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public class StronachTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense()
                        {
                            // Traced: ("Manistee", UnitedStates.MI), "Stronach",
                            // UnitType.Township.
                            LicenseInformation license = new LicenseInformation(new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Manistee.GetName(), UnitedStates.MI), GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() { return "Stronach"; }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    /// <summary>
                    /// The only village among Manistee's units. Its GetLicense and GetUnitType both
                    /// use Village instead of Township.
                    /// </summary>
                    public class OnekamaVillage : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense()
                        {
                            // Passes UnitType.Village as a literal. It has to match GetUnitType
                            // below, because License and UnitType are read through separate paths.
                            // Traced: ("Manistee", UnitedStates.MI), "Onekama", Village.
                            LicenseInformation license = new LicenseInformation(new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Manistee.GetName(), UnitedStates.MI), GetName(), UnitType.Village);
                            return license;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        /// <summary>
                        /// This is the same string as OnekamaTownship.GetName, so code keyed on
                        /// Name alone would treat the two entries as one.
                        /// </summary>
                        public static string GetName() { return "Onekama"; }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Village;
                        }
                    }
                }
            }
            /// <summary>
            /// County entry whose name is the two-word literal "Mecosta Limited". That exact
            /// string, space included, becomes both the county name and the unit name in its
            /// license.
            /// </summary>
            public class MecostaLimited : CountyObject
            {
                public override LicenseInformation License => GetLicense();

                public static LicenseInformation GetLicense()
                {
                    // Traced: ("Mecosta Limited", UnitedStates.MI), "Mecosta Limited",
                    // UnitType.County.
                    LicenseInformation license = new LicenseInformation(new CountyLicenseInformation(GetName(), UnitedStates.MI), GetName(), UnitType.County);
                    return license;
                }
                public override string Name => GetName();
                public static string GetName()
                {
                    return "Mecosta Limited";
                }

                public override List<UnitObject> UnitList
                {
                    get
                    {
                        // A new list is created per read, as in the other counties.
                        List<UnitObject> list = new List<UnitObject>();

                        list.AddRange(new UnitObject[]
                        {
                        });

                        return list;
                    }
                }
            }
            /// <summary>
            /// County with a single listed unit, AveryTownship, taken from its own Units class.
            /// </summary>
            public class Montmorency : CountyObject
            {
                public override LicenseInformation License => GetLicense();

                public static LicenseInformation GetLicense()
                {
                    // Traced: ("Montmorency", UnitedStates.MI), "Montmorency", UnitType.County.
                    LicenseInformation license = new LicenseInformation(new CountyLicenseInformation(GetName(), UnitedStates.MI), GetName(), UnitType.County);
                    return license;
                }
                public override string Name => GetName();
                public static string GetName()
                {
                    return "Montmorency";
                }

                public override List<UnitObject> UnitList
                {
                    get
                    {
                        List<UnitObject> list = new List<UnitObject>();

                        // The array has one element, so the returned list always has Count 1 and
                        // holds a new AveryTownship on each read.
                        list.AddRange(new UnitObject[]
                        {
                                new UnitList.Michigan.Montmorency.Units.AveryTownship(),
                        });

                        return list;
                    }
                }
                /// <summary>
                /// Static grouping class that holds only AveryTownship. Being static, it has no
                /// instances and no state.
                /// </summary>
                public static class Units
                {
                    public class AveryTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense()
                        {
                            // Traced: ("Montmorency", UnitedStates.MI), "Avery",
                            // UnitType.Township. The county part comes from the qualified
                            // Montmorency.GetName().
                            LicenseInformation license = new LicenseInformation(new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Montmorency.GetName(), UnitedStates.MI), GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() { return "Avery"; }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                }
            }
            /// <summary>
            /// County class whose GetName returns the lowercase literal "my". The class name's
            /// capital letter is not carried into the string.
            /// </summary>
            public class My : CountyObject
            {
                public override LicenseInformation License => GetLicense();

                public static LicenseInformation GetLicense()
                {
                    // Traced: ("my", UnitedStates.MI), unit name "my", UnitType.County. Ordinal
                    // string comparison treats "my" and "My" as different, so lookups by name must
                    // use the lowercase form.
                    LicenseInformation license = new LicenseInformation(new CountyLicenseInformation(GetName(), UnitedStates.MI), GetName(), UnitType.County);
                    return license;
                }
                public override string Name => GetName();
                public static string GetName()
                {
                    return "my";
                }

                public override List<UnitObject> UnitList
                {
                    get
                    {
                        List<UnitObject> list = new List<UnitObject>();
                        list.AddRange(new UnitObject[]
                        {
                        });
                        return list;
                    }
                }
            }
            /// <summary>
            /// County with three units. One of them, OntonagonTownship, has the same name as the
            /// county itself.
            /// </summary>
            public class Ontonagon : CountyObject
            {
                public override LicenseInformation License => GetLicense();

                public static LicenseInformation GetLicense()
                {
                    // Traced: ("Ontonagon", UnitedStates.MI), "Ontonagon", UnitType.County. These
                    // are the same strings as OntonagonTownship's license, differing only in the
                    // type.
                    LicenseInformation license = new LicenseInformation(new CountyLicenseInformation(GetName(), UnitedStates.MI), GetName(), UnitType.County);
                    return license;
                }
                public override string Name => GetName();
                public static string GetName()
                {
                    return "Ontonagon";
                }

                public override List<UnitObject> UnitList
                {
                    get
                    {
                        List<UnitObject> list = new List<UnitObject>();
                        // Three entries, in written order: Bohemia, Carp Lake, Ontonagon, each a
                        // new instance.
                        list.AddRange(new UnitObject[]
                        {
                                new UnitList.Michigan.Ontonagon.Units.BohemiaTownship(),
                                new UnitList.Michigan.Ontonagon.Units.CarpLakeTownship(),
                                new UnitList.Michigan.Ontonagon.Units.OntonagonTownship(),
                        });
                        return list;
                    }
                }
                /// <summary>
                /// Static container for Ontonagon's unit types. Each of them names the county
                /// through Michigan.Ontonagon.GetName().
                /// </summary>
                public static class Units
                {
                    public class BohemiaTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense()
                        {
                            // Traced: ("Ontonagon", UnitedStates.MI), "Bohemia",
                            // UnitType.Township.
                            LicenseInformation license = new LicenseInformation(new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ontonagon.GetName(), UnitedStates.MI), GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() { return "Bohemia"; }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    public class CarpLakeTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense()
                        {
                            // Traced: ("Ontonagon", UnitedStates.MI), "Carp Lake",
                            // UnitType.Township, with the space in the name kept.
                            LicenseInformation license = new LicenseInformation(new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ontonagon.GetName(), UnitedStates.MI), GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() { return "Carp Lake"; }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Its Name equals the county's Name, so code that must tell this township from
                    /// the Ontonagon county has to compare UnitType as well.
                    /// </summary>
                    public class OntonagonTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense()
                        {
                            // The qualified call yields the county "Ontonagon", and the
                            // unqualified GetName() yields this township's own "Ontonagon". Both
                            // resolve to the same text from different methods.
                            LicenseInformation license = new LicenseInformation(new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Ontonagon.GetName(), UnitedStates.MI), GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() { return "Ontonagon"; }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                }
            }
            public partial class Roscommon : CountyObject
            {
                /// <summary>
                /// County-level license for Roscommon, built anew on every access like the other
                /// counties.
                /// </summary>
                public override LicenseInformation License => GetLicense();

                public static LicenseInformation GetLicense()
                {
                    // Traced: ("Roscommon", UnitedStates.MI), "Roscommon", UnitType.County.
                    LicenseInformation license = new LicenseInformation(new CountyLicenseInformation(GetName(), UnitedStates.MI), GetName(), UnitType.County);
                    return license;
                }
                public override string Name => GetName();
                public static string GetName()
                {
                    return "Roscommon";
                }

                /// <summary>
                /// Returns 13 entries in written order, ending with RoscommonVillage after every
                /// township. Each read creates fresh instances of all of them.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        List<UnitObject> list = new List<UnitObject>();
                        // Each element is constructed while the array is built. A constructor that
                        // throws therefore stops the whole getter, and no partial list is
                        // returned.
                        list.AddRange(new UnitObject[]
                        {
                                new UnitList.Michigan.Roscommon.Units.AuSableTownship(),
                                new UnitList.Michigan.Roscommon.Units.AusableTownship(),
                                new UnitList.Michigan.Roscommon.Units.BackusTownship(),
                                new UnitList.Michigan.Roscommon.Units.DentonTownship(),
                                new UnitList.Michigan.Roscommon.Units.GerrishTownship(),
                                new UnitList.Michigan.Roscommon.Units.HigginsTownship(),
                                new UnitList.Michigan.Roscommon.Units.LakeTownship(),
                                new UnitList.Michigan.Roscommon.Units.LyonTownship(),
                                new UnitList.Michigan.Roscommon.Units.MarkeyTownship(),
                                new UnitList.Michigan.Roscommon.Units.NesterTownship(),
                                new UnitList.Michigan.Roscommon.Units.RichfieldTownship(),
                                new UnitList.Michigan.Roscommon.Units.RoscommonTownship(),
                                new UnitList.Michigan.Roscommon.Units.RoscommonVillage(),
                        });
                        return list;
                    }
                }
                public static partial class Units
                {
                    /// <summary>
                    /// Township named "Au Sable", with a space, under Roscommon.
                    /// </summary>
                    public class AuSableTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense()
                        {
                            // Traced: ("Roscommon", UnitedStates.MI), "Au Sable",
                            // UnitType.Township.
                            LicenseInformation license = new LicenseInformation(new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Roscommon.GetName(), UnitedStates.MI), GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() { return "Au Sable"; }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    /// <summary>
                    /// Its name "Ausable" and AuSableTownship's "Au Sable" are different strings,
                    /// so an ordinal string comparison keeps both entries in Roscommon's UnitList
                    /// apart.
                    /// </summary>
                    public class AusableTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense()
                        {
                            // Traced: ("Roscommon", UnitedStates.MI), "Ausable",
                            // UnitType.Township.
                            LicenseInformation license = new LicenseInformation(new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Roscommon.GetName(), UnitedStates.MI), GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() { return "Ausable"; }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public class BackusTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense()
                        {
                            // Traced: ("Roscommon", UnitedStates.MI), "Backus", UnitType.Township.
                            LicenseInformation license = new LicenseInformation(new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Roscommon.GetName(), UnitedStates.MI), GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() { return "Backus"; }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public class DentonTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense()
                        {
                            // Traced: ("Roscommon", UnitedStates.MI), "Denton", UnitType.Township.
                            LicenseInformation license = new LicenseInformation(new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Roscommon.GetName(), UnitedStates.MI), GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() { return "Denton"; }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public class GerrishTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense()
                        {
                            // Traced: ("Roscommon", UnitedStates.MI), "Gerrish",
                            // UnitType.Township.
                            LicenseInformation license = new LicenseInformation(new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Roscommon.GetName(), UnitedStates.MI), GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() { return "Gerrish"; }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public partial class HigginsTownship : UnitObject
                    {
                        /// <summary>
                        /// Like the other units, each read of License produces a new object through
                        /// GetLicense.
                        /// </summary>
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense()
                        {
                            // Builds a township license with Roscommon.GetName() as the county
                            // name and UnitedStates.MI. The unit name comes from the unqualified
                            // GetName() call, and the type is the literal UnitType.Township.
                            LicenseInformation license = new LicenseInformation(new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Roscommon.GetName(), UnitedStates.MI), GetName(), UnitType.Township);
                            return license;
                        }
                    }
                }
            }
        }
    }
}
