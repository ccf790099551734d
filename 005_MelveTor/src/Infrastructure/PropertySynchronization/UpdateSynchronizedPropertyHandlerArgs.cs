namespace MelveTor.Infrastructure.PropertySynchronization {
    /// <summary>
    /// Provides data needed for a synchronized object to handle it's own property updates
    /// </summary>
    /// <typeparam name="T1"></typeparam>
    /// <typeparam name="T2"></typeparam>
    public class UpdateSynchronizedPropertyHandlerArgs<T1, T2>
        where T1 : IPropertySynchronizable
        where T2 : IPropertySynchronizable {
        /// <summary>
        /// Initialize a new UpdateSynchronizedPropertyHandlerArgs event argument class
        /// </summary>
        /// <param name="object1">The first object in the synchronized object pair</param>
        /// <param name="object2">The second object in the synchronized object pair</param>
        /// <param name="changedPropertyName">The name of the property that has been changed triggering the need for synchronization</param>
        /// <param name="objectChangedType">Denotes who triggered the need for property synchronization</param>
        public UpdateSynchronizedPropertyHandlerArgs(T1 object1, T2 object2, string changedPropertyName, SynchronizedObjectType objectChangedType) {
            Object1 = object1;
            Object2 = object2;
            ChangedPropertyName = changedPropertyName;
            // ObjectChangedType names the side that changed. The other side is the one the
            // synchronizer writes unless Handled is set.
            ObjectChangedType = objectChangedType;
            // Handled starts false, so the synchronizer copies the value unless a subscriber sets
            // it to true.
            Handled = false;
        }

        /// <summary>
        /// Gets the first object in the synchronized object pair
        /// </summary>
        public T1 Object1 { get; private set; }
        /// <summary>
        /// Gets the second object in the synchronized object pair
        /// </summary>
        public T2 Object2 { get; private set; }
        /// <summary>
        /// Denotes who triggered the need for property synchronization
        /// </summary>
        public SynchronizedObjectType ObjectChangedType { get; private set; }
        /// <summary>
        /// Gets the name of the property that has been changed triggering the need for synchronization
        /// </summary>
        public string ChangedPropertyName { get; private set; }
        /// <summary>
        /// Gets OR Sets a value indicating whether or not the consumer of this event has already handled the update.
        /// This should only be set to <c>True</c> by inteded consumers of this event who need the object's properties to change
        /// outside of the goals of the property synchronizer class.
        /// 
        /// When <c>True</c> the property synchronizer will not update the other object itself.
        /// </summary>
        public bool Handled { get; set; }
    }
    
}
