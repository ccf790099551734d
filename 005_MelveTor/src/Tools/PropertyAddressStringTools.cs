using System;
using System.Text;
using System.Text.RegularExpressions;

namespace MelveTor.Tools
{
    public static class PropertyAddressStringTools
    {
        public static string CreatePropertyAddressSortString(string streetDirection, string streetPrefix, double streetNumber, string streetName, string streetSuffix, string unitOrApt)
        {
            // The fixed-width columns make plain string ordering sort by street name first, then
            // suffix, direction and prefix, then number. The number is right aligned in 10
            // characters so that shorter numbers sort first. Values longer than a column are not
            // cut.
            return string.Format("{0,-25}{1,-4}{2,-2}{3,-5}{4,10}{5,-10}",
                streetName.Trim(),
                streetSuffix.Trim(),
                streetDirection.Trim(),
                streetPrefix.Trim(),
                streetNumber.ToString("n1").Replace(",", string.Empty).Trim(),
                unitOrApt.Trim());
        }

        /// <summary>
        /// Creates a property address string from the specified parameters.  This method creates an address string without prefixing the number with the specified number of zeroes.
        /// </summary>
        public static string CreatePropertyAddressReadableString(string streetDirection, string streetPrefix, double streetNumber, string streetName, string streetSuffix, string unitOrApt, bool useGridAddressFormatting = false, string streetPostDirection = "")
        {
		    // Zero prefix zeros means the street number is written without padding.
		    return CreatePropertyAddressReadableString(streetDirection, streetPrefix, streetNumber, 0, streetName, streetSuffix, unitOrApt, useGridAddressFormatting, streetPostDirection);
        }

        /// <summary>
        /// Creates a property address string from the specified parmaters.  This method creates an address string that prefixes the streetNumber
        /// with the specified about of numberPrefixZeros.  It also protects agains talking to large an address.  Because of this, American Address
        /// string that contain too much data such as some grid addresses are truncated to sixty letters.
        /// </summary>
        public static string CreatePropertyAddressReadableString(string streetDirection, string streetPrefix, double streetNumber, int numberPrefixZeros, string streetName, string streetSuffix, string unitOrApt, bool useGridAddressFormatting = false, string streetPostDirection = "")
        {
            var builtAddress = new StringBuilder();

            //else if we're not a valid gridaddress, build the regular address
            if (useGridAddressFormatting && streetPrefix != null && Regex.Matches(streetPrefix, @"^[E|W|N|S]{0,2}[0-9]{1,3}[E|W|N|S]$").Count != 0)
            {
                //this is a grid address.  lets pad the number with an extra zero for the format of the grid address
                if (streetPrefix != null && streetPrefix.Trim().Length > 0)
                {
                    builtAddress.Append(streetPrefix.Trim());
                }
                if (streetNumber > 0)
                {
                    builtAddress.Append(streetNumber.ToString().PadLeft(3, '0'));
                }
            }
            else
            {
                //this is not a grid address, so just build the address as normal
                if (streetPrefix != null && streetPrefix.Trim().Length > 0)
                {
                    builtAddress.Append(streetPrefix.Trim());
                }
                // A zero or negative street number is left out entirely.
                if (streetNumber > 0)
                {
                    if (builtAddress.Length > 0)
                        builtAddress.Append(" ");

                    // Padding applies only to the default double-to-string form. For example, 42
                    // with 5 prefix zeros gives "00042".
                    if (numberPrefixZeros == 0)
                        builtAddress.Append(streetNumber.ToString());
                    else
                        builtAddress.Append(streetNumber.ToString().PadLeft(numberPrefixZeros, '0'));
                }
            }
            // From here on each part is added only when non-blank, with a single space between
            // parts, so missing parts leave no double spaces.
            if (streetDirection != null && streetDirection.Trim().Length > 0)
            {
                if (builtAddress.Length > 0)
                    builtAddress.Append(" ");
                builtAddress.Append(streetDirection.Trim());
            }
            if (streetName != null && streetName.Trim().Length > 0)
            {
                if (builtAddress.Length > 0)
                    builtAddress.Append(" ");
                builtAddress.Append(streetName.Trim());
            }
            if (streetSuffix != null && streetSuffix.Trim().Length > 0)
            {
                if (builtAddress.Length > 0)
                    builtAddress.Append(" ");
                builtAddress.Append(streetSuffix.Trim());
            }
            if (streetPostDirection != null && streetPostDirection.Trim().Length > 0)
            {
                if (builtAddress.Length > 0)
                    builtAddress.Append(" ");
                builtAddress.Append(streetPostDirection.Trim());
            }
            if (unitOrApt != null && unitOrApt.Trim().Length > 0)
            {
                if (builtAddress.Length > 0)
                    builtAddress.Append(" ");
                builtAddress.Append(unitOrApt.Trim());
            }

            // The result is cut to 60 characters, so long grid addresses or unit text can lose
            // their tail.
            var outputString = builtAddress.ToString();
            // PDF notices have a column limit for the address and 60 letters is the limit.
            if (outputString.Length <= 60)
            {
                return outputString;
            }
            else
            {
                return outputString.Substring(0, 60);
            }
        }

        /// <summary>
        /// This method accepts as input city, state and zip to build the structure of displaying a city, state and zip
        /// as an output. It is up to the client to determine how to format each of the values as they should appear as
        /// addresses and that they are not all null at time of return.
        /// </summary>
        public static string CreateCityStateZipString(string city, string state, string zip)
        {
            var cszString = new StringBuilder();
            //first, add the city part to the string.  This could be a city, an area code or a mailing name
            if (city != null)
            {
                cszString.Append(city.Trim());
            }

            //lets set up city's appearance if we have anything to show for it.
            if (cszString.Length > 0)
            {
                // The comma follows only a non-empty city. Otherwise the result would start with
                // ", ".
                cszString.Append(", ");
            }

            //add the state to the output.
            if (state != null)
            {
                cszString.Append(state.Trim());
                // Two spaces always follow the state, even when no zip comes after it. For
                // example, "Springfield", "IL", "62701" gives "Springfield, IL  62701".
                cszString.Append("  ");
            }

            //add the zipcode
            if (zip != null)
            {
                cszString.Append(zip.Trim());
            }

            return cszString.ToString();
        }
    }
}
