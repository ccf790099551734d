/*
 * Holds a fixed catalog of Michigan local units, nested as state, then county, then unit classes,
 * and each class answers its name, its unit type and a license record. A license is built in two
 * steps: a CountyLicenseInformation from a county name and UnitedStates.MI, then a
 * LicenseInformation that wraps it with a unit name and a UnitType. Otsego, KentCounty, Jh, Emmet
 * and Oceana pass their own name twice, with UnitType.County. The instance properties only forward
 * to static methods, so callers get the same values with or without an instance. The UnitList
 * getters build a fresh list of new unit objects on each read, nothing here stores state, and no
 * call order matters.
 */
using System.Collections.Generic;

namespace MelveTor.Licensing
{
    /// <summary>
    /// This class allows us to deliniate a unit name , location and unit types.
    /// 
    /// This is meant to organize things.
    /// </summary>
    public partial class UnitList
    {
        public partial class Michigan : StateObject
        {
            public partial class Newaygo : CountyObject
            {
                public static partial class Units
                {

                    public partial class ShermanTownship : UnitObject
                    {
                        /// <summary>
                        /// Returns license for testing and information.
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Newaygo.GetName() has to be qualified: inside ShermanTownship a bare
                            // GetName() binds to this class's own static method and would return
                            // the unit name instead of the county name.
                            Licensing.CountyLicenseInformation countyLicense = new Licensing.CountyLicenseInformation(Newaygo.GetName(), UnitedStates.MI);

                            // The county record is joined with this unit's name and a Township
                            // literal. For example, the result pairs county "Newaygo" in MI with
                            // unit "Sherman" as a Township. The literal has to match GetUnitType,
                            // or License and UnitType would disagree.
                            Licensing.LicenseInformation licenseInformation = new Licensing.LicenseInformation(countyLicense, GetName(), UnitType.Township);

                            // Each call constructs new objects with new, so two calls return two
                            // distinct instances and nothing is cached.
                            return licenseInformation;
                        }
                        /// <summary>
                        /// Get Name Method
                        /// </summary>
                        public override string Name
                        {
                            // The getter forwards to the static GetName, so an instance reports
                            // exactly what the static call returns, and the name is written in
                            // only one place.
                            get
                            {
                                return GetName();
                            }
                        }

                        /// <summary>
                        /// Gets the unit type.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            // Like Name, the type comes from the static method, so for Sherman the
                            // instance and static answers are both Township.
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns the name of this object.
                        /// Written for quik access.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // This literal is the only place the unit name is written. It flows
                            // into Name and into the LicenseInformation built by GetLicense, so a
                            // rename here changes both.
                            return "Sherman";
                        }
                        /// <summary>
                        /// returns the unittype of this object
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Township is returned here, and GetLicense passes its own Township
                            // literal. Because they are written separately, a change to one needs
                            // the same change in the other.
                            return UnitType.Township;
                        }        
                    }
                    /// <summary>
                    /// A Newaygo township with the same layout as ShermanTownship: it reaches its
                    /// county through the enclosing Newaygo class and also overrides License.
                    /// </summary>
                    public class TroyTownship : UnitObject
                    {
                        /// <summary>
                        /// License has no backing field. Each read calls GetLicense and gets a
                        /// newly built record, not a shared one.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }

                        /// <summary>
                        /// Returns license for testing and information.
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county part names Newaygo in MI. The Newaygo qualifier is needed
                            // because a bare GetName here would give "Troy".
                            Licensing.CountyLicenseInformation countyLicense = new Licensing.CountyLicenseInformation(Newaygo.GetName(), UnitedStates.MI);

                            // For example, this yields county "Newaygo", unit "Troy" and
                            // UnitType.Township. Keep the type literal in step with GetUnitType.
                            Licensing.LicenseInformation licenseInformation = new Licensing.LicenseInformation(countyLicense, GetName(), UnitType.Township);

                            return licenseInformation;
                        }


                        /// <summary>
                        /// Get Name Method
                        /// </summary>
                        public override string Name
                        {
                            // Name forwards to GetName, so instance code and static code both get
                            // "Troy".
                            get
                            {
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Gets the unit type.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            // UnitType forwards to GetUnitType, so instance code and static code
                            // agree on Township for Troy.
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns the name of this object.
                        /// Written for quik access.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // The name has no county or type suffix, because county and type are
                            // carried separately in the license. Adding a suffix here would also
                            // change the unit name inside the license.
                            return "Troy";
                        }
                        /// <summary>
                        /// returns the unittype of this object
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // This Township must equal the literal in GetLicense, or Troy's
                            // License and UnitType would report different kinds.
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// A third Newaygo township, with the same layout as TroyTownship, including
                    /// the License override.
                    /// </summary>
                    public class WilcoxTownship : UnitObject
                    {
                        /// <summary>
                        /// Reading License twice builds two separate records, because the getter
                        /// calls GetLicense every time.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }

                        /// <summary>
                        /// Returns license for testing and information.
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualifying with Newaygo selects the county's name. The unqualified
                            // GetName in this class returns "Wilcox".
                            Licensing.CountyLicenseInformation countyLicense = new Licensing.CountyLicenseInformation(Newaygo.GetName(), UnitedStates.MI);

                            // For example, county "Newaygo" in MI, unit "Wilcox", type Township.
                            // The unit name comes from the bare GetName, which binds to
                            // WilcoxTownship.
                            Licensing.LicenseInformation licenseInformation = new Licensing.LicenseInformation(countyLicense, GetName(), UnitType.Township);

                            // The freshly built record goes straight to the caller, and no copy is
                            // kept in this class.
                            return licenseInformation;
                        }


                        /// <summary>
                        /// Get Name Method
                        /// </summary>
                        public override string Name
                        {
                            // Returns the same value as the static GetName, so code holding only a
                            // UnitObject reference still gets "Wilcox".
                            get
                            {
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Gets the unit type.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            // Delegates to GetUnitType, so a UnitObject reference to this class
                            // reports Township.
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns the name of this object.
                        /// Written for quik access.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // This literal is used for both Name and the unit part of the license,
                            // so changing it changes both together.
                            return "Wilcox";
                        }
                        /// <summary>
                        /// returns the unittype of this object
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // This must stay equal to the literal in GetLicense so that Wilcox's
                            // License and UnitType match.
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// The only village in Newaygo's Units here. It differs from the township
                    /// classes only in its name and in UnitType.Village.
                    /// </summary>
                    public class HesperiaVillage : UnitObject
                    {
                        /// <summary>
                        /// Each read rebuilds the record through GetLicense, and no field caches
                        /// it.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                        /// <summary>
                        /// Returns license for testing and information.
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county part still names Newaygo: a village sits in the same
                            // county record as the townships above.
                            Licensing.CountyLicenseInformation countyLicense = new Licensing.CountyLicenseInformation(Newaygo.GetName(), UnitedStates.MI);

                            // The type passed is Village, not Township. For example, county
                            // "Newaygo", unit "Hesperia", type Village. It must agree with
                            // GetUnitType.
                            Licensing.LicenseInformation licenseInformation = new Licensing.LicenseInformation(countyLicense, GetName(), UnitType.Village);

                            return licenseInformation;
                        }


                        /// <summary>
                        /// Get Name Method
                        /// </summary>
                        public override string Name
                        {
                            // Forwarding to GetName keeps the instance name equal to the static
                            // one, "Hesperia".
                            get
                            {
                                return GetName();
                            }
                        }

                        /// <summary>
                        /// Gets the unit type.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            // Forwarding to GetUnitType gives Village for both static and instance
                            // callers.
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns the name of this object.
                        /// Written for quik access.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // This name goes into Name and into the license's unit part, and the
                            // county is added separately in GetLicense.
                            return "Hesperia";
                        }
                        /// <summary>
                        /// returns the unittype of this object
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Village here must match the Village literal in GetLicense, or
                            // License and UnitType would differ for Hesperia.
                            return UnitType.Village;
                        }
                    }
                }


            }
            /// <summary>
            /// A county entry. Unlike the unit classes it overrides UnitList and nests its own
            /// Units class, and its license uses its own name for both the county part and the unit
            /// part.
            /// </summary>
            public class Otsego : CountyObject
            {
                public override LicenseInformation License
                {
                    // Each read of License rebuilds the record through GetLicense, because no
                    // instance field holds it.
                    get
                    {
                        return GetLicense();
                    }
                }
                /// <summary>
                /// Returns license for testing and information.
                /// </summary>
                /// <returns></returns>
                public static LicenseInformation GetLicense()
                {
                    // Here the bare GetName is correct: inside Otsego it binds to Otsego's own
                    // method and gives "Otsego" for the county part.
                    Licensing.CountyLicenseInformation countyLicense = new Licensing.CountyLicenseInformation(GetName(), UnitedStates.MI);

                    // The county also stands as its own unit, so the same name is passed again
                    // with UnitType.County. For example: county "Otsego" in MI, unit "Otsego",
                    // type County.
                    Licensing.LicenseInformation licenseInformation = new Licensing.LicenseInformation(countyLicense, GetName(), UnitType.County);

                    // Returns a newly built record, so two reads of License are two different
                    // objects.
                    return licenseInformation;
                }

                public override string Name
                {
                    // Name reads the static GetName, so instance and static callers see the same
                    // "Otsego".
                    get { return GetName(); }
                }
                /// <summary>
                /// Returns Otsego for tests and information.
                /// </summary>
                /// <returns></returns>
                public static string GetName()
                {
                    // This literal feeds both arguments of the county license. GaylordCity and
                    // ElmiraTownship also read it as Otsego.GetName(), so a rename moves all three
                    // licenses together.
                    return "Otsego";
                }
                /// <summary>
                /// Returns all Units for this county object.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    // A new list is built on every read. Callers can add or remove entries without
                    // affecting later reads, and each read also creates new unit objects.
                    get
                    {
                        List<UnitObject> unitObjects = new List<UnitObject>();
                        // The order is fixed by this array: GaylordCity, then ElmiraTownship, two
                        // entries in all. A unit class nested below but not named here will not
                        // appear in the list.
                        unitObjects.AddRange(new UnitObject[] { new Units.GaylordCity(), new Units.ElmiraTownship() });

                        // The caller owns this list, and Otsego keeps no reference to it.
                        return unitObjects;
                    }
                }
                /// <summary>
                /// Nesting the units here lets their GetLicense methods write Otsego.GetName(), and
                /// lets UnitList name them as Units.GaylordCity and Units.ElmiraTownship.
                /// </summary>
                public static class Units
                {
                    /// <summary>
                    /// A city in Otsego: the same layout as the township classes, but with
                    /// UnitType.City throughout.
                    /// </summary>
                    public class GaylordCity : UnitObject
                    {
                        /// <summary>
                        /// The License getter builds a new record on each read by calling
                        /// GetLicense.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }

                        /// <summary>
                        /// Returns license for testing and information.
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Otsego.GetName() is qualified because the bare name here would give
                            // "Gaylord" instead of the county.
                            Licensing.CountyLicenseInformation countyLicense = new Licensing.CountyLicenseInformation(Otsego.GetName(), UnitedStates.MI);

                            // For example, county "Otsego" in MI, unit "Gaylord", type City. The
                            // City literal must match GetUnitType.
                            Licensing.LicenseInformation licenseInformation = new Licensing.LicenseInformation(countyLicense, GetName(), UnitType.City);

                            return licenseInformation;
                        }


                        /// <summary>
                        /// Get Name Method
                        /// </summary>
                        public override string Name
                        {
                            // Instance and static callers get the same "Gaylord" through this
                            // forward.
                            get
                            {
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Gets the unit type.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            // Delegates to GetUnitType, so Gaylord reports City whichever way it
                            // is reached.
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns the name of this object.
                        /// Written for quik access.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // The name has no "City" suffix, because the type travels separately
                            // as UnitType.City.
                            return "Gaylord";
                        }
                        /// <summary>
                        /// returns the unittype of this object
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // City must agree with the literal in GetLicense, or Gaylord's License
                            // and UnitType would disagree.
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// Otsego's township entry, listed second in Otsego.UnitList.
                    /// </summary>
                    public class ElmiraTownship : UnitObject
                    {
                        /// <summary>
                        /// There is no cached license: each read calls GetLicense.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }

                        /// <summary>
                        /// Returns license for testing and information.
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county name comes from Otsego, qualified, since the bare GetName
                            // in this class returns "Elmira".
                            Licensing.CountyLicenseInformation countyLicense = new Licensing.CountyLicenseInformation(Otsego.GetName(), UnitedStates.MI);

                            // For example, county "Otsego" in MI, unit "Elmira", type Township.
                            Licensing.LicenseInformation licenseInformation = new Licensing.LicenseInformation(countyLicense, GetName(), UnitType.Township);

                            return licenseInformation;
                        }


                        /// <summary>
                        /// Get Name Method
                        /// </summary>
                        public override string Name
                        {
                            // Returns the static name, so a UnitObject taken from Otsego.UnitList
                            // reports "Elmira".
                            get
                            {
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Gets the unit type.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            // Gives Township for both an instance from the list and a static call.
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns the name of this object.
                        /// Written for quik access.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // This literal is the unit part of Elmira's license as well as its
                            // Name.
                            return "Elmira";
                        }
                        /// <summary>
                        /// returns the unittype of this object
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Township here and in GetLicense have to stay equal for License and
                            // UnitType to match.
                            return UnitType.Township;
                        }
                    }

               }


            }
            /// <summary>
            /// A county entry with the same pattern as Otsego, with one unit listed.
            /// </summary>
            public class KentCounty : CountyObject
            {
                public override LicenseInformation License
                {
                    // Each read of License returns a new record from GetLicense.
                    get
                    {
                        return GetLicense();
                    }
                }
                /// <summary>
                /// Returns license for testing and information.
                /// </summary>
                /// <returns></returns>
                public static LicenseInformation GetLicense()
                {
                    // The county part uses this class's own GetName, so its name string includes
                    // the word County.
                    CountyLicenseInformation countyLicense = new CountyLicenseInformation(GetName(), UnitedStates.MI);

                    // For example: county "Kent County" in MI, unit "Kent County", type County.
                    // The same string fills both name slots.
                    LicenseInformation licenseInformation = new LicenseInformation(countyLicense, GetName(), UnitType.County);

                    return licenseInformation;
                }

                public override string Name
                {
                    // The forward keeps instance and static names identical: "Kent County".
                    get { return GetName(); }
                }
                /// <summary>
                /// Returns Kent County for tests and information.
                /// </summary>
                /// <returns></returns>
                public static string GetName()
                {
                    // Unlike the other county literals here, this one includes "County", so
                    // GrandRapidsCity's license also carries "Kent County" as its county part.
                    return "Kent County";
                }
                /// <summary>
                /// Returns all Units for this county object.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    // Each read builds a new list holding a new unit object, so list changes made
                    // by callers do not persist.
                    get
                    {
                        List<UnitObject> unitObjects = new List<UnitObject>();
                        // One entry only: a single GrandRapidsCity object.
                        unitObjects.AddRange(new UnitObject[] { new Units.GrandRapidsCity() });

                        return unitObjects;
                    }
                }

                /// <summary>
                /// Nesting lets GrandRapidsCity reach KentCounty.GetName() and lets UnitList name
                /// it as Units.GrandRapidsCity.
                /// </summary>
                public static class Units
                {
                    /// <summary>
                    /// Kent's only unit, a city. Its Name and UnitType overrides work like those of
                    /// the other unit classes.
                    /// </summary>
                    public class GrandRapidsCity : UnitObject
                    {
                        /// <summary>
                        /// Each read builds the license again through GetLicense.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }

                        /// <summary>
                        /// Returns license for testing and information.
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // KentCounty has to be written out, since the bare GetName here gives
                            // "Grand Rapids".
                            Licensing.CountyLicenseInformation countyLicense = new Licensing.CountyLicenseInformation(KentCounty.GetName(), UnitedStates.MI);

                            // For example, county "Kent County" in MI, unit "Grand Rapids", type
                            // City.
                            Licensing.LicenseInformation licenseInformation = new Licensing.LicenseInformation(countyLicense, GetName(), UnitType.City);

                            return licenseInformation;
                        }


                        /// <summary>
                        /// Forwards to the static GetName, so an instance reports "Grand Rapids".
                        /// </summary>
                        public override string Name
                        {
                            get
                            {
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Forwards to GetUnitType, giving City for instances taken from
                        /// KentCounty.UnitList.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return GetUnitType();
                            }
                        }
                        /// <summary>
                        /// Returns the name of this object.
                        /// Written for quik access.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // This two-word name, with its space, is passed unchanged into the
                            // license's unit part.
                            return "Grand Rapids";
                        }
                        /// <summary>
                        /// returns the unittype of this object
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // City must stay equal to the literal passed in GetLicense.
                            return UnitType.City;
                        }
                    }
                }
            }
            /// <summary>
            /// A county entry built like Otsego and KentCounty, with a single unit, HCity.
            /// </summary>
            public class Jh : CountyObject
            {
                public override LicenseInformation License
                {
                    // Each read of License rebuilds the record through GetLicense.
                    get
                    {
                        return GetLicense();
                    }
                }
                /// <summary>
                /// Returns license for testing and information.
                /// </summary>
                /// <returns></returns>
                public static LicenseInformation GetLicense()
                {
                    // The bare GetName binds to Jh's own method, so the county part is "jh".
                    CountyLicenseInformation countyLicense = new CountyLicenseInformation(GetName(), UnitedStates.MI);

                    // For example: county "jh" in MI, unit "jh", type County. The same literal
                    // fills both slots.
                    LicenseInformation licenseInformation = new LicenseInformation(countyLicense, GetName(), UnitType.County);

                    return licenseInformation;
                }

                /// <summary>
                /// The instance name is whatever the static GetName returns, here the lowercase
                /// "jh".
                /// </summary>
                public override string Name
                {
                    get { return GetName(); }
                }
                /// <summary>
                /// Returns Jh for tests and information.
                /// </summary>
                /// <returns></returns>
                public static string GetName()
                {
                    // The returned string is lowercase "jh" while the class is named Jh, and
                    // callers see only the string.
                    return "jh";
                }
                /// <summary>
                /// Returns all Units for this county object.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    // A new list and a new HCity object are made on each read.
                    get
                    {
                        List<UnitObject> unitObjects = new List<UnitObject>();
                        // One entry: HCity.
                        unitObjects.AddRange(new UnitObject[] { new Units.HCity() });

                        return unitObjects;
                    }
                }

                /// <summary>
                /// Nesting lets HCity reach Jh.GetName() and lets UnitList name it as Units.HCity.
                /// </summary>
                public static class Units
                {
                    /// <summary>
                    /// The one unit under Jh, marked as a City.
                    /// </summary>
                    public class HCity : UnitObject
                    {
                        /// <summary>
                        /// License is rebuilt on every read through GetLicense.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }

                        /// <summary>
                        /// Returns license for testing and information.
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Jh.GetName() is qualified because the bare name here returns "h".
                            Licensing.CountyLicenseInformation countyLicense = new Licensing.CountyLicenseInformation(Jh.GetName(), UnitedStates.MI);

                            // For example: county "jh" in MI, unit "h", type City.
                            Licensing.LicenseInformation licenseInformation = new Licensing.LicenseInformation(countyLicense, GetName(), UnitType.City);

                            return licenseInformation;
                        }


                        /// <summary>
                        /// Get Name Method
                        /// </summary>
                        public override string Name
                        {
                            // Returns the static name "h" for instance callers.
                            get
                            {
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Gets the unit type.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            // Returns City for both instance and static callers.
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns the name of this object.
                        /// Written for quik access.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // This literal becomes both Name and the unit part of HCity's license.
                            return "h";
                        }
                        /// <summary>
                        /// returns the unittype of this object
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // City here and the City literal in GetLicense must stay the same.
                            return UnitType.City;
                        }
                    }

                }
            }
            /// <summary>
            /// A county entry with nine units, the largest list in this part apart from Oceana's.
            /// </summary>
            public class Emmet : CountyObject
            {
                public override LicenseInformation License
                {
                    // Each read returns a new record from GetLicense, and nothing is stored.
                    get
                    {
                        return GetLicense();
                    }
                }
                /// <summary>
                /// Returns license for testing and information.
                /// </summary>
                /// <returns></returns>
                public static LicenseInformation GetLicense()
                {
                    // The bare GetName binds to Emmet's own method, so the county part is "Emmet".
                    CountyLicenseInformation countyLicense = new CountyLicenseInformation(GetName(), UnitedStates.MI);

                    // For example: county "Emmet" in MI, unit "Emmet", type County.
                    LicenseInformation licenseInformation = new LicenseInformation(countyLicense, GetName(), UnitType.County);

                    return licenseInformation;
                }

                public override string Name
                {
                    // The instance name matches the static one, "Emmet".
                    get { return GetName(); }
                }
                /// <summary>
                /// Returns Emmet for tests and information.
                /// </summary>
                /// <returns></returns>
                public static string GetName()
                {
                    // Each of the nine unit classes below reads this literal as Emmet.GetName(),
                    // so a rename changes all their licenses.
                    return "Emmet";
                }
                /// <summary>
                /// Returns all Units for this county object.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    // Every read builds a new list and nine new unit objects, so callers can
                    // change the list freely.
                    get
                    {
                        List<UnitObject> unitObjects = new List<UnitObject>();
                        // Nine entries in a fixed order: HarborSpringsCity, then seven townships,
                        // then PellstonVillage. A nested class not named here is left out of the
                        // list.
                        unitObjects.AddRange(new UnitObject[] { new Units.HarborSpringsCity(), new Units.BearCreekTownship(), new Units.BlissTownship(), new Units.LittleTraverseTownship(), new Units.MckinleyTownship(), new Units.ResortTownship(), new Units.SpringvaleTownship(), new Units.WawatamTownship(), new Units.PellstonVillage() });

                        return unitObjects;
                    }
                }

                /// <summary>
                /// Nesting lets each unit write Emmet.GetName(), and lets UnitList name them as
                /// Units.X.
                /// </summary>
                public static class Units
                {
                    /// <summary>
                    /// Emmet's city entry, listed first in Emmet.UnitList.
                    /// </summary>
                    public class HarborSpringsCity : UnitObject
                    {
                        /// <summary>
                        /// Reading License calls GetLicense each time.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }

                        /// <summary>
                        /// Returns license for testing and information.
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified with Emmet, because the bare GetName here gives "Harbor
                            // Springs".
                            Licensing.CountyLicenseInformation countyLicense = new Licensing.CountyLicenseInformation(Emmet.GetName(), UnitedStates.MI);

                            // For example: county "Emmet" in MI, unit "Harbor Springs", type City.
                            Licensing.LicenseInformation licenseInformation = new Licensing.LicenseInformation(countyLicense, GetName(), UnitType.City);

                            return licenseInformation;
                        }


                        /// <summary>
                        /// Get Name Method
                        /// </summary>
                        public override string Name
                        {
                            // Instance callers get the same "Harbor Springs" as static callers.
                            get
                            {
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Gets the unit type.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            // Gives City both from an instance and from GetUnitType.
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns the name of this object.
                        /// Written for quik access.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // The space in the name is kept as is in Name and in the license.
                            return "Harbor Springs";
                        }
                        /// <summary>
                        /// returns the unittype of this object
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // City must equal the literal in GetLicense.
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// The first of Emmet's townships in UnitList order.
                    /// </summary>
                    public class BearCreekTownship : UnitObject
                    {
                        /// <summary>
                        /// Each read of License builds a new record.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }

                        /// <summary>
                        /// Returns license for testing and information.
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county name comes from Emmet, because the bare GetName would
                            // give "Bear Creek".
                            Licensing.CountyLicenseInformation countyLicense = new Licensing.CountyLicenseInformation(Emmet.GetName(), UnitedStates.MI);

                            // For example: county "Emmet" in MI, unit "Bear Creek", type Township.
                            Licensing.LicenseInformation licenseInformation = new Licensing.LicenseInformation(countyLicense, GetName(), UnitType.Township);

                            return licenseInformation;
                        }


                        /// <summary>
                        /// Get Name Method
                        /// </summary>
                        public override string Name
                        {
                            // Forwards to GetName, giving "Bear Creek".
                            get
                            {
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Gets the unit type.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            // Forwards to GetUnitType, giving Township.
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns the name of this object.
                        /// Written for quik access.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // This literal is used for both Name and the license's unit part.
                            return "Bear Creek";
                        }
                        /// <summary>
                        /// returns the unittype of this object
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Township here and in GetLicense must stay the same.
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Emmet's second township in the list.
                    /// </summary>
                    public class BlissTownship : UnitObject
                    {
                        /// <summary>
                        /// No cached value: every read calls GetLicense.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }

                        /// <summary>
                        /// Returns license for testing and information.
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Emmet is qualified, because the bare GetName returns "Bliss".
                            Licensing.CountyLicenseInformation countyLicense = new Licensing.CountyLicenseInformation(Emmet.GetName(), UnitedStates.MI);

                            // For example: county "Emmet" in MI, unit "Bliss", type Township.
                            Licensing.LicenseInformation licenseInformation = new Licensing.LicenseInformation(countyLicense, GetName(), UnitType.Township);

                            return licenseInformation;
                        }


                        /// <summary>
                        /// Get Name Method
                        /// </summary>
                        public override string Name
                        {
                            // Instance and static names agree: "Bliss".
                            get
                            {
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Gets the unit type.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            // Instance and static types agree: Township.
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns the name of this object.
                        /// Written for quik access.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // Renaming here changes both Name and the license.
                            return "Bliss";
                        }
                        /// <summary>
                        /// returns the unittype of this object
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Must match the Township literal in GetLicense.
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Emmet's third township in the list.
                    /// </summary>
                    public class LittleTraverseTownship : UnitObject
                    {
                        /// <summary>
                        /// Each read of License calls GetLicense.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }

                        /// <summary>
                        /// Returns license for testing and information.
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county comes from Emmet, because the bare GetName here returns
                            // "Little Traverse".
                            Licensing.CountyLicenseInformation countyLicense = new Licensing.CountyLicenseInformation(Emmet.GetName(), UnitedStates.MI);

                            // For example: county "Emmet" in MI, unit "Little Traverse", type
                            // Township.
                            Licensing.LicenseInformation licenseInformation = new Licensing.LicenseInformation(countyLicense, GetName(), UnitType.Township);

                            return licenseInformation;
                        }


                        /// <summary>
                        /// Get Name Method
                        /// </summary>
                        public override string Name
                        {
                            // Returns the static "Little Traverse" for instance callers.
                            get
                            {
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Gets the unit type.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            // Returns Township for instance callers.
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns the name of this object.
                        /// Written for quik access.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // The two-word name with a space is passed unchanged into the license.
                            return "Little Traverse";
                        }
                        /// <summary>
                        /// returns the unittype of this object
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Township must match the literal passed in GetLicense.
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Emmet's fourth township. The class name is spelled Mckinley while its name
                    /// string is "McKinley".
                    /// </summary>
                    public class MckinleyTownship : UnitObject
                    {
                        /// <summary>
                        /// License is rebuilt on each read.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }

                        /// <summary>
                        /// Returns license for testing and information.
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Emmet is qualified, since the bare GetName here gives "McKinley".
                            Licensing.CountyLicenseInformation countyLicense = new Licensing.CountyLicenseInformation(Emmet.GetName(), UnitedStates.MI);

                            // For example: county "Emmet" in MI, unit "McKinley", type Township.
                            Licensing.LicenseInformation licenseInformation = new Licensing.LicenseInformation(countyLicense, GetName(), UnitType.Township);

                            return licenseInformation;
                        }


                        /// <summary>
                        /// Get Name Method
                        /// </summary>
                        public override string Name
                        {
                            // Instance callers see "McKinley", the string, not the class name's
                            // spelling.
                            get
                            {
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Gets the unit type.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            // Forwards to GetUnitType, giving Township.
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns the name of this object.
                        /// Written for quik access.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // The capital K here is what callers and the license see, whatever the
                            // class name's casing.
                            return "McKinley";
                        }
                        /// <summary>
                        /// returns the unittype of this object
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Township must agree with GetLicense's literal.
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Emmet's fifth township in the list.
                    /// </summary>
                    public class ResortTownship : UnitObject
                    {
                        /// <summary>
                        /// Each read calls GetLicense again.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }

                        /// <summary>
                        /// Returns license for testing and information.
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county part comes from Emmet, since the bare GetName gives
                            // "Resort".
                            Licensing.CountyLicenseInformation countyLicense = new Licensing.CountyLicenseInformation(Emmet.GetName(), UnitedStates.MI);

                            // For example: county "Emmet" in MI, unit "Resort", type Township.
                            Licensing.LicenseInformation licenseInformation = new Licensing.LicenseInformation(countyLicense, GetName(), UnitType.Township);

                            return licenseInformation;
                        }


                        /// <summary>
                        /// Get Name Method
                        /// </summary>
                        public override string Name
                        {
                            // Returns the static name, "Resort".
                            get
                            {
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Gets the unit type.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            // Returns the static type, Township.
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns the name of this object.
                        /// Written for quik access.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // This single literal feeds Name and the license.
                            return "Resort";
                        }
                        /// <summary>
                        /// returns the unittype of this object
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Must stay equal to the Township in GetLicense.
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Emmet's sixth township in the list.
                    /// </summary>
                    public class SpringvaleTownship : UnitObject
                    {
                        /// <summary>
                        /// License is recomputed on every read.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }

                        /// <summary>
                        /// Returns license for testing and information.
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Emmet.GetName() is qualified, because the bare call returns
                            // "Springvale".
                            Licensing.CountyLicenseInformation countyLicense = new Licensing.CountyLicenseInformation(Emmet.GetName(), UnitedStates.MI);

                            // For example: county "Emmet" in MI, unit "Springvale", type Township.
                            Licensing.LicenseInformation licenseInformation = new Licensing.LicenseInformation(countyLicense, GetName(), UnitType.Township);

                            return licenseInformation;
                        }


                        /// <summary>
                        /// Get Name Method
                        /// </summary>
                        public override string Name
                        {
                            // Gives "Springvale" for instances taken from Emmet.UnitList.
                            get
                            {
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Gets the unit type.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            // Gives Township for those same instances.
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns the name of this object.
                        /// Written for quik access.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // Renaming here moves both Name and the license's unit part.
                            return "Springvale";
                        }
                        /// <summary>
                        /// returns the unittype of this object
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Keep equal to the literal in GetLicense.
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Emmet's seventh and last township, listed just before the village.
                    /// </summary>
                    public class WawatamTownship : UnitObject
                    {
                        /// <summary>
                        /// A new record is built each time License is read.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }

                        /// <summary>
                        /// Returns license for testing and information.
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county comes from Emmet, since the bare GetName gives "Wawatam".
                            Licensing.CountyLicenseInformation countyLicense = new Licensing.CountyLicenseInformation(Emmet.GetName(), UnitedStates.MI);

                            // For example: county "Emmet" in MI, unit "Wawatam", type Township.
                            Licensing.LicenseInformation licenseInformation = new Licensing.LicenseInformation(countyLicense, GetName(), UnitType.Township);

                            return licenseInformation;
                        }


                        /// <summary>
                        /// Get Name Method
                        /// </summary>
                        public override string Name
                        {
                            // Instance name equals the static "Wawatam".
                            get
                            {
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Gets the unit type.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            // Instance type equals the static Township.
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns the name of this object.
                        /// Written for quik access.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // Used for both Name and the license's unit part.
                            return "Wawatam";
                        }
                        /// <summary>
                        /// returns the unittype of this object
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Must match GetLicense's Township literal.
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Emmet's village, listed last in Emmet.UnitList.
                    /// </summary>
                    public class PellstonVillage : UnitObject
                    {
                        /// <summary>
                        /// Each read of License builds a new record.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }

                        /// <summary>
                        /// Returns license for testing and information.
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county part names Emmet: the village shares the county record
                            // with the townships.
                            Licensing.CountyLicenseInformation countyLicense = new Licensing.CountyLicenseInformation(Emmet.GetName(), UnitedStates.MI);

                            // The type is Village. For example: county "Emmet" in MI, unit
                            // "Pellston", type Village.
                            Licensing.LicenseInformation licenseInformation = new Licensing.LicenseInformation(countyLicense, GetName(), UnitType.Village);

                            return licenseInformation;
                        }


                        /// <summary>
                        /// Get Name Method
                        /// </summary>
                        public override string Name
                        {
                            // Instance callers get "Pellston".
                            get
                            {
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Gets the unit type.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            // Instance callers get Village.
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns the name of this object.
                        /// Written for quik access.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // This literal feeds both Name and the license's unit part.
                            return "Pellston";
                        }
                        /// <summary>
                        /// returns the unittype of this object
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Village here must equal the Village literal in GetLicense.
                            return UnitType.Village;
                        }
                    }

                }
            }
            public partial class Oceana : CountyObject
            {
                public override LicenseInformation License
                {
                    // Each read of License calls GetLicense, with nothing cached.
                    get
                    {
                        return GetLicense();
                    }
                }
                /// <summary>
                /// Returns license for testing and information.
                /// </summary>
                /// <returns></returns>
                public static LicenseInformation GetLicense()
                {
                    // The bare GetName binds to Oceana's own method, so the county part is
                    // "Oceana".
                    CountyLicenseInformation countyLicense = new CountyLicenseInformation(GetName(), UnitedStates.MI);

                    // For example: county "Oceana" in MI, unit "Oceana", type County.
                    LicenseInformation licenseInformation = new LicenseInformation(countyLicense, GetName(), UnitType.County);

                    return licenseInformation;
                }

                public override string Name
                {
                    // Instance and static names both give "Oceana".
                    get { return GetName(); }
                }
                /// <summary>
                /// Returns Oceana for tests and information.
                /// </summary>
                /// <returns></returns>
                public static string GetName()
                {
                    // The unit classes below read this literal as Oceana.GetName(), so a rename
                    // reaches all their licenses.
                    return "Oceana";
                }
                /// <summary>
                /// Returns all Units for this county object.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    // Each read builds a new list and twenty-three new unit objects.
                    get
                    {
                        List<UnitObject> unitObjects = new List<UnitObject>();
                        // Twenty-three entries in a fixed order, cities first and the classes
                        // ending in Village last. Hart and Leavitt each appear twice, once as a
                        // city class and once as a township class.
                        unitObjects.AddRange(new UnitObject[] { new Units.HartCity(), new Units.LeavittCity(), new Units.BenonaTownship(), new Units.ClaybanksTownship(), new Units.ColfaxTownship(), new Units.CrystalTownship(), new Units.ElbridgeTownship(), new Units.FerryTownship(), new Units.GoldenTownship(), new Units.GrantTownship(), new Units.GreenwoodTownship(), new Units.HartTownship(), new Units.LeavittTownship(), new Units.NewfieldTownship(), new Units.OttoTownship(), new Units.PentwaterTownship(), new Units.ShelbyTownship(), new Units.TownshipOfShelbyTownship(), new Units.WeareTownship(), new Units.NewEraVillage(), new Units.PentwaterVillage(), new Units.ShelbyVillage(), new Units.WalkervilleVillage() });

                        // The caller owns the returned list, and Oceana keeps no reference to it.
                        return unitObjects;
                    }
                }

                public static partial class Units
                {
                    /// <summary>
                    /// Oceana's first city. It shares the name "Hart" with HartTownship, so only
                    /// the unit type tells their licenses apart.
                    /// </summary>
                    public class HartCity : UnitObject
                    {
                        /// <summary>
                        /// License is rebuilt on each read.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }

                        /// <summary>
                        /// Returns license for testing and information.
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified with Oceana, since the bare GetName here gives "Hart".
                            Licensing.CountyLicenseInformation countyLicense = new Licensing.CountyLicenseInformation(Oceana.GetName(), UnitedStates.MI);

                            // For example: county "Oceana" in MI, unit "Hart", type City.
                            // HartTownship's license differs only in Township.
                            Licensing.LicenseInformation licenseInformation = new Licensing.LicenseInformation(countyLicense, GetName(), UnitType.City);

                            return licenseInformation;
                        }

                        /// <summary>
                        /// Get Name Method
                        /// </summary>
                        public override string Name
                        {
                            // Instance callers get "Hart", the same string HartTownship returns.
                            get
                            {
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Gets the unit type.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            // City is what separates this instance from a HartTownship instance
                            // with the same Name.
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns the name of this object.
                        /// Written for quik access.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // Same literal as HartTownship.GetName: code keyed on name alone
                            // cannot tell the two apart.
                            return "Hart";
                        }
                        /// <summary>
                        /// returns the unittype of this object
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // City must match GetLicense's literal, and it is what distinguishes
                            // this unit from HartTownship.
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// Oceana's second city, listed before the townships.
                    /// </summary>
                    public class LeavittCity : UnitObject
                    {
                        /// <summary>
                        /// A new license on every read.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }

                        /// <summary>
                        /// Returns license for testing and information.
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Oceana is qualified, since the bare GetName returns "Leavitt".
                            Licensing.CountyLicenseInformation countyLicense = new Licensing.CountyLicenseInformation(Oceana.GetName(), UnitedStates.MI);

                            // For example: county "Oceana" in MI, unit "Leavitt", type City.
                            Licensing.LicenseInformation licenseInformation = new Licensing.LicenseInformation(countyLicense, GetName(), UnitType.City);

                            return licenseInformation;
                        }


                        /// <summary>
                        /// Get Name Method
                        /// </summary>
                        public override string Name
                        {
                            // Returns "Leavitt" for instance callers.
                            get
                            {
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Gets the unit type.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            // Returns City for instance callers.
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns the name of this object.
                        /// Written for quik access.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // This literal feeds Name and the license's unit part.
                            return "Leavitt";
                        }
                        /// <summary>
                        /// returns the unittype of this object
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // City must agree with the literal in GetLicense.
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// The first of Oceana's townships in UnitList order.
                    /// </summary>
                    public class BenonaTownship : UnitObject
                    {
                        /// <summary>
                        /// Each read of License builds anew.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }

                        /// <summary>
                        /// Returns license for testing and information.
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county comes from Oceana, since the bare call here gives
                            // "Benona".
                            Licensing.CountyLicenseInformation countyLicense = new Licensing.CountyLicenseInformation(Oceana.GetName(), UnitedStates.MI);

                            // For example: county "Oceana" in MI, unit "Benona", type Township.
                            Licensing.LicenseInformation licenseInformation = new Licensing.LicenseInformation(countyLicense, GetName(), UnitType.Township);

                            return licenseInformation;
                        }


                        /// <summary>
                        /// Get Name Method
                        /// </summary>
                        public override string Name
                        {
                            // Instance name matches the static "Benona".
                            get
                            {
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Gets the unit type.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            // Instance type matches the static Township.
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns the name of this object.
                        /// Written for quik access.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // Renaming here changes Name and the license together.
                            return "Benona";
                        }
                        /// <summary>
                        /// returns the unittype of this object
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Keep equal to GetLicense's Township.
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Oceana's second township in the list.
                    /// </summary>
                    public class ClaybanksTownship : UnitObject
                    {
                        /// <summary>
                        /// License is recomputed on every read.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }

                        /// <summary>
                        /// Returns license for testing and information.
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified with Oceana, because the bare GetName gives "Claybanks".
                            Licensing.CountyLicenseInformation countyLicense = new Licensing.CountyLicenseInformation(Oceana.GetName(), UnitedStates.MI);

                            // For example: county "Oceana" in MI, unit "Claybanks", type Township.
                            Licensing.LicenseInformation licenseInformation = new Licensing.LicenseInformation(countyLicense, GetName(), UnitType.Township);

                            return licenseInformation;
                        }


                        /// <summary>
                        /// Get Name Method
                        /// </summary>
                        public override string Name
                        {
                            // Returns "Claybanks" for instances.
                            get
                            {
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Gets the unit type.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            // Returns Township for instances.
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns the name of this object.
                        /// Written for quik access.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // One literal for both Name and the license.
                            return "Claybanks";
                        }
                        /// <summary>
                        /// returns the unittype of this object
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Must match the literal in GetLicense.
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Oceana's third township in the list.
                    /// </summary>
                    public class ColfaxTownship : UnitObject
                    {
                        /// <summary>
                        /// Each read calls GetLicense.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }

                        /// <summary>
                        /// Returns license for testing and information.
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county part is Oceana, not the bare "Colfax".
                            Licensing.CountyLicenseInformation countyLicense = new Licensing.CountyLicenseInformation(Oceana.GetName(), UnitedStates.MI);

                            // For example: county "Oceana" in MI, unit "Colfax", type Township.
                            Licensing.LicenseInformation licenseInformation = new Licensing.LicenseInformation(countyLicense, GetName(), UnitType.Township);

                            return licenseInformation;
                        }


                        /// <summary>
                        /// Get Name Method
                        /// </summary>
                        public override string Name
                        {
                            // Forwards to give "Colfax".
                            get
                            {
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Gets the unit type.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            // Forwards to give Township.
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns the name of this object.
                        /// Written for quik access.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // Feeds both Name and the license's unit part.
                            return "Colfax";
                        }
                        /// <summary>
                        /// returns the unittype of this object
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Keep in step with GetLicense's literal.
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Oceana's fourth township in the list.
                    /// </summary>
                    public class CrystalTownship : UnitObject
                    {
                        /// <summary>
                        /// A new record on each read.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }

                        /// <summary>
                        /// Returns license for testing and information.
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified with Oceana, since the bare GetName is "Crystal".
                            Licensing.CountyLicenseInformation countyLicense = new Licensing.CountyLicenseInformation(Oceana.GetName(), UnitedStates.MI);

                            // For example: county "Oceana" in MI, unit "Crystal", type Township.
                            Licensing.LicenseInformation licenseInformation = new Licensing.LicenseInformation(countyLicense, GetName(), UnitType.Township);

                            return licenseInformation;
                        }


                        /// <summary>
                        /// Get Name Method
                        /// </summary>
                        public override string Name
                        {
                            // Instance callers see "Crystal".
                            get
                            {
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Gets the unit type.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            // Instance callers see Township.
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns the name of this object.
                        /// Written for quik access.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // Used for Name and for the license alike.
                            return "Crystal";
                        }
                        /// <summary>
                        /// returns the unittype of this object
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Must equal GetLicense's Township.
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Oceana's fifth township in the list.
                    /// </summary>
                    public class ElbridgeTownship : UnitObject
                    {
                        /// <summary>
                        /// License is rebuilt each time it is read.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }

                        /// <summary>
                        /// Returns license for testing and information.
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county comes from Oceana, since the bare call gives "Elbridge".
                            Licensing.CountyLicenseInformation countyLicense = new Licensing.CountyLicenseInformation(Oceana.GetName(), UnitedStates.MI);

                            // For example: county "Oceana" in MI, unit "Elbridge", type Township.
                            Licensing.LicenseInformation licenseInformation = new Licensing.LicenseInformation(countyLicense, GetName(), UnitType.Township);

                            return licenseInformation;
                        }


                        /// <summary>
                        /// Get Name Method
                        /// </summary>
                        public override string Name
                        {
                            // Returns the static name "Elbridge".
                            get
                            {
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Gets the unit type.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            // Returns the static type Township.
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns the name of this object.
                        /// Written for quik access.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // Renaming here changes both Name and the license.
                            return "Elbridge";
                        }
                        /// <summary>
                        /// returns the unittype of this object
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Keep equal to the literal passed in GetLicense.
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Oceana's sixth township in the list.
                    /// </summary>
                    public class FerryTownship : UnitObject
                    {
                        /// <summary>
                        /// Each read calls GetLicense again.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }

                        /// <summary>
                        /// Returns license for testing and information.
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified with Oceana, because the bare GetName returns "Ferry".
                            Licensing.CountyLicenseInformation countyLicense = new Licensing.CountyLicenseInformation(Oceana.GetName(), UnitedStates.MI);

                            // For example: county "Oceana" in MI, unit "Ferry", type Township.
                            Licensing.LicenseInformation licenseInformation = new Licensing.LicenseInformation(countyLicense, GetName(), UnitType.Township);

                            return licenseInformation;
                        }


                        /// <summary>
                        /// Get Name Method
                        /// </summary>
                        public override string Name
                        {
                            // Gives "Ferry" for instance callers.
                            get
                            {
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Gets the unit type.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            // Gives Township for instance callers.
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns the name of this object.
                        /// Written for quik access.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // This literal feeds Name and the license.
                            return "Ferry";
                        }
                        /// <summary>
                        /// returns the unittype of this object
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Must match GetLicense's literal.
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Oceana's seventh township in the list.
                    /// </summary>
                    public class GoldenTownship : UnitObject
                    {
                        /// <summary>
                        /// A fresh license on each read.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }

                        /// <summary>
                        /// Returns license for testing and information.
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county is Oceana, since the bare GetName gives "Golden".
                            Licensing.CountyLicenseInformation countyLicense = new Licensing.CountyLicenseInformation(Oceana.GetName(), UnitedStates.MI);

                            // For example: county "Oceana" in MI, unit "Golden", type Township.
                            Licensing.LicenseInformation licenseInformation = new Licensing.LicenseInformation(countyLicense, GetName(), UnitType.Township);

                            return licenseInformation;
                        }


                        /// <summary>
                        /// Get Name Method
                        /// </summary>
                        public override string Name
                        {
                            // Returns "Golden".
                            get
                            {
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Gets the unit type.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            // Returns Township.
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns the name of this object.
                        /// Written for quik access.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // Shared by Name and the license's unit part.
                            return "Golden";
                        }
                        /// <summary>
                        /// returns the unittype of this object
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Keep equal to GetLicense's Township.
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Oceana's eighth township in the list.
                    /// </summary>
                    public class GrantTownship : UnitObject
                    {
                        /// <summary>
                        /// License is recomputed per read.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }

                        /// <summary>
                        /// Returns license for testing and information.
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified with Oceana, since the bare GetName gives "Grant".
                            Licensing.CountyLicenseInformation countyLicense = new Licensing.CountyLicenseInformation(Oceana.GetName(), UnitedStates.MI);

                            // For example: county "Oceana" in MI, unit "Grant", type Township.
                            Licensing.LicenseInformation licenseInformation = new Licensing.LicenseInformation(countyLicense, GetName(), UnitType.Township);

                            return licenseInformation;
                        }


                        /// <summary>
                        /// Get Name Method
                        /// </summary>
                        public override string Name
                        {
                            // Instance callers get "Grant".
                            get
                            {
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Gets the unit type.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            // Instance callers get Township.
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns the name of this object.
                        /// Written for quik access.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // Feeds both Name and the license.
                            return "Grant";
                        }
                        /// <summary>
                        /// returns the unittype of this object
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Must stay equal to GetLicense's literal.
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Oceana's ninth township in the list.
                    /// </summary>
                    public class GreenwoodTownship : UnitObject
                    {
                        /// <summary>
                        /// Each read of License builds anew.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }

                        /// <summary>
                        /// Returns license for testing and information.
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county part is Oceana, not the bare "Greenwood".
                            Licensing.CountyLicenseInformation countyLicense = new Licensing.CountyLicenseInformation(Oceana.GetName(), UnitedStates.MI);

                            // For example: county "Oceana" in MI, unit "Greenwood", type Township.
                            Licensing.LicenseInformation licenseInformation = new Licensing.LicenseInformation(countyLicense, GetName(), UnitType.Township);

                            return licenseInformation;
                        }


                        /// <summary>
                        /// Get Name Method
                        /// </summary>
                        public override string Name
                        {
                            // Returns "Greenwood".
                            get
                            {
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Gets the unit type.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            // Returns Township.
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns the name of this object.
                        /// Written for quik access.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // One literal for Name and the license.
                            return "Greenwood";
                        }
                        /// <summary>
                        /// returns the unittype of this object
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Keep in step with GetLicense.
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// The township counterpart of HartCity. Both return "Hart" as their name, so
                    /// their licenses differ only in UnitType.
                    /// </summary>
                    public class HartTownship : UnitObject
                    {
                        /// <summary>
                        /// Each read of License builds a new record.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }

                        /// <summary>
                        /// Returns license for testing and information.
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified with Oceana, since the bare GetName here gives "Hart".
                            Licensing.CountyLicenseInformation countyLicense = new Licensing.CountyLicenseInformation(Oceana.GetName(), UnitedStates.MI);

                            // For example: county "Oceana" in MI, unit "Hart", type Township,
                            // which differs from HartCity's license only in the type.
                            Licensing.LicenseInformation licenseInformation = new Licensing.LicenseInformation(countyLicense, GetName(), UnitType.Township);

                            return licenseInformation;
                        }


                        /// <summary>
                        /// Get Name Method
                        /// </summary>
                        public override string Name
                        {
                            // Gives "Hart", the same string as a HartCity instance, so callers
                            // that need to tell them apart must also check UnitType.
                            get
                            {
                                return GetName();
                            }
                        }
                        /// <summary>
                        /// Gets the unit type.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            // Township is the only value that separates this instance from
                            // HartCity.
                            get
                            {
                                return GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns the name of this object.
                        /// Written for quik access.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName()
                        {
                            // Identical to HartCity's literal, so a lookup by name alone would
                            // match both units.
                            return "Hart";
                        }
                        /// <summary>
                        /// returns the unittype of this object
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType()
                        {
                            // Must match GetLicense's Township, and it is the field that
                            // distinguishes this unit from HartCity.
                            return UnitType.Township;
                        }
                    }
                    public partial class LeavittTownship : UnitObject
                    {
                        /// <summary>
                        /// Each read of License calls GetLicense, with nothing cached.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }

                        /// <summary>
                        /// Returns license for testing and information.
                        /// </summary>
                        /// <returns></returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified with Oceana, because the bare GetName in this class
                            // returns LeavittTownship's own name.
                            Licensing.CountyLicenseInformation countyLicense = new Licensing.CountyLicenseInformation(Oceana.GetName(), UnitedStates.MI);

                            // The bare GetName binds to LeavittTownship's own method, not
                            // LeavittCity's, and the type is Township, so this license is kept
                            // apart from LeavittCity's.
                            Licensing.LicenseInformation licenseInformation = new Licensing.LicenseInformation(countyLicense, GetName(), UnitType.Township);

                            // Returns a newly constructed record on each call.
                            return licenseInformation;
                        }

                        /// <summary>
                        /// Get Name Method
                        /// </summary>
                        public override string Name
                        {
                            // Forwards to this class's static GetName, so instance and static
                            // callers get the same name.
                            get
                            {
                                return GetName();
                            }
                        }
                    }
                }
            }
        }
    }
}
