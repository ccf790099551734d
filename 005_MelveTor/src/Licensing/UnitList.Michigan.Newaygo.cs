/*
 * Describes Newaygo County, Michigan, as a licensing unit and lists the local units under it, each
 * as a nested class that reports a name, a UnitType and a LicenseInformation. Every unit license
 * is built in the same two steps: a CountyLicenseInformation from the county's name and
 * UnitedStates.MI, then a LicenseInformation that adds the unit's own name and type. The instance
 * overrides forward to static GetName, GetUnitType and GetLicense methods, so the same values can
 * be read with or without an object. The UnitList getter gathers fresh instances of the cities,
 * townships and village in a fixed order. No state is kept between calls, and every call rebuilds
 * its result.
 */
using System.Collections.Generic;

namespace MelveTor.Licensing {
    public partial class UnitList {
        public partial class Michigan : StateObject {
            public partial class Newaygo : CountyObject {
                /// <summary>
                /// Nothing is stored here: each read calls GetLicense, so every access returns a
                /// newly built LicenseInformation.
                /// </summary>
                public override LicenseInformation License => GetLicense();

                /// <summary>
                /// Static, so callers can get the county license without creating a Newaygo
                /// instance; the unit classes below use the same two-step construction.
                /// </summary>
                public static LicenseInformation GetLicense() {
                    // For the county itself, GetName() is both the county part and the unit name,
                    // so both fields of the result carry "Newaygo".
                    var county = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    // UnitType.County is the only thing that separates this license from
                    // NewaygoCity's: both have county "Newaygo" and name "Newaygo", with County
                    // here and City there.
                    var license = new LicenseInformation(county, GetName(), UnitType.County);
                    return license;
                }

                /// <summary>
                /// Forwards to the static GetName, so the instance name and the static name always
                /// agree.
                /// </summary>
                public override string Name => GetName();

                /// <summary>
                /// Every unit class below that calls Newaygo.GetName() takes its county part from
                /// here, so changing this string renames the county on all of those unit licenses
                /// too.
                /// </summary>
                public static string GetName() {
                    return "Newaygo";
                }

                /// <summary>
                /// Each read builds a new list from new unit instances, so a caller can add to it
                /// or remove from it without changing what later reads or other callers see.
                /// </summary>
                public override List<UnitObject> UnitList {
                    get {
                        List<UnitObject> result = new List<UnitObject>();
                        // Entries run cities, then townships, then the village, each group in
                        // alphabetical order: 4 cities, 20 townships and 1 village, 25 in all. A
                        // unit class declared under Units shows up in this list only if it is also
                        // named here.
                        result.AddRange(new UnitObject[] {
                            new Units.FremontCity(),
                            new Units.GrantCity(),
                            new Units.NewaygoCity(),
                            new Units.WhiteCloudCity(),

                            new Units.AshlandTownship(),
                            new Units.BartonTownship(),
                            new Units.BeaverTownship(),
                            new Units.BigPrairieTownship(),
                            new Units.BridgetonTownship(),
                            new Units.BrooksTownship(),
                            new Units.DaytonTownship(),
                            new Units.DenverTownship(),
                            new Units.EnsleyTownship(),
                            new Units.EverettTownship(),
                            new Units.GarfieldTownship(),
                            new Units.GrantTownship(),
                            new Units.HomeTownship(),
                            new Units.LincolnTownship(),
                            new Units.MerrillTownship(),
                            new Units.MonroeTownship(),
                            new Units.NorwichTownship(),
                            new Units.ShermanTownship(),
                            new Units.TroyTownship(),
                            new Units.WilcoxTownship(),

                            new Units.HesperiaVillage()
                        });
                        // Nothing here keeps a reference to the list, so the caller owns it.
                        return result;
                    }
           
                }

                public static partial class Units {
                    public partial class FremontCity : UnitObject {
                        /// <summary>
                        /// Like the county's License, this is recomputed on every read through the
                        /// static GetLicense.
                        /// </summary>
                        public override LicenseInformation License => GetLicense();

                        /// <summary>
                        /// Same construction as the county license, except that the unit's own name
                        /// and type replace the county's name and UnitType.County.
                        /// </summary>
                        public static LicenseInformation GetLicense() {
                            // Newaygo here resolves to the enclosing county class, not to
                            // NewaygoCity, so the county part reads "Newaygo" for every unit in
                            // Units.
                            var county = new CountyLicenseInformation(Newaygo.GetName(), UnitedStates.MI);
                            // For this class the result is county "Newaygo" in MI, name "Fremont",
                            // type City.
                            var license = new LicenseInformation(county, GetName(), GetUnitType());
                            return license;
                        }

                        /// <summary>
                        /// Both overrides forward to the statics below, so Name and UnitType always
                        /// match what GetLicense records.
                        /// </summary>
                        public override string Name => GetName();

                        public override UnitType UnitType => GetUnitType();

                        public static string GetName() {
                            return "Fremont";
                        }

                        /// <summary>
                        /// City is the type for each of the four entries at the head of UnitList.
                        /// </summary>
                        public static UnitType GetUnitType() {
                            return UnitType.City;
                        }
                    }

                    public partial class GrantCity : UnitObject {
                        /// <summary>
                        /// Recomputed on each read, giving county "Newaygo", name "Grant", type
                        /// City.
                        /// </summary>
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense() {
                            var county = new CountyLicenseInformation(Newaygo.GetName(), UnitedStates.MI);
                            var license = new LicenseInformation(county, GetName(), GetUnitType());
                            return license;
                        }
                        public override string Name => GetName();

                        public override UnitType UnitType => GetUnitType();

                        /// <summary>
                        /// GrantTownship also uses "Grant", and both have the county part
                        /// "Newaygo". Only UnitType (City here, Township there) tells the two
                        /// apart, so a lookup by name alone is ambiguous.
                        /// </summary>
                        public static string GetName() {
                            return "Grant";
                        }

                        public static UnitType GetUnitType() {
                            return UnitType.City;
                        }
                    }

                    public partial class NewaygoCity : UnitObject {
                        /// <summary>
                        /// Built fresh on each access through the static GetLicense below.
                        /// </summary>
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense() {
                            // The county part is "Newaygo", which is also this unit's own name.
                            var county = new CountyLicenseInformation(Newaygo.GetName(), UnitedStates.MI);
                            var license = new LicenseInformation(county, GetName(), GetUnitType());
                            return license;
                        }
                        public override string Name => GetName();

                        public override UnitType UnitType => GetUnitType();

                        public static string GetName() {
                            // Identical to the county's GetName(), so this license is county
                            // "Newaygo", name "Newaygo", type City, and it differs from the county
                            // license only in UnitType.
                            return "Newaygo";
                        }

                        public static UnitType GetUnitType() {
                            return UnitType.City;
                        }
                    }

                    public partial class WhiteCloudCity : UnitObject {
                        public override LicenseInformation License => GetLicense();

                        /// <summary>
                        /// Produces county "Newaygo" in MI, name "White Cloud", type City.
                        /// </summary>
                        public static LicenseInformation GetLicense() {
                            var county = new CountyLicenseInformation(Newaygo.GetName(), UnitedStates.MI);
                            var license = new LicenseInformation(county, GetName(), GetUnitType());
                            return license;
                        }
                        public override string Name => GetName();

                        public override UnitType UnitType => GetUnitType();

                        public static string GetName() {
                            // The string contains a space, unlike the class name WhiteCloudCity;
                            // the string, not the class name, reaches Name and the license.
                            return "White Cloud";
                        }

                        public static UnitType GetUnitType() {
                            return UnitType.City;
                        }
                    }

                    public partial class AshlandTownship : UnitObject {
                        /// <summary>
                        /// First of the township classes; each one that follows repeats this shape
                        /// with its own name string.
                        /// </summary>
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense() {
                            var county = new CountyLicenseInformation(Newaygo.GetName(), UnitedStates.MI);
                            // Yields county "Newaygo", name "Ashland", type Township.
                            var license = new LicenseInformation(county, GetName(), GetUnitType());
                            return license;
                        }

                        public override string Name => GetName();

                        public override UnitType UnitType => GetUnitType();

                        public static string GetName() {
                            return "Ashland";
                        }

                        /// <summary>
                        /// Township is the value in every township class shown here, and it becomes
                        /// the type on each of their licenses.
                        /// </summary>
                        public static UnitType GetUnitType() {
                            return UnitType.Township;
                        }
                    }

                    public partial class BartonTownship : UnitObject {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense() {
                            var county = new CountyLicenseInformation(Newaygo.GetName(), UnitedStates.MI);
                            // Gives name "Barton" under county "Newaygo", typed Township.
                            var license = new LicenseInformation(county, GetName(), GetUnitType());
                            return license;
                        }

                        public override string Name => GetName();

                        public override UnitType UnitType => GetUnitType();

                        public static string GetName() {
                            return "Barton";
                        }

                        public static UnitType GetUnitType() {
                            return UnitType.Township;
                        }
                    }

                    public partial class BeaverTownship : UnitObject {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense() {
                            var county = new CountyLicenseInformation(Newaygo.GetName(), UnitedStates.MI);
                            // Result is county "Newaygo" in MI with name "Beaver" and type
                            // Township.
                            var license = new LicenseInformation(county, GetName(), GetUnitType());
                            return license;
                        }

                        public override string Name => GetName();

                        public override UnitType UnitType => GetUnitType();

                        public static string GetName() {
                            return "Beaver";
                        }

                        public static UnitType GetUnitType() {
                            return UnitType.Township;
                        }
                    }

                    public partial class BigPrairieTownship : UnitObject {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense() {
                            var county = new CountyLicenseInformation(Newaygo.GetName(), UnitedStates.MI);
                            // Produces name "Big Prairie" with type Township under the "Newaygo"
                            // county part.
                            var license = new LicenseInformation(county, GetName(), GetUnitType());
                            return license;
                        }

                        public override string Name => GetName();

                        public override UnitType UnitType => GetUnitType();

                        public static string GetName() {
                            // Written as two words with a space, while the class name runs them
                            // together as BigPrairie.
                            return "Big Prairie";
                        }

                        public static UnitType GetUnitType() {
                            return UnitType.Township;
                        }
                    }

                    public partial class BridgetonTownship : UnitObject {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense() {
                            var county = new CountyLicenseInformation(Newaygo.GetName(), UnitedStates.MI);
                            // Yields county "Newaygo", name "Bridgeton", type Township.
                            var license = new LicenseInformation(county, GetName(), GetUnitType());
                            return license;
                        }

                        public override string Name => GetName();

                        public override UnitType UnitType => GetUnitType();

                        public static string GetName() {
                            return "Bridgeton";
                        }

                        public static UnitType GetUnitType() {
                            return UnitType.Township;
                        }
                    }

                    public partial class BrooksTownship : UnitObject {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense() {
                            var county = new CountyLicenseInformation(Newaygo.GetName(), UnitedStates.MI);
                            // Builds name "Brooks", type Township, inside the "Newaygo" county
                            // part.
                            var license = new LicenseInformation(county, GetName(), GetUnitType());
                            return license;
                        }

                        public override string Name => GetName();

                        public override UnitType UnitType => GetUnitType();

                        public static string GetName() {
                            return "Brooks";
                        }

                        public static UnitType GetUnitType() {
                            return UnitType.Township;
                        }
                    }

                    public partial class DaytonTownship : UnitObject {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense() {
                            var county = new CountyLicenseInformation(Newaygo.GetName(), UnitedStates.MI);
                            // Gives county "Newaygo", name "Dayton", type Township.
                            var license = new LicenseInformation(county, GetName(), GetUnitType());
                            return license;
                        }

                        public override string Name => GetName();

                        public override UnitType UnitType => GetUnitType();

                        public static string GetName() {
                            return "Dayton";
                        }

                        public static UnitType GetUnitType() {
                            return UnitType.Township;
                        }
                    }

                    public partial class DenverTownship : UnitObject {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense() {
                            var county = new CountyLicenseInformation(Newaygo.GetName(), UnitedStates.MI);
                            // Result: name "Denver", type Township, county "Newaygo" in MI.
                            var license = new LicenseInformation(county, GetName(), GetUnitType());
                            return license;
                        }

                        public override string Name => GetName();

                        public override UnitType UnitType => GetUnitType();

                        public static string GetName() {
                            return "Denver";
                        }

                        public static UnitType GetUnitType() {
                            return UnitType.Township;
                        }
                    }

                    public partial class EnsleyTownship : UnitObject {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense() {
                            var county = new CountyLicenseInformation(Newaygo.GetName(), UnitedStates.MI);
                            // Yields name "Ensley", type Township, under county "Newaygo".
                            var license = new LicenseInformation(county, GetName(), GetUnitType());
                            return license;
                        }

                        public override string Name => GetName();

                        public override UnitType UnitType => GetUnitType();

                        public static string GetName() {
                            return "Ensley";
                        }

                        public static UnitType GetUnitType() {
                            return UnitType.Township;
                        }
                    }

                    public partial class EverettTownship : UnitObject {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense() {
                            var county = new CountyLicenseInformation(Newaygo.GetName(), UnitedStates.MI);
                            // Builds county "Newaygo" with name "Everett" and type Township.
                            var license = new LicenseInformation(county, GetName(), GetUnitType());
                            return license;
                        }

                        public override string Name => GetName();

                        public override UnitType UnitType => GetUnitType();

                        public static string GetName() {
                            return "Everett";
                        }

                        public static UnitType GetUnitType() {
                            return UnitType.Township;
                        }
                    }

                    public partial class GarfieldTownship : UnitObject {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense() {
                            var county = new CountyLicenseInformation(Newaygo.GetName(), UnitedStates.MI);
                            // Gives name "Garfield", type Township, county "Newaygo".
                            var license = new LicenseInformation(county, GetName(), GetUnitType());
                            return license;
                        }

                        public override string Name => GetName();

                        public override UnitType UnitType => GetUnitType();

                        public static string GetName() {
                            return "Garfield";
                        }

                        public static UnitType GetUnitType() {
                            return UnitType.Township;
                        }
                    }

                    public partial class GrantTownship : UnitObject {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense() {
                            var county = new CountyLicenseInformation(Newaygo.GetName(), UnitedStates.MI);
                            // Builds county "Newaygo", name "Grant", type Township, the same
                            // county part and name as GrantCity's license.
                            var license = new LicenseInformation(county, GetName(), GetUnitType());
                            return license;
                        }

                        public override string Name => GetName();

                        public override UnitType UnitType => GetUnitType();

                        public static string GetName() {
                            // Shares "Grant" with GrantCity, so UnitType Township is the only
                            // field that separates them.
                            return "Grant";
                        }

                        public static UnitType GetUnitType() {
                            return UnitType.Township;
                        }
                    }

                    public partial class HomeTownship : UnitObject {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense() {
                            var county = new CountyLicenseInformation(Newaygo.GetName(), UnitedStates.MI);
                            // Yields name "Home", type Township, under county "Newaygo".
                            var license = new LicenseInformation(county, GetName(), GetUnitType());
                            return license;
                        }

                        public override string Name => GetName();

                        public override UnitType UnitType => GetUnitType();

                        public static string GetName() {
                            return "Home";
                        }

                        public static UnitType GetUnitType() {
                            return UnitType.Township;
                        }
                    }

                    public partial class LincolnTownship : UnitObject {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense() {
                            var county = new CountyLicenseInformation(Newaygo.GetName(), UnitedStates.MI);
                            // Gives county "Newaygo", name "Lincoln", type Township.
                            var license = new LicenseInformation(county, GetName(), GetUnitType());
                            return license;
                        }

                        public override string Name => GetName();

                        public override UnitType UnitType => GetUnitType();

                        public static string GetName() {
                            return "Lincoln";
                        }

                        public static UnitType GetUnitType() {
                            return UnitType.Township;
                        }
                    }

                    public partial class MerrillTownship : UnitObject {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense() {
                            var county = new CountyLicenseInformation(Newaygo.GetName(), UnitedStates.MI);
                            // Builds name "Merrill", type Township, under county "Newaygo".
                            var license = new LicenseInformation(county, GetName(), GetUnitType());
                            return license;
                        }

                        public override string Name => GetName();

                        public override UnitType UnitType => GetUnitType();

                        public static string GetName() {
                            // Saginaw's MerrillVillage uses the same string, but its county part
                            // and its type both differ.
                            return "Merrill";
                        }

                        public static UnitType GetUnitType() {
                            return UnitType.Township;
                        }
                    }

                    public partial class MonroeTownship : UnitObject {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense() {
                            var county = new CountyLicenseInformation(Newaygo.GetName(), UnitedStates.MI);
                            // Yields county "Newaygo", name "Monroe", type Township.
                            var license = new LicenseInformation(county, GetName(), GetUnitType());
                            return license;
                        }

                        public override string Name => GetName();

                        public override UnitType UnitType => GetUnitType();

                        public static string GetName() {
                            return "Monroe";
                        }

                        public static UnitType GetUnitType() {
                            return UnitType.Township;
                        }
                    }

                    public partial class NorwichTownship : UnitObject {
                        public override LicenseInformation License => GetLicense();

                        public static LicenseInformation GetLicense() {
                            var county = new CountyLicenseInformation(Newaygo.GetName(), UnitedStates.MI);
                            // Gives name "Norwich", type Township, county "Newaygo" in MI.
                            var license = new LicenseInformation(county, GetName(), GetUnitType());
                            return license;
                        }

                        public override string Name => GetName();

                        public override UnitType UnitType => GetUnitType();

                        public static string GetName() {
                            return "Norwich";
                        }

                        public static UnitType GetUnitType() {
                            return UnitType.Township;
                        }
                    }

                    public partial class ShermanTownship : UnitObject {
                        /// <summary>
                        /// Delegates to this class's static GetLicense, the same accessor pattern
                        /// as the other unit classes.
                        /// </summary>
                        public override LicenseInformation License => GetLicense();
                    }
                }
            }
        }
    }
}
