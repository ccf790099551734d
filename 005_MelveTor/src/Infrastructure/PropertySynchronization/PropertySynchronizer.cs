/*
 * Keeps two IPropertySynchronizable objects in step. When either object raises PropertyChanged,
 * its new value is read and written to the other object under the same property name. Handlers are
 * detached during that write so it cannot bounce back, and they are reattached in a finally block.
 * Subscribers to UpdateSynchronizedProperty are called first and can set Handled to take over the
 * update, in which case the copy is skipped. Dispose or the finalizer detaches both handlers once.
 */
using System;
using System.ComponentModel;

namespace MelveTor.Infrastructure.PropertySynchronization {
    /// <summary>
    /// PropertySynchronizer provides a model to synchronize in memory properties
    /// between two IPropertySyncronizable objects.
    /// 
    /// This class can syncronize properties between two objects.
    /// </summary>
    /// <typeparam name="T1">An IPropertySynchronizable type</typeparam>
    /// <typeparam name="T2">A IPropertySynchronizable type</typeparam>
    public class PropertySynchronizer<T1,T2> :IDisposable
        where T1 : IPropertySynchronizable
        where T2 : IPropertySynchronizable {

        #region Fields
        private bool disposed;
        #endregion

        #region Construct and Destruct

        public PropertySynchronizer( T1 object1, T2 object2 ) {
            if( object1 == null ) throw new ArgumentNullException( "object1" );
            if( object2 == null ) throw new ArgumentNullException( "object2" );

            Object1 = object1;
            Object2 = object2;

            // Both properties must be assigned before this call because registration touches both
            // objects.
            RegisterNotificationEvents();
        }


        ~PropertySynchronizer() {
            Dispose( false );
        }

        #region IDisposable Overrides
        /// <summary>
        /// Disposes of resources used by object memory
        /// </summary>
        public void Dispose() {
            Dispose( true );
            GC.SuppressFinalize( this );
        }
        #endregion

        #region Private Methods
        private void RegisterNotificationEvents() {
            // Unregistering first means a repeated call, such as the one in each handler's finally
            // block, never attaches a handler twice.
            UnregisterNotificationEvents();

            Object1.PropertyChanged += Object1_PropertyChanged;
            Object2.PropertyChanged += Object2_PropertyChanged;
        }

        private void UnregisterNotificationEvents() {
            if( Object1 != null ) Object1.PropertyChanged -= Object1_PropertyChanged;
            if( Object2 != null ) Object2.PropertyChanged -= Object2_PropertyChanged;
        }

        /// <summary>
        /// This is the single point where a value is actually copied across; on a DataRow adapter,
        /// an unknown or read-only column makes it a no-op.
        /// </summary>
        private void UpdateSynchronizedObject( IPropertySynchronizable destinationObject, string destinationPropertyName, object destinationValue ) {
            destinationObject.SetPropertyValue( destinationPropertyName, destinationValue );
        }

        private void Dispose( bool disposing ) {
            if( !disposed ) {
                UnregisterNotificationEvents();
                disposed = true;
            }
        }

        #endregion

        #endregion

        public T1 Object1 { get; private set; }
        public T2 Object2 { get; private set; }

        #region Event Handlers
        /// <summary>
        /// Invoked when the property on the object should be updatd in order to maintain synchronization
        /// </summary>
        public event UpdateSynchronizedPropertyHandler<T1, T2> UpdateSynchronizedProperty;
        #endregion

        private void Object2_PropertyChanged( object sender, PropertyChangedEventArgs e ) {
            var propertyName = e.PropertyName;
            // The value is captured before any UpdateSynchronizedProperty subscriber runs, so the
            // copy reflects the state at the time of the change.
            var value = Object2.GetPropertyValue( e.PropertyName );

            // Without detaching, writing to Object1 would raise Object1's PropertyChanged, which
            // would write back to Object2 and loop. Any change a subscriber makes while detached
            // is not propagated.
            UnregisterNotificationEvents();
            try {
                var updateSynchronizedObject = UpdateSynchronizedProperty;
                if( updateSynchronizedObject != null ) {
                    // SynchronizedObjectType.Object2 tells subscribers that this change came from
                    // the second object.
                    var eventArgs = new UpdateSynchronizedPropertyHandlerArgs<T1, T2>( Object1, Object2, e.PropertyName, SynchronizedObjectType.Object2 );
                    updateSynchronizedObject( eventArgs );

                    // Returning inside the try block still runs the finally block, so the handlers
                    // are reattached.
                    if( eventArgs.Handled ) return;
                }

                UpdateSynchronizedObject( Object1, propertyName, value );
            }
            finally {
                // Handlers are reattached even when a subscriber or SetPropertyValue throws.
                RegisterNotificationEvents();
            }

        }

        /// <summary>
        /// This mirrors Object2_PropertyChanged with the direction reversed: the change comes from
        /// Object1 and is copied into Object2.
        /// </summary>
        private void Object1_PropertyChanged( object sender, PropertyChangedEventArgs e ) {
            var propertyName = e.PropertyName;
            var value = Object1.GetPropertyValue( e.PropertyName );

            UnregisterNotificationEvents();
            try {
                var updateSynchronizedObject = UpdateSynchronizedProperty;
                if( updateSynchronizedObject != null ) {
                    var eventArgs = new UpdateSynchronizedPropertyHandlerArgs<T1, T2>( Object1, Object2, e.PropertyName, SynchronizedObjectType.Object1 );
                    updateSynchronizedObject( eventArgs );

                    if( eventArgs.Handled ) return;
                }

                UpdateSynchronizedObject( Object2, propertyName, value );
            }
            finally {
                RegisterNotificationEvents();
            }

        }

    }
}
