/*
 * Business-object contract that adds a long Id and validation on top of data-row and
 * property-synchronization behavior.
 */
using System.Collections.Generic;
using System.ComponentModel;
using MelveTor.Infrastructure.PropertySynchronization;
using MelveTor.Infrastructure.DataValidation;

namespace MelveTor.Infrastructure
{
    public interface IBusinessObject : IDataRowObject, IPropertySynchronizable, INotifyPropertyChanged
    {
        long Id { get; set; }
        /// <summary>
        /// Takes a caller-supplied collection for validation results alongside its bool answer.
        /// </summary>
        bool TryValidate(ICollection<DataValidationResult> validationResults);
    }
}
