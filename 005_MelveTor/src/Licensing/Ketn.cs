/*
 * Defines the Michigan county class Ketn with a county-level License, its name, and a UnitList
 * holding one city unit, KentwoodCity. Both the county license and the city license use
 * Ketn.GetName() for the county part and UnitedStates.MI for the state. Every read of License or
 * UnitList constructs new objects.
 */
using System.Collections.Generic;

namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan: StateObject
        {
            public class Ketn : CountyObject
            {
                public override LicenseInformation License { get { return GetLicense(); } }
                /// <summary>
                /// The name "Ketn" fills both the county slot and the unit slot, with
                /// UnitType.County.
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(GetName(), UnitedStates.MI);

                    LicenseInformation returnValue = new LicenseInformation(countyLicenseInformation, GetName(), UnitType.County);

                    return returnValue;
                }

                public override string Name { get { return GetName(); } }
                public static string GetName()
                {
                    return "Ketn";
                }

                public override List<UnitObject> UnitList
                {
                    get
                    {
                        List<UnitObject> list = new List<UnitObject>();

                        // There is one entry, so the list has a count of one. Further units are
                        // added by appending to this array.
                        list.AddRange(new UnitObject[] {
                            new Units.KentwoodCity()
                        });

                        return list;
                    }
                }
                public static class Units
                {
                    public class KentwoodCity : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // The Ketn qualifier selects the county's GetName, which returns
                            // "Ketn". Unqualified, GetName() here would return "Kentwood" and
                            // record the city as its own county.
                            CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(Ketn.GetName(), UnitedStates.MI);

                            LicenseInformation returnValue = new LicenseInformation(countyLicenseInformation, GetName(), UnitType.City);

                            return returnValue;
                        }

                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName()
                        {
                            return "Kentwood";
                        }

                        /// <summary>
                        /// Returns City, matching the literal passed in GetLicense; the two must be
                        /// changed together.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                }
            }

        }
    }
}
