/*
 * Registers a Michigan county entry named "Conversion". Its license uses that one name for both
 * the county and the unit, and its unit list is built empty on each read.
 */
using System.Collections.Generic;

namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan
        {
            public partial class Conversion : CountyObject
            {
                public override LicenseInformation License { get { return GetLicense(); } }
                public static LicenseInformation GetLicense()
                {
                    CountyLicenseInformation cli = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    // Passing the same name twice with UnitType.County marks this as the county's
                    // own license rather than one of a unit's.
                    LicenseInformation li = new LicenseInformation(cli, GetName(), UnitType.County);
                    return li;
                }

                public override string Name { get { return GetName(); } }
                public static string GetName() { return "Conversion"; }
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        List<UnitObject> result = new List<UnitObject>();
                        // The array has no elements, so UnitList returns a new empty list; any
                        // units placed in this array appear in the list in array order.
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
