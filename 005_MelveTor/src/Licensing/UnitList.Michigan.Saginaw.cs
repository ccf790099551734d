/*
 * Declares townships and villages of Saginaw County, Michigan, as nested unit classes under the
 * Saginaw county class. Each class pairs a static GetName and GetUnitType with instance overrides
 * that forward to them. A static GetLicense wraps a CountyLicenseInformation, built from
 * Saginaw.GetName() and UnitedStates.MI, with the unit's name and type. Nothing is cached, so each
 * call constructs new license objects. Some names repeat across types, such as "St Charles" for
 * both a township and a village, so only name and UnitType together identify a unit.
 */
namespace MelveTor.Licensing {
    public partial class UnitList {
        public partial class Michigan : StateObject {
            public partial class Saginaw : CountyObject {
                public static partial class Units {
                    public partial class SaginawTownship : UnitObject {
                        /// <summary>
                        /// Forwards to the static GetName, so the instance name and the name
                        /// recorded by GetLicense stay the same.
                        /// </summary>
                        public override string Name => GetName();

                        public override UnitType UnitType => GetUnitType();

                        /// <summary>
                        /// Static, so the license can be built without an instance; the result has
                        /// the county part from Saginaw.GetName() in MI, name "Saginaw" and type
                        /// Township.
                        /// </summary>
                        public static LicenseInformation GetLicense() {
                            // Saginaw resolves to the enclosing county class rather than to
                            // SaginawTownship, so the county part comes from the county's own
                            // GetName.
                            var county = new CountyLicenseInformation(Saginaw.GetName(), UnitedStates.MI);
                            var license = new LicenseInformation(county, GetName(), GetUnitType());
                            return license;
                        }

                        public static string GetName() {
                            // The unit name echoes its county's class name; the type Township is
                            // what marks this as a township and not the county.
                            return "Saginaw";
                        }

                        public static UnitType GetUnitType() {
                            // Passed into the license as well as exposed through UnitType, so
                            // changing it changes both.
                            return UnitType.Township;
                        }
                    }

                    public partial class SpauldingTownship : UnitObject {
                        /// <summary>
                        /// Recomputed on each read through the static GetLicense below.
                        /// </summary>
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense() {
                            var county = new CountyLicenseInformation(Saginaw.GetName(), UnitedStates.MI);
                            // Yields name "Spaulding", type Township, under the Saginaw county
                            // part.
                            var license = new LicenseInformation(county, GetName(), GetUnitType());
                            return license;
                        }

                        public override string Name => GetName();

                        public override UnitType UnitType => GetUnitType();

                        public static string GetName() {
                            return "Spaulding";
                        }

                        public static UnitType GetUnitType() {
                            return UnitType.Township;
                        }
                    }
            
                    public partial class StCharlesTownship : UnitObject {
                        /// <summary>
                        /// Each read builds a new license through GetLicense.
                        /// </summary>
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense() {
                            var county = new CountyLicenseInformation(Saginaw.GetName(), UnitedStates.MI);
                            // Gives name "St Charles", type Township, with the same county part as
                            // StCharlesVillage.
                            var license = new LicenseInformation(county, GetName(), GetUnitType());
                            return license;
                        }

                        public override string Name => GetName();

                        public override UnitType UnitType => GetUnitType();

                        public static string GetName() {
                            // Written without a period after St, and used exactly as written in
                            // Name and in the license; StCharlesVillage returns the identical
                            // string.
                            return "St Charles";
                        }

                        public static UnitType GetUnitType() {
                            return UnitType.Township;
                        }
                    }

                    public partial class SwanCreekTownship : UnitObject {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense() {
                            var county = new CountyLicenseInformation(Saginaw.GetName(), UnitedStates.MI);
                            // Produces name "Swan Creek" with type Township under the Saginaw
                            // county part.
                            var license = new LicenseInformation(county, GetName(), GetUnitType());
                            return license;
                        }

                        public override string Name => GetName();

                        public override UnitType UnitType => GetUnitType();

                        public static string GetName() {
                            // Space-separated, unlike the class name SwanCreekTownship.
                            return "Swan Creek";
                        }

                        public static UnitType GetUnitType() {
                            return UnitType.Township;
                        }
                    }

                    public partial class TaymouthTownship : UnitObject {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense() {
                            var county = new CountyLicenseInformation(Saginaw.GetName(), UnitedStates.MI);
                            // Yields name "Taymouth", type Township, in the Saginaw county part
                            // for MI.
                            var license = new LicenseInformation(county, GetName(), GetUnitType());
                            return license;
                        }

                        public override string Name => GetName();

                        public override UnitType UnitType => GetUnitType();

                        public static string GetName() {
                            return "Taymouth";
                        }

                        public static UnitType GetUnitType() {
                            return UnitType.Township;
                        }
                    }

                    public partial class ThomasTownship : UnitObject {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense() {
                            var county = new CountyLicenseInformation(Saginaw.GetName(), UnitedStates.MI);
                            // Builds name "Thomas", type Township, under the Saginaw county part.
                            var license = new LicenseInformation(county, GetName(), GetUnitType());
                            return license;
                        }

                        public override string Name => GetName();

                        public override UnitType UnitType => GetUnitType();

                        public static string GetName() {
                            return "Thomas";
                        }

                        public static UnitType GetUnitType() {
                            return UnitType.Township;
                        }
                    }

                    public partial class TittabawasseeTownship : UnitObject {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense() {
                            var county = new CountyLicenseInformation(Saginaw.GetName(), UnitedStates.MI);
                            // Gives name "Tittabawassee", type Township, with the Saginaw county
                            // part.
                            var license = new LicenseInformation(county, GetName(), GetUnitType());
                            return license;
                        }

                        public override string Name => GetName();

                        public override UnitType UnitType => GetUnitType();

                        public static string GetName() {
                            return "Tittabawassee";
                        }

                        public static UnitType GetUnitType() {
                            return UnitType.Township;
                        }
                    }

                    public partial class ZilwaukeeTownship : UnitObject {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense() {
                            var county = new CountyLicenseInformation(Saginaw.GetName(), UnitedStates.MI);
                            // Produces name "Zilwaukee", type Township, under the Saginaw county
                            // part.
                            var license = new LicenseInformation(county, GetName(), GetUnitType());
                            return license;
                        }

                        public override string Name => GetName();

                        public override UnitType UnitType => GetUnitType();

                        public static string GetName() {
                            return "Zilwaukee";
                        }

                        public static UnitType GetUnitType() {
                            // The last township class here; the classes after it return
                            // UnitType.Village instead.
                            return UnitType.Township;
                        }
                    }

                    public partial class BirchRunVillage : UnitObject {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense() {
                            var county = new CountyLicenseInformation(Saginaw.GetName(), UnitedStates.MI);
                            // Yields name "Birch Run", type Village, under the Saginaw county
                            // part.
                            var license = new LicenseInformation(county, GetName(), GetUnitType());
                            return license;
                        }

                        public override string Name => GetName();

                        public override UnitType UnitType => GetUnitType();

                        public static string GetName() {
                            return "Birch Run";
                        }

                        public static UnitType GetUnitType() {
                            // Village rather than Township; because GetLicense passes this value
                            // into LicenseInformation, it sets the license category as well as
                            // UnitType.
                            return UnitType.Village;
                        }
                    }
            
                    public partial class ChesaningVillage : UnitObject {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense() {
                            var county = new CountyLicenseInformation(Saginaw.GetName(), UnitedStates.MI);
                            // Builds name "Chesaning", type Village, with the Saginaw county part.
                            var license = new LicenseInformation(county, GetName(), GetUnitType());
                            return license;
                        }

                        public override string Name => GetName();

                        public override UnitType UnitType => GetUnitType();

                        public static string GetName() {
                            return "Chesaning";
                        }

                        public static UnitType GetUnitType() {
                            return UnitType.Village;
                        }
                    }

                    public partial class MerrillVillage : UnitObject {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense() {
                            var county = new CountyLicenseInformation(Saginaw.GetName(), UnitedStates.MI);
                            // Gives name "Merrill", type Village, under the Saginaw county part.
                            var license = new LicenseInformation(county, GetName(), GetUnitType());
                            return license;
                        }

                        public override string Name => GetName();

                        public override UnitType UnitType => GetUnitType();

                        public static string GetName() {
                            // Newaygo's MerrillTownship uses the same name, but its county part is
                            // "Newaygo" and its type Township, so the two licenses differ in both.
                            return "Merrill";
                        }

                        public static UnitType GetUnitType() {
                            return UnitType.Village;
                        }
                    }

                    public partial class OakleyVillage : UnitObject {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense() {
                            var county = new CountyLicenseInformation(Saginaw.GetName(), UnitedStates.MI);
                            // Produces name "Oakley", type Village, under the Saginaw county part.
                            var license = new LicenseInformation(county, GetName(), GetUnitType());
                            return license;
                        }

                        public override string Name => GetName();

                        public override UnitType UnitType => GetUnitType();

                        public static string GetName() {
                            return "Oakley";
                        }

                        public static UnitType GetUnitType() {
                            return UnitType.Village;
                        }
                    }

                    public partial class StCharlesVillage : UnitObject {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense() {
                            var county = new CountyLicenseInformation(Saginaw.GetName(), UnitedStates.MI);
                            // Yields name "St Charles", type Village; only this type separates it
                            // from StCharlesTownship's license.
                            var license = new LicenseInformation(county, GetName(), GetUnitType());
                            return license;
                        }

                        public override string Name => GetName();

                        public override UnitType UnitType => GetUnitType();

                        public static string GetName() {
                            // Matches StCharlesTownship.GetName() exactly, so a lookup keyed by
                            // name alone would not tell the two apart.
                            return "St Charles";
                        }

                        public static UnitType GetUnitType() {
                            return UnitType.Village;
                        }
                    }
                }
            }
        }
    }
}
