/*
 * Builds a fixed catalog of Michigan local units for the counties Washtenaw, Clare, Branch and
 * Midland, as classes nested under each county class. A caller typically starts from a county's
 * UnitList, which returns a fresh list of fresh unit instances. Each unit's License, Name and
 * UnitType properties forward to static methods of the same class, so the same values can also be
 * had from the type alone. A unit's GetLicense pairs its county's GetName with the MI value of
 * UnitedStates in a CountyLicenseInformation, then wraps that with the unit's own name and type in
 * a LicenseInformation. No fields are declared here, so the shown code keeps no shared state and
 * recomputes values on each read.
 */
using System.Collections.Generic;

namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan : StateObject
        {
            public partial class Washtenaw : CountyObject
            {
                public static partial class Units
                {
                    public partial class PittsfieldCharterTownship : UnitObject
                    {
                        /// <summary>
                        /// Returns the full display string, with the word "Charter" inside it. The
                        /// unit type comes from GetUnitType below, not from the name, so the string
                        /// and the type are kept and changed separately.
                        /// </summary>
                        public static string GetName() { return "Pittsfield Charter"; }
                        /// <summary>
                        /// The namespace-qualified MelveTor.UnitType names the enum directly
                        /// instead of relying on the simple name UnitType, which UnitObject
                        /// subclasses also use for a property.
                        /// </summary>
                        public static UnitType GetUnitType() { return MelveTor.UnitType.Township; }
                    }
                    /// <summary>
                    /// A Washtenaw unit whose three overridden properties forward to the static
                    /// methods in the Actions region. An instance and a bare type reference
                    /// therefore report the same name, type and license, as long as those methods
                    /// stay the single source for each value.
                    /// </summary>
                    public class ScioTownship : UnitObject
                    {
                        #region Properties
                        /// <summary>
                        /// Expression-bodied, so each read runs GetLicense again and gets a newly
                        /// constructed LicenseInformation. Two reads give two separate objects with
                        /// the same contents.
                        /// </summary>
                        public override LicenseInformation License => GetLicense();

                        /// <summary>
                        /// Forwards to the static GetName, so renaming the unit means editing only
                        /// the string in GetName.
                        /// </summary>
                        public override string Name => GetName();

                        public override UnitType UnitType => GetUnitType();
                        #endregion

                        #region Actions
                        /// <summary>
                        /// Returns "Scio" with no "Township" suffix. The township-ness is carried
                        /// only by UnitType.Township, in both GetLicense and GetUnitType.
                        /// </summary>
                        public static string GetName() { return "Scio"; }
                        public static LicenseInformation GetLicense()
                        {
                            // Inside Washtenaw.Units, Michigan.Washtenaw resolves to the enclosing
                            // county class. The county part of the license is therefore whatever
                            // Washtenaw.GetName returns, paired with UnitedStates.MI.
                            var county = new CountyLicenseInformation(Michigan.Washtenaw.GetName(), MelveTor.Licensing.UnitedStates.MI);
                            // The unit type is written here separately from GetUnitType. Both must
                            // name the same enum value, or a unit's License and UnitType
                            // properties report different types.
                            var result = new LicenseInformation(county, GetName(), MelveTor.UnitType.Township);
                            return result;
                        }
                        public static UnitType GetUnitType() { return MelveTor.UnitType.Township; }
                        #endregion
                    }
                    /// <summary>
                    /// Like Pittsfield, the name string includes "Charter" while the type stays
                    /// Township. Charter status is expressed only in the name, never in UnitType.
                    /// </summary>
                    public class VanBurenCharterTownship : UnitObject
                    {
                        #region Properties
                        public override LicenseInformation License => GetLicense();

                        public override string Name => GetName();

                        public override UnitType UnitType => GetUnitType();
                        #endregion

                        #region Actions
                        public static string GetName() { return "Van Buren Charter"; }
                        /// <summary>
                        /// Same construction as the other Washtenaw units: a county part built from
                        /// Washtenaw.GetName and MI, then this unit's name and Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // The county name is read from Washtenaw.GetName on every call, not
                            // copied into this class, so a change there reaches this license too.
                            var county = new CountyLicenseInformation(Michigan.Washtenaw.GetName(), MelveTor.Licensing.UnitedStates.MI);
                            var result = new LicenseInformation(county, GetName(), MelveTor.UnitType.Township);
                            return result;
                        }
                        public static UnitType GetUnitType() { return MelveTor.UnitType.Township; }
                        #endregion
                    }
                    /// <summary>
                    /// A township whose name has no suffix. Nothing in the name string separates it
                    /// from a same-named city; only UnitType does that.
                    /// </summary>
                    public class YpsilantiTownship : UnitObject
                    {
                        #region Properties
                        public override LicenseInformation License => GetLicense();

                        public override string Name => GetName();

                        public override UnitType UnitType => GetUnitType();
                        #endregion

                        #region Actions
                        public static string GetName() { return "Ypsilanti"; }
                        public static LicenseInformation GetLicense()
                        {
                            // Example: License on a YpsilantiTownship instance yields a
                            // CountyLicenseInformation for the Washtenaw name and MI, with name
                            // "Ypsilanti" and type Township.
                            var county = new CountyLicenseInformation(Michigan.Washtenaw.GetName(), MelveTor.Licensing.UnitedStates.MI);
                            var result = new LicenseInformation(county, GetName(), MelveTor.UnitType.Township);
                            return result;
                        }
                        public static UnitType GetUnitType() { return MelveTor.UnitType.Township; }
                        #endregion
                    }
                    /// <summary>
                    /// The first Washtenaw unit typed as a village. GetLicense and GetUnitType both
                    /// switch to UnitType.Village, so the License and UnitType properties agree.
                    /// </summary>
                    public class BartonHillsVillage : UnitObject
                    {
                        #region Properties
                        public override LicenseInformation License => GetLicense();

                        public override string Name => GetName();

                        public override UnitType UnitType => GetUnitType();
                        #endregion

                        #region Actions
                        public static string GetName() { return "Barton Hills"; }
                        public static LicenseInformation GetLicense()
                        {
                            var county = new CountyLicenseInformation(Michigan.Washtenaw.GetName(), MelveTor.Licensing.UnitedStates.MI);
                            // Example: License here carries the Washtenaw county name, the name
                            // "Barton Hills" and the type Village. Only the type argument differs
                            // from the township entries above.
                            var result = new LicenseInformation(county, GetName(), MelveTor.UnitType.Village);
                            return result;
                        }
                        public static UnitType GetUnitType() { return MelveTor.UnitType.Village; }
                        #endregion
                    }
                    /// <summary>
                    /// Another Washtenaw village, built the same way as BartonHillsVillage. Its
                    /// name and license type come from GetName and UnitType.Village.
                    /// </summary>
                    public class DexterVillage : UnitObject
                    {
                        #region Properties
                        public override LicenseInformation License => GetLicense();

                        public override string Name => GetName();

                        public override UnitType UnitType => GetUnitType();
                        #endregion

                        #region Actions
                        public static string GetName() { return "Dexter"; }
                        public static LicenseInformation GetLicense()
                        {
                            // The county part is rebuilt on each call, so every license for this
                            // village holds its own CountyLicenseInformation object.
                            var county = new CountyLicenseInformation(Michigan.Washtenaw.GetName(), MelveTor.Licensing.UnitedStates.MI);
                            var result = new LicenseInformation(county, GetName(), MelveTor.UnitType.Village);
                            return result;
                        }
                        public static UnitType GetUnitType() { return MelveTor.UnitType.Village; }
                        #endregion
                    }
                }
            }
            /// <summary>
            /// County class. Name and License describe the county itself, while UnitList enumerates
            /// its units through the nested Units class declared below.
            /// </summary>
            public class Clare : CountyObject
            {
                #region Properties
                /// <summary>
                /// Forwards to the static county-level GetLicense, which reports the county as its
                /// own unit, with type County.
                /// </summary>
                public override LicenseInformation License => GetLicense();
                public override string Name => GetName();
                /// <summary>
                /// The getter builds a new list of new unit instances on every read. Adding to,
                /// removing from or reordering the returned list has no effect on the next caller.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        var list = new List<UnitObject>();
                        // Copies the 19 array references into the list in the written order:
                        // cities first, then townships, then the village. Index 0 is ClareCity and
                        // index 18 is FarwellVillage.
                        list.AddRange(new UnitObject[]
                        {
                        new Units.ClareCity(),
                        new Units.HarrisonCity(),
                        new Units.ArthurTownship(),
                        new Units.FreemanTownship(),
                        new Units.FrostTownship(),
                        new Units.GarfieldTownship(),
                        new Units.GrantTownship(),
                        new Units.GreenwoodTownship(),
                        new Units.HamiltonTownship(),
                        new Units.HattonTownship(),
                        new Units.HayesTownship(),
                        new Units.LincolnTownship(),
                        new Units.ReddingTownship(),
                        new Units.SheridanTownship(),
                        new Units.SummerfieldTownship(),
                        new Units.SurreyTownship(),
                        new Units.WiinterfieldTownship(),
                        new Units.WinterfieldTownship(),
                        new Units.FarwellVillage()
                        });
                        // Returns the freshly built list. The shown code keeps no reference to it,
                        // so the caller is its only holder.
                        return list;
                    }
                }
                #endregion

                #region Actions
                /// <summary>
                /// Returns "Clare", the same string ClareCity.GetName returns. Only the type
                /// separates the two entries: County for this class, City for ClareCity.
                /// </summary>
                public static string GetName() { return "Clare"; }
                /// <summary>
                /// Passes the county's own name twice: once as the county inside
                /// CountyLicenseInformation and once as the unit name. Example: county "Clare" in
                /// MI, name "Clare", type County.
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    // The county part is built from this class's own GetName, so the county and
                    // unit fields of the result always match each other.
                    var state = new CountyLicenseInformation(GetName(), MelveTor.Licensing.UnitedStates.MI);
                    // UnitType.County appears only in this license. The county class shown here
                    // has no GetUnitType method.
                    var result = new LicenseInformation(state, GetName(), MelveTor.UnitType.County);
                    return result;
                }
                #endregion

                /// <summary>
                /// Static holder for Clare's unit classes. Inside Clare, a Units.X reference
                /// resolves here rather than to a same-named class under another county's Units.
                /// </summary>
                public static class Units
                {
                    /// <summary>
                    /// A city that shares its name string "Clare" with the county. The license type
                    /// City tells it apart from the county's own County license.
                    /// </summary>
                    public class ClareCity : UnitObject
                    {
                        #region Properties
                        public override LicenseInformation License => GetLicense();

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        #endregion

                        #region Actions
                        public static string GetName() { return "Clare"; }
                        public static LicenseInformation GetLicense()
                        {
                            // The fully qualified path reaches the same Clare.GetName the county
                            // uses. Renaming the county there changes the county part of every
                            // Clare unit's license at once.
                            var county = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Clare.GetName(), MelveTor.Licensing.UnitedStates.MI);
                            // Example: county "Clare" in MI, name "Clare", type City. This differs
                            // from the county's own license only in its type.
                            var result = new LicenseInformation(county, GetName(), MelveTor.UnitType.City);
                            return result;
                        }
                        public static UnitType GetUnitType() { return MelveTor.UnitType.City; }
                        #endregion
                    }
                    /// <summary>
                    /// The second city in Clare's list. It is built like ClareCity, with the name
                    /// "Harrison".
                    /// </summary>
                    public class HarrisonCity : UnitObject
                    {
                        #region Properties
                        public override LicenseInformation License => GetLicense();

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        #endregion

                        #region Actions
                        public static string GetName() { return "Harrison"; }
                        public static LicenseInformation GetLicense()
                        {
                            // Example: a HarrisonCity license holds county "Clare" in MI, name
                            // "Harrison" and type City.
                            var county = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Clare.GetName(), MelveTor.Licensing.UnitedStates.MI);
                            var result = new LicenseInformation(county, GetName(), MelveTor.UnitType.City);
                            return result;
                        }
                        public static UnitType GetUnitType() { return MelveTor.UnitType.City; }
                        #endregion
                    }
                    /// <summary>
                    /// The first township in Clare's list. Each township below has the same shape
                    /// and differs only in its GetName string.
                    /// </summary>
                    public class ArthurTownship : UnitObject
                    {
                        #region Properties
                        public override LicenseInformation License => GetLicense();

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        #endregion

                        #region Actions
                        public static string GetName() { return "Arthur"; }
                        public static LicenseInformation GetLicense()
                        {
                            // Example: ArthurTownship license gives county "Clare" in MI, name
                            // "Arthur", type Township.
                            var county = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Clare.GetName(), MelveTor.Licensing.UnitedStates.MI);
                            // Township here must match GetUnitType below. If only one changes, the
                            // instance's UnitType and License disagree.
                            var result = new LicenseInformation(county, GetName(), MelveTor.UnitType.Township);
                            return result;
                        }
                        public static UnitType GetUnitType() { return MelveTor.UnitType.Township; }
                        #endregion
                    }
                    public class FreemanTownship : UnitObject
                    {
                        #region Properties
                        public override LicenseInformation License => GetLicense();

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        #endregion

                        #region Actions
                        public static string GetName() { return "Freeman"; }
                        public static LicenseInformation GetLicense()
                        {
                            // Builds the same county part as every other Clare unit, so all Clare
                            // licenses agree on county and state.
                            var county = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Clare.GetName(), MelveTor.Licensing.UnitedStates.MI);
                            var result = new LicenseInformation(county, GetName(), MelveTor.UnitType.Township);
                            return result;
                        }
                        public static UnitType GetUnitType() { return MelveTor.UnitType.Township; }
                        #endregion
                    }
                    public class FrostTownship : UnitObject
                    {
                        #region Properties
                        public override LicenseInformation License => GetLicense();

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        #endregion

                        #region Actions
                        public static string GetName() { return "Frost"; }
                        public static LicenseInformation GetLicense()
                        {
                            var county = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Clare.GetName(), MelveTor.Licensing.UnitedStates.MI);
                            var result = new LicenseInformation(county, GetName(), MelveTor.UnitType.Township);
                            return result;
                        }
                        public static UnitType GetUnitType() { return MelveTor.UnitType.Township; }
                        #endregion
                    }
                    public class GarfieldTownship : UnitObject
                    {
                        #region Properties
                        public override LicenseInformation License => GetLicense();

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        #endregion

                        #region Actions
                        /// <summary>
                        /// Returns "Garfield". The class and the string are separate, so renaming
                        /// one does not rename the other.
                        /// </summary>
                        public static string GetName() { return "Garfield"; }
                        public static LicenseInformation GetLicense()
                        {
                            var county = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Clare.GetName(), MelveTor.Licensing.UnitedStates.MI);
                            var result = new LicenseInformation(county, GetName(), MelveTor.UnitType.Township);
                            return result;
                        }
                        public static UnitType GetUnitType() { return MelveTor.UnitType.Township; }
                        #endregion
                    }
                    public class GrantTownship : UnitObject
                    {
                        #region Properties
                        public override LicenseInformation License => GetLicense();

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        #endregion

                        #region Actions
                        public static string GetName() { return "Grant"; }
                        public static LicenseInformation GetLicense()
                        {
                            var county = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Clare.GetName(), MelveTor.Licensing.UnitedStates.MI);
                            var result = new LicenseInformation(county, GetName(), MelveTor.UnitType.Township);
                            return result;
                        }
                        public static UnitType GetUnitType() { return MelveTor.UnitType.Township; }
                        #endregion
                    }
                    public class GreenwoodTownship : UnitObject
                    {
                        #region Properties
                        public override LicenseInformation License => GetLicense();

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        #endregion

                        #region Actions
                        /// <summary>
                        /// Returns "Greenwood". The county and type come from the shared Clare
                        /// pattern in GetLicense.
                        /// </summary>
                        public static string GetName() { return "Greenwood"; }
                        public static LicenseInformation GetLicense()
                        {
                            var county = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Clare.GetName(), MelveTor.Licensing.UnitedStates.MI);
                            var result = new LicenseInformation(county, GetName(), MelveTor.UnitType.Township);
                            return result;
                        }
                        public static UnitType GetUnitType() { return MelveTor.UnitType.Township; }
                        #endregion
                    }
                    public class HamiltonTownship : UnitObject
                    {
                        #region Properties
                        public override LicenseInformation License => GetLicense();

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        #endregion

                        #region Actions
                        public static string GetName() { return "Hamilton"; }
                        public static LicenseInformation GetLicense()
                        {
                            var county = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Clare.GetName(), MelveTor.Licensing.UnitedStates.MI);
                            var result = new LicenseInformation(county, GetName(), MelveTor.UnitType.Township);
                            return result;
                        }
                        public static UnitType GetUnitType() { return MelveTor.UnitType.Township; }
                        #endregion
                    }
                    public class HattonTownship : UnitObject
                    {
                        #region Properties
                        public override LicenseInformation License => GetLicense();

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        #endregion

                        #region Actions
                        /// <summary>
                        /// Returns "Hatton". The Name property and the license both read it through
                        /// this method.
                        /// </summary>
                        public static string GetName() { return "Hatton"; }
                        public static LicenseInformation GetLicense()
                        {
                            var county = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Clare.GetName(), MelveTor.Licensing.UnitedStates.MI);
                            var result = new LicenseInformation(county, GetName(), MelveTor.UnitType.Township);
                            return result;
                        }
                        public static UnitType GetUnitType() { return MelveTor.UnitType.Township; }
                        #endregion
                    }
                    public class HayesTownship : UnitObject
                    {
                        #region Properties
                        public override LicenseInformation License => GetLicense();

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        #endregion

                        #region Actions
                        public static string GetName() { return "Hayes"; }
                        public static LicenseInformation GetLicense()
                        {
                            var county = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Clare.GetName(), MelveTor.Licensing.UnitedStates.MI);
                            var result = new LicenseInformation(county, GetName(), MelveTor.UnitType.Township);
                            return result;
                        }
                        public static UnitType GetUnitType() { return MelveTor.UnitType.Township; }
                        #endregion
                    }
                    /// <summary>
                    /// Midland's Units also declares a LincolnTownship. Because they are nested in
                    /// different classes they are distinct types, and each builds a license naming
                    /// its own county.
                    /// </summary>
                    public class LincolnTownship : UnitObject
                    {
                        #region Properties
                        public override LicenseInformation License => GetLicense();

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        #endregion

                        #region Actions
                        public static string GetName() { return "Lincoln"; }
                        public static LicenseInformation GetLicense()
                        {
                            // Resolves to Clare explicitly, so this LincolnTownship's license
                            // names county "Clare" even though its simple class name also exists
                            // under Midland.
                            var county = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Clare.GetName(), MelveTor.Licensing.UnitedStates.MI);
                            var result = new LicenseInformation(county, GetName(), MelveTor.UnitType.Township);
                            return result;
                        }
                        public static UnitType GetUnitType() { return MelveTor.UnitType.Township; }
                        #endregion
                    }
                    public class ReddingTownship : UnitObject
                    {
                        #region Properties
                        public override LicenseInformation License => GetLicense();

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        #endregion

                        #region Actions
                        public static string GetName() { return "Redding"; }
                        public static LicenseInformation GetLicense()
                        {
                            var county = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Clare.GetName(), MelveTor.Licensing.UnitedStates.MI);
                            var result = new LicenseInformation(county, GetName(), MelveTor.UnitType.Township);
                            return result;
                        }
                        public static UnitType GetUnitType() { return MelveTor.UnitType.Township; }
                        #endregion
                    }
                    public class SheridanTownship : UnitObject
                    {
                        #region Properties
                        public override LicenseInformation License => GetLicense();

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        #endregion

                        #region Actions
                        /// <summary>
                        /// Returns "Sheridan". It appears in UnitList after ReddingTownship and
                        /// before SummerfieldTownship.
                        /// </summary>
                        public static string GetName() { return "Sheridan"; }
                        public static LicenseInformation GetLicense()
                        {
                            var county = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Clare.GetName(), MelveTor.Licensing.UnitedStates.MI);
                            var result = new LicenseInformation(county, GetName(), MelveTor.UnitType.Township);
                            return result;
                        }
                        public static UnitType GetUnitType() { return MelveTor.UnitType.Township; }
                        #endregion
                    }
                    public class SummerfieldTownship : UnitObject
                    {
                        #region Properties
                        public override LicenseInformation License => GetLicense();

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        #endregion

                        #region Actions
                        public static string GetName() { return "Summerfield"; }
                        public static LicenseInformation GetLicense()
                        {
                            var county = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Clare.GetName(), MelveTor.Licensing.UnitedStates.MI);
                            var result = new LicenseInformation(county, GetName(), MelveTor.UnitType.Township);
                            return result;
                        }
                        public static UnitType GetUnitType() { return MelveTor.UnitType.Township; }
                        #endregion
                    }
                    public class SurreyTownship : UnitObject
                    {
                        #region Properties
                        public override LicenseInformation License => GetLicense();

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        #endregion

                        #region Actions
                        /// <summary>
                        /// Returns "Surrey". UnitList creates a new instance of this class on each
                        /// read.
                        /// </summary>
                        public static string GetName() { return "Surrey"; }
                        public static LicenseInformation GetLicense()
                        {
                            var county = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Clare.GetName(), MelveTor.Licensing.UnitedStates.MI);
                            var result = new LicenseInformation(county, GetName(), MelveTor.UnitType.Township);
                            return result;
                        }
                        public static UnitType GetUnitType() { return MelveTor.UnitType.Township; }
                        #endregion
                    }
                    /// <summary>
                    /// Both this class and WinterfieldTownship appear in Clare's UnitList, each
                    /// with its own name string. The list therefore yields two separate township
                    /// entries, and their names differ from each other.
                    /// </summary>
                    public class WiinterfieldTownship : UnitObject
                    {
                        #region Properties
                        public override LicenseInformation License => GetLicense();

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        #endregion

                        #region Actions
                        /// <summary>
                        /// Returns "Wiinterfield". The Name property and the license name both come
                        /// from this string.
                        /// </summary>
                        public static string GetName() { return "Wiinterfield"; }
                        public static LicenseInformation GetLicense()
                        {
                            var county = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Clare.GetName(), MelveTor.Licensing.UnitedStates.MI);
                            var result = new LicenseInformation(county, GetName(), MelveTor.UnitType.Township);
                            return result;
                        }
                        public static UnitType GetUnitType() { return MelveTor.UnitType.Township; }
                        #endregion
                    }
                    public class WinterfieldTownship : UnitObject
                    {
                        #region Properties
                        public override LicenseInformation License => GetLicense();

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        #endregion

                        #region Actions
                        /// <summary>
                        /// Returns "Winterfield". The Name property and the license name both come
                        /// from this string.
                        /// </summary>
                        public static string GetName() { return "Winterfield"; }
                        public static LicenseInformation GetLicense()
                        {
                            var county = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Clare.GetName(), MelveTor.Licensing.UnitedStates.MI);
                            var result = new LicenseInformation(county, GetName(), MelveTor.UnitType.Township);
                            return result;
                        }
                        public static UnitType GetUnitType() { return MelveTor.UnitType.Township; }
                        #endregion
                    }
                    /// <summary>
                    /// The only village in Clare's list, placed last. GetLicense and GetUnitType
                    /// both use Village.
                    /// </summary>
                    public class FarwellVillage : UnitObject
                    {
                        #region Properties
                        public override LicenseInformation License => GetLicense();

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        #endregion

                        #region Actions
                        public static string GetName() { return "Farwell"; }
                        public static LicenseInformation GetLicense()
                        {
                            var county = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Clare.GetName(), MelveTor.Licensing.UnitedStates.MI);
                            // Example: county "Clare" in MI, name "Farwell", type Village.
                            var result = new LicenseInformation(county, GetName(), MelveTor.UnitType.Village);
                            return result;
                        }
                        public static UnitType GetUnitType() { return MelveTor.UnitType.Village; }
                        #endregion
                    }
                }
            }
            /// <summary>
            /// County class for Branch. Its list has 7 units and is not grouped by type: a city,
            /// two townships, a village, a city, then two townships.
            /// </summary>
            public class Branch : CountyObject
            {
                #region Properties
                public override LicenseInformation License => GetLicense();
                public override string Name => GetName();
                /// <summary>
                /// Like Clare's getter, this builds a new list of new unit instances on each read,
                /// so callers cannot change what later reads return.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        var list = new List<UnitObject>();
                        // Order is kept as written. Index 0 is ColdwaterCity, index 4 is
                        // UnionCityCity and index 6 is CaliforniaTownship.
                        list.AddRange(new UnitObject[]
                        {
                        new Units.ColdwaterCity(),
                        new Units.AlganseeTownship(),
                        new Units.ColdwaterTownship(),
                        new Units.QuincyVillage(),
                        new Units.UnionCityCity(),
                        new Units.ButlerTownship(),
                        new Units.CaliforniaTownship()
                        });
                        return list;
                    }
                }
                #endregion

                #region Actions
                /// <summary>
                /// Returns "Branch". The county license and every Branch unit's license use this
                /// string.
                /// </summary>
                public static string GetName() { return "Branch"; }
                /// <summary>
                /// Example: county "Branch" in MI, name "Branch", type County. The county name is
                /// passed both as the county and as the unit name.
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    var state = new CountyLicenseInformation(GetName(), MelveTor.Licensing.UnitedStates.MI);
                    var result = new LicenseInformation(state, GetName(), MelveTor.UnitType.County);
                    return result;
                }
                #endregion

                public static class Units
                {
                    /// <summary>
                    /// Shares the name "Coldwater" with ColdwaterTownship below. Name alone does
                    /// not separate the two; UnitType (City here, Township there) and the class do.
                    /// </summary>
                    public class ColdwaterCity : UnitObject
                    {
                        #region Properties
                        public override LicenseInformation License => GetLicense();

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        #endregion

                        #region Actions
                        public static string GetName() { return "Coldwater"; }
                        public static LicenseInformation GetLicense()
                        {
                            // Reads the county name through the full path to Branch.GetName, so
                            // all Branch units follow that one string.
                            var county = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Branch.GetName(), MelveTor.Licensing.UnitedStates.MI);
                            // Example: county "Branch" in MI, name "Coldwater", type City.
                            var result = new LicenseInformation(county, GetName(), MelveTor.UnitType.City);
                            return result;
                        }
                        public static UnitType GetUnitType() { return MelveTor.UnitType.City; }
                        #endregion
                    }
                    public class AlganseeTownship : UnitObject
                    {
                        #region Properties
                        public override LicenseInformation License => GetLicense();

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        #endregion

                        #region Actions
                        public static string GetName() { return "Algansee"; }
                        public static LicenseInformation GetLicense()
                        {
                            var county = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Branch.GetName(), MelveTor.Licensing.UnitedStates.MI);
                            var result = new LicenseInformation(county, GetName(), MelveTor.UnitType.Township);
                            return result;
                        }
                        public static UnitType GetUnitType() { return MelveTor.UnitType.Township; }
                        #endregion
                    }
                    /// <summary>
                    /// Second "Coldwater" entry in Branch. Its license matches ColdwaterCity's in
                    /// county and name and differs only in type Township.
                    /// </summary>
                    public class ColdwaterTownship : UnitObject
                    {
                        #region Properties
                        public override LicenseInformation License => GetLicense();

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        #endregion

                        #region Actions
                        public static string GetName() { return "Coldwater"; }
                        public static LicenseInformation GetLicense()
                        {
                            var county = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Branch.GetName(), MelveTor.Licensing.UnitedStates.MI);
                            // Example: county "Branch" in MI, name "Coldwater", type Township.
                            // Compare ColdwaterCity, which gives type City.
                            var result = new LicenseInformation(county, GetName(), MelveTor.UnitType.Township);
                            return result;
                        }
                        public static UnitType GetUnitType() { return MelveTor.UnitType.Township; }
                        #endregion
                    }
                    /// <summary>
                    /// Branch's only village, listed between the Coldwater township and
                    /// UnionCityCity. Both the license and GetUnitType use Village.
                    /// </summary>
                    public class QuincyVillage : UnitObject
                    {
                        #region Properties
                        public override LicenseInformation License => GetLicense();

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        #endregion

                        #region Actions
                        public static string GetName() { return "Quincy"; }
                        public static LicenseInformation GetLicense()
                        {
                            var county = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Branch.GetName(), MelveTor.Licensing.UnitedStates.MI);
                            // Example: county "Branch" in MI, name "Quincy", type Village.
                            var result = new LicenseInformation(county, GetName(), MelveTor.UnitType.Village);
                            return result;
                        }
                        public static UnitType GetUnitType() { return MelveTor.UnitType.Village; }
                        #endregion
                    }
                    /// <summary>
                    /// The name string is "Union City", with "City" as part of the name. The City
                    /// type is supplied separately, by GetUnitType and by the argument in
                    /// GetLicense.
                    /// </summary>
                    public class UnionCityCity : UnitObject
                    {
                        #region Properties
                        public override LicenseInformation License => GetLicense();

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        #endregion

                        #region Actions
                        public static string GetName() { return "Union City"; }
                        public static LicenseInformation GetLicense()
                        {
                            var county = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Branch.GetName(), MelveTor.Licensing.UnitedStates.MI);
                            // Example: county "Branch" in MI, name "Union City", type City.
                            var result = new LicenseInformation(county, GetName(), MelveTor.UnitType.City);
                            return result;
                        }
                        public static UnitType GetUnitType() { return MelveTor.UnitType.City; }
                        #endregion
                    }
                    /// <summary>
                    /// A Branch township with the same shape as the others. It differs only in its
                    /// name string.
                    /// </summary>
                    public class ButlerTownship : UnitObject
                    {
                        #region Properties
                        public override LicenseInformation License => GetLicense();

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        #endregion

                        #region Actions
                        public static string GetName() { return "Butler"; }
                        public static LicenseInformation GetLicense()
                        {
                            var county = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Branch.GetName(), MelveTor.Licensing.UnitedStates.MI);
                            var result = new LicenseInformation(county, GetName(), MelveTor.UnitType.Township);
                            return result;
                        }
                        public static UnitType GetUnitType() { return MelveTor.UnitType.Township; }
                        #endregion
                    }
                    /// <summary>
                    /// The last entry in Branch's list. It is built like ButlerTownship, with the
                    /// name "California".
                    /// </summary>
                    public class CaliforniaTownship : UnitObject
                    {
                        #region Properties
                        public override LicenseInformation License => GetLicense();

                        public override string Name => GetName();
                        public override UnitType UnitType => GetUnitType();
                        #endregion

                        #region Actions
                        public static string GetName() { return "California"; }
                        public static LicenseInformation GetLicense()
                        {
                            var county = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Branch.GetName(), MelveTor.Licensing.UnitedStates.MI);
                            // Example: county "Branch" in MI, name "California", type Township.
                            var result = new LicenseInformation(county, GetName(), MelveTor.UnitType.Township);
                            return result;
                        }
                        public static UnitType GetUnitType() { return MelveTor.UnitType.Township; }
                        #endregion
                    }
                }
            }
            public partial class Midland : CountyObject
            {
                #region Properties
                /// <summary>
                /// Forwards to Midland's static GetLicense, which reports the county as its own
                /// unit with type County.
                /// </summary>
                public override LicenseInformation License => GetLicense();
                public override string Name => GetName();

                /// <summary>
                /// Builds a new 10-entry list on each read: two cities first, then eight townships.
                /// Units.LincolnTownship here resolves to Midland's Units, not Clare's.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        var list = new List<UnitObject>();
                        // Index 0 is ColemanCity and index 9 is MtHaleyTownship. Callers that rely
                        // on positions depend on this written order.
                        list.AddRange(new UnitObject[]
                        {
                            new Units.ColemanCity(),
                            new Units.MidlandCity(),
                            new Units.HopeTownship(),
                            new Units.IngersollTownship(),
                            new Units.JeromeTownship(),
                            new Units.LarkinTownship(),
                            new Units.LeeTownship(),
                            new Units.LincolnTownship(),
                            new Units.MidlandTownship(),
                            new Units.MtHaleyTownship()
                        });
                        // Returns the new list. The shown code keeps no reference to it.
                        return list;
                    }
                }
                #endregion

                #region Actions
                /// <summary>
                /// Returns "Midland". Both the county and the MidlandCity and MidlandTownship
                /// entries in UnitList carry a Midland unit name, so type and class are what
                /// separate them.
                /// </summary>
                public static string GetName() { return "Midland"; }
                /// <summary>
                /// Example: county "Midland" in MI, name "Midland", type County. It follows the
                /// same two-use pattern as Clare and Branch.
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    var state = new CountyLicenseInformation(GetName(), MelveTor.Licensing.UnitedStates.MI);
                    var result = new LicenseInformation(state, GetName(), MelveTor.UnitType.County);
                    return result;
                }
                #endregion

                public static partial class Units
                {
                    public partial class ColemanCity : UnitObject
                    {
                        #region Properties
                        /// <summary>
                        /// Expression-bodied, so each read calls GetLicense again rather than
                        /// returning a stored value.
                        /// </summary>
                        public override LicenseInformation License => GetLicense();
                        #endregion
                    }
                }
            }
        }
    }
}
