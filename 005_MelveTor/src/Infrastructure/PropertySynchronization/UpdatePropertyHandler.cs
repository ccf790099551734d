/*
 * Generic handler taking one args object; both type parameters must implement
 * IPropertySynchronizable.
 */
namespace MelveTor.Infrastructure.PropertySynchronization
{
    public delegate void UpdateSynchronizedPropertyHandler<T1, T2>(UpdateSynchronizedPropertyHandlerArgs<T1, T2> args)
        where T1 : IPropertySynchronizable
        where T2 : IPropertySynchronizable;
}
