/*
 * Models Michigan local-government units in the counties Tuscola, Montcalm, Huron and Iron as
 * nested classes, each reporting a place name, a UnitType and a LicenseInformation record. Most
 * unit classes pair static GetName, GetUnitType and GetLicense methods with instance overrides of
 * UnitObject's Name, UnitType and License that only forward to them, so callers get the same
 * values with or without an instance. A license is built in two steps: a CountyLicenseInformation
 * from the county's name and UnitedStates.MI, then a LicenseInformation wrapping it with the
 * unit's own name and type. Montcalm, Huron and Iron also override UnitList to hand out a freshly
 * built list of their unit instances. Nothing is cached, so every read of License or UnitList
 * allocates new objects.
 */
using System.Collections.Generic;

namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        #region USA

        public partial class Michigan : StateObject
        {
            #region Counties
            #region Tuscola
            public partial class Tuscola : CountyObject
            {
                public static partial class Units
                {
                    public partial class TuscolaTownship : UnitObject
                    {
                        
                    }

                    /// <summary>
                    /// Declares no fields, so any two VassarTownship instances report identical
                    /// values. The class exists so the unit has its own type that UnitObject-based
                    /// code can hold and pass around.
                    /// </summary>
                    public class VassarTownship : UnitObject
                    {
                        /// <summary>
                        /// When the object is held as a UnitObject, this override routes to the
                        /// static GetLicense below. That way the instance path and the static path
                        /// always produce the same license.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        /// <summary>
                        /// Builds the license fresh on each call. The county part is
                        /// Tuscola.GetName() paired with UnitedStates.MI, and the unit part adds
                        /// "Vassar" and UnitType.Township. Two calls return two distinct objects,
                        /// so comparing licenses by reference will not match them.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // The county record takes its name from the enclosing county's static
                            // method rather than a literal. Every unit under Tuscola therefore
                            // shares one source for the county name.
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Tuscola.GetName(), UnitedStates.MI);
                            // The unit kind is written here as a literal instead of calling
                            // GetUnitType(). When a unit's kind changes, both places must be
                            // edited, or License and UnitType will report different kinds.
                            LicenseInformation result = new LicenseInformation(countyLicense, VassarTownship.GetName(), UnitType.Township);

                            return result;
                        }

                        /// <summary>
                        /// Forwards to the static GetName, so code that only holds a UnitObject
                        /// still sees "Vassar".
                        /// </summary>
                        public override string Name
                        {
                            get { return GetName(); }
                        }

                        /// <summary>
                        /// Forwards to GetUnitType so the instance and static answers stay
                        /// identical.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }

                        /// <summary>
                        /// Returns the bare place name without the word "Township". The kind
                        /// travels separately in GetUnitType, which is how two units can share a
                        /// name and still be told apart.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Vassar";
                        }

                        /// <summary>
                        /// Must match the UnitType literal passed in GetLicense above.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }   //VassarTownship

                    /// <summary>
                    /// Tuscola township whose license names "Wells" under the Tuscola county
                    /// record. It follows the same static-plus-override layout as VassarTownship.
                    /// </summary>
                    public class WellsTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            // Each read calls GetLicense anew and returns a new object rather than
                            // a stored one.
                            get { return GetLicense(); }
                        }

                        /// <summary>
                        /// Traced: CountyLicenseInformation(Tuscola.GetName(), UnitedStates.MI),
                        /// then LicenseInformation(countyLicense, "Wells", UnitType.Township). No
                        /// field is read or written, so the result depends only on these constants.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Tuscola.GetName(), UnitedStates.MI);
                            LicenseInformation result = new LicenseInformation(countyLicense, WellsTownship.GetName(), UnitType.Township);

                            return result;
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
                            // This string goes both into the license and into the Name property.
                            return "Wells";
                        }

                        public static UnitType GetUnitType()
                        {
                            // Kept equal to the UnitType.Township used in GetLicense.
                            return UnitType.Township;
                        }
                    }   //WellsTownship

                    /// <summary>
                    /// Tuscola township named "Wisner", another fixed record under the same county.
                    /// </summary>
                    public class WisnerTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        public static LicenseInformation GetLicense()
                        {
                            // Tuscola.GetName() must be qualified here because the call sits
                            // inside WisnerTownship. An unqualified GetName() would reach this
                            // class's own method and put "Wisner" in the county slot.
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Tuscola.GetName(), UnitedStates.MI);
                            // WisnerTownship.GetName() is this class's own method; the
                            // qualification only makes the target explicit.
                            LicenseInformation result = new LicenseInformation(countyLicense, WisnerTownship.GetName(), UnitType.Township);

                            return result;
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
                            // Place name used by both Name and the license.
                            return "Wisner";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }   //WisnerTownship

                    /// <summary>
                    /// First village in Tuscola's list here. Unlike the townships above, both
                    /// GetLicense and GetUnitType use UnitType.Village.
                    /// </summary>
                    public class AkronVillage : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        /// <summary>
                        /// Traced: county record (Tuscola.GetName(), UnitedStates.MI), then the
                        /// unit record (that, "Akron", UnitType.Village).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Tuscola.GetName(), UnitedStates.MI);
                            // Village rather than Township here; this is the only line besides
                            // GetUnitType that sets the kind.
                            LicenseInformation result = new LicenseInformation(countyLicense, AkronVillage.GetName(), UnitType.Village);

                            return result;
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
                            // Place name shared by Name and the license.
                            return "Akron";
                        }

                        public static UnitType GetUnitType()
                        {
                            // Must stay equal to the UnitType.Village in GetLicense.
                            return UnitType.Village;
                        }
                    }   //AkronVillage

                    /// <summary>
                    /// Tuscola village "Fairgrove", built the same way as AkronVillage.
                    /// </summary>
                    public class FairgroveVillage : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        public static LicenseInformation GetLicense()
                        {
                            // The county half is identical across all Tuscola units here. Only the
                            // second constructor call differs from unit to unit.
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Tuscola.GetName(), UnitedStates.MI);
                            // Unit half: ("Fairgrove", UnitType.Village) attached to the Tuscola
                            // county record.
                            LicenseInformation result = new LicenseInformation(countyLicense, FairgroveVillage.GetName(), UnitType.Village);

                            return result;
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
                            // Place name only; the kind comes from GetUnitType.
                            return "Fairgrove";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Village;
                        }
                    }   //FairgroveVillage

                    /// <summary>
                    /// Tuscola village "Gagetown".
                    /// </summary>
                    public class GagetownVillage : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Tuscola.GetName(), UnitedStates.MI);
                            // Produces a record pairing "Gagetown" with UnitType.Village under the
                            // Tuscola county record.
                            LicenseInformation result = new LicenseInformation(countyLicense, GagetownVillage.GetName(), UnitType.Village);

                            return result;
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
                            return "Gagetown";
                        }

                        public static UnitType GetUnitType()
                        {
                            // Agrees with the literal used in GetLicense.
                            return UnitType.Village;
                        }
                    }   //GagetownVillage

                    /// <summary>
                    /// Tuscola village "Kingston".
                    /// </summary>
                    public class KingstonVillage : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Tuscola.GetName(), UnitedStates.MI);
                            // Pairs "Kingston" with UnitType.Village; GetName is qualified by this
                            // class, not by the county.
                            LicenseInformation result = new LicenseInformation(countyLicense, KingstonVillage.GetName(), UnitType.Village);

                            return result;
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
                            // Name reported by both the static and instance paths.
                            return "Kingston";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Village;
                        }
                    }   //KingstonVillage

                    /// <summary>
                    /// Tuscola village "Mayville".
                    /// </summary>
                    public class MayvilleVillage : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Tuscola.GetName(), UnitedStates.MI);
                            // Unit half of the record: ("Mayville", UnitType.Village).
                            LicenseInformation result = new LicenseInformation(countyLicense, MayvilleVillage.GetName(), UnitType.Village);

                            return result;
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
                            // Place name only.
                            return "Mayville";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Village;
                        }
                    }   //MayvilleVillage

                    /// <summary>
                    /// Tuscola village "Reese".
                    /// </summary>
                    public class ReeseVillage : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Tuscola.GetName(), UnitedStates.MI);
                            // Unit half: ("Reese", UnitType.Village) wrapped around the Tuscola
                            // county record.
                            LicenseInformation result = new LicenseInformation(countyLicense, ReeseVillage.GetName(), UnitType.Village);

                            return result;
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
                            // Name used by both the Name override and GetLicense.
                            return "Reese";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Village;
                        }
                    }   //ReeseVillage

                    /// <summary>
                    /// Tuscola village "Unionville".
                    /// </summary>
                    public class UnionvilleVillage : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Tuscola.GetName(), UnitedStates.MI);
                            // Unit half: ("Unionville", UnitType.Village).
                            LicenseInformation result = new LicenseInformation(countyLicense, UnionvilleVillage.GetName(), UnitType.Village);

                            return result;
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
                            return "Unionville";
                        }

                        public static UnitType GetUnitType()
                        {
                            // Agrees with GetLicense's UnitType.Village.
                            return UnitType.Village;
                        }
                    }   //UnionvilleVillage
                }
            }
            #endregion

            #region Montcalm
            /// <summary>
            /// County-level object: it overrides License, Name and UnitList but not UnitType. Its
            /// static GetName supplies the county name for every unit nested under Montcalm.Units.
            /// </summary>
            public class Montcalm : CountyObject
            {
                public override LicenseInformation License
                {
                    // Builds a new record on each read, like the unit classes.
                    get { return GetLicense(); }
                }

                /// <summary>
                /// Both name arguments come from the same method, so the traced result is
                /// CountyLicenseInformation("Montcalm", UnitedStates.MI) wrapped in
                /// LicenseInformation(that, "Montcalm", UnitType.County). The county is recorded as
                /// a unit of itself.
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    // Unqualified GetName() resolves to Montcalm.GetName() because the call is
                    // inside Montcalm. The qualified call on the next line reaches the same
                    // method.
                    CountyLicenseInformation countyLicense = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    // UnitType.County marks this record as the county itself, not one of its
                    // cities or townships.
                    LicenseInformation result = new LicenseInformation(countyLicense, Montcalm.GetName(), UnitType.County);

                    return result;
                }

                public override string Name
                {
                    get { return GetName(); }
                }

                /// <summary>
                /// Single source of the county name. Every unit below calls Montcalm.GetName() for
                /// its county record, so changing this string changes all of their licenses.
                /// </summary>
                public static string GetName()
                {
                    return "Montcalm";
                }

                /// <summary>
                /// Builds a new list on every read, so a caller that adds or removes entries
                /// changes only its own copy. It holds 16 new unit instances in initializer order:
                /// two cities, thirteen townships, then Howard City last. Code that relies on
                /// position will see that order.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        // Starts empty and is filled in one AddRange call, so the list ends up
                        // exactly the length of the array below.
                        List<UnitObject> result = new List<UnitObject>();

                        // Each entry is spelled from UnitList down, so it names exactly the nested
                        // class even though some short names also occur under other counties. The
                        // trailing comma is allowed in C# initializers and adds no element.
                        result.AddRange(new UnitObject[]
                        {
                            new UnitList.Michigan.Montcalm.Units.CarsonCityCity(),
                            new UnitList.Michigan.Montcalm.Units.GreenvilleCity(),
                            new UnitList.Michigan.Montcalm.Units.BelvidereTownship(),
                            new UnitList.Michigan.Montcalm.Units.BloomerTownship(),
                            new UnitList.Michigan.Montcalm.Units.CatoTownship(),
                            new UnitList.Michigan.Montcalm.Units.CrystalTownship(),
                            new UnitList.Michigan.Montcalm.Units.EurekaCharterTownship(),
                            new UnitList.Michigan.Montcalm.Units.EurekaTownship(),
                            new UnitList.Michigan.Montcalm.Units.EvergreenTownship(), 
                            new UnitList.Michigan.Montcalm.Units.FerrisTownship(),
                            new UnitList.Michigan.Montcalm.Units.MontcalmTownship(),
                            new UnitList.Michigan.Montcalm.Units.PiersonTownship(),
                            new UnitList.Michigan.Montcalm.Units.PineTownship(),
                            new UnitList.Michigan.Montcalm.Units.ReynoldsTownship(),
                            new UnitList.Michigan.Montcalm.Units.SidneyTownship(),
                            new UnitList.Michigan.Montcalm.Units.HowardCityCity(),
                        });

                        // The returned list is not kept anywhere, so the next read yields a
                        // different list object with different instances.
                        return result;
                    }
                }

                #region Montcalm Units
                /// <summary>
                /// Static container that cannot be instantiated. It only scopes the Montcalm unit
                /// classes, so the same short class name could appear under another county without
                /// clashing.
                /// </summary>
                public static class Units
                {
                    #region CarsonCityCity
                    /// <summary>
                    /// "City" appears twice in the class name: once as part of the place name
                    /// "Carson City" and once as the unit kind.
                    /// </summary>
                    public class CarsonCityCity : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        /// <summary>
                        /// Traced: CountyLicenseInformation("Montcalm", UnitedStates.MI), then
                        /// LicenseInformation(that, "Carson City", UnitType.City).
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Montcalm.GetName() reaches the enclosing county class, shared by
                            // every Montcalm unit.
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Montcalm.GetName(), UnitedStates.MI);
                            LicenseInformation result = new LicenseInformation(countyLicense, CarsonCityCity.GetName(), UnitType.City);

                            return result;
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
                            // Contains a space; the place name is kept as displayed, not as the
                            // class identifier.
                            return "Carson City";
                        }

                        public static UnitType GetUnitType()
                        {
                            // City; must match the literal in GetLicense.
                            return UnitType.City;
                        }
                    }   //CarsonCityCity
                    #endregion

                    #region GreenvilleCity
                    /// <summary>
                    /// Montcalm city "Greenville", the second list entry.
                    /// </summary>
                    public class GreenvilleCity : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Montcalm.GetName(), UnitedStates.MI);
                            // Unit half: ("Greenville", UnitType.City).
                            LicenseInformation result = new LicenseInformation(countyLicense, GreenvilleCity.GetName(), UnitType.City);

                            return result;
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
                            // Place name for both Name and the license.
                            return "Greenville";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }   //GreenvilleCity
                    #endregion

                    #region BelvidereTownship
                    /// <summary>
                    /// Montcalm township "Belvidere", first of the thirteen townships in the list.
                    /// </summary>
                    public class BelvidereTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Montcalm.GetName(), UnitedStates.MI);
                            // Unit half: ("Belvidere", UnitType.Township) wrapped around the
                            // Montcalm county record.
                            LicenseInformation result = new LicenseInformation(countyLicense, BelvidereTownship.GetName(), UnitType.Township);

                            return result;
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
                            // Bare name; the kind is supplied separately.
                            return "Belvidere";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }   //BelvidereTownship
                    #endregion

                    #region BloomerTownship
                    /// <summary>
                    /// Montcalm township "Bloomer".
                    /// </summary>
                    public class BloomerTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Montcalm.GetName(), UnitedStates.MI);
                            // Unit half: ("Bloomer", UnitType.Township).
                            LicenseInformation result = new LicenseInformation(countyLicense, BloomerTownship.GetName(), UnitType.Township);

                            return result;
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
                            // Name returned by both access paths.
                            return "Bloomer";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }   //BloomerTownship
                    #endregion

                    #region CatoTownship
                    /// <summary>
                    /// Montcalm township "Cato".
                    /// </summary>
                    public class CatoTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Montcalm.GetName(), UnitedStates.MI);
                            // Unit half: ("Cato", UnitType.Township).
                            LicenseInformation result = new LicenseInformation(countyLicense, CatoTownship.GetName(), UnitType.Township);

                            return result;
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
                            // Place name only.
                            return "Cato";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }   //CatoTownship
                    #endregion

                    #region CrystalTownship
                    /// <summary>
                    /// Montcalm township "Crystal".
                    /// </summary>
                    public class CrystalTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Montcalm.GetName(), UnitedStates.MI);
                            // Unit half: ("Crystal", UnitType.Township).
                            LicenseInformation result = new LicenseInformation(countyLicense, CrystalTownship.GetName(), UnitType.Township);

                            return result;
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
                            // Bare place name.
                            return "Crystal";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }   //CrystalTownship
                    #endregion

                    #region EurekaCharterTownship
                    /// <summary>
                    /// Reported as UnitType.Township, the same kind as EurekaTownship below. The
                    /// two units differ only by their name strings: ("Eureka Charter", Township)
                    /// versus ("Eureka", Township).
                    /// </summary>
                    public class EurekaCharterTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Montcalm.GetName(), UnitedStates.MI);
                            // The kind passed here is Township, and GetUnitType returns the same.
                            LicenseInformation result = new LicenseInformation(countyLicense, EurekaCharterTownship.GetName(), UnitType.Township);

                            return result;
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
                            // This string is the only value separating this unit from
                            // EurekaTownship, so it must stay distinct from "Eureka".
                            return "Eureka Charter";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }   //EurekaCharterTownship
                    #endregion

                    #region EurekaTownship
                    /// <summary>
                    /// Montcalm township "Eureka". It shares the county record and kind with
                    /// EurekaCharterTownship.
                    /// </summary>
                    public class EurekaTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Montcalm.GetName(), UnitedStates.MI);
                            // Traced: county ("Montcalm", UnitedStates.MI), unit ("Eureka",
                            // UnitType.Township).
                            LicenseInformation result = new LicenseInformation(countyLicense, EurekaTownship.GetName(), UnitType.Township);

                            return result;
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
                            // Must differ from "Eureka Charter" for the two Eureka units to be
                            // distinguishable.
                            return "Eureka";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }   //EurekaTownship
                    #endregion

                    #region EvergreenTownship
                    /// <summary>
                    /// Montcalm township "Evergreen".
                    /// </summary>
                    public class EvergreenTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Montcalm.GetName(), UnitedStates.MI);
                            // Unit half: ("Evergreen", UnitType.Township).
                            LicenseInformation result = new LicenseInformation(countyLicense, EvergreenTownship.GetName(), UnitType.Township);

                            return result;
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
                            // Place name only.
                            return "Evergreen";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }   //EvergreenTownship
                    #endregion

                    #region FerrisTownship
                    /// <summary>
                    /// Montcalm township "Ferris".
                    /// </summary>
                    public class FerrisTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Montcalm.GetName(), UnitedStates.MI);
                            // Unit half: ("Ferris", UnitType.Township).
                            LicenseInformation result = new LicenseInformation(countyLicense, FerrisTownship.GetName(), UnitType.Township);

                            return result;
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
                            // Bare place name.
                            return "Ferris";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }   //FerrisTownship
                    #endregion

                    #region MontcalmTownship
                    /// <summary>
                    /// Shares its name with the county. Inside this class, Montcalm still resolves
                    /// to the enclosing county class, because this class is named MontcalmTownship,
                    /// not Montcalm.
                    /// </summary>
                    public class MontcalmTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        public static LicenseInformation GetLicense()
                        {
                            // Identical county record to the county's own license: ("Montcalm",
                            // UnitedStates.MI).
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Montcalm.GetName(), UnitedStates.MI);
                            // Traced against the county: Montcalm.GetLicense gives (county,
                            // "Montcalm", UnitType.County), while this gives (county, "Montcalm",
                            // UnitType.Township). The UnitType alone tells the two apart.
                            LicenseInformation result = new LicenseInformation(countyLicense, MontcalmTownship.GetName(), UnitType.Township);

                            return result;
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
                            // Same string as Montcalm.GetName(), which is why the kind must be
                            // checked along with the name.
                            return "Montcalm";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }   //MontcalmTownship
                    #endregion

                    #region PiersonTownship
                    /// <summary>
                    /// Montcalm township "Pierson".
                    /// </summary>
                    public class PiersonTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Montcalm.GetName(), UnitedStates.MI);
                            // Unit half: ("Pierson", UnitType.Township).
                            LicenseInformation result = new LicenseInformation(countyLicense, PiersonTownship.GetName(), UnitType.Township);

                            return result;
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
                            // Place name only.
                            return "Pierson";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }   //PiersonTownship
                    #endregion

                    #region PineTownship
                    /// <summary>
                    /// Montcalm township "Pine".
                    /// </summary>
                    public class PineTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Montcalm.GetName(), UnitedStates.MI);
                            // Unit half: ("Pine", UnitType.Township).
                            LicenseInformation result = new LicenseInformation(countyLicense, PineTownship.GetName(), UnitType.Township);

                            return result;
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
                            // Bare place name.
                            return "Pine";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }   //PineTownship
                    #endregion

                    #region ReynoldsTownship
                    /// <summary>
                    /// Montcalm township "Reynolds".
                    /// </summary>
                    public class ReynoldsTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Montcalm.GetName(), UnitedStates.MI);
                            // Unit half: ("Reynolds", UnitType.Township).
                            LicenseInformation result = new LicenseInformation(countyLicense, ReynoldsTownship.GetName(), UnitType.Township);

                            return result;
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
                            // Place name only.
                            return "Reynolds";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }   //ReynoldsTownship
                    #endregion

                    #region SidneyTownship
                    /// <summary>
                    /// Montcalm township "Sidney", the last township entry in the list.
                    /// </summary>
                    public class SidneyTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Montcalm.GetName(), UnitedStates.MI);
                            // Unit half: ("Sidney", UnitType.Township).
                            LicenseInformation result = new LicenseInformation(countyLicense, SidneyTownship.GetName(), UnitType.Township);

                            return result;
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
                            // Bare place name.
                            return "Sidney";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }   //SidneyTownship
                    #endregion

                    #region HowardCityCity
                    /// <summary>
                    /// Montcalm city "Howard City". It is placed after the townships in the
                    /// Montcalm list, so it comes sixteenth rather than next to the other two
                    /// cities.
                    /// </summary>
                    public class HowardCityCity : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Montcalm.GetName(), UnitedStates.MI);
                            // Traced: county ("Montcalm", UnitedStates.MI), unit ("Howard City",
                            // UnitType.City).
                            LicenseInformation result = new LicenseInformation(countyLicense, HowardCityCity.GetName(), UnitType.City);

                            return result;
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
                            // Contains a space and the word "City" as part of the place name
                            // itself.
                            return "Howard City";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }   //HowardCityCity
                    #endregion
                } 
                #endregion
            }    //Montcalm 
            #endregion

            #region Huron
            /// <summary>
            /// County object for Huron, laid out like Montcalm with License, Name and UnitList
            /// overrides.
            /// </summary>
            public class Huron : CountyObject
            {
                public override LicenseInformation License
                {
                    get { return GetLicense(); }
                }

                /// <summary>
                /// Traced: CountyLicenseInformation("Huron", UnitedStates.MI) wrapped in
                /// LicenseInformation(that, "Huron", UnitType.County).
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    CountyLicenseInformation countyLicense = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    LicenseInformation result = new LicenseInformation(countyLicense, Huron.GetName(), UnitType.County);

                    return result;
                }

                public override string Name
                {
                    get { return GetName(); }
                }

                /// <summary>
                /// Source of the county name for all five Huron units below.
                /// </summary>
                public static string GetName()
                {
                    return "Huron";
                }

                /// <summary>
                /// New five-element list on each read, in order: two cities, two townships, one
                /// village. Callers may modify it without affecting later reads.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        List<UnitObject> result = new List<UnitObject>();

                        // Names are fully qualified, which keeps CasevilleCity and
                        // CasevilleTownship unambiguous even though both report "Caseville".
                        result.AddRange(new UnitObject[]
                        {
                            new UnitList.Michigan.Huron.Units.CasevilleCity(),
                            new UnitList.Michigan.Huron.Units.HarborBeachCity(),
                            new UnitList.Michigan.Huron.Units.CasevilleTownship(),
                            new UnitList.Michigan.Huron.Units.FairhavenTownship(),
                            new UnitList.Michigan.Huron.Units.ElktonVillage()
                        });

                        return result;
                    }
                }

                #region Huron Units
                /// <summary>
                /// Static scope for Huron's unit classes; it is never instantiated.
                /// </summary>
                public static class Units
                {
                    #region CasevilleCity
                    /// <summary>
                    /// Shares the place name "Caseville" with CasevilleTownship; only the UnitType
                    /// separates them.
                    /// </summary>
                    public class CasevilleCity : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Huron.GetName(), UnitedStates.MI);
                            // Traced: county ("Huron", UnitedStates.MI), unit ("Caseville",
                            // UnitType.City).
                            LicenseInformation result = new LicenseInformation(countyLicense, CasevilleCity.GetName(), UnitType.City);

                            return result;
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
                            // Same string as CasevilleTownship.GetName(), so code keyed by name
                            // alone would merge the two units.
                            return "Caseville";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }   //CasevilleCity
                    #endregion

                    #region HarborBeachCity
                    /// <summary>
                    /// Huron city "Harbor Beach".
                    /// </summary>
                    public class HarborBeachCity : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Huron.GetName(), UnitedStates.MI);
                            // Unit half: ("Harbor Beach", UnitType.City).
                            LicenseInformation result = new LicenseInformation(countyLicense, HarborBeachCity.GetName(), UnitType.City);

                            return result;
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
                            // Name with a space, kept as displayed.
                            return "Harbor Beach";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }   //HarborBeachCity
                    #endregion

                    #region CasevilleTownship
                    /// <summary>
                    /// Township counterpart of CasevilleCity under the same county record.
                    /// </summary>
                    public class CasevilleTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Huron.GetName(), UnitedStates.MI);
                            // Traced: unit ("Caseville", UnitType.Township). It differs from
                            // CasevilleCity's record only in the kind.
                            LicenseInformation result = new LicenseInformation(countyLicense, CasevilleTownship.GetName(), UnitType.Township);

                            return result;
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
                            // Identical to CasevilleCity's name; the kind carries the difference.
                            return "Caseville";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }   //CasevilleTownship
                    #endregion

                    #region FairhavenTownship
                    /// <summary>
                    /// Huron township "Fairhaven".
                    /// </summary>
                    public class FairhavenTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Huron.GetName(), UnitedStates.MI);
                            // Unit half: ("Fairhaven", UnitType.Township).
                            LicenseInformation result = new LicenseInformation(countyLicense, FairhavenTownship.GetName(), UnitType.Township);

                            return result;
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
                            // Place name only.
                            return "Fairhaven";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }   //FairhavenTownship
                    #endregion

                    #region ElktonVillage
                    /// <summary>
                    /// Huron village "Elkton", the last entry in Huron's list.
                    /// </summary>
                    public class ElktonVillage : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Huron.GetName(), UnitedStates.MI);
                            // Traced: county ("Huron", UnitedStates.MI), unit ("Elkton",
                            // UnitType.Village).
                            LicenseInformation result = new LicenseInformation(countyLicense, ElktonVillage.GetName(), UnitType.Village);

                            return result;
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
                            return "Elkton";
                        }

                        public static UnitType GetUnitType()
                        {
                            // Village; must match the literal in GetLicense.
                            return UnitType.Village;
                        }
                    }   //ElktonVillage
                    #endregion
                } 
                #endregion
            }   //Huron
            #endregion

            #region Iron
            public partial class Iron : CountyObject
            {
                /// <summary>
                /// Each read rebuilds the Iron county record through GetLicense.
                /// </summary>
                public override LicenseInformation License
                {
                    get { return GetLicense(); }
                }

                /// <summary>
                /// Traced: CountyLicenseInformation("Iron", UnitedStates.MI) wrapped in
                /// LicenseInformation(that, "Iron", UnitType.County).
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    CountyLicenseInformation countyLicense = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    LicenseInformation result = new LicenseInformation(countyLicense, Iron.GetName(), UnitType.County);

                    return result;
                }

                public override string Name
                {
                    get { return GetName(); }
                }

                public static string GetName()
                {
                    // County name used by CaspianCity's license below.
                    return "Iron";
                }

                /// <summary>
                /// New three-element list on each read: CaspianCity, GaastraCity, MastodonTownship,
                /// in that order. Each entry is a fresh instance.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        List<UnitObject> result = new List<UnitObject>();

                        result.AddRange(new UnitObject[]
                        {
                            new UnitList.Michigan.Iron.Units.CaspianCity(),
                            new UnitList.Michigan.Iron.Units.GaastraCity(),
                            new UnitList.Michigan.Iron.Units.MastodonTownship()
                        });

                        return result;
                    }
                }

                #region Iron Units
                public static partial class Units
                {
                    #region CaspianCity
                    /// <summary>
                    /// Iron city "Caspian", laid out like the other unit classes.
                    /// </summary>
                    public class CaspianCity : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation countyLicense = new CountyLicenseInformation(Iron.GetName(), UnitedStates.MI);
                            // Traced: county ("Iron", UnitedStates.MI), unit ("Caspian",
                            // UnitType.City).
                            LicenseInformation result = new LicenseInformation(countyLicense, CaspianCity.GetName(), UnitType.City);

                            return result;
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
                            // Place name shared by Name and the license.
                            return "Caspian";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }   //CaspianCity
                    #endregion

                    #region GaastraCity
                    public partial class GaastraCity : UnitObject
                    {
                        /// <summary>
                        /// Forwards to the class's static GetLicense, so this instance's License is
                        /// whatever that method builds on each read.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                    }   //GaastraCity
                    #endregion
                }
                #endregion
            } 
            #endregion
            #endregion
        }
        #endregion
    }
}
