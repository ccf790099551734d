/*
 * Michigan county entry whose license and name both come from the single string in GetName, and
 * whose UnitList is returned empty.
 */
using System.Collections.Generic;

namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan
        {
            public partial class InghamCounty : CountyObject
            {
                public override LicenseInformation License { get { return GetLicense(); } }
                public static LicenseInformation GetLicense()
                {
                    CountyLicenseInformation cli = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    LicenseInformation li = new LicenseInformation(cli, GetName(), UnitType.County);
                    return li;
                }

                public override string Name { get { return GetName(); } }
                /// <summary>
                /// This string is used unchanged, in upper case and including the word COUNTY, as
                /// both the county name and the unit name of the license.
                /// </summary>
                public static string GetName() { return "INGHAM COUNTY"; }
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        List<UnitObject> result = new List<UnitObject>();
                        // No units are listed, so callers that iterate UnitList for this county do
                        // no work, though each read still allocates a new list.
                        result.AddRange(
                            new UnitObject[]
                            {
                                
                            }
                        );
                        return result;
                    }
                }
            }
        }
    }
}
