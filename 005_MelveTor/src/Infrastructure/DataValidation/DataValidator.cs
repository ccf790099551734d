using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace MelveTor.Infrastructure.DataValidation
{
    /// <summary>
    /// Validates an object against the data annotations on its properties.
    /// </summary>
    public static class DataValidator
    {
        /// <summary>
        /// Adds one result for each failed rule; false when any rule failed.
        /// </summary>
        public static bool TryValidateObject(object instance, ICollection<DataValidationResult> validationResults)
        {
            var results = new List<ValidationResult>();
            bool success = Validator.TryValidateObject(instance, new ValidationContext(instance, null, null), results, true);
            foreach (var result in results)
                validationResults.Add(new DataValidationResult(result.ErrorMessage, result.MemberNames));
            return success;
        }
    }
}
