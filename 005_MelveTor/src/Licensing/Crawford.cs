/*
 * Defines Crawford county in Michigan and the five township classes under it. GetLicense builds a
 * county-level license whose county name and unit name are both "Crawford". UnitList creates one
 * fresh instance of each township class in Units.
 */
using System.Collections.Generic;

namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan
        {
            public partial class Crawford : CountyObject
            {
                public override LicenseInformation License { get { return GetLicense(); } }
                public static LicenseInformation GetLicense()
                {
                    CountyLicenseInformation cli = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    LicenseInformation li = new LicenseInformation(cli, GetName(), UnitType.County);
                    return li;
                }

                public override string Name { get { return GetName(); } }
                public static string GetName() { return "Crawford"; }
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        List<UnitObject> result = new List<UnitObject>();
                        // Every read creates a new list and new township objects, so a caller that
                        // edits the returned list does not change what the next read returns. The
                        // order follows this array, Beaver Creek first and South Branch last.
                        result.AddRange(
                            new UnitObject[]
                            {
                                new Units.BeaverCreekTownship(),
                                new Units.FredericTownship(),
                                new Units.GraylingTownship(),
                                new Units.LovellsTownship(),
                                new Units.SouthBranchTownship()
                            }
                        );
                        return result;
                    }
                }
            }
        }
    }
}
