/*
 * Name-based property get and set, plus change notification, for objects kept in sync.
 */
using System.ComponentModel;

namespace MelveTor.Infrastructure.PropertySynchronization
{
    public interface IPropertySynchronizable : INotifyPropertyChanged
    {
        object GetPropertyValue(string propertyName);
        void SetPropertyValue(string propertyName, object value);
    }
}
