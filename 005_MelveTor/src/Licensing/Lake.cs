/*
 * Lake county entry for Michigan. GetLicense gives a County-type license with "Lake" as both
 * county and unit name. UnitList builds the fifteen units defined in Lake.Units, in the order of
 * the array below.
 */
using System.Collections.Generic;

namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan
        {
            public partial class Lake : CountyObject
            {
                public override LicenseInformation License { get { return GetLicense(); } }
                public static LicenseInformation GetLicense()
                {
                    CountyLicenseInformation cli = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    // The County type is what separates this license from LakeTownship's, which
                    // carries the same "Lake" county and unit names with type Township.
                    LicenseInformation li = new LicenseInformation(cli, GetName(), UnitType.County);
                    return li;
                }

                public override string Name { get { return GetName(); } }
                public static string GetName() { return "Lake"; }
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        List<UnitObject> result = new List<UnitObject>();
                        // Every read creates a fresh list and fresh unit objects. Count is 15: the
                        // town first, then twelve townships, then the two villages. A unit class
                        // left out of this array is not returned, even though it exists in Units.
                        result.AddRange(
                            new UnitObject[]
                            {
                                new Units.CedarLakeTown(),
                                new Units.ChaseTownship(),
                                new Units.CherryValleyTownship(),
                                new Units.DoverTownship(),
                                new Units.EdenTownship(),
                                new Units.ElkTownship(),
                                new Units.EllsworthTownship(),
                                new Units.LakeTownship(),
                                new Units.NewkirkTownship(),
                                new Units.PeacockTownship(),
                                new Units.PinoraTownship(),
                                new Units.PleasantPlainsTownship(),
                                new Units.YatesTownship(),
                                new Units.BaldwinVillage(),
                                new Units.LongGroveVillage()
                            }
                        );
                        return result;
                    }
                }
            }
        }
    }
}
