/*
 * Keweenaw county entry for Michigan. It gives a County-type license named Keweenaw and a unit
 * list of the two townships from Keweenaw.Units.
 */
using System.Collections.Generic;

namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan
        {
            public partial class Keweenaw : CountyObject
            {
                public override LicenseInformation License { get { return GetLicense(); } }
                public static LicenseInformation GetLicense()
                {
                    // Inside this class GetName resolves to its own method, giving "Keweenaw" for
                    // the county part.
                    CountyLicenseInformation cli = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    LicenseInformation li = new LicenseInformation(cli, GetName(), UnitType.County);
                    return li;
                }

                public override string Name { get { return GetName(); } }
                public static string GetName() { return "Keweenaw"; }
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        List<UnitObject> result = new List<UnitObject>();
                        // Each read builds a new list of two fresh objects, Eagle Harbor then
                        // Grant, so Count is 2. A caller can change that list without touching
                        // later reads.
                        result.AddRange(
                            new UnitObject[]
                            {
                                new Units.EagleHarborTownship(),
                                new Units.GrantTownship()
                            }
                        );
                        return result;
                    }
                }
            }
        }
    }
}
