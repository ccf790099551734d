using System;
namespace MelveTor.Infrastructure.DataValidation {
    using System.Collections.Generic;

    /// <summary>
    /// Contains information about any validation errors derived from a validation operation
    /// </summary>
    public class DataValidationResult {
        /// <summary>
        /// The member names are copied into a new list, so later changes to either result do not
        /// affect the other.
        /// </summary>
        public DataValidationResult( DataValidationResult otherResult )
            : this( otherResult.ErrorMessage, otherResult.MemberNames ) { }

        /// <summary>
        /// An empty message means this result reports Success.
        /// </summary>
        public DataValidationResult()
            : this( string.Empty, new List<string>() ) {
        }

        public DataValidationResult( string errorMessage )
            : this( errorMessage, new List<string>() ) {
        }

        /// <summary>
        /// memberNames is enumerated and copied, so it must not be null.
        /// </summary>
        public DataValidationResult( string errorMessage, IEnumerable<string> memberNames ) {
            ErrorMessage = errorMessage;
            MemberNames = new List<string>();
            foreach( var memberName in memberNames )
                MemberNames.Add( memberName );
        }

        /// <summary>
        /// Determines if there was a success
        /// </summary>
        public bool Success {
            // Success depends only on the message. A null or empty message counts as success even
            // when member names are present.
            get { return ErrorMessage.IsNullOrEmpty(); }
        }

        /// <summary>
        /// Gets the error message associated with the validation operation
        /// </summary>
        public string ErrorMessage { get; private set; }

        /// <summary>
        /// Gets the list of property names associated the validation operation.
        /// <example>
        /// A property might be a zipcode or a state, representative of a valid versus invalid state.
        /// </example>
        /// </summary>
        public ICollection<string> MemberNames { get; private set; }
    }
}
