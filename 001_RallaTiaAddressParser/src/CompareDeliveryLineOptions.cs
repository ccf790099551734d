namespace RallaTia.AddressParser
{
    /// <summary>
    /// Controls which DeliveryLine components are used when comparing 
    /// two DeliveryLine objects
    /// </summary>
    public class CompareDeliveryLineOptions
    {
        #region properties

        /// <summary>
        /// Gets or sets a value indicating whether the street number should be included
        /// when comparing two DeliveryLine objects
        /// </summary>
        public bool IncludeStreetNumber { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the pre-directional should be included
        /// when comparing two DeliveryLine objects
        /// </summary>
        public bool IncludePreDirectional { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the street name should be included
        /// when comparing two DeliveryLine objects
        /// </summary>
        public bool IncludeStreetName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the street suffix should be included
        /// when comparing two DeliveryLine objects
        /// </summary>
        public bool IncludeSuffix { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the post directional should be included
        /// when comparing two DeliveryLine objects
        /// </summary>
        public bool IncludePostDirectional { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the unit type should be included
        /// when comparing two DeliveryLine objects
        /// </summary>
        public bool IncludeUnitType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the unit number should be included
        /// when comparing two DeliveryLine objects
        /// </summary>
        public bool IncludeUnitNumber { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether an inexact match is accepted.
        /// For example, if you are only comparing the city and state, you would
        /// use an inexact match
        /// </summary>
        public bool InexactMatch { get; set; }

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the CompareDeliveryLineOptions class.  All IncludeXXX 
        /// properties are set to true and InexactMatch is set to false.
        /// </summary>
        public CompareDeliveryLineOptions()
        {
            // The default compares every delivery-line part exactly. Turning a flag off drops that
            // part from the comparison.
            IncludeStreetNumber = true;
            IncludePreDirectional = true;
            IncludeStreetName = true;
            IncludeSuffix = true;
            IncludePostDirectional = true;
            IncludeUnitType = true;
            IncludeUnitNumber = true;
            // With this set to false, only an exact match of the included parts counts as equal.
            InexactMatch = false;
        }

        /// <summary>
        /// Initializes a new instance of the CompareDeliveryLineOptions class using
        /// the supplied values.
        /// </summary>
        /// <param name="includeStreetNumber">Indicates whether the street number should be included
        /// when comparing two DeliveryLine objects.</param>
        /// <param name="includePreDirectional">Indicates whether the pre-directional should be included
        /// when comparing two DeliveryLine objects.</param>
        /// <param name="includeStreetName">Indicates whether the street name should be included
        /// when comparing two DeliveryLine objects.</param>
        /// <param name="includeSuffix">Indicates whether the street suffix should be included
        /// when comparing two DeliveryLine objects.</param>
        /// <param name="includePostDirectional">Indicates whether the post directional should be included
        /// when comparing two DeliveryLine objects.</param>
        /// <param name="includeUnitType">Indicates whether the unit type should be included
        /// when comparing two DeliveryLine objects.</param>
        /// <param name="includeUnitNumber">Indicates whether the unit number should be included
        /// when comparing two DeliveryLine objects</param>
        /// <param name="inexactMatch">Indicates whether an inexact match is accepted.</param>
        public CompareDeliveryLineOptions(bool includeStreetNumber, bool includePreDirectional, bool includeStreetName, bool includeSuffix,
            bool includePostDirectional, bool includeUnitType, bool includeUnitNumber, bool inexactMatch)
        {
            // The values are stored exactly as given. No flag depends on another.
            IncludeStreetNumber = includeStreetNumber;
            IncludePreDirectional = includePreDirectional;
            IncludeStreetName = includeStreetName;
            IncludeSuffix = includeSuffix;
            IncludePostDirectional = includePostDirectional;
            IncludeUnitType = includeUnitType;
            IncludeUnitNumber = includeUnitNumber;
            InexactMatch = inexactMatch;
        }

        #endregion
    }
}
