/*
 * Builds a fixed catalogue of Michigan local units for two counties, where each unit is a nested
 * class that reports a display name, a unit type and a license record. Each unit class's
 * GetLicense wraps a CountyLicenseInformation in a LicenseInformation. The
 * CountyLicenseInformation is built from the owning county's static GetName and UnitedStates.MI,
 * and the LicenseInformation adds the unit's own name and a UnitType literal. The instance
 * properties forward to the static methods, so callers holding either a type or a UnitObject
 * reference get the same values. Tuscola's UnitList property is the enumeration path, constructing
 * fresh unit instances in a set order on every read. No fields are declared anywhere, so nothing
 * is cached and the methods can be called in any order.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan : StateObject
        {
            public partial class Genesee : CountyObject
            {
                public static partial class Units
                {
                    public partial class GainesTownship : UnitObject
                    {
                        /// <summary>
                        /// Builds a new license record on every call, with nothing stored between
                        /// calls. The county part comes from Genesee.GetName() and UnitedStates.MI.
                        /// The unit part comes from this class's GetName() and the Township
                        /// literal. For this township the result reads as county "Genesee", unit
                        /// "Gaines", type Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // The local named state holds a CountyLicenseInformation, which pairs
                            // the county name with the state code. It becomes the first argument
                            // of the unit's LicenseInformation, so the county always sits inside
                            // the unit record rather than beside it.
                            CountyLicenseInformation state = new CountyLicenseInformation(Genesee.GetName(), UnitedStates.MI);
                            // The type is passed as the literal UnitType.Township, not through
                            // GetUnitType(). The two agree now, but a change to GetUnitType has to
                            // be repeated here, or the License record and the UnitType property
                            // will report different types for the same unit.
                            LicenseInformation license = new LicenseInformation(state, GetName(), UnitType.Township);
                            return license;
                        }
                        /// <summary>
                        /// Instance view of the static GetName, so code holding this unit only as a
                        /// UnitObject reads the same "Gaines" text that a static call returns.
                        /// </summary>
                        public override String Name
                        {
                            get { return GetName(); }
                        }
                        /// <summary>
                        /// Forwards to the static GetUnitType, keeping the overridden property and
                        /// the static method in step by construction.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        /// <summary>
                        /// Returns the bare place name without any type suffix, so GainesVillage
                        /// further down returns the identical text "Gaines". A comparison on Name
                        /// alone cannot tell the two apart, and only UnitType separates them
                        /// (Township here, Village there).
                        /// </summary>
                        public static String GetName()
                        {
                            return "Gaines";
                        }
                        /// <summary>
                        /// Fixed answer, matching the Township literal that GetLicense passes to
                        /// LicenseInformation.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    /// <summary>
                    /// This township's GetName returns "Genesee", the same text as the enclosing
                    /// county's GetName. Its license therefore reads county "Genesee", unit
                    /// "Genesee", type Township, and the repeated text is expected rather than a
                    /// copy of the county value.
                    /// </summary>
                    public class GeneseeTownship : UnitObject
                    {
                        /// <summary>
                        /// Recomputed on every read. Each access goes through GetLicense and runs
                        /// its constructors again, so nothing is cached and two reads do not hand
                        /// back one shared record.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Same construction as every other Genesee unit: the county part comes
                        /// from Genesee.GetName() and MI, then the unit name and Township are
                        /// added.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Genesee.GetName() must stay qualified. Inside this class an
                            // unqualified GetName() resolves to the township's own static method,
                            // which hides the county's. Both happen to return "Genesee" here, so
                            // swapping them would not change the output and a slip would go
                            // unnoticed.
                            CountyLicenseInformation state = new CountyLicenseInformation(Genesee.GetName(), UnitedStates.MI);
                            // Township is written as a literal, mirroring GetUnitType below. Both
                            // places must change together if the type ever changes.
                            LicenseInformation license = new LicenseInformation(state, GetName(), UnitType.Township);
                            return license;
                        }
                        public override String Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        /// <summary>
                        /// This is the township's own name. The county text in the license comes
                        /// from Genesee.GetName, not from here, even though the two strings match.
                        /// </summary>
                        public static String GetName()
                        {
                            return "Genesee";
                        }
                        /// <summary>
                        /// Fixed Township type, read by the UnitType property override above.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    /// <summary>
                    /// Unit whose name holds a space. The string is returned exactly as written, so
                    /// any comparison against it must match both the space and the capitalisation
                    /// of "Grand Blanc".
                    /// </summary>
                    public class GrandBlancTownship : UnitObject
                    {
                        /// <summary>
                        /// Rebuilt through GetLicense on each read; holding on to one result is the
                        /// only way to reuse a record.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Produces county "Genesee", unit "Grand Blanc", type Township on every
                        /// call.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // The county part uses the qualified Genesee.GetName() so that it
                            // names the enclosing county rather than this township.
                            CountyLicenseInformation state = new CountyLicenseInformation(Genesee.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(state, GetName(), UnitType.Township);
                            return license;
                        }
                        /// <summary>
                        /// Delegates to the static GetName so the instance and static answers
                        /// cannot drift apart.
                        /// </summary>
                        public override String Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static String GetName()
                        {
                            // The two-word text is the only form of this unit's name. The class
                            // name drops the space, but the returned string keeps it.
                            return "Grand Blanc";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    /// <summary>
                    /// Kept apart from MontroseTownship. Both report UnitType.Township, so the only
                    /// difference between the two is the name text: "Montrose Charter" here and
                    /// "Montrose" there.
                    /// </summary>
                    public class MontroseCharterTownship : UnitObject
                    {
                        /// <summary>
                        /// Read-through to GetLicense, building new objects on each access.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Yields county "Genesee", unit "Montrose Charter", type Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation state = new CountyLicenseInformation(Genesee.GetName(), UnitedStates.MI);
                            // Charter status is carried only inside the name string. The type
                            // passed is the same Township literal used for every other township,
                            // so grouping by UnitType places this unit with the plain townships.
                            LicenseInformation license = new LicenseInformation(state, GetName(), UnitType.Township);
                            return license;
                        }
                        public override String Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static String GetName()
                        {
                            // The full text, including "Charter", is what ends up as the unit name
                            // in the license record.
                            return "Montrose Charter";
                        }
                        public static UnitType GetUnitType()
                        {
                            // Township, not a separate charter type. Code that needs to single out
                            // charter townships can only do so through Name.
                            return UnitType.Township;
                        }
                    }

                    /// <summary>
                    /// Plain Montrose township, whose name is a prefix of the charter township's
                    /// name above.
                    /// </summary>
                    public class MontroseTownship : UnitObject
                    {
                        /// <summary>
                        /// Computed fresh from GetLicense each time it is read.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Yields county "Genesee", unit "Montrose", type Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // The county part is identical to that of every Genesee unit:
                            // Genesee.GetName() with UnitedStates.MI.
                            CountyLicenseInformation state = new CountyLicenseInformation(Genesee.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(state, GetName(), UnitType.Township);
                            return license;
                        }
                        public override String Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static String GetName()
                        {
                            // "Montrose" is a leading substring of "Montrose Charter". A prefix or
                            // contains match on Name would hit both units, so an exact comparison
                            // is needed to pick this one.
                            return "Montrose";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    /// <summary>
                    /// The abbreviation is spelled without a period in both the class name and the
                    /// returned text "Mt Morris". A search for another spelling will not match this
                    /// unit.
                    /// </summary>
                    public class MtMorrisTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            // Rebuilt from GetLicense on every access.
                            get { return GetLicense(); }
                        }
                        public static LicenseInformation GetLicense()
                        {
                            // Builds the county part from Genesee.GetName() and MI. The unit name
                            // "Mt Morris" is added on the next line.
                            CountyLicenseInformation state = new CountyLicenseInformation(Genesee.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(state, GetName(), UnitType.Township);
                            return license;
                        }
                        public override String Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static String GetName()
                        {
                            // Returned as is, with the abbreviation and the space, and copied
                            // unchanged into the license record.
                            return "Mt Morris";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    /// <summary>
                    /// Township unit for Mundy, following the same forwarding pattern as its
                    /// neighbours.
                    /// </summary>
                    public class MundyTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            // No caching: each read runs GetLicense again.
                            get { return GetLicense(); }
                        }
                        public static LicenseInformation GetLicense()
                        {
                            // County part for Genesee and MI, shared in content with every other
                            // Genesee unit but newly constructed here.
                            CountyLicenseInformation state = new CountyLicenseInformation(Genesee.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(state, GetName(), UnitType.Township);
                            return license;
                        }
                        public override String Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static String GetName()
                        {
                            // Single-word name. It becomes the unit field of the license next to
                            // county "Genesee".
                            return "Mundy";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    /// <summary>
                    /// Township unit for Richfield.
                    /// </summary>
                    public class RichfieldTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            // Delegates to GetLicense, so License, Name and UnitType all derive
                            // from the static methods of this class.
                            get { return GetLicense(); }
                        }
                        public static LicenseInformation GetLicense()
                        {
                            // Produces the county part for Genesee; the result of GetLicense reads
                            // county "Genesee", unit "Richfield", type Township.
                            CountyLicenseInformation state = new CountyLicenseInformation(Genesee.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(state, GetName(), UnitType.Township);
                            return license;
                        }
                        public override String Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static String GetName()
                        {
                            // Name text used both by the Name property and as the unit name inside
                            // the license.
                            return "Richfield";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    /// <summary>
                    /// Township unit for Thetford.
                    /// </summary>
                    public class ThetfordTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            // Each read constructs a new record through GetLicense.
                            get { return GetLicense(); }
                        }
                        public static LicenseInformation GetLicense()
                        {
                            // Uses the qualified Genesee.GetName(), because an unqualified call
                            // here would return "Thetford" and put the township's name in the
                            // county slot.
                            CountyLicenseInformation state = new CountyLicenseInformation(Genesee.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(state, GetName(), UnitType.Township);
                            return license;
                        }
                        public override String Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static String GetName()
                        {
                            // Copied into the license as the unit name, giving county "Genesee",
                            // unit "Thetford", type Township.
                            return "Thetford";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    /// <summary>
                    /// Township unit for Vienna, the last Genesee township before the village
                    /// units.
                    /// </summary>
                    public class ViennaTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            // Read-through to GetLicense, with no stored value.
                            get { return GetLicense(); }
                        }
                        public static LicenseInformation GetLicense()
                        {
                            // County part for Genesee and MI, built on each call.
                            CountyLicenseInformation state = new CountyLicenseInformation(Genesee.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(state, GetName(), UnitType.Township);
                            return license;
                        }
                        public override String Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static String GetName()
                        {
                            // Name text returned by both the static method and the Name override.
                            return "Vienna";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }

                    /// <summary>
                    /// Village counterpart that shares the name "Gaines" with GainesTownship.
                    /// GetLicense and GetUnitType both use UnitType.Village here, and that is the
                    /// only field that separates the two units.
                    /// </summary>
                    public class GainesVillage : UnitObject
                    {
                        /// <summary>
                        /// Recomputed through GetLicense on each read.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Yields county "Genesee", unit "Gaines", type Village. GainesTownship
                        /// differs only in the last field.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation state = new CountyLicenseInformation(Genesee.GetName(), UnitedStates.MI);
                            // The Village literal must stay in step with GetUnitType below, or
                            // this unit would report a Township license while its UnitType says
                            // Village.
                            LicenseInformation license = new LicenseInformation(state, GetName(), UnitType.Village);
                            return license;
                        }
                        public override String Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static String GetName()
                        {
                            // Same text as GainesTownship.GetName(), so two units under Genesee
                            // answer "Gaines".
                            return "Gaines";
                        }
                        public static UnitType GetUnitType()
                        {
                            // Village type, the value that keeps this unit apart from the
                            // same-named township.
                            return UnitType.Village;
                        }
                    }

                    /// <summary>
                    /// Village unit for Goodrich.
                    /// </summary>
                    public class GoodrichVillage : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            // Each access builds a new license through GetLicense.
                            get { return GetLicense(); }
                        }
                        public static LicenseInformation GetLicense()
                        {
                            // County part built from the qualified Genesee.GetName() and MI.
                            CountyLicenseInformation state = new CountyLicenseInformation(Genesee.GetName(), UnitedStates.MI);
                            // Village is passed as a literal, matching GetUnitType, so the record
                            // reads county "Genesee", unit "Goodrich", type Village.
                            LicenseInformation license = new LicenseInformation(state, GetName(), UnitType.Village);
                            return license;
                        }
                        public override String Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static String GetName()
                        {
                            // Name text copied into the license unchanged.
                            return "Goodrich";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Village;
                        }
                    }

                    /// <summary>
                    /// Village unit for Otisville, the last Genesee unit in this nesting.
                    /// </summary>
                    public class OtisvilleVillage : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            // Rebuilt from GetLicense on each read.
                            get { return GetLicense(); }
                        }
                        public static LicenseInformation GetLicense()
                        {
                            // County part for Genesee and MI.
                            CountyLicenseInformation state = new CountyLicenseInformation(Genesee.GetName(), UnitedStates.MI);
                            // Village literal, kept in step with GetUnitType so the License and
                            // UnitType properties agree.
                            LicenseInformation license = new LicenseInformation(state, GetName(), UnitType.Village);
                            return license;
                        }
                        public override String Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static String GetName()
                        {
                            // Name text used by Name and by the license record.
                            return "Otisville";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Village;
                        }
                    }

                }
            }
            public partial class Tuscola: CountyObject
            {
                /// <summary>
                /// License for the Tuscola county itself rather than one of its units, rebuilt on
                /// every read like the unit licenses.
                /// </summary>
                public override LicenseInformation License
                {
                    get { return GetLicense(); }
                }
                /// <summary>
                /// Builds a county-level record in which both the county part and the unit name are
                /// the county's own name.
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    // Unlike in the unit classes, the unqualified GetName() here is the county's
                    // own method, so the county part is built from "Tuscola" and MI.
                    CountyLicenseInformation state = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    // The same name is passed again as the unit name, with UnitType.County. The
                    // result reads county "Tuscola", unit "Tuscola", type County. TuscolaTownship
                    // produces county "Tuscola", unit "Tuscola", type Township, so the type field
                    // is the only thing that tells the two records apart.
                    LicenseInformation license = new LicenseInformation(state, GetName(), UnitType.County);
                    return license;
                }
                /// <summary>
                /// Instance view of the county name for code that holds a county only through its
                /// base type.
                /// </summary>
                public override String Name
                {
                    get { return GetName(); }
                }
                /// <summary>
                /// This text feeds both halves of the county license and the county part of every
                /// Tuscola unit license, because each unit calls Tuscola.GetName().
                /// </summary>
                public static String GetName()
                {
                    return "Tuscola";
                }
                /// <summary>
                /// Each read returns a newly built list of newly built unit instances. A caller may
                /// add, remove or reorder entries without affecting later reads, and reading the
                /// property inside a loop allocates the whole set every time.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        // A new list per read, so no caller ever shares a list with another.
                        List<UnitObject> list = new List<UnitObject>();
                        // The order is fixed: the three City classes first, then twenty-one
                        // Township classes, then seven Village classes, 31 entries in all,
                        // alphabetical by class name within each group. The indices follow from
                        // that order, for example CaroCity at 0, AkronTownship at 3,
                        // TuscolaTownship at 20 and AkronVillage at 24. Class names pair up across
                        // groups, such as AkronTownship with AkronVillage and VassarCity with
                        // VassarTownship, so entries should be matched on UnitType as well as
                        // Name.
                        list.AddRange(new UnitObject[] 
                        {
                            new Units.CaroCity(),
                            new Units.CassVillageCity(),
                            new Units.VassarCity(),
                            new Units.AkronTownship(),
                            new Units.AlmerTownship(),
                            new Units.ArbelaTownship(),
                            new Units.ColumbiaTownship(),
                            new Units.DaytonTownship(),
                            new Units.DenmarkTownship(),
                            new Units.EllingtonTownship(),
                            new Units.ElmwoodTownship(),
                            new Units.FairgroveTownship(),
                            new Units.FremontTownship(),
                            new Units.GilfordTownship(),
                            new Units.IndianfieldsTownship(),
                            new Units.JuniataTownship(),
                            new Units.KingstonTownship(),
                            new Units.KoyaltonTownship(),
                            new Units.MillingtonTownship(),
                            new Units.NovestaTownship(),
                            new Units.TuscolaTownship(),
                            new Units.VassarTownship(),
                            new Units.WellsTownship(),
                            new Units.WisnerTownship(),
                            new Units.AkronVillage(),
                            new Units.FairgroveVillage(),
                            new Units.GagetownVillage(),
                            new Units.KingstonVillage(),
                            new Units.MayvilleVillage(),
                            new Units.ReeseVillage(),
                            new Units.UnionvilleVillage(),
                        });
                        // Returns the list itself, so changes made by the caller stay with that
                        // caller's copy.
                        return list;
                    }
                }
                public static partial class Units
                {
                    /// <summary>
                    /// First entry in Tuscola's UnitList, at index 0. City units here pass
                    /// Tuscola.GetName() for the county part and UnitType.City both to the license
                    /// and to the UnitType property.
                    /// </summary>
                    public class CaroCity : UnitObject
                    {
                        /// <summary>
                        /// Rebuilt through GetLicense on each read.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Yields county "Tuscola", unit "Caro", type City.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Tuscola.GetName() is qualified, so the county part names the
                            // enclosing county rather than resolving to this class's own GetName.
                            CountyLicenseInformation state = new CountyLicenseInformation(Tuscola.GetName(), UnitedStates.MI);
                            // City is written as a literal and must match GetUnitType below for
                            // License and UnitType to agree.
                            LicenseInformation license = new LicenseInformation(state, GetName(), UnitType.City);
                            return license;
                        }
                        public override String Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static String GetName()
                        {
                            // Name text shared by the Name property and the license record.
                            return "Caro";
                        }
                        public static UnitType GetUnitType()
                        {
                            // City type, which places this unit in the first group of UnitList.
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// Although "Village" appears in both the class name and the returned text
                    /// "Cass Village", this unit's type is City in both GetLicense and GetUnitType.
                    /// Code that infers the type from the name would get it wrong, so UnitType is
                    /// the field to read. It sits at index 1 in UnitList.
                    /// </summary>
                    public class CassVillageCity : UnitObject
                    {
                        /// <summary>
                        /// Fresh record on every read, through GetLicense.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Yields county "Tuscola", unit "Cass Village", type City.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            CountyLicenseInformation state = new CountyLicenseInformation(Tuscola.GetName(), UnitedStates.MI);
                            // The City literal is what puts this unit in the city group, whatever
                            // its name says.
                            LicenseInformation license = new LicenseInformation(state, GetName(), UnitType.City);
                            return license;
                        }
                        public override String Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static String GetName()
                        {
                            // Two words with a space, returned exactly and copied into the license
                            // as the unit name.
                            return "Cass Village";
                        }
                        public static UnitType GetUnitType()
                        {
                            // City, not Village, matching the literal used in GetLicense.
                            return UnitType.City;
                        }
                    }
                    /// <summary>
                    /// City unit at index 2 in UnitList, the last of the city group.
                    /// </summary>
                    public class VassarCity : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            // Computed through GetLicense on each access.
                            get { return GetLicense(); }
                        }
                        public static LicenseInformation GetLicense()
                        {
                            // County part for Tuscola and MI.
                            CountyLicenseInformation state = new CountyLicenseInformation(Tuscola.GetName(), UnitedStates.MI);
                            // Yields unit "Vassar" with type City. The class name VassarTownship
                            // also appears in UnitList at index 21, so the City type is what
                            // separates this entry from that one.
                            LicenseInformation license = new LicenseInformation(state, GetName(), UnitType.City);
                            return license;
                        }
                        public override String Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static String GetName()
                        {
                            // Name text for the city, used by Name and in the license.
                            return "Vassar";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }

                    /// <summary>
                    /// First township in UnitList, at index 3. It shares the stem of the class name
                    /// AkronVillage at index 24.
                    /// </summary>
                    public class AkronTownship : UnitObject
                    {
                        /// <summary>
                        /// Rebuilt from GetLicense on every read.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Yields county "Tuscola", unit "Akron", type Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Qualified Tuscola.GetName(); an unqualified call would put "Akron"
                            // in the county slot.
                            CountyLicenseInformation state = new CountyLicenseInformation(Tuscola.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(state, GetName(), UnitType.Township);
                            return license;
                        }
                        public override String Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static String GetName()
                        {
                            // Bare place name without a type suffix, so UnitType is needed to tell
                            // this entry apart from any other Akron unit.
                            return "Akron";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Township unit at index 4 in UnitList.
                    /// </summary>
                    public class AlmerTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            // Read-through to GetLicense, with nothing cached.
                            get { return GetLicense(); }
                        }
                        public static LicenseInformation GetLicense()
                        {
                            // County part built from Tuscola.GetName() and MI; the license reads
                            // county "Tuscola", unit "Almer", type Township.
                            CountyLicenseInformation state = new CountyLicenseInformation(Tuscola.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(state, GetName(), UnitType.Township);
                            return license;
                        }
                        public override String Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static String GetName()
                        {
                            // Name text used by Name and in the license.
                            return "Almer";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Township unit at index 5 in UnitList.
                    /// </summary>
                    public class ArbelaTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            // New record on each read.
                            get { return GetLicense(); }
                        }
                        public static LicenseInformation GetLicense()
                        {
                            // County part for Tuscola; the full record reads unit "Arbela", type
                            // Township.
                            CountyLicenseInformation state = new CountyLicenseInformation(Tuscola.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(state, GetName(), UnitType.Township);
                            return license;
                        }
                        public override String Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static String GetName()
                        {
                            // Returned text for this township.
                            return "Arbela";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Township unit at index 6 in UnitList.
                    /// </summary>
                    public class ColumbiaTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            // Recomputed via GetLicense each time.
                            get { return GetLicense(); }
                        }
                        public static LicenseInformation GetLicense()
                        {
                            // County part for Tuscola and MI, giving county "Tuscola", unit
                            // "Columbia", type Township.
                            CountyLicenseInformation state = new CountyLicenseInformation(Tuscola.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(state, GetName(), UnitType.Township);
                            return license;
                        }
                        public override String Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static String GetName()
                        {
                            // Name text copied into the license.
                            return "Columbia";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Township unit at index 7 in UnitList.
                    /// </summary>
                    public class DaytonTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            // Each read runs GetLicense again.
                            get { return GetLicense(); }
                        }
                        public static LicenseInformation GetLicense()
                        {
                            // County part for Tuscola; the record reads unit "Dayton", type
                            // Township.
                            CountyLicenseInformation state = new CountyLicenseInformation(Tuscola.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(state, GetName(), UnitType.Township);
                            return license;
                        }
                        public override String Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static String GetName()
                        {
                            // Returned text for this township.
                            return "Dayton";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Township unit at index 8 in UnitList.
                    /// </summary>
                    public class DenmarkTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            // Rebuilt on every read.
                            get { return GetLicense(); }
                        }
                        public static LicenseInformation GetLicense()
                        {
                            // County part for Tuscola and MI, with unit "Denmark" and Township
                            // added on the next line.
                            CountyLicenseInformation state = new CountyLicenseInformation(Tuscola.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(state, GetName(), UnitType.Township);
                            return license;
                        }
                        public override String Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static String GetName()
                        {
                            // Name text used by both Name and the license.
                            return "Denmark";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Township unit at index 9 in UnitList.
                    /// </summary>
                    public class EllingtonTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            // Read-through to GetLicense.
                            get { return GetLicense(); }
                        }
                        public static LicenseInformation GetLicense()
                        {
                            // County part for Tuscola; the record reads unit "Ellington", type
                            // Township.
                            CountyLicenseInformation state = new CountyLicenseInformation(Tuscola.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(state, GetName(), UnitType.Township);
                            return license;
                        }
                        public override String Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static String GetName()
                        {
                            // Returned text for this township.
                            return "Ellington";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Township unit at index 10 in UnitList.
                    /// </summary>
                    public class ElmwoodTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            // New record per read.
                            get { return GetLicense(); }
                        }
                        public static LicenseInformation GetLicense()
                        {
                            // County part for Tuscola and MI, giving unit "Elmwood", type
                            // Township.
                            CountyLicenseInformation state = new CountyLicenseInformation(Tuscola.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(state, GetName(), UnitType.Township);
                            return license;
                        }
                        public override String Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static String GetName()
                        {
                            // Name text copied into the license.
                            return "Elmwood";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Township unit at index 11 in UnitList. The class name FairgroveVillage
                    /// appears at index 25, so the two are told apart by UnitType rather than Name.
                    /// </summary>
                    public class FairgroveTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            // Recomputed through GetLicense on every access.
                            get { return GetLicense(); }
                        }
                        public static LicenseInformation GetLicense()
                        {
                            // Yields county "Tuscola", unit "Fairgrove", type Township.
                            CountyLicenseInformation state = new CountyLicenseInformation(Tuscola.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(state, GetName(), UnitType.Township);
                            return license;
                        }
                        public override String Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static String GetName()
                        {
                            // Bare name with no type suffix, so it alone does not identify this
                            // entry.
                            return "Fairgrove";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Township unit at index 12 in UnitList.
                    /// </summary>
                    public class FremontTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            // Each read constructs a new record.
                            get { return GetLicense(); }
                        }
                        public static LicenseInformation GetLicense()
                        {
                            // County part for Tuscola; the record reads unit "Fremont", type
                            // Township.
                            CountyLicenseInformation state = new CountyLicenseInformation(Tuscola.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(state, GetName(), UnitType.Township);
                            return license;
                        }
                        public override String Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static String GetName()
                        {
                            // Returned text for this township.
                            return "Fremont";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Township unit at index 13 in UnitList.
                    /// </summary>
                    public class GilfordTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            // Rebuilt from GetLicense each time.
                            get { return GetLicense(); }
                        }
                        public static LicenseInformation GetLicense()
                        {
                            // County part for Tuscola and MI, giving unit "Gilford", type
                            // Township.
                            CountyLicenseInformation state = new CountyLicenseInformation(Tuscola.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(state, GetName(), UnitType.Township);
                            return license;
                        }
                        public override String Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static String GetName()
                        {
                            // Name text used by Name and the license.
                            return "Gilford";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Township unit at index 14 in UnitList, written as one word in both the class
                    /// name and the text.
                    /// </summary>
                    public class IndianfieldsTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            // Read-through to GetLicense.
                            get { return GetLicense(); }
                        }
                        public static LicenseInformation GetLicense()
                        {
                            // County part for Tuscola; the record reads unit "Indianfields", type
                            // Township.
                            CountyLicenseInformation state = new CountyLicenseInformation(Tuscola.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(state, GetName(), UnitType.Township);
                            return license;
                        }
                        public override String Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static String GetName()
                        {
                            // Single word with no space, so a search for a two-word spelling will
                            // not match.
                            return "Indianfields";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Township unit at index 15 in UnitList.
                    /// </summary>
                    public class JuniataTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            // New record per read.
                            get { return GetLicense(); }
                        }
                        public static LicenseInformation GetLicense()
                        {
                            // County part for Tuscola and MI, giving unit "Juniata", type
                            // Township.
                            CountyLicenseInformation state = new CountyLicenseInformation(Tuscola.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(state, GetName(), UnitType.Township);
                            return license;
                        }
                        public override String Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static String GetName()
                        {
                            // Returned text for this township.
                            return "Juniata";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Township unit at index 16 in UnitList. The class name KingstonVillage
                    /// appears at index 27, so UnitType separates the two entries.
                    /// </summary>
                    public class KingstonTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            // Recomputed on every read.
                            get { return GetLicense(); }
                        }
                        public static LicenseInformation GetLicense()
                        {
                            // Yields county "Tuscola", unit "Kingston", type Township.
                            CountyLicenseInformation state = new CountyLicenseInformation(Tuscola.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(state, GetName(), UnitType.Township);
                            return license;
                        }
                        public override String Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static String GetName()
                        {
                            // Bare place name; the Township type is what distinguishes it.
                            return "Kingston";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Township unit at index 17 in UnitList.
                    /// </summary>
                    public class KoyaltonTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            // Each access runs GetLicense again.
                            get { return GetLicense(); }
                        }
                        public static LicenseInformation GetLicense()
                        {
                            // County part for Tuscola; the record reads unit "Koyalton", type
                            // Township.
                            CountyLicenseInformation state = new CountyLicenseInformation(Tuscola.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(state, GetName(), UnitType.Township);
                            return license;
                        }
                        public override String Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static String GetName()
                        {
                            // Name text copied into the license.
                            return "Koyalton";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Township unit at index 18 in UnitList.
                    /// </summary>
                    public class MillingtonTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            // Rebuilt via GetLicense on every read.
                            get { return GetLicense(); }
                        }
                        public static LicenseInformation GetLicense()
                        {
                            // County part for Tuscola and MI, giving unit "Millington", type
                            // Township.
                            CountyLicenseInformation state = new CountyLicenseInformation(Tuscola.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(state, GetName(), UnitType.Township);
                            return license;
                        }
                        public override String Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static String GetName()
                        {
                            // Returned text for this township.
                            return "Millington";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    /// <summary>
                    /// Township unit at index 19 in UnitList.
                    /// </summary>
                    public class NovestaTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            // Read-through to GetLicense.
                            get { return GetLicense(); }
                        }
                        public static LicenseInformation GetLicense()
                        {
                            // County part for Tuscola; the record reads unit "Novesta", type
                            // Township.
                            CountyLicenseInformation state = new CountyLicenseInformation(Tuscola.GetName(), UnitedStates.MI);
                            LicenseInformation license = new LicenseInformation(state, GetName(), UnitType.Township);
                            return license;
                        }
                        public override String Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static String GetName()
                        {
                            // Name text used by Name and the license.
                            return "Novesta";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }
                    }
                    public partial class TuscolaTownship : UnitObject
                    {
                        /// <summary>
                        /// Township at index 20 in UnitList that shares its name with its county.
                        /// Its license reads county "Tuscola", unit "Tuscola", type Township, while
                        /// the county's own License gives the same two strings with type County.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Builds the township record, which differs from the county record only in
                        /// the Township literal.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // Tuscola.GetName() must stay qualified. Inside this class an
                            // unqualified GetName() resolves to the township's own method, and
                            // both return "Tuscola", so a slip would not show in the output.
                            CountyLicenseInformation state = new CountyLicenseInformation(Tuscola.GetName(), UnitedStates.MI);
                            // The Township literal here is the one field that keeps this record
                            // apart from the county's, so it must stay in step with GetUnitType.
                            LicenseInformation license = new LicenseInformation(state, GetName(), UnitType.Township);
                            return license;
                        }
                        public override String Name
                        {
                            get { return GetName(); }
                        }
                        public override UnitType UnitType
                        {
                            get { return GetUnitType(); }
                        }
                        public static String GetName()
                        {
                            // Same text as the county's GetName. It is the township's own name,
                            // not a reference to the county value.
                            return "Tuscola";
                        }
                        public static UnitType GetUnitType()
                        {
                            // Township, the value that separates this unit from the Tuscola county
                            // object, whose license uses County.
                            return UnitType.Township;
                        }
                    }
                }
            }
        }
    }
}
