using System.Collections.Generic;

namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan : StateObject
        {
            public partial class Saginaw: CountyObject
            {
                /// <summary>
                /// A readonly property containing all license information associated with this object.
                /// </summary>
                public override LicenseInformation License { get { return GetLicense(); } }
                /// <summary>
                /// Gets the license information for this UnitObject type. Other implementations are encouraged to override this for the purpose of polymorphism.
                /// </summary>
                /// <returns>The LicenseInformation object for this UnitObject type.</returns>
                public static new LicenseInformation GetLicense()
                {
                    // Unqualified GetName() is correct here because this method belongs to the
                    // county class itself, so both the county slot and the name slot read
                    // "Saginaw".
                    CountyLicenseInformation countyInfo = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    // UnitType.County marks this as the county's own entry, separate from the
                    // units in UnitList. Worked values: county "Saginaw", state MI, name
                    // "Saginaw", type County.
                    LicenseInformation licenseInfo = new LicenseInformation(countyInfo, GetName(), UnitType.County);
                    // A new object per call; License reads this each time and does not cache it.
                    return licenseInfo;
                }

                /// <summary>
                /// A readonly property which returns the name of this UnitList.Michigan.Saginaw.Saginaw.
                /// </summary>
                public override string Name { get { return GetName(); } }

                /// <summary>
                /// Gets the name of this UnitList.Michigan.Saginaw.Saginaw.
                /// </summary>
                /// <returns></returns>
                public static string GetName() { return "Saginaw"; }

                /// <summary>
                /// A static list of units
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    // The getter builds a new list and 36 new unit objects on every read, so
                    // changes a caller makes to the returned list are not seen by the next read,
                    // and reading it inside a loop allocates each time.
                    get
                    {
                        // The list is local to this call and handed to the caller, who owns it;
                        // nothing here keeps a reference to it.
                        List<UnitObject> _list = new List<UnitObject>();

                        // Entries run cities first, then townships, then villages, and callers
                        // that iterate see that order. A new class under Units is not picked up
                        // automatically; it appears only once it is added to this array. Names
                        // repeat across types, since FrankenmuthCity and FrankenmuthTownship both
                        // return "Frankenmuth", so a lookup by name alone can match more than one
                        // entry and needs UnitType as well.
                        _list.AddRange(new UnitObject[] { new UnitList.Michigan.Saginaw.Units.FrankenmuthCity(), new UnitList.Michigan.Saginaw.Units.SaginawCity(), new UnitList.Michigan.Saginaw.Units.ZilwaukeeCity(), new UnitList.Michigan.Saginaw.Units.AlbeeTownship(), new UnitList.Michigan.Saginaw.Units.BirchRunTownship(), new UnitList.Michigan.Saginaw.Units.BlumfieldTownship(), new UnitList.Michigan.Saginaw.Units.BradyTownship(), new UnitList.Michigan.Saginaw.Units.BrantTownship(), new UnitList.Michigan.Saginaw.Units.BridgeportTownship(), new UnitList.Michigan.Saginaw.Units.BuenaVistaCharterTownship(), new UnitList.Michigan.Saginaw.Units.BuenaVistaTownship(), new UnitList.Michigan.Saginaw.Units.CarrolltonTownship(), new UnitList.Michigan.Saginaw.Units.CarroltonTownship(), new UnitList.Michigan.Saginaw.Units.ChesaningTownship(), new UnitList.Michigan.Saginaw.Units.FrankenmuthTownship(), new UnitList.Michigan.Saginaw.Units.FremontTownship(), new UnitList.Michigan.Saginaw.Units.JamesTownship(), new UnitList.Michigan.Saginaw.Units.JonesfieldTownship(), new UnitList.Michigan.Saginaw.Units.KochvilleTownship(), new UnitList.Michigan.Saginaw.Units.LakefieldTownship(), new UnitList.Michigan.Saginaw.Units.MapleGroveTownship(), new UnitList.Michigan.Saginaw.Units.RichlandTownship(), new UnitList.Michigan.Saginaw.Units.SaginawCharterTownship(), new UnitList.Michigan.Saginaw.Units.SaginawTownship(), new UnitList.Michigan.Saginaw.Units.SpauldingTownship(), new UnitList.Michigan.Saginaw.Units.StCharlesTownship(), new UnitList.Michigan.Saginaw.Units.SwanCreekTownship(), new UnitList.Michigan.Saginaw.Units.TaymouthTownship(), new UnitList.Michigan.Saginaw.Units.ThomasTownship(), new UnitList.Michigan.Saginaw.Units.TittabawasseeTownship(), new UnitList.Michigan.Saginaw.Units.ZilwaukeeTownship(), new UnitList.Michigan.Saginaw.Units.BirchRunVillage(), new UnitList.Michigan.Saginaw.Units.ChesaningVillage(), new UnitList.Michigan.Saginaw.Units.MerrillVillage(), new UnitList.Michigan.Saginaw.Units.OakleyVillage(), new UnitList.Michigan.Saginaw.Units.StCharlesVillage() });

                        // Returns the freshly built list, never null and never empty as written.
                        return _list;
                    }
                }

                public static new partial class Units
                {
                    public partial class FrankenmuthCity : UnitObject
                    {
                        /// <summary>
                        /// A readonly property containing all license information associated with this object.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                        /// <summary>
                        /// Gets the license information for this UnitObject type. Other implementations are encouraged to override this for the purpose of polymorphism.
                        /// </summary>
                        /// <returns>The LicenseInformation object for this UnitObject type.</returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county is named through the fully qualified Saginaw.GetName(),
                            // giving "Saginaw". An unqualified GetName() here binds to this unit's
                            // own method and would give "Frankenmuth".
                            CountyLicenseInformation countyInfo = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Saginaw.GetName(), UnitedStates.MI);
                            // Result: county "Saginaw", state MI, name "Frankenmuth", type City.
                            // City is repeated here rather than read from GetUnitType(), so both
                            // must change together.
                            LicenseInformation licenseInfo = new LicenseInformation(countyInfo, GetName(), UnitType.City);
                            // A fresh instance on every call, so two License reads are never the
                            // same object.
                            return licenseInfo;
                        }

                        /// <summary>
                        /// A readonly property which returns the name of this UnitList.Michigan.Saginaw.Saginaw.Units.FrankenmuthCity.
                        /// </summary>
                        public override string Name { get { return GetName(); } }

                        /// <summary>
                        /// A readonly property which returns the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.FrankenmuthCity.
                        /// </summary>
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Gets the name of this UnitList.Michigan.Saginaw.Saginaw.Units.FrankenmuthCity.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName() { return "Frankenmuth"; }

                        /// <summary>
                        /// Gets the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.FrankenmuthCity.
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType() { return UnitType.City; }
                    }

                    public partial class SaginawCity : UnitObject
                    {
                        /// <summary>
                        /// A readonly property containing all license information associated with this object.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                        /// <summary>
                        /// Gets the license information for this UnitObject type. Other implementations are encouraged to override this for the purpose of polymorphism.
                        /// </summary>
                        /// <returns>The LicenseInformation object for this UnitObject type.</returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county call is qualified even though both return "Saginaw",
                            // because the binding must follow the county if either name changes.
                            CountyLicenseInformation countyInfo = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Saginaw.GetName(), UnitedStates.MI);
                            // Name "Saginaw" equals the county's own name; only type City tells
                            // this license apart from the county entry, which carries type County.
                            LicenseInformation licenseInfo = new LicenseInformation(countyInfo, GetName(), UnitType.City);
                            // Built anew per call; callers own the returned object.
                            return licenseInfo;
                        }

                        /// <summary>
                        /// A readonly property which returns the name of this UnitList.Michigan.Saginaw.Saginaw.Units.SaginawCity.
                        /// </summary>
                        public override string Name { get { return GetName(); } }

                        /// <summary>
                        /// A readonly property which returns the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.SaginawCity.
                        /// </summary>
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Gets the name of this UnitList.Michigan.Saginaw.Saginaw.Units.SaginawCity.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName() { return "Saginaw"; }

                        /// <summary>
                        /// Gets the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.SaginawCity.
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType() { return UnitType.City; }
                    }

                    public partial class ZilwaukeeCity : UnitObject
                    {
                        /// <summary>
                        /// A readonly property containing all license information associated with this object.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                        /// <summary>
                        /// Gets the license information for this UnitObject type. Other implementations are encouraged to override this for the purpose of polymorphism.
                        /// </summary>
                        /// <returns>The LicenseInformation object for this UnitObject type.</returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Full qualification picks the county's GetName(); the unqualified
                            // call resolves to ZilwaukeeCity.GetName() and would return
                            // "Zilwaukee".
                            CountyLicenseInformation countyInfo = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Saginaw.GetName(), UnitedStates.MI);
                            // Worked values: county "Saginaw", MI, name "Zilwaukee", type City.
                            // The City literal must match GetUnitType() below.
                            LicenseInformation licenseInfo = new LicenseInformation(countyInfo, GetName(), UnitType.City);
                            // Not cached; every read of License allocates a new object.
                            return licenseInfo;
                        }

                        /// <summary>
                        /// A readonly property which returns the name of this UnitList.Michigan.Saginaw.Saginaw.Units.ZilwaukeeCity.
                        /// </summary>
                        public override string Name { get { return GetName(); } }

                        /// <summary>
                        /// A readonly property which returns the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.ZilwaukeeCity.
                        /// </summary>
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Gets the name of this UnitList.Michigan.Saginaw.Saginaw.Units.ZilwaukeeCity.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName() { return "Zilwaukee"; }

                        /// <summary>
                        /// Gets the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.ZilwaukeeCity.
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType() { return UnitType.City; }
                    }

                    public partial class AlbeeTownship : UnitObject
                    {
                        /// <summary>
                        /// A readonly property containing all license information associated with this object.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                        /// <summary>
                        /// Gets the license information for this UnitObject type. Other implementations are encouraged to override this for the purpose of polymorphism.
                        /// </summary>
                        /// <returns>The LicenseInformation object for this UnitObject type.</returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified so the county slot reads "Saginaw" rather than this unit's
                            // "Albee".
                            CountyLicenseInformation countyInfo = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Saginaw.GetName(), UnitedStates.MI);
                            // Gives name "Albee" with type Township; this literal duplicates
                            // GetUnitType() and must be kept equal to it.
                            LicenseInformation licenseInfo = new LicenseInformation(countyInfo, GetName(), UnitType.Township);
                            // A new object per call, so a caller's changes to it do not carry
                            // over.
                            return licenseInfo;
                        }

                        /// <summary>
                        /// A readonly property which returns the name of this UnitList.Michigan.Saginaw.Saginaw.Units.AlbeeTownship.
                        /// </summary>
                        public override string Name { get { return GetName(); } }

                        /// <summary>
                        /// A readonly property which returns the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.AlbeeTownship.
                        /// </summary>
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Gets the name of this UnitList.Michigan.Saginaw.Saginaw.Units.AlbeeTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName() { return "Albee"; }

                        /// <summary>
                        /// Gets the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.AlbeeTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }

                    public partial class BirchRunTownship : UnitObject
                    {
                        /// <summary>
                        /// A readonly property containing all license information associated with this object.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                        /// <summary>
                        /// Gets the license information for this UnitObject type. Other implementations are encouraged to override this for the purpose of polymorphism.
                        /// </summary>
                        /// <returns>The LicenseInformation object for this UnitObject type.</returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county is taken from Saginaw.GetName(); plain GetName() in this
                            // class would return "Birch Run".
                            CountyLicenseInformation countyInfo = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Saginaw.GetName(), UnitedStates.MI);
                            // Name "Birch Run" keeps its space as written in GetName(). Type
                            // Township here is what tells it apart from the Birch Run village
                            // entry in UnitList.
                            LicenseInformation licenseInfo = new LicenseInformation(countyInfo, GetName(), UnitType.Township);
                            // Fresh per call; License passes the new object through.
                            return licenseInfo;
                        }

                        /// <summary>
                        /// A readonly property which returns the name of this UnitList.Michigan.Saginaw.Saginaw.Units.BirchRunTownship.
                        /// </summary>
                        public override string Name { get { return GetName(); } }

                        /// <summary>
                        /// A readonly property which returns the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.BirchRunTownship.
                        /// </summary>
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Gets the name of this UnitList.Michigan.Saginaw.Saginaw.Units.BirchRunTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName() { return "Birch Run"; }

                        /// <summary>
                        /// Gets the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.BirchRunTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }

                    public partial class BlumfieldTownship : UnitObject
                    {
                        /// <summary>
                        /// A readonly property containing all license information associated with this object.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                        /// <summary>
                        /// Gets the license information for this UnitObject type. Other implementations are encouraged to override this for the purpose of polymorphism.
                        /// </summary>
                        /// <returns>The LicenseInformation object for this UnitObject type.</returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Fully qualified so the county name is "Saginaw", not this unit's
                            // "Blumfield".
                            CountyLicenseInformation countyInfo = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Saginaw.GetName(), UnitedStates.MI);
                            // Result: county "Saginaw", MI, name "Blumfield", type Township; keep
                            // the type in step with GetUnitType().
                            LicenseInformation licenseInfo = new LicenseInformation(countyInfo, GetName(), UnitType.Township);
                            // Each call builds a separate object.
                            return licenseInfo;
                        }

                        /// <summary>
                        /// A readonly property which returns the name of this UnitList.Michigan.Saginaw.Saginaw.Units.BlumfieldTownship.
                        /// </summary>
                        public override string Name { get { return GetName(); } }

                        /// <summary>
                        /// A readonly property which returns the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.BlumfieldTownship.
                        /// </summary>
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Gets the name of this UnitList.Michigan.Saginaw.Saginaw.Units.BlumfieldTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName() { return "Blumfield"; }

                        /// <summary>
                        /// Gets the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.BlumfieldTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }

                    public partial class BradyTownship : UnitObject
                    {
                        /// <summary>
                        /// A readonly property containing all license information associated with this object.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                        /// <summary>
                        /// Gets the license information for this UnitObject type. Other implementations are encouraged to override this for the purpose of polymorphism.
                        /// </summary>
                        /// <returns>The LicenseInformation object for this UnitObject type.</returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county comes from the county class; an unqualified call would
                            // bind to BradyTownship.GetName() and return "Brady".
                            CountyLicenseInformation countyInfo = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Saginaw.GetName(), UnitedStates.MI);
                            // Pairs name "Brady" with type Township, which must equal
                            // GetUnitType().
                            LicenseInformation licenseInfo = new LicenseInformation(countyInfo, GetName(), UnitType.Township);
                            // Not cached; two reads of License give two instances.
                            return licenseInfo;
                        }

                        /// <summary>
                        /// A readonly property which returns the name of this UnitList.Michigan.Saginaw.Saginaw.Units.BradyTownship.
                        /// </summary>
                        public override string Name { get { return GetName(); } }

                        /// <summary>
                        /// A readonly property which returns the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.BradyTownship.
                        /// </summary>
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Gets the name of this UnitList.Michigan.Saginaw.Saginaw.Units.BradyTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName() { return "Brady"; }

                        /// <summary>
                        /// Gets the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.BradyTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }

                    public partial class BrantTownship : UnitObject
                    {
                        /// <summary>
                        /// A readonly property containing all license information associated with this object.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                        /// <summary>
                        /// Gets the license information for this UnitObject type. Other implementations are encouraged to override this for the purpose of polymorphism.
                        /// </summary>
                        /// <returns>The LicenseInformation object for this UnitObject type.</returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified call so the county slot holds "Saginaw" and not "Brant".
                            CountyLicenseInformation countyInfo = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Saginaw.GetName(), UnitedStates.MI);
                            // Worked values: county "Saginaw", MI, name "Brant", type Township.
                            // Change this literal together with GetUnitType().
                            LicenseInformation licenseInfo = new LicenseInformation(countyInfo, GetName(), UnitType.Township);
                            // A new LicenseInformation on every call.
                            return licenseInfo;
                        }

                        /// <summary>
                        /// A readonly property which returns the name of this UnitList.Michigan.Saginaw.Saginaw.Units.BrantTownship.
                        /// </summary>
                        public override string Name { get { return GetName(); } }

                        /// <summary>
                        /// A readonly property which returns the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.BrantTownship.
                        /// </summary>
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Gets the name of this UnitList.Michigan.Saginaw.Saginaw.Units.BrantTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName() { return "Brant"; }

                        /// <summary>
                        /// Gets the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.BrantTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }

                    public partial class BridgeportTownship : UnitObject
                    {
                        /// <summary>
                        /// A readonly property containing all license information associated with this object.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                        /// <summary>
                        /// Gets the license information for this UnitObject type. Other implementations are encouraged to override this for the purpose of polymorphism.
                        /// </summary>
                        /// <returns>The LicenseInformation object for this UnitObject type.</returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Full qualification selects the county's GetName(); this unit's own
                            // returns "Bridgeport".
                            CountyLicenseInformation countyInfo = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Saginaw.GetName(), UnitedStates.MI);
                            // Gives name "Bridgeport", type Township; the type is written twice in
                            // this class and both copies must agree.
                            LicenseInformation licenseInfo = new LicenseInformation(countyInfo, GetName(), UnitType.Township);
                            // Fresh instance per call; callers own it.
                            return licenseInfo;
                        }

                        /// <summary>
                        /// A readonly property which returns the name of this UnitList.Michigan.Saginaw.Saginaw.Units.BridgeportTownship.
                        /// </summary>
                        public override string Name { get { return GetName(); } }

                        /// <summary>
                        /// A readonly property which returns the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.BridgeportTownship.
                        /// </summary>
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Gets the name of this UnitList.Michigan.Saginaw.Saginaw.Units.BridgeportTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName() { return "Bridgeport"; }

                        /// <summary>
                        /// Gets the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.BridgeportTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }

                    public partial class BuenaVistaCharterTownship : UnitObject
                    {
                        /// <summary>
                        /// A readonly property containing all license information associated with this object.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                        /// <summary>
                        /// Gets the license information for this UnitObject type. Other implementations are encouraged to override this for the purpose of polymorphism.
                        /// </summary>
                        /// <returns>The LicenseInformation object for this UnitObject type.</returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county slot reads "Saginaw" via the qualified call; plain
                            // GetName() here would give "Buena Vista Charter".
                            CountyLicenseInformation countyInfo = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Saginaw.GetName(), UnitedStates.MI);
                            // "Charter" lives only in the name string, and the type is plain
                            // Township, so this license differs from the Buena Vista township's
                            // only by name: "Buena Vista Charter" against "Buena Vista".
                            LicenseInformation licenseInfo = new LicenseInformation(countyInfo, GetName(), UnitType.Township);
                            // Built on every call; License keeps no copy.
                            return licenseInfo;
                        }

                        /// <summary>
                        /// A readonly property which returns the name of this UnitList.Michigan.Saginaw.Saginaw.Units.BuenaVistaCharterTownship.
                        /// </summary>
                        public override string Name { get { return GetName(); } }

                        /// <summary>
                        /// A readonly property which returns the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.BuenaVistaCharterTownship.
                        /// </summary>
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Gets the name of this UnitList.Michigan.Saginaw.Saginaw.Units.BuenaVistaCharterTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName() { return "Buena Vista Charter"; }

                        /// <summary>
                        /// Gets the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.BuenaVistaCharterTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }

                    public partial class BuenaVistaTownship : UnitObject
                    {
                        /// <summary>
                        /// A readonly property containing all license information associated with this object.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                        /// <summary>
                        /// Gets the license information for this UnitObject type. Other implementations are encouraged to override this for the purpose of polymorphism.
                        /// </summary>
                        /// <returns>The LicenseInformation object for this UnitObject type.</returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified so the county is "Saginaw"; the unit's own GetName()
                            // returns "Buena Vista".
                            CountyLicenseInformation countyInfo = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Saginaw.GetName(), UnitedStates.MI);
                            // Name "Buena Vista", type Township. Same type as the charter entry,
                            // so the name string is the only distinguishing field between the two.
                            LicenseInformation licenseInfo = new LicenseInformation(countyInfo, GetName(), UnitType.Township);
                            // A new object each call.
                            return licenseInfo;
                        }

                        /// <summary>
                        /// A readonly property which returns the name of this UnitList.Michigan.Saginaw.Saginaw.Units.BuenaVistaTownship.
                        /// </summary>
                        public override string Name { get { return GetName(); } }

                        /// <summary>
                        /// A readonly property which returns the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.BuenaVistaTownship.
                        /// </summary>
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Gets the name of this UnitList.Michigan.Saginaw.Saginaw.Units.BuenaVistaTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName() { return "Buena Vista"; }

                        /// <summary>
                        /// Gets the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.BuenaVistaTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }

                    public partial class CarrolltonTownship : UnitObject
                    {
                        /// <summary>
                        /// A readonly property containing all license information associated with this object.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                        /// <summary>
                        /// Gets the license information for this UnitObject type. Other implementations are encouraged to override this for the purpose of polymorphism.
                        /// </summary>
                        /// <returns>The LicenseInformation object for this UnitObject type.</returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county call is fully qualified; unqualified, it would resolve to
                            // this unit and yield "Carrollton".
                            CountyLicenseInformation countyInfo = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Saginaw.GetName(), UnitedStates.MI);
                            // Gives name "Carrollton" with type Township; this must match
                            // GetUnitType().
                            LicenseInformation licenseInfo = new LicenseInformation(countyInfo, GetName(), UnitType.Township);
                            // Fresh instance per call, so reads of License never share an object.
                            return licenseInfo;
                        }

                        /// <summary>
                        /// A readonly property which returns the name of this UnitList.Michigan.Saginaw.Saginaw.Units.CarrolltonTownship.
                        /// </summary>
                        public override string Name { get { return GetName(); } }

                        /// <summary>
                        /// A readonly property which returns the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.CarrolltonTownship.
                        /// </summary>
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Gets the name of this UnitList.Michigan.Saginaw.Saginaw.Units.CarrolltonTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName() { return "Carrollton"; }

                        /// <summary>
                        /// Gets the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.CarrolltonTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }

                    public partial class CarroltonTownship : UnitObject
                    {
                        /// <summary>
                        /// A readonly property containing all license information associated with this object.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                        /// <summary>
                        /// Gets the license information for this UnitObject type. Other implementations are encouraged to override this for the purpose of polymorphism.
                        /// </summary>
                        /// <returns>The LicenseInformation object for this UnitObject type.</returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified so the county slot gets "Saginaw", not this unit's
                            // "Carrolton".
                            CountyLicenseInformation countyInfo = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Saginaw.GetName(), UnitedStates.MI);
                            // Name "Carrolton", type Township; the name string is the only field
                            // separating this license from the Carrollton entry.
                            LicenseInformation licenseInfo = new LicenseInformation(countyInfo, GetName(), UnitType.Township);
                            // Not cached; each call allocates.
                            return licenseInfo;
                        }

                        /// <summary>
                        /// A readonly property which returns the name of this UnitList.Michigan.Saginaw.Saginaw.Units.CarroltonTownship.
                        /// </summary>
                        public override string Name { get { return GetName(); } }

                        /// <summary>
                        /// A readonly property which returns the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.CarroltonTownship.
                        /// </summary>
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Gets the name of this UnitList.Michigan.Saginaw.Saginaw.Units.CarroltonTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName() { return "Carrolton"; }

                        /// <summary>
                        /// Gets the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.CarroltonTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }

                    public partial class ChesaningTownship : UnitObject
                    {
                        /// <summary>
                        /// A readonly property containing all license information associated with this object.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                        /// <summary>
                        /// Gets the license information for this UnitObject type. Other implementations are encouraged to override this for the purpose of polymorphism.
                        /// </summary>
                        /// <returns>The LicenseInformation object for this UnitObject type.</returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county comes from Saginaw.GetName(); plain GetName() here would
                            // return "Chesaning".
                            CountyLicenseInformation countyInfo = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Saginaw.GetName(), UnitedStates.MI);
                            // Type Township separates this license from the Chesaning village
                            // entry in UnitList. The literal must stay equal to GetUnitType().
                            LicenseInformation licenseInfo = new LicenseInformation(countyInfo, GetName(), UnitType.Township);
                            // A new object per call.
                            return licenseInfo;
                        }

                        /// <summary>
                        /// A readonly property which returns the name of this UnitList.Michigan.Saginaw.Saginaw.Units.ChesaningTownship.
                        /// </summary>
                        public override string Name { get { return GetName(); } }

                        /// <summary>
                        /// A readonly property which returns the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.ChesaningTownship.
                        /// </summary>
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Gets the name of this UnitList.Michigan.Saginaw.Saginaw.Units.ChesaningTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName() { return "Chesaning"; }

                        /// <summary>
                        /// Gets the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.ChesaningTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }

                    public partial class FrankenmuthTownship : UnitObject
                    {
                        /// <summary>
                        /// A readonly property containing all license information associated with this object.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                        /// <summary>
                        /// Gets the license information for this UnitObject type. Other implementations are encouraged to override this for the purpose of polymorphism.
                        /// </summary>
                        /// <returns>The LicenseInformation object for this UnitObject type.</returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified so the county is "Saginaw"; an unqualified call would give
                            // "Frankenmuth".
                            CountyLicenseInformation countyInfo = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Saginaw.GetName(), UnitedStates.MI);
                            // Name "Frankenmuth" is the same as FrankenmuthCity's, so type
                            // Township is the only field telling the two licenses apart; keep it
                            // matched to GetUnitType().
                            LicenseInformation licenseInfo = new LicenseInformation(countyInfo, GetName(), UnitType.Township);
                            // Fresh per call; callers own the result.
                            return licenseInfo;
                        }

                        /// <summary>
                        /// A readonly property which returns the name of this UnitList.Michigan.Saginaw.Saginaw.Units.FrankenmuthTownship.
                        /// </summary>
                        public override string Name { get { return GetName(); } }

                        /// <summary>
                        /// A readonly property which returns the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.FrankenmuthTownship.
                        /// </summary>
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Gets the name of this UnitList.Michigan.Saginaw.Saginaw.Units.FrankenmuthTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName() { return "Frankenmuth"; }

                        /// <summary>
                        /// Gets the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.FrankenmuthTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }

                    public partial class FremontTownship : UnitObject
                    {
                        /// <summary>
                        /// A readonly property containing all license information associated with this object.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                        /// <summary>
                        /// Gets the license information for this UnitObject type. Other implementations are encouraged to override this for the purpose of polymorphism.
                        /// </summary>
                        /// <returns>The LicenseInformation object for this UnitObject type.</returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county slot reads "Saginaw" through the qualified call; this
                            // unit's GetName() returns "Fremont".
                            CountyLicenseInformation countyInfo = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Saginaw.GetName(), UnitedStates.MI);
                            // Worked values: county "Saginaw", MI, name "Fremont", type Township.
                            LicenseInformation licenseInfo = new LicenseInformation(countyInfo, GetName(), UnitType.Township);
                            // Built anew on every call.
                            return licenseInfo;
                        }

                        /// <summary>
                        /// A readonly property which returns the name of this UnitList.Michigan.Saginaw.Saginaw.Units.FremontTownship.
                        /// </summary>
                        public override string Name { get { return GetName(); } }

                        /// <summary>
                        /// A readonly property which returns the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.FremontTownship.
                        /// </summary>
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Gets the name of this UnitList.Michigan.Saginaw.Saginaw.Units.FremontTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName() { return "Fremont"; }

                        /// <summary>
                        /// Gets the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.FremontTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }

                    public partial class JamesTownship : UnitObject
                    {
                        /// <summary>
                        /// A readonly property containing all license information associated with this object.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                        /// <summary>
                        /// Gets the license information for this UnitObject type. Other implementations are encouraged to override this for the purpose of polymorphism.
                        /// </summary>
                        /// <returns>The LicenseInformation object for this UnitObject type.</returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Fully qualified so the county is not taken from this unit's "James".
                            CountyLicenseInformation countyInfo = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Saginaw.GetName(), UnitedStates.MI);
                            // Gives name "James", type Township; change the type together with
                            // GetUnitType().
                            LicenseInformation licenseInfo = new LicenseInformation(countyInfo, GetName(), UnitType.Township);
                            // Not cached; two License reads give separate objects.
                            return licenseInfo;
                        }

                        /// <summary>
                        /// A readonly property which returns the name of this UnitList.Michigan.Saginaw.Saginaw.Units.JamesTownship.
                        /// </summary>
                        public override string Name { get { return GetName(); } }

                        /// <summary>
                        /// A readonly property which returns the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.JamesTownship.
                        /// </summary>
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Gets the name of this UnitList.Michigan.Saginaw.Saginaw.Units.JamesTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName() { return "James"; }

                        /// <summary>
                        /// Gets the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.JamesTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }

                    public partial class JonesfieldTownship : UnitObject
                    {
                        /// <summary>
                        /// A readonly property containing all license information associated with this object.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                        /// <summary>
                        /// Gets the license information for this UnitObject type. Other implementations are encouraged to override this for the purpose of polymorphism.
                        /// </summary>
                        /// <returns>The LicenseInformation object for this UnitObject type.</returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified call; plain GetName() in this class resolves to
                            // JonesfieldTownship.GetName() and returns "Jonesfield".
                            CountyLicenseInformation countyInfo = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Saginaw.GetName(), UnitedStates.MI);
                            // Pairs name "Jonesfield" with type Township, which must equal
                            // GetUnitType().
                            LicenseInformation licenseInfo = new LicenseInformation(countyInfo, GetName(), UnitType.Township);
                            // A new object per call.
                            return licenseInfo;
                        }

                        /// <summary>
                        /// A readonly property which returns the name of this UnitList.Michigan.Saginaw.Saginaw.Units.JonesfieldTownship.
                        /// </summary>
                        public override string Name { get { return GetName(); } }

                        /// <summary>
                        /// A readonly property which returns the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.JonesfieldTownship.
                        /// </summary>
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Gets the name of this UnitList.Michigan.Saginaw.Saginaw.Units.JonesfieldTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName() { return "Jonesfield"; }

                        /// <summary>
                        /// Gets the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.JonesfieldTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }

                    public partial class KochvilleTownship : UnitObject
                    {
                        /// <summary>
                        /// A readonly property containing all license information associated with this object.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                        /// <summary>
                        /// Gets the license information for this UnitObject type. Other implementations are encouraged to override this for the purpose of polymorphism.
                        /// </summary>
                        /// <returns>The LicenseInformation object for this UnitObject type.</returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county name comes from the county class; the unit's own
                            // GetName() would give "Kochville".
                            CountyLicenseInformation countyInfo = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Saginaw.GetName(), UnitedStates.MI);
                            // Result: county "Saginaw", MI, name "Kochville", type Township.
                            LicenseInformation licenseInfo = new LicenseInformation(countyInfo, GetName(), UnitType.Township);
                            // Fresh instance on each call.
                            return licenseInfo;
                        }

                        /// <summary>
                        /// A readonly property which returns the name of this UnitList.Michigan.Saginaw.Saginaw.Units.KochvilleTownship.
                        /// </summary>
                        public override string Name { get { return GetName(); } }

                        /// <summary>
                        /// A readonly property which returns the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.KochvilleTownship.
                        /// </summary>
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Gets the name of this UnitList.Michigan.Saginaw.Saginaw.Units.KochvilleTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName() { return "Kochville"; }

                        /// <summary>
                        /// Gets the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.KochvilleTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }

                    public partial class LakefieldTownship : UnitObject
                    {
                        /// <summary>
                        /// A readonly property containing all license information associated with this object.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                        /// <summary>
                        /// Gets the license information for this UnitObject type. Other implementations are encouraged to override this for the purpose of polymorphism.
                        /// </summary>
                        /// <returns>The LicenseInformation object for this UnitObject type.</returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified so the county slot reads "Saginaw" rather than
                            // "Lakefield".
                            CountyLicenseInformation countyInfo = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Saginaw.GetName(), UnitedStates.MI);
                            // Name "Lakefield", type Township; the literal repeats GetUnitType()
                            // and both must agree.
                            LicenseInformation licenseInfo = new LicenseInformation(countyInfo, GetName(), UnitType.Township);
                            // Built every call; License does not cache.
                            return licenseInfo;
                        }

                        /// <summary>
                        /// A readonly property which returns the name of this UnitList.Michigan.Saginaw.Saginaw.Units.LakefieldTownship.
                        /// </summary>
                        public override string Name { get { return GetName(); } }

                        /// <summary>
                        /// A readonly property which returns the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.LakefieldTownship.
                        /// </summary>
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Gets the name of this UnitList.Michigan.Saginaw.Saginaw.Units.LakefieldTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName() { return "Lakefield"; }

                        /// <summary>
                        /// Gets the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.LakefieldTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }

                    public partial class MapleGroveTownship : UnitObject
                    {
                        /// <summary>
                        /// A readonly property containing all license information associated with this object.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                        /// <summary>
                        /// Gets the license information for this UnitObject type. Other implementations are encouraged to override this for the purpose of polymorphism.
                        /// </summary>
                        /// <returns>The LicenseInformation object for this UnitObject type.</returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Full qualification picks the county's GetName(); here plain
                            // GetName() returns "Maple Grove".
                            CountyLicenseInformation countyInfo = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Saginaw.GetName(), UnitedStates.MI);
                            // Name "Maple Grove" keeps its space as GetName() returns it. Type
                            // Township must match GetUnitType().
                            LicenseInformation licenseInfo = new LicenseInformation(countyInfo, GetName(), UnitType.Township);
                            // A new object each call.
                            return licenseInfo;
                        }

                        /// <summary>
                        /// A readonly property which returns the name of this UnitList.Michigan.Saginaw.Saginaw.Units.MapleGroveTownship.
                        /// </summary>
                        public override string Name { get { return GetName(); } }

                        /// <summary>
                        /// A readonly property which returns the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.MapleGroveTownship.
                        /// </summary>
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Gets the name of this UnitList.Michigan.Saginaw.Saginaw.Units.MapleGroveTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName() { return "Maple Grove"; }

                        /// <summary>
                        /// Gets the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.MapleGroveTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }

                    public partial class RichlandTownship : UnitObject
                    {
                        /// <summary>
                        /// A readonly property containing all license information associated with this object.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                        /// <summary>
                        /// Gets the license information for this UnitObject type. Other implementations are encouraged to override this for the purpose of polymorphism.
                        /// </summary>
                        /// <returns>The LicenseInformation object for this UnitObject type.</returns>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified so the county is "Saginaw", not this unit's "Richland".
                            CountyLicenseInformation countyInfo = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Saginaw.GetName(), UnitedStates.MI);
                            // Worked values: county "Saginaw", MI, name "Richland", type Township.
                            LicenseInformation licenseInfo = new LicenseInformation(countyInfo, GetName(), UnitType.Township);
                            // Fresh per call; callers may keep or change it freely.
                            return licenseInfo;
                        }

                        /// <summary>
                        /// A readonly property which returns the name of this UnitList.Michigan.Saginaw.Saginaw.Units.RichlandTownship.
                        /// </summary>
                        public override string Name { get { return GetName(); } }

                        /// <summary>
                        /// A readonly property which returns the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.RichlandTownship.
                        /// </summary>
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Gets the name of this UnitList.Michigan.Saginaw.Saginaw.Units.RichlandTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName() { return "Richland"; }

                        /// <summary>
                        /// Gets the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.RichlandTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }

                    public partial class SaginawCharterTownship : UnitObject
                    {
                        /// <summary>
                        /// A readonly property containing all license information associated with this object.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                        /// <summary>
                        /// Gets the license information for this UnitObject type. Other implementations are encouraged to override this for the purpose of polymorphism.
                        /// </summary>
                        /// <returns>The LicenseInformation object for this UnitObject type.</returns>
                        public static LicenseInformation GetLicense()
                        {
                            // The county comes from Saginaw.GetName(); an unqualified call would
                            // give "Saginaw Charter".
                            CountyLicenseInformation countyInfo = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Saginaw.GetName(), UnitedStates.MI);
                            // "Charter" is part of the name string only, and the type is plain
                            // Township. Name "Saginaw Charter" differs from both the county's name
                            // and SaginawCity's name "Saginaw".
                            LicenseInformation licenseInfo = new LicenseInformation(countyInfo, GetName(), UnitType.Township);
                            // Not cached; each read of License builds a new object.
                            return licenseInfo;
                        }

                        /// <summary>
                        /// A readonly property which returns the name of this UnitList.Michigan.Saginaw.Saginaw.Units.SaginawCharterTownship.
                        /// </summary>
                        public override string Name { get { return GetName(); } }

                        /// <summary>
                        /// A readonly property which returns the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.SaginawCharterTownship.
                        /// </summary>
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Gets the name of this UnitList.Michigan.Saginaw.Saginaw.Units.SaginawCharterTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName() { return "Saginaw Charter"; }

                        /// <summary>
                        /// Gets the UnitType of this UnitList.Michigan.Saginaw.Saginaw.Units.SaginawCharterTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }

                    public partial class SaginawTownship : UnitObject
                    {
                        /// <summary>
                        /// A readonly property containing all license information associated with this object.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                    }
                }
            }
        }
    }
}
