/*
 * Describes four Michigan counties and the cities and townships under them as nested classes, each
 * able to report a name, a unit type and a license record. A county's UnitList getter creates its
 * unit classes in a fixed order and returns them in a new list, so callers walk from a county to
 * its units through that property. Every License getter calls its class's static GetLicense, which
 * builds a CountyLicenseInformation from the owning county's name and UnitedStates.MI, then wraps
 * it in a LicenseInformation with the unit's own name and type. Units get their county's name by
 * calling that county's static GetName, so each county string lives in one method and all its
 * units share it. No fields are declared, so every property read builds fresh objects and no call
 * order is required.
 */
using System.Collections.Generic;
using MelveTor;

namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan : StateObject
        {
            /// <summary>
            /// A county with one listed unit. Its License, Name and UnitList overrides all route
            /// through static members, so code that has only the type and no instance can still get
            /// the same license record by calling Lawrence.GetLicense() directly, the same way
            /// LawrencetonCity calls Lawrence.GetName().
            /// </summary>
            public class Lawrence : CountyObject
            {
                /// <summary>
                /// Overrides the CountyObject license with one computed on demand. The getter
                /// caches nothing, so two reads yield two separately built LicenseInformation
                /// objects that carry the same data.
                /// </summary>
                public override LicenseInformation License
                {
                    get
                    {
                        return GetLicense();
                    }
                }

                /// <summary>
                /// Builds the county's license record. Traced: GetName() gives "Lawrence", so the
                /// county part is ("Lawrence", MI) and the outer record is (that county part,
                /// "Lawrence", County). At county level both name arguments are the same string; in
                /// the unit records below, the second argument is the unit's own name and the type
                /// is City or Township.
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    // The county part is keyed by the county name plus the state value. Every
                    // record built in these classes passes UnitedStates.MI, which matches the
                    // enclosing Michigan class.
                    var objCounty = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    var returnValue = new LicenseInformation(objCounty, GetName(), UnitType.County);
                    return returnValue;
                }

                /// <summary>
                /// Reports the same string that the static GetName returns, so a lookup through an
                /// instance and a lookup through the type cannot disagree.
                /// </summary>
                public override string Name
                {
                    get
                    {
                        return GetName();
                    }
                }

                /// <summary>
                /// Holds the county's name in one place. LawrencetonCity calls this method for the
                /// county part of its license, so editing the string here renames the county in
                /// both the county record and the city record at once.
                /// </summary>
                public static string GetName()
                {
                    return "Lawrence";
                }

                /// <summary>
                /// Returns the county's units. Each read creates a new list and new unit instances,
                /// so a caller that adds to or removes from the returned list changes only its own
                /// copy, and the next read starts again from the single entry below.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        var returnValue = new List<UnitObject>();
                        // AddRange copies the array in order, so the list order is the order
                        // written here. With one element the resulting list has Count 1.
                        returnValue.AddRange(new UnitObject[]
                        {
                            new Units.LawrencetonCity()
                        });
                        return returnValue;
                    }
                }

                /// <summary>
                /// Static container for this county's unit classes; it cannot be instantiated and
                /// only groups types. Because each unit is reached as Lawrence.Units.X, another
                /// county can declare a unit class with the same identifier without a name clash.
                /// </summary>
                public static class Units
                {
                    /// <summary>
                    /// A city unit of Lawrence. Unlike the county class it overrides UnitType, and
                    /// its license pairs Lawrence's county part with its own name.
                    /// </summary>
                    public class LawrencetonCity : UnitObject
                    {
                        /// <summary>
                        /// Delegates to the static GetLicense on every read; nothing is stored
                        /// between reads.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: the county part is ("Lawrence", MI), taken from the county's
                        /// GetName, and the record is (county part, "Lawrenceton", City).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // The county method is called by its full path because an unqualified
                            // GetName() inside this class binds to LawrencetonCity.GetName, which
                            // would put "Lawrenceton" into the county slot instead of "Lawrence".
                            var objCounty = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Lawrence.GetName(), UnitedStates.MI);
                            // The type is written as the literal City rather than by calling
                            // GetUnitType(). Both must name the same value, so changing this
                            // unit's type means editing this line and GetUnitType together.
                            var returnValue = new LicenseInformation(objCounty, GetName(), MelveTor.UnitType.City);
                            return returnValue;
                        }

                        /// <summary>
                        /// Returns the unit's own name, not the county's.
                        /// </summary>
                        public override string Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }

                        /// <summary>
                        /// Lets a caller holding only a UnitObject, such as an entry read from
                        /// Lawrence.UnitList, learn that this unit is a city.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// The unit's display name. It is also passed as the second argument of
                        /// this class's license record.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Lawrenceton";
                        }

                        /// <summary>
                        /// Written with the full path so it names the enum and not this class's own
                        /// UnitType property of the same name. The value must match the literal
                        /// used in GetLicense.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.City;
                        }

                    }
                }
            }

            /// <summary>
            /// Same shape as Lawrence: one county with a single city unit, Lowell, and every member
            /// computed from static methods.
            /// </summary>
            public class Benton : CountyObject
            {
                /// <summary>
                /// Each read builds a new record through GetLicense; nothing is cached.
                /// </summary>
                public override LicenseInformation License
                {
                    get
                    {
                        return GetLicense();
                    }
                }

                /// <summary>
                /// Traced: the county part is ("Benton", MI) and the outer record is (county part,
                /// "Benton", County).
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    // Uses the unqualified GetName(), which at this level resolves to Benton's own
                    // method and so yields the county name.
                    var objCounty = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    var returnValue = new LicenseInformation(objCounty, GetName(), UnitType.County);
                    return returnValue;
                }

                public override string Name
                {
                    get
                    {
                        return GetName();
                    }
                }

                /// <summary>
                /// Source of the county name for both Benton's record and LowellCity's record, so a
                /// change here alters both.
                /// </summary>
                public static string GetName()
                {
                    return "Benton";
                }

                /// <summary>
                /// Returns a new one-element list on every read; the caller owns the returned list
                /// and may change it freely.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        var returnValue = new List<UnitObject>();
                        // List order follows this array; Lowell is at index 0.
                        returnValue.AddRange(new UnitObject[]
                        {
                            new Units.LowellCity()
                        });
                        return returnValue;
                    }
                }

                /// <summary>
                /// Static holder for Benton's unit classes only.
                /// </summary>
                public static class Units
                {
                    /// <summary>
                    /// The city unit under Benton.
                    /// </summary>
                    public class LowellCity : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county part ("Benton", MI), then (county part, "Lowell", City).
                        /// The county in this record is fixed by the qualified call on the next
                        /// line, not by which list the unit was read from.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // The full path is needed here: inside LowellCity an unqualified
                            // GetName() would return "Lowell".
                            var objCounty = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Benton.GetName(), UnitedStates.MI);
                            // The literal City must stay in step with GetUnitType below.
                            var returnValue = new LicenseInformation(objCounty, GetName(), MelveTor.UnitType.City);
                            return returnValue;
                        }

                        public override string Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }

                        /// <summary>
                        /// Reports City through GetUnitType, so the property and the static method
                        /// return the same value.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Used both as Name and as the unit-name argument of the license record.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Lowell";
                        }

                        /// <summary>
                        /// Kept equal to the literal passed in GetLicense.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.City;
                        }

                    }
                }
            }

            /// <summary>
            /// The largest county in these classes: its UnitList holds two cities and sixteen
            /// townships. Each unit class beneath it repeats one pattern, a static GetLicense that
            /// calls Mason.GetName for the county part, and they differ only in their name string
            /// and unit type.
            /// </summary>
            public class Mason : CountyObject
            {
                public override LicenseInformation License
                {
                    get
                    {
                        return GetLicense();
                    }
                }

                /// <summary>
                /// Traced: the county part is ("Mason", MI) and the record is (county part,
                /// "Mason", County).
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    var objCounty = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    var returnValue = new LicenseInformation(objCounty, GetName(), UnitType.County);
                    return returnValue;
                }

                public override string Name
                {
                    get
                    {
                        return GetName();
                    }
                }

                /// <summary>
                /// All eighteen unit classes under Mason call this method for their county part, so
                /// a change to this string flows into every one of their license records as well as
                /// the county's own.
                /// </summary>
                public static string GetName()
                {
                    return "Mason";
                }

                /// <summary>
                /// Builds a new 18-entry list on each read: the two cities first, Ludington at
                /// index 0 and Scottville at index 1, then the sixteen townships from Amber at
                /// index 2 to Victory at index 17. A caller that picks entries by position depends
                /// on this order.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        var returnValue = new List<UnitObject>();
                        // Each element is a new instance. Pere Marquette appears twice, as
                        // PereMarquetteCharterTownship and PereMarquetteTownship; they are
                        // separate classes whose names are "Pere Marquette Charter" and "Pere
                        // Marquette", so the list holds two distinct township entries.
                        returnValue.AddRange(new UnitObject[]
                        {
                            new Units.LudingtonCity(),
                            new Units.ScottvilleCity(),
                            new Units.AmberTownship(),
                            new Units.BranchTownship(),
                            new Units.CusterTownship(),
                            new Units.EdenTownship(),
                            new Units.FreesoilTownship(),
                            new Units.GrantTownship(),
                            new Units.HamlinTownship(),
                            new Units.LoganTownship(),
                            new Units.MeadeTownship(),
                            new Units.PereMarquetteCharterTownship(),
                            new Units.PereMarquetteTownship(),
                            new Units.RivertonTownship(),
                            new Units.SheridanTownship(),
                            new Units.ShermanTownship(),
                            new Units.SummitTownship(),
                            new Units.VictoryTownship()
                        });
                        return returnValue;
                    }
                }

                /// <summary>
                /// Static holder for Mason's eighteen unit classes, in the same order as the list
                /// above.
                /// </summary>
                public static class Units
                {
                    /// <summary>
                    /// First city in Mason's list, at index 0.
                    /// </summary>
                    public class LudingtonCity : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county part ("Mason", MI), then (county part, "Ludington",
                        /// City).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified so the county slot gets "Mason"; an unqualified GetName()
                            // here would return "Ludington".
                            var objCounty = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Mason.GetName(), UnitedStates.MI);
                            // City here must match what GetUnitType returns.
                            var returnValue = new LicenseInformation(objCounty, GetName(), MelveTor.UnitType.City);
                            return returnValue;
                        }

                        public override string Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }

                        /// <summary>
                        /// Reports City through GetUnitType.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Name of this unit and second argument of its license record.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Ludington";
                        }

                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.City;
                        }

                    }

                    /// <summary>
                    /// Second city in Mason's list, at index 1.
                    /// </summary>
                    public class ScottvilleCity : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county part ("Mason", MI), then (county part, "Scottville",
                        /// City).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // The county's GetName is called by its full path for the same reason
                            // as in LudingtonCity.
                            var objCounty = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Mason.GetName(), UnitedStates.MI);
                            // Literal City, kept equal to GetUnitType below.
                            var returnValue = new LicenseInformation(objCounty, GetName(), MelveTor.UnitType.City);
                            return returnValue;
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
                        /// Name of this unit and second argument of its license record.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Scottville";
                        }

                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.City;
                        }

                    }

                    /// <summary>
                    /// First township in Mason's list, at index 2. From this class on, both
                    /// GetLicense and GetUnitType use Township instead of City.
                    /// </summary>
                    public class AmberTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county part ("Mason", MI), then (county part, "Amber",
                        /// Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var objCounty = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Mason.GetName(), UnitedStates.MI);
                            // The Township literal must match GetUnitType; changing one without
                            // the other would give a license record and a UnitType property that
                            // disagree.
                            var returnValue = new LicenseInformation(objCounty, GetName(), MelveTor.UnitType.Township);
                            return returnValue;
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
                            return "Amber";
                        }

                        /// <summary>
                        /// Returns Township, the same value passed in GetLicense.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.Township;
                        }

                    }

                    /// <summary>
                    /// Township at index 3 of Mason's list.
                    /// </summary>
                    public class BranchTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county part ("Mason", MI), then (county part, "Branch",
                        /// Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var objCounty = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Mason.GetName(), UnitedStates.MI);
                            var returnValue = new LicenseInformation(objCounty, GetName(), MelveTor.UnitType.Township);
                            return returnValue;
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
                        /// Name of this township and second argument of its license record.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Branch";
                        }

                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.Township;
                        }

                    }

                    /// <summary>
                    /// Township at index 4 of Mason's list.
                    /// </summary>
                    public class CusterTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county part ("Mason", MI), then (county part, "Custer",
                        /// Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Calls Mason's GetName by its full path; unqualified, it would bind
                            // to CusterTownship.GetName.
                            var objCounty = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Mason.GetName(), UnitedStates.MI);
                            var returnValue = new LicenseInformation(objCounty, GetName(), MelveTor.UnitType.Township);
                            return returnValue;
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
                            return "Custer";
                        }

                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.Township;
                        }

                    }

                    /// <summary>
                    /// Township at index 5 of Mason's list.
                    /// </summary>
                    public class EdenTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county part ("Mason", MI), then (county part, "Eden", Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var objCounty = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Mason.GetName(), UnitedStates.MI);
                            var returnValue = new LicenseInformation(objCounty, GetName(), MelveTor.UnitType.Township);
                            return returnValue;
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
                            return "Eden";
                        }

                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.Township;
                        }

                    }

                    /// <summary>
                    /// Township at index 6 of Mason's list.
                    /// </summary>
                    public class FreesoilTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county part ("Mason", MI), then (county part, "Freesoil",
                        /// Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var objCounty = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Mason.GetName(), UnitedStates.MI);
                            var returnValue = new LicenseInformation(objCounty, GetName(), MelveTor.UnitType.Township);
                            return returnValue;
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
                        /// The name is written as one word, "Freesoil"; code that matches units by
                        /// Name must use this exact string.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Freesoil";
                        }

                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.Township;
                        }

                    }

                    /// <summary>
                    /// Township at index 7 of Mason's list.
                    /// </summary>
                    public class GrantTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county part ("Mason", MI), then (county part, "Grant",
                        /// Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var objCounty = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Mason.GetName(), UnitedStates.MI);
                            var returnValue = new LicenseInformation(objCounty, GetName(), MelveTor.UnitType.Township);
                            return returnValue;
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
                            return "Grant";
                        }

                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.Township;
                        }

                    }

                    /// <summary>
                    /// Township at index 8 of Mason's list.
                    /// </summary>
                    public class HamlinTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county part ("Mason", MI), then (county part, "Hamlin",
                        /// Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var objCounty = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Mason.GetName(), UnitedStates.MI);
                            var returnValue = new LicenseInformation(objCounty, GetName(), MelveTor.UnitType.Township);
                            return returnValue;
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
                            return "Hamlin";
                        }

                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.Township;
                        }

                    }

                    /// <summary>
                    /// Township at index 9 of Mason's list.
                    /// </summary>
                    public class LoganTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county part ("Mason", MI), then (county part, "Logan",
                        /// Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var objCounty = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Mason.GetName(), UnitedStates.MI);
                            var returnValue = new LicenseInformation(objCounty, GetName(), MelveTor.UnitType.Township);
                            return returnValue;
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
                            return "Logan";
                        }

                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.Township;
                        }

                    }

                    /// <summary>
                    /// Township at index 10 of Mason's list.
                    /// </summary>
                    public class MeadeTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county part ("Mason", MI), then (county part, "Meade",
                        /// Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var objCounty = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Mason.GetName(), UnitedStates.MI);
                            var returnValue = new LicenseInformation(objCounty, GetName(), MelveTor.UnitType.Township);
                            return returnValue;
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
                            return "Meade";
                        }

                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.Township;
                        }

                    }

                    /// <summary>
                    /// Township at index 11 of Mason's list; its type is Township even though its
                    /// name includes the word Charter.
                    /// </summary>
                    public class PereMarquetteCharterTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county part ("Mason", MI), then (county part, "Pere Marquette
                        /// Charter", Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var objCounty = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Mason.GetName(), UnitedStates.MI);
                            var returnValue = new LicenseInformation(objCounty, GetName(), MelveTor.UnitType.Township);
                            return returnValue;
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
                        /// The name contains spaces and is not derived from the class identifier;
                        /// it differs from PereMarquetteTownship's name only by the trailing "
                        /// Charter", which is what keeps the two records apart.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Pere Marquette Charter";
                        }

                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.Township;
                        }

                    }

                    /// <summary>
                    /// Township at index 12 of Mason's list, listed right after the charter
                    /// township with the same leading name.
                    /// </summary>
                    public class PereMarquetteTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county part ("Mason", MI), then (county part, "Pere Marquette",
                        /// Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var objCounty = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Mason.GetName(), UnitedStates.MI);
                            var returnValue = new LicenseInformation(objCounty, GetName(), MelveTor.UnitType.Township);
                            return returnValue;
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
                        /// A prefix of "Pere Marquette Charter", so a lookup that matches names by
                        /// prefix rather than by equality could match either class.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Pere Marquette";
                        }

                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.Township;
                        }

                    }

                    /// <summary>
                    /// Township at index 13 of Mason's list.
                    /// </summary>
                    public class RivertonTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county part ("Mason", MI), then (county part, "Riverton",
                        /// Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var objCounty = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Mason.GetName(), UnitedStates.MI);
                            var returnValue = new LicenseInformation(objCounty, GetName(), MelveTor.UnitType.Township);
                            return returnValue;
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
                            return "Riverton";
                        }

                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.Township;
                        }

                    }

                    /// <summary>
                    /// Township at index 14 of Mason's list.
                    /// </summary>
                    public class SheridanTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county part ("Mason", MI), then (county part, "Sheridan",
                        /// Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var objCounty = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Mason.GetName(), UnitedStates.MI);
                            var returnValue = new LicenseInformation(objCounty, GetName(), MelveTor.UnitType.Township);
                            return returnValue;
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
                            return "Sheridan";
                        }

                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.Township;
                        }

                    }

                    /// <summary>
                    /// Township at index 15 of Mason's list.
                    /// </summary>
                    public class ShermanTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county part ("Mason", MI), then (county part, "Sherman",
                        /// Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var objCounty = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Mason.GetName(), UnitedStates.MI);
                            var returnValue = new LicenseInformation(objCounty, GetName(), MelveTor.UnitType.Township);
                            return returnValue;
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
                            return "Sherman";
                        }

                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.Township;
                        }

                    }

                    /// <summary>
                    /// Township at index 16 of Mason's list.
                    /// </summary>
                    public class SummitTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county part ("Mason", MI), then (county part, "Summit",
                        /// Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var objCounty = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Mason.GetName(), UnitedStates.MI);
                            var returnValue = new LicenseInformation(objCounty, GetName(), MelveTor.UnitType.Township);
                            return returnValue;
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
                            return "Summit";
                        }

                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.Township;
                        }

                    }

                    /// <summary>
                    /// Last entry in Mason's list, at index 17.
                    /// </summary>
                    public class VictoryTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county part ("Mason", MI), then (county part, "Victory",
                        /// Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var objCounty = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Mason.GetName(), UnitedStates.MI);
                            var returnValue = new LicenseInformation(objCounty, GetName(), MelveTor.UnitType.Township);
                            return returnValue;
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
                            return "Victory";
                        }

                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.Township;
                        }

                    }
                }
            }

            public partial class Mackinac : CountyObject
            {
                /// <summary>
                /// Built fresh from GetLicense on each read, as in the other counties.
                /// </summary>
                public override LicenseInformation License
                {
                    get
                    {
                        return GetLicense();
                    }
                }

                /// <summary>
                /// Traced: the county part is ("Mackinac", MI) and the record is (county part,
                /// "Mackinac", County).
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    var objCounty = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    var returnValue = new LicenseInformation(objCounty, GetName(), UnitType.County);
                    return returnValue;
                }

                public override string Name
                {
                    get
                    {
                        return GetName();
                    }
                }

                /// <summary>
                /// All of Mackinac's unit classes take their county part from here. The word
                /// Mackinac also begins the unit name "Mackinac Island", but that is a separate
                /// literal; the county slot of that unit's record comes only from this method.
                /// </summary>
                public static string GetName()
                {
                    return "Mackinac";
                }

                /// <summary>
                /// Builds a new twelve-entry list on each read: the cities Mackinac Island at index
                /// 0 and St Ignace at index 1, then townships from Bois Blanc at index 2 to
                /// StIgnaceTownship at index 11.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        var returnValue = new List<UnitObject>();
                        // St Ignace appears twice, as StIgnaceCity at index 1 and StIgnaceTownship
                        // at index 11; these are two different classes, each created anew per
                        // read.
                        returnValue.AddRange(new UnitObject[]
                        {
                            new Units.MackinacIslandCity(),
                            new Units.StIgnaceCity(),
                            new Units.BoisBlancTownship(),
                            new Units.BrevortTownship(),
                            new Units.ClarkTownship(),
                            new Units.GarfieldTownship(),
                            new Units.HendricksTownship(),
                            new Units.HudsonTownship(),
                            new Units.MarquetteTownship(),
                            new Units.MoranTownship(),
                            new Units.NewtonTownship(),
                            new Units.StIgnaceTownship()
                        });
                        return returnValue;
                    }
                }

                public static partial class Units
                {
                    /// <summary>
                    /// First city in Mackinac's list, at index 0.
                    /// </summary>
                    public class MackinacIslandCity : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county part ("Mackinac", MI), then (county part, "Mackinac
                        /// Island", City).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Full path to the county's GetName; an unqualified call would return
                            // "Mackinac Island" here.
                            var objCounty = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Mackinac.GetName(), UnitedStates.MI);
                            // City here must match GetUnitType below.
                            var returnValue = new LicenseInformation(objCounty, GetName(), MelveTor.UnitType.City);
                            return returnValue;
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
                        /// A display string with a space, not derived from the class identifier
                        /// MackinacIslandCity.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Mackinac Island";
                        }

                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.City;
                        }

                    }

                    /// <summary>
                    /// Second city in Mackinac's list, at index 1.
                    /// </summary>
                    public class StIgnaceCity : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county part ("Mackinac", MI), then (county part, "St Ignace",
                        /// City).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var objCounty = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Mackinac.GetName(), UnitedStates.MI);
                            var returnValue = new LicenseInformation(objCounty, GetName(), MelveTor.UnitType.City);
                            return returnValue;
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
                        /// Written as "St Ignace" with no period; code that matches units by Name
                        /// must use this exact spelling.
                        /// </summary>
                        public static string GetName()
                        {
                            return "St Ignace";
                        }

                        /// <summary>
                        /// City, matching the literal in GetLicense.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.City;
                        }

                    }

                    /// <summary>
                    /// First township in Mackinac's list, at index 2; from here on the type is
                    /// Township.
                    /// </summary>
                    public class BoisBlancTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county part ("Mackinac", MI), then (county part, "Bois Blanc",
                        /// Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var objCounty = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Mackinac.GetName(), UnitedStates.MI);
                            var returnValue = new LicenseInformation(objCounty, GetName(), MelveTor.UnitType.Township);
                            return returnValue;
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
                        /// Two words with a space, unlike the class identifier.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Bois Blanc";
                        }

                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.Township;
                        }

                    }

                    /// <summary>
                    /// Township at index 3 of Mackinac's list.
                    /// </summary>
                    public class BrevortTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county part ("Mackinac", MI), then (county part, "Brevort",
                        /// Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var objCounty = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Mackinac.GetName(), UnitedStates.MI);
                            var returnValue = new LicenseInformation(objCounty, GetName(), MelveTor.UnitType.Township);
                            return returnValue;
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
                            return "Brevort";
                        }

                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.Township;
                        }

                    }

                    /// <summary>
                    /// Township at index 4 of Mackinac's list.
                    /// </summary>
                    public class ClarkTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county part ("Mackinac", MI), then (county part, "Clark",
                        /// Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var objCounty = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Mackinac.GetName(), UnitedStates.MI);
                            var returnValue = new LicenseInformation(objCounty, GetName(), MelveTor.UnitType.Township);
                            return returnValue;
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
                            return "Clark";
                        }

                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.Township;
                        }

                    }

                    /// <summary>
                    /// Township at index 5 of Mackinac's list.
                    /// </summary>
                    public class GarfieldTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county part ("Mackinac", MI), then (county part, "Garfield",
                        /// Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var objCounty = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Mackinac.GetName(), UnitedStates.MI);
                            var returnValue = new LicenseInformation(objCounty, GetName(), MelveTor.UnitType.Township);
                            return returnValue;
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
                            return "Garfield";
                        }

                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.Township;
                        }

                    }

                    /// <summary>
                    /// Township at index 6 of Mackinac's list.
                    /// </summary>
                    public class HendricksTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county part ("Mackinac", MI), then (county part, "Hendricks",
                        /// Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var objCounty = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Mackinac.GetName(), UnitedStates.MI);
                            var returnValue = new LicenseInformation(objCounty, GetName(), MelveTor.UnitType.Township);
                            return returnValue;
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
                            return "Hendricks";
                        }

                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.Township;
                        }

                    }

                    /// <summary>
                    /// Township at index 7 of Mackinac's list.
                    /// </summary>
                    public class HudsonTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county part ("Mackinac", MI), then (county part, "Hudson",
                        /// Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var objCounty = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Mackinac.GetName(), UnitedStates.MI);
                            var returnValue = new LicenseInformation(objCounty, GetName(), MelveTor.UnitType.Township);
                            return returnValue;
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
                            return "Hudson";
                        }

                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.Township;
                        }

                    }

                    /// <summary>
                    /// Township at index 8 of Mackinac's list.
                    /// </summary>
                    public class MarquetteTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county part ("Mackinac", MI), then (county part, "Marquette",
                        /// Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var objCounty = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Mackinac.GetName(), UnitedStates.MI);
                            var returnValue = new LicenseInformation(objCounty, GetName(), MelveTor.UnitType.Township);
                            return returnValue;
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
                        /// "Marquette" is also a word in Mason's "Pere Marquette" names; those are
                        /// separate classes under another county, so only an exact, county-aware
                        /// lookup tells them apart.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Marquette";
                        }

                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.Township;
                        }

                    }

                    /// <summary>
                    /// Township at index 9 of Mackinac's list.
                    /// </summary>
                    public class MoranTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county part ("Mackinac", MI), then (county part, "Moran",
                        /// Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var objCounty = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Mackinac.GetName(), UnitedStates.MI);
                            var returnValue = new LicenseInformation(objCounty, GetName(), MelveTor.UnitType.Township);
                            return returnValue;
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
                            return "Moran";
                        }

                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.Township;
                        }

                    }

                    /// <summary>
                    /// Township at index 10 of Mackinac's list, just before StIgnaceTownship.
                    /// </summary>
                    public class NewtonTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Traced: county part ("Mackinac", MI), then (county part, "Newton",
                        /// Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified for the same reason as in the other units: an unqualified
                            // GetName() would return "Newton".
                            var objCounty = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Mackinac.GetName(), UnitedStates.MI);
                            // The Township literal must match GetUnitType below.
                            var returnValue = new LicenseInformation(objCounty, GetName(), MelveTor.UnitType.Township);
                            return returnValue;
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
                            return "Newton";
                        }

                        /// <summary>
                        /// Returns Township, matching the value passed in GetLicense.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return MelveTor.UnitType.Township;
                        }

                    }
                }
            }
        }
    }
}
