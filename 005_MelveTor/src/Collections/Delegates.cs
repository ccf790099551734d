/*
 * Handler signatures for list add (with index), remove and change notices.
 */
namespace MelveTor.Collections
{
    public delegate void ListAddEventHandler<T>(T item, int index);
    public delegate void ListRemoveEventHandler<T>(T item);
    public delegate void ListChangedEventHandler<T>();
}
