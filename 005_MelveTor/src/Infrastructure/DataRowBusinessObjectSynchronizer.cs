using System;
using System.Data;
using MelveTor.Infrastructure.PropertySynchronization;

namespace MelveTor.Infrastructure
{
	/// <summary>
	/// Multi-binding synchronization class that allows you to associate a data row object
	///  with an object that implements the <see cref="IDataRowObject" /> interface so that
	///  changes to the row will be reflected in the object, and changes to the object
	///  will be reflected in the row.
	/// </summary>
	/// <typeparam name="T">The business object type.</typeparam>
	public class DataRowBusinessObjectSynchronizer<T> : IDisposable where T : IDataRowObject
	{
		private readonly DataRowPropertySynchronizationAdapter rowSynchronizationAdapter;
		private readonly PropertySynchronizer<T , DataRowPropertySynchronizationAdapter> propertySynchronizer;
		private bool disposed;
		private DataTable dataTable;
		/// <summary>
		/// Gets the data row.
		/// </summary>
		/// <value>
		/// The data row.
		/// </value>
		public DataRow DataRow { get; private set; }
		/// <summary>
		/// Gets the business object to synchronize with the data row.
		/// </summary>
		/// <value>
		/// The business object.
		/// </value>
		public T BusinessObject { get; private set; }
		/// <summary>
		/// Initializes a new instance of the <see cref="DataRowBusinessObjectSynchronizer{T}"/> class.
		/// </summary>
		/// <param name="businessObject">The business object.</param>
		/// <param name="dataRow">The data row.</param>
		/// <param name="initialSynchronizationMode">Initial synchronization mode.  Updates the class
		/// with the rows values or updates the row with the classes values.</param>
		/// <exception cref="System.ArgumentNullException">
		/// businessObject
		/// or
		/// dataRow
		/// </exception>
		public DataRowBusinessObjectSynchronizer( T businessObject , DataRow dataRow , InitialSynchronizationMode initialSynchronizationMode )
		{
			if( businessObject == null )
			{
				throw new ArgumentNullException( "businessObject" );
			}
			if( dataRow == null )
			{
				throw new ArgumentNullException( "dataRow" );
			}
			// Both properties are set before the initial copy, because the copy reads them and the
			// adapter below wraps this.DataRow.
			this.DataRow = dataRow;
			this.BusinessObject = businessObject;
			// Any mode other than these two leaves both sides unchanged at start.
			if( initialSynchronizationMode == InitialSynchronizationMode.DataRowToBusinessObject )
			{
				this.BusinessObject.UpdatePropertiesFromDataRow( dataRow );
			}
			else if( initialSynchronizationMode == InitialSynchronizationMode.BusinessObjectToDataRow )
			{
				this.BusinessObject.UpdateDataRowFromProperties( dataRow );
			}
			// The synchronizer is built and subscribed only after the initial copy, so changes
			// made by that copy never reach the handler below.
			this.rowSynchronizationAdapter = new DataRowPropertySynchronizationAdapter( this.DataRow );
			// Cached so column lookups for each change do not go through the row.
			this.dataTable = dataRow.Table;
			propertySynchronizer = new PropertySynchronizer<T, DataRowPropertySynchronizationAdapter>( this.BusinessObject , this.rowSynchronizationAdapter );
			propertySynchronizer.UpdateSynchronizedProperty += propertySynchronizer_UpdateSynchronizedProperty;
		}

		/// <summary>
		/// Finalizes an instance of the <see cref="DataRowBusinessObjectSynchronizer{T}"/> class.
		/// </summary>
		~DataRowBusinessObjectSynchronizer()
		{
			Dispose( false );
		}

		/// <summary>
		/// Releases all resource used by this <see cref="DataRowBusinessObjectSynchronizer{T}"/> object.
		/// </summary>
		public void Dispose()
		{
			Dispose( true );
			GC.SuppressFinalize( this );
		}

		/// <summary>
		/// Releases the unmanaged resources used by this <see cref="DataRowBusinessObjectSynchronizer{T}"/> object
		/// and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">True to release both managed and unmanaged resources; false to release
		/// only unmanaged resources.</param>
		private void Dispose( bool disposing )
		{
			if( !disposed )
			{
				// Also runs from the finalizer, where the constructor may have thrown before this
				// field was set.
				if( propertySynchronizer != null )
				{
					propertySynchronizer.UpdateSynchronizedProperty -= propertySynchronizer_UpdateSynchronizedProperty;
				}
				// If disposing equals true, dispose all managed 
				// and unmanaged resources. 
				if( disposing )
				{
					// Dispose managed resources.
					propertySynchronizer.Dispose();
					this.rowSynchronizationAdapter.Dispose();
				}
				// Later Dispose calls do nothing.
				disposed = true;
			}
		}

		/// <summary>
		/// Called when a business object needs to update one of its properties
		///  with a data row value.  Setting handled to true will cancel all
		/// other handlers from attempting to update the property.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="value">The data row value.</param>
		/// <param name="handled">Whether the update has already been handled.</param>
		protected virtual void UpdatePropertiesFromSynchronizedDataRow( string propertyName , object value , ref bool handled )
		{
			// The first handler to run wins and later ones do nothing.
			if( handled )
			{
				return;
			}
			handled = true;
			this.BusinessObject.SetPropertyValueFromDataRow( propertyName , value );
		}

		/// <summary>
		/// Called when a business object needs to update a data row value
		/// from one of its properties.  Setting handled to true will cancel all
		/// other handlers from attempting to update the row value.
		/// </summary>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="value">The property value.</param>
		/// <param name="handled">Whether the update has already been handled.</param>
		protected virtual void UpdateSynchronizedDataRowFromProperty( string propertyName , object value , ref bool handled )
		{
			if( handled )
			{
				return;
			}
			// A property with no matching column is ignored and handled stays false, so another
			// handler may still take it.
			if( !dataTable.Columns.Contains( propertyName ) )
			{
				return;
			}
			var dataColumn = dataTable.Columns[ propertyName ];
			handled = true;
			this.BusinessObject.SetDataRowDataColumnValue( this.DataRow , dataColumn , value );
		}

		/// <summary>
		/// Event handler that is called when either a data row or business object need
		///  to update each others property values
		/// </summary>
		/// <param name="args">The <see cref="UpdateSynchronizedPropertyHandlerArgs"/>
		/// instance containing the event data.</param>
		private void propertySynchronizer_UpdateSynchronizedProperty( UpdateSynchronizedPropertyHandlerArgs<T , DataRowPropertySynchronizationAdapter> args )
		{
			var handled = false;
			// Object1 is the business object and Object2 the row adapter, following the argument
			// order used at construction.
			if( args.ObjectChangedType == SynchronizedObjectType.Object1 )
			{
				var value = this.BusinessObject.GetPropertyValue( args.ChangedPropertyName );
				this.UpdateSynchronizedDataRowFromProperty( args.ChangedPropertyName , value , ref handled );
			}
			else if( args.ObjectChangedType == SynchronizedObjectType.Object2 )
			{
				var value = this.rowSynchronizationAdapter.GetPropertyValue( args.ChangedPropertyName );
				this.UpdatePropertiesFromSynchronizedDataRow( args.ChangedPropertyName , value , ref handled );
			}
			// Tells the synchronizer whether this side applied the change.
			args.Handled = handled;
		}
	}
}
