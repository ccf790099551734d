/*
 * Identifies which of two synchronized objects is meant: Object1 or Object2.
 */
namespace MelveTor.Infrastructure.PropertySynchronization
{
    public enum SynchronizedObjectType
    {
        Object1,
        Object2
    }
}
