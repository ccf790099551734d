namespace RallaTia.AddressParser
{
    /// <summary>
    /// Controls which Address components are used when comparing 
    /// two Address objects
    /// </summary>
    public class CompareAddressOptions
    {
        #region properties

        /// <summary>
        /// Gets or sets a value indicating whether the recipient should be included
        /// when comparing two Address objects
        /// </summary>
        public bool IncludeRecipient { get; set; }

        /// <summary>
        /// Gets or sets CompareDeliveryLineOptions controlling how
        /// the DeliveryLine objects are compared
        /// </summary>
        public CompareDeliveryLineOptions DeliveryLineOptions { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the city should be included
        /// when comparing two Address objects
        /// </summary>
        public bool IncludeCity { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the state/province should be included
        /// when comparing two Address objects
        /// </summary>
        public bool IncludeStateProvince { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the postal code should be included
        /// when comparing two Address objects
        /// </summary>
        public bool IncludePostalCode { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether an inexact match on the postal code is accepted.
        /// Only used when both addresses are US addresses.
        /// </summary>
        public bool InexactMatch { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the country should be included
        /// when comparing two Address objects
        /// </summary>
        public bool IncludeCountry { get; set; }

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the CompareAddressOptions class.  All IncludeXXX properties
        /// are initially set to true and InexactMatch is set to false.
        /// </summary>
        public CompareAddressOptions()
        {
            IncludeRecipient = true;
            // A new options object is created here, so DeliveryLineOptions is never null after
            // this constructor.
            DeliveryLineOptions = new CompareDeliveryLineOptions();
            IncludeCity = true;
            IncludeStateProvince = true;
            IncludePostalCode = true;
            IncludeCountry = true;
            // Postal codes must match exactly unless inexact matching is turned on.
            InexactMatch = false;
        }

        /// <summary>
        /// Initializes a new instance of the CompareAddressOptions class.
        /// </summary>
        /// <param name="includeRecipient">Indicates whether the recipient should be included
        /// when comparing two Address objects.</param>
        /// <param name="deliveryLineOptions">CompareDeliveryLineOptions controlling how
        /// the DeliveryLine objects are compared.</param>
        /// <param name="includeCity">Indicates whether the city should be included
        /// when comparing two Address objects.</param>
        /// <param name="includeStateProvince">Indicates whether the state/province should be included
        /// when comparing two Address objects.</param>
        /// <param name="includePostalCode">Indicates whether the postal code should be included
        /// when comparing two Address objects.</param>
        /// <param name="includeCountry">Indicates whether the country should be included
        /// when comparing two Address objects.</param>
        /// <param name="inexactMatch">Indicates whether an inexact match on the postal code is accepted.
        /// Only used when both addresses are US addresses.</param>
        public CompareAddressOptions(bool includeRecipient, CompareDeliveryLineOptions deliveryLineOptions, bool includeCity,
            bool includeStateProvince, bool includePostalCode, bool includeCountry, bool inexactMatch)
        {
            IncludeRecipient = includeRecipient;
            // Stored as given, with no null check on deliveryLineOptions.
            DeliveryLineOptions = deliveryLineOptions;
            IncludeCity = includeCity;
            IncludeStateProvince = includeStateProvince;
            IncludePostalCode = includePostalCode;
            IncludeCountry = includeCountry;
            InexactMatch = inexactMatch;
        }

        #endregion
    }
}
