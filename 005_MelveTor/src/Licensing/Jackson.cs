/*
 * Gives Jackson County in Michigan a name and a license record. The record is rebuilt on each
 * read: a county record of "Jackson" and MI, wrapped with the same name and the type County.
 */
namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan : StateObject
        {
            public partial class Jackson : CountyObject
            {
                public override LicenseInformation License => GetLicense();
                public static LicenseInformation GetLicense()
                {
                    CountyLicenseInformation temp = new CountyLicenseInformation(GetName(), UnitedStates.MI);

                    LicenseInformation temp2 = new LicenseInformation(temp, Jackson.GetName(), UnitType.County);

                    return temp2;
                }

                public override string Name => GetName();
                public static string GetName() => "Jackson";
            }
        }
    }
}
