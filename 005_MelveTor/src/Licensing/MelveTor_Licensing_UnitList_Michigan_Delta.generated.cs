namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan : StateObject
        {
            public partial class Delta : CountyObject
            {
                public new static partial class Units
                {
                    public partial class BramptonTownship : UnitObject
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
                            // The county is named through the fully qualified Delta.GetName()
                            // because an unqualified GetName() inside this class binds to the
                            // unit's own static method and would put "Brampton" in the county
                            // slot.
                            CountyLicenseInformation countyInfo = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Delta.GetName(), UnitedStates.MI);
                            // Unqualified GetName() here is this unit's own, so the name is
                            // "Brampton". Township is written out again rather than read from
                            // GetUnitType(), so both must change together or the license and the
                            // UnitType property will report different types.
                            LicenseInformation licenseInfo = new LicenseInformation(countyInfo, GetName(), UnitType.Township);
                            // A new LicenseInformation is built on every call, and License calls
                            // this on every read, so two reads of License never return the same
                            // instance.
                            return licenseInfo;
                        }

                        /// <summary>
                        /// A readonly property which returns the name of this UnitList.Michigan.Delta.UnitList.Michigan.Delta.Units.BramptonTownship.
                        /// </summary>
                        public override string Name { get { return GetName(); } }

                        /// <summary>
                        /// A readonly property which returns the UnitType of this UnitList.Michigan.Delta.UnitList.Michigan.Delta.Units.BramptonTownship.
                        /// </summary>
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Gets the name of this UnitList.Michigan.Delta.UnitList.Michigan.Delta.Units.BramptonTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName() { return "Brampton"; }

                        /// <summary>
                        /// Gets the UnitType of this UnitList.Michigan.Delta.UnitList.Michigan.Delta.Units.BramptonTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }

                    public partial class CornellTownship : UnitObject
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
                            // Qualified Delta.GetName() supplies the county; an unqualified call
                            // here would resolve to CornellTownship.GetName() and give "Cornell"
                            // instead.
                            CountyLicenseInformation countyInfo = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Delta.GetName(), UnitedStates.MI);
                            // The result pairs the Delta county info with name "Cornell" and type
                            // Township. The literal Township duplicates GetUnitType() and has to
                            // be kept in step with it.
                            LicenseInformation licenseInfo = new LicenseInformation(countyInfo, GetName(), UnitType.Township);
                            // Each call returns a fresh object, so callers may hold or change it
                            // without affecting later reads of License.
                            return licenseInfo;
                        }

                        /// <summary>
                        /// A readonly property which returns the name of this UnitList.Michigan.Delta.UnitList.Michigan.Delta.Units.CornellTownship.
                        /// </summary>
                        public override string Name { get { return GetName(); } }

                        /// <summary>
                        /// A readonly property which returns the UnitType of this UnitList.Michigan.Delta.UnitList.Michigan.Delta.Units.CornellTownship.
                        /// </summary>
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Gets the name of this UnitList.Michigan.Delta.UnitList.Michigan.Delta.Units.CornellTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName() { return "Cornell"; }

                        /// <summary>
                        /// Gets the UnitType of this UnitList.Michigan.Delta.UnitList.Michigan.Delta.Units.CornellTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }

                    public partial class EnsignTownship : UnitObject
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
                            // The county name must come from the enclosing county class, which is
                            // why the call is fully qualified; the unit's own GetName() would
                            // return "Ensign".
                            CountyLicenseInformation countyInfo = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Delta.GetName(), UnitedStates.MI);
                            // Worked values for this class: county from Delta.GetName(), state MI,
                            // name "Ensign", type Township. The type literal must match
                            // GetUnitType() below.
                            LicenseInformation licenseInfo = new LicenseInformation(countyInfo, GetName(), UnitType.Township);
                            // Built anew per call; License does not cache it, so every read
                            // allocates.
                            return licenseInfo;
                        }

                        /// <summary>
                        /// A readonly property which returns the name of this UnitList.Michigan.Delta.UnitList.Michigan.Delta.Units.EnsignTownship.
                        /// </summary>
                        public override string Name { get { return GetName(); } }

                        /// <summary>
                        /// A readonly property which returns the UnitType of this UnitList.Michigan.Delta.UnitList.Michigan.Delta.Units.EnsignTownship.
                        /// </summary>
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Gets the name of this UnitList.Michigan.Delta.UnitList.Michigan.Delta.Units.EnsignTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName() { return "Ensign"; }

                        /// <summary>
                        /// Gets the UnitType of this UnitList.Michigan.Delta.UnitList.Michigan.Delta.Units.EnsignTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }

                    public partial class FairbanksTownship : UnitObject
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
                            // Fully qualified so the county slot gets the county's name; inside
                            // this class plain GetName() means FairbanksTownship.GetName() and
                            // yields "Fairbanks".
                            CountyLicenseInformation countyInfo = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Delta.GetName(), UnitedStates.MI);
                            // Gives name "Fairbanks" with type Township. That type is repeated
                            // here rather than taken from GetUnitType(), so edit both places
                            // together.
                            LicenseInformation licenseInfo = new LicenseInformation(countyInfo, GetName(), UnitType.Township);
                            // A separate instance on every call; identity comparisons between two
                            // License reads will not match.
                            return licenseInfo;
                        }

                        /// <summary>
                        /// A readonly property which returns the name of this UnitList.Michigan.Delta.UnitList.Michigan.Delta.Units.FairbanksTownship.
                        /// </summary>
                        public override string Name { get { return GetName(); } }

                        /// <summary>
                        /// A readonly property which returns the UnitType of this UnitList.Michigan.Delta.UnitList.Michigan.Delta.Units.FairbanksTownship.
                        /// </summary>
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Gets the name of this UnitList.Michigan.Delta.UnitList.Michigan.Delta.Units.FairbanksTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName() { return "Fairbanks"; }

                        /// <summary>
                        /// Gets the UnitType of this UnitList.Michigan.Delta.UnitList.Michigan.Delta.Units.FairbanksTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }

                    public partial class FordRiverTownship : UnitObject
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
                            // The county call is qualified because plain GetName() in this scope
                            // resolves to the unit and would return "Ford River".
                            CountyLicenseInformation countyInfo = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Delta.GetName(), UnitedStates.MI);
                            // Name "Ford River" keeps its space exactly as GetName() returns it.
                            // Township here must agree with GetUnitType().
                            LicenseInformation licenseInfo = new LicenseInformation(countyInfo, GetName(), UnitType.Township);
                            // No caching: each call and each License read builds a new object.
                            return licenseInfo;
                        }

                        /// <summary>
                        /// A readonly property which returns the name of this UnitList.Michigan.Delta.UnitList.Michigan.Delta.Units.FordRiverTownship.
                        /// </summary>
                        public override string Name { get { return GetName(); } }

                        /// <summary>
                        /// A readonly property which returns the UnitType of this UnitList.Michigan.Delta.UnitList.Michigan.Delta.Units.FordRiverTownship.
                        /// </summary>
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Gets the name of this UnitList.Michigan.Delta.UnitList.Michigan.Delta.Units.FordRiverTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName() { return "Ford River"; }

                        /// <summary>
                        /// Gets the UnitType of this UnitList.Michigan.Delta.UnitList.Michigan.Delta.Units.FordRiverTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }

                    public partial class GardenTownship : UnitObject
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
                            // Qualified so the county comes from Delta.GetName() and not from this
                            // unit's GetName(), which returns "Garden".
                            CountyLicenseInformation countyInfo = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Delta.GetName(), UnitedStates.MI);
                            // Produces name "Garden", type Township under the Delta county in MI;
                            // the type literal mirrors GetUnitType() and must stay the same.
                            LicenseInformation licenseInfo = new LicenseInformation(countyInfo, GetName(), UnitType.Township);
                            // Fresh instance per call, so callers own what they receive.
                            return licenseInfo;
                        }

                        /// <summary>
                        /// A readonly property which returns the name of this UnitList.Michigan.Delta.UnitList.Michigan.Delta.Units.GardenTownship.
                        /// </summary>
                        public override string Name { get { return GetName(); } }

                        /// <summary>
                        /// A readonly property which returns the UnitType of this UnitList.Michigan.Delta.UnitList.Michigan.Delta.Units.GardenTownship.
                        /// </summary>
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Gets the name of this UnitList.Michigan.Delta.UnitList.Michigan.Delta.Units.GardenTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName() { return "Garden"; }

                        /// <summary>
                        /// Gets the UnitType of this UnitList.Michigan.Delta.UnitList.Michigan.Delta.Units.GardenTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }

                    public partial class MapleRidgeTownship : UnitObject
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
                            // The county name is taken from the county class by full
                            // qualification; the unit's own GetName() would give "Maple Ridge".
                            CountyLicenseInformation countyInfo = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Delta.GetName(), UnitedStates.MI);
                            // Name "Maple Ridge" includes a space, matching GetName(). Township is
                            // duplicated from GetUnitType() and must be changed with it.
                            LicenseInformation licenseInfo = new LicenseInformation(countyInfo, GetName(), UnitType.Township);
                            // Every call allocates a new LicenseInformation; License passes that
                            // through unchanged.
                            return licenseInfo;
                        }

                        /// <summary>
                        /// A readonly property which returns the name of this UnitList.Michigan.Delta.UnitList.Michigan.Delta.Units.MapleRidgeTownship.
                        /// </summary>
                        public override string Name { get { return GetName(); } }

                        /// <summary>
                        /// A readonly property which returns the UnitType of this UnitList.Michigan.Delta.UnitList.Michigan.Delta.Units.MapleRidgeTownship.
                        /// </summary>
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Gets the name of this UnitList.Michigan.Delta.UnitList.Michigan.Delta.Units.MapleRidgeTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName() { return "Maple Ridge"; }

                        /// <summary>
                        /// Gets the UnitType of this UnitList.Michigan.Delta.UnitList.Michigan.Delta.Units.MapleRidgeTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }

                    public partial class MasonvilleTownship : UnitObject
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
                            // Full qualification selects the county's GetName(); without it the
                            // call would bind to MasonvilleTownship.GetName() and return
                            // "Masonville".
                            CountyLicenseInformation countyInfo = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Delta.GetName(), UnitedStates.MI);
                            // Result for this class: county from Delta, state MI, name
                            // "Masonville", type Township, which must equal what GetUnitType()
                            // returns.
                            LicenseInformation licenseInfo = new LicenseInformation(countyInfo, GetName(), UnitType.Township);
                            // Not cached; two reads of License give two distinct objects.
                            return licenseInfo;
                        }

                        /// <summary>
                        /// A readonly property which returns the name of this UnitList.Michigan.Delta.UnitList.Michigan.Delta.Units.MasonvilleTownship.
                        /// </summary>
                        public override string Name { get { return GetName(); } }

                        /// <summary>
                        /// A readonly property which returns the UnitType of this UnitList.Michigan.Delta.UnitList.Michigan.Delta.Units.MasonvilleTownship.
                        /// </summary>
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Gets the name of this UnitList.Michigan.Delta.UnitList.Michigan.Delta.Units.MasonvilleTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName() { return "Masonville"; }

                        /// <summary>
                        /// Gets the UnitType of this UnitList.Michigan.Delta.UnitList.Michigan.Delta.Units.MasonvilleTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }

                    public partial class NahmaTownship : UnitObject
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
                            // Qualified call so the county slot holds the county name rather than
                            // "Nahma", which is what the unqualified GetName() returns here.
                            CountyLicenseInformation countyInfo = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Delta.GetName(), UnitedStates.MI);
                            // Pairs name "Nahma" with type Township; keep this literal in line
                            // with GetUnitType().
                            LicenseInformation licenseInfo = new LicenseInformation(countyInfo, GetName(), UnitType.Township);
                            // A new object per call, so changes a caller makes to it do not reach
                            // later reads.
                            return licenseInfo;
                        }

                        /// <summary>
                        /// A readonly property which returns the name of this UnitList.Michigan.Delta.UnitList.Michigan.Delta.Units.NahmaTownship.
                        /// </summary>
                        public override string Name { get { return GetName(); } }

                        /// <summary>
                        /// A readonly property which returns the UnitType of this UnitList.Michigan.Delta.UnitList.Michigan.Delta.Units.NahmaTownship.
                        /// </summary>
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Gets the name of this UnitList.Michigan.Delta.UnitList.Michigan.Delta.Units.NahmaTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName() { return "Nahma"; }

                        /// <summary>
                        /// Gets the UnitType of this UnitList.Michigan.Delta.UnitList.Michigan.Delta.Units.NahmaTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }

                    public partial class WellsTownship : UnitObject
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
                            // The county comes from Delta.GetName() by full qualification; in this
                            // scope plain GetName() would yield "Wells".
                            CountyLicenseInformation countyInfo = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Delta.GetName(), UnitedStates.MI);
                            // Gives name "Wells" and type Township; the same type is returned by
                            // GetUnitType() and both must stay equal.
                            LicenseInformation licenseInfo = new LicenseInformation(countyInfo, GetName(), UnitType.Township);
                            // Built on every call; License holds no copy between reads.
                            return licenseInfo;
                        }

                        /// <summary>
                        /// A readonly property which returns the name of this UnitList.Michigan.Delta.UnitList.Michigan.Delta.Units.WellsTownship.
                        /// </summary>
                        public override string Name { get { return GetName(); } }

                        /// <summary>
                        /// A readonly property which returns the UnitType of this UnitList.Michigan.Delta.UnitList.Michigan.Delta.Units.WellsTownship.
                        /// </summary>
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Gets the name of this UnitList.Michigan.Delta.UnitList.Michigan.Delta.Units.WellsTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static string GetName() { return "Wells"; }

                        /// <summary>
                        /// Gets the UnitType of this UnitList.Michigan.Delta.UnitList.Michigan.Delta.Units.WellsTownship.
                        /// </summary>
                        /// <returns></returns>
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }

                }
            }
        }
    }
}
