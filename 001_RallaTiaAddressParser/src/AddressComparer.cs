/*
 * Decides whether two parsed addresses match by testing each component in turn and returning false
 * at the first included component that differs. The delivery line is always handed to
 * DeliveryLineComparer, which applies its own option set. Every string test uses current-culture
 * comparison, which is case-sensitive.
 */
using System;

namespace RallaTia.AddressParser
{
    /// <summary>
    /// Provides static methods that compare the data in two address objects
    /// </summary>
    internal class AddressComparer
    {
        /// <summary>
        /// The private constructor prevents instances, so callers use the static Compare.
        /// </summary>
        private AddressComparer()
        {
        }

        /// <summary>
        /// Compares two Address objects
        /// </summary>
        /// <param name="address1">Address to compare.</param>
        /// <param name="address2">Address to compare to.</param>
        /// <param name="options">Options that determine which values 
        /// the method uses when comparing.</param>
        /// <returns>True if the supplied values match, false if they do not.</returns>
        internal static bool Compare(Address address1, Address address2, CompareAddressOptions options)
        {
            // A null on either side never matches, even when both are null.
            if (address1 == null || address2 == null)
            {
                return false;
            }

            if (options.IncludeRecipient &&
                string.Compare(address1.Recipient, address2.Recipient, StringComparison.CurrentCulture) != 0)
            {
                return false;
            }

            // There is no flag to skip the delivery line here; DeliveryLineOptions decides which
            // of its parts count.
            if (!DeliveryLineComparer.Compare(address1.DeliveryLine, address2.DeliveryLine, options.DeliveryLineOptions))
            {
                return false;
            }

            if (options.IncludeCity && string.Compare(address1.City, address2.City, StringComparison.CurrentCulture) != 0)
            {
                return false;
            }

            if (options.IncludeStateProvince &&
                string.Compare(address1.StateProvince, address2.StateProvince, StringComparison.CurrentCulture) != 0)
            {
                return false;
            }

            if (options.IncludePostalCode)
            {
                // The five-character compare applies only when both codes are non-empty, at least
                // five characters long, and both countries are exactly "USA". For example,
                // "12345-6789" and "12345" match inexactly, but they fall through to the exact
                // compare below and fail when the condition is not met.
                if (options.InexactMatch && !string.IsNullOrEmpty(address1.PostalCode) && !string.IsNullOrEmpty(address2.PostalCode)
                    && address1.PostalCode.Length >= 5 && address2.PostalCode.Length >= 5
                    && address1.Country == "USA" && address2.Country == "USA")
                {
                    if (string.Compare(address1.PostalCode.Substring(0, 5), address2.PostalCode.Substring(0, 5), StringComparison.CurrentCulture) != 0)
                    {
                        return false;
                    }
                }
                else if (string.Compare(address1.PostalCode, address2.PostalCode, StringComparison.CurrentCulture) != 0)
                {
                    return false;
                }
            }

            if (options.IncludeCountry && string.Compare(address1.Country, address2.Country, StringComparison.CurrentCulture) != 0)
            {
                return false;
            }

            // Reached only when every included component agreed.
            return true;
        }
    }
}
