/*
 * Defines the fifteen units of Lake county in Michigan: one town, twelve townships and two
 * villages, the same classes Lake's UnitList creates. Every class has the same shape. Its License
 * property calls the static GetLicense, which creates a county license from Lake.GetName() and
 * UnitedStates.MI, then a unit license from the class's own name and a type literal. Name and
 * UnitType forward to static GetName and GetUnitType, so the same values are available with or
 * without an instance. Nothing is cached or shared between calls.
 */
namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan
        {
            public partial class Lake
            {
                public static partial class Units
                {
                    public partial class CedarLakeTown : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation cli = new CountyLicenseInformation(Lake.GetName(), UnitedStates.MI);
                            // Cedar Lake is the only unit in this file passed UnitType.Town, so
                            // its license comes out as county "Lake", name "Cedar Lake", type
                            // Town.
                            LicenseInformation li = new LicenseInformation(cli, GetName(), UnitType.Town);
                            return li;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName() { return "Cedar Lake"; }
                        /// <summary>
                        /// Returns Town to agree with the literal in GetLicense above; if one
                        /// changes without the other, License and UnitType report different types.
                        /// </summary>
                        public static UnitType GetUnitType() { return UnitType.Town; }
                    }
                    public partial class ChaseTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // Lake.GetName() has to be qualified: inside ChaseTownship an
                            // unqualified GetName() binds to the nested class's own method and
                            // would return "Chase" as the county.
                            CountyLicenseInformation cli = new CountyLicenseInformation(Lake.GetName(), UnitedStates.MI);
                            LicenseInformation li = new LicenseInformation(cli, GetName(), UnitType.Township);
                            return li;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Static, so ChaseTownship.GetName() can be read without constructing the
                        /// unit, and it gives the same text as Name.
                        /// </summary>
                        public static string GetName() { return "Chase"; }
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }
                    public partial class CherryValleyTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation cli = new CountyLicenseInformation(Lake.GetName(), UnitedStates.MI);
                            // Worked through: the county part is "Lake" with UnitedStates.MI, then
                            // the unit is "Cherry Valley" as a Township. A new pair of objects is
                            // allocated on every call.
                            LicenseInformation li = new LicenseInformation(cli, GetName(), UnitType.Township);
                            return li;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// The space in "Cherry Valley" is part of the value that both the license
                        /// and Name report.
                        /// </summary>
                        public static string GetName() { return "Cherry Valley"; }
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }
                    public partial class DoverTownship : UnitObject
                    {
                        /// <summary>
                        /// Every read of License calls GetLicense again, so two reads give objects
                        /// with equal contents but distinct references; a reference comparison
                        /// between them is false.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation cli = new CountyLicenseInformation(Lake.GetName(), UnitedStates.MI);
                            LicenseInformation li = new LicenseInformation(cli, GetName(), UnitType.Township);
                            return li;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Dover's type is Township both here and in the GetLicense literal, and
                        /// the two must change together.
                        /// </summary>
                        public static string GetName() { return "Dover"; }
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }
                    public partial class EdenTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // Only the county name and state go into the CountyLicenseInformation;
                            // the unit name and type are added by the LicenseInformation built on
                            // the next line.
                            CountyLicenseInformation cli = new CountyLicenseInformation(Lake.GetName(), UnitedStates.MI);
                            LicenseInformation li = new LicenseInformation(cli, GetName(), UnitType.Township);
                            return li;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName() { return "Eden"; }
                        /// <summary>
                        /// Changing this alone would leave License still reporting Township, since
                        /// GetLicense uses its own literal rather than calling this method.
                        /// </summary>
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }
                    public partial class ElkTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation cli = new CountyLicenseInformation(Lake.GetName(), UnitedStates.MI);
                            // For Elk: county "Lake", name "Elk", type Township.
                            LicenseInformation li = new LicenseInformation(cli, GetName(), UnitType.Township);
                            return li;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName() { return "Elk"; }
                        /// <summary>
                        /// Static, so lookups such as ElkTownship.GetUnitType() work without
                        /// building the unit.
                        /// </summary>
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }

                    public partial class EllsworthTownship : UnitObject
                    {
                        /// <summary>
                        /// License exposes the static GetLicense through the UnitObject override,
                        /// so code holding only a UnitObject reference still gets Ellsworth's
                        /// license.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // For Ellsworth this gives county "Lake", name "Ellsworth", type
                            // Township, all newly allocated per call.
                            CountyLicenseInformation cli = new CountyLicenseInformation(Lake.GetName(), UnitedStates.MI);
                            LicenseInformation li = new LicenseInformation(cli, GetName(), UnitType.Township);
                            return li;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName() { return "Ellsworth"; }
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }
                    public partial class LakeTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // This township shares the name "Lake" with its county, so county
                            // "Lake" and name "Lake" appear in both licenses. Only the type tells
                            // them apart: Township here, against County in Lake.GetLicense.
                            CountyLicenseInformation cli = new CountyLicenseInformation(Lake.GetName(), UnitedStates.MI);
                            LicenseInformation li = new LicenseInformation(cli, GetName(), UnitType.Township);
                            return li;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Equals the county's name, so Name alone does not identify this unit; it
                        /// has to be paired with UnitType.
                        /// </summary>
                        public static string GetName() { return "Lake"; }
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }
                    public partial class NewkirkTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // Lake here names the enclosing county class, not LakeTownship, so the
                            // county part is whatever Lake.GetName() returns, "Lake".
                            CountyLicenseInformation cli = new CountyLicenseInformation(Lake.GetName(), UnitedStates.MI);
                            LicenseInformation li = new LicenseInformation(cli, GetName(), UnitType.Township);
                            return li;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName() { return "Newkirk"; }
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }
                    public partial class PeacockTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation cli = new CountyLicenseInformation(Lake.GetName(), UnitedStates.MI);
                            // Peacock's license is county "Lake", unit "Peacock", type Township.
                            // It is built fresh on each call, and nothing is stored on the
                            // instance.
                            LicenseInformation li = new LicenseInformation(cli, GetName(), UnitType.Township);
                            return li;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName() { return "Peacock"; }
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }
                    public partial class PinoraTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation cli = new CountyLicenseInformation(Lake.GetName(), UnitedStates.MI);
                            LicenseInformation li = new LicenseInformation(cli, GetName(), UnitType.Township);
                            return li;
                        }

                        public override string Name { get { return GetName(); } }
                        /// <summary>
                        /// UnitType forwards to GetUnitType rather than reading a field, so the
                        /// Township value lives in one method plus the GetLicense literal.
                        /// </summary>
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName() { return "Pinora"; }
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }
                    public partial class PleasantPlainsTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation cli = new CountyLicenseInformation(Lake.GetName(), UnitedStates.MI);
                            LicenseInformation li = new LicenseInformation(cli, GetName(), UnitType.Township);
                            return li;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// "Pleasant Plains" is returned exactly as written, with its space. The
                        /// class name drops the space and adds Township, but the Name value does
                        /// not.
                        /// </summary>
                        public static string GetName() { return "Pleasant Plains"; }
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }
                    public partial class YatesTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // Yates gets county "Lake" plus UnitedStates.MI. The county license
                            // object is not shared with other Lake units, since each GetLicense
                            // makes its own.
                            CountyLicenseInformation cli = new CountyLicenseInformation(Lake.GetName(), UnitedStates.MI);
                            LicenseInformation li = new LicenseInformation(cli, GetName(), UnitType.Township);
                            return li;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName() { return "Yates"; }
                        /// <summary>
                        /// Yates' type, kept equal to the Township literal in GetLicense.
                        /// </summary>
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }

                    public partial class BaldwinVillage : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation cli = new CountyLicenseInformation(Lake.GetName(), UnitedStates.MI);
                            // Villages pass UnitType.Village instead of Township, so Baldwin's
                            // license reads county "Lake", name "Baldwin", type Village.
                            LicenseInformation li = new LicenseInformation(cli, GetName(), UnitType.Village);
                            return li;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName() { return "Baldwin"; }
                        /// <summary>
                        /// Must stay Village to match the type used in GetLicense.
                        /// </summary>
                        public static UnitType GetUnitType() { return UnitType.Village; }
                    }
                    public partial class LongGroveVillage : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation cli = new CountyLicenseInformation(Lake.GetName(), UnitedStates.MI);
                            // Long Grove follows Baldwin: the same county part, unit name "Long
                            // Grove", type Village.
                            LicenseInformation li = new LicenseInformation(cli, GetName(), UnitType.Village);
                            return li;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Name returns this string with its space, not the class name.
                        /// </summary>
                        public static string GetName() { return "Long Grove"; }
                        public static UnitType GetUnitType() { return UnitType.Village; }
                    }
                }
            }
        }
    }
}
