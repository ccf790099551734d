/*
 * Describes Michigan counties and their townships and villages as nested classes under
 * UnitList.Michigan: each county class gives a name, a License and a UnitList of unit instances,
 * and each unit class gives a Name, a UnitType and a License. Each instance override only calls a
 * static GetName, GetUnitType or GetLicense on the same class, so callers can read the same values
 * without creating an object. A license is built in two steps: a CountyLicenseInformation from the
 * county's GetName and UnitedStates.MI, then a LicenseInformation that adds the unit's own name
 * and a unit type. Nothing is cached, so every property read builds new objects and every UnitList
 * read builds a new list. Some names repeat across units, such as Central Lake as both a township
 * and a village, so a unit is identified by its name, type and county together.
 */
using System.Collections.Generic;

#region UnitList Namespace
namespace MelveTor.Licensing
{
    #region UnitList Class

    public partial class UnitList
    {
        #region UnitList.Michigan Class
        public partial class Michigan : StateObject
        {
            #region UnitList.Michigan.GrandTraverse Class
            public partial class GrandTraverse : CountyObject
            {
                #region UnitList.Michigan.GrandTraverse.Units Class
                public static partial class Units
                {
                    #region UnitList.Michigan.GrandTraverse.Units.FifeLakeVillage Class
                    public partial class FifeLakeVillage : UnitObject
                    {
                        /// <summary>
                        /// Builds the village's license from scratch on each call. No static or
                        /// instance state is read, so the result depends only on the constant
                        /// strings and enum values below and on GrandTraverse.GetName().
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // The county part is qualified as GrandTraverse.GetName(). Inside this
                            // nested class an unqualified GetName() would bind to
                            // FifeLakeVillage.GetName, which would put "Fife Lake" in the county
                            // slot.
                            CountyLicenseInformation cLicense = new CountyLicenseInformation(GrandTraverse.GetName(), UnitedStates.MI);
                            // Trace: the county part from the line above is paired with "Fife
                            // Lake" and UnitType.Village. The type is written here as a literal
                            // rather than read from GetUnitType(), so both places must be edited
                            // together if it ever changes.
                            LicenseInformation license = new LicenseInformation(cLicense, GetName(), UnitType.Village);
                            return license;
                        }
                        /// <summary>
                        /// The name lives only in the static GetName, and this override forwards to
                        /// it, so instance callers and static callers always see the same string.
                        /// </summary>
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        /// <summary>
                        /// Forwards to the static GetUnitType, which returns UnitType.Village; no
                        /// field backs this property.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        /// <summary>
                        /// Static so that license-building code and other callers can read the name
                        /// without an instance.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Fife Lake";
                        }
                        /// <summary>
                        /// Must agree with the literal UnitType.Village passed in GetLicense, or a
                        /// unit's UnitType and its license would describe different kinds of unit.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Village;
                        }
                    }
                    #endregion

                    #region UnitList.Michigan.GrandTraverse.Units.KingsleyVillage Class
                    /// <summary>
                    /// Has the same layout as the village above, plus a License override. Only
                    /// GrandTraverse.GetName() ties it to its county; nothing in the class itself
                    /// holds that link.
                    /// </summary>
                    public class KingsleyVillage : UnitObject
                    {
                        /// <summary>
                        /// Each read calls GetLicense again and constructs a new
                        /// LicenseInformation, so a changed name or type shows up on the next read
                        /// with nothing cached to clear.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Trace: CountyLicenseInformation(GrandTraverse.GetName(),
                        /// UnitedStates.MI), then LicenseInformation(that, "Kingsley",
                        /// UnitType.Village).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified so the county name comes from GrandTraverse and not from
                            // this class's own GetName.
                            CountyLicenseInformation cLicense = new CountyLicenseInformation(GrandTraverse.GetName(), UnitedStates.MI);
                            // The unit type is a literal here and is not read from GetUnitType(),
                            // so keep the two in step.
                            LicenseInformation license = new LicenseInformation(cLicense, GetName(), UnitType.Village);
                            return license;
                        }
                        /// <summary>
                        /// The instance Name and the static GetName share one source string.
                        /// </summary>
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        /// <summary>
                        /// This value is also the unit-name argument in GetLicense, so a rename
                        /// here changes the Name property and the license together.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Kingsley";
                        }
                        /// <summary>
                        /// Returns the same kind that GetLicense passes as a literal.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Village;
                        }
                    }
                    #endregion
                }
                #endregion
            }
            #endregion

            #region UnitList.Michigan.Antrim Class
            /// <summary>
            /// County entry. Its License, Name and UnitList all derive from the static GetName
            /// below. The same "Antrim" string is read by all 19 unit classes under Antrim.Units to
            /// fill the county part of their licenses, so a rename here moves every one of them.
            /// </summary>
            public class Antrim : CountyObject
            {
                #region Antrim Counties

                #region Antrim

                #region Antrim General Information

                /// <summary>
                /// Michigan.Antrim.GetLicense names this class's own static method. Spelling out
                /// the full path makes it plain that the static member, and not an inherited one,
                /// is called.
                /// </summary>
                public override LicenseInformation License
                {
                    get { return Michigan.Antrim.GetLicense(); }
                }
                /// <summary>
                /// The new modifier hides an inherited member of the same name. A call written
                /// against CountyObject.GetLicense reaches the base member, while polymorphic
                /// callers get this method through the License override above.
                /// </summary>
                public static new LicenseInformation GetLicense()
                {
                    // For a county, GetName() fills both slots. Trace:
                    // CountyLicenseInformation("Antrim", UnitedStates.MI).
                    CountyLicenseInformation cLicense = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    // Continuing the trace: LicenseInformation(county part, "Antrim",
                    // UnitType.County). The county is its own unit, and UnitType.County tells it
                    // apart from its townships and villages.
                    LicenseInformation license = new LicenseInformation(cLicense, GetName(), UnitType.County);
                    return license;
                }
                #endregion

                #region Antrim Methods
                /// <summary>
                /// Forwards to GetName, so the instance name and the name used for unit licenses
                /// cannot drift apart.
                /// </summary>
                public override string Name
                {
                    get { return GetName(); }
                }
                /// <summary>
                /// The new modifier hides an inherited static GetName. Antrim.GetName() used in the
                /// unit classes therefore binds to this method and returns "Antrim".
                /// </summary>
                public new static string GetName()
                {
                    return "Antrim";
                }
                #endregion

                #region Antrim.UnitList
                /// <summary>
                /// Builds a new list on every read. A caller that adds or removes entries changes
                /// only its own copy, and the next read starts again from the same 19 fresh
                /// instances.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        // Starts empty and is filled by one AddRange from an array literal, so
                        // each unit class appears exactly once per read, in array order.
                        List<UnitObject> list = new List<UnitObject>();
                        // Order is the 14 townships, then the 5 villages, each group alphabetical.
                        // Central Lake, Elk Rapids and Mancelona appear in both groups, and only
                        // UnitType tells each pair apart.
                        list.AddRange(new UnitObject[]
                        {
                            new Antrim.Units.BanksTownship(),
                            new Antrim.Units.CentralLakeTownship(),
                            new Antrim.Units.ChestoniaTownship(),
                            new Antrim.Units.CusterTownship(),
                            new Antrim.Units.EchoTownship(),
                            new Antrim.Units.ElkRapidsTownship(),
                            new Antrim.Units.ForestHomeTownship(),
                            new Antrim.Units.HelenaTownship(),
                            new Antrim.Units.KearneyTownship(),
                            new Antrim.Units.MancelonaTownship(),
                            new Antrim.Units.MiltonTownship(),
                            new Antrim.Units.StarTownship(),
                            new Antrim.Units.TorchLakeTownship(),
                            new Antrim.Units.WarnerTownship(),

                            new Antrim.Units.BellaireVillage(),
                            new Antrim.Units.CentralLakeVillage(),
                            new Antrim.Units.ElkRapidsVillage(),
                            new Antrim.Units.EllsworthVillage(),
                            new Antrim.Units.MancelonaVillage()
                        });
                        // The list's element type is UnitObject, so callers see each entry through
                        // the base type and reach the overridden Name, UnitType and License.
                        return list;
                    }
                }
                #endregion

                #region Antrim.Units
                /// <summary>
                /// A static class that only holds the unit types. UnitList creates instances of
                /// them, and their static members can be called without one, for example
                /// Antrim.Units.BanksTownship.GetName().
                /// </summary>
                public static class Units
                {
                    #region Antrim.Units.BanksTownship Class
                    /// <summary>
                    /// Township unit of Antrim. All of its members resolve to constants apart from
                    /// the county name, which is read from Antrim.GetName().
                    /// </summary>
                    public class BanksTownship : UnitObject
                    {
                        /// <summary>
                        /// Rebuilds the license on each read through the static GetLicense.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Trace: CountyLicenseInformation("Antrim", UnitedStates.MI), then
                        /// LicenseInformation(that, "Banks", UnitType.Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified with Antrim. An unqualified GetName() here would bind to
                            // BanksTownship.GetName and return "Banks".
                            CountyLicenseInformation cLicense = new CountyLicenseInformation(Antrim.GetName(), UnitedStates.MI);
                            // The unit type is passed as a literal and must match GetUnitType
                            // below.
                            LicenseInformation license = new LicenseInformation(cLicense, GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        /// <summary>
                        /// Used both for Name and as the unit-name argument of the license.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Banks";
                        }
                        /// <summary>
                        /// Kept equal to the literal UnitType.Township in GetLicense.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    #endregion

                    #region Antrim.Units.CentralLakeTownship Class
                    /// <summary>
                    /// Township with the same display name as CentralLakeVillage. The two are told
                    /// apart by UnitType, Township here and Village there.
                    /// </summary>
                    public class CentralLakeTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Trace: CountyLicenseInformation("Antrim", UnitedStates.MI), then
                        /// LicenseInformation(that, "Central Lake", UnitType.Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation cLicense = new CountyLicenseInformation(Antrim.GetName(), UnitedStates.MI);
                            // The Township literal is the only license field that differs from
                            // CentralLakeVillage's license.
                            LicenseInformation license = new LicenseInformation(cLicense, GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        /// <summary>
                        /// Returns the same string as CentralLakeVillage.GetName, so a lookup by
                        /// name alone matches both units.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Central Lake";
                        }
                        /// <summary>
                        /// This value is what tells this unit apart from the Central Lake village.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    #endregion

                    #region Antrim.Units.ChestoniaTownship Class
                    /// <summary>
                    /// Township unit of Antrim. Its license uses the county name "Antrim" and the
                    /// unit name "Chestonia".
                    /// </summary>
                    public class ChestoniaTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Trace: CountyLicenseInformation("Antrim", UnitedStates.MI), then
                        /// LicenseInformation(that, "Chestonia", UnitType.Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation cLicense = new CountyLicenseInformation(Antrim.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(cLicense, GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        /// <summary>
                        /// The one source for both Name and the license's unit name.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Chestonia";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    #endregion

                    #region Antrim.Units.CusterTownship Class
                    /// <summary>
                    /// Township unit of Antrim, built the same way as the other Antrim townships.
                    /// </summary>
                    public class CusterTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Trace: CountyLicenseInformation("Antrim", UnitedStates.MI), then
                        /// LicenseInformation(that, "Custer", UnitType.Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation cLicense = new CountyLicenseInformation(Antrim.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(cLicense, GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        /// <summary>
                        /// Changing this string changes Name and the license together, because both
                        /// read it.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Custer";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    #endregion

                    #region Antrim.Units.EchoTownship Class
                    /// <summary>
                    /// Township unit of Antrim.
                    /// </summary>
                    public class EchoTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Trace: CountyLicenseInformation("Antrim", UnitedStates.MI), then
                        /// LicenseInformation(that, "Echo", UnitType.Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation cLicense = new CountyLicenseInformation(Antrim.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(cLicense, GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        /// <summary>
                        /// Used unchanged as both Name and the license's unit name.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Echo";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    #endregion
                    #region Antrim.Units.ElkRapidsTownship Class
                    /// <summary>
                    /// Township with the same display name as ElkRapidsVillage. UnitType is the
                    /// only field that separates them.
                    /// </summary>
                    public class ElkRapidsTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Trace: CountyLicenseInformation("Antrim", UnitedStates.MI), then
                        /// LicenseInformation(that, "Elk Rapids", UnitType.Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation cLicense = new CountyLicenseInformation(Antrim.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(cLicense, GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        /// <summary>
                        /// Equal to ElkRapidsVillage.GetName, so matching on name needs the unit
                        /// type as well.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Elk Rapids";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    #endregion
                    #region Antrim.Units.ForestHomeTownship Class
                    /// <summary>
                    /// Township unit of Antrim.
                    /// </summary>
                    public class ForestHomeTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Trace: CountyLicenseInformation("Antrim", UnitedStates.MI), then
                        /// LicenseInformation(that, "Forest Home", UnitType.Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation cLicense = new CountyLicenseInformation(Antrim.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(cLicense, GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        /// <summary>
                        /// The space is part of the name string and is passed as written into the
                        /// license.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Forest Home";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    #endregion
                    #region Antrim.Units.HelenaTownship Class
                    /// <summary>
                    /// Township unit of Antrim.
                    /// </summary>
                    public class HelenaTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Trace: CountyLicenseInformation("Antrim", UnitedStates.MI), then
                        /// LicenseInformation(that, "Helena", UnitType.Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation cLicense = new CountyLicenseInformation(Antrim.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(cLicense, GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static string GetName()
                        {
                            return "Helena";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    #endregion
                    #region Antrim.Units.KearneyTownship Class
                    /// <summary>
                    /// Township unit of Antrim.
                    /// </summary>
                    public class KearneyTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Trace: CountyLicenseInformation("Antrim", UnitedStates.MI), then
                        /// LicenseInformation(that, "Kearney", UnitType.Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation cLicense = new CountyLicenseInformation(Antrim.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(cLicense, GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static string GetName()
                        {
                            return "Kearney";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    #endregion
                    #region Antrim.Units.MancelonaTownship
                    /// <summary>
                    /// Township with the same display name as MancelonaVillage. Only UnitType
                    /// separates the two.
                    /// </summary>
                    public class MancelonaTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Trace: CountyLicenseInformation("Antrim", UnitedStates.MI), then
                        /// LicenseInformation(that, "Mancelona", UnitType.Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation cLicense = new CountyLicenseInformation(Antrim.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(cLicense, GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        /// <summary>
                        /// Equal to MancelonaVillage.GetName. Any lookup by name has to take the
                        /// type into account.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Mancelona";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    #endregion
                    #region Antrim.Units.MiltonTownship
                    /// <summary>
                    /// Township unit of Antrim.
                    /// </summary>
                    public class MiltonTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Trace: CountyLicenseInformation("Antrim", UnitedStates.MI), then
                        /// LicenseInformation(that, "Milton", UnitType.Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation cLicense = new CountyLicenseInformation(Antrim.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(cLicense, GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static string GetName()
                        {
                            return "Milton";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    #endregion
                    #region Antrim.Units.StarTownship
                    /// <summary>
                    /// Township unit of Antrim.
                    /// </summary>
                    public class StarTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Trace: CountyLicenseInformation("Antrim", UnitedStates.MI), then
                        /// LicenseInformation(that, "Star", UnitType.Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation cLicense = new CountyLicenseInformation(Antrim.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(cLicense, GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static string GetName()
                        {
                            return "Star";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    #endregion
                    #region Antrim.Units.TorchLakeTownship
                    /// <summary>
                    /// Township unit of Antrim.
                    /// </summary>
                    public class TorchLakeTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Trace: CountyLicenseInformation("Antrim", UnitedStates.MI), then
                        /// LicenseInformation(that, "Torch Lake", UnitType.Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation cLicense = new CountyLicenseInformation(Antrim.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(cLicense, GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static string GetName()
                        {
                            return "Torch Lake";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    #endregion
                    #region Antrim.Units.WarnerTownship
                    /// <summary>
                    /// The last township in Antrim's UnitList. The villages follow it in that list.
                    /// </summary>
                    public class WarnerTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Trace: CountyLicenseInformation("Antrim", UnitedStates.MI), then
                        /// LicenseInformation(that, "Warner", UnitType.Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation cLicense = new CountyLicenseInformation(Antrim.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(cLicense, GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static string GetName()
                        {
                            return "Warner";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    #endregion

                    #region Antrim.Units.BellaireVillage
                    /// <summary>
                    /// The first village in Antrim's UnitList. It follows the township layout but
                    /// passes UnitType.Village.
                    /// </summary>
                    public class BellaireVillage : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Trace: CountyLicenseInformation("Antrim", UnitedStates.MI), then
                        /// LicenseInformation(that, "Bellaire", UnitType.Village).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation cLicense = new CountyLicenseInformation(Antrim.GetName(), UnitedStates.MI);
                            // Village is a literal here and must stay equal to what GetUnitType
                            // returns below.
                            LicenseInformation license = new LicenseInformation(cLicense, GetName(), UnitType.Village);
                            return license;
                        }
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static string GetName()
                        {
                            return "Bellaire";
                        }
                        /// <summary>
                        /// Returns Village, which puts this unit in the second group of the county
                        /// list.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Village;
                        }
                    }
                    #endregion
                    #region Antrim.Units.CentralLakeVillage
                    /// <summary>
                    /// Village with the same display name as CentralLakeTownship. Its license
                    /// differs from the township's only in the Village type.
                    /// </summary>
                    public class CentralLakeVillage : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Trace: CountyLicenseInformation("Antrim", UnitedStates.MI), then
                        /// LicenseInformation(that, "Central Lake", UnitType.Village).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation cLicense = new CountyLicenseInformation(Antrim.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(cLicense, GetName(), UnitType.Village);
                            return license;
                        }
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static string GetName()
                        {
                            return "Central Lake";
                        }
                        /// <summary>
                        /// The only value that separates this class from CentralLakeTownship when
                        /// both are seen as UnitObject.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Village;
                        }
                    }
                    #endregion
                    #region Antrim.Units.ElkRapidsVillage
                    /// <summary>
                    /// Village with the same display name as ElkRapidsTownship.
                    /// </summary>
                    public class ElkRapidsVillage : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Trace: CountyLicenseInformation("Antrim", UnitedStates.MI), then
                        /// LicenseInformation(that, "Elk Rapids", UnitType.Village).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation cLicense = new CountyLicenseInformation(Antrim.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(cLicense, GetName(), UnitType.Village);
                            return license;
                        }
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static string GetName()
                        {
                            return "Elk Rapids";
                        }
                        /// <summary>
                        /// Village here against Township in ElkRapidsTownship. This type is the
                        /// only thing that tells the two units apart.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Village;
                        }
                    }
                    #endregion
                    #region Antrim.Units.EllsworthVillage
                    /// <summary>
                    /// Village unit of Antrim.
                    /// </summary>
                    public class EllsworthVillage : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Trace: CountyLicenseInformation("Antrim", UnitedStates.MI), then
                        /// LicenseInformation(that, "Ellsworth", UnitType.Village).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation cLicense = new CountyLicenseInformation(Antrim.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(cLicense, GetName(), UnitType.Village);
                            return license;
                        }
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static string GetName()
                        {
                            return "Ellsworth";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Village;
                        }
                    }
                    #endregion
                    #region Antrim.Units.MancelonaVillage
                    /// <summary>
                    /// Village with the same display name as MancelonaTownship. It is the last
                    /// entry in Antrim's UnitList.
                    /// </summary>
                    public class MancelonaVillage : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Trace: CountyLicenseInformation("Antrim", UnitedStates.MI), then
                        /// LicenseInformation(that, "Mancelona", UnitType.Village).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation cLicense = new CountyLicenseInformation(Antrim.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(cLicense, GetName(), UnitType.Village);
                            return license;
                        }
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static string GetName()
                        {
                            return "Mancelona";
                        }
                        /// <summary>
                        /// Village here against Township in MancelonaTownship, which keeps the two
                        /// Mancelona entries distinct.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Village;
                        }
                    }
                    #endregion
                }
                #endregion
                #endregion

                #endregion
            }
            #endregion

            #region UnitList.Michigan.Arenac
            /// <summary>
            /// County entry with a single unit. Its GetName supplies the county part of its own
            /// license and of DeepRiverTownship's license.
            /// </summary>
            public class Arenac : CountyObject
            {
                #region Arenac Information

                #region Arenac General Information

                /// <summary>
                /// Rebuilds the county license on every read through the static GetLicense.
                /// </summary>
                public override LicenseInformation License
                {
                    get { return GetLicense(); }
                }
                /// <summary>
                /// Trace: CountyLicenseInformation("Arenac", UnitedStates.MI), then
                /// LicenseInformation(that, "Arenac", UnitType.County).
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    // For a county, GetName() here binds to Arenac.GetName, so the same string
                    // fills the county part and the unit name.
                    CountyLicenseInformation cLicense = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    LicenseInformation license = new LicenseInformation(cLicense, GetName(), UnitType.County);
                    return license;
                }
                #endregion

                #region Arenac Methods
                public override string Name
                {
                    get { return GetName(); }
                }
                /// <summary>
                /// The new modifier hides an inherited static GetName, so a call through
                /// CountyObject does not reach this method. Arenac.GetName() in the unit class
                /// binds here.
                /// </summary>
                public new static string GetName()
                {
                    return "Arenac";
                }
                #endregion

                #region Arenac.UnitList
                /// <summary>
                /// Returns a new one-element list on each read, so changes a caller makes to it are
                /// not seen by later reads.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        List<UnitObject> list = new List<UnitObject>();
                        // The trailing comma after the only element is allowed in a C# array
                        // initializer and adds no entry. Units here resolves to Arenac.Units,
                        // because the county's own members are searched before outer scopes.
                        list.AddRange(new UnitObject[]
                        {
                            new Units.DeepRiverTownship(),
                        });
                        // The list always holds exactly one DeepRiverTownship instance, newly
                        // created on each read.
                        return list;
                    }
                }
                #endregion
                #region Arenac.Units
                /// <summary>
                /// Holds Arenac's unit types. UnitList creates them, and their static members need
                /// no instance.
                /// </summary>
                public static class Units
                {
                    #region Arenac.Units.DeepRiverTownship
                    /// <summary>
                    /// Township unit of Arenac, built the same way as the Antrim townships.
                    /// </summary>
                    public class DeepRiverTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Trace: CountyLicenseInformation("Arenac", UnitedStates.MI), then
                        /// LicenseInformation(that, "Deep River", UnitType.Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified with Arenac so the county slot gets "Arenac" and not this
                            // class's own "Deep River".
                            CountyLicenseInformation cLicense = new CountyLicenseInformation(Arenac.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(cLicense, GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static string GetName()
                        {
                            return "Deep River";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    #endregion
                }
                #endregion
                #endregion
            }
            #endregion

            #region UnitList.Michigan.Baraga
            /// <summary>
            /// County entry with three townships. Its name is also the name of one of its
            /// townships, Baraga.
            /// </summary>
            public class Baraga : CountyObject
            {
                #region Baraga Information

                #region Baraga General Information

                /// <summary>
                /// Rebuilds the county license on every read.
                /// </summary>
                public override LicenseInformation License
                {
                    get { return GetLicense(); }
                }
                /// <summary>
                /// Trace: CountyLicenseInformation("Baraga", UnitedStates.MI), then
                /// LicenseInformation(that, "Baraga", UnitType.County).
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    CountyLicenseInformation cLicense = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    // UnitType.County is the only field that sets this license apart from
                    // BaragaTownship's, which carries the same two names.
                    LicenseInformation license = new LicenseInformation(cLicense, GetName(), UnitType.County);
                    return license;
                }
                #endregion

                #region Baraga Methods
                public override string Name
                {
                    get { return GetName(); }
                }
                /// <summary>
                /// Also read by each of the three unit classes below for the county part of their
                /// licenses.
                /// </summary>
                public new static string GetName()
                {
                    return "Baraga";
                }
                #endregion

                #region Baraga.UnitList
                /// <summary>
                /// Returns a new list of three instances on every read, in the order Arvon, Baraga,
                /// Spurr.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        List<UnitObject> list = new List<UnitObject>();
                        // The trailing comma after SpurrTownship adds no element. Units resolves
                        // to Baraga.Units through the county's own members.
                        list.AddRange(new UnitObject[]
                        {
                            new Units.ArvonTownship(),
                            new Units.BaragaTownship(),
                            new Units.SpurrTownship(),
                        });
                        return list;
                    }
                }
                #endregion
                #region Baraga.Units
                /// <summary>
                /// Holds Baraga's three unit types.
                /// </summary>
                public static class Units
                {
                    #region Baraga.Units.ArvonTownship
                    /// <summary>
                    /// Township unit of Baraga.
                    /// </summary>
                    public class ArvonTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Trace: CountyLicenseInformation("Baraga", UnitedStates.MI), then
                        /// LicenseInformation(that, "Arvon", UnitType.Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation cLicense = new CountyLicenseInformation(Baraga.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(cLicense, GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static string GetName()
                        {
                            return "Arvon";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    #endregion
                    #region Baraga.Units.BaragaTownship
                    /// <summary>
                    /// Township whose name equals its county's name. Inside this class, GetName and
                    /// Baraga.GetName return the same text but are different methods.
                    /// </summary>
                    public class BaragaTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Trace: CountyLicenseInformation("Baraga", UnitedStates.MI), then
                        /// LicenseInformation(that, "Baraga", UnitType.Township). This matches the
                        /// county's own license in every field except the type.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Stays qualified even though both names are "Baraga". If one of them
                            // is ever renamed, the county slot must still follow the county.
                            CountyLicenseInformation cLicense = new CountyLicenseInformation(Baraga.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(cLicense, GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static string GetName()
                        {
                            // Equal to Baraga.GetName by value only. Renaming the county does not
                            // rename this township.
                            return "Baraga";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    #endregion
                    #region Baraga.Units.SpurrTownship
                    /// <summary>
                    /// Township unit of Baraga and the last entry in its list.
                    /// </summary>
                    public class SpurrTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Trace: CountyLicenseInformation("Baraga", UnitedStates.MI), then
                        /// LicenseInformation(that, "Spurr", UnitType.Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation cLicense = new CountyLicenseInformation(Baraga.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(cLicense, GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static string GetName()
                        {
                            return "Spurr";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    #endregion
                }
                #endregion
                #endregion
            }
            #endregion

            #region UnitList.Michigan.Cheboygan
            public partial class Cheboygan : CountyObject
            {
                #region Cheboygan Methods
                /// <summary>
                /// Rebuilds Cheboygan's county license on every read through the static GetLicense.
                /// </summary>
                public override LicenseInformation License
                {
                    get { return GetLicense(); }
                }
                /// <summary>
                /// Trace: CountyLicenseInformation("Cheboygan", UnitedStates.MI), then
                /// LicenseInformation(that, "Cheboygan", UnitType.County).
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    CountyLicenseInformation cLicense = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    LicenseInformation license = new LicenseInformation(cLicense, GetName(), UnitType.County);
                    return license;
                }
                public override string Name
                {
                    get { return GetName(); }
                }
                /// <summary>
                /// The new modifier hides an inherited static GetName. Cheboygan.GetName() in the
                /// unit classes binds to this method.
                /// </summary>
                public new static string GetName()
                {
                    return "Cheboygan";
                }
                /// <summary>
                /// Each read constructs nine new unit instances in the order listed and returns
                /// them in a new list, so nothing is shared between reads.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        List<UnitObject> list = new List<UnitObject>();
                        // Units resolves to Cheboygan.Units, because the county's own members are
                        // searched first.
                        list.AddRange(new UnitObject[]
                        {
                            new Units.AlohaTownship(),
                            new Units.BentonCharterTownship(),
                            new Units.BentonTownship(),
                            new Units.HebronTownship(),
                            new Units.InvernessTownship(),
                            new Units.KoehlerTownship(),
                            new Units.MackinawTownship(),
                            new Units.MullettTownship(),
                            new Units.TuscaroraTownship()
                        });
                        return list;
                    }
                }
                #endregion

                #region Cheboygan.Units
                public static partial class Units
                {
                    #region Cheboygan.Units.AlohaTownship

                    /// <summary>
                    /// Township unit of Cheboygan.
                    /// </summary>
                    public class AlohaTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Trace: CountyLicenseInformation("Cheboygan", UnitedStates.MI), then
                        /// LicenseInformation(that, "Aloha", UnitType.Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified with Cheboygan so the county slot is not filled with this
                            // class's "Aloha".
                            CountyLicenseInformation cLicense = new CountyLicenseInformation(Cheboygan.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(cLicense, GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static string GetName()
                        {
                            return "Aloha";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    #endregion

                    #region Cheboygan.Units.BentonCharterTownship

                    /// <summary>
                    /// Township unit of Cheboygan, listed in UnitList next to BentonTownship as a
                    /// separate entry.
                    /// </summary>
                    public class BentonCharterTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Trace: CountyLicenseInformation("Cheboygan", UnitedStates.MI), then
                        /// LicenseInformation(that, "Benton Charter", UnitType.Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation cLicense = new CountyLicenseInformation(Cheboygan.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(cLicense, GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static string GetName()
                        {
                            // Differs from BentonTownship's "Benton" only in the string. Both have
                            // UnitType.Township, so the name alone tells these two apart.
                            return "Benton Charter";
                        }
                        public static UnitType GetUnitType()
                        {
                            // Returns the same Township value as BentonTownship, which leaves the
                            // name as the only distinguishing field.
                            return UnitType.Township;
                        }
                    }

                    #endregion

                    #region Cheboygan.Units.BentonTownship

                    /// <summary>
                    /// Township unit of Cheboygan.
                    /// </summary>
                    public class BentonTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Trace: CountyLicenseInformation("Cheboygan", UnitedStates.MI), then
                        /// LicenseInformation(that, "Benton", UnitType.Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation cLicense = new CountyLicenseInformation(Cheboygan.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(cLicense, GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static string GetName()
                        {
                            // "Benton" is a prefix of "Benton Charter", so a prefix or contains
                            // match would hit both units. An exact comparison keeps them apart.
                            return "Benton";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    #endregion

                    #region Cheboygan.Units.HebronTownship

                    /// <summary>
                    /// Township unit of Cheboygan.
                    /// </summary>
                    public class HebronTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Trace: CountyLicenseInformation("Cheboygan", UnitedStates.MI), then
                        /// LicenseInformation(that, "Hebron", UnitType.Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation cLicense = new CountyLicenseInformation(Cheboygan.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(cLicense, GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static string GetName()
                        {
                            return "Hebron";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    #endregion

                    #region Cheboygan.Units.InvernessTownship

                    /// <summary>
                    /// Township unit of Cheboygan.
                    /// </summary>
                    public class InvernessTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Trace: CountyLicenseInformation("Cheboygan", UnitedStates.MI), then
                        /// LicenseInformation(that, "Inverness", UnitType.Township).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation cLicense = new CountyLicenseInformation(Cheboygan.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(cLicense, GetName(), UnitType.Township);
                            return license;
                        }
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static string GetName()
                        {
                            return "Inverness";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    #endregion

                    #region Cheboygan.Units.KoehlerTownship

                    public partial class KoehlerTownship : UnitObject
                    {
                        /// <summary>
                        /// Rebuilds the license on every read through the static GetLicense.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// The county part is CountyLicenseInformation("Cheboygan",
                        /// UnitedStates.MI). The unit name comes from the unqualified GetName() and
                        /// the type is the literal Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified with Cheboygan so the county name is taken from the county
                            // class and not from the township.
                            CountyLicenseInformation cLicense = new CountyLicenseInformation(Cheboygan.GetName(), UnitedStates.MI);
                            // UnitType.Township is a literal here, so it must be kept equal to
                            // whatever GetUnitType returns for this class.
                            LicenseInformation license = new LicenseInformation(cLicense, GetName(), UnitType.Township);
                            return license;
                        }
                        /// <summary>
                        /// Forwards to GetName, the same method GetLicense uses for the unit name,
                        /// so Name and the license's unit name come from one call.
                        /// </summary>
                        public override string Name
                        {
                            get { return GetName(); }
                        }
                        /// <summary>
                        /// Forwards to GetUnitType. Keep it in agreement with the Township literal
                        /// passed in GetLicense above.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                    }

                    #endregion
                }
                #endregion
            }
            #endregion
        }
        #endregion
    }
    #endregion
}
#endregion
