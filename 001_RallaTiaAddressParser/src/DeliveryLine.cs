using System;
using System.Text;

namespace RallaTia.AddressParser
{
    /// <summary>
    /// Represents a USPS Delivery line included in an Address
    /// </summary>
    public class DeliveryLine
    {
        /// <summary>
        /// Every part is optional. Null or empty parts are skipped when the line is formatted.
        /// </summary>
        private string _streetNumber;
        private string _preDirectional;
        private string _streetName;
        private string _suffix;
        private string _postDirectional;
        private string _unitType;
        private string _unitNumber;
        private AddressType _addressType;
        private string _extraAtStart;
        private string _extraAtEnd;

        public AddressType AddressType 
        { 
            get { return _addressType; }
        }

        public string StreetNumber
        {
            get { return _streetNumber; }
        }

        public string PreDirectional
        {
            get { return _preDirectional; }
        }

        public string StreetName
        {
            get { return _streetName; }
        }

        public string Suffix
        {
            get { return _suffix; }
        }

        public string PostDirectional
        {
            get { return _postDirectional; }
        }

        public string UnitType
        {
            get { return _unitType; }
        }

        public string UnitNumber
        {
            get { return _unitNumber; }
        }

        public string ExtraAtStart
        {
            get { return _extraAtStart; }
            // Internal setters let the address parser move leftover text out of the delivery line
            // after parsing.
            internal set { _extraAtStart = value; }
        }

        public string ExtraAtEnd
        {
            get { return _extraAtEnd; }
            internal set { _extraAtEnd = value; }
        }     

        /// <summary>
        /// Overrides the default ToString method to return a USPS-formatted string
        /// for the entire DeliveryLine
        /// </summary>
        /// <returns>A USPS-formatted string for the entire DeliveryLine</returns>
        public override string ToString()
        {
            StringBuilder deliveryLineString = new StringBuilder();

            // Highway addresses put the route name before the number, so "US HIGHWAY" and "12"
            // give "US HIGHWAY 12". The directionals, suffix and unit are not written for this
            // type.
            if(_addressType == AddressType.Highway)
            {
                deliveryLineString.Append(_streetName);

                if (!string.IsNullOrEmpty(_streetNumber))
                {
                    // Adds a space only when something was written before, so the result has no
                    // leading space when the street name is empty.
                    if (deliveryLineString.Length > 0)
                    {
                        deliveryLineString.Append(" ");
                    }
                    deliveryLineString.Append(_streetNumber);
                }
            }
            else
            {
                // Street order is number, pre-directional, name, suffix, post-directional, unit
                // type, unit number. For example, "12 N MAIN ST SW APT 4".
                if (!string.IsNullOrEmpty(_streetNumber))
                {
                    deliveryLineString.Append(_streetNumber);
                }

                if (!string.IsNullOrEmpty(_preDirectional))
                {
                    // Each part is separated by one space only when text already precedes it, so
                    // skipped parts leave no double or leading spaces.
                    if (deliveryLineString.Length > 0)
                    {
                        deliveryLineString.Append(" ");
                    }
                    deliveryLineString.Append(_preDirectional);
                }
                if (!string.IsNullOrEmpty(_streetName))
                {
                    if (deliveryLineString.Length > 0)
                    {
                        deliveryLineString.Append(" ");
                    }
                    deliveryLineString.Append(_streetName);
                }
                if (!string.IsNullOrEmpty(_suffix))
                {
                    if (deliveryLineString.Length > 0)
                    {
                        deliveryLineString.Append(" ");
                    }
                    deliveryLineString.Append(_suffix);
                }
                if (!string.IsNullOrEmpty(_postDirectional))
                {
                    if (deliveryLineString.Length > 0)
                    {
                        deliveryLineString.Append(" ");
                    }
                    deliveryLineString.Append(_postDirectional);
                }
                if (!string.IsNullOrEmpty(_unitType))
                {
                    if (deliveryLineString.Length > 0)
                    {
                        deliveryLineString.Append(" ");
                    }
                    deliveryLineString.Append(_unitType);
                }
                if (!string.IsNullOrEmpty(_unitNumber))
                {
                    if (deliveryLineString.Length > 0)
                    {
                        deliveryLineString.Append(" ");
                    }
                    deliveryLineString.Append(_unitNumber);
                }
            }

            // Returns an empty string when every part is null or empty.
            return deliveryLineString.ToString();
        }

        /// <summary>
        /// Initializes a new instance of the DeliveryLine class with the 
        /// supplied values
        /// </summary>
        /// <param name="addressType">USPS Address Type</param>
        /// <param name="streetNumber">Contains the house or building number.</param>
        /// <param name="preDirectional">Any directional (N, E, etc.) that appears before the Street Name.</param>
        /// <param name="streetName">The street name of the address.</param>
        /// <param name="suffix">Any USPS street suffix.</param>
        /// <param name="postDirectional">Any directional (N, E, etc.) that appears after the Street Name.</param>
        /// <param name="unitType">Any USPS unit type for the address (APT, BSMT, PH, etc.).</param>
        /// <param name="unitNumber">Unit number of the address.</param>
        /// <param name="extraAtStart">Any remaining characters that appear before the main Delivery Line.</param>
        /// <param name="extraAtEnd">Any remaining characters that appear after the main Delivery Line.</param>
        public DeliveryLine(AddressType addressType, string streetNumber, string preDirectional, string streetName, string suffix, 
            string postDirectional, string unitType, string unitNumber, string extraAtStart, string extraAtEnd)
        {
            _addressType = addressType;
            _streetNumber = streetNumber;
            _preDirectional = preDirectional;
            _streetName = streetName;
            _suffix = suffix;
            _postDirectional = postDirectional;
            _unitType = unitType;
            _unitNumber = unitNumber;
            _extraAtStart = extraAtStart;
            _extraAtEnd = extraAtEnd;
        }    
    }
}
