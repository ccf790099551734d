/*
 * Adds Lake Linden, a village, to the units nested under Houghton County in Michigan. Its license
 * record wraps a county record, built from Houghton.GetName and MI, with the village's own name
 * and type. The record is rebuilt on each read.
 */
namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan : StateObject
        {
            public partial class Houghton : CountyObject
            {
                public static partial class Units
                {
                    public class LakeLindenVillage : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation temp = new CountyLicenseInformation(Houghton.GetName(), UnitedStates.MI);

                            // Village is passed here directly and matches GetUnitType below, so
                            // the two must change together.
                            LicenseInformation temp2 = new LicenseInformation(temp, LakeLindenVillage.GetName(), UnitType.Village);

                            return temp2;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        public static string GetName() => "Lake Linden";
                        public static UnitType GetUnitType() => UnitType.Village;

                    }
                }
            }
        }
    }

}
