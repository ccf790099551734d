/*
 * Declares the townships and villages nested under the Landeno county node of UnitList.Michigan,
 * each with a name, a unit type and a license. Each license pairs a county part, made from
 * Landeno.GetName() and UnitedStates.MI, with the unit's own name and type. Townships and villages
 * are built the same way, except for the UnitType literal passed to LicenseInformation and
 * returned from GetUnitType. Two classes share the unit name "Milford", one a township and one a
 * village, so their licenses are told apart only by that type.
 */
namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan : StateObject
        {
            public partial class Landeno : MelveTor.Licensing.CountyObject
            {
                public static partial class Units
                {
                    public partial class MilfordTownship : MelveTor.Licensing.UnitObject
                    {
                        /// <summary>
                        /// Each read of License runs GetLicense again and returns a newly built
                        /// object.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                    {
                        // The county part comes from Landeno.GetName() rather than a literal, so
                        // renaming the county in one place carries through to every unit below.
                        // The state is always MI for these units.
                        var townShipLicense = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Landeno.GetName(), UnitedStates.MI);
                        // Township is passed here and also returned by GetUnitType below; the two
                        // must change together, or License and UnitType will disagree.
                        var license = new LicenseInformation(townShipLicense, GetName(), MelveTor.UnitType.Township);
                        return license;
                    }
                        public override string Name { get { return GetName(); } }
                        public override MelveTor.UnitType UnitType { get { return GetUnitType(); } }
                        /// <summary>
                        /// MilfordVillage below also returns "Milford". The two licenses get the
                        /// same county part and unit name and differ only in Township versus
                        /// Village.
                        /// </summary>
                        public static string GetName() { return "Milford"; }
                        public static MelveTor.UnitType GetUnitType() { return MelveTor.UnitType.Township; }

                    }
                    public partial class LandenoTownship : MelveTor.Licensing.UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        /// <summary>
                        /// Same construction as MilfordTownship: the Landeno county name and MI,
                        /// this unit's name, and Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                    {
                        var townShipLicense = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Landeno.GetName(), UnitedStates.MI);
                        // Result: the Landeno county part, "Landeno", Township.
                        var license = new LicenseInformation(townShipLicense, GetName(), MelveTor.UnitType.Township);
                        return license;
                    }
                        public override string Name { get { return GetName(); } }
                        public override MelveTor.UnitType UnitType { get { return GetUnitType(); } }
                        /// <summary>
                        /// This township name is its own literal, separate from Landeno.GetName().
                        /// Renaming the county leaves this unit name unchanged.
                        /// </summary>
                        public static string GetName() { return "Landeno"; }
                        public static MelveTor.UnitType GetUnitType() { return MelveTor.UnitType.Township; }

                    }
                    public partial class RocklandTownship : MelveTor.Licensing.UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                    {
                        var townShipLicense = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Landeno.GetName(), UnitedStates.MI);
                        // Result: the Landeno county part, "Rockland", Township.
                        var license = new LicenseInformation(townShipLicense, GetName(), MelveTor.UnitType.Township);
                        return license;
                    }
                        public override string Name { get { return GetName(); } }
                        public override MelveTor.UnitType UnitType { get { return GetUnitType(); } }
                        /// <summary>
                        /// Used as both the display name and the unit name inside the license.
                        /// </summary>
                        public static string GetName() { return "Rockland"; }
                        public static MelveTor.UnitType GetUnitType() { return MelveTor.UnitType.Township; }

                    }
                    public partial class RoseTownship : MelveTor.Licensing.UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                    {
                        var townShipLicense = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Landeno.GetName(), UnitedStates.MI);
                        // Result: the Landeno county part, "Rose", Township.
                        var license = new LicenseInformation(townShipLicense, GetName(), MelveTor.UnitType.Township);
                        return license;
                    }
                        public override string Name { get { return GetName(); } }
                        public override MelveTor.UnitType UnitType { get { return GetUnitType(); } }
                        public static string GetName() { return "Rose"; }
                        public static MelveTor.UnitType GetUnitType() { return MelveTor.UnitType.Township; }

                    }
                    public partial class RoyalOakTownship : MelveTor.Licensing.UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                    {
                        var townShipLicense = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Landeno.GetName(), UnitedStates.MI);
                        // Result: the Landeno county part, "Royal Oak", Township.
                        var license = new LicenseInformation(townShipLicense, GetName(), MelveTor.UnitType.Township);
                        return license;
                    }
                        public override string Name { get { return GetName(); } }
                        public override MelveTor.UnitType UnitType { get { return GetUnitType(); } }
                        /// <summary>
                        /// The class name RoyalOakTownship drops the space that this string keeps,
                        /// so the unit name cannot be rebuilt from the class name.
                        /// </summary>
                        public static string GetName() { return "Royal Oak"; }
                        public static MelveTor.UnitType GetUnitType() { return MelveTor.UnitType.Township; }

                    }
                    public partial class SpringfieldTownship : MelveTor.Licensing.UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                    {
                        var townShipLicense = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Landeno.GetName(), UnitedStates.MI);
                        // Result: the Landeno county part, "Springfield", Township.
                        var license = new LicenseInformation(townShipLicense, GetName(), MelveTor.UnitType.Township);
                        return license;
                    }
                        public override string Name { get { return GetName(); } }
                        public override MelveTor.UnitType UnitType { get { return GetUnitType(); } }
                        /// <summary>
                        /// This string is the only thing that separates this unit's license from
                        /// the other Landeno townships.
                        /// </summary>
                        public static string GetName() { return "Springfield"; }
                        public static MelveTor.UnitType GetUnitType() { return MelveTor.UnitType.Township; }

                    }
                    public partial class WestCalrenexTownship : MelveTor.Licensing.UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                    {
                        var townShipLicense = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Landeno.GetName(), UnitedStates.MI);
                        // Result: the Landeno county part, "West Calrenex", Township.
                        var license = new LicenseInformation(townShipLicense, GetName(), MelveTor.UnitType.Township);
                        return license;
                    }
                        public override string Name { get { return GetName(); } }
                        public override MelveTor.UnitType UnitType { get { return GetUnitType(); } }
                        /// <summary>
                        /// "West Calrenex" keeps its space for the same reason as "Royal Oak".
                        /// Editing this literal changes this unit's license as well as its display
                        /// name.
                        /// </summary>
                        public static string GetName() { return "West Calrenex"; }
                        /// <summary>
                        /// Township for this unit is stated twice, here and in GetLicense above.
                        /// </summary>
                        public static MelveTor.UnitType GetUnitType() { return MelveTor.UnitType.Township; }

                    }
                    public partial class HollyVillage : MelveTor.Licensing.UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                    {
                        var townShipLicense = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Landeno.GetName(), UnitedStates.MI);
                        // Holly and MilfordVillage switch to Village in this argument. Nothing
                        // else in their construction differs from the townships above.
                        var license = new LicenseInformation(townShipLicense, GetName(), MelveTor.UnitType.Village);
                        return license;
                    }
                        public override string Name { get { return GetName(); } }
                        public override MelveTor.UnitType UnitType { get { return GetUnitType(); } }
                        public static string GetName() { return "Holly"; }
                        /// <summary>
                        /// Must stay Village to match the argument passed in GetLicense above.
                        /// </summary>
                        public static MelveTor.UnitType GetUnitType() { return MelveTor.UnitType.Village; }

                    }
                    public partial class MilfordVillage : MelveTor.Licensing.UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                    {
                        var townShipLicense = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Landeno.GetName(), UnitedStates.MI);
                        // Result: the Landeno county part, "Milford", Village. Only the last value
                        // separates it from MilfordTownship's license.
                        var license = new LicenseInformation(townShipLicense, GetName(), MelveTor.UnitType.Village);
                        return license;
                    }
                        public override string Name { get { return GetName(); } }
                        public override MelveTor.UnitType UnitType { get { return GetUnitType(); } }
                        public static string GetName() { return "Milford"; }
                        /// <summary>
                        /// Callers that need to tell the two Milford units apart must look at
                        /// UnitType or the class, because Name returns "Milford" for both.
                        /// </summary>
                        public static MelveTor.UnitType GetUnitType() { return MelveTor.UnitType.Village; }

                    }
                }
            }
        }
    }
}
