/*
 * Defines the township and village classes nested in Oceana County's Units, each a UnitObject with
 * a name, a unit type and, for most of them, a license. Each License read builds a new
 * LicenseInformation from a CountyLicenseInformation made of Oceana's county name and the MI state
 * value, plus the unit's own name and a literal unit type. Some names repeat across kinds, such as
 * "Pentwater" and "Shelby" as both a township and a village, so only the unit type tells those
 * pairs apart. The instance properties forward to static methods, so the data can be read without
 * an instance.
 */
namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan : StateObject
        {
            public partial class Oceana : CountyObject
            {
                public static partial class Units
                {
                    public partial class LeavittTownship : UnitObject
                    {
                        /// <summary>
                        /// Forwards to the static GetUnitType below; this class declares only its
                        /// unit type and name here.
                        /// </summary>
                        public override UnitType UnitType => GetUnitType();
                        /// <summary>
                        /// Written on one line but behaves like the other GetName methods,
                        /// returning a fixed string.
                        /// </summary>
                        public static string GetName() { return "Leavitt"; }

                        /// <summary>
                        /// Declared without the new modifier that the other classes in this file
                        /// use on the same method.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public partial class NewfieldTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            // The full path reaches Oceana's GetName; inside this class a plain
                            // GetName() would return "Newfield" instead of the county name.
                            CountyLicenseInformation countyName = new CountyLicenseInformation(Licensing.UnitList.Michigan.Oceana.GetName(), UnitedStates.MI);
                            // Gives county "Oceana", unit "Newfield", type Township when the
                            // county name is "Oceana".
                            LicenseInformation returnValue = new LicenseInformation(countyName, GetName(), UnitType.Township);
                            return returnValue;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();

                        public static string GetName()
                        {
                            return "Newfield";
                        }

                        /// <summary>
                        /// Must stay equal to the Township literal in GetLicense so License and
                        /// UnitType agree.
                        /// </summary>
                        public static new UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public partial class OttoTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyName = new CountyLicenseInformation(Licensing.UnitList.Michigan.Oceana.GetName(), UnitedStates.MI);
                            // Gives unit "Otto", type Township, under the same county key as the
                            // other units here.
                            LicenseInformation returnValue = new LicenseInformation(countyName, GetName(), UnitType.Township);
                            return returnValue;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();

                        public static string GetName()
                        {
                            return "Otto";
                        }

                        public static new UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public partial class PentwaterTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyName = new CountyLicenseInformation(Licensing.UnitList.Michigan.Oceana.GetName(), UnitedStates.MI);
                            // Gives unit "Pentwater", type Township; PentwaterVillage below uses
                            // the same name with type Village, so the two licenses differ only in
                            // the type.
                            LicenseInformation returnValue = new LicenseInformation(countyName, GetName(), UnitType.Township);
                            return returnValue;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();

                        public static string GetName()
                        {
                            return "Pentwater";
                        }

                        /// <summary>
                        /// Township here is what separates this class from the Pentwater village.
                        /// </summary>
                        public static new UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public partial class ShelbyTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyName = new CountyLicenseInformation(Licensing.UnitList.Michigan.Oceana.GetName(), UnitedStates.MI);
                            // Gives unit "Shelby", type Township; ShelbyVillage below reuses the
                            // name with type Village.
                            LicenseInformation returnValue = new LicenseInformation(countyName, GetName(), UnitType.Township);
                            return returnValue;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();

                        public static string GetName()
                        {
                            return "Shelby";
                        }

                        public static new UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public partial class TownshipOfShelbyTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyName = new CountyLicenseInformation(Licensing.UnitList.Michigan.Oceana.GetName(), UnitedStates.MI);
                            // Shares the Township type with ShelbyTownship; the two are told apart
                            // only by their name strings, "Township of Shelby" against "Shelby".
                            LicenseInformation returnValue = new LicenseInformation(countyName, GetName(), UnitType.Township);
                            return returnValue;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();

                        public static string GetName()
                        {
                            // Returned exactly as written, so any lookup by name must use this
                            // full string to match this unit.
                            return "Township of Shelby";
                        }

                        public static new UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public partial class WeareTownship : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyName = new CountyLicenseInformation(Licensing.UnitList.Michigan.Oceana.GetName(), UnitedStates.MI);
                            // Gives unit "Weare", type Township.
                            LicenseInformation returnValue = new LicenseInformation(countyName, GetName(), UnitType.Township);
                            return returnValue;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();

                        public static string GetName()
                        {
                            return "Weare";
                        }

                        public static new UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    public partial class NewEraVillage : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyName = new CountyLicenseInformation(Licensing.UnitList.Michigan.Oceana.GetName(), UnitedStates.MI);
                            // Villages pass UnitType.Village as a literal, matching GetUnitType
                            // below.
                            LicenseInformation returnValue = new LicenseInformation(countyName, GetName(), UnitType.Village);
                            return returnValue;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();

                        public static string GetName()
                        {
                            // The space in the name is carried into the license unchanged.
                            return "New Era";
                        }

                        public new static UnitType GetUnitType()
                        {
                            return UnitType.Village;
                        }
                    }

                    public partial class PentwaterVillage : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyName = new CountyLicenseInformation(Licensing.UnitList.Michigan.Oceana.GetName(), UnitedStates.MI);
                            // Gives unit "Pentwater", type Village; the township with the same
                            // name above passes Township.
                            LicenseInformation returnValue = new LicenseInformation(countyName, GetName(), UnitType.Village);
                            return returnValue;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();

                        public static string GetName()
                        {
                            return "Pentwater";
                        }

                        public new static UnitType GetUnitType()
                        {
                            return UnitType.Village;
                        }
                    }

                    public partial class ShelbyVillage : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyName = new CountyLicenseInformation(Licensing.UnitList.Michigan.Oceana.GetName(), UnitedStates.MI);
                            // Gives unit "Shelby", type Village, set apart from ShelbyTownship
                            // only by type.
                            LicenseInformation returnValue = new LicenseInformation(countyName, GetName(), UnitType.Village);
                            return returnValue;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();

                        public static string GetName()
                        {
                            return "Shelby";
                        }

                        public new static UnitType GetUnitType()
                        {
                            // Village here and in GetLicense must be changed together.
                            return UnitType.Village;
                        }
                    }

                    public partial class WalkervilleVillage : UnitObject
                    {
                        public override LicenseInformation License => GetLicense();
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyName = new CountyLicenseInformation(Licensing.UnitList.Michigan.Oceana.GetName(), UnitedStates.MI);
                            // Gives unit "Walkerville", type Village, under the same Oceana and MI
                            // county key as every other unit here.
                            LicenseInformation returnValue = new LicenseInformation(countyName, GetName(), UnitType.Village);
                            return returnValue;
                        }

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();

                        public static string GetName()
                        {
                            return "Walkerville";
                        }

                        /// <summary>
                        /// Static, so the type is available without an instance; the UnitType
                        /// override above forwards to it.
                        /// </summary>
                        public new static UnitType GetUnitType()
                        {
                            return UnitType.Village;
                        }
                    }
                }
            }
        }
    }
}
