/*
 * Describes a fixed set of Michigan counties and the cities, townships and villages inside them as
 * nested classes, each able to produce a LicenseInformation for itself. Each unit class builds its
 * license in a static GetLicense by pairing a CountyLicenseInformation, made from the enclosing
 * county's name and UnitedStates.MI, with the unit's own name and unit type. The instance
 * properties they declare only forward to those static methods, so the static and instance views
 * return the same values. County classes follow the same pattern with UnitType.County, and most of
 * them expose a UnitList getter that builds a new list of fresh unit instances on each read. No
 * field holds state and every value is a literal, so these members can be called in any order and
 * from any thread without setup.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Newtonsoft.Json;

namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        #region State - Michigan
        public partial class Michigan : StateObject
        {

            #region County - Lenawee

            public partial class Lenawee : CountyObject
            {

                public static partial class Units
                {
                    #region Township - Madison

                    public partial class MadisonTownship : UnitObject
                    {
                        /// <summary>
                        /// Builds the township's license anew on each call. The county half comes
                        /// from Lenawee.GetName() plus UnitedStates.MI, and the unit half comes
                        /// from this class's own GetName() with UnitType.Township. Nothing is
                        /// cached, so two calls yield two separate objects with equal contents.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {
                            // The county must be named as Lenawee.GetName(). Inside this class an
                            // unqualified GetName() resolves to the township's own static method
                            // and would put "Madison" in the county slot.
                            var clsCountyLicLocation = new CountyLicenseInformation(Lenawee.GetName(), UnitedStates.MI);
                            // The unit type is written here as a literal rather than read from
                            // GetUnitType(). If the township is ever reclassified, both places
                            // have to change together, or the license and the UnitType property
                            // will disagree.
                            var licInfo = new LicenseInformation(clsCountyLicLocation, GetName(), UnitType.Township);
                            // The returned object is new and is not shared with any other caller.
                            return (licInfo);
                        }


                        /// <summary>
                        /// Instance members forward to the static ones. Code holding a UnitObject
                        /// and code calling MadisonTownship.GetName() directly therefore see the
                        /// same "Madison" text.
                        /// </summary>
                        public override string Name { get { return GetName(); } }
                        /// <summary>
                        /// UnitType comes from the static GetUnitType(), which is the same value
                        /// GetLicense passes as a literal.
                        /// </summary>
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// The text is the bare place name without the word Township. The kind of
                        /// unit travels separately as UnitType.
                        /// </summary>
                        public static string GetName() { return ("Madison"); }

                        /// <summary>
                        /// Always Township for this class. Nothing here varies at run time.
                        /// </summary>
                        public static UnitType GetUnitType() { return (UnitType.Township); }
                    }
                    #endregion
                    #region Township - Medina

                    /// <summary>
                    /// Lenawee township with the same shape as Madison. Its License override lets
                    /// code working with a UnitObject reach the static GetLicense below.
                    /// </summary>
                    public class MedinaTownship : UnitObject
                    {
                        /// <summary>
                        /// Each read of License runs GetLicense() and allocates fresh license
                        /// objects. A caller that reads it repeatedly gets equal but distinct
                        /// instances each time.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // Lenawee.GetName() supplies the county. For this class the pair
                            // becomes ("Lenawee" county, MI) as the location and ("Medina",
                            // Township) as the unit.
                            var clsCountyLicLocation = new CountyLicenseInformation(Lenawee.GetName(), UnitedStates.MI);
                            var licInfo = new LicenseInformation(clsCountyLicLocation, GetName(), UnitType.Township);
                            return (licInfo);
                        }


                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Plain name only; the township type lives in GetUnitType().
                        /// </summary>
                        public static string GetName() { return ("Medina"); }

                        public static UnitType GetUnitType() { return (UnitType.Township); }
                    }
                    #endregion
                    #region Village - Addison

                    /// <summary>
                    /// First of the Lenawee villages. It differs from the townships above only in
                    /// the name string and in passing UnitType.Village.
                    /// </summary>
                    public class AddisonVillage : UnitObject
                    {
                        /// <summary>
                        /// Forwards to the static builder, so a licence obtained through an
                        /// instance and one obtained through AddisonVillage.GetLicense() carry the
                        /// same values.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var clsCountyLicLocation = new CountyLicenseInformation(Lenawee.GetName(), UnitedStates.MI);
                            // UnitType.Village is passed directly here and must stay in step with
                            // GetUnitType() below.
                            var licInfo = new LicenseInformation(clsCountyLicLocation, GetName(), UnitType.Village);
                            return (licInfo);
                        }


                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName() { return ("Addison"); }
                        /// <summary>
                        /// Village is the type both the property and the license report for this
                        /// unit.
                        /// </summary>
                        public static UnitType GetUnitType() { return (UnitType.Village); }
                    }
                    #endregion
                    #region Village - Blissfield

                    /// <summary>
                    /// Lenawee village built exactly like Addison, with "Blissfield" as its name.
                    /// </summary>
                    public class BlissfieldVillage : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // The county half again comes from the enclosing Lenawee class rather
                            // than from this class's GetName(), which would return "Blissfield".
                            var clsCountyLicLocation = new CountyLicenseInformation(Lenawee.GetName(), UnitedStates.MI);
                            var licInfo = new LicenseInformation(clsCountyLicLocation, GetName(), UnitType.Village);
                            return (licInfo);
                        }


                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Name text without the word Village.
                        /// </summary>
                        public static string GetName() { return ("Blissfield"); }
                        public static UnitType GetUnitType() { return (UnitType.Village); }
                    }
                    #endregion
                    #region Village - Onsted

                    /// <summary>
                    /// Last Lenawee village in this block. It is constructed the same way as
                    /// Addison and Blissfield.
                    /// </summary>
                    public class OnstedVillage : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var clsCountyLicLocation = new CountyLicenseInformation(Lenawee.GetName(), UnitedStates.MI);
                            // The result pairs ("Lenawee" county, MI) with ("Onsted", Village).
                            var licInfo = new LicenseInformation(clsCountyLicLocation, GetName(), UnitType.Village);
                            return (licInfo);
                        }


                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// The returned text is exactly "Onsted"; anything keyed on the name must
                        /// use this spelling.
                        /// </summary>
                        public static string GetName() { return ("Onsted"); }
                        public static UnitType GetUnitType() { return (UnitType.Village); }
                    }
                    #endregion
                }
            }
            #endregion
            #region County - Isabella

            /// <summary>
            /// County entry that is also a licensable unit itself. Its license uses the county name
            /// both as the location and as the unit name, with UnitType.County, and UnitList
            /// enumerates the classes nested under Isabella.Units.
            /// </summary>
            public class Isabella : CountyObject
            {

                /// <summary>
                /// Each read builds a new license through the static GetLicense below.
                /// </summary>
                public override LicenseInformation License { get { return GetLicense(); } }
                public static LicenseInformation GetLicense()
                {
                    // An unqualified GetName() is correct here because this class is the county
                    // itself. Both arguments become "Isabella", once as the location and once as
                    // the unit name.
                    var clsCountyLicLocation = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    // UnitType.County marks this license as belonging to the county level rather
                    // than to any city, township or village inside it.
                    var licInfo = new LicenseInformation(clsCountyLicLocation, GetName(), UnitType.County);
                    return (licInfo);
                }


                /// <summary>
                /// Forwards to the static GetName so the instance name and the license text cannot
                /// diverge.
                /// </summary>
                public override string Name { get { return GetName(); } }

                /// <summary>
                /// Calls written as Isabella.GetName(), including those from the nested unit
                /// classes, bind to this static method. The new modifier declares it as hiding any
                /// inherited member of the same name.
                /// </summary>
                public static new string GetName() { return ("Isabella"); }

                /// <summary>
                /// Returns the county's units in a fixed order: the city first, then the townships,
                /// then the village.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        // A new list is built on every read. Changes a caller makes to the
                        // returned list never reach the next caller.
                        List<UnitObject> voUnitList = new List<UnitObject>();
                        // Five fresh unit instances are created per read. Each one carries no
                        // state, so identity comparisons between reads will not match even though
                        // their names and types do.
                        voUnitList.AddRange(new UnitObject[] {
            new Units.MtPleasantCity(),
            new Units.ChippewaTownship(),
            new Units.UnionCharterTownship(),
            new Units.UnionTownship(),
            new Units.ShepherdVillage()
              });
                        // The list returned always holds exactly the five entries above.
                        return (voUnitList);
                    }
                }

                /// <summary>
                /// Static container only. It scopes the unit class names to this county, which lets
                /// a township named Chippewa live here while a county class named Chippewa exists
                /// elsewhere under Michigan.
                /// </summary>
                public static class Units
                {
                    #region City - Mt Pleasant

                    /// <summary>
                    /// The one city in Isabella. It is built like the township and village classes
                    /// but passes UnitType.City.
                    /// </summary>
                    public class MtPleasantCity : UnitObject
                    {

                        /// <summary>
                        /// Forwards to the static GetLicense, so instance and static callers get
                        /// equal license contents.
                        /// </summary>
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // Isabella.GetName() gives the county, so the result pairs ("Isabella"
                            // county, MI) with ("Mt Pleasant", City).
                            var clsCountyLicLocation = new CountyLicenseInformation(Isabella.GetName(), UnitedStates.MI);
                            var licInfo = new LicenseInformation(clsCountyLicLocation, GetName(), UnitType.City);
                            return (licInfo);
                        }


                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// The text contains a space and the abbreviation Mt, unlike the class
                        /// name. Any code matching on the name must use this exact string.
                        /// </summary>
                        public static string GetName() { return ("Mt Pleasant"); }

                        /// <summary>
                        /// City is the unit type for this class in both the property and the
                        /// license.
                        /// </summary>
                        public static UnitType GetUnitType() { return (UnitType.City); }
                    }
                    #endregion
                    #region Township - Chippewa

                    /// <summary>
                    /// Isabella township. Its name text coincides with the Chippewa county class
                    /// further down.
                    /// </summary>
                    public class ChippewaTownship : UnitObject
                    {

                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // The county half here is "Isabella", which is what separates this
                            // license from anything issued under the Chippewa county class, since
                            // the unit name is the same "Chippewa" text.
                            var clsCountyLicLocation = new CountyLicenseInformation(Isabella.GetName(), UnitedStates.MI);
                            var licInfo = new LicenseInformation(clsCountyLicLocation, GetName(), UnitType.Township);
                            return (licInfo);
                        }


                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Returns "Chippewa", the same text the Chippewa county class returns from
                        /// its own GetName.
                        /// </summary>
                        public static string GetName() { return ("Chippewa"); }
                        public static UnitType GetUnitType() { return (UnitType.Township); }
                    }
                    #endregion
                    #region Township - UnionCharter

                    /// <summary>
                    /// Isabella township whose name differs from UnionTownship below only by the
                    /// word Charter.
                    /// </summary>
                    public class UnionCharterTownship : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var clsCountyLicLocation = new CountyLicenseInformation(Isabella.GetName(), UnitedStates.MI);
                            // Both Union classes pass UnitType.Township. Only the name string
                            // distinguishes their licenses.
                            var licInfo = new LicenseInformation(clsCountyLicLocation, GetName(), UnitType.Township);
                            return (licInfo);
                        }


                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// The returned name includes a space: "Union Charter".
                        /// </summary>
                        public static string GetName() { return ("Union Charter"); }
                        public static UnitType GetUnitType() { return (UnitType.Township); }
                    }
                    #endregion
                    #region Township - Union

                    /// <summary>
                    /// Second Union township in Isabella, built the same way as
                    /// UnionCharterTownship but named plain "Union".
                    /// </summary>
                    public class UnionTownship : UnitObject
                    {

                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // The result pairs ("Isabella" county, MI) with ("Union", Township).
                            var clsCountyLicLocation = new CountyLicenseInformation(Isabella.GetName(), UnitedStates.MI);
                            var licInfo = new LicenseInformation(clsCountyLicLocation, GetName(), UnitType.Township);
                            return (licInfo);
                        }


                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Plain "Union". A comparison by prefix or containment would also match
                        /// "Union Charter", so name lookups need an exact match.
                        /// </summary>
                        public static string GetName() { return ("Union"); }
                        public static UnitType GetUnitType() { return (UnitType.Township); }
                    }
                    #endregion
                    #region Village - Shepherd

                    /// <summary>
                    /// The one village in Isabella and the last entry in its UnitList.
                    /// </summary>
                    public class ShepherdVillage : UnitObject
                    {
                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var clsCountyLicLocation = new CountyLicenseInformation(Isabella.GetName(), UnitedStates.MI);
                            // UnitType.Village here must agree with GetUnitType() below.
                            var licInfo = new LicenseInformation(clsCountyLicLocation, GetName(), UnitType.Village);
                            return (licInfo);
                        }


                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Name text without the word Village.
                        /// </summary>
                        public static string GetName() { return ("Shepherd"); }

                        public static UnitType GetUnitType() { return (UnitType.Village); }
                    }
                    #endregion
                }
            }
            #endregion
            #region County - Mahaska

            /// <summary>
            /// County with a single listed unit. It follows the same pattern as Isabella, and both
            /// its own license and its unit's license use UnitedStates.MI as the state.
            /// </summary>
            public class Mahaska : CountyObject
            {

                /// <summary>
                /// Each read produces a new license via the static method below.
                /// </summary>
                public override LicenseInformation License { get { return GetLicense(); } }
                public static LicenseInformation GetLicense()
                {
                    // The county name fills both the location and the unit name, so both are
                    // "Mahaska".
                    var clsCountyLicLocation = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    var licInfo = new LicenseInformation(clsCountyLicLocation, GetName(), UnitType.County);
                    return (licInfo);
                }


                public override string Name { get { return GetName(); } }

                /// <summary>
                /// Nested unit classes reach this through Mahaska.GetName(). The new modifier
                /// declares it as hiding any inherited member of that name.
                /// </summary>
                public static new string GetName() { return ("Mahaska"); }

                /// <summary>
                /// Builds a new one-element list on each read.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        // Fresh list per call, so callers may modify it freely.
                        List<UnitObject> voUnitList = new List<UnitObject>();
                        // Only OskaloosaCity is listed, so the returned list always has Count
                        // equal to one.
                        voUnitList.AddRange(new UnitObject[] {
            new Units.OskaloosaCity()
              });
                        return (voUnitList);
                    }
                }

                /// <summary>
                /// Holds the unit classes for this county only.
                /// </summary>
                public static class Units
                {
                    #region City - Oskaloosa

                    /// <summary>
                    /// The single city under Mahaska, built like the other city classes.
                    /// </summary>
                    public class OskaloosaCity : UnitObject
                    {

                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // The county half comes from Mahaska.GetName() and UnitedStates.MI;
                            // the unit half is ("Oskaloosa", City).
                            var clsCountyLicLocation = new CountyLicenseInformation(Mahaska.GetName(), UnitedStates.MI);
                            var licInfo = new LicenseInformation(clsCountyLicLocation, GetName(), UnitType.City);
                            return (licInfo);
                        }


                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Exact name text used in the license and in the Name property.
                        /// </summary>
                        public static string GetName() { return ("Oskaloosa"); }

                        public static UnitType GetUnitType() { return (UnitType.City); }
                    }
                    #endregion
                }
            }
            #endregion
            #region County - Shiawassee

            /// <summary>
            /// County class whose class name and GetName() text both read Shiawasee. Every license
            /// in this county is built from that string, so lookups by county text must use this
            /// spelling.
            /// </summary>
            public class Shiawasee : CountyObject
            {

                /// <summary>
                /// Delegates to the static builder, so the instance license and
                /// Shiawasee.GetLicense() match.
                /// </summary>
                public override LicenseInformation License { get { return GetLicense(); } }
                public static LicenseInformation GetLicense()
                {
                    // Both arguments resolve to "Shiawasee" because this call sits in the county
                    // class itself.
                    var clsCountyLicLocation = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    var licInfo = new LicenseInformation(clsCountyLicLocation, GetName(), UnitType.County);
                    return (licInfo);
                }


                public override string Name { get { return GetName(); } }
                /// <summary>
                /// Nested unit classes call this through Shiawasee.GetName(). The new modifier
                /// declares it as hiding any inherited member with this name.
                /// </summary>
                public static new string GetName() { return ("Shiawasee"); }

                /// <summary>
                /// Lists the county's units, with the city first and then the township.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        // A new list is created per read, so nothing is shared between callers.
                        var voUnitList = new List<UnitObject>();
                        // The trailing comma after the last element is allowed in C# array
                        // initializers and adds no entry, so the list holds two units.
                        voUnitList.AddRange(new UnitObject[] {
                          new Units.OwossoCity(),
                          new Units.RushTownship(),
                          });
                        // The returned list always has exactly the two entries above.
                        return (voUnitList);
                    }
                }

                /// <summary>
                /// Scopes the Owosso and Rush classes to this county.
                /// </summary>
                public static class Units
                {
                    #region City - Owosso

                    /// <summary>
                    /// The city under Shiawasee, built like the other city classes.
                    /// </summary>
                    public class OwossoCity : UnitObject
                    {

                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // The result pairs ("Shiawasee" county, MI) with ("Owosso", City).
                            var clsCountyLicLocation = new CountyLicenseInformation(Shiawasee.GetName(), UnitedStates.MI);
                            var licInfo = new LicenseInformation(clsCountyLicLocation, GetName(), UnitType.City);
                            return (licInfo);
                        }


                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Name text exactly as it appears in the license.
                        /// </summary>
                        public static string GetName() { return ("Owosso"); }

                        public static UnitType GetUnitType() { return (UnitType.City); }
                    }
                    #endregion
                    #region Township - Rush

                    /// <summary>
                    /// The township under Shiawasee, listed after the city in UnitList.
                    /// </summary>
                    public class RushTownship : UnitObject
                    {

                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // The county half again comes from Shiawasee.GetName() rather than
                            // this class's own GetName(), which would return "Rush".
                            var clsCountyLicLocation = new CountyLicenseInformation(Shiawasee.GetName(), UnitedStates.MI);
                            var licInfo = new LicenseInformation(clsCountyLicLocation, GetName(), UnitType.Township);
                            return (licInfo);
                        }


                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Plain place name; the township type comes from GetUnitType().
                        /// </summary>
                        public static string GetName() { return ("Rush"); }

                        public static UnitType GetUnitType() { return (UnitType.Township); }
                    }
                    #endregion


                }
            }
            #endregion
            #region County - Osceola

            /// <summary>
            /// The largest county in this block, with eleven units. Two of them share the name
            /// "Marion", and one township shares the county's own name.
            /// </summary>
            public class Osceola : CountyObject
            {

                /// <summary>
                /// Each read builds a new license through GetLicense below.
                /// </summary>
                public override LicenseInformation License { get { return GetLicense(); } }
                public static LicenseInformation GetLicense()
                {
                    // Both arguments are "Osceola", the county acting as its own unit.
                    var clsCountyLicLocation = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    var licInfo = new LicenseInformation(clsCountyLicLocation, GetName(), UnitType.County);
                    return (licInfo);
                }


                public override string Name { get { return GetName(); } }
                /// <summary>
                /// Reached from the nested classes as Osceola.GetName(). The new modifier declares
                /// it as hiding any inherited member of the same name.
                /// </summary>
                public static new string GetName() { return ("Osceola"); }

                /// <summary>
                /// Returns one city, nine townships and one village, in that order.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        // A fresh list is built on each read, so caller edits do not persist.
                        var voUnitList = new List<UnitObject>();
                        // Eleven new instances are created per read. The trailing comma after
                        // MarionVillage adds no element.
                        voUnitList.AddRange(new UnitObject[] {
                          new Units.ReedCity(),
                          new Units.BurdellTownship(),
                          new Units.HighlandTownship(),
                          new Units.LeroyTownship(),
                          new Units.LincolnTownship(),
                          new Units.MarionTownship(),
                          new Units.OrientTownship(),
                          new Units.OsceolaTownship(),
                          new Units.RichmondTownship(),
                          new Units.RoseLakeTownship(),
                          new Units.MarionVillage(),
                          });
                        // The count of the returned list is always eleven.
                        return (voUnitList);
                    }
                }

                /// <summary>
                /// Scopes all eleven unit classes to Osceola. This scoping is what allows an
                /// Osceola township to sit inside the Osceola county class without its name
                /// clashing.
                /// </summary>
                public static class Units
                {
                    #region City - Reed

                    /// <summary>
                    /// The one city in Osceola, listed first.
                    /// </summary>
                    public class ReedCity : UnitObject
                    {

                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // The result pairs ("Osceola" county, MI) with ("Reed", City).
                            var clsCountyLicLocation = new CountyLicenseInformation(Osceola.GetName(), UnitedStates.MI);
                            var licInfo = new LicenseInformation(clsCountyLicLocation, GetName(), UnitType.City);
                            return (licInfo);
                        }


                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// The class name appends City, but the text returned is just "Reed".
                        /// </summary>
                        public static string GetName() { return ("Reed"); }

                        public static UnitType GetUnitType() { return (UnitType.City); }
                    }
                    #endregion
                    #region Township - Burdell

                    /// <summary>
                    /// First of nine Osceola townships, all sharing this exact shape.
                    /// </summary>
                    public class BurdellTownship : UnitObject
                    {

                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // The county half comes from Osceola.GetName(), the unit half from
                            // "Burdell" with UnitType.Township.
                            var clsCountyLicLocation = new CountyLicenseInformation(Osceola.GetName(), UnitedStates.MI);
                            var licInfo = new LicenseInformation(clsCountyLicLocation, GetName(), UnitType.Township);
                            return (licInfo);
                        }


                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName() { return ("Burdell"); }

                        public static UnitType GetUnitType() { return (UnitType.Township); }
                    }
                    #endregion
                    #region Township - Highland

                    /// <summary>
                    /// Osceola township, built the same way as Burdell.
                    /// </summary>
                    public class HighlandTownship : UnitObject
                    {

                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // Yields ("Osceola" county, MI) paired with ("Highland", Township).
                            var clsCountyLicLocation = new CountyLicenseInformation(Osceola.GetName(), UnitedStates.MI);
                            var licInfo = new LicenseInformation(clsCountyLicLocation, GetName(), UnitType.Township);
                            return (licInfo);
                        }


                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName() { return ("Highland"); }

                        public static UnitType GetUnitType() { return (UnitType.Township); }
                    }
                    #endregion
                    #region Township - Leroy

                    /// <summary>
                    /// Osceola township; the name text is "Leroy".
                    /// </summary>
                    public class LeroyTownship : UnitObject
                    {

                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // The county part is qualified through Osceola so it never picks up
                            // this class's own name.
                            var clsCountyLicLocation = new CountyLicenseInformation(Osceola.GetName(), UnitedStates.MI);
                            var licInfo = new LicenseInformation(clsCountyLicLocation, GetName(), UnitType.Township);
                            return (licInfo);
                        }


                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName() { return ("Leroy"); }

                        public static UnitType GetUnitType() { return (UnitType.Township); }
                    }
                    #endregion
                    #region Township - Lincoln

                    /// <summary>
                    /// Osceola township named "Lincoln".
                    /// </summary>
                    public class LincolnTownship : UnitObject
                    {

                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // Yields ("Osceola" county, MI) paired with ("Lincoln", Township).
                            var clsCountyLicLocation = new CountyLicenseInformation(Osceola.GetName(), UnitedStates.MI);
                            var licInfo = new LicenseInformation(clsCountyLicLocation, GetName(), UnitType.Township);
                            return (licInfo);
                        }


                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName() { return ("Lincoln"); }

                        public static UnitType GetUnitType() { return (UnitType.Township); }
                    }
                    #endregion
                    #region Township - Marion

                    /// <summary>
                    /// Township whose name text, "Marion", is identical to MarionVillage later in
                    /// this county.
                    /// </summary>
                    public class MarionTownship : UnitObject
                    {

                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // Same county and same name as MarionVillage. The UnitType.Township
                            // argument is the only value that separates the two licenses.
                            var clsCountyLicLocation = new CountyLicenseInformation(Osceola.GetName(), UnitedStates.MI);
                            var licInfo = new LicenseInformation(clsCountyLicLocation, GetName(), UnitType.Township);
                            return (licInfo);
                        }


                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Returns "Marion", the same text MarionVillage.GetName() returns, so a
                        /// lookup by name alone within Osceola finds two units.
                        /// </summary>
                        public static string GetName() { return ("Marion"); }

                        public static UnitType GetUnitType() { return (UnitType.Township); }
                    }
                    #endregion
                    #region Township - Orient

                    /// <summary>
                    /// Osceola township named "Orient", built like the other townships.
                    /// </summary>
                    public class OrientTownship : UnitObject
                    {

                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // Yields ("Osceola" county, MI) paired with ("Orient", Township).
                            var clsCountyLicLocation = new CountyLicenseInformation(Osceola.GetName(), UnitedStates.MI);
                            var licInfo = new LicenseInformation(clsCountyLicLocation, GetName(), UnitType.Township);
                            return (licInfo);
                        }


                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName() { return ("Orient"); }

                        public static UnitType GetUnitType() { return (UnitType.Township); }
                    }
                    #endregion
                    #region Township - Osceola

                    /// <summary>
                    /// Township whose name text equals the county's name.
                    /// </summary>
                    public class OsceolaTownship : UnitObject
                    {

                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // Here the county must be named as Osceola.GetName(). Both calls
                            // return "Osceola", but the qualified call keeps the county half tied
                            // to the county class should either name ever change.
                            var clsCountyLicLocation = new CountyLicenseInformation(Osceola.GetName(), UnitedStates.MI);
                            var licInfo = new LicenseInformation(clsCountyLicLocation, GetName(), UnitType.Township);
                            return (licInfo);
                        }


                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Returns "Osceola", the same text as the county, so the license reads
                        /// Osceola county with Osceola township and is told apart from the county's
                        /// own license only by UnitType.
                        /// </summary>
                        public static string GetName() { return ("Osceola"); }

                        public static UnitType GetUnitType() { return (UnitType.Township); }
                    }
                    #endregion
                    #region Township - Richmond

                    /// <summary>
                    /// Osceola township named "Richmond".
                    /// </summary>
                    public class RichmondTownship : UnitObject
                    {

                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // Yields ("Osceola" county, MI) paired with ("Richmond", Township).
                            var clsCountyLicLocation = new CountyLicenseInformation(Osceola.GetName(), UnitedStates.MI);
                            var licInfo = new LicenseInformation(clsCountyLicLocation, GetName(), UnitType.Township);
                            return (licInfo);
                        }


                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName() { return ("Richmond"); }

                        public static UnitType GetUnitType() { return (UnitType.Township); }
                    }
                    #endregion

                    #region Township - Rose Lake

                    /// <summary>
                    /// Osceola township whose name contains a space.
                    /// </summary>
                    public class RoseLakeTownship : UnitObject
                    {

                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // Yields ("Osceola" county, MI) paired with ("Rose Lake", Township).
                            var clsCountyLicLocation = new CountyLicenseInformation(Osceola.GetName(), UnitedStates.MI);
                            var licInfo = new LicenseInformation(clsCountyLicLocation, GetName(), UnitType.Township);
                            return (licInfo);
                        }


                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// "Rose Lake" starts with the same word as the Ogemaw city "Rose". Only an
                        /// exact comparison keeps the two apart.
                        /// </summary>
                        public static string GetName() { return ("Rose Lake"); }

                        public static UnitType GetUnitType() { return (UnitType.Township); }
                    }
                    #endregion

                    #region Village - Marion

                    /// <summary>
                    /// The village that shares the name "Marion" with MarionTownship, listed last
                    /// in UnitList.
                    /// </summary>
                    public class MarionVillage : UnitObject
                    {

                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            var clsCountyLicLocation = new CountyLicenseInformation(Osceola.GetName(), UnitedStates.MI);
                            // UnitType.Village is what distinguishes this license from
                            // MarionTownship's, because the county and name arguments are
                            // identical.
                            var licInfo = new LicenseInformation(clsCountyLicLocation, GetName(), UnitType.Village);
                            return (licInfo);
                        }


                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// Same text as MarionTownship.GetName(); code must pair the name with
                        /// GetUnitType() to tell them apart.
                        /// </summary>
                        public static string GetName() { return ("Marion"); }
                        public static UnitType GetUnitType() { return (UnitType.Village); }
                    }
                    #endregion
                }
            }
            #endregion
            #region County - Ogemaw

            /// <summary>
            /// County with two cities and two townships, built on the same pattern as the counties
            /// above.
            /// </summary>
            public class Ogemaw : CountyObject
            {

                /// <summary>
                /// Forwards to the static builder below.
                /// </summary>
                public override LicenseInformation License { get { return GetLicense(); } }
                public static LicenseInformation GetLicense()
                {
                    // Both the location and the unit name become "Ogemaw".
                    var clsCountyLicLocation = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    var licInfo = new LicenseInformation(clsCountyLicLocation, GetName(), UnitType.County);
                    return (licInfo);
                }


                public override string Name { get { return GetName(); } }
                /// <summary>
                /// Called by the nested units as Ogemaw.GetName(). The new modifier declares it as
                /// hiding any inherited member of the same name.
                /// </summary>
                public static new string GetName() { return ("Ogemaw"); }

                /// <summary>
                /// Lists the cities first, then the townships.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        // A new list per read, so returned lists are never shared between callers.
                        var voUnitList = new List<UnitObject>();
                        // Four fresh instances are created per read; the trailing comma adds no
                        // entry.
                        voUnitList.AddRange(new UnitObject[] {
                          new Units.RoseCity(),
                          new Units.WestBranchCity(),
                          new Units.EdwardsTownship(),
                          new Units.FosterTownship(),
                          });
                        return (voUnitList);
                    }
                }

                /// <summary>
                /// Scopes the four Ogemaw unit classes.
                /// </summary>
                public static class Units
                {
                    #region City - Rose

                    /// <summary>
                    /// City named "Rose" under Ogemaw.
                    /// </summary>
                    public class RoseCity : UnitObject
                    {

                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // Yields ("Ogemaw" county, MI) paired with ("Rose", City).
                            var clsCountyLicLocation = new CountyLicenseInformation(Ogemaw.GetName(), UnitedStates.MI);
                            var licInfo = new LicenseInformation(clsCountyLicLocation, GetName(), UnitType.City);
                            return (licInfo);
                        }


                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// The text is just "Rose", which is distinct from the Osceola township
                        /// "Rose Lake".
                        /// </summary>
                        public static string GetName() { return ("Rose"); }

                        public static UnitType GetUnitType() { return (UnitType.City); }
                    }
                    #endregion
                    #region City - West Branch

                    /// <summary>
                    /// Second Ogemaw city, whose name contains a space.
                    /// </summary>
                    public class WestBranchCity : UnitObject
                    {

                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // Yields ("Ogemaw" county, MI) paired with ("West Branch", City).
                            var clsCountyLicLocation = new CountyLicenseInformation(Ogemaw.GetName(), UnitedStates.MI);
                            var licInfo = new LicenseInformation(clsCountyLicLocation, GetName(), UnitType.City);
                            return (licInfo);
                        }


                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// The returned text keeps the space: "West Branch".
                        /// </summary>
                        public static string GetName() { return ("West Branch"); }

                        public static UnitType GetUnitType() { return (UnitType.City); }
                    }
                    #endregion
                    #region Township - Edwards

                    /// <summary>
                    /// Ogemaw township, built like the townships in the other counties.
                    /// </summary>
                    public class EdwardsTownship : UnitObject
                    {

                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // Yields ("Ogemaw" county, MI) paired with ("Edwards", Township).
                            var clsCountyLicLocation = new CountyLicenseInformation(Ogemaw.GetName(), UnitedStates.MI);
                            var licInfo = new LicenseInformation(clsCountyLicLocation, GetName(), UnitType.Township);
                            return (licInfo);
                        }


                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName() { return ("Edwards"); }

                        public static UnitType GetUnitType() { return (UnitType.Township); }
                    }
                    #endregion
                    #region Township - Foster

                    /// <summary>
                    /// Second Ogemaw township and the last entry in its UnitList.
                    /// </summary>
                    public class FosterTownship : UnitObject
                    {

                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // The county half again comes from Ogemaw.GetName() rather than
                            // "Foster".
                            var clsCountyLicLocation = new CountyLicenseInformation(Ogemaw.GetName(), UnitedStates.MI);
                            var licInfo = new LicenseInformation(clsCountyLicLocation, GetName(), UnitType.Township);
                            return (licInfo);
                        }


                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        public static string GetName() { return ("Foster"); }

                        public static UnitType GetUnitType() { return (UnitType.Township); }
                    }
                    #endregion

                }
            }
            #endregion
            #region County - Chippewa

            /// <summary>
            /// County class whose name text matches the Isabella township ChippewaTownship. It
            /// lists a single city.
            /// </summary>
            public class Chippewa : CountyObject
            {

                /// <summary>
                /// Each read builds a new license through GetLicense.
                /// </summary>
                public override LicenseInformation License { get { return GetLicense(); } }
                public static LicenseInformation GetLicense()
                {
                    // Both arguments are "Chippewa" here, with UnitType.County distinguishing this
                    // from the Isabella township of the same name.
                    var clsCountyLicLocation = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    var licInfo = new LicenseInformation(clsCountyLicLocation, GetName(), UnitType.County);
                    return (licInfo);
                }


                public override string Name { get { return GetName(); } }
                /// <summary>
                /// Nested units reach this as Chippewa.GetName(). The new modifier declares it as
                /// hiding any inherited member with that name.
                /// </summary>
                public static new string GetName() { return ("Chippewa"); }

                /// <summary>
                /// Returns a new one-element list on each read.
                /// </summary>
                public override List<UnitObject> UnitList
                {
                    get
                    {
                        var voUnitList = new List<UnitObject>();
                        // Holds only SaultSteMarieCity; the trailing comma adds no entry.
                        voUnitList.AddRange(new UnitObject[] {
                          new Units.SaultSteMarieCity(),
                          });
                        return (voUnitList);
                    }
                }

                /// <summary>
                /// Scopes the county's single unit class.
                /// </summary>
                public static class Units
                {
                    #region City - SaultSteMarie

                    /// <summary>
                    /// The one city listed under the Chippewa county class.
                    /// </summary>
                    public class SaultSteMarieCity : UnitObject
                    {

                        public override LicenseInformation License { get { return GetLicense(); } }
                        public static LicenseInformation GetLicense()
                        {
                            // Inside this nesting, the name Chippewa resolves to the enclosing
                            // county class. Isabella.Units.ChippewaTownship is not in scope here,
                            // so the county half is ("Chippewa" county, MI).
                            var clsCountyLicLocation = new CountyLicenseInformation(Chippewa.GetName(), UnitedStates.MI);
                            var licInfo = new LicenseInformation(clsCountyLicLocation, GetName(), UnitType.City);
                            return (licInfo);
                        }


                        public override string Name { get { return GetName(); } }
                        public override UnitType UnitType { get { return GetUnitType(); } }

                        /// <summary>
                        /// The text uses spaces and no periods: "Sault Ste Marie".
                        /// </summary>
                        public static string GetName() { return ("Sault Ste Marie"); }

                        /// <summary>
                        /// City is the type in both the property and the license.
                        /// </summary>
                        public static UnitType GetUnitType() { return (UnitType.City); }
                    }
                    #endregion

                }
            }
            #endregion
            #region County - Some

            public partial class Some : CountyObject
            {

                /// <summary>
                /// Each read builds a new license through the static method below.
                /// </summary>
                public override LicenseInformation License { get { return GetLicense(); } }
                /// <summary>
                /// Builds the county-level license from GetName(), using it for both the location
                /// and the unit name, with UnitType.County.
                /// </summary>
                public static LicenseInformation GetLicense()
                {
                    // The county half takes this class's GetName() together with UnitedStates.MI.
                    var clsCountyLicLocation = new CountyLicenseInformation(GetName(), UnitedStates.MI);
                    // The unit half repeats the same name with UnitType.County, so the county is
                    // licensed as its own unit.
                    var licInfo = new LicenseInformation(clsCountyLicLocation, GetName(), UnitType.County);
                    return (licInfo);
                }


                /// <summary>
                /// Reads the same GetName() the license uses, so Name and the license always report
                /// the same county text.
                /// </summary>
                public override string Name { get { return GetName(); } }
            }
            #endregion
        }
        #endregion
    }
}
