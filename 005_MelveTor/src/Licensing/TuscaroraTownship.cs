/*
 * Tuscarora township under Cheboygan county. Each License read calls GetLicense, which creates a
 * county license from Cheboygan's name and wraps it with Tuscarora's name and the Township type.
 */
namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan
        {
            public partial class Cheboygan
            {
                public static partial class Units
                {
                    public partial class TuscaroraTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // Qualifying with Cheboygan is required because an unqualified
                            // GetName() inside this class means TuscaroraTownship.GetName().
                            CountyLicenseInformation cli = new CountyLicenseInformation(Cheboygan.GetName(), UnitedStates.MI);
                            LicenseInformation li = new LicenseInformation(cli, GetName(), UnitType.Township);
                            return li;
                        }

                        public override string Name { get { return GetName(); } }
                        /// <summary>
                        /// Both overrides forward to the static methods below, so an instance adds
                        /// nothing beyond what the static calls return.
                        /// </summary>
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName() { return "Tuscarora"; }
                        /// <summary>
                        /// Township here and in GetLicense must change together, or License and
                        /// UnitType disagree.
                        /// </summary>
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }
                }
            }
        }
    }
}
