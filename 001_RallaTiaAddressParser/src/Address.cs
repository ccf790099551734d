namespace RallaTia.AddressParser
{
    /// <summary>
    /// Represents a parsed address: recipient, USPS delivery line and last line.
    /// </summary>
    public class Address
    {
        /// <summary>
        /// Every part is optional; the parser leaves a part it did not find null.
        /// </summary>
        private string _recipient;
        private DeliveryLine _deliveryLine;
        private string _city;
        private string _stateProvince;
        private string _postalCode;
        private string _country;

        public string Recipient
        {
            get { return _recipient; }
        }

        public DeliveryLine DeliveryLine
        {
            get { return _deliveryLine; }
        }

        public string City
        {
            get { return _city; }
        }

        public string StateProvince
        {
            get { return _stateProvince; }
        }

        public string PostalCode
        {
            get { return _postalCode; }
        }

        public string Country
        {
            get { return _country; }
        }

        /// <summary>
        /// Initializes a new instance of the Address class with the supplied values
        /// </summary>
        /// <param name="recipient">The person or company the address is for.</param>
        /// <param name="deliveryLine">The parsed delivery line.</param>
        /// <param name="city">The city name.</param>
        /// <param name="stateProvince">The two-letter state or province code.</param>
        /// <param name="postalCode">The ZIP or postal code.</param>
        /// <param name="country">"USA" or "CANADA".</param>
        public Address(string recipient, DeliveryLine deliveryLine, string city, string stateProvince, string postalCode, string country)
        {
            _recipient = recipient;
            _deliveryLine = deliveryLine;
            _city = city;
            _stateProvince = stateProvince;
            _postalCode = postalCode;
            _country = country;
        }
    }
}
