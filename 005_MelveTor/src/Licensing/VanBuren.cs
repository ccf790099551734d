/*
 * Models Van Buren county in Michigan and its cities, townships and villages as nested classes,
 * each reporting a name, a unit type and a license. Each license wraps a CountyLicenseInformation,
 * built from the county name "Van Buren" and UnitedStates.MI, with the unit's own name and type.
 * The UnitList getter builds a fresh list of new instances on each read: one city, seven townships
 * and four villages, in that order. Two names appear twice within the county, "Lawrence" and "Paw
 * Paw", once as a township and once as a village. For those units the license unit name alone does
 * not identify the unit; the type does.
 */
using System.Collections.Generic;

namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan : StateObject
        {
            public partial class VanBuren : MelveTor.Licensing.CountyObject
            {
                /// <summary>
                /// Evaluated on each access; no license object is stored on the county.
                /// </summary>
                public override LicenseInformation License { get { return GetLicense(); } }
                public static LicenseInformation GetLicense()
                {
                    // For the county, both the county part and the unit name come from GetName().
                    // This gives ("Van Buren", MI) wrapped with "Van Buren" and UnitType.County.
                    var townShipLicense = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    var license = new LicenseInformation(townShipLicense, GetName(), MelveTor.UnitType.County);
                    return license;
                }
                public override string Name { get { return GetName(); } }
                /// <summary>
                /// The space in "Van Buren" becomes part of the county part of every license in
                /// this file; the class name VanBuren has none.
                /// </summary>
                public static string GetName() { return "Van Buren"; }

                /// <summary>
                /// Each read returns a new list holding new unit instances, so changes to a
                /// returned list are not seen by later reads.
                /// </summary>
                public override
List<UnitObject> UnitList
                {
                    get
                    {
                        var s = new List<UnitObject>();
                        // Holds 12 entries in the order written: BangorCity, then seven townships,
                        // then four villages. A class in Units is enumerated only if it is listed
                        // here.
                        s.AddRange(new
UnitObject[]
                    {
                        new UnitList.Michigan.VanBuren.Units.BangorCity(),
                        new UnitList.Michigan.VanBuren.Units.AlmenaTownship(),
                        new UnitList.Michigan.VanBuren.Units.ColumbiaTownship(),
                        new UnitList.Michigan.VanBuren.Units.CovertTownship(),
                        new UnitList.Michigan.VanBuren.Units.LawrenceTownship(),
                        new UnitList.Michigan.VanBuren.Units.PawPawTownship(),
                        new UnitList.Michigan.VanBuren.Units.PorterTownship(),
                        new UnitList.Michigan.VanBuren.Units.WaverlyTownship(),
                        new UnitList.Michigan.VanBuren.Units.DecaturVillage(),
                        new UnitList.Michigan.VanBuren.Units.LawrenceVillage(),
                        new UnitList.Michigan.VanBuren.Units.PawPawVillage(),
                        new UnitList.Michigan.VanBuren.Units.MattawanVillage(),
                    });
                        // The list is returned as built, with no sorting or de-duplication, so the
                        // two Lawrence and two Paw Paw entries both appear.
                        return s;
                    }
                }
                public static partial class Units
                {
                    public partial class BangorCity : MelveTor.Licensing.UnitObject
                    {
                        /// <summary>
                        /// License forwards to the static GetLicense, so each read builds a new
                        /// LicenseInformation.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // Reading the county name through VanBuren.GetName() gives the county
                            // part ("Van Buren", MI) here and in each unit below.
                            var townShipLicense = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.VanBuren.GetName(), UnitedStates.MI);
                            // City here matches GetUnitType below; both must change together.
                            var license = new LicenseInformation(townShipLicense, GetName(), MelveTor.UnitType.City);
                            return license;
                        }
                        public override string Name { get { return GetName(); } }
                        public override MelveTor.UnitType UnitType { get { return GetUnitType(); } }
                        /// <summary>
                        /// Bay county has a township with this same unit name. Their licenses are
                        /// separated by county part and type: ("Van Buren", MI) and City here,
                        /// against ("Bay", MI) and Township there.
                        /// </summary>
                        public static string GetName() { return "Bangor"; }
                        public static MelveTor.UnitType GetUnitType() { return MelveTor.UnitType.City; }

                    }
                    public partial class AlmenaTownship : MelveTor.Licensing.UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var townShipLicense = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.VanBuren.GetName(), UnitedStates.MI);
                            // From here through WaverlyTownship, Township is passed in this
                            // position.
                            var license = new LicenseInformation(townShipLicense, GetName(), MelveTor.UnitType.Township);
                            return license;
                        }
                        public override string Name { get { return GetName(); } }
                        public override MelveTor.UnitType UnitType { get { return GetUnitType(); } }
                        /// <summary>
                        /// Result: ("Van Buren", MI), "Almena", Township.
                        /// </summary>
                        public static string GetName() { return "Almena"; }
                        public static MelveTor.UnitType GetUnitType() { return MelveTor.UnitType.Township; }

                    }
                    public partial class ColumbiaTownship : MelveTor.Licensing.UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var townShipLicense = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.VanBuren.GetName(), UnitedStates.MI);
                            var license = new LicenseInformation(townShipLicense, GetName(), MelveTor.UnitType.Township);
                            return license;
                        }
                        public override string Name { get { return GetName(); } }
                        public override MelveTor.UnitType UnitType { get { return GetUnitType(); } }
                        /// <summary>
                        /// Used for both the display name and the license's unit name.
                        /// </summary>
                        public static string GetName() { return "Columbia"; }
                        public static MelveTor.UnitType GetUnitType() { return MelveTor.UnitType.Township; }

                    }
                    public partial class CovertTownship : MelveTor.Licensing.UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var townShipLicense = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.VanBuren.GetName(), UnitedStates.MI);
                            // Result: ("Van Buren", MI), "Covert", Township.
                            var license = new LicenseInformation(townShipLicense, GetName(), MelveTor.UnitType.Township);
                            return license;
                        }
                        public override string Name { get { return GetName(); } }
                        public override MelveTor.UnitType UnitType { get { return GetUnitType(); } }
                        public static string GetName() { return "Covert"; }
                        public static MelveTor.UnitType GetUnitType() { return MelveTor.UnitType.Township; }

                    }
                    public partial class LawrenceTownship : MelveTor.Licensing.UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var townShipLicense = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.VanBuren.GetName(), UnitedStates.MI);
                            // Result: ("Van Buren", MI), "Lawrence", Township.
                            var license = new LicenseInformation(townShipLicense, GetName(), MelveTor.UnitType.Township);
                            return license;
                        }
                        public override string Name { get { return GetName(); } }
                        public override MelveTor.UnitType UnitType { get { return GetUnitType(); } }
                        /// <summary>
                        /// LawrenceVillage below returns the same string, so Name alone cannot tell
                        /// the two units apart; UnitType can.
                        /// </summary>
                        public static string GetName() { return "Lawrence"; }
                        public static MelveTor.UnitType GetUnitType() { return MelveTor.UnitType.Township; }

                    }
                    public partial class PawPawTownship : MelveTor.Licensing.UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var townShipLicense = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.VanBuren.GetName(), UnitedStates.MI);
                            // Result: ("Van Buren", MI), "Paw Paw", Township.
                            var license = new LicenseInformation(townShipLicense, GetName(), MelveTor.UnitType.Township);
                            return license;
                        }
                        public override string Name { get { return GetName(); } }
                        public override MelveTor.UnitType UnitType { get { return GetUnitType(); } }
                        /// <summary>
                        /// PawPawVillage below shares this name, as Lawrence does; only the type
                        /// separates their licenses.
                        /// </summary>
                        public static string GetName() { return "Paw Paw"; }
                        public static MelveTor.UnitType GetUnitType() { return MelveTor.UnitType.Township; }

                    }
                    public partial class PorterTownship : MelveTor.Licensing.UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var townShipLicense = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.VanBuren.GetName(), UnitedStates.MI);
                            // Result: ("Van Buren", MI), "Porter", Township.
                            var license = new LicenseInformation(townShipLicense, GetName(), MelveTor.UnitType.Township);
                            return license;
                        }
                        public override string Name { get { return GetName(); } }
                        public override MelveTor.UnitType UnitType { get { return GetUnitType(); } }
                        public static string GetName() { return "Porter"; }
                        public static MelveTor.UnitType GetUnitType() { return MelveTor.UnitType.Township; }

                    }
                    public partial class WaverlyTownship : MelveTor.Licensing.UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var townShipLicense = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.VanBuren.GetName(), UnitedStates.MI);
                            // Result: ("Van Buren", MI), "Waverly", Township.
                            var license = new LicenseInformation(townShipLicense, GetName(), MelveTor.UnitType.Township);
                            return license;
                        }
                        public override string Name { get { return GetName(); } }
                        public override MelveTor.UnitType UnitType { get { return GetUnitType(); } }
                        public static string GetName() { return "Waverly"; }
                        /// <summary>
                        /// Must stay Township to match the argument passed in GetLicense above.
                        /// </summary>
                        public static MelveTor.UnitType GetUnitType() { return MelveTor.UnitType.Township; }

                    }
                    public partial class DecaturVillage : MelveTor.Licensing.UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var townShipLicense = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.VanBuren.GetName(), UnitedStates.MI);
                            // From here on the units pass Village; the rest of the construction is
                            // the same as for the townships.
                            var license = new LicenseInformation(townShipLicense, GetName(), MelveTor.UnitType.Village);
                            return license;
                        }
                        public override string Name { get { return GetName(); } }
                        public override MelveTor.UnitType UnitType { get { return GetUnitType(); } }
                        /// <summary>
                        /// Result: ("Van Buren", MI), "Decatur", Village.
                        /// </summary>
                        public static string GetName() { return "Decatur"; }
                        public static MelveTor.UnitType GetUnitType() { return MelveTor.UnitType.Village; }

                    }
                    public partial class LawrenceVillage : MelveTor.Licensing.UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var townShipLicense = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.VanBuren.GetName(), UnitedStates.MI);
                            // Result: ("Van Buren", MI), "Lawrence", Village. Only the last value
                            // differs from LawrenceTownship's license.
                            var license = new LicenseInformation(townShipLicense, GetName(), MelveTor.UnitType.Village);
                            return license;
                        }
                        public override string Name { get { return GetName(); } }
                        public override MelveTor.UnitType UnitType { get { return GetUnitType(); } }
                        /// <summary>
                        /// Same string as LawrenceTownship; changing one of them makes the two
                        /// Lawrence units distinguishable by Name.
                        /// </summary>
                        public static string GetName() { return "Lawrence"; }
                        public static MelveTor.UnitType GetUnitType() { return MelveTor.UnitType.Village; }

                    }
                    public partial class PawPawVillage : MelveTor.Licensing.UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var townShipLicense = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.VanBuren.GetName(), UnitedStates.MI);
                            // Result: ("Van Buren", MI), "Paw Paw", Village. This mirrors
                            // PawPawTownship apart from the type.
                            var license = new LicenseInformation(townShipLicense, GetName(), MelveTor.UnitType.Village);
                            return license;
                        }
                        public override string Name { get { return GetName(); } }
                        public override MelveTor.UnitType UnitType { get { return GetUnitType(); } }
                        public static string GetName() { return "Paw Paw"; }
                        /// <summary>
                        /// Must stay Village to match the argument passed in GetLicense above.
                        /// </summary>
                        public static MelveTor.UnitType GetUnitType() { return MelveTor.UnitType.Village; }

                    }
                    public partial class MattawanVillage : MelveTor.Licensing.UnitObject
                    {
                        /// <summary>
                        /// As with the other units, License forwards to the static GetLicense, so
                        /// each read builds a new LicenseInformation.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                    }
                }
            }
        }
    }
}
