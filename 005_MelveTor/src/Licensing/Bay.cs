/*
 * Models Bay county in Michigan and its cities and townships as a tree of nested types under
 * UnitList.Michigan. Each node reports a display name, a unit type and a license value. Each
 * license is built in two steps: a CountyLicenseInformation from the county name and
 * UnitedStates.MI, then a LicenseInformation that wraps it with the node's own name and type.
 * Units read the county part through Bay.GetName(), so the county name literal sits in one place.
 * The UnitList getter enumerates the units, and the instance overrides forward to static GetName,
 * GetUnitType and GetLicense, so callers can also work without an instance.
 */
using System.Collections.Generic;

namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan : StateObject
        {
            public partial class Bay : MelveTor.Licensing.CountyObject
            {
                /// <summary>
                /// Nothing is cached: each read runs GetLicense and yields a newly constructed
                /// LicenseInformation, so two reads give equal content but distinct objects.
                /// </summary>
                public override LicenseInformation License { get { return GetLicense(); } }
                public static LicenseInformation GetLicense()
                {
                    // For the county itself, the county part and the unit name are the same
                    // string. The result is ("Bay", MI) wrapped with "Bay" and UnitType.County.
                    var townShipLicense = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    // UnitType.County in this position marks the county's own license. Every unit
                    // below passes City or Township here instead.
                    var license = new LicenseInformation(townShipLicense, GetName(), MelveTor.UnitType.County);
                    return license;
                }
                public override string Name { get { return GetName(); } }
                /// <summary>
                /// This literal feeds Name and the county part of every unit license in Units.
                /// Editing "Bay" therefore changes fourteen license values at once: the county's
                /// and those of its thirteen units.
                /// </summary>
                public static string GetName() { return "Bay"; }

                /// <summary>
                /// Each read builds a new list of new unit instances. Adding to or removing from a
                /// returned list has no effect on what a later read returns.
                /// </summary>
                public override
List<UnitObject> UnitList
                {
                    get
                    {
                        var s = new List<UnitObject>();
                        // Holds 13 entries in the order written: three cities first, then ten
                        // townships. A unit class declared in Units is enumerated only once it is
                        // also added to this array.
                        s.AddRange(new
UnitObject[]
                    {
                        new UnitList.Michigan.Bay.Units.AuburnCity(),
                        new UnitList.Michigan.Bay.Units.BayCityCity(),
                        new UnitList.Michigan.Bay.Units.EssexvilleCity(),
                        new UnitList.Michigan.Bay.Units.BangorTownship(),
                        new UnitList.Michigan.Bay.Units.BangorCharterTownshipTownship(),
                        new UnitList.Michigan.Bay.Units.BangorCharterTownship(),
                        new UnitList.Michigan.Bay.Units.FrankenlustTownship(),
                        new UnitList.Michigan.Bay.Units.HamptonTownship(),
                        new UnitList.Michigan.Bay.Units.KawkawlinTownship(),
                        new UnitList.Michigan.Bay.Units.MerrittTownship(),
                        new UnitList.Michigan.Bay.Units.MonitorTownship(),
                        new UnitList.Michigan.Bay.Units.PinconningTownship(),
                        new UnitList.Michigan.Bay.Units.WilliamsTownship(),
                    });
                        // The list is returned directly, with no sorting or de-duplication after
                        // AddRange.
                        return s;
                    }
                }
                public static partial class Units
                {
                    public partial class AuburnCity : MelveTor.Licensing.UnitObject
                    {
                        /// <summary>
                        /// Each unit class below has the same shape. License forwards to the static
                        /// GetLicense, and Name and UnitType forward to GetName and GetUnitType.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // Reading the county name through Bay.GetName() gives this unit the
                            // county part ("Bay", MI).
                            var townShipLicense = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Bay.GetName(), UnitedStates.MI);
                            // The City literal passed here duplicates what GetUnitType returns
                            // below. If one is changed without the other, License and UnitType
                            // would report different types for this unit.
                            var license = new LicenseInformation(townShipLicense, GetName(), MelveTor.UnitType.City);
                            return license;
                        }
                        public override string Name { get { return GetName(); } }
                        public override MelveTor.UnitType UnitType { get { return GetUnitType(); } }
                        /// <summary>
                        /// This string is used both as the display name and as the unit name inside
                        /// the license.
                        /// </summary>
                        public static string GetName() { return "Auburn"; }
                        public static MelveTor.UnitType GetUnitType() { return MelveTor.UnitType.City; }

                    }
                    public partial class BayCityCity : MelveTor.Licensing.UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var townShipLicense = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Bay.GetName(), UnitedStates.MI);
                            // Traced through: the result is ("Bay", MI), "Bay City", City.
                            var license = new LicenseInformation(townShipLicense, GetName(), MelveTor.UnitType.City);
                            return license;
                        }
                        public override string Name { get { return GetName(); } }
                        public override MelveTor.UnitType UnitType { get { return GetUnitType(); } }
                        /// <summary>
                        /// The space is part of the unit name stored in the license. The class name
                        /// BayCityCity carries an extra "City" that this string does not.
                        /// </summary>
                        public static string GetName() { return "Bay City"; }
                        public static MelveTor.UnitType GetUnitType() { return MelveTor.UnitType.City; }

                    }
                    public partial class EssexvilleCity : MelveTor.Licensing.UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var townShipLicense = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Bay.GetName(), UnitedStates.MI);
                            // Built like the other cities: the county part ("Bay", MI), then this
                            // unit's name and City.
                            var license = new LicenseInformation(townShipLicense, GetName(), MelveTor.UnitType.City);
                            return license;
                        }
                        public override string Name { get { return GetName(); } }
                        public override MelveTor.UnitType UnitType { get { return GetUnitType(); } }
                        /// <summary>
                        /// Only this literal and the class name tie the class to "Essexville";
                        /// nothing else in the tree refers to it by string.
                        /// </summary>
                        public static string GetName() { return "Essexville"; }
                        public static MelveTor.UnitType GetUnitType() { return MelveTor.UnitType.City; }

                    }
                    public partial class BangorTownship : MelveTor.Licensing.UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var townShipLicense = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Bay.GetName(), UnitedStates.MI);
                            // From this class through WilliamsTownship, Township is passed here
                            // and returned from GetUnitType.
                            var license = new LicenseInformation(townShipLicense, GetName(), MelveTor.UnitType.Township);
                            return license;
                        }
                        public override string Name { get { return GetName(); } }
                        public override MelveTor.UnitType UnitType { get { return GetUnitType(); } }
                        /// <summary>
                        /// "Bangor" is also the name of BangorCity in Van Buren county. The two
                        /// licenses still differ, because their county parts are "Bay" and "Van
                        /// Buren" and their types are Township and City.
                        /// </summary>
                        public static string GetName() { return "Bangor"; }
                        public static MelveTor.UnitType GetUnitType() { return MelveTor.UnitType.Township; }

                    }
                    public partial class BangorCharterTownshipTownship : MelveTor.Licensing.UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var townShipLicense = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Bay.GetName(), UnitedStates.MI);
                            // Same county part and type as BangorTownship, so only the unit name
                            // string separates the two licenses.
                            var license = new LicenseInformation(townShipLicense, GetName(), MelveTor.UnitType.Township);
                            return license;
                        }
                        public override string Name { get { return GetName(); } }
                        public override MelveTor.UnitType UnitType { get { return GetUnitType(); } }
                        /// <summary>
                        /// Three classes in this county use names starting with "Bangor": "Bangor",
                        /// "Bangor Charter Township" and "Bangor Charter". Because the three
                        /// strings are distinct, their licenses differ by unit name while sharing
                        /// county and type.
                        /// </summary>
                        public static string GetName() { return "Bangor Charter Township"; }
                        public static MelveTor.UnitType GetUnitType() { return MelveTor.UnitType.Township; }

                    }
                    public partial class BangorCharterTownship : MelveTor.Licensing.UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var townShipLicense = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Bay.GetName(), UnitedStates.MI);
                            // Traced through: ("Bay", MI), "Bangor Charter", Township.
                            var license = new LicenseInformation(townShipLicense, GetName(), MelveTor.UnitType.Township);
                            return license;
                        }
                        public override string Name { get { return GetName(); } }
                        public override MelveTor.UnitType UnitType { get { return GetUnitType(); } }
                        /// <summary>
                        /// Changing this string changes this unit's license as well as its display
                        /// name, because GetLicense reads it through GetName().
                        /// </summary>
                        public static string GetName() { return "Bangor Charter"; }
                        public static MelveTor.UnitType GetUnitType() { return MelveTor.UnitType.Township; }

                    }
                    public partial class FrankenlustTownship : MelveTor.Licensing.UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var townShipLicense = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Bay.GetName(), UnitedStates.MI);
                            // Result: ("Bay", MI), "Frankenlust", Township.
                            var license = new LicenseInformation(townShipLicense, GetName(), MelveTor.UnitType.Township);
                            return license;
                        }
                        public override string Name { get { return GetName(); } }
                        public override MelveTor.UnitType UnitType { get { return GetUnitType(); } }
                        public static string GetName() { return "Frankenlust"; }
                        public static MelveTor.UnitType GetUnitType() { return MelveTor.UnitType.Township; }

                    }
                    public partial class HamptonTownship : MelveTor.Licensing.UnitObject
                    {
                        /// <summary>
                        /// As elsewhere, every read builds a new license object rather than
                        /// returning a stored one.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var townShipLicense = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Bay.GetName(), UnitedStates.MI);
                            var license = new LicenseInformation(townShipLicense, GetName(), MelveTor.UnitType.Township);
                            return license;
                        }
                        public override string Name { get { return GetName(); } }
                        public override MelveTor.UnitType UnitType { get { return GetUnitType(); } }
                        /// <summary>
                        /// This is the only name source for this unit; the UnitList entry refers to
                        /// the class, not to this string.
                        /// </summary>
                        public static string GetName() { return "Hampton"; }
                        public static MelveTor.UnitType GetUnitType() { return MelveTor.UnitType.Township; }

                    }
                    public partial class KawkawlinTownship : MelveTor.Licensing.UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var townShipLicense = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Bay.GetName(), UnitedStates.MI);
                            // Result: ("Bay", MI), "Kawkawlin", Township.
                            var license = new LicenseInformation(townShipLicense, GetName(), MelveTor.UnitType.Township);
                            return license;
                        }
                        public override string Name { get { return GetName(); } }
                        public override MelveTor.UnitType UnitType { get { return GetUnitType(); } }
                        public static string GetName() { return "Kawkawlin"; }
                        public static MelveTor.UnitType GetUnitType() { return MelveTor.UnitType.Township; }

                    }
                    public partial class MerrittTownship : MelveTor.Licensing.UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var townShipLicense = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Bay.GetName(), UnitedStates.MI);
                            // The county part is rebuilt on every call instead of being shared
                            // between units, so each license owns its own
                            // CountyLicenseInformation.
                            var license = new LicenseInformation(townShipLicense, GetName(), MelveTor.UnitType.Township);
                            return license;
                        }
                        public override string Name { get { return GetName(); } }
                        public override MelveTor.UnitType UnitType { get { return GetUnitType(); } }
                        /// <summary>
                        /// The unit name and the type literal above are the only values that vary
                        /// between township classes in this county.
                        /// </summary>
                        public static string GetName() { return "Merritt"; }
                        public static MelveTor.UnitType GetUnitType() { return MelveTor.UnitType.Township; }

                    }
                    public partial class MonitorTownship : MelveTor.Licensing.UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var townShipLicense = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Bay.GetName(), UnitedStates.MI);
                            // Result: ("Bay", MI), "Monitor", Township.
                            var license = new LicenseInformation(townShipLicense, GetName(), MelveTor.UnitType.Township);
                            return license;
                        }
                        public override string Name { get { return GetName(); } }
                        public override MelveTor.UnitType UnitType { get { return GetUnitType(); } }
                        public static string GetName() { return "Monitor"; }
                        public static MelveTor.UnitType GetUnitType() { return MelveTor.UnitType.Township; }

                    }
                    public partial class PinconningTownship : MelveTor.Licensing.UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var townShipLicense = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Bay.GetName(), UnitedStates.MI);
                            // Result: ("Bay", MI), "Pinconning", Township.
                            var license = new LicenseInformation(townShipLicense, GetName(), MelveTor.UnitType.Township);
                            return license;
                        }
                        public override string Name { get { return GetName(); } }
                        public override MelveTor.UnitType UnitType { get { return GetUnitType(); } }
                        public static string GetName() { return "Pinconning"; }
                        public static MelveTor.UnitType GetUnitType() { return MelveTor.UnitType.Township; }

                    }
                    public partial class WilliamsTownship : MelveTor.Licensing.UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var townShipLicense = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Bay.GetName(), UnitedStates.MI);
                            // This is the last township in the list. Its result is ("Bay", MI),
                            // "Williams", Township.
                            var license = new LicenseInformation(townShipLicense, GetName(), MelveTor.UnitType.Township);
                            return license;
                        }
                        public override string Name { get { return GetName(); } }
                        public override MelveTor.UnitType UnitType { get { return GetUnitType(); } }
                        public static string GetName() { return "Williams"; }
                        /// <summary>
                        /// Must stay equal to the Township argument passed in GetLicense above, so
                        /// that UnitType and the license agree.
                        /// </summary>
                        public static MelveTor.UnitType GetUnitType() { return MelveTor.UnitType.Township; }

                    }
                }
            }
        }
    }
}
