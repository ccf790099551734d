/*
 * Describes Michigan counties and their townships, cities and villages as nested classes, each of
 * which can build the license record that identifies it. A county class returns its name, builds
 * its License from that name, the MI state value and the County kind, and its UnitList property
 * creates new instances of its unit classes in a fixed order. A unit class builds its License from
 * its county's name, MI, its own name and its kind, and its Name and UnitType properties return
 * the same values as its static getters. The same text often appears at more than one level, such
 * as "Charlevoix" for a county, a city and a township, so the county field and the kind are what
 * tell the records apart. No class holds state: every call builds new objects.
 */
using System.Collections.Generic;

namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan : StateObject
        {
            public partial class Berrien : CountyObject
            {
                public static partial class Units
                {
                    public partial class SodusTownship : UnitObject
                    {
                        /// <summary>
                        /// Builds the Sodus record in two steps: first the county part from
                        /// Berrien's name and MI, then the unit part from "Sodus" and the Township
                        /// kind. The method is static and marked new, so it hides the inherited
                        /// static GetLicense instead of overriding it. A call made through the base
                        /// type's name never reaches this method.
                        /// </summary>
                        public new static LicenseInformation GetLicense()
                        {//Sodus Township, Sodus Township, Baroda Village, Eau Claire Village, Michiana Village, St. Joseph Township, Watervliet Township, Three Oaks Village, Weesaw Township


                            // The full path to Berrien.GetName() is required here. Inside this
                            // class an unqualified GetName() would bind to SodusTownship's own
                            // method, and "Sodus" would end up in the county field.
                            CountyLicenseInformation cli = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Berrien.GetName(), UnitedStates.MI);
                            // The Township kind is written out here rather than taken from
                            // GetUnitType(), so the two must be changed together. If they differ,
                            // the License record and the UnitType property would disagree about
                            // the same unit.
                            LicenseInformation li = new LicenseInformation(cli, GetName(), MelveTor.UnitType.Township);

                            // Each call constructs a new CountyLicenseInformation and a new
                            // LicenseInformation; nothing is cached between calls.
                            return li;
                        }

                        /// <summary>
                        /// Name and UnitType forward to the static getters. The same text and kind
                        /// can then be read from the type name without an instance, or from an
                        /// object held only as a UnitObject.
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
                        /// The unit name has no kind word: it is "Sodus", not "Sodus Township". The
                        /// township part exists only in the UnitType value.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Sodus";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }

                    }

                    /// <summary>
                    /// Registered under Berrien. Its unit name "St Joseph" is the same text the
                    /// StJoseph county class returns, so this township's record differs from that
                    /// county's own record in two fields. The county field holds Berrien's name
                    /// instead of "St Joseph", and the kind is Township instead of County.
                    /// </summary>
                    public class StJosephTownship : UnitObject
                    {
                        /// <summary>
                        /// Each read runs GetLicense again and gets newly constructed objects, so
                        /// two reads give two different instances.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        /// <summary>
                        /// Static members cannot be overridden, so this method hides the base one
                        /// with new. The License override above is what makes an object typed as
                        /// UnitObject yield this unit's record.
                        /// </summary>
                        public static new LicenseInformation GetLicense()
                        {//Sodus Township, Sodus Township, Baroda Village, Eau Claire Village, Michiana Village, St. Joseph Township, Watervliet Township, Three Oaks Village, Weesaw Township


                            // Qualified for the same reason as in the other Berrien units: an
                            // unqualified GetName() would return "St Joseph", the township's own
                            // name, and put it in the county field.
                            CountyLicenseInformation cli = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Berrien.GetName(), UnitedStates.MI);
                            // Builds the record from Berrien's name and MI, then "St Joseph", then
                            // Township.
                            LicenseInformation li = new LicenseInformation(cli, GetName(), MelveTor.UnitType.Township);

                            return li;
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
                            // Spelled "St Joseph", with no period. Any code that looks units up by
                            // text must use this exact form.
                            return "St Joseph";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }

                    }

                    /// <summary>
                    /// Berrien township entry built the same way as StJosephTownship: Berrien's
                    /// name in the county part, its own name and the Township kind in the unit
                    /// part.
                    /// </summary>
                    public class WatervlietTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        /// <summary>
                        /// Hides the base static GetLicense. The License property above is the path
                        /// that reaches this method through a UnitObject reference.
                        /// </summary>
                        public static new LicenseInformation GetLicense()
                        {//Sodus Township, Sodus Township, Baroda Village, Eau Claire Village, Michiana Village, St. Joseph Township, Watervliet Township, Three Oaks Village, Weesaw Township


                            // Berrien.GetName() is reached by full path so the county field holds
                            // the county's name rather than "Watervliet".
                            CountyLicenseInformation cli = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Berrien.GetName(), UnitedStates.MI);
                            // Builds the record from Berrien's name and MI, then "Watervliet",
                            // then Township; the kind must stay equal to GetUnitType().
                            LicenseInformation li = new LicenseInformation(cli, GetName(), MelveTor.UnitType.Township);

                            return li;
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
                            // Bare place name with no kind word, the same convention as the other
                            // units.
                            return "Watervliet";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }

                    }

                    /// <summary>
                    /// Berrien township entry whose record differs from the other Berrien townships
                    /// only in the unit name "Weesaw".
                    /// </summary>
                    public class WeesawTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        /// <summary>
                        /// Same two-step construction as the other units: the county part first,
                        /// then the unit part that wraps it.
                        /// </summary>
                        public static new LicenseInformation GetLicense()
                        {//Sodus Township, Sodus Township, Baroda Village, Eau Claire Village, Michiana Village, St. Joseph Township, Watervliet Township, Three Oaks Village, Weesaw Township


                            // The county part holds Berrien's name and MI and is shared in
                            // content, though not by reference, with every Berrien unit's record.
                            CountyLicenseInformation cli = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Berrien.GetName(), UnitedStates.MI);
                            // Builds the record from Berrien's name and MI, then "Weesaw", then
                            // Township.
                            LicenseInformation li = new LicenseInformation(cli, GetName(), MelveTor.UnitType.Township);

                            return li;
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
                            // The returned text feeds both the Name property and the unit field of
                            // the license record.
                            return "Weesaw";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }

                    }

                    /// <summary>
                    /// First Berrien entry with the Village kind. Its GetLicense passes
                    /// MelveTor.UnitType.Village, which matches what GetUnitType returns.
                    /// </summary>
                    public class BarodaVillage : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        /// <summary>
                        /// Hides the base static GetLicense. A caller working with a UnitObject
                        /// must read License to reach this village-specific record.
                        /// </summary>
                        public static new LicenseInformation GetLicense()
                        {//Sodus Township, Sodus Township, Baroda Village, Eau Claire Village, Michiana Village, St. Joseph Township, Watervliet Township, Three Oaks Village, Weesaw Township


                            // Same county part as the Berrien townships; only the unit part below
                            // differs.
                            CountyLicenseInformation cli = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Berrien.GetName(), UnitedStates.MI);
                            // Village here keeps the license kind equal to GetUnitType(). The
                            // resulting record is built from Berrien's name and MI, then "Baroda",
                            // then Village.
                            LicenseInformation li = new LicenseInformation(cli, GetName(), MelveTor.UnitType.Village);

                            return li;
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
                            // Plain place name. The Village kind is carried by UnitType, not by
                            // the text.
                            return "Baroda";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Village;
                        }

                    }

                    /// <summary>
                    /// Berrien village whose name contains a space.
                    /// </summary>
                    public class EauClaireVillage : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        /// <summary>
                        /// Builds the county part first, because the unit record takes it as its
                        /// first argument.
                        /// </summary>
                        public static new LicenseInformation GetLicense()
                        {//Sodus Township, Sodus Township, Baroda Village, Eau Claire Village, Michiana Village, St. Joseph Township, Watervliet Township, Three Oaks Village, Weesaw Township


                            // Berrien's name is reached by full path so that "Eau Claire" never
                            // lands in the county field.
                            CountyLicenseInformation cli = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Berrien.GetName(), UnitedStates.MI);
                            // Builds the record from Berrien's name and MI, then "Eau Claire",
                            // then Village.
                            LicenseInformation li = new LicenseInformation(cli, GetName(), MelveTor.UnitType.Village);

                            return li;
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
                            // Contains an embedded space, "Eau Claire". Code comparing names by
                            // text must keep the space.
                            return "Eau Claire";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Village;
                        }

                    }

                    /// <summary>
                    /// Berrien village entry built like BarodaVillage, with "Michiana" as its unit
                    /// name.
                    /// </summary>
                    public class MichianaVillage : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        /// <summary>
                        /// Static and hidden with new like the others, so the License property
                        /// above is the only override that routes to it.
                        /// </summary>
                        public static new LicenseInformation GetLicense()
                        {//Sodus Township, Sodus Township, Baroda Village, Eau Claire Village, Michiana Village, St. Joseph Township, Watervliet Township, Three Oaks Village, Weesaw Township


                            // The county part holds Berrien's name and MI.
                            CountyLicenseInformation cli = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Berrien.GetName(), UnitedStates.MI);
                            // Builds the record from Berrien's name and MI, then "Michiana", then
                            // Village.
                            LicenseInformation li = new LicenseInformation(cli, GetName(), MelveTor.UnitType.Village);

                            return li;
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
                            // The unit name used by both Name and the license record.
                            return "Michiana";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Village;
                        }

                    }

                    /// <summary>
                    /// Last Berrien village entry. Its name is two words with a space.
                    /// </summary>
                    public class ThreeOaksVillage : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        /// <summary>
                        /// Follows the same county-then-unit order as every other unit's
                        /// GetLicense.
                        /// </summary>
                        public static new LicenseInformation GetLicense()
                        {//Sodus Township, Sodus Township, Baroda Village, Eau Claire Village, Michiana Village, St. Joseph Township, Watervliet Township, Three Oaks Village, Weesaw Township


                            // Fully qualified so that the county field does not become "Three
                            // Oaks".
                            CountyLicenseInformation cli = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Berrien.GetName(), UnitedStates.MI);
                            // Builds the record from Berrien's name and MI, then "Three Oaks",
                            // then Village.
                            LicenseInformation li = new LicenseInformation(cli, GetName(), MelveTor.UnitType.Village);

                            return li;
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
                            // Two words with a space, "Three Oaks", to be matched exactly.
                            return "Three Oaks";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Village;
                        }

                    }

                }
            }

            /// <summary>
            /// County-level entry. Its own record uses "Mecosta" twice, as the county and as the
            /// unit, with the County kind. UnitList gives its five unit objects.
            /// </summary>
            public class Mecosta : CountyObject
            {
                /// <summary>
                /// Each read builds a new record through GetLicense.
                /// </summary>
                public override LicenseInformation License
                {
                    get { return GetLicense(); }
                }

                /// <summary>
                /// Hides the base static GetLicense. Through a CountyObject reference the License
                /// override is what reaches it.
                /// </summary>
                public static new LicenseInformation GetLicense()
                {

                    // Inside the county class an unqualified GetName() already means the county's
                    // own method, so no full path is needed, unlike in the nested unit classes.
                    CountyLicenseInformation cli = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    // The same name is passed again as the unit name. For example, the record is
                    // built from "Mecosta" and MI, then "Mecosta", then County.
                    LicenseInformation li = new LicenseInformation(cli, GetName(), UnitType.County);

                    

                    return li;
                }

                public override string Name
                {
                    get { return GetName(); }
                }

                public static string GetName()
                {
                    // Used for the county's own record and, through the qualified call in each
                    // nested unit, as the county field of every Mecosta unit record.
                    return "Mecosta";
                }
                
                /// <summary>
                /// Builds a new list on each read, so a caller can add or remove entries without
                /// affecting the next read. The order is fixed: the city, then three townships,
                /// then the village.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        List<UnitObject> list = new List<UnitObject>();
                        // Both BigRapidsCity and BigRapidsTownship appear, and both return "Big
                        // Rapids" as their name. Only UnitType, City or Township, tells these two
                        // entries apart.
                        list.AddRange(new MelveTor.Licensing.UnitObject[] { new UnitList.Michigan.Mecosta.Units.BigRapidsCity(), new UnitList.Michigan.Mecosta.Units.BigRapidsTownship(), new UnitList.Michigan.Mecosta.Units.GrantTownship(), new UnitList.Michigan.Mecosta.Units.MortonTownship(), new UnitList.Michigan.Mecosta.Units.BarrytonVillage() });
                        return list;
                    }
                }

                /// <summary>
                /// Static holder that only groups Mecosta's unit types; the county class refers to
                /// them as Units.X.
                /// </summary>
                public static class Units
                {

                    /// <summary>
                    /// City entry whose name matches BigRapidsTownship's, so its kind is the only
                    /// field that separates the two records.
                    /// </summary>
                    public class BigRapidsCity : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Hides the base static GetLicense. Through a UnitObject reference the
                        /// License property above reaches it.
                        /// </summary>
                        public static new LicenseInformation GetLicense()
                        {//Big Rapids, Big Rapids, Grant, Morton, Barryton


                            // The qualified call gives "Mecosta" as the county. An unqualified
                            // GetName() here would give "Big Rapids".
                            CountyLicenseInformation cli = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Mecosta.GetName(), UnitedStates.MI);
                            // City is what separates this record from BigRapidsTownship's. The
                            // record is built from "Mecosta" and MI, then "Big Rapids", then City.
                            LicenseInformation li = new LicenseInformation(cli, GetName(), MelveTor.UnitType.City);

                            return li;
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
                            // Identical text to BigRapidsTownship.GetName(), so looking this up by
                            // name alone would find two units.
                            return "Big Rapids";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }

                    /// <summary>
                    /// Township entry paired with BigRapidsCity: the same county and name, a
                    /// different kind.
                    /// </summary>
                    public class BigRapidsTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        /// <summary>
                        /// Same two-step construction as the city entry, differing only in the kind
                        /// passed.
                        /// </summary>
                        public static new LicenseInformation GetLicense()
                        {//Big Rapids, Big Rapids, Grant, Morton, Barryton


                            // Builds the county part from "Mecosta" and MI.
                            CountyLicenseInformation cli = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Mecosta.GetName(), UnitedStates.MI);
                            // Builds the record from "Mecosta" and MI, then "Big Rapids", then
                            // Township. The Township kind is the only difference from the city's
                            // record.
                            LicenseInformation li = new LicenseInformation(cli, GetName(), MelveTor.UnitType.Township);

                            return li;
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
                            // Same text as BigRapidsCity.GetName(); the kind tells them apart.
                            return "Big Rapids";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }

                    }

                    /// <summary>
                    /// Mecosta township entry with a unique name in this county.
                    /// </summary>
                    public class GrantTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        /// <summary>
                        /// Static and marked new, so it is reached through the License property
                        /// when the object is held as a UnitObject.
                        /// </summary>
                        public static new LicenseInformation GetLicense()
                        {//Big Rapids, Big Rapids, Grant, Morton, Barryton


                            // Builds the county part from "Mecosta" and MI.
                            CountyLicenseInformation cli = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Mecosta.GetName(), UnitedStates.MI);
                            // Builds the record from "Mecosta" and MI, then "Grant", then
                            // Township.
                            LicenseInformation li = new LicenseInformation(cli, GetName(), MelveTor.UnitType.Township);

                            return li;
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
                            // The unit name has no kind word; the Township kind is carried
                            // separately.
                            return "Grant";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }

                    }

                    /// <summary>
                    /// Mecosta township entry, built like GrantTownship.
                    /// </summary>
                    public class MortonTownship : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        /// <summary>
                        /// The county part is built first because the unit record takes it as an
                        /// argument.
                        /// </summary>
                        public static new LicenseInformation GetLicense()
                        {//Big Rapids, Big Rapids, Grant, Morton, Barryton


                            // The qualified call keeps "Morton" out of the county field.
                            CountyLicenseInformation cli = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Mecosta.GetName(), UnitedStates.MI);
                            // Builds the record from "Mecosta" and MI, then "Morton", then
                            // Township.
                            LicenseInformation li = new LicenseInformation(cli, GetName(), MelveTor.UnitType.Township);

                            return li;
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
                            // Used by both the Name property and the license record.
                            return "Morton";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }

                    }

                    /// <summary>
                    /// The only village entry in Mecosta and the last item in its UnitList.
                    /// </summary>
                    public class BarrytonVillage : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        /// <summary>
                        /// Hides the base static GetLicense like the other units.
                        /// </summary>
                        public static new LicenseInformation GetLicense()
                        {//Big Rapids, Big Rapids, Grant, Morton, Barryton


                            // Builds the county part from "Mecosta" and MI.
                            CountyLicenseInformation cli = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Mecosta.GetName(), UnitedStates.MI);
                            // Village is passed here and returned by GetUnitType below; the two
                            // must stay equal. The record is built from "Mecosta" and MI, then
                            // "Barryton", then Village.
                            LicenseInformation li = new LicenseInformation(cli, GetName(), MelveTor.UnitType.Village);

                            return li;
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
                            // Plain place name without a kind word.
                            return "Barryton";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Village;
                        }

                    }


                }

            }

            /// <summary>
            /// County entry with a single city unit. The county and the city both use the name
            /// "Bob".
            /// </summary>
            public class Bob : CountyObject
            {
                /// <summary>
                /// Each read rebuilds the county record through GetLicense.
                /// </summary>
                public override LicenseInformation License
                {
                    get { return GetLicense(); }
                }

                /// <summary>
                /// Hides the base static GetLicense. A CountyObject reference reaches it through
                /// License.
                /// </summary>
                public static new LicenseInformation GetLicense()
                {

                    // The unqualified GetName() is the county's own, "Bob".
                    CountyLicenseInformation cli = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    // The record is built from "Bob" and MI, then "Bob", then County. It differs
                    // from BobCity's record only in the kind.
                    LicenseInformation li = new LicenseInformation(cli, GetName(), UnitType.County);



                    return li;
                }

                public override string Name
                {
                    get { return GetName(); }
                }

                public static string GetName()
                {
                    // Shared text with BobCity.GetName(), so a name-only lookup cannot tell the
                    // county from its city.
                    return "Bob";
                }

                /// <summary>
                /// A new list with exactly one element is built on each read.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        List<UnitObject> list = new List<UnitObject>();
                        // BobCity is the only unit registered for this county.
                        list.AddRange(new MelveTor.Licensing.UnitObject[] { new UnitList.Michigan.Bob.Units.BobCity() });
                        return list;
                    }
                }

                /// <summary>
                /// Static holder that groups the county's unit types.
                /// </summary>
                public static class Units
                {

                    /// <summary>
                    /// City entry whose name equals its county's name.
                    /// </summary>
                    public class BobCity : UnitObject
                    {
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Hides the base static GetLicense; reached through the License property
                        /// above.
                        /// </summary>
                        public static new LicenseInformation GetLicense()
                        {//Bob


                            // The full path gives the county's "Bob". The unqualified call would
                            // give the city's "Bob", which is the same text but a different
                            // method.
                            CountyLicenseInformation cli = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Bob.GetName(), UnitedStates.MI);
                            // The record is built from "Bob" and MI, then "Bob", then City. City
                            // is the only field that differs from the county record.
                            LicenseInformation li = new LicenseInformation(cli, GetName(), MelveTor.UnitType.City);

                            return li;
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
                            // The same text as Bob.GetName().
                            return "Bob";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }

                }

            }

            /// <summary>
            /// County entry with fourteen units. Its name also belongs to one of its cities and one
            /// of its townships.
            /// </summary>
            public class Charlevoix : CountyObject
            {
                /// <summary>
                /// Each read builds a new county record.
                /// </summary>
                public override LicenseInformation License
                {
                    get { return GetLicense(); }
                }

                /// <summary>
                /// Hides the base static GetLicense; CountyObject references reach it through
                /// License.
                /// </summary>
                public static new LicenseInformation GetLicense()
                {

                    // The unqualified GetName() is the county's own "Charlevoix".
                    CountyLicenseInformation cli = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    // The record is built from "Charlevoix" and MI, then "Charlevoix", then
                    // County. Only the County kind separates it from the records of CharlevoixCity
                    // and CharlevoixTownship.
                    LicenseInformation li = new LicenseInformation(cli, GetName(), UnitType.County);



                    return li;
                }

                public override string Name
                {
                    get { return GetName(); }
                }

                public static string GetName()
                {
                    // The same text is returned by CharlevoixCity.GetName() and
                    // CharlevoixTownship.GetName(), giving three records with identical county and
                    // unit text.
                    return "Charlevoix";
                }

                /// <summary>
                /// Builds a new list of fourteen entries on each read: three cities, then eleven
                /// townships, with no villages.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        List<UnitObject> list = new List<UnitObject>();
                        // CharlevoixCity and CharlevoixTownship both appear. Both share the
                        // county's name, so entries must be told apart by their kind and not by
                        // Name alone.
                        list.AddRange(new MelveTor.Licensing.UnitObject[] { new UnitList.Michigan.Charlevoix.Units.BoyneCityCity(), new UnitList.Michigan.Charlevoix.Units.CharlevoixCity(), new UnitList.Michigan.Charlevoix.Units.EastJordanCity(), new UnitList.Michigan.Charlevoix.Units.BayTownship(), new UnitList.Michigan.Charlevoix.Units.BoyneValleyTownship(), new UnitList.Michigan.Charlevoix.Units.CharlevoixTownship(), new UnitList.Michigan.Charlevoix.Units.EvangelineTownship(), new UnitList.Michigan.Charlevoix.Units.HayesTownship(), new UnitList.Michigan.Charlevoix.Units.MarionTownship(), new UnitList.Michigan.Charlevoix.Units.MelroseTownship(), new UnitList.Michigan.Charlevoix.Units.NorwoodTownship(), new UnitList.Michigan.Charlevoix.Units.PeaineTownship(), new UnitList.Michigan.Charlevoix.Units.StJamesTownship(), new UnitList.Michigan.Charlevoix.Units.WilsonTownship() });
                        return list;
                    }
                }

                /// <summary>
                /// Static holder that groups Charlevoix's unit types.
                /// </summary>
                public static class Units
                {

                    /// <summary>
                    /// City entry whose own name already ends in "City". The kind is still passed
                    /// separately as City.
                    /// </summary>
                    public class BoyneCityCity : UnitObject
                    {//Boyne City, Boyne City, Charlevoix, East Jordan // Bay, Boyne Valley, Charlevoix, Evangeline, Hayes, Marion, Melrose, Norwood, Peaine, St James, Wilson
                        /// <summary>
                        /// Each read rebuilds the record through GetLicense.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Hides the base static GetLicense. A UnitObject reference reaches it
                        /// through License.
                        /// </summary>
                        public static new LicenseInformation GetLicense()
                        {//Boyne City, Boyne City, Charlevoix, East Jordan // Bay, Boyne Valley, Charlevoix, Evangeline, Hayes, Marion, Melrose, Norwood, Peaine, St James, Wilson


                            // Builds the county part from "Charlevoix" and MI.
                            CountyLicenseInformation cli = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Charlevoix.GetName(), UnitedStates.MI);
                            // The record is built from "Charlevoix" and MI, then "Boyne City",
                            // then City.
                            LicenseInformation li = new LicenseInformation(cli, GetName(), MelveTor.UnitType.City);

                            return li;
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
                            // The text includes "City" as part of the place name. This is the only
                            // unit here whose name contains a kind word.
                            return "Boyne City";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }

                    /// <summary>
                    /// City entry whose name equals the county's name; its kind, City, separates it
                    /// from both the county and CharlevoixTownship.
                    /// </summary>
                    public class CharlevoixCity : UnitObject
                    {//Boyne City, Boyne City, Charlevoix, East Jordan // Bay, Boyne Valley, Charlevoix, Evangeline, Hayes, Marion, Melrose, Norwood, Peaine, St James, Wilson
                        /// <summary>
                        /// Each read yields a newly built record.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Hides the base static GetLicense like the other units.
                        /// </summary>
                        public static new LicenseInformation GetLicense()
                        {//Boyne City, Boyne City, Charlevoix, East Jordan // Bay, Boyne Valley, Charlevoix, Evangeline, Hayes, Marion, Melrose, Norwood, Peaine, St James, Wilson


                            // The full path is essential here because the unqualified GetName()
                            // also returns "Charlevoix". The result is the same text, but the
                            // county field must come from the county class.
                            CountyLicenseInformation cli = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Charlevoix.GetName(), UnitedStates.MI);
                            // The record is built from "Charlevoix" and MI, then "Charlevoix",
                            // then City.
                            LicenseInformation li = new LicenseInformation(cli, GetName(), MelveTor.UnitType.City);

                            return li;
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
                            // The same text as the county's name and CharlevoixTownship's name.
                            return "Charlevoix";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }

                    /// <summary>
                    /// Charlevoix city entry with a two-word name.
                    /// </summary>
                    public class EastJordanCity : UnitObject
                    {//Boyne City, Boyne City, Charlevoix, East Jordan // Bay, Boyne Valley, Charlevoix, Evangeline, Hayes, Marion, Melrose, Norwood, Peaine, St James, Wilson
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Static and marked new; reached through License.
                        /// </summary>
                        public static new LicenseInformation GetLicense()
                        {//Boyne City, Boyne City, Charlevoix, East Jordan // Bay, Boyne Valley, Charlevoix, Evangeline, Hayes, Marion, Melrose, Norwood, Peaine, St James, Wilson


                            // Builds the county part from "Charlevoix" and MI.
                            CountyLicenseInformation cli = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Charlevoix.GetName(), UnitedStates.MI);
                            // The record is built from "Charlevoix" and MI, then "East Jordan",
                            // then City.
                            LicenseInformation li = new LicenseInformation(cli, GetName(), MelveTor.UnitType.City);

                            return li;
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
                            // Two words with a space, "East Jordan".
                            return "East Jordan";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }

                    /// <summary>
                    /// First of Charlevoix's eleven townships in UnitList order.
                    /// </summary>
                    public class BayTownship : UnitObject
                    {//Boyne City, Boyne City, Charlevoix, East Jordan // Bay, Boyne Valley, Charlevoix, Evangeline, Hayes, Marion, Melrose, Norwood, Peaine, St James, Wilson
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        /// <summary>
                        /// Hides the base static GetLicense.
                        /// </summary>
                        public static new LicenseInformation GetLicense()
                        {//Boyne City, Boyne City, Charlevoix, East Jordan // Bay, Boyne Valley, Charlevoix, Evangeline, Hayes, Marion, Melrose, Norwood, Peaine, St James, Wilson


                            // Builds the county part from "Charlevoix" and MI.
                            CountyLicenseInformation cli = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Charlevoix.GetName(), UnitedStates.MI);
                            // The record is built from "Charlevoix" and MI, then "Bay", then
                            // Township.
                            LicenseInformation li = new LicenseInformation(cli, GetName(), MelveTor.UnitType.Township);

                            return li;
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
                            // Bare place name without a kind word.
                            return "Bay";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }

                    }

                    /// <summary>
                    /// Charlevoix township entry with a two-word name.
                    /// </summary>
                    public class BoyneValleyTownship : UnitObject
                    {//Boyne City, Boyne City, Charlevoix, East Jordan // Bay, Boyne Valley, Charlevoix, Evangeline, Hayes, Marion, Melrose, Norwood, Peaine, St James, Wilson
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        /// <summary>
                        /// Same county-then-unit construction as the other townships.
                        /// </summary>
                        public static new LicenseInformation GetLicense()
                        {//Boyne City, Boyne City, Charlevoix, East Jordan // Bay, Boyne Valley, Charlevoix, Evangeline, Hayes, Marion, Melrose, Norwood, Peaine, St James, Wilson


                            // Builds the county part from "Charlevoix" and MI.
                            CountyLicenseInformation cli = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Charlevoix.GetName(), UnitedStates.MI);
                            // The record is built from "Charlevoix" and MI, then "Boyne Valley",
                            // then Township.
                            LicenseInformation li = new LicenseInformation(cli, GetName(), MelveTor.UnitType.Township);

                            return li;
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
                            // "Boyne Valley", with a space, to be matched exactly.
                            return "Boyne Valley";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }

                    }

                    /// <summary>
                    /// The third record in this county whose county and unit text are both
                    /// "Charlevoix". The Township kind separates it from the county, which has
                    /// County, and from CharlevoixCity, which has City.
                    /// </summary>
                    public class CharlevoixTownship : UnitObject
                    {//Boyne City, Boyne City, Charlevoix, East Jordan // Bay, Boyne Valley, Charlevoix, Evangeline, Hayes, Marion, Melrose, Norwood, Peaine, St James, Wilson
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        /// <summary>
                        /// Hides the base static GetLicense.
                        /// </summary>
                        public static new LicenseInformation GetLicense()
                        {//Boyne City, Boyne City, Charlevoix, East Jordan // Bay, Boyne Valley, Charlevoix, Evangeline, Hayes, Marion, Melrose, Norwood, Peaine, St James, Wilson


                            // The qualified call gives the county's "Charlevoix"; the township's
                            // own GetName gives identical text from a different method.
                            CountyLicenseInformation cli = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Charlevoix.GetName(), UnitedStates.MI);
                            // The record is built from "Charlevoix" and MI, then "Charlevoix",
                            // then Township.
                            LicenseInformation li = new LicenseInformation(cli, GetName(), MelveTor.UnitType.Township);

                            return li;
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
                            // Same text as the county and CharlevoixCity.
                            return "Charlevoix";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }

                    }

                    /// <summary>
                    /// Charlevoix township entry.
                    /// </summary>
                    public class EvangelineTownship : UnitObject
                    {//Boyne City, Boyne City, Charlevoix, East Jordan // Bay, Boyne Valley, Charlevoix, Evangeline, Hayes, Marion, Melrose, Norwood, Peaine, St James, Wilson
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        /// <summary>
                        /// Static and marked new; reached through License.
                        /// </summary>
                        public static new LicenseInformation GetLicense()
                        {//Boyne City, Boyne City, Charlevoix, East Jordan // Bay, Boyne Valley, Charlevoix, Evangeline, Hayes, Marion, Melrose, Norwood, Peaine, St James, Wilson


                            // Builds the county part from "Charlevoix" and MI.
                            CountyLicenseInformation cli = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Charlevoix.GetName(), UnitedStates.MI);
                            // The record is built from "Charlevoix" and MI, then "Evangeline",
                            // then Township.
                            LicenseInformation li = new LicenseInformation(cli, GetName(), MelveTor.UnitType.Township);

                            return li;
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
                            // The unit name used by both Name and the license record.
                            return "Evangeline";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }

                    }

                    /// <summary>
                    /// Charlevoix township entry.
                    /// </summary>
                    public class HayesTownship : UnitObject
                    {//Boyne City, Boyne City, Charlevoix, East Jordan // Bay, Boyne Valley, Charlevoix, Evangeline, Hayes, Marion, Melrose, Norwood, Peaine, St James, Wilson
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        /// <summary>
                        /// Hides the base static GetLicense.
                        /// </summary>
                        public static new LicenseInformation GetLicense()
                        {//Boyne City, Boyne City, Charlevoix, East Jordan // Bay, Boyne Valley, Charlevoix, Evangeline, Hayes, Marion, Melrose, Norwood, Peaine, St James, Wilson


                            // Builds the county part from "Charlevoix" and MI.
                            CountyLicenseInformation cli = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Charlevoix.GetName(), UnitedStates.MI);
                            // The record is built from "Charlevoix" and MI, then "Hayes", then
                            // Township.
                            LicenseInformation li = new LicenseInformation(cli, GetName(), MelveTor.UnitType.Township);

                            return li;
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
                            return "Hayes";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }

                    }

                    /// <summary>
                    /// Charlevoix township entry.
                    /// </summary>
                    public class MarionTownship : UnitObject
                    {//Boyne City, Boyne City,Charlevoix,East Jordan// Bay, Boyne Valley, Charlevoix, Evangeline, Hayes, Marion, Melrose, Norwood, Peaine, St James, Wilson
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        /// <summary>
                        /// Same two-step construction as the other units.
                        /// </summary>
                        public static new LicenseInformation GetLicense()
                        {//Boyne City, Boyne City, Charlevoix, East Jordan // Bay, Boyne Valley, Charlevoix, Evangeline, Hayes, Marion, Melrose, Norwood, Peaine, St James, Wilson


                            // Builds the county part from "Charlevoix" and MI.
                            CountyLicenseInformation cli = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Charlevoix.GetName(), UnitedStates.MI);
                            // The record is built from "Charlevoix" and MI, then "Marion", then
                            // Township.
                            LicenseInformation li = new LicenseInformation(cli, GetName(), MelveTor.UnitType.Township);

                            return li;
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
                            // The unit name without a kind word.
                            return "Marion";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }

                    }

                    /// <summary>
                    /// Charlevoix township entry.
                    /// </summary>
                    public class MelroseTownship : UnitObject
                    {//Boyne City, Boyne City, Charlevoix, East Jordan // Bay, Boyne Valley, Charlevoix, Evangeline, Hayes, Marion, Melrose, Norwood, Peaine, St James, Wilson
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        /// <summary>
                        /// Hides the base static GetLicense.
                        /// </summary>
                        public static new LicenseInformation GetLicense()
                        {//Boyne City, Boyne City, Charlevoix, East Jordan // Bay, Boyne Valley, Charlevoix, Evangeline, Hayes, Marion, Melrose, Norwood, Peaine, St James, Wilson


                            // Builds the county part from "Charlevoix" and MI.
                            CountyLicenseInformation cli = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Charlevoix.GetName(), UnitedStates.MI);
                            // The record is built from "Charlevoix" and MI, then "Melrose", then
                            // Township.
                            LicenseInformation li = new LicenseInformation(cli, GetName(), MelveTor.UnitType.Township);

                            return li;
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
                            return "Melrose";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }

                    }

                    /// <summary>
                    /// Charlevoix township entry.
                    /// </summary>
                    public class NorwoodTownship : UnitObject
                    {//Boyne City, Boyne City, Charlevoix, East Jordan // Bay, Boyne Valley, Charlevoix, Evangeline, Hayes, Marion, Melrose, Norwood, Peaine, St James, Wilson
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        /// <summary>
                        /// Static and marked new; reached through License.
                        /// </summary>
                        public static new LicenseInformation GetLicense()
                        {//Boyne City, Boyne City, Charlevoix, East Jordan // Bay, Boyne Valley, Charlevoix, Evangeline, Hayes, Marion, Melrose, Norwood, Peaine, St James, Wilson


                            // Builds the county part from "Charlevoix" and MI.
                            CountyLicenseInformation cli = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Charlevoix.GetName(), UnitedStates.MI);
                            // The record is built from "Charlevoix" and MI, then "Norwood", then
                            // Township.
                            LicenseInformation li = new LicenseInformation(cli, GetName(), MelveTor.UnitType.Township);

                            return li;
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
                            // The unit name used by both Name and the license record.
                            return "Norwood";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }

                    }

                    /// <summary>
                    /// Charlevoix township entry.
                    /// </summary>
                    public class PeaineTownship : UnitObject
                    {//Boyne City, Boyne City, Charlevoix, East Jordan // Bay, Boyne Valley, Charlevoix, Evangeline, Hayes, Marion, Melrose, Norwood, Peaine, St James, Wilson
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        /// <summary>
                        /// Hides the base static GetLicense.
                        /// </summary>
                        public static new LicenseInformation GetLicense()
                        {//Boyne City, Boyne City, Charlevoix, East Jordan // Bay, Boyne Valley, Charlevoix, Evangeline, Hayes, Marion, Melrose, Norwood, Peaine, St James, Wilson


                            // Builds the county part from "Charlevoix" and MI.
                            CountyLicenseInformation cli = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Charlevoix.GetName(), UnitedStates.MI);
                            // The record is built from "Charlevoix" and MI, then "Peaine", then
                            // Township.
                            LicenseInformation li = new LicenseInformation(cli, GetName(), MelveTor.UnitType.Township);

                            return li;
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
                            return "Peaine";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }

                    }

                    /// <summary>
                    /// Charlevoix township entry with a two-word name.
                    /// </summary>
                    public class StJamesTownship : UnitObject
                    {//Boyne City, Boyne City, Charlevoix, East Jordan // Bay, Boyne Valley, Charlevoix, Evangeline, Hayes, Marion, Melrose, Norwood, Peaine, St James, Wilson
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        /// <summary>
                        /// Same county-then-unit construction as the other townships.
                        /// </summary>
                        public static new LicenseInformation GetLicense()
                        {//Boyne City, Boyne City, Charlevoix, East Jordan // Bay, Boyne Valley, Charlevoix, Evangeline, Hayes, Marion, Melrose, Norwood, Peaine, St James, Wilson


                            // Builds the county part from "Charlevoix" and MI.
                            CountyLicenseInformation cli = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Charlevoix.GetName(), UnitedStates.MI);
                            // The record is built from "Charlevoix" and MI, then "St James", then
                            // Township.
                            LicenseInformation li = new LicenseInformation(cli, GetName(), MelveTor.UnitType.Township);

                            return li;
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
                            // Written "St James", with no period, the same style as "St Joseph"
                            // elsewhere in this listing.
                            return "St James";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }

                    }

                    /// <summary>
                    /// Last entry in Charlevoix's UnitList.
                    /// </summary>
                    public class WilsonTownship : UnitObject
                    {//Boyne City, Boyne City, Charlevoix, East Jordan // Bay, Boyne Valley, Charlevoix, Evangeline, Hayes, Marion, Melrose, Norwood, Peaine, St James, Wilson
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        /// <summary>
                        /// Hides the base static GetLicense.
                        /// </summary>
                        public static new LicenseInformation GetLicense()
                        {//Boyne City, Boyne City, Charlevoix, East Jordan // Bay, Boyne Valley, Charlevoix, Evangeline, Hayes, Marion, Melrose, Norwood, Peaine, St James, Wilson


                            // Builds the county part from "Charlevoix" and MI.
                            CountyLicenseInformation cli = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Charlevoix.GetName(), UnitedStates.MI);
                            // The record is built from "Charlevoix" and MI, then "Wilson", then
                            // Township.
                            LicenseInformation li = new LicenseInformation(cli, GetName(), MelveTor.UnitType.Township);

                            return li;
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
                            return "Wilson";
                        }

                        public static UnitType GetUnitType()
                        {
                            return UnitType.Township;
                        }

                    }

                }

            }

            /// <summary>
            /// County entry with a single city unit. Both are named in upper case.
            /// </summary>
            public class Bralanor : CountyObject
            {
                /// <summary>
                /// Each read rebuilds the county record.
                /// </summary>
                public override LicenseInformation License
                {
                    get { return GetLicense(); }
                }

                /// <summary>
                /// Hides the base static GetLicense. A CountyObject reference reaches it through
                /// the License override above.
                /// </summary>
                public static new LicenseInformation GetLicense()
                {

                    // Both fields hold "BRALANOR". UnitType.County on the next line separates this
                    // license from BralanorCity's.
                    CountyLicenseInformation cli = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    LicenseInformation li = new LicenseInformation(cli, GetName(), UnitType.County);



                    return li;
                }

                public override string Name
                {
                    get { return GetName(); }
                }

                public static string GetName()
                {
                    // Returned in upper case, and that case goes into every license built from it.
                    // A case-sensitive match against "Bralanor" would not find it.
                    return "BRALANOR";
                }

                /// <summary>
                /// A new single-element list is built on each read.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        List<UnitObject> list = new List<UnitObject>();
                        // BralanorCity is the only unit registered here.
                        list.AddRange(new MelveTor.Licensing.UnitObject[] { new UnitList.Michigan.Bralanor.Units.BralanorCity() });
                        return list;
                    }
                }

                public static class Units
                {

                    /// <summary>
                    /// Shares "BRALANOR" with its county. Only the City kind separates its license
                    /// from the county license.
                    /// </summary>
                    public class BralanorCity : UnitObject
                    {
                        /// <summary>
                        /// Each read routes to BralanorCity's static GetLicense and yields new
                        /// objects.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                        /// <summary>
                        /// Hides the base static GetLicense like the other units.
                        /// </summary>
                        public static new LicenseInformation GetLicense()
                        {//BRALANOR


                            // The full path makes the county field come from the county class, not
                            // from the city's own GetName, even though both return the same text.
                            CountyLicenseInformation cli = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Bralanor.GetName(), UnitedStates.MI);
                            // City here is the one field that keeps this license distinct from
                            // Bralanor's county license.
                            LicenseInformation li = new LicenseInformation(cli, GetName(), MelveTor.UnitType.City);

                            return li;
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
                            // The same upper-case text as the county's name. Any case-sensitive
                            // comparison must use it in this form.
                            return "BRALANOR";
                        }
                        public static UnitType GetUnitType()
                        {
                            return UnitType.City;
                        }
                    }

                }

            }

            public partial class StJoseph : CountyObject
            {
                /// <summary>
                /// Each read builds a new county record through GetLicense.
                /// </summary>
                public override LicenseInformation License
                {
                    get { return GetLicense(); }
                }

                /// <summary>
                /// Hides the base static GetLicense. A CountyObject reference reaches it through
                /// License.
                /// </summary>
                public static new LicenseInformation GetLicense()
                {

                    // The unqualified GetName() is this county's own, "St Joseph".
                    CountyLicenseInformation cli = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    // The record is built from "St Joseph" and MI, then "St Joseph", then County.
                    // It differs from Berrien's StJosephTownship record in both the county field
                    // and the kind.
                    LicenseInformation li = new LicenseInformation(cli, GetName(), UnitType.County);



                    return li;
                }

                public override string Name
                {
                    get { return GetName(); }
                }

                public static string GetName()
                {
                    // The same text as Berrien's StJosephTownship.GetName(). A lookup by unit name
                    // alone can find both the county and that township.
                    return "St Joseph";
                }

                /// <summary>
                /// Builds a new list of eighteen entries on each read: three cities, then thirteen
                /// townships, then two villages.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        List<UnitObject> list = new List<UnitObject>();
                        // Three places each have two entries: BurrOakCity and BurrOakTownship,
                        // SturgisCity and SturgisTownship, and WhitePigeonTownship and
                        // WhitePigeonVillage. Each pair is separated by its kind.
                        list.AddRange(new MelveTor.Licensing.UnitObject[] { new UnitList.Michigan.StJoseph.Units.BurrOakCity(), new UnitList.Michigan.StJoseph.Units.SturgisCity(), new UnitList.Michigan.StJoseph.Units.ThreeRiversCity(), new UnitList.Michigan.StJoseph.Units.BurrOakTownship(), new UnitList.Michigan.StJoseph.Units.ConstantineTownship(), new UnitList.Michigan.StJoseph.Units.FabiusTownship(), new UnitList.Michigan.StJoseph.Units.FawnRiverTownship(), new UnitList.Michigan.StJoseph.Units.FlorenceTownship(), new UnitList.Michigan.StJoseph.Units.FlowerfieldTownship(), new UnitList.Michigan.StJoseph.Units.LockportTownship(), new UnitList.Michigan.StJoseph.Units.MendonTownship(), new UnitList.Michigan.StJoseph.Units.MottvilleTownship(), new UnitList.Michigan.StJoseph.Units.ParkTownship(), new UnitList.Michigan.StJoseph.Units.ShermanTownship(), new UnitList.Michigan.StJoseph.Units.SturgisTownship(), new UnitList.Michigan.StJoseph.Units.WhitePigeonTownship(), new UnitList.Michigan.StJoseph.Units.ColonVillage(), new UnitList.Michigan.StJoseph.Units.WhitePigeonVillage() });
                        return list;
                    }
                }

                public static partial class Units
                {

                    public partial class BurrOakCity : UnitObject
                    {
                        /// <summary>
                        /// Reads route to BurrOakCity's static GetLicense, so the value returned is
                        /// exactly what that method builds.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }
                    }

                }

            }

        }
    }
}
