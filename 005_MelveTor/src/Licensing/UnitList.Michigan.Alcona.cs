/*
 * Adds unit classes for Alcona County, Michigan, inside nested declarations of the state, the
 * county and its Units container. These declarations are marked partial, so the compiler merges
 * the members below into those types. MitchellTownship gains a static GetUnitType, and Hawes and
 * Harrisville are defined in full. Each of these two builds its license from Alcona.GetName() and
 * the MI state code, plus its own name and kind.
 */
namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan : StateObject
        {
            public partial class Alcona : CountyObject
            {
                public static partial class Units
                {
                    public partial class MitchellTownship : UnitObject
                    {
                        /// <summary>
                        /// Static, so the kind of MitchellTownship can be read from the type itself
                        /// without an instance; it returns Township.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            UnitType response = MelveTor.UnitType.Township;
                            return response;
                        }

                    }

                    public class HawesTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        /// <summary>
                        /// Builds CountyLicenseInformation from Alcona.GetName() and MI, then wraps
                        /// it with the unit name "Hawes" and UnitType.Township. New objects are
                        /// created on every call, including each read of License.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Alcona.GetName(), UnitedStates.MI);

                            LicenseInformation response = new LicenseInformation(countyLicense, HawesTownship.GetName(), MelveTor.UnitType.Township);

                            return response;
                        }
                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }


                        public static string GetName()
                        {
                            return "Hawes";
                        }
                        public static UnitType GetUnitType()
                        {
                            UnitType response = MelveTor.UnitType.Township;
                           

                            return response;
                        }
                        
                    }

                    public class HarrisvilleCity : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        /// <summary>
                        /// Follows the same steps as Hawes, but with "Harrisville" and
                        /// UnitType.City. Keep this kind in step with GetUnitType below, which also
                        /// returns City.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Alcona.GetName(), UnitedStates.MI);

                            LicenseInformation response = new LicenseInformation(countyLicense, HarrisvilleCity.GetName(), MelveTor.UnitType.City);

                            return response;
                        }
                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }


                        public static string GetName()
                        {
                            return "Harrisville";
                        }
                        public static UnitType GetUnitType()
                        {
                            UnitType response = MelveTor.UnitType.City;


                            return response;
                        }

                    }
                   
                    
                }
                
            }
        }
    }
}
