/*
 * Catalogues local units of Michigan under four counties: Iosco, Macomb, Eaton and Delta. Each
 * unit is a nested class deriving from UnitObject, and each county is a class deriving from
 * CountyObject. Instance properties such as Name, UnitType and License forward to static methods
 * of the same class, so each value can be read with or without an instance. A license is built
 * fresh on each request: a CountyLicenseInformation is made from the owning county's GetName and
 * UnitedStates.MI, then wrapped with the unit's own name and type into a new LicenseInformation.
 * Macomb, Eaton and Delta also build their own license with type County, and through UnitList they
 * return a newly filled list of new unit instances. Nothing is cached or shared between calls, so
 * no call order is required.
 */
using System.Collections.Generic;

namespace MelveTor.Licensing
{
    /// <summary>
    /// Series of classes that can link specific units on any statewide database and the license they represent
    /// </summary>
    public partial class UnitList
    {
        public partial class Michigan : StateObject
        {

            public partial class Iosco : CountyObject
            {

                public static partial class Units
                {

                    public partial class WhittemoreCity : UnitObject
                    {


                        /// <summary>
                        /// In this declaration WhittemoreCity overrides only Name and UnitType,
                        /// with no License override. Name forwards to the static GetName below, so
                        /// code holding the object as a UnitObject and code calling
                        /// WhittemoreCity.GetName directly both read "Whittemore".
                        /// </summary>
                        public override string Name
                        {
                            // Unqualified GetName() binds to WhittemoreCity.GetName and not to the
                            // county's GetName. C# looks in the class itself before searching the
                            // enclosing Units, Iosco and Michigan types, so the county name cannot
                            // be picked up here by accident.
                            get { return GetName(); }
                        }

                        /// <summary>
                        /// The property has the same name as its type. C# allows this, and inside
                        /// the class UnitType.City still names the type's member rather than a
                        /// member of the property's value.
                        /// </summary>
                        public override UnitType UnitType
                        {
                            // Computed on every read rather than stored, so the property can never
                            // disagree with what GetUnitType returns.
                            get { return GetUnitType(); }
                        }

                        /// <summary>
                        /// Static, so the name can be read without constructing a unit. This is the
                        /// same pattern the other unit classes use when they feed their own names
                        /// into GetLicense.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Whittemore";
                        }


                        /// <summary>
                        /// The new modifier declares that any inherited GetUnitType is hidden, not
                        /// overridden. Static methods bind at compile time, so a call made through
                        /// a UnitObject reference would not reach this method. That is why the
                        /// overridden UnitType property is the polymorphic route to the value.
                        /// </summary>
                        public static new UnitType GetUnitType()
                        {

                            return UnitType.City;
                        }
                    }

                    /// <summary>
                    /// The four Iosco townships that follow share one shape: License forwards to
                    /// GetLicense, which pairs an Iosco county record with the township's own name
                    /// and type. Unlike the Macomb, Eaton and Delta units, these static methods
                    /// carry no new modifier.
                    /// </summary>
                    public class AuSableTownship : UnitObject
                    {

                        /// <summary>
                        /// Read-only and recomputed on each access. Every get runs GetLicense and
                        /// returns a newly constructed LicenseInformation, so
                        /// object.ReferenceEquals on the results of two reads is false.
                        /// </summary>
                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        /// <summary>
                        /// Builds the license in two steps: first the county part, then the unit
                        /// part that wraps it. For Au Sable the result carries county Iosco in MI,
                        /// unit name "Au Sable" and type Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {

                            // The county name must be fully qualified. An unqualified GetName()
                            // here would bind to AuSableTownship.GetName, giving "Au Sable" as the
                            // county name instead of Iosco's.
                            CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Iosco.GetName(), UnitedStates.MI);

                            // Name and type come from the same static methods that back the Name
                            // and UnitType properties, so an instance's properties and its license
                            // always carry the same text and type.
                            LicenseInformation licenseInformation = new LicenseInformation(countyLicenseInformation, MelveTor.Licensing.UnitList.Michigan.Iosco.Units.AuSableTownship.GetName(),
                            MelveTor.Licensing.UnitList.Michigan.Iosco.Units.AuSableTownship.GetUnitType());
                            return licenseInformation;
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
                        /// Returns "Au Sable" with a space. A lookup keyed on this text has to
                        /// match that spacing and capitalisation exactly if it compares ordinally.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Au Sable";
                        }


                        /// <summary>
                        /// Returns Township; GetLicense above copies this value into the license as
                        /// the unit type.
                        /// </summary>
                        public static UnitType GetUnitType()
                        {

                            return UnitType.Township;
                        }
                    }

                    /// <summary>
                    /// Iosco's BaldwinTownship has the same name "Baldwin" and the same type
                    /// Township as Delta's BaldwinTownship further down. The two licenses differ
                    /// only in the county name given to CountyLicenseInformation, so that county
                    /// part is what tells them apart.
                    /// </summary>
                    public class BaldwinTownship : UnitObject
                    {

                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        /// <summary>
                        /// Worked result: county Iosco in MI, unit "Baldwin", type Township.
                        /// Compare this with Delta's Baldwin, which yields county Delta with the
                        /// same name and type.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {

                            // Qualified with Iosco. If this class is copied into another county,
                            // this qualifier must change as well, or the copy's license still
                            // names Iosco as its county.
                            CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Iosco.GetName(), UnitedStates.MI);

                            LicenseInformation licenseInformation = new LicenseInformation(countyLicenseInformation, MelveTor.Licensing.UnitList.Michigan.Iosco.Units.BaldwinTownship.GetName(),
                            MelveTor.Licensing.UnitList.Michigan.Iosco.Units.BaldwinTownship.GetUnitType());
                            return licenseInformation;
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
                        /// Same text as Delta's Baldwin, so Name alone does not identify a unit
                        /// across counties; pair it with the license's county part.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Baldwin";
                        }


                        public static UnitType GetUnitType()
                        {

                            return UnitType.Township;
                        }
                    }

                    /// <summary>
                    /// Oscoda Township. All three inputs to its license come from static members
                    /// and none from instance state, so any number of OscodaTownship objects
                    /// produce licenses built from identical inputs.
                    /// </summary>
                    public class OscodaTownship : UnitObject
                    {

                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        /// <summary>
                        /// Worked result: county Iosco in MI, unit "Oscoda", type Township.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {

                            CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Iosco.GetName(), UnitedStates.MI);

                            LicenseInformation licenseInformation = new LicenseInformation(countyLicenseInformation, MelveTor.Licensing.UnitList.Michigan.Iosco.Units.OscodaTownship.GetName(),
                            MelveTor.Licensing.UnitList.Michigan.Iosco.Units.OscodaTownship.GetUnitType());
                            return licenseInformation;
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
                        /// The name is a literal. Changing it here changes both the Name property
                        /// and the unit name inside every license built afterwards, because both
                        /// read this method.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Oscoda";
                        }


                        public static UnitType GetUnitType()
                        {

                            return UnitType.Township;
                        }
                    }

                    /// <summary>
                    /// Wilber Township, the last Iosco township in this declaration, built exactly
                    /// like Au Sable, Baldwin and Oscoda above.
                    /// </summary>
                    public class WilberTownship : UnitObject
                    {

                        public override LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }

                        /// <summary>
                        /// Worked result: county Iosco in MI, unit "Wilber", type Township. Each
                        /// call returns a separate LicenseInformation object.
                        /// </summary>
                        public static LicenseInformation GetLicense()
                        {

                            // The county record is constructed anew on each call instead of being
                            // shared among the Iosco townships, so no township's license holds a
                            // reference used by another's.
                            CountyLicenseInformation countyLicenseInformation = new CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Iosco.GetName(), UnitedStates.MI);

                            LicenseInformation licenseInformation = new LicenseInformation(countyLicenseInformation, MelveTor.Licensing.UnitList.Michigan.Iosco.Units.WilberTownship.GetName(),
                            MelveTor.Licensing.UnitList.Michigan.Iosco.Units.WilberTownship.GetUnitType());
                            return licenseInformation;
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
                            return "Wilber";
                        }


                        public static UnitType GetUnitType()
                        {

                            return UnitType.Township;
                        }
                    }
                }
            }


            /// <summary>
            /// County-level entry for Macomb, with two roles. Its own License describes the county
            /// itself as a unit of type County, and its UnitList hands out one new instance of each
            /// listed Macomb unit. Its static GetName is also the county name that every Macomb
            /// unit passes into its license.
            /// </summary>
            public class Macomb : CountyObject
            {


                public override LicenseInformation License
                {
                    get { return GetLicense(); }
                }

                /// <summary>
                /// The county passes its own name twice: once to the county part and once as the
                /// unit name, with a fixed type of County. The result reads county Macomb in MI,
                /// unit "Macomb", type County. There is no GetUnitType call here, unlike in the
                /// unit classes.
                /// </summary>
                public static LicenseInformation
                        GetLicense()
                {

                    // Unqualified GetName() binds to Macomb.GetName here because this code sits
                    // directly in Macomb and not inside a nested unit class.
                    MelveTor.Licensing.CountyLicenseInformation countyLicenseInformation = new MelveTor.Licensing.CountyLicenseInformation(GetName(), UnitedStates.MI);

                    MelveTor.Licensing.LicenseInformation licenseInformation = new MelveTor.Licensing.LicenseInformation(countyLicenseInformation,
                        GetName(), MelveTor.UnitType.County);
                    return licenseInformation;

                }


                public override string Name
                {
                    get { return GetName(); }
                }


                /// <summary>
                /// Every Macomb unit calls Macomb.GetName() by its full path, so editing this
                /// string renames the county in all twelve Macomb unit licenses and in the county's
                /// own license at once.
                /// </summary>
                public static new string GetName()
                {
                    return "Macomb";
                }


                /// <summary>
                /// Builds a new list on every read. A caller may add, remove or reorder entries
                /// without affecting later reads, but each read also allocates twelve new unit
                /// objects, so cache the result if it is used repeatedly.
                /// </summary>
                public override List<MelveTor.Licensing.UnitObject> UnitList
                {
                    get
                    {
                        // Starts empty and is filled by one AddRange call from an array literal.
                        // List keeps insertion order, so the array order below is the order
                        // callers see.
                        List<MelveTor.Licensing.UnitObject> unitObjects = new List<MelveTor.Licensing.UnitObject>();

                        // Twelve entries. First come eight cities, from EastpointeCity to
                        // WarrenCity, in alphabetical order. Then come the three townships
                        // ClintonTownship, LenoxTownship and WashingtonTownship, and last the
                        // village NewHavenVillage. A unit class left out of this array can still
                        // be reached through its static methods, but not through UnitList.
                        unitObjects.AddRange(new MelveTor.Licensing.UnitObject[]
                {
                    new UnitList.Michigan.Macomb.Units.EastpointeCity(),
                    new UnitList.Michigan.Macomb.Units.FraserCity(),
                    new UnitList.Michigan.Macomb.Units.MemphisCity(),
                    new UnitList.Michigan.Macomb.Units.NewBaltimoreCity(),
                    new UnitList.Michigan.Macomb.Units.RosevilleCity(),
                    new UnitList.Michigan.Macomb.Units.SaintClairShoresCity(),
                    new UnitList.Michigan.Macomb.Units.UticaCity(),
                    new UnitList.Michigan.Macomb.Units.WarrenCity(),



                    new UnitList.Michigan.Macomb.Units.ClintonTownship(),
                    new UnitList.Michigan.Macomb.Units.LenoxTownship(),
                    new UnitList.Michigan.Macomb.Units.WashingtonTownship(),


                    new UnitList.Michigan.Macomb.Units.NewHavenVillage()
                });
                        // The caller owns the returned list; Macomb keeps no reference to it after
                        // returning.
                        return unitObjects;
                    }
                }


                /// <summary>
                /// A static class, so it only groups the unit types and cannot be instantiated.
                /// Unlike the Units classes of Iosco and Delta, it is not partial.
                /// </summary>
                public static class Units
                {

                    /// <summary>
                    /// Eastpointe begins the Macomb unit classes, which all have the same five
                    /// members and differ only in the name and type they return. Their GetLicense
                    /// and GetUnitType carry new, declaring that any inherited static member of the
                    /// same name is hidden.
                    /// </summary>
                    public class EastpointeCity : UnitObject
                    {

                        public override MelveTor.Licensing.LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }


                        /// <summary>
                        /// Worked result: county Macomb in MI, unit "Eastpointe", type City.
                        /// </summary>
                        public static new MelveTor.Licensing.LicenseInformation GetLicense()
                        {

                            // The county comes from calling Macomb.GetName() and not from a stored
                            // field, so every call picks up the current text of that method.
                            MelveTor.Licensing.CountyLicenseInformation countyLicenseInformation = new MelveTor.Licensing.CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Macomb.GetName(), UnitedStates.MI);

                            // The unit name and type are read through the class's own static
                            // methods, fully qualified to make it unmistakable which class they
                            // come from.
                            MelveTor.Licensing.LicenseInformation licenseInformation = new MelveTor.Licensing.LicenseInformation(countyLicenseInformation, MelveTor.Licensing.UnitList.Michigan.Macomb.Units.EastpointeCity.GetName(),
                                MelveTor.Licensing.UnitList.Michigan.Macomb.Units.EastpointeCity.GetUnitType());
                            return licenseInformation;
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
                            return "Eastpointe";
                        }


                        /// <summary>
                        /// Returns City. Because the method is static and marked new, a caller
                        /// holding only a UnitObject should read the UnitType property instead.
                        /// </summary>
                        public static new UnitType GetUnitType()
                        {

                            return UnitType.City;
                        }
                    }

                    /// <summary>
                    /// Fraser city in Macomb county.
                    /// </summary>
                    public class FraserCity : UnitObject
                    {

                        public override MelveTor.Licensing.LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }


                        /// <summary>
                        /// Worked result: county Macomb in MI, unit "Fraser", type City.
                        /// </summary>
                        public static new MelveTor.Licensing.LicenseInformation GetLicense()
                        {

                            MelveTor.Licensing.CountyLicenseInformation countyLicenseInformation = new MelveTor.Licensing.CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Macomb.GetName(), UnitedStates.MI);

                            MelveTor.Licensing.LicenseInformation licenseInformation = new MelveTor.Licensing.LicenseInformation(countyLicenseInformation, MelveTor.Licensing.UnitList.Michigan.Macomb.Units.FraserCity.GetName(),
                                MelveTor.Licensing.UnitList.Michigan.Macomb.Units.FraserCity.GetUnitType());
                            return licenseInformation;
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
                            return "Fraser";
                        }


                        public static new UnitType GetUnitType()
                        {

                            return UnitType.City;
                        }
                    }

                    /// <summary>
                    /// Memphis city in Macomb county. Its license always names Macomb as the county
                    /// part, whatever other place shares the name.
                    /// </summary>
                    public class MemphisCity : UnitObject
                    {

                        public override MelveTor.Licensing.LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }


                        /// <summary>
                        /// Worked result: county Macomb in MI, unit "Memphis", type City.
                        /// </summary>
                        public static new MelveTor.Licensing.LicenseInformation GetLicense()
                        {

                            MelveTor.Licensing.CountyLicenseInformation countyLicenseInformation = new MelveTor.Licensing.CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Macomb.GetName(), UnitedStates.MI);

                            MelveTor.Licensing.LicenseInformation licenseInformation = new MelveTor.Licensing.LicenseInformation(countyLicenseInformation, MelveTor.Licensing.UnitList.Michigan.Macomb.Units.MemphisCity.GetName(),
                                MelveTor.Licensing.UnitList.Michigan.Macomb.Units.MemphisCity.GetUnitType());
                            return licenseInformation;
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
                            return "Memphis";
                        }

                        public static new UnitType GetUnitType()
                        {

                            return UnitType.City;
                        }
                    }

                    /// <summary>
                    /// New Baltimore city in Macomb county.
                    /// </summary>
                    public class NewBaltimoreCity : UnitObject
                    {


                        public override MelveTor.Licensing.LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }


                        public static new MelveTor.Licensing.LicenseInformation GetLicense()
                        {

                            MelveTor.Licensing.CountyLicenseInformation countyLicenseInformation = new MelveTor.Licensing.CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Macomb.GetName(), UnitedStates.MI);

                            MelveTor.Licensing.LicenseInformation licenseInformation = new MelveTor.Licensing.LicenseInformation(countyLicenseInformation, MelveTor.Licensing.UnitList.Michigan.Macomb.Units.NewBaltimoreCity.GetName(),
                                MelveTor.Licensing.UnitList.Michigan.Macomb.Units.NewBaltimoreCity.GetUnitType());
                            return licenseInformation;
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
                        /// Two words with a space, while the class name has none. Match lookups
                        /// against this text and not against the class name.
                        /// </summary>
                        public static string GetName()
                        {
                            return "New Baltimore";
                        }


                        public static new UnitType GetUnitType()
                        {

                            return UnitType.City;
                        }
                    }

                    /// <summary>
                    /// Roseville city in Macomb county. GetLicense yields county Macomb in MI, unit
                    /// "Roseville", type City.
                    /// </summary>
                    public class RosevilleCity : UnitObject
                    {

                        public override MelveTor.Licensing.LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }


                        public static new MelveTor.Licensing.LicenseInformation GetLicense()
                        {

                            MelveTor.Licensing.CountyLicenseInformation countyLicenseInformation = new MelveTor.Licensing.CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Macomb.GetName(), UnitedStates.MI);

                            MelveTor.Licensing.LicenseInformation licenseInformation = new MelveTor.Licensing.LicenseInformation(countyLicenseInformation, MelveTor.Licensing.UnitList.Michigan.Macomb.Units.RosevilleCity.GetName(),
                                MelveTor.Licensing.UnitList.Michigan.Macomb.Units.RosevilleCity.GetUnitType());
                            return licenseInformation;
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
                            return "Roseville";
                        }

                        public static new UnitType GetUnitType()
                        {

                            return UnitType.City;
                        }
                    }

                    /// <summary>
                    /// Saint Clair Shores city in Macomb county.
                    /// </summary>
                    public class SaintClairShoresCity : UnitObject
                    {


                        public override MelveTor.Licensing.LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }


                        public static new MelveTor.Licensing.LicenseInformation GetLicense()
                        {

                            MelveTor.Licensing.CountyLicenseInformation countyLicenseInformation = new MelveTor.Licensing.CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Macomb.GetName(), UnitedStates.MI);

                            MelveTor.Licensing.LicenseInformation licenseInformation = new MelveTor.Licensing.LicenseInformation(countyLicenseInformation, MelveTor.Licensing.UnitList.Michigan.Macomb.Units.SaintClairShoresCity.GetName(),
                                MelveTor.Licensing.UnitList.Michigan.Macomb.Units.SaintClairShoresCity.GetUnitType());
                            return licenseInformation;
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
                        /// Returns "Saint Clair Shores", spelled out with spaces. The class name
                        /// cannot contain spaces, so this string, not the type name, is the one a
                        /// text search has to match.
                        /// </summary>
                        public static string GetName()
                        {
                            return "Saint Clair Shores";
                        }


                        public static new UnitType GetUnitType()
                        {

                            return UnitType.City;
                        }
                    }

                    /// <summary>
                    /// Utica city in Macomb county. GetLicense yields county Macomb in MI, unit
                    /// "Utica", type City.
                    /// </summary>
                    public class UticaCity : UnitObject
                    {


                        public override MelveTor.Licensing.LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }


                        public static new MelveTor.Licensing.LicenseInformation GetLicense()
                        {

                            MelveTor.Licensing.CountyLicenseInformation countyLicenseInformation = new MelveTor.Licensing.CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Macomb.GetName(), UnitedStates.MI);

                            MelveTor.Licensing.LicenseInformation licenseInformation = new MelveTor.Licensing.LicenseInformation(countyLicenseInformation, MelveTor.Licensing.UnitList.Michigan.Macomb.Units.UticaCity.GetName(),
                                MelveTor.Licensing.UnitList.Michigan.Macomb.Units.UticaCity.GetUnitType());
                            return licenseInformation;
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
                            return "Utica";
                        }

                        public static new UnitType GetUnitType()
                        {

                            return UnitType.City;
                        }
                    }

                    /// <summary>
                    /// Warren, the last of the eight Macomb cities in UnitList.
                    /// </summary>
                    public class WarrenCity : UnitObject
                    {

                        public override MelveTor.Licensing.LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }


                        /// <summary>
                        /// Worked result: county Macomb in MI, unit "Warren", type City.
                        /// </summary>
                        public static new MelveTor.Licensing.LicenseInformation GetLicense()
                        {

                            MelveTor.Licensing.CountyLicenseInformation countyLicenseInformation = new MelveTor.Licensing.CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Macomb.GetName(), UnitedStates.MI);

                            MelveTor.Licensing.LicenseInformation licenseInformation = new MelveTor.Licensing.LicenseInformation(countyLicenseInformation, MelveTor.Licensing.UnitList.Michigan.Macomb.Units.WarrenCity.GetName(),
                                MelveTor.Licensing.UnitList.Michigan.Macomb.Units.WarrenCity.GetUnitType());
                            return licenseInformation;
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
                            return "Warren";
                        }


                        public static new UnitType GetUnitType()
                        {

                            return UnitType.City;
                        }
                    }



                    /// <summary>
                    /// Clinton, the first Macomb township in UnitList. Its class shape is identical
                    /// to the cities above; only GetUnitType differs.
                    /// </summary>
                    public class ClintonTownship : UnitObject
                    {

                        public override MelveTor.Licensing.LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }


                        /// <summary>
                        /// Worked result: county Macomb in MI, unit "Clinton", type Township. The
                        /// name has no "Township" suffix, so the type carries that distinction.
                        /// </summary>
                        public static new MelveTor.Licensing.LicenseInformation GetLicense()
                        {

                            MelveTor.Licensing.CountyLicenseInformation countyLicenseInformation = new MelveTor.Licensing.CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Macomb.GetName(), UnitedStates.MI);

                            MelveTor.Licensing.LicenseInformation licenseInformation = new MelveTor.Licensing.LicenseInformation(countyLicenseInformation, MelveTor.Licensing.UnitList.Michigan.Macomb.Units.ClintonTownship.GetName(),
                                MelveTor.Licensing.UnitList.Michigan.Macomb.Units.ClintonTownship.GetUnitType());
                            return licenseInformation;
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
                            return "Clinton";
                        }


                        public static new UnitType GetUnitType()
                        {

                            return UnitType.Township;
                        }
                    }

                    /// <summary>
                    /// Lenox township in Macomb county. GetLicense yields county Macomb in MI, unit
                    /// "Lenox", type Township.
                    /// </summary>
                    public class LenoxTownship : UnitObject
                    {

                        public override MelveTor.Licensing.LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }


                        public static new MelveTor.Licensing.LicenseInformation GetLicense()
                        {

                            MelveTor.Licensing.CountyLicenseInformation countyLicenseInformation = new MelveTor.Licensing.CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Macomb.GetName(), UnitedStates.MI);

                            MelveTor.Licensing.LicenseInformation licenseInformation = new MelveTor.Licensing.LicenseInformation(countyLicenseInformation, MelveTor.Licensing.UnitList.Michigan.Macomb.Units.LenoxTownship.GetName(),
                                MelveTor.Licensing.UnitList.Michigan.Macomb.Units.LenoxTownship.GetUnitType());
                            return licenseInformation;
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
                            return "Lenox";
                        }


                        public static new UnitType GetUnitType()
                        {

                            return UnitType.Township;
                        }
                    }

                    /// <summary>
                    /// Washington township in Macomb county.
                    /// </summary>
                    public class WashingtonTownship : UnitObject
                    {

                        public override MelveTor.Licensing.LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }


                        /// <summary>
                        /// Worked result: county Macomb in MI, unit "Washington", type Township.
                        /// </summary>
                        public static new MelveTor.Licensing.LicenseInformation GetLicense()
                        {

                            MelveTor.Licensing.CountyLicenseInformation countyLicenseInformation = new MelveTor.Licensing.CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Macomb.GetName(), UnitedStates.MI);

                            MelveTor.Licensing.LicenseInformation licenseInformation = new MelveTor.Licensing.LicenseInformation(countyLicenseInformation, MelveTor.Licensing.UnitList.Michigan.Macomb.Units.WashingtonTownship.GetName(),
                                MelveTor.Licensing.UnitList.Michigan.Macomb.Units.WashingtonTownship.GetUnitType());
                            return licenseInformation;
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
                            return "Washington";
                        }


                        public static new UnitType GetUnitType()
                        {

                            return UnitType.Township;
                        }
                    }



                    /// <summary>
                    /// The only Macomb unit whose GetUnitType returns Village.
                    /// </summary>
                    public class NewHavenVillage : UnitObject
                    {

                        public override MelveTor.Licensing.LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }


                        /// <summary>
                        /// Worked result: county Macomb in MI, unit "New Haven", type Village. The
                        /// name leaves out the word Village, so only the type marks it as one.
                        /// </summary>
                        public static new MelveTor.Licensing.LicenseInformation GetLicense()
                        {

                            MelveTor.Licensing.CountyLicenseInformation countyLicenseInformation = new MelveTor.Licensing.CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Macomb.GetName(), UnitedStates.MI);

                            MelveTor.Licensing.LicenseInformation licenseInformation = new MelveTor.Licensing.LicenseInformation(countyLicenseInformation, MelveTor.Licensing.UnitList.Michigan.Macomb.Units.NewHavenVillage.GetName(),
                                MelveTor.Licensing.UnitList.Michigan.Macomb.Units.NewHavenVillage.GetUnitType());
                            return licenseInformation;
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
                            return "New Haven";
                        }


                        public static new UnitType GetUnitType()
                        {

                            return UnitType.Village;
                        }
                    }



                }
            }

            /// <summary>
            /// Eaton county's entry, built like Macomb except that its GetLicense carries new. Its
            /// name "Eaton" is also the name of EatonTownship below. Both licenses have county
            /// Eaton, so only the type (County here, Township there) tells them apart.
            /// </summary>
            public class Eaton : CountyObject
            {


                public override MelveTor.Licensing.LicenseInformation License
                {
                    get { return GetLicense(); }
                }


                /// <summary>
                /// Worked result: county Eaton in MI, unit "Eaton", type County. EatonTownship's
                /// license differs from this one only in its type.
                /// </summary>
                public static new MelveTor.Licensing.LicenseInformation GetLicense()
                {

                    // Unqualified GetName() binds to Eaton.GetName because this method belongs to
                    // the county class itself.
                    MelveTor.Licensing.CountyLicenseInformation countyLicenseInformation = new MelveTor.Licensing.CountyLicenseInformation(GetName(), UnitedStates.MI);

                    MelveTor.Licensing.LicenseInformation licenseInformation = new MelveTor.Licensing.LicenseInformation(countyLicenseInformation,
                        GetName(), MelveTor.UnitType.County);
                    return licenseInformation;

                }


                public override string Name
                {
                    get { return GetName(); }
                }


                /// <summary>
                /// Eaton's units call this through its full path. Inside EatonTownship, an
                /// unqualified GetName() would return the township's own "Eaton" instead. The text
                /// happens to be the same there, but the two methods are independent.
                /// </summary>
                public static new string GetName()
                {
                    return "Eaton";
                }


                /// <summary>
                /// Builds a new list on every read, holding eleven new unit objects: four cities,
                /// six townships and one village.
                /// </summary>
                public override List<MelveTor.Licensing.UnitObject> UnitList
                {
                    get
                    {
                        List<MelveTor.Licensing.UnitObject> unitObjects = new List<MelveTor.Licensing.UnitObject>();

                        // Order within each group is alphabetical by class name, so
                        // DeltaCharterTownship comes before DeltaTownship. VermontvilleTownship
                        // and VermontvilleVillage both appear, and both return the name
                        // "Vermontville".
                        unitObjects.AddRange(new MelveTor.Licensing.UnitObject[]
                {
                    new UnitList.Michigan.Eaton.Units.EatonRapidsCity(),
                    new UnitList.Michigan.Eaton.Units.GrandLedgeCity(),
                    new UnitList.Michigan.Eaton.Units.OlivetCity(),
                    new UnitList.Michigan.Eaton.Units.OneidaCity(),

                    new UnitList.Michigan.Eaton.Units.CarmelTownship(),
                    new UnitList.Michigan.Eaton.Units.DeltaCharterTownship(),
                    new UnitList.Michigan.Eaton.Units.DeltaTownship(),
                    new UnitList.Michigan.Eaton.Units.EatonTownship(),
                    new UnitList.Michigan.Eaton.Units.OneidaTownship(),
                    new UnitList.Michigan.Eaton.Units.VermontvilleTownship(),




                    new UnitList.Michigan.Eaton.Units.VermontvilleVillage()
                });
                        return unitObjects;
                    }
                }


                /// <summary>
                /// Static grouping class for Eaton's units. It is not partial, so the classes below
                /// are the ones this type declares.
                /// </summary>
                public static class Units
                {

                    /// <summary>
                    /// Eaton Rapids city in Eaton county.
                    /// </summary>
                    public class EatonRapidsCity : UnitObject
                    {

                        public override MelveTor.Licensing.LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }


                        /// <summary>
                        /// Worked result: county Eaton in MI, unit "Eaton Rapids", type City. The
                        /// unit name begins with the county's name, but the two are separate
                        /// strings from separate methods.
                        /// </summary>
                        public static new MelveTor.Licensing.LicenseInformation GetLicense()
                        {

                            MelveTor.Licensing.CountyLicenseInformation countyLicenseInformation = new MelveTor.Licensing.CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Eaton.GetName(), UnitedStates.MI);

                            MelveTor.Licensing.LicenseInformation licenseInformation = new MelveTor.Licensing.LicenseInformation(countyLicenseInformation, MelveTor.Licensing.UnitList.Michigan.Eaton.Units.EatonRapidsCity.GetName(),
                                MelveTor.Licensing.UnitList.Michigan.Eaton.Units.EatonRapidsCity.GetUnitType());
                            return licenseInformation;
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
                            return "Eaton Rapids";
                        }


                        public static new UnitType GetUnitType()
                        {

                            return UnitType.City;
                        }
                    }


                    /// <summary>
                    /// Grand Ledge city in Eaton county. GetLicense yields county Eaton in MI, unit
                    /// "Grand Ledge", type City.
                    /// </summary>
                    public class GrandLedgeCity : UnitObject
                    {

                        public override MelveTor.Licensing.LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }


                        public static new MelveTor.Licensing.LicenseInformation GetLicense()
                        {

                            MelveTor.Licensing.CountyLicenseInformation countyLicenseInformation = new MelveTor.Licensing.CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Eaton.GetName(), UnitedStates.MI);

                            MelveTor.Licensing.LicenseInformation licenseInformation = new MelveTor.Licensing.LicenseInformation(countyLicenseInformation, MelveTor.Licensing.UnitList.Michigan.Eaton.Units.GrandLedgeCity.GetName(),
                                MelveTor.Licensing.UnitList.Michigan.Eaton.Units.GrandLedgeCity.GetUnitType());
                            return licenseInformation;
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
                            return "Grand Ledge";
                        }

                        public static new UnitType GetUnitType()
                        {

                            return UnitType.City;
                        }
                    }

                    /// <summary>
                    /// Olivet city in Eaton county.
                    /// </summary>
                    public class OlivetCity : UnitObject
                    {

                        public override MelveTor.Licensing.LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }


                        /// <summary>
                        /// Worked result: county Eaton in MI, unit "Olivet", type City.
                        /// </summary>
                        public static new MelveTor.Licensing.LicenseInformation GetLicense()
                        {

                            MelveTor.Licensing.CountyLicenseInformation countyLicenseInformation = new MelveTor.Licensing.CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Eaton.GetName(), UnitedStates.MI);

                            MelveTor.Licensing.LicenseInformation licenseInformation = new MelveTor.Licensing.LicenseInformation(countyLicenseInformation, MelveTor.Licensing.UnitList.Michigan.Eaton.Units.OlivetCity.GetName(),
                                MelveTor.Licensing.UnitList.Michigan.Eaton.Units.OlivetCity.GetUnitType());
                            return licenseInformation;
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
                            return "Olivet";
                        }

                        public static new UnitType GetUnitType()
                        {

                            return UnitType.City;
                        }
                    }



                    /// <summary>
                    /// Oneida city in Eaton county. Its name matches OneidaTownship's except for
                    /// letter case.
                    /// </summary>
                    public class OneidaCity : UnitObject
                    {

                        public override MelveTor.Licensing.LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }


                        public static new MelveTor.Licensing.LicenseInformation GetLicense()
                        {

                            MelveTor.Licensing.CountyLicenseInformation countyLicenseInformation = new MelveTor.Licensing.CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Eaton.GetName(), UnitedStates.MI);

                            MelveTor.Licensing.LicenseInformation licenseInformation = new MelveTor.Licensing.LicenseInformation(countyLicenseInformation, MelveTor.Licensing.UnitList.Michigan.Eaton.Units.OneidaCity.GetName(),
                                MelveTor.Licensing.UnitList.Michigan.Eaton.Units.OneidaCity.GetUnitType());
                            return licenseInformation;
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
                            // Returns the name in capitals, "ONEIDA", while OneidaTownship returns
                            // "Oneida". An ordinal or other case-sensitive comparison treats these
                            // as different strings; a case-insensitive one treats them as equal.
                            return "ONEIDA";
                        }


                        public static new UnitType GetUnitType()
                        {

                            return UnitType.City;
                        }
                    }







                    /// <summary>
                    /// Carmel, the first Eaton township in UnitList. GetLicense yields county Eaton
                    /// in MI, unit "Carmel", type Township.
                    /// </summary>
                    public class CarmelTownship : UnitObject
                    {

                        public override MelveTor.Licensing.LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }


                        public static new MelveTor.Licensing.LicenseInformation GetLicense()
                        {

                            MelveTor.Licensing.CountyLicenseInformation countyLicenseInformation = new MelveTor.Licensing.CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Eaton.GetName(), UnitedStates.MI);

                            MelveTor.Licensing.LicenseInformation licenseInformation = new MelveTor.Licensing.LicenseInformation(countyLicenseInformation, MelveTor.Licensing.UnitList.Michigan.Eaton.Units.CarmelTownship.GetName(),
                                MelveTor.Licensing.UnitList.Michigan.Eaton.Units.CarmelTownship.GetUnitType());
                            return licenseInformation;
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
                            return "Carmel";
                        }


                        public static new UnitType GetUnitType()
                        {

                            return UnitType.Township;
                        }
                    }




                    /// <summary>
                    /// Delta Charter and Delta are separate Township entries in Eaton county, with
                    /// names "Delta Charter" and "Delta". Both are listed in UnitList, so any code
                    /// matching units by name sees two distinct entries.
                    /// </summary>
                    public class DeltaCharterTownship : UnitObject
                    {

                        public override MelveTor.Licensing.LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }


                        /// <summary>
                        /// Worked result: county Eaton in MI, unit "Delta Charter", type Township.
                        /// </summary>
                        public static new MelveTor.Licensing.LicenseInformation GetLicense()
                        {

                            MelveTor.Licensing.CountyLicenseInformation countyLicenseInformation = new MelveTor.Licensing.CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Eaton.GetName(), UnitedStates.MI);

                            MelveTor.Licensing.LicenseInformation licenseInformation = new MelveTor.Licensing.LicenseInformation(countyLicenseInformation, MelveTor.Licensing.UnitList.Michigan.Eaton.Units.DeltaCharterTownship.GetName(),
                                MelveTor.Licensing.UnitList.Michigan.Eaton.Units.DeltaCharterTownship.GetUnitType());
                            return licenseInformation;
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
                            return "Delta Charter";
                        }

                        public static new UnitType GetUnitType()
                        {

                            return UnitType.Township;
                        }
                    }


                    /// <summary>
                    /// The township named "Delta" in Eaton county. It shares its name with Delta
                    /// county below but not its license. This township's license has county Eaton
                    /// and type Township, while Delta county's license has county Delta and type
                    /// County.
                    /// </summary>
                    public class DeltaTownship : UnitObject
                    {

                        public override MelveTor.Licensing.LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }


                        /// <summary>
                        /// Worked result: county Eaton in MI, unit "Delta", type Township.
                        /// </summary>
                        public static new MelveTor.Licensing.LicenseInformation GetLicense()
                        {

                            // Qualified with Eaton, not with the Delta county class further down,
                            // even though the unit's name is "Delta".
                            MelveTor.Licensing.CountyLicenseInformation countyLicenseInformation = new MelveTor.Licensing.CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Eaton.GetName(), UnitedStates.MI);

                            MelveTor.Licensing.LicenseInformation licenseInformation = new MelveTor.Licensing.LicenseInformation(countyLicenseInformation, MelveTor.Licensing.UnitList.Michigan.Eaton.Units.DeltaTownship.GetName(),
                                MelveTor.Licensing.UnitList.Michigan.Eaton.Units.DeltaTownship.GetUnitType());
                            return licenseInformation;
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
                            return "Delta";
                        }


                        public static new UnitType GetUnitType()
                        {

                            return UnitType.Township;
                        }
                    }




                    /// <summary>
                    /// The township named after its own county.
                    /// </summary>
                    public class EatonTownship : UnitObject
                    {

                        public override MelveTor.Licensing.LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }


                        /// <summary>
                        /// Worked result: county Eaton in MI, unit "Eaton", type Township. Eaton
                        /// county's license has the same county and name, so only the type differs.
                        /// </summary>
                        public static new MelveTor.Licensing.LicenseInformation GetLicense()
                        {

                            MelveTor.Licensing.CountyLicenseInformation countyLicenseInformation = new MelveTor.Licensing.CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Eaton.GetName(), UnitedStates.MI);

                            MelveTor.Licensing.LicenseInformation licenseInformation = new MelveTor.Licensing.LicenseInformation(countyLicenseInformation, MelveTor.Licensing.UnitList.Michigan.Eaton.Units.EatonTownship.GetName(),
                                MelveTor.Licensing.UnitList.Michigan.Eaton.Units.EatonTownship.GetUnitType());
                            return licenseInformation;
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
                            return "Eaton";
                        }


                        public static new UnitType GetUnitType()
                        {

                            return UnitType.Township;
                        }
                    }





                    /// <summary>
                    /// Oneida township in Eaton county. Its name "Oneida" is in mixed case, unlike
                    /// OneidaCity's "ONEIDA".
                    /// </summary>
                    public class OneidaTownship : UnitObject
                    {

                        public override MelveTor.Licensing.LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }


                        /// <summary>
                        /// Worked result: county Eaton in MI, unit "Oneida", type Township.
                        /// </summary>
                        public static new MelveTor.Licensing.LicenseInformation GetLicense()
                        {

                            MelveTor.Licensing.CountyLicenseInformation countyLicenseInformation = new MelveTor.Licensing.CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Eaton.GetName(), UnitedStates.MI);

                            MelveTor.Licensing.LicenseInformation licenseInformation = new MelveTor.Licensing.LicenseInformation(countyLicenseInformation, MelveTor.Licensing.UnitList.Michigan.Eaton.Units.OneidaTownship.GetName(),
                                MelveTor.Licensing.UnitList.Michigan.Eaton.Units.OneidaTownship.GetUnitType());
                            return licenseInformation;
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
                            return "Oneida";
                        }


                        public static new UnitType GetUnitType()
                        {

                            return UnitType.Township;
                        }
                    }




                    /// <summary>
                    /// Vermontville township. It has the same name "Vermontville" and the same
                    /// county Eaton as VermontvilleVillage, and only UnitType differs (Township
                    /// versus Village). Code that matches units must compare the type as well as
                    /// the name.
                    /// </summary>
                    public class VermontvilleTownship : UnitObject
                    {

                        public override MelveTor.Licensing.LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }


                        /// <summary>
                        /// Worked result: county Eaton in MI, unit "Vermontville", type Township.
                        /// </summary>
                        public static new MelveTor.Licensing.LicenseInformation GetLicense()
                        {

                            MelveTor.Licensing.CountyLicenseInformation countyLicenseInformation = new MelveTor.Licensing.CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Eaton.GetName(), UnitedStates.MI);

                            MelveTor.Licensing.LicenseInformation licenseInformation = new MelveTor.Licensing.LicenseInformation(countyLicenseInformation, MelveTor.Licensing.UnitList.Michigan.Eaton.Units.VermontvilleTownship.GetName(),
                                MelveTor.Licensing.UnitList.Michigan.Eaton.Units.VermontvilleTownship.GetUnitType());
                            return licenseInformation;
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
                            return "Vermontville";
                        }


                        public static new UnitType GetUnitType()
                        {

                            return UnitType.Township;
                        }
                    }





                    /// <summary>
                    /// Vermontville village, the last entry in Eaton's UnitList.
                    /// </summary>
                    public class VermontvilleVillage : UnitObject
                    {

                        public override MelveTor.Licensing.LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }


                        /// <summary>
                        /// Worked result: county Eaton in MI, unit "Vermontville", type Village. It
                        /// is identical to VermontvilleTownship's license except for the type.
                        /// </summary>
                        public static new MelveTor.Licensing.LicenseInformation GetLicense()
                        {

                            MelveTor.Licensing.CountyLicenseInformation countyLicenseInformation = new MelveTor.Licensing.CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Eaton.GetName(), UnitedStates.MI);

                            MelveTor.Licensing.LicenseInformation licenseInformation = new MelveTor.Licensing.LicenseInformation(countyLicenseInformation, MelveTor.Licensing.UnitList.Michigan.Eaton.Units.VermontvilleVillage.GetName(),
                                MelveTor.Licensing.UnitList.Michigan.Eaton.Units.VermontvilleVillage.GetUnitType());
                            return licenseInformation;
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
                            return "Vermontville";
                        }


                        public static new UnitType GetUnitType()
                        {

                            // Village is the only input that separates this license from
                            // VermontvilleTownship's, so changing it to Township would make the
                            // two indistinguishable.
                            return UnitType.Village;
                        }
                    }



                }
            }

            public partial class Delta : CountyObject
            {


                /// <summary>
                /// Delta county's License, built the same way as Eaton's and Macomb's.
                /// </summary>
                public override MelveTor.Licensing.LicenseInformation License
                {
                    get { return GetLicense(); }
                }


                /// <summary>
                /// Worked result: county Delta in MI, unit "Delta", type County.
                /// </summary>
                public static new MelveTor.Licensing.LicenseInformation GetLicense()
                {

                    MelveTor.Licensing.CountyLicenseInformation countyLicenseInformation = new MelveTor.Licensing.CountyLicenseInformation(GetName(), UnitedStates.MI);

                    MelveTor.Licensing.LicenseInformation licenseInformation = new MelveTor.Licensing.LicenseInformation(countyLicenseInformation,
                        GetName(), MelveTor.UnitType.County);
                    return licenseInformation;

                }


                public override string Name
                {
                    get { return GetName(); }
                }


                /// <summary>
                /// Every Delta unit reaches this through its full path. Changing the text renames
                /// the county part of each Delta unit license and of Delta's own license.
                /// </summary>
                public static new string GetName()
                {
                    return "Delta";
                }


                /// <summary>
                /// Builds a new list on every read, holding fourteen new unit objects.
                /// </summary>
                public override List<MelveTor.Licensing.UnitObject> UnitList
                {
                    get
                    {
                        List<MelveTor.Licensing.UnitObject> unitObjects = new List<MelveTor.Licensing.UnitObject>();

                        // EscanabaCity comes first, then thirteen township classes in alphabetical
                        // order from BaldwinTownship to WellsTownship. The array order is the
                        // order callers see.
                        unitObjects.AddRange(new MelveTor.Licensing.UnitObject[]
                {
                    new UnitList.Michigan.Delta.Units.EscanabaCity(),

                    new UnitList.Michigan.Delta.Units.BaldwinTownship(),
                    new UnitList.Michigan.Delta.Units.BarkRiverTownship(),
                    new UnitList.Michigan.Delta.Units.BayDeNocTownship(),
                    new UnitList.Michigan.Delta.Units.BramptonTownship(),
                    new UnitList.Michigan.Delta.Units.CornellTownship(),
                    new UnitList.Michigan.Delta.Units.EnsignTownship(),
                    new UnitList.Michigan.Delta.Units.FairbanksTownship(),
                    new UnitList.Michigan.Delta.Units.FordRiverTownship(),
                    new UnitList.Michigan.Delta.Units.GardenTownship(),
                    new UnitList.Michigan.Delta.Units.MapleRidgeTownship(),
                    new UnitList.Michigan.Delta.Units.MasonvilleTownship(),
                    new UnitList.Michigan.Delta.Units.NahmaTownship(),

                    new UnitList.Michigan.Delta.Units.WellsTownship()
                });
                        return unitObjects;
                    }
                }


                public static partial class Units
                {

                    /// <summary>
                    /// Escanaba, the first entry in Delta's UnitList. GetUnitType below returns
                    /// City.
                    /// </summary>
                    public class EscanabaCity : UnitObject
                    {

                        public override MelveTor.Licensing.LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }


                        /// <summary>
                        /// Worked result: county Delta in MI, unit "Escanaba", type City.
                        /// </summary>
                        public static new MelveTor.Licensing.LicenseInformation GetLicense()
                        {

                            MelveTor.Licensing.CountyLicenseInformation countyLicenseInformation = new MelveTor.Licensing.CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Delta.GetName(), UnitedStates.MI);

                            MelveTor.Licensing.LicenseInformation licenseInformation = new MelveTor.Licensing.LicenseInformation(countyLicenseInformation, MelveTor.Licensing.UnitList.Michigan.Delta.Units.EscanabaCity.GetName(),
                                MelveTor.Licensing.UnitList.Michigan.Delta.Units.EscanabaCity.GetUnitType());
                            return licenseInformation;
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
                            return "Escanaba";
                        }


                        public static new UnitType GetUnitType()
                        {

                            return UnitType.City;
                        }
                    }





                    /// <summary>
                    /// Delta county's Baldwin township. It has the same name and type as Iosco's
                    /// BaldwinTownship above, but its county part is Delta instead of Iosco.
                    /// </summary>
                    public class BaldwinTownship : UnitObject
                    {

                        public override MelveTor.Licensing.LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }


                        /// <summary>
                        /// Worked result: county Delta in MI, unit "Baldwin", type Township.
                        /// Iosco's Baldwin gives county Iosco with the same name and type.
                        /// </summary>
                        public static new MelveTor.Licensing.LicenseInformation GetLicense()
                        {

                            // Qualified with Delta. This county qualifier is the sole difference
                            // in license inputs from the Iosco class of the same name.
                            MelveTor.Licensing.CountyLicenseInformation countyLicenseInformation = new MelveTor.Licensing.CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Delta.GetName(), UnitedStates.MI);

                            MelveTor.Licensing.LicenseInformation licenseInformation = new MelveTor.Licensing.LicenseInformation(countyLicenseInformation, MelveTor.Licensing.UnitList.Michigan.Delta.Units.BaldwinTownship.GetName(),
                                MelveTor.Licensing.UnitList.Michigan.Delta.Units.BaldwinTownship.GetUnitType());
                            return licenseInformation;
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
                            return "Baldwin";
                        }


                        public static new UnitType GetUnitType()
                        {

                            return UnitType.Township;
                        }
                    }







                    /// <summary>
                    /// Bark River township in Delta county.
                    /// </summary>
                    public class BarkRiverTownship : UnitObject
                    {

                        public override MelveTor.Licensing.LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }


                        /// <summary>
                        /// Worked result: county Delta in MI, unit "Bark River", type Township.
                        /// </summary>
                        public static new MelveTor.Licensing.LicenseInformation GetLicense()
                        {

                            MelveTor.Licensing.CountyLicenseInformation countyLicenseInformation = new MelveTor.Licensing.CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Delta.GetName(), UnitedStates.MI);

                            MelveTor.Licensing.LicenseInformation licenseInformation = new MelveTor.Licensing.LicenseInformation(countyLicenseInformation, MelveTor.Licensing.UnitList.Michigan.Delta.Units.BarkRiverTownship.GetName(),
                                MelveTor.Licensing.UnitList.Michigan.Delta.Units.BarkRiverTownship.GetUnitType());
                            return licenseInformation;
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
                            return "Bark River";
                        }


                        public static new UnitType GetUnitType()
                        {

                            return UnitType.Township;
                        }
                    }





                    /// <summary>
                    /// Bay De Noc township in Delta county.
                    /// </summary>
                    public class BayDeNocTownship : UnitObject
                    {

                        public override MelveTor.Licensing.LicenseInformation License
                        {
                            get { return GetLicense(); }
                        }


                        /// <summary>
                        /// Worked result: county Delta in MI, unit "Bay De Noc", type Township.
                        /// </summary>
                        public static new MelveTor.Licensing.LicenseInformation GetLicense()
                        {

                            MelveTor.Licensing.CountyLicenseInformation countyLicenseInformation = new MelveTor.Licensing.CountyLicenseInformation(MelveTor.Licensing.UnitList.Michigan.Delta.GetName(), UnitedStates.MI);

                            MelveTor.Licensing.LicenseInformation licenseInformation = new MelveTor.Licensing.LicenseInformation(countyLicenseInformation, MelveTor.Licensing.UnitList.Michigan.Delta.Units.BayDeNocTownship.GetName(),
                                MelveTor.Licensing.UnitList.Michigan.Delta.Units.BayDeNocTownship.GetUnitType());
                            return licenseInformation;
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
                            // Three words with a capital De, while the class name runs them
                            // together as BayDeNoc. Match lookups against this text and not
                            // against the class name.
                            return "Bay De Noc";
                        }


                        public static new UnitType GetUnitType()
                        {

                            return UnitType.Township;
                        }
                    }







                }
            }






        }
    }
}
