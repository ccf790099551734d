/*
 * Carries a property name and the value assigned to it; both can be changed after construction.
 */
namespace MelveTor.Infrastructure.PropertySynchronization
{
    public class PropertyValueSetEventArgs
    {
        public string PropertyName { get; set; }
        public object Value { get; set; }
        public PropertyValueSetEventArgs( string propertyName, object value )
        {
            PropertyName = propertyName;
            Value = value;
        }
    }
}
