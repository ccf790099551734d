using System;

namespace RallaTia.AddressParser
{
    /// <summary>
    /// Provides static methods that compare the data in two delivery line objects
    /// </summary>
    internal class DeliveryLineComparer
    {
        private DeliveryLineComparer()
        {
        }

        /// <summary>
        /// Compares two DeliveryLine objects
        /// </summary>
        /// <param name="deliveryLine1">Delivery line to compare.</param>
        /// <param name="deliveryLine2">Delivery line to compare to.</param>
        /// <param name="options">Options that determine which values 
        /// the method uses when comparing.</param>
        /// <returns>True if the supplied values match, false if they do not.</returns>
        internal static bool Compare(DeliveryLine deliveryLine1, DeliveryLine deliveryLine2, CompareDeliveryLineOptions options)
        {
            // A null delivery line never matches, even when both are null.
            if (deliveryLine1 == null || deliveryLine2 == null)
            {
                return false;
            }

            // Each part is skipped when its flag is off; the address type is never compared.
            return (!options.IncludeStreetNumber || PartsMatch(deliveryLine1.StreetNumber, deliveryLine2.StreetNumber, options.InexactMatch)) &&
                   (!options.IncludePreDirectional || PartsMatch(deliveryLine1.PreDirectional, deliveryLine2.PreDirectional, options.InexactMatch)) &&
                   (!options.IncludeStreetName || PartsMatch(deliveryLine1.StreetName, deliveryLine2.StreetName, options.InexactMatch)) &&
                   (!options.IncludeSuffix || PartsMatch(deliveryLine1.Suffix, deliveryLine2.Suffix, options.InexactMatch)) &&
                   (!options.IncludePostDirectional || PartsMatch(deliveryLine1.PostDirectional, deliveryLine2.PostDirectional, options.InexactMatch)) &&
                   (!options.IncludeUnitType || PartsMatch(deliveryLine1.UnitType, deliveryLine2.UnitType, options.InexactMatch)) &&
                   (!options.IncludeUnitNumber || PartsMatch(deliveryLine1.UnitNumber, deliveryLine2.UnitNumber, options.InexactMatch));
        }

        /// <summary>
        /// An inexact match lets a part that one line leaves out match any value in the other, so
        /// "12 MAIN ST" matches "12 N MAIN ST APT 4".
        /// </summary>
        private static bool PartsMatch(string part1, string part2, bool inexactMatch)
        {
            if (inexactMatch && (string.IsNullOrEmpty(part1) || string.IsNullOrEmpty(part2)))
            {
                return true;
            }

            return string.Compare(part1, part2, StringComparison.CurrentCulture) == 0;
        }
    }
}
