/*
 * Sender-plus-args handler signature for notifications that a property value was set.
 */
namespace MelveTor.Infrastructure.PropertySynchronization
{
    public delegate void PropertyValueSetEventHandler(object sender, PropertyValueSetEventArgs e);
}
