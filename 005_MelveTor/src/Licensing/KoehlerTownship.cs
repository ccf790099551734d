/*
 * Declares Koehler township under Cheboygan county, giving its name and Township type through
 * static methods that need no instance.
 */
namespace MelveTor.Licensing
{
    public partial class UnitList
    {
        public partial class Michigan
        {
            public partial class Cheboygan
            {
                public static partial class Units
                {
                    public partial class KoehlerTownship : UnitObject
                    {

                        /// <summary>
                        /// Callable as Cheboygan.Units.KoehlerTownship.GetName() without creating
                        /// the object.
                        /// </summary>
                        public static string GetName() { return "Koehler"; }
                        public static UnitType GetUnitType() { return UnitType.Township; }
                    }
                }
            }
        }
    }
}
