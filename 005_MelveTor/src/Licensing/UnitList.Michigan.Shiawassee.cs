/*
 * Adds five Shiawassee County, Michigan units, three townships and two villages, each giving its
 * name, unit type and a license record. Each GetLicense joins Michigan.Shiawassee.GetName() and
 * state MI into a CountyLicenseInformation, then wraps it with the unit's own name and type in a
 * LicenseInformation. The Name and UnitType properties forward to the static GetName and
 * GetUnitType, so the same values can be reached without an instance. FairfieldTownship is
 * declared partial, so other declarations of the same class can add members.
 */
namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan
        {
            public partial class Shiawassee
            {
                public static partial class Units
                {
                    public partial class FairfieldTownship : UnitObject
                    {
                        /// <summary>
                        /// Example: the county name from Michigan.Shiawassee.GetName(), state MI,
                        /// unit "Fairfield", type Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Michigan.Shiawassee is written out because a bare GetName here binds
                            // to this unit's own method and would give "Fairfield" as the county.
                            CountyLicenseInformation county = new CountyLicenseInformation(Michigan.Shiawassee.GetName(), UnitedStates.MI);
                            // The type is a literal, separate from GetUnitType. Changing only one
                            // of them gives a license whose type differs from the UnitType
                            // property.
                            LicenseInformation license = new LicenseInformation(county, GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }
                        /// <summary>
                        /// Holds only the bare name; the kind "Township" comes from UnitType, not
                        /// from the string.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Fairfield";
                        }
                        public static UnitType GetUnitType()
                        {
                            // Must match the Township literal that GetLicense passes.
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Not declared partial, unlike FairfieldTownship, so all of its members sit in
                    /// this one declaration.
                    /// </summary>
                    public class MiddleburyTownship : UnitObject
                    {
                        /// <summary>
                        /// Calls GetLicense on every read, so each access gets a new
                        /// LicenseInformation.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Example: unit "Middlebury", type Township, under the Shiawassee county
                        /// record for MI.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // The county name comes from Michigan.Shiawassee, not from this class,
                            // so every Shiawassee unit shares one county source.
                            CountyLicenseInformation county = new CountyLicenseInformation(Michigan.Shiawassee.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(county, GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }
                        /// <summary>
                        /// Only "Middlebury"; the Township kind comes from GetUnitType.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Middlebury";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Follows the same pattern as MiddleburyTownship; only the name differs.
                    /// </summary>
                    public class PerryTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Example: county from Shiawassee, state MI, unit "Perry", type Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation county = new CountyLicenseInformation(Michigan.Shiawassee.GetName(), UnitedStates.MI);
                            // Township is passed as a literal; keep it equal to what GetUnitType
                            // returns.
                            LicenseInformation license = new LicenseInformation(county, GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }
                        /// <summary>
                        /// The bare name "Perry"; GetLicense pairs it with the Shiawassee county
                        /// record.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Perry";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// The first of the two villages; both its license and its UnitType use
                    /// Village.
                    /// </summary>
                    public class ByronVillage : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Example: county from Shiawassee, state MI, unit "Byron", type Village.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation county = new CountyLicenseInformation(Michigan.Shiawassee.GetName(), UnitedStates.MI);
                            // This Village literal matches GetUnitType below, and the two must be
                            // changed together.
                            LicenseInformation license = new LicenseInformation(county, GetName(), UnitType.Village);
                            return license;
                        }
                        public override string Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }
                        public static string GetName()
                        {
                            // The string has no "Village" suffix; the unit kind comes from
                            // UnitType.Village.
                            return "Byron";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Village;
                        }
                    }
                    /// <summary>
                    /// Mirrors ByronVillage, with the name "Vernon".
                    /// </summary>
                    public class VernonVillage : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GetLicense();
                            }
                        }
                        /// <summary>
                        /// Example: county from Shiawassee, state MI, unit "Vernon", type Village.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Uses the same qualified county lookup as the townships, so a rename
                            // in Shiawassee reaches this license too.
                            CountyLicenseInformation county = new CountyLicenseInformation(Michigan.Shiawassee.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(county, GetName(), UnitType.Village);
                            return license;
                        }
                        public override string Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }
                        public static string GetName()
                        {
                            return "Vernon";
                        }
                        /// <summary>
                        /// Must return the same kind that GetLicense uses, which is Village.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Village;
                        }
                    }
                }
            }
        }
    }
}
