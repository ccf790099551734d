/*
 * Leelanau township under Leelanau county, exposing its license, name and type through UnitObject
 * overrides.
 */
namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan
        {
            public partial class Leelanau
            {
                public static partial class Units
                {
                    public partial class LeelanauTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // The bare GetName() on the next line also returns "Leelanau", so the
                            // result has county "Leelanau", name "Leelanau", type Township. The
                            // qualified Leelanau.GetName() still matters, because renaming either
                            // class changes only its own value.
                            CountyLicenseInformation cli = new CountyLicenseInformation(Leelanau.GetName(), UnitedStates.MI);
                            LicenseInformation li = new LicenseInformation(cli, GetName(), UnitType.Township);
                            return li;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName() { return "Leelanau"; }
                    }
                }
            }
        }
    }
}
