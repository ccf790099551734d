/*
 * Defines the local government units of two Michigan counties, St. Joseph and Genesee, as nested
 * classes. Each class pairs a fixed display name with a UnitType and builds a LicenseInformation
 * from them. Each unit class has static GetName, GetUnitType and GetLicense, so callers can reach
 * its data without an instance. Its instance overrides of Name, UnitType and, where declared,
 * License forward to those statics, for code that handles units through the UnitObject base.
 * GetLicense first wraps the owning county's name and UnitedStates.MI in a
 * CountyLicenseInformation, then adds the unit's own name and type. Genesee also describes itself
 * as a County-type license and returns a newly built list of its unit instances through UnitList;
 * nothing is cached, so each GetLicense or UnitList call constructs new objects.
 */
using MelveTor.Licensing;
using System.Collections.Generic;

namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan
            : StateObject
        {

            public partial class StJoseph
                : CountyObject
            {

                public static partial class Units
                {

                    public partial class BurrOakCity
                        : UnitObject
                    {
                        /// <summary>
                        /// Builds the license in two steps. The county part comes from
                        /// StJoseph.GetName() plus UnitedStates.MI, and the unit part from this
                        /// class's own GetName and GetUnitType. For this class the result pairs the
                        /// St. Joseph county part with "Burr Oak" and UnitType.City. It is public
                        /// and static, so a caller can get the license without creating a
                        /// BurrOakCity.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // The county name is read from StJoseph.GetName() rather than written
                            // out as a literal. Changing it there changes the county part of every
                            // St. Joseph unit license built in this file, because each of those
                            // GetLicense methods makes this same call.
                            var countyLicense = new CountyLicenseInformation(StJoseph.GetName(), UnitedStates.MI);
                            // The static getters are used here, not the Name and UnitType
                            // properties, because a static method has no instance to read them
                            // from. The constructor takes its arguments in the order county part,
                            // unit name, unit type.
                            var license = new LicenseInformation(countyLicense, BurrOakCity.GetName(), BurrOakCity.GetUnitType());
                            return license;
                        }
                        /// <summary>
                        /// Forwards to the static GetName, so code that holds an instance and code
                        /// that calls the static method see the same string.
                        /// </summary>
                        public override string Name
                        {
                            get
                            {
                                return BurrOakCity.GetName();
                            }
                        }

                        /// <summary>
                        /// This type is the only thing that separates this unit from
                        /// BurrOakTownship. Both report the name "Burr Oak", so a lookup must
                        /// compare UnitType.City against UnitType.Township to tell them apart.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get
                            {
                                return BurrOakCity.GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Returns the plain place name with no unit-type suffix. The "City" in the
                        /// class name is carried by GetUnitType instead.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Burr Oak";
                        }
                        /// <summary>
                        /// Fixed value with no inputs and no failure path; the Name/UnitType pair
                        /// of this class and the license built from them all rest on it.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    public partial class SturgisCity
                        : UnitObject
                    {
                        /// <summary>
                        /// Lets code that holds the unit as a UnitObject get its license. Nothing
                        /// is stored: each read goes through the static GetLicense and builds a new
                        /// license.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return SturgisCity.GetLicense();
                            }
                        }
                        /// <summary>
                        /// Same two-step construction as the other St. Joseph units. It produces
                        /// the St. Joseph county part with UnitedStates.MI, then adds "Sturgis" and
                        /// UnitType.City.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var countyLicense = new CountyLicenseInformation(StJoseph.GetName(), UnitedStates.MI);
                            var license = new LicenseInformation(countyLicense, SturgisCity.GetName(), SturgisCity.GetUnitType());
                            return license;
                        }
                        /// <summary>
                        /// Instance view of the static name; it has no backing field, so it cannot
                        /// drift from GetName.
                        /// </summary>
                        public override string Name
                        {
                            get
                            {
                                return SturgisCity.GetName();
                            }
                        }

                        public override UnitType UnitType
                        {
                            get
                            {
                                return SturgisCity.GetUnitType();
                            }
                        }

                        /// <summary>
                        /// SturgisTownship returns the same text "Sturgis". Matching units by name
                        /// alone would find two results, so the UnitType must be compared as well.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Sturgis";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    public partial class ThreeRiversCity
                        : UnitObject
                    {
                        /// <summary>
                        /// Instance route to the license, rebuilt on each read from the static
                        /// GetLicense below.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return ThreeRiversCity.GetLicense();
                            }
                        }
                        /// <summary>
                        /// Trace: the county part is (StJoseph.GetName(), UnitedStates.MI) and the
                        /// unit part is ("Three Rivers", UnitType.City), giving one
                        /// LicenseInformation built around a new CountyLicenseInformation.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var countyLicense = new CountyLicenseInformation(StJoseph.GetName(), UnitedStates.MI);
                            var license = new LicenseInformation(countyLicense, ThreeRiversCity.GetName(), ThreeRiversCity.GetUnitType());
                            return license;
                        }
                        public override string Name
                        {
                            get
                            {
                                return ThreeRiversCity.GetName();
                            }
                        }

                        public override UnitType UnitType
                        {
                            get
                            {
                                return ThreeRiversCity.GetUnitType();
                            }
                        }

                        /// <summary>
                        /// The space in "Three Rivers" is part of the stored name, while the class
                        /// name drops it. The class name and the display name are therefore not
                        /// interchangeable as lookup keys.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Three Rivers";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    public partial class BurrOakTownship
                        : UnitObject
                    {
                        /// <summary>
                        /// Reads the license through the static method, so the instance and static
                        /// paths give matching content.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return BurrOakTownship.GetLicense();
                            }
                        }
                        /// <summary>
                        /// The result differs from BurrOakCity's license only in the type argument,
                        /// Township instead of City. The county part and the name are identical for
                        /// both.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var countyLicense = new CountyLicenseInformation(StJoseph.GetName(), UnitedStates.MI);
                            var license = new LicenseInformation(countyLicense, BurrOakTownship.GetName(), BurrOakTownship.GetUnitType());
                            return license;
                        }
                        public override string Name
                        {
                            get
                            {
                                return BurrOakTownship.GetName();
                            }
                        }

                        public override UnitType UnitType
                        {
                            get
                            {
                                return BurrOakTownship.GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Same literal as BurrOakCity.GetName(). The two are separate strings in
                        /// separate methods, so editing one leaves the other unchanged.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Burr Oak";
                        }
                        /// <summary>
                        /// Township, in contrast to UnitType.City for the Burr Oak class above;
                        /// this is the value that tells the two Burr Oak units apart.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    public partial class ConstantineTownship
                        : UnitObject
                    {
                        /// <summary>
                        /// Forwards to GetLicense; no license is kept on the instance.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return ConstantineTownship.GetLicense();
                            }
                        }
                        /// <summary>
                        /// County part: StJoseph.GetName() with UnitedStates.MI. Unit part:
                        /// "Constantine" with UnitType.Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var countyLicense = new CountyLicenseInformation(StJoseph.GetName(), UnitedStates.MI);
                            var license = new LicenseInformation(countyLicense, ConstantineTownship.GetName(), ConstantineTownship.GetUnitType());
                            return license;
                        }
                        public override string Name
                        {
                            get
                            {
                                return ConstantineTownship.GetName();
                            }
                        }

                        public override UnitType UnitType
                        {
                            get
                            {
                                return ConstantineTownship.GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Among the classes in this file, only this one returns "Constantine", so
                        /// within them the name alone is enough to find it.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Constantine";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    public partial class FabiusTownship
                        : UnitObject
                    {
                        /// <summary>
                        /// Rebuilds the license on each read by delegating to the static
                        /// GetLicense.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return FabiusTownship.GetLicense();
                            }
                        }
                        /// <summary>
                        /// Follows the shared St. Joseph pattern: the county part is built from
                        /// StJoseph.GetName(), then combined with "Fabius" and UnitType.Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var countyLicense = new CountyLicenseInformation(StJoseph.GetName(), UnitedStates.MI);
                            var license = new LicenseInformation(countyLicense, FabiusTownship.GetName(), FabiusTownship.GetUnitType());
                            return license;
                        }
                        public override string Name
                        {
                            get
                            {
                                return FabiusTownship.GetName();
                            }
                        }

                        public override UnitType UnitType
                        {
                            get
                            {
                                return FabiusTownship.GetUnitType();
                            }
                        }

                        public static string GetName()
                        {
                            return "Fabius";
                        }
                        /// <summary>
                        /// Constant type for this unit. Because GetLicense reads it through this
                        /// method, changing it here also changes the license.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    public partial class FawnRiverTownship
                        : UnitObject
                    {
                        /// <summary>
                        /// Instance access to the static license; each read returns a newly
                        /// constructed LicenseInformation.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return FawnRiverTownship.GetLicense();
                            }
                        }
                        /// <summary>
                        /// Produces a license for "Fawn River" as a Township under the St. Joseph
                        /// county part built with UnitedStates.MI.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var countyLicense = new CountyLicenseInformation(StJoseph.GetName(), UnitedStates.MI);
                            var license = new LicenseInformation(countyLicense, FawnRiverTownship.GetName(), FawnRiverTownship.GetUnitType());
                            return license;
                        }
                        public override string Name
                        {
                            get
                            {
                                return FawnRiverTownship.GetName();
                            }
                        }

                        public override UnitType UnitType
                        {
                            get
                            {
                                return FawnRiverTownship.GetUnitType();
                            }
                        }

                        public static string GetName()
                        {
                            // Two-word name stored with its space; the class name
                            // FawnRiverTownship has neither the space nor the same form.
                            return "Fawn River";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    public partial class FlorenceTownship
                        : UnitObject
                    {
                        /// <summary>
                        /// Delegates to the static method so that UnitObject-based callers and
                        /// static callers get equal content.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return FlorenceTownship.GetLicense();
                            }
                        }
                        /// <summary>
                        /// County part from StJoseph.GetName() and UnitedStates.MI, unit part
                        /// "Florence" with UnitType.Township. A new pair of objects is created on
                        /// every call.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var countyLicense = new CountyLicenseInformation(StJoseph.GetName(), UnitedStates.MI);
                            var license = new LicenseInformation(countyLicense, FlorenceTownship.GetName(), FlorenceTownship.GetUnitType());
                            return license;
                        }
                        public override string Name
                        {
                            get
                            {
                                return FlorenceTownship.GetName();
                            }
                        }

                        public override UnitType UnitType
                        {
                            get
                            {
                                return FlorenceTownship.GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Display name only; the township classification comes from GetUnitType.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Florence";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    public partial class FlowerfieldTownship
                        : UnitObject
                    {
                        /// <summary>
                        /// Forwards to GetLicense, so the license always reflects the current
                        /// GetName and GetUnitType values.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return FlowerfieldTownship.GetLicense();
                            }
                        }
                        /// <summary>
                        /// Same construction as the other St. Joseph units, yielding the county
                        /// part plus "Flowerfield" and UnitType.Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var countyLicense = new CountyLicenseInformation(StJoseph.GetName(), UnitedStates.MI);
                            var license = new LicenseInformation(countyLicense, FlowerfieldTownship.GetName(), FlowerfieldTownship.GetUnitType());
                            return license;
                        }
                        public override string Name
                        {
                            get
                            {
                                return FlowerfieldTownship.GetName();
                            }
                        }

                        public override UnitType UnitType
                        {
                            get
                            {
                                return FlowerfieldTownship.GetUnitType();
                            }
                        }

                        public static string GetName()
                        {
                            return "Flowerfield";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    public partial class LockportTownship
                        : UnitObject
                    {
                        /// <summary>
                        /// Instance entry point for the license; it holds no cached copy.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return LockportTownship.GetLicense();
                            }
                        }
                        /// <summary>
                        /// Builds the St. Joseph county part and adds "Lockport" with
                        /// UnitType.Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var countyLicense = new CountyLicenseInformation(StJoseph.GetName(), UnitedStates.MI);
                            var license = new LicenseInformation(countyLicense, LockportTownship.GetName(), LockportTownship.GetUnitType());
                            return license;
                        }
                        public override string Name
                        {
                            get
                            {
                                return LockportTownship.GetName();
                            }
                        }

                        public override UnitType UnitType
                        {
                            get
                            {
                                return LockportTownship.GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Fixed name read both by the Name property and by GetLicense.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Lockport";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    public partial class MendonTownship
                        : UnitObject
                    {
                        /// <summary>
                        /// Each read creates a new license through the static GetLicense.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return MendonTownship.GetLicense();
                            }
                        }
                        /// <summary>
                        /// Trace: (StJoseph.GetName(), MI) becomes the county part, then ("Mendon",
                        /// Township) completes the LicenseInformation.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var countyLicense = new CountyLicenseInformation(StJoseph.GetName(), UnitedStates.MI);
                            var license = new LicenseInformation(countyLicense, MendonTownship.GetName(), MendonTownship.GetUnitType());
                            return license;
                        }
                        public override string Name
                        {
                            get
                            {
                                return MendonTownship.GetName();
                            }
                        }

                        public override UnitType UnitType
                        {
                            get
                            {
                                return MendonTownship.GetUnitType();
                            }
                        }

                        public static string GetName()
                        {
                            return "Mendon";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    public partial class MottvilleTownship
                        : UnitObject
                    {
                        /// <summary>
                        /// Delegates to the static license builder; the property has no state of
                        /// its own.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return MottvilleTownship.GetLicense();
                            }
                        }
                        /// <summary>
                        /// County part from StJoseph.GetName() and UnitedStates.MI, unit part
                        /// "Mottville" with UnitType.Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var countyLicense = new CountyLicenseInformation(StJoseph.GetName(), UnitedStates.MI);
                            var license = new LicenseInformation(countyLicense, MottvilleTownship.GetName(), MottvilleTownship.GetUnitType());
                            return license;
                        }
                        public override string Name
                        {
                            get
                            {
                                return MottvilleTownship.GetName();
                            }
                        }

                        public override UnitType UnitType
                        {
                            get
                            {
                                return MottvilleTownship.GetUnitType();
                            }
                        }

                        public static string GetName()
                        {
                            return "Mottville";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    public partial class ParkTownship
                        : UnitObject
                    {
                        /// <summary>
                        /// Forwards to GetLicense so that license content follows GetName and
                        /// GetUnitType.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return ParkTownship.GetLicense();
                            }
                        }
                        /// <summary>
                        /// Combines the St. Joseph county part with "Park" and UnitType.Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var countyLicense = new CountyLicenseInformation(StJoseph.GetName(), UnitedStates.MI);
                            var license = new LicenseInformation(countyLicense, ParkTownship.GetName(), ParkTownship.GetUnitType());
                            return license;
                        }
                        public override string Name
                        {
                            get
                            {
                                return ParkTownship.GetName();
                            }
                        }

                        public override UnitType UnitType
                        {
                            get
                            {
                                return ParkTownship.GetUnitType();
                            }
                        }

                        public static string GetName()
                        {
                            return "Park";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    public partial class ShermanTownship
                        : UnitObject
                    {
                        /// <summary>
                        /// Instance view of the static license; every read constructs a new one.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return ShermanTownship.GetLicense();
                            }
                        }
                        /// <summary>
                        /// Produces the St. Joseph county part plus "Sherman" and
                        /// UnitType.Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var countyLicense = new CountyLicenseInformation(StJoseph.GetName(), UnitedStates.MI);
                            var license = new LicenseInformation(countyLicense, ShermanTownship.GetName(), ShermanTownship.GetUnitType());
                            return license;
                        }
                        public override string Name
                        {
                            get
                            {
                                return ShermanTownship.GetName();
                            }
                        }

                        public override UnitType UnitType
                        {
                            get
                            {
                                return ShermanTownship.GetUnitType();
                            }
                        }

                        public static string GetName()
                        {
                            return "Sherman";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    public partial class SturgisTownship
                        : UnitObject
                    {
                        /// <summary>
                        /// Delegates to the static GetLicense, which reads this class's name and
                        /// type.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return SturgisTownship.GetLicense();
                            }
                        }
                        /// <summary>
                        /// This license shares both its county part and its name "Sturgis" with
                        /// SturgisCity's license. Only the UnitType.Township argument differs.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var countyLicense = new CountyLicenseInformation(StJoseph.GetName(), UnitedStates.MI);
                            var license = new LicenseInformation(countyLicense, SturgisTownship.GetName(), SturgisTownship.GetUnitType());
                            return license;
                        }
                        public override string Name
                        {
                            get
                            {
                                return SturgisTownship.GetName();
                            }
                        }

                        public override UnitType UnitType
                        {
                            get
                            {
                                return SturgisTownship.GetUnitType();
                            }
                        }

                        public static string GetName()
                        {
                            // Duplicates SturgisCity's name. Code that keys units by name would
                            // collide here unless the unit type is part of the key.
                            return "Sturgis";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    public partial class WhitePigeonTownship
                        : UnitObject
                    {
                        /// <summary>
                        /// Forwards to the static method; no license is stored on the instance.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return WhitePigeonTownship.GetLicense();
                            }
                        }
                        /// <summary>
                        /// County part from StJoseph.GetName() and UnitedStates.MI, unit part
                        /// "White Pigeon" with UnitType.Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var countyLicense = new CountyLicenseInformation(StJoseph.GetName(), UnitedStates.MI);
                            var license = new LicenseInformation(countyLicense, WhitePigeonTownship.GetName(), WhitePigeonTownship.GetUnitType());
                            return license;
                        }
                        public override string Name
                        {
                            get
                            {
                                return WhitePigeonTownship.GetName();
                            }
                        }

                        public override UnitType UnitType
                        {
                            get
                            {
                                return WhitePigeonTownship.GetUnitType();
                            }
                        }

                        public static string GetName()
                        {
                            // WhitePigeonVillage returns the same "White Pigeon" text, so only
                            // Township versus Village separates these two units.
                            return "White Pigeon";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    public partial class ColonVillage
                        : UnitObject
                    {
                        /// <summary>
                        /// Rebuilds the license on each read through the static GetLicense.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return ColonVillage.GetLicense();
                            }
                        }
                        /// <summary>
                        /// Combines the St. Joseph county part with "Colon" and UnitType.Village,
                        /// the first unit in this county's group with the Village type.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var countyLicense = new CountyLicenseInformation(StJoseph.GetName(), UnitedStates.MI);
                            var license = new LicenseInformation(countyLicense, ColonVillage.GetName(), ColonVillage.GetUnitType());
                            return license;
                        }
                        public override string Name
                        {
                            get
                            {
                                return ColonVillage.GetName();
                            }
                        }

                        public override UnitType UnitType
                        {
                            get
                            {
                                return ColonVillage.GetUnitType();
                            }
                        }

                        public static string GetName()
                        {
                            return "Colon";
                        }
                        public static UnitType GetUnitType()
                        {
                            // Village classification; it reaches the license because GetLicense
                            // calls this method rather than repeating the value.
                            return UnitType.Village;
                        }
                    }
                    public partial class WhitePigeonVillage
                        : UnitObject
                    {
                        /// <summary>
                        /// Instance route to the static license builder.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return WhitePigeonVillage.GetLicense();
                            }
                        }
                        /// <summary>
                        /// Builds a license with the same county part and name as
                        /// WhitePigeonTownship's, but with UnitType.Village as the type.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var countyLicense = new CountyLicenseInformation(StJoseph.GetName(), UnitedStates.MI);
                            var license = new LicenseInformation(countyLicense, WhitePigeonVillage.GetName(), WhitePigeonVillage.GetUnitType());
                            return license;
                        }
                        public override string Name
                        {
                            get
                            {
                                return WhitePigeonVillage.GetName();
                            }
                        }

                        public override UnitType UnitType
                        {
                            get
                            {
                                return WhitePigeonVillage.GetUnitType();
                            }
                        }

                        public static string GetName()
                        {
                            // Same literal as WhitePigeonTownship.GetName(). The pair is told
                            // apart only by GetUnitType below.
                            return "White Pigeon";
                        }
                        public static UnitType GetUnitType()
                        {
                            // Village, in contrast to WhitePigeonTownship's Township; this is the
                            // only field-level difference between the two White Pigeon units.
                            return UnitType.Village;
                        }
                    }

                }
            }
            public partial class Genesee
                : CountyObject
            {
                /// <summary>
                /// Gives a Genesee instance a license for the county itself, built fresh by the
                /// static GetLicense on each read.
                /// </summary>
                public override LicenseInformation License
                {
                    get
                    {
                        return Genesee.GetLicense();
                    }
                }
                /// <summary>
                /// Describes the county as a licensed unit. The county part uses Genesee.GetName()
                /// with UnitedStates.MI, and the unit part repeats the same name with
                /// UnitType.County. The result reads as county "Genesee", unit "Genesee", type
                /// County.
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    var countyLicense = new CountyLicenseInformation(Genesee.GetName(), UnitedStates.MI);
                    // The type is passed directly as UnitType.County here instead of going through
                    // a getter method, as the unit classes do.
                    var license = new LicenseInformation(countyLicense, Genesee.GetName(), UnitType.County);
                    return license;
                }
                /// <summary>
                /// Instance view of the county name, always equal to the static GetName.
                /// </summary>
                public override string Name
                {
                    get
                    {
                        return Genesee.GetName();
                    }
                }

                /// <summary>
                /// The county name is read from here by the county's GetLicense and Name, and by
                /// the GetLicense methods of the Genesee units in this file. Renaming it here
                /// renames the county part of all those licenses.
                /// </summary>
                public static string GetName()
                {
                    return "Genesee";
                }

                /// <summary>
                /// Builds a new list on every read. Callers get new UnitObject instances each time
                /// and may add or remove entries without affecting later reads or other callers.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        // A new list for each call, so no list instance is shared between reads.
                        List<UnitObject> list = new List<UnitObject>();
                        // The 29 entries are grouped as 9 cities, then 17 townships, then 3
                        // villages, and keep that order in the result. Some names appear under
                        // more than one type; Davison, Fenton and Flushing are each both a city
                        // and a township. Consumers that key on the unit should therefore use the
                        // type as well as the name.
                        list.AddRange(new UnitObject[]
                        {
                            new Units.BurtonCity(),
                            new Units.ClioCity(),
                            new Units.DavisonCity(),
                            new Units.FentonCity(),
                            new Units.FlushingCity(),
                            new Units.GrandBlancCity(),
                            new Units.LindenCity(),
                            new Units.MontroseCity(),
                            new Units.SwartzCreekCity(),
                            new Units.ArgentineTownship(),
                            new Units.AtlasTownship(),
                            new Units.ClaytonTownship(),
                            new Units.DavisonTownship(),
                            new Units.FentonTownship(),
                            new Units.FlushingTownship(),
                            new Units.ForestTownship(),
                            new Units.GainesTownship(),
                            new Units.GeneseeTownship(),
                            new Units.GrandBlancTownship(),
                            new Units.MontroseCharterTownship(),
                            new Units.MontroseTownship(),
                            new Units.MtMorrisTownship(),
                            new Units.MundyTownship(),
                            new Units.RichfieldTownship(),
                            new Units.ThetfordTownship(),
                            new Units.ViennaTownship(),
                            new Units.GainesVillage(),
                            new Units.GoodrichVillage(),
                            new Units.OtisvilleVillage()
                        });
                        // The list is returned as built, with entries in the order of the array
                        // above.
                        return list;
                    }
                }
                public static partial class Units
                {
                    // City List
                    public partial class BurtonCity
                        : UnitObject
                    {
                        /// <summary>
                        /// Instance access to the license, rebuilt on each read from the static
                        /// GetLicense.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return BurtonCity.GetLicense();
                            }
                        }
                        /// <summary>
                        /// Genesee units build their county part from
                        /// Licensing.UnitList.Michigan.Genesee.GetName(), a path spelled out from
                        /// the Licensing namespace. It reaches the same GetName the county class
                        /// uses, so the county part matches the county's own license. This unit's
                        /// part is "Burton" with UnitType.City.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var countyLicense = new CountyLicenseInformation(Licensing.UnitList.Michigan.Genesee.GetName(), UnitedStates.MI);
                            var license = new LicenseInformation(countyLicense, BurtonCity.GetName(), BurtonCity.GetUnitType());
                            return license;
                        }
                        public override string Name
                        {
                            get
                            {
                                return BurtonCity.GetName();
                            }
                        }

                        public override UnitType UnitType
                        {
                            get
                            {
                                return BurtonCity.GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Fixed display name read by Name and GetLicense.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Burton";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    public partial class ClioCity
                        : UnitObject
                    {
                        /// <summary>
                        /// Forwards to the static GetLicense; no license is stored.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return ClioCity.GetLicense();
                            }
                        }
                        /// <summary>
                        /// Trace: the county part is (Genesee.GetName(), MI) and the unit part is
                        /// ("Clio", City), giving a new LicenseInformation on each call.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var countyLicense = new CountyLicenseInformation(Licensing.UnitList.Michigan.Genesee.GetName(), UnitedStates.MI);
                            var license = new LicenseInformation(countyLicense, ClioCity.GetName(), ClioCity.GetUnitType());
                            return license;
                        }
                        public override string Name
                        {
                            get
                            {
                                return ClioCity.GetName();
                            }
                        }

                        public override UnitType UnitType
                        {
                            get
                            {
                                return ClioCity.GetUnitType();
                            }
                        }

                        /// <summary>
                        /// The name "Clio" is returned by this class only among those in this file.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Clio";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    public partial class DavisonCity
                        : UnitObject
                    {
                        /// <summary>
                        /// Delegates to GetLicense, so the license follows GetName and GetUnitType.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return DavisonCity.GetLicense();
                            }
                        }
                        /// <summary>
                        /// Genesee county part with UnitedStates.MI, plus "Davison" and
                        /// UnitType.City.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var countyLicense = new CountyLicenseInformation(Licensing.UnitList.Michigan.Genesee.GetName(), UnitedStates.MI);
                            var license = new LicenseInformation(countyLicense, DavisonCity.GetName(), DavisonCity.GetUnitType());
                            return license;
                        }
                        public override string Name
                        {
                            get
                            {
                                return DavisonCity.GetName();
                            }
                        }

                        public override UnitType UnitType
                        {
                            get
                            {
                                return DavisonCity.GetUnitType();
                            }
                        }

                        /// <summary>
                        /// DavisonTownship returns the same "Davison". Lookups must use
                        /// UnitType.City to pick out this unit.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Davison";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    public partial class FentonCity
                        : UnitObject
                    {
                        /// <summary>
                        /// Instance route to the static license; each read creates a new one.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return FentonCity.GetLicense();
                            }
                        }
                        /// <summary>
                        /// Builds the Genesee county part and adds "Fenton" with UnitType.City.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var countyLicense = new CountyLicenseInformation(Licensing.UnitList.Michigan.Genesee.GetName(), UnitedStates.MI);
                            var license = new LicenseInformation(countyLicense, FentonCity.GetName(), FentonCity.GetUnitType());
                            return license;
                        }
                        public override string Name
                        {
                            get
                            {
                                return FentonCity.GetName();
                            }
                        }

                        public override UnitType UnitType
                        {
                            get
                            {
                                return FentonCity.GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Shared with FentonTownship, so the name alone does not identify this
                        /// unit.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Fenton";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    public partial class FlushingCity
                        : UnitObject
                    {
                        /// <summary>
                        /// Forwards to the static GetLicense for UnitObject-based callers.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return FlushingCity.GetLicense();
                            }
                        }
                        /// <summary>
                        /// Genesee county part plus "Flushing" and UnitType.City.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var countyLicense = new CountyLicenseInformation(Licensing.UnitList.Michigan.Genesee.GetName(), UnitedStates.MI);
                            var license = new LicenseInformation(countyLicense, FlushingCity.GetName(), FlushingCity.GetUnitType());
                            return license;
                        }
                        public override string Name
                        {
                            get
                            {
                                return FlushingCity.GetName();
                            }
                        }

                        public override UnitType UnitType
                        {
                            get
                            {
                                return FlushingCity.GetUnitType();
                            }
                        }

                        /// <summary>
                        /// FlushingTownship returns the same text; only the City type distinguishes
                        /// this one.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Flushing";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    public partial class GrandBlancCity
                        : UnitObject
                    {
                        /// <summary>
                        /// Delegates to GetLicense; the property holds no state.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GrandBlancCity.GetLicense();
                            }
                        }
                        /// <summary>
                        /// Combines the Genesee county part with "Grand Blanc" and UnitType.City.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var countyLicense = new CountyLicenseInformation(Licensing.UnitList.Michigan.Genesee.GetName(), UnitedStates.MI);
                            var license = new LicenseInformation(countyLicense, GrandBlancCity.GetName(), GrandBlancCity.GetUnitType());
                            return license;
                        }
                        public override string Name
                        {
                            get
                            {
                                return GrandBlancCity.GetName();
                            }
                        }

                        public override UnitType UnitType
                        {
                            get
                            {
                                return GrandBlancCity.GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Two-word name with its space kept; the class name GrandBlancCity drops
                        /// it.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Grand Blanc";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    public partial class LindenCity
                        : UnitObject
                    {
                        /// <summary>
                        /// Instance access, rebuilt on each read.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return LindenCity.GetLicense();
                            }
                        }
                        /// <summary>
                        /// Genesee county part with UnitedStates.MI, plus "Linden" and
                        /// UnitType.City.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var countyLicense = new CountyLicenseInformation(Licensing.UnitList.Michigan.Genesee.GetName(), UnitedStates.MI);
                            var license = new LicenseInformation(countyLicense, LindenCity.GetName(), LindenCity.GetUnitType());
                            return license;
                        }
                        public override string Name
                        {
                            get
                            {
                                return LindenCity.GetName();
                            }
                        }

                        public override UnitType UnitType
                        {
                            get
                            {
                                return LindenCity.GetUnitType();
                            }
                        }

                        public static string GetName()
                        {
                            return "Linden";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    public partial class MontroseCity
                        : UnitObject
                    {
                        /// <summary>
                        /// Forwards to the static license builder.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return MontroseCity.GetLicense();
                            }
                        }
                        /// <summary>
                        /// Produces the Genesee county part plus "Montrose" and UnitType.City.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var countyLicense = new CountyLicenseInformation(Licensing.UnitList.Michigan.Genesee.GetName(), UnitedStates.MI);
                            var license = new LicenseInformation(countyLicense, MontroseCity.GetName(), MontroseCity.GetUnitType());
                            return license;
                        }
                        public override string Name
                        {
                            get
                            {
                                return MontroseCity.GetName();
                            }
                        }

                        public override UnitType UnitType
                        {
                            get
                            {
                                return MontroseCity.GetUnitType();
                            }
                        }

                        /// <summary>
                        /// City-level Montrose. UnitList also lists MontroseCharterTownship and
                        /// MontroseTownship, so code that picks this unit should rely on its type
                        /// and class, not on text near "Montrose".
                        /// </summary>
                        public static string GetName()
                        {
                            return "Montrose";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }
                    public partial class SwartzCreekCity
                        : UnitObject
                    {
                        /// <summary>
                        /// Delegates to GetLicense so that instance and static results agree.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return SwartzCreekCity.GetLicense();
                            }
                        }
                        /// <summary>
                        /// Genesee county part plus "Swartz Creek" and UnitType.City, the last city
                        /// in UnitList's order.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var countyLicense = new CountyLicenseInformation(Licensing.UnitList.Michigan.Genesee.GetName(), UnitedStates.MI);
                            var license = new LicenseInformation(countyLicense, SwartzCreekCity.GetName(), SwartzCreekCity.GetUnitType());
                            return license;
                        }
                        public override string Name
                        {
                            get
                            {
                                return SwartzCreekCity.GetName();
                            }
                        }

                        public override UnitType UnitType
                        {
                            get
                            {
                                return SwartzCreekCity.GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Stored with a space between the words, unlike the class name.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Swartz Creek";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }

                    // Township List
                    public partial class ArgentineTownship
                        : UnitObject
                    {
                        /// <summary>
                        /// Instance access to the license of the first township in UnitList's
                        /// order.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return ArgentineTownship.GetLicense();
                            }
                        }
                        /// <summary>
                        /// Genesee county part with UnitedStates.MI, plus "Argentine" and
                        /// UnitType.Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var countyLicense = new CountyLicenseInformation(Licensing.UnitList.Michigan.Genesee.GetName(), UnitedStates.MI);
                            var license = new LicenseInformation(countyLicense, ArgentineTownship.GetName(), ArgentineTownship.GetUnitType());
                            return license;
                        }
                        public override string Name
                        {
                            get
                            {
                                return ArgentineTownship.GetName();
                            }
                        }

                        public override UnitType UnitType
                        {
                            get
                            {
                                return ArgentineTownship.GetUnitType();
                            }
                        }

                        public static string GetName()
                        {
                            return "Argentine";
                        }
                        /// <summary>
                        /// Township type, which places this unit in the township group of UnitList.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    public partial class AtlasTownship
                        : UnitObject
                    {
                        /// <summary>
                        /// Forwards to the static GetLicense; no cached value.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return AtlasTownship.GetLicense();
                            }
                        }
                        /// <summary>
                        /// Builds the Genesee county part and adds "Atlas" with UnitType.Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var countyLicense = new CountyLicenseInformation(Licensing.UnitList.Michigan.Genesee.GetName(), UnitedStates.MI);
                            var license = new LicenseInformation(countyLicense, AtlasTownship.GetName(), AtlasTownship.GetUnitType());
                            return license;
                        }
                        public override string Name
                        {
                            get
                            {
                                return AtlasTownship.GetName();
                            }
                        }

                        public override UnitType UnitType
                        {
                            get
                            {
                                return AtlasTownship.GetUnitType();
                            }
                        }

                        public static string GetName()
                        {
                            return "Atlas";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    public partial class ClaytonTownship
                        : UnitObject
                    {
                        /// <summary>
                        /// Delegates to GetLicense, creating a new license on each read.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return ClaytonTownship.GetLicense();
                            }
                        }
                        /// <summary>
                        /// Genesee county part plus "Clayton" and UnitType.Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var countyLicense = new CountyLicenseInformation(Licensing.UnitList.Michigan.Genesee.GetName(), UnitedStates.MI);
                            var license = new LicenseInformation(countyLicense, ClaytonTownship.GetName(), ClaytonTownship.GetUnitType());
                            return license;
                        }
                        public override string Name
                        {
                            get
                            {
                                return ClaytonTownship.GetName();
                            }
                        }

                        public override UnitType UnitType
                        {
                            get
                            {
                                return ClaytonTownship.GetUnitType();
                            }
                        }

                        public static string GetName()
                        {
                            return "Clayton";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    public partial class DavisonTownship
                        : UnitObject
                    {
                        /// <summary>
                        /// Instance route to the static license.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return DavisonTownship.GetLicense();
                            }
                        }
                        /// <summary>
                        /// Same county part and name as DavisonCity's license; the only difference
                        /// is UnitType.Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var countyLicense = new CountyLicenseInformation(Licensing.UnitList.Michigan.Genesee.GetName(), UnitedStates.MI);
                            var license = new LicenseInformation(countyLicense, DavisonTownship.GetName(), DavisonTownship.GetUnitType());
                            return license;
                        }
                        public override string Name
                        {
                            get
                            {
                                return DavisonTownship.GetName();
                            }
                        }

                        public override UnitType UnitType
                        {
                            get
                            {
                                return DavisonTownship.GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Duplicates DavisonCity.GetName(); the two are separate literals, so
                        /// changing one leaves the other unchanged.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Davison";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    public partial class FentonTownship
                        : UnitObject
                    {
                        /// <summary>
                        /// Forwards to GetLicense for code holding a UnitObject.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return FentonTownship.GetLicense();
                            }
                        }
                        /// <summary>
                        /// Matches FentonCity's license in county part and name, and differs only
                        /// by UnitType.Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var countyLicense = new CountyLicenseInformation(Licensing.UnitList.Michigan.Genesee.GetName(), UnitedStates.MI);
                            var license = new LicenseInformation(countyLicense, FentonTownship.GetName(), FentonTownship.GetUnitType());
                            return license;
                        }
                        public override string Name
                        {
                            get
                            {
                                return FentonTownship.GetName();
                            }
                        }

                        public override UnitType UnitType
                        {
                            get
                            {
                                return FentonTownship.GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Same text as FentonCity; keying by name alone would merge the two units.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Fenton";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    public partial class FlushingTownship
                        : UnitObject
                    {
                        /// <summary>
                        /// Delegates to the static GetLicense; nothing is stored on the instance.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return FlushingTownship.GetLicense();
                            }
                        }
                        /// <summary>
                        /// Genesee county part plus "Flushing" with UnitType.Township, so it
                        /// differs from FlushingCity only by type.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var countyLicense = new CountyLicenseInformation(Licensing.UnitList.Michigan.Genesee.GetName(), UnitedStates.MI);
                            var license = new LicenseInformation(countyLicense, FlushingTownship.GetName(), FlushingTownship.GetUnitType());
                            return license;
                        }
                        public override string Name
                        {
                            get
                            {
                                return FlushingTownship.GetName();
                            }
                        }

                        public override UnitType UnitType
                        {
                            get
                            {
                                return FlushingTownship.GetUnitType();
                            }
                        }

                        /// <summary>
                        /// Shared with FlushingCity; the type returned below is what keeps them
                        /// apart.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Flushing";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    public partial class ForestTownship
                        : UnitObject
                    {
                        /// <summary>
                        /// Instance access to the license, built again on each read.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return ForestTownship.GetLicense();
                            }
                        }
                        /// <summary>
                        /// Combines the Genesee county part with "Forest" and UnitType.Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            var countyLicense = new CountyLicenseInformation(Licensing.UnitList.Michigan.Genesee.GetName(), UnitedStates.MI);
                            var license = new LicenseInformation(countyLicense, ForestTownship.GetName(), ForestTownship.GetUnitType());
                            return license;
                        }
                        public override string Name
                        {
                            get
                            {
                                return ForestTownship.GetName();
                            }
                        }

                        public override UnitType UnitType
                        {
                            get
                            {
                                return ForestTownship.GetUnitType();
                            }
                        }

                        public static string GetName()
                        {
                            return "Forest";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    public partial class GainesTownship
                        : UnitObject
                    {
                        /// <summary>
                        /// Forwards to this class's static GetLicense. The property has no field,
                        /// so it holds no license of its own between reads.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get
                            {
                                return GainesTownship.GetLicense();
                            }
                        }
                    }
                }
            }
        }
    }
}
