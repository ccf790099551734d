/*
 * Leelanau county entry for Michigan, with a County-type license named Leelanau and a unit list of
 * five townships nested in Leelanau.Units.
 */
using System.Collections.Generic;

namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan
        {
            public partial class Leelanau : CountyObject
            {
                public override LicenseInformation License { get { return GetLicense(); } }
                public static LicenseInformation GetLicense()
                {
                    CountyLicenseInformation cli = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    // County and unit name are both "Leelanau". LeelanauTownship reuses that name,
                    // and only the County versus Township type separates the two licenses.
                    LicenseInformation li = new LicenseInformation(cli, GetName(), UnitType.County);
                    return li;
                }

                public override string Name { get { return GetName(); } }
                public static string GetName() { return "Leelanau"; }
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        List<UnitObject> result = new List<UnitObject>();
                        // Each read returns a new list of five new objects, Bingham first and
                        // Suttons Bay last; changes to the returned list are not seen by later
                        // reads.
                        result.AddRange(
                            new UnitObject[]
                            {
                                new Units.BinghamTownship(),
                                new Units.GlenArborTownship(),
                                new Units.LeelanauTownship(),
                                new Units.LelandTownship(),
                                new Units.SuttonsBayTownship()
                            }
                        );
                        return result;
                    }
                }
            }
        }
    }
}
