/*
 * Defines the Michigan county entry "County of" and its nested units, each giving a name and a
 * license record built on demand. The county's License and Name properties forward to the static
 * GetLicense and GetName methods, so callers get the same values with or without an instance.
 * GetLicense joins a CountyLicenseInformation for the county and state MI with a
 * LicenseInformation that names the unit and its type. DemoCity reuses CountyOf.GetName, so its
 * license points back at this county.
 */
using System.Collections.Generic;

namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan
        {
            public partial class CountyOf : CountyObject
            {
                /// <summary>
                /// Has no cache and calls GetLicense on every read, so two reads return two
                /// separate LicenseInformation objects.
                /// </summary>
                public override LicenseInformation License
                {
                    get
                    {
                        return GetLicense();
                    }
                }
                /// <summary>
                /// Example: the county record gets "County of" and MI, and the license gets "County
                /// of" and County, so the county is licensed as its own unit.
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    // The county-and-state record is built first because the LicenseInformation
                    // constructor takes it as its first argument.
                    CountyLicenseInformation county = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    LicenseInformation license = new LicenseInformation(county, GetName(), UnitType.County);
                    return license;
                }
                public override string Name
                {
                    get
                    {
                        return GetName();
                    }
                }
                /// <summary>
                /// This literal feeds both name fields of the county license and DemoCity's county
                /// record, so changing it renames them together.
                /// </summary>
                public static string GetName()
                {
                    return "County of";
                }
                /// <summary>
                /// Builds a new four-entry list on every read. Units.DemoCity resolves to
                /// CountyOf.Units, and the other three are written fully qualified.
                /// CountyOf.Units.FenneroCity is a separate class from Wayne's FenneroCity.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        List<UnitObject> _list = new List<UnitObject>();
                        // The array order sets the list order: DemoCity first and TorroVanCity
                        // last.
                        _list.AddRange(new UnitObject[]
                            {
                                new Units.DemoCity()
                                , new UnitList.Michigan.CountyOf.Units.FenneroCity()
                                , new UnitList.Michigan.CountyOf.Units.MarshallAreaFirefightersAmbulanceAuthorityCity()
                                , new UnitList.Michigan.CountyOf.Units.TorroVanCity()
                            });
                        return _list;
                    }
                }
                public static partial class Units
                {
                    public partial class DemoCity : UnitObject
                    {
                        /// <summary>
                        /// Rebuilds the record on each read, like the county's License.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Example: county "County of", state MI, unit "Demo", type City.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Michigan.CountyOf is written out because a bare GetName inside
                            // DemoCity binds to DemoCity's own method and would give "Demo" as the
                            // county.
                            CountyLicenseInformation county = new CountyLicenseInformation(Michigan.CountyOf.GetName(), UnitedStates.MI);
                            // The type City is a literal here, so the license does not read the
                            // UnitType property.
                            LicenseInformation license = new LicenseInformation(county, GetName(), UnitType.City);
                            return license;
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
                        /// Holds only the unit name; GetLicense adds the county name.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Demo";
                        }
                    }
                }
            }
        }
    }
}
