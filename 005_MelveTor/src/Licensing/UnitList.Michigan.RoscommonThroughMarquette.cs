/*
 * Builds a fixed catalog of Michigan licensing jurisdictions: county-level entries and, under
 * several of them, township or village units, each exposed both as an instance (overriding Name,
 * UnitType, License and UnitList from the base types) and through static getters that return the
 * same values. A county's UnitList getter creates fresh unit instances on every read. Each unit's
 * GetLicense pairs the enclosing county's static GetName with UnitedStates.MI in a
 * CountyLicenseInformation, then wraps that with the unit's own name and type in a
 * LicenseInformation. No member keeps state, so results depend only on hard-coded strings and enum
 * values, and any call order gives the same answer.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan : StateObject
        {
            public partial class Roscommon : CountyObject
            {
                public static partial class Units
                {
                    public partial class HigginsTownship : UnitObject
                    {
                        /// <summary>
                        /// HigginsTownship sits in Roscommon's Units. Its Name property forwards to
                        /// the static GetName, so code holding an instance and code calling
                        /// Roscommon.Units.HigginsTownship.GetName() without one read the same
                        /// text; with no fields, every instance answers identically.
                        /// </summary>
                        public override String Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }

                        /// <summary>
                        /// Forwards to the static GetUnitType so that callers working through the
                        /// UnitObject base type see Township for this unit without any per-instance
                        /// setup.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// The literal below is the only place Higgins's name is set; both the
                        /// instance Name and any static caller read it from here, so a rename needs
                        /// only this one line to change.
                        /// </summary>
                        public static String GetName()
                        {
                            //Refer to this http://www.michigan.gov/documents/deq/deq-ead-cis-govunit_417934_7.pdf in regards to which units are currently in the Septic Database.
                            return "Higgins";
                        }

                        /// <summary>
                        /// A constant answer: Higgins is classified as a township, and nothing at
                        /// runtime can change that classification.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public partial class LakeTownship : UnitObject
                    {
                        /// <summary>
                        /// LakeTownship's License is recomputed on each read: every access runs
                        /// GetLicense again and returns a new LicenseInformation built from the
                        /// same constant values, so two reads give two distinct objects with equal
                        /// contents.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Builds the license in two steps, county first and unit second, because
                        /// the LicenseInformation constructor takes the county object as its first
                        /// argument. Example trace: county info gets the Roscommon county name and
                        /// UnitedStates.MI, then the result wraps that with "Lake" and
                        /// UnitType.Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // The county name comes from the enclosing county's static GetName,
                            // not from this township, so all Roscommon units share one county
                            // string and a change to the county name reaches every unit license at
                            // once.
                            CountyLicenseInformation countyInformation = new CountyLicenseInformation(Michigan.Roscommon.GetName(), UnitedStates.MI);
                            // UnitType.Township is written here as a literal instead of calling
                            // GetUnitType, so the type stored in the license and the UnitType
                            // property agree only because both are hard-coded the same way;
                            // changing one without the other would make them differ.
                            LicenseInformation licenseInformation = new LicenseInformation(countyInformation, GetName(), UnitType.Township);
                            return licenseInformation;
                        }

                        /// <summary>
                        /// Instance view of GetName; because GetLicense also calls GetName, the
                        /// Name property and the unit name inside License always carry the same
                        /// text for this class.
                        /// </summary>
                        public override String Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }

                        /// <summary>
                        /// Forwards to GetUnitType; the value it reports matches the type passed in
                        /// GetLicense only as long as both stay Township.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns "Lake"; this exact string becomes the unit name inside every
                        /// license this class builds.
                        /// </summary>
                        public static String GetName()
                        {
                            //Refer to this http://www.michigan.gov/documents/deq/deq-ead-cis-govunit_417934_7.pdf in regards to which units are currently in the Septic Database.
                            return "Lake";
                        }

                        /// <summary>
                        /// Fixed Township classification, kept in step by hand with the literal
                        /// used in GetLicense above.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public partial class LyonTownship : UnitObject
                    {
                        /// <summary>
                        /// LyonTownship's License property runs GetLicense on every access, so
                        /// nothing is cached and each caller gets its own LicenseInformation
                        /// object.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Same two-step construction as the other Roscommon units: the county part
                        /// is built from Roscommon's static name plus the state value, then wrapped
                        /// with this township's name and type.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            //Michigan is on a list of states at http://www.michigan.gov/documents/deq/deq-ead-cis-regreq_271652_7.pdf that have local municiaplity requirements.
                            CountyLicenseInformation countyInformation = new CountyLicenseInformation(Michigan.Roscommon.GetName(), UnitedStates.MI);
                            // Trace: the resulting license holds the Roscommon county information,
                            // the unit name "Lyon" and UnitType.Township; the type is a literal
                            // here, separate from GetUnitType below.
                            LicenseInformation licenseInformation = new LicenseInformation(countyInformation, GetName(), UnitType.Township);
                            return licenseInformation;
                        }

                        /// <summary>
                        /// Returns the static name so the instance and static paths cannot disagree
                        /// for Lyon.
                        /// </summary>
                        public override String Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }

                        /// <summary>
                        /// Instance access to the township classification; the static method below
                        /// is the single source for it.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns "Lyon", the text used both for Name and as the unit name in this
                        /// class's license.
                        /// </summary>
                        public static String GetName()
                        {
                            //Refer to this http://www.michigan.gov/documents/deq/deq-ead-cis-govunit_417934_7.pdf in regards to which units are currently in the Septic Database.
                            return "Lyon";
                        }

                        /// <summary>
                        /// Constant Township value; must stay equal to the type literal passed in
                        /// GetLicense for the property and the license to agree.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public partial class MarkeyTownship : UnitObject
                    {
                        /// <summary>
                        /// MarkeyTownship's License builds a new object per read; callers that hold
                        /// on to one result keep it unchanged by later reads.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Builds county information from Roscommon's static name and
                        /// UnitedStates.MI, then a LicenseInformation carrying "Markey" as the unit
                        /// and Township as its type.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // The county object is created fresh on each call; it is not shared
                            // with other units' licenses even though its contents are the same.
                            CountyLicenseInformation countyInformation = new CountyLicenseInformation(Michigan.Roscommon.GetName(), UnitedStates.MI);
                            // Unit name comes from this class's GetName, and the type is supplied
                            // as a literal rather than through GetUnitType.
                            LicenseInformation licenseInformation = new LicenseInformation(countyInformation, GetName(), UnitType.Township);
                            return licenseInformation;
                        }

                        /// <summary>
                        /// Delegates to GetName, keeping the instance and static answers identical.
                        /// </summary>
                        public override String Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }

                        /// <summary>
                        /// Delegates to GetUnitType, which is what base-type callers see for
                        /// Markey.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns "Markey"; renaming the unit is a one-line change here that also
                        /// reaches the license.
                        /// </summary>
                        public static String GetName()
                        {
                            //Refer to this http://www.michigan.gov/documents/deq/deq-ead-cis-govunit_417934_7.pdf in regards to which units are currently in the Septic Database.
                            return "Markey";
                        }

                        /// <summary>
                        /// Township, matching the literal given to the LicenseInformation
                        /// constructor in GetLicense.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public partial class NesterTownship : UnitObject
                    {
                        /// <summary>
                        /// NesterTownship's License recomputes on each access, returning a new
                        /// object built from constant values.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// County part from Roscommon's static name and the state value; unit part
                        /// from "Nester" and Township. Every call yields equal contents in a new
                        /// object.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Built first because the LicenseInformation constructor on the next
                            // step needs it as its first argument.
                            CountyLicenseInformation countyInformation = new CountyLicenseInformation(Michigan.Roscommon.GetName(), UnitedStates.MI);
                            // The Township literal here and GetUnitType below are two separate
                            // statements of the same fact and must be changed together.
                            LicenseInformation licenseInformation = new LicenseInformation(countyInformation, GetName(), UnitType.Township);
                            return licenseInformation;
                        }

                        /// <summary>
                        /// Forwards to the static name so both access paths give "Nester".
                        /// </summary>
                        public override String Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }

                        /// <summary>
                        /// Forwards to the static classification used by callers that only know the
                        /// UnitObject base type.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns "Nester", which also becomes the unit name in this class's
                        /// license.
                        /// </summary>
                        public static String GetName()
                        {
                            //Refer to this http://www.michigan.gov/documents/deq/deq-ead-cis-govunit_417934_7.pdf in regards to which units are currently in the Septic Database.
                            return "Nester";
                        }

                        /// <summary>
                        /// Constant Township classification for Nester.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public partial class RichfieldTownship : UnitObject
                    {
                        /// <summary>
                        /// RichfieldTownship's License is not cached; each read allocates a new
                        /// LicenseInformation.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Trace: the county info carries Roscommon's name and UnitedStates.MI, and
                        /// the license wraps it with "Richfield" and UnitType.Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Uses the enclosing county's static name, so this unit's county
                            // string always equals the one used by the other Roscommon units.
                            CountyLicenseInformation countyInformation = new CountyLicenseInformation(Michigan.Roscommon.GetName(), UnitedStates.MI);
                            // Unit name and type are passed separately: the name through GetName,
                            // the type as a literal that must match GetUnitType.
                            LicenseInformation licenseInformation = new LicenseInformation(countyInformation, GetName(), UnitType.Township);
                            return licenseInformation;
                        }

                        /// <summary>
                        /// Instance Name reads the static GetName, so the two can never diverge for
                        /// Richfield.
                        /// </summary>
                        public override String Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }

                        /// <summary>
                        /// Instance UnitType reads the static GetUnitType.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns "Richfield", shared by the Name property and the license's unit
                        /// name.
                        /// </summary>
                        public static String GetName()
                        {
                            //Refer to this http://www.michigan.gov/documents/deq/deq-ead-cis-govunit_417934_7.pdf in regards to which units are currently in the Septic Database.
                            return "Richfield";
                        }

                        /// <summary>
                        /// Township, kept equal by hand to the literal in GetLicense.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public partial class RoscommonTownship : UnitObject
                    {
                        /// <summary>
                        /// RoscommonTownship's License property builds a fresh license from
                        /// GetLicense on every read.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Builds county info from the Roscommon county name and the state value,
                        /// then a license naming the unit "Roscommon" with UnitType.Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            //Michigan is on a list of states at http://www.michigan.gov/documents/deq/deq-ead-cis-regreq_271652_7.pdf that have local municiaplity requirements.
                            CountyLicenseInformation countyInformation = new CountyLicenseInformation(Michigan.Roscommon.GetName(), UnitedStates.MI);
                            // The Township literal is what separates this license from
                            // RoscommonVillage's, whose unit name is the same text; only the type
                            // passed here tells the two apart.
                            LicenseInformation licenseInformation = new LicenseInformation(countyInformation, GetName(), UnitType.Township);
                            return licenseInformation;
                        }

                        /// <summary>
                        /// Returns "Roscommon" via GetName; code that finds units by Name alone
                        /// gets a match here and in RoscommonVillage.
                        /// </summary>
                        public override String Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }

                        /// <summary>
                        /// The Township answer from this property is what distinguishes this unit
                        /// from the village of the same name.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Same string as RoscommonVillage.GetName, so the name is not unique
                        /// within this county's units; pair it with UnitType to identify the unit.
                        /// </summary>
                        public static String GetName()
                        {
                            //Refer to this http://www.michigan.gov/documents/deq/deq-ead-cis-govunit_417934_7.pdf in regards to which units are currently in the Septic Database.
                            return "Roscommon";
                        }

                        /// <summary>
                        /// Township classification; changing it to Village would make this unit
                        /// indistinguishable from RoscommonVillage by name and type.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public partial class RoscommonVillage : UnitObject
                    {
                        /// <summary>
                        /// RoscommonVillage's License is rebuilt on each read from GetLicense.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Same two-step build as the townships, except the unit type passed is
                        /// Village.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            //Michigan is on a list of states at http://www.michigan.gov/documents/deq/deq-ead-cis-regreq_271652_7.pdf that have local municiaplity requirements.
                            CountyLicenseInformation countyInformation = new CountyLicenseInformation(Michigan.Roscommon.GetName(), UnitedStates.MI);
                            // UnitType.Village is the only non-Township unit type passed in any
                            // unit GetLicense in this file; it matches GetUnitType below and keeps
                            // this license apart from RoscommonTownship's, which has the same
                            // names.
                            LicenseInformation licenseInformation = new LicenseInformation(countyInformation, GetName(), UnitType.Village);
                            return licenseInformation;
                        }

                        /// <summary>
                        /// Forwards to GetName, giving "Roscommon", the same text as the township
                        /// of that name.
                        /// </summary>
                        public override String Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }

                        /// <summary>
                        /// Reports Village, the only value that separates this unit from
                        /// RoscommonTownship when names are compared.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns "Roscommon"; the name is deliberately left equal to the
                        /// township's and the type carries the difference.
                        /// </summary>
                        public static String GetName()
                        {
                            //Refer to this http://www.michigan.gov/documents/deq/deq-ead-cis-govunit_417934_7.pdf in regards to which units are currently in the Septic Database.
                            return "Roscommon";
                        }

                        /// <summary>
                        /// Village, matching the literal used in GetLicense for this class.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Village;
                        }
                    }
                }
            }

            public partial class SanilacCountyLimited : CountyObject
            {
                /// <summary>
                /// SanilacCountyLimited is a county-level entry with no units; its License is
                /// rebuilt on every read.
                /// </summary>
                public override LicenseInformation License
                {
                    get
                    {
                        return GetLicense();
                    }
                }

                /// <summary>
                /// Uses its own GetName twice, as the county name and as the unit name, and marks
                /// the license UnitType.County, so the license describes the entry itself rather
                /// than a unit within it.
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    // County information is built from this class's own name and UnitedStates.MI,
                    // unlike unit classes, which use their enclosing county's name.
                    CountyLicenseInformation countyInformation = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    // Trace: the license holds county "Sanilac County Limited", unit "Sanilac
                    // County Limited" and type County.
                    LicenseInformation licenseInformation = new LicenseInformation(countyInformation, GetName(), UnitType.County);
                    return licenseInformation;
                }
                
                /// <summary>
                /// Instance Name forwards to the static GetName, so both give the same label.
                /// </summary>
                public override String Name
                {
                    get
                    {
                        return GetName();
                    }
                }

                /// <summary>
                /// Returns the full label including "County Limited"; this string is both the
                /// county and unit name in its license.
                /// </summary>
                public static String GetName()
                {
                    //Sanilac Limited = located within the city of Lexington
                    return "Sanilac County Limited";
                }

                /// <summary>
                /// A new list is made on every read, so a caller that adds to or clears the result
                /// does not affect what the next read returns.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        // Fresh allocation per access; nothing is stored on the instance.
                        List<UnitObject> unitList = new List<UnitObject>();
                        // Adding a zero-length array leaves the list empty, so callers iterating
                        // this county's units see zero entries.
                        unitList.AddRange(new UnitObject[] { });

                        // Returns an empty, non-null list, so callers can iterate without a null
                        // check.
                        return unitList;
                    }
                }
            }

            public partial class StateOfMichigan : CountyObject
            {
                /// <summary>
                /// StateOfMichigan is modeled as a CountyObject with no units; its License property
                /// rebuilds the license each time.
                /// </summary>
                public override LicenseInformation License
                {
                    get
                    {
                        return GetLicense();
                    }
                }

                /// <summary>
                /// Uses the statewide label for both the county and unit name and marks the license
                /// UnitType.County, the same shape as the other county-level entries.
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    // County information carries "State of Michigan" and UnitedStates.MI.
                    CountyLicenseInformation countyInformation = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    // Trace: the license is county "State of Michigan", unit "State of Michigan",
                    // type County.
                    LicenseInformation licenseInformation = new LicenseInformation(countyInformation, GetName(), UnitType.County);
                    return licenseInformation;
                }

                /// <summary>
                /// Instance Name returns the same label as the static method.
                /// </summary>
                public override String Name
                {
                    get
                    {
                        return GetName();
                    }
                }

                /// <summary>
                /// Returns "State of Michigan", the text used in both places of this entry's
                /// license.
                /// </summary>
                public static String GetName()
                {
                    return "State of Michigan";
                }

                /// <summary>
                /// New list each read, so changes a caller makes to it do not persist.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        // Allocated per access with no caching.
                        List<UnitObject> unitList = new List<UnitObject>();
                        // An empty array is added, so the list's Count is zero.
                        unitList.AddRange(new UnitObject[] { });

                        // Callers get an empty list rather than null.
                        return unitList;
                    }
                }
            }

            public partial class Wexford : CountyObject
            {
                /// <summary>
                /// Wexford is a county with eleven units; its License is rebuilt from GetLicense on
                /// each read.
                /// </summary>
                public override LicenseInformation License
                {
                    get
                    {
                        return GetLicense();
                    }
                }

                /// <summary>
                /// Builds a county-level license: county info from this class's name and the state
                /// value, then the same name as the unit with UnitType.County.
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    // Here GetName resolves to Wexford's own static method, giving "Wexford".
                    CountyLicenseInformation countyInformation = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    // Trace: county "Wexford", unit "Wexford", type County. WexfordTownship's
                    // license has the same two strings, so only County versus Township separates
                    // them.
                    LicenseInformation licenseInformation = new LicenseInformation(countyInformation, GetName(), UnitType.County);
                    return licenseInformation;
                }

                /// <summary>
                /// Instance Name forwards to the static GetName used by every unit below for its
                /// county string.
                /// </summary>
                public override String Name
                {
                    get
                    {
                        return GetName();
                    }
                }

                /// <summary>
                /// Returns "Wexford"; every class in Wexford's Units reads this through
                /// Michigan.Wexford.GetName(), so changing it here changes the county name in all
                /// eleven unit licenses.
                /// </summary>
                public static String GetName()
                {
                    //Refer to http://www.michigan.gov/documents/deq/deq-ead-dwehsd-septic-countylist_263013_7.pdf?20130618103838
                    return "Wexford";
                }

                /// <summary>
                /// Builds a new list of new unit instances on every read, so two reads never share
                /// unit objects or list contents.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        // Fresh list per access; the instance holds no units of its own.
                        List<UnitObject> unitList = new List<UnitObject>();
                        // Eleven entries, in the order the classes are declared in Units below.
                        // Haring Charter and Haring are separate entries with different names, and
                        // each read constructs all eleven objects again.
                        unitList.AddRange(new UnitObject[] { new Units.AntiochTownship(),
                                                             new Units.CherryGroveTownship(),                                                                  
                                                             new Units.ClamLakeTownship(),
                                                             new Units.GreenwoodTownship(),
                                                             new Units.HanoverTownship(),
                                                             new Units.HaringCharterTownship(),
                                                             new Units.HaringTownship(),                                                             
                                                             new Units.LibertyTownship(),
                                                             new Units.SelmaTownship(),
                                                             new Units.SlagleTownship(),
                                                             new Units.WexfordTownship()});

                        // The caller owns the returned list and may change it without affecting
                        // later reads.
                        return unitList;
                    }
                }

                /// <summary>
                /// An explicit parameterless constructor that only chains to the base one; it is
                /// the only constructor written out in this file and does what a default
                /// constructor would.
                /// </summary>
                public Wexford() : base() { }

                /// <summary>
                /// Unlike Roscommon's and Marquette's, this Units class is not partial, so all of
                /// Wexford's unit classes must be declared inside this one declaration.
                /// </summary>
                public static class Units
                {
                    public partial class AntiochTownship : UnitObject
                    {
                        /// <summary>
                        /// AntiochTownship's License runs GetLicense on every read and returns a
                        /// new object.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// County part from Wexford's static name and the state value; unit part
                        /// from "Antioch" and Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            //Michigan is on a list of states at http://www.michigan.gov/documents/deq/deq-ead-cis-regreq_271652_7.pdf that have local municiaplity requirements.
                            CountyLicenseInformation countyInformation = new CountyLicenseInformation(Michigan.Wexford.GetName(), UnitedStates.MI);
                            // Trace: license with county "Wexford", unit "Antioch", type Township;
                            // the type is a literal, separate from GetUnitType.
                            LicenseInformation licenseInformation = new LicenseInformation(countyInformation, GetName(), UnitType.Township);
                            return licenseInformation;
                        }

                        /// <summary>
                        /// Forwards to GetName so the instance and static name match.
                        /// </summary>
                        public override String Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }

                        /// <summary>
                        /// Forwards to GetUnitType for callers using the base type.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns "Antioch", which is also the unit name in this class's license.
                        /// </summary>
                        public static String GetName()
                        {
                            //Refer to this http://www.michigan.gov/documents/deq/deq-ead-cis-govunit_417934_7.pdf in regards to which units are currently in the Septic Database.
                            return "Antioch";
                        }

                        /// <summary>
                        /// Township, kept equal by hand to the literal in GetLicense.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public partial class CherryGroveTownship : UnitObject
                    {
                        /// <summary>
                        /// CherryGroveTownship's License is recomputed per access.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Builds county info from "Wexford" and UnitedStates.MI, then wraps it
                        /// with "Cherry Grove" and Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            //Michigan is on a list of states at http://www.michigan.gov/documents/deq/deq-ead-cis-regreq_271652_7.pdf that have local municiaplity requirements.
                            CountyLicenseInformation countyInformation = new CountyLicenseInformation(Michigan.Wexford.GetName(), UnitedStates.MI);
                            // The unit name passed here includes a space, unlike the class name,
                            // so lookups must use the string from GetName rather than the type
                            // name.
                            LicenseInformation licenseInformation = new LicenseInformation(countyInformation, GetName(), UnitType.Township);
                            return licenseInformation;
                        }

                        /// <summary>
                        /// Returns "Cherry Grove" through the static method.
                        /// </summary>
                        public override String Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }

                        /// <summary>
                        /// Instance access to the Township classification.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns "Cherry Grove" with a space; this text, not the class name, is
                        /// what Name and the license carry.
                        /// </summary>
                        public static String GetName()
                        {
                            //Refer to this http://www.michigan.gov/documents/deq/deq-ead-cis-govunit_417934_7.pdf in regards to which units are currently in the Septic Database.
                            return "Cherry Grove";
                        }

                        /// <summary>
                        /// Constant Township value.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public partial class ClamLakeTownship : UnitObject
                    {
                        /// <summary>
                        /// ClamLakeTownship's License builds a new object per read.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// County part from Wexford's static name and the state value, unit part
                        /// from "Clam Lake" and Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // A new county object on each call, with contents equal to every other
                            // Wexford unit's.
                            CountyLicenseInformation countyInformation = new CountyLicenseInformation(Michigan.Wexford.GetName(), UnitedStates.MI);
                            // The name comes from GetName and carries the space; the type is given
                            // as a literal.
                            LicenseInformation licenseInformation = new LicenseInformation(countyInformation, GetName(), UnitType.Township);
                            return licenseInformation;
                        }

                        /// <summary>
                        /// Forwards to the static name.
                        /// </summary>
                        public override String Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }

                        /// <summary>
                        /// Forwards to the static classification.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns "Clam Lake", space included, for both Name and the license.
                        /// </summary>
                        public static String GetName()
                        {
                            //Refer to this http://www.michigan.gov/documents/deq/deq-ead-cis-govunit_417934_7.pdf in regards to which units are currently in the Septic Database.
                            return "Clam Lake";
                        }

                        /// <summary>
                        /// Township, matching the literal in GetLicense.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public partial class GreenwoodTownship : UnitObject
                    {
                        /// <summary>
                        /// GreenwoodTownship's License is rebuilt on every access.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Trace: county "Wexford" with UnitedStates.MI, unit "Greenwood", type
                        /// Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // County name is read from Wexford rather than stored here, so all
                            // Wexford units stay consistent.
                            CountyLicenseInformation countyInformation = new CountyLicenseInformation(Michigan.Wexford.GetName(), UnitedStates.MI);
                            // The Township literal here and GetUnitType below must be changed
                            // together.
                            LicenseInformation licenseInformation = new LicenseInformation(countyInformation, GetName(), UnitType.Township);
                            return licenseInformation;
                        }

                        /// <summary>
                        /// Instance Name equals the static GetName.
                        /// </summary>
                        public override String Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }

                        /// <summary>
                        /// Instance UnitType equals the static GetUnitType.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns "Greenwood".
                        /// </summary>
                        public static String GetName()
                        {
                            //Refer to this http://www.michigan.gov/documents/deq/deq-ead-cis-govunit_417934_7.pdf in regards to which units are currently in the Septic Database.
                            return "Greenwood";
                        }

                        /// <summary>
                        /// Constant Township classification.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public partial class HanoverTownship : UnitObject
                    {
                        /// <summary>
                        /// HanoverTownship's License produces a new LicenseInformation on each
                        /// read.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// County info from Wexford's name and the state value, wrapped with
                        /// "Hanover" and Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            //Michigan is on a list of states at http://www.michigan.gov/documents/deq/deq-ead-cis-regreq_271652_7.pdf that have local municiaplity requirements.
                            CountyLicenseInformation countyInformation = new CountyLicenseInformation(Michigan.Wexford.GetName(), UnitedStates.MI);
                            // Unit name through GetName, type as a literal kept in line with
                            // GetUnitType.
                            LicenseInformation licenseInformation = new LicenseInformation(countyInformation, GetName(), UnitType.Township);
                            return licenseInformation;
                        }

                        /// <summary>
                        /// Forwards to GetName.
                        /// </summary>
                        public override String Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }

                        /// <summary>
                        /// Forwards to GetUnitType.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns "Hanover", used by Name and by the license.
                        /// </summary>
                        public static String GetName()
                        {
                            //Refer to this http://www.michigan.gov/documents/deq/deq-ead-cis-govunit_417934_7.pdf in regards to which units are currently in the Septic Database.
                            return "Hanover";
                        }

                        /// <summary>
                        /// Township.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public partial class HaringCharterTownship : UnitObject
                    {
                        /// <summary>
                        /// HaringCharterTownship's License is rebuilt per access.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Builds a license for county "Wexford" and unit "Haring Charter" with
                        /// type Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            //Michigan is on a list of states at http://www.michigan.gov/documents/deq/deq-ead-cis-regreq_271652_7.pdf that have local municiaplity requirements.
                            CountyLicenseInformation countyInformation = new CountyLicenseInformation(Michigan.Wexford.GetName(), UnitedStates.MI);
                            // The type is Township, not a separate charter value; the "Charter"
                            // distinction lives only in the name string.
                            LicenseInformation licenseInformation = new LicenseInformation(countyInformation, GetName(), UnitType.Township);
                            return licenseInformation;
                        }

                        /// <summary>
                        /// Returns "Haring Charter" via the static method.
                        /// </summary>
                        public override String Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }

                        /// <summary>
                        /// Reports Township, the same as HaringTownship, so the two units differ
                        /// only by name.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns "Haring Charter", the one value that separates this unit from
                        /// HaringTownship; shortening it to "Haring" would make the two identical
                        /// by name and type.
                        /// </summary>
                        public static String GetName()
                        {
                            //Refer to this http://www.michigan.gov/documents/deq/deq-ead-cis-govunit_417934_7.pdf in regards to which units are currently in the Septic Database.
                            return "Haring Charter";
                        }

                        /// <summary>
                        /// Township, equal to HaringTownship's classification.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public partial class HaringTownship : UnitObject
                    {
                        /// <summary>
                        /// HaringTownship's License is rebuilt on each read.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Trace: county "Wexford", unit "Haring", type Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            //Michigan is on a list of states at http://www.michigan.gov/documents/deq/deq-ead-cis-regreq_271652_7.pdf that have local municiaplity requirements.
                            CountyLicenseInformation countyInformation = new CountyLicenseInformation(Michigan.Wexford.GetName(), UnitedStates.MI);
                            // Unit name from GetName, type as a literal.
                            LicenseInformation licenseInformation = new LicenseInformation(countyInformation, GetName(), UnitType.Township);
                            return licenseInformation;
                        }

                        /// <summary>
                        /// Returns "Haring" through GetName.
                        /// </summary>
                        public override String Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }

                        /// <summary>
                        /// Reports Township, the same as HaringCharterTownship.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns "Haring"; the name must stay different from "Haring Charter" for
                        /// the two Wexford units to be told apart.
                        /// </summary>
                        public static String GetName()
                        {
                            //Refer to this http://www.michigan.gov/documents/deq/deq-ead-cis-govunit_417934_7.pdf in regards to which units are currently in the Septic Database.
                            return "Haring";
                        }

                        /// <summary>
                        /// Township.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public partial class LibertyTownship : UnitObject
                    {
                        /// <summary>
                        /// LibertyTownship's License allocates a new object per access.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// County info from Wexford's name and the state value, wrapped with
                        /// "Liberty" and Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // County object built fresh per call.
                            CountyLicenseInformation countyInformation = new CountyLicenseInformation(Michigan.Wexford.GetName(), UnitedStates.MI);
                            // Type literal here duplicates GetUnitType's answer.
                            LicenseInformation licenseInformation = new LicenseInformation(countyInformation, GetName(), UnitType.Township);
                            return licenseInformation;
                        }

                        /// <summary>
                        /// Forwards to GetName.
                        /// </summary>
                        public override String Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }

                        /// <summary>
                        /// Forwards to GetUnitType.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns "Liberty".
                        /// </summary>
                        public static String GetName()
                        {
                            //Refer to this http://www.michigan.gov/documents/deq/deq-ead-cis-govunit_417934_7.pdf in regards to which units are currently in the Septic Database.
                            return "Liberty";
                        }

                        /// <summary>
                        /// Township.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public partial class SelmaTownship : UnitObject
                    {
                        /// <summary>
                        /// SelmaTownship's License is recomputed on each read.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Trace: county "Wexford", unit "Selma", type Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            //Michigan is on a list of states at http://www.michigan.gov/documents/deq/deq-ead-cis-regreq_271652_7.pdf that have local municiaplity requirements.
                            CountyLicenseInformation countyInformation = new CountyLicenseInformation(Michigan.Wexford.GetName(), UnitedStates.MI);
                            // Unit name from GetName; type literal kept equal to GetUnitType.
                            LicenseInformation licenseInformation = new LicenseInformation(countyInformation, GetName(), UnitType.Township);
                            return licenseInformation;
                        }

                        /// <summary>
                        /// Instance name equals static name.
                        /// </summary>
                        public override String Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }

                        /// <summary>
                        /// Instance type equals static type.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns "Selma".
                        /// </summary>
                        public static String GetName()
                        {
                            //Refer to this http://www.michigan.gov/documents/deq/deq-ead-cis-govunit_417934_7.pdf in regards to which units are currently in the Septic Database.
                            return "Selma";
                        }

                        /// <summary>
                        /// Township.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public partial class SlagleTownship : UnitObject
                    {
                        /// <summary>
                        /// SlagleTownship's License builds a new object on each access.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// County info from Wexford and the state value, wrapped with "Slagle" and
                        /// Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Fresh county object per call.
                            CountyLicenseInformation countyInformation = new CountyLicenseInformation(Michigan.Wexford.GetName(), UnitedStates.MI);
                            // Type passed as a literal, not through GetUnitType.
                            LicenseInformation licenseInformation = new LicenseInformation(countyInformation, GetName(), UnitType.Township);
                            return licenseInformation;
                        }

                        /// <summary>
                        /// Forwards to GetName.
                        /// </summary>
                        public override String Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }

                        /// <summary>
                        /// Forwards to GetUnitType.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns "Slagle".
                        /// </summary>
                        public static String GetName()
                        {
                            //Refer to this http://www.michigan.gov/documents/deq/deq-ead-cis-govunit_417934_7.pdf in regards to which units are currently in the Septic Database.
                            return "Slagle";
                        }

                        /// <summary>
                        /// Township.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public partial class WexfordTownship : UnitObject
                    {
                        /// <summary>
                        /// WexfordTownship's License is rebuilt per read.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// Trace: county "Wexford" and unit "Wexford" with type Township; Wexford's
                        /// own license has the same strings with type County.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            //Michigan is on a list of states at http://www.michigan.gov/documents/deq/deq-ead-cis-regreq_271652_7.pdf that have local municiaplity requirements.
                            CountyLicenseInformation countyInformation = new CountyLicenseInformation(Michigan.Wexford.GetName(), UnitedStates.MI);
                            // The Township literal is what separates this license from the
                            // county-level one, since both names are "Wexford".
                            LicenseInformation licenseInformation = new LicenseInformation(countyInformation, GetName(), UnitType.Township);
                            return licenseInformation;
                        }

                        /// <summary>
                        /// Returns "Wexford", equal to the county's Name, so Name alone cannot tell
                        /// this unit from its county.
                        /// </summary>
                        public override String Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }

                        /// <summary>
                        /// Township here versus the county's County-type license is the
                        /// distinguishing value.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns "Wexford", the same text as Michigan.Wexford.GetName().
                        /// </summary>
                        public static String GetName()
                        {
                            //Refer to this http://www.michigan.gov/documents/deq/deq-ead-cis-govunit_417934_7.pdf in regards to which units are currently in the Septic Database.
                            return "Wexford";
                        }

                        /// <summary>
                        /// Township.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                }
            }

            public partial class InghamCountyLandBank : CountyObject
            {
                /// <summary>
                /// InghamCountyLandBank is a county-level entry with no units; its License is
                /// rebuilt each read.
                /// </summary>
                public override LicenseInformation License
                {
                    get
                    {
                        return GetLicense();
                    }
                }

                /// <summary>
                /// Uses its own name for both county and unit and marks the license
                /// UnitType.County.
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    // County info from "Ingham County Land Bank" and UnitedStates.MI.
                    CountyLicenseInformation countyInformation = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    // Trace: county and unit both "Ingham County Land Bank", type County.
                    LicenseInformation licenseInformation = new LicenseInformation(countyInformation, GetName(), UnitType.County);
                    return licenseInformation;
                }

                /// <summary>
                /// Instance Name forwards to GetName.
                /// </summary>
                public override String Name
                {
                    get
                    {
                        return GetName();
                    }
                }

                /// <summary>
                /// Returns the full label, used twice in this entry's license.
                /// </summary>
                public static String GetName()
                {
                    //Refer to this http://www.michigan.gov/deq/0,4617,7-135-3313-16222--,00.html?629_county_cobs
                    return "Ingham County Land Bank";
                }

                /// <summary>
                /// New list per read; caller changes do not carry over.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        // Allocated fresh on each access.
                        List<UnitObject> unitList = new List<UnitObject>();
                        // Zero-length array, so the list stays empty.
                        unitList.AddRange(new UnitObject[] { });

                        // Returns an empty list, never null.
                        return unitList;
                    }
                }
            }

            public partial class KalamazooCountyLandBank : CountyObject
            {
                /// <summary>
                /// KalamazooCountyLandBank is another county-level entry with no units; License is
                /// recomputed per access.
                /// </summary>
                public override LicenseInformation License
                {
                    get
                    {
                        return GetLicense();
                    }
                }

                /// <summary>
                /// Own name as both county and unit, type County.
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    // County info from "Kalamazoo County Land Bank" and UnitedStates.MI.
                    CountyLicenseInformation countyInformation = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    // Trace: license with that label in both name slots and type County.
                    LicenseInformation licenseInformation = new LicenseInformation(countyInformation, GetName(), UnitType.County);
                    return licenseInformation;
                }

                /// <summary>
                /// Forwards to GetName.
                /// </summary>
                public override String Name
                {
                    get
                    {
                        return GetName();
                    }
                }

                /// <summary>
                /// Returns the label used in both parts of the license.
                /// </summary>
                public static String GetName()
                {
                    //Refer to this http://www.michigan.gov/deq/0,4617,7-135-3313_16222-180128--,00.html
                    return "Kalamazoo County Land Bank";
                }

                /// <summary>
                /// Fresh list on each read.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        // No caching on the instance.
                        List<UnitObject> unitList = new List<UnitObject>();
                        // Empty array added; Count stays zero.
                        unitList.AddRange(new UnitObject[] { });

                        // Empty, non-null result.
                        return unitList;
                    }
                }
            }

            public partial class OttawaCountyPublicUtilities : CountyObject
            {
                /// <summary>
                /// OttawaCountyPublicUtilities is a county-level entry without units; License is
                /// rebuilt per read.
                /// </summary>
                public override LicenseInformation License
                {
                    get
                    {
                        return GetLicense();
                    }
                }

                /// <summary>
                /// Own name for county and unit, with UnitType.County.
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    // County info from "Ottawa County Public Utilities" and the state value.
                    CountyLicenseInformation countyInformation = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    // Trace: both names "Ottawa County Public Utilities", type County.
                    LicenseInformation licenseInformation = new LicenseInformation(countyInformation, GetName(), UnitType.County);
                    return licenseInformation;
                }

                /// <summary>
                /// Forwards to GetName.
                /// </summary>
                public override String Name
                {
                    get
                    {
                        return GetName();
                    }
                }

                /// <summary>
                /// Returns the full label.
                /// </summary>
                public static String GetName()
                {
                    //Refer to this http://www.michigan.gov/deq/0,4617,7-135-3313_16222-181282--,00.html
                    return "Ottawa County Public Utilities";
                }

                /// <summary>
                /// New list on every read.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        // Allocated per access.
                        List<UnitObject> unitList = new List<UnitObject>();
                        // Empty array, so no units.
                        unitList.AddRange(new UnitObject[] { });

                        // Returns an empty list.
                        return unitList;
                    }
                }
            }

            public partial class SouthCountyWaterDepartment : CountyObject
            {
                /// <summary>
                /// SouthCountyWaterDepartment is a county-level entry without units; License
                /// recomputes per read.
                /// </summary>
                public override LicenseInformation License
                {
                    get
                    {
                        return GetLicense();
                    }
                }

                /// <summary>
                /// Own name for county and unit, type County.
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    // County info from "South County Water Department" and UnitedStates.MI.
                    CountyLicenseInformation countyInformation = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    // Trace: that label in both name slots, type County.
                    LicenseInformation licenseInformation = new LicenseInformation(countyInformation, GetName(), UnitType.County);
                    return licenseInformation;
                }

                /// <summary>
                /// Forwards to GetName.
                /// </summary>
                public override String Name
                {
                    get
                    {
                        return GetName();
                    }
                }

                /// <summary>
                /// Returns the label for both license slots.
                /// </summary>
                public static String GetName()
                {
                    //Refer to this http://www.michigan.gov/deq/0,4617,7-135-3313_16222-181274--,00.html
                    return "South County Water Department";
                }

                /// <summary>
                /// New list per read.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        // Fresh allocation.
                        List<UnitObject> unitList = new List<UnitObject>();
                        // Adds nothing; Count is zero.
                        unitList.AddRange(new UnitObject[] { });

                        // Empty, non-null.
                        return unitList;
                    }
                }
            }

            public partial class SouthernClintonCountyMunicipalUtilitiesAuthority : CountyObject
            {
                /// <summary>
                /// SouthernClintonCountyMunicipalUtilitiesAuthority is a county-level entry with no
                /// units; License is rebuilt on each read.
                /// </summary>
                public override LicenseInformation License
                {
                    get
                    {
                        return GetLicense();
                    }
                }

                /// <summary>
                /// Own name for county and unit, type County.
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    // County info from the full authority label and UnitedStates.MI.
                    CountyLicenseInformation countyInformation = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    // Trace: the full label in both slots, type County.
                    LicenseInformation licenseInformation = new LicenseInformation(countyInformation, GetName(), UnitType.County);
                    return licenseInformation;
                }

                /// <summary>
                /// Forwards to GetName.
                /// </summary>
                public override String Name
                {
                    get
                    {
                        return GetName();
                    }
                }

                /// <summary>
                /// Returns the full authority label.
                /// </summary>
                public static String GetName()
                {
                    //Refer to this http://www.michigan.gov/documents/deq/deq-ead-cis-govunit_417934_7.pdf in regards to which units are currently in the Septic Database.
                    return "Southern Clinton County Municipal Utilities Authority";
                }

                /// <summary>
                /// New list per read.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        // Allocated on each access.
                        List<UnitObject> unitList = new List<UnitObject>();
                        // Empty array; no units.
                        unitList.AddRange(new UnitObject[] { });

                        // Returns an empty list.
                        return unitList;
                    }
                }
            }

            public partial class Cheybogan : CountyObject
            {
                /// <summary>
                /// Cheybogan is a county with one unit; its License is rebuilt per read.
                /// </summary>
                public override LicenseInformation License
                {
                    get
                    {
                        return GetLicense();
                    }
                }

                /// <summary>
                /// Own name for county and unit, type County.
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    // County info from "Cheybogan" and UnitedStates.MI.
                    CountyLicenseInformation countyInformation = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    // Trace: county "Cheybogan", unit "Cheybogan", type County.
                    LicenseInformation licenseInformation = new LicenseInformation(countyInformation, GetName(), UnitType.County);
                    return licenseInformation;
                }

                /// <summary>
                /// Forwards to GetName.
                /// </summary>
                public override String Name
                {
                    get
                    {
                        return GetName();
                    }
                }

                /// <summary>
                /// The string below is read by BentonTownship for its county name, so it must match
                /// what consumers expect for this county.
                /// </summary>
                public static String GetName()
                {
                    // Returns "Cheybogan" exactly as written.
                    return "Cheybogan";
                }

                /// <summary>
                /// New one-element list per read.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        // Fresh list each access.
                        List<UnitObject> unitList = new List<UnitObject>();
                        // A single new BentonTownship instance per read.
                        unitList.AddRange(new UnitObject[] { new Units.BentonTownship() });

                        // Caller owns the list.
                        return unitList;
                    }
                }

                /// <summary>
                /// Not partial, so all of Cheybogan's unit classes must be declared here.
                /// </summary>
                public static class Units
                {
                    public partial class BentonTownship : UnitObject
                    {
                        /// <summary>
                        /// BentonTownship's License rebuilds per access.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// County info from Cheybogan's static name and the state value, wrapped
                        /// with "Benton" and Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            //Michigan is on a list of states at http://www.michigan.gov/documents/deq/deq-ead-cis-regreq_271652_7.pdf that have local municiaplity requirements.
                            CountyLicenseInformation countyInformation = new CountyLicenseInformation(Michigan.Cheybogan.GetName(), UnitedStates.MI);
                            // Trace: county "Cheybogan", unit "Benton", type Township.
                            LicenseInformation licenseInformation = new LicenseInformation(countyInformation, GetName(), UnitType.Township);
                            return licenseInformation;
                        }

                        /// <summary>
                        /// Forwards to GetName.
                        /// </summary>
                        public override String Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }

                        /// <summary>
                        /// Forwards to GetUnitType.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns "Benton".
                        /// </summary>
                        public static String GetName()
                        {
                            //Refer to this http://www.michigan.gov/documents/deq/deq-ead-cis-govunit_417934_7.pdf in regards to which units are currently in the Septic Database.
                            return "Benton";
                        }

                        /// <summary>
                        /// Township, matching the literal in GetLicense.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                }
            }

            public partial class PresqueIsle : CountyObject
            {
                /// <summary>
                /// PresqueIsle is a county with one unit; License recomputes per read.
                /// </summary>
                public override LicenseInformation License
                {
                    get
                    {
                        return GetLicense();
                    }
                }

                /// <summary>
                /// Own name for county and unit, type County.
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    // County info from "Presque Isle" and the state value.
                    CountyLicenseInformation countyInformation = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    // Trace: both names "Presque Isle", type County.
                    LicenseInformation licenseInformation = new LicenseInformation(countyInformation, GetName(), UnitType.County);
                    return licenseInformation;
                }

                /// <summary>
                /// Forwards to GetName.
                /// </summary>
                public override String Name
                {
                    get
                    {
                        return GetName();
                    }
                }

                /// <summary>
                /// The text has a space that the class name lacks; this spaced form is what
                /// licenses carry.
                /// </summary>
                public static String GetName()
                {
                    // Returns "Presque Isle".
                    return "Presque Isle";
                }

                /// <summary>
                /// New one-element list per read.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        // Fresh list.
                        List<UnitObject> unitList = new List<UnitObject>();
                        // One new BismarckTownship per read.
                        unitList.AddRange(new UnitObject[] { new Units.BismarckTownship() });

                        // Caller owns the list.
                        return unitList;
                    }
                }

                /// <summary>
                /// Non-partial; all of Presque Isle's unit classes must be declared here.
                /// </summary>
                public static class Units
                {
                    public partial class BismarckTownship : UnitObject
                    {
                        /// <summary>
                        /// BismarckTownship's License rebuilds each read.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// County info from "Presque Isle" and UnitedStates.MI, wrapped with
                        /// "Bismarck" and Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            //Michigan is on a list of states at http://www.michigan.gov/documents/deq/deq-ead-cis-regreq_271652_7.pdf that have local municiaplity requirements.
                            CountyLicenseInformation countyInformation = new CountyLicenseInformation(Michigan.PresqueIsle.GetName(), UnitedStates.MI);
                            // Trace: county "Presque Isle", unit "Bismarck", type Township.
                            LicenseInformation licenseInformation = new LicenseInformation(countyInformation, GetName(), UnitType.Township);
                            return licenseInformation;
                        }

                        /// <summary>
                        /// Forwards to GetName.
                        /// </summary>
                        public override String Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }

                        /// <summary>
                        /// Forwards to GetUnitType.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns "Bismarck".
                        /// </summary>
                        public static String GetName()
                        {
                            //Refer to this http://www.michigan.gov/documents/deq/deq-ead-cis-govunit_417934_7.pdf in regards to which units are currently in the Septic Database.
                            return "Bismarck";
                        }

                        /// <summary>
                        /// Township.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                }
            }

            public partial class Alger : CountyObject
            {
                /// <summary>
                /// Alger is a county with one unit; License rebuilt per read.
                /// </summary>
                public override LicenseInformation License
                {
                    get
                    {
                        return GetLicense();
                    }
                }

                /// <summary>
                /// Own name for county and unit, type County.
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    // County info from "Alger" and the state value.
                    CountyLicenseInformation countyInformation = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    // Trace: both names "Alger", type County.
                    LicenseInformation licenseInformation = new LicenseInformation(countyInformation, GetName(), UnitType.County);
                    return licenseInformation;
                }

                /// <summary>
                /// Forwards to GetName.
                /// </summary>
                public override String Name
                {
                    get
                    {
                        return GetName();
                    }
                }

                /// <summary>
                /// Returns "Alger", also read by BurtTownship.
                /// </summary>
                public static String GetName()
                {
                    // Literal county name.
                    return "Alger";
                }

                /// <summary>
                /// New one-element list per read.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        // Fresh list.
                        List<UnitObject> unitList = new List<UnitObject>();
                        // One new BurtTownship per read.
                        unitList.AddRange(new UnitObject[] { new Units.BurtTownship() });

                        // Caller owns the list.
                        return unitList;
                    }
                }

                /// <summary>
                /// Non-partial; all of Alger's unit classes must be declared here.
                /// </summary>
                public static class Units
                {
                    public partial class BurtTownship : UnitObject
                    {
                        /// <summary>
                        /// BurtTownship's License rebuilds per access.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// County info from Alger's name and UnitedStates.MI, then "Burt" with
                        /// Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            //Michigan is on a list of states at http://www.michigan.gov/documents/deq/deq-ead-cis-regreq_271652_7.pdf that have local municiaplity requirements.
                            CountyLicenseInformation countyInformation = new CountyLicenseInformation(Michigan.Alger.GetName(), UnitedStates.MI);
                            // Trace: county "Alger", unit "Burt", type Township.
                            LicenseInformation licenseInformation = new LicenseInformation(countyInformation, GetName(), UnitType.Township);
                            return licenseInformation;
                        }

                        /// <summary>
                        /// Forwards to GetName.
                        /// </summary>
                        public override String Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }

                        /// <summary>
                        /// Forwards to GetUnitType.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns "Burt".
                        /// </summary>
                        public static String GetName()
                        {
                            //Refer to this http://www.michigan.gov/documents/deq/deq-ead-cis-govunit_417934_7.pdf in regards to which units are currently in the Septic Database.
                            return "Burt";
                        }

                        /// <summary>
                        /// Township.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                }
            }

            public partial class Marquette : CountyObject
            {
                /// <summary>
                /// Marquette is a county whose units are listed below; its License is rebuilt each
                /// read.
                /// </summary>
                public override LicenseInformation License
                {
                    get
                    {
                        return GetLicense();
                    }
                }

                /// <summary>
                /// Own name for county and unit, type County.
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    // County info from "Marquette" and UnitedStates.MI.
                    CountyLicenseInformation countyInformation = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    // Trace: both names "Marquette", type County.
                    LicenseInformation licenseInformation = new LicenseInformation(countyInformation, GetName(), UnitType.County);
                    return licenseInformation;
                }

                /// <summary>
                /// Forwards to GetName.
                /// </summary>
                public override String Name
                {
                    get
                    {
                        return GetName();
                    }
                }

                /// <summary>
                /// Returns "Marquette", the county string each Marquette unit's license reads.
                /// </summary>
                public static String GetName()
                {
                    // Literal county name.
                    return "Marquette";
                }

                /// <summary>
                /// New list of four new unit instances on each read.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        // Fresh allocation.
                        List<UnitObject> unitList = new List<UnitObject>();
                        // Four units, in this order: Chocolay, Powell, Republic, Tilden; each read
                        // creates all four again.
                        unitList.AddRange(new UnitObject[] { new Units.ChocolayTownship(), new Units.PowellTownship(), new Units.RepublicTownship(), new Units.TildenTownship() });

                        // Caller owns the list.
                        return unitList;
                    }
                }

                public static partial class Units
                {
                    public partial class ChocolayTownship : UnitObject
                    {
                        /// <summary>
                        /// ChocolayTownship's License rebuilds per read.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// County info from Marquette's name and the state value, wrapped with
                        /// "Chocolay" and Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            //Michigan is on a list of states at http://www.michigan.gov/documents/deq/deq-ead-cis-regreq_271652_7.pdf that have local municiaplity requirements.
                            CountyLicenseInformation countyInformation = new CountyLicenseInformation(Michigan.Marquette.GetName(), UnitedStates.MI);
                            // Trace: county "Marquette", unit "Chocolay", type Township.
                            LicenseInformation licenseInformation = new LicenseInformation(countyInformation, GetName(), UnitType.Township);
                            return licenseInformation;
                        }

                        /// <summary>
                        /// Forwards to GetName.
                        /// </summary>
                        public override String Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }

                        /// <summary>
                        /// Forwards to GetUnitType.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns "Chocolay".
                        /// </summary>
                        public static String GetName()
                        {
                            //Refer to this http://www.michigan.gov/documents/deq/deq-ead-cis-govunit_417934_7.pdf in regards to which units are currently in the Septic Database.
                            return "Chocolay";
                        }

                        /// <summary>
                        /// Township.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public partial class PowellTownship : UnitObject
                    {
                        /// <summary>
                        /// PowellTownship's License rebuilds on each access.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }

                        /// <summary>
                        /// County info from Marquette and UnitedStates.MI, wrapped with "Powell"
                        /// and Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            //Michigan is on a list of states at http://www.michigan.gov/documents/deq/deq-ead-cis-regreq_271652_7.pdf that have local municiaplity requirements.
                            CountyLicenseInformation countyInformation = new CountyLicenseInformation(Michigan.Marquette.GetName(), UnitedStates.MI);
                            // Trace: county "Marquette", unit "Powell", type Township.
                            LicenseInformation licenseInformation = new LicenseInformation(countyInformation, GetName(), UnitType.Township);
                            return licenseInformation;
                        }

                        /// <summary>
                        /// Forwards to GetName.
                        /// </summary>
                        public override String Name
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
                        /// Returns "Powell", used for Name and as the license's unit name.
                        /// </summary>
                        public static String GetName()
                        {
                            //Refer to this http://www.michigan.gov/documents/deq/deq-ead-cis-govunit_417934_7.pdf in regards to which units are currently in the Septic Database.
                            return "Powell";
                        }
                    }
                }
            }
        }
    }
}
