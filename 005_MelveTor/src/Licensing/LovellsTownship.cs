/*
 * Lovells township entry for Crawford county. GetLicense, GetName and GetUnitType are static, so
 * they can be called as Crawford.Units.LovellsTownship members without an instance.
 */
namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan
        {
            public partial class Crawford
            {
                public static partial class Units
                {
                    public partial class LovellsTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation cli = new CountyLicenseInformation(Crawford.GetName(), UnitedStates.MI);
                            // Result for Lovells: county "Crawford" with UnitedStates.MI, unit
                            // name "Lovells", type Township, which must agree with GetUnitType.
                            LicenseInformation li = new LicenseInformation(cli, GetName(), UnitType.Township);
                            return li;
                        }

                        public override string Name { get { return GetName(); } }
                        /// <summary>
                        /// Both overrides forward to static methods, so an instance holds no state
                        /// of its own.
                        /// </summary>
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName() { return "Lovells"; }
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }
                }
            }
        }
    }
}
