/*
 * Holds the two township classes of Keweenaw county, Eagle Harbor and Grant, in one file. Both
 * follow the same shape. License calls GetLicense, which builds a new county license for Keweenaw
 * and wraps it with the township's name and type. Name and UnitType forward to static methods that
 * can be used without an instance.
 */
namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan
        {
            public partial class Keweenaw
            {
                public static partial class Units
                {
                    public partial class EagleHarborTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // Keweenaw.GetName() is qualified so the county name comes from the
                            // enclosing county class; a bare GetName() would pick up "Eagle
                            // Harbor".
                            CountyLicenseInformation cli = new CountyLicenseInformation(Keweenaw.GetName(), UnitedStates.MI);
                            LicenseInformation li = new LicenseInformation(cli, GetName(), UnitType.Township);
                            return li;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName() { return "Eagle Harbor"; }
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }

                    public partial class GrantTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation cli = new CountyLicenseInformation(Keweenaw.GetName(), UnitedStates.MI);
                            // For Grant this yields county "Keweenaw", name "Grant" and type
                            // Township. The Township literal needs to stay equal to GetUnitType so
                            // that both views of the type agree.
                            LicenseInformation li = new LicenseInformation(cli, GetName(), UnitType.Township);
                            return li;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName() { return "Grant"; }
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }
                }
            }
        }
    }
}
