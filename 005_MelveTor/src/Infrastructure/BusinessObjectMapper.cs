using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Data;
using System.Reflection.Emit;
using System;
using System.Reflection;
using Microsoft.SqlServer.Management.Common;

namespace MelveTor.Infrastructure
{
	public class BusinessObjectMapper
	{
 
		protected delegate object MapBusinessObject(SqlDataReader dr);
		protected delegate object MapBusinessObjectFromDataRow(DataRow dataRow);
		protected delegate object UpdateBusinessObjectFromDataRow(DataRow dataRow, object entity);

		protected static ConcurrentDictionary<BusinessObjectMapKey, MapBusinessObject> dataReaderMappingCache = new ConcurrentDictionary<BusinessObjectMapKey, MapBusinessObject>();
		protected static ConcurrentDictionary<BusinessObjectMapKey, MapBusinessObjectFromDataRow> dataRowMappingCache = new ConcurrentDictionary<BusinessObjectMapKey, MapBusinessObjectFromDataRow>();
		protected static ConcurrentDictionary<BusinessObjectMapKey, UpdateBusinessObjectFromDataRow> updateFromDataRowMappingCache = new ConcurrentDictionary<BusinessObjectMapKey, UpdateBusinessObjectFromDataRow>();

		/// <summary>
		/// The "Item" property (the item-referencing get-method) of the SqlDataReader class.
		/// </summary>
		/// <remarks>http://reflectionemit.com/chapter5.htm</remarks>
		private static readonly MethodInfo getValueMethod = typeof(SqlDataReader).GetMethod("get_Item", new Type[] { typeof(int) });
		private static readonly MethodInfo isDBNullMethod = typeof(SqlDataReader).GetMethod("IsDBNull", new Type[] { typeof(int) });
		private static readonly MethodInfo getDataRowValueMethod = typeof(DataRow).GetMethod("get_Item", new Type[] { typeof(int) });
		private static readonly MethodInfo isDataRowNullMethod = typeof(DataRow).GetMethod("IsNull", new Type[] { typeof(int) });
		public static readonly MethodInfo setDictionaryValueMethod = typeof(Dictionary<string, object>).GetMethod("set_Item", new Type[] { typeof(string), typeof(object) }); 

		/// <summary>
		/// Used to acquire model objects from data stored in a SQLDataReader
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="dr"></param>
		/// <returns></returns>
		public static IList<T> MapToBusinessObjects<T>(SqlDataReader dr) where T : IDataRowObject
		{
			var businessObject = (IList<T>)Activator.CreateInstance(typeof(List<T>));
			while (dr.Read())
			{
				// The mapping is looked up inside the loop, once per row; the key is built from
				// the reader's column names each time, but the generated delegate comes from the
				// cache after the first row.
				var mappingMethod = GetEntityTypeMapping<T>(dr);
				var tgsEntity = mappingMethod(dr);

				// The cast always succeeds because the dynamic method returns a new instance of
				// exactly T.
				businessObject.Add((T)tgsEntity);
			}
			return businessObject;
		}

		/// <summary>
		/// Used to acquire model objects from data stored in a DataTable
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="table"></param>
		/// <returns></returns>
		public static IList<T> MapToBusinessObjects<T>(DataTable table) where T : IDataRowObject
		{
			IList<T> retVal = (IList<T>)Activator.CreateInstance(typeof(List<T>));
			foreach (DataRow row in table.Rows)
			{
				// Rows that RowIsReadable rejects are skipped, so the result can hold fewer items
				// than table.Rows.
				if (row.RowIsReadable())
					retVal.Add(MapToBusinessObject<T>(row));
			}
			return retVal;
		}

		public static IList MapToBusinessObjects(Type dataRowObjectType, DataTable table)
		{

			Type listType = typeof(List<>).MakeGenericType(new[] { dataRowObjectType });
			IList retVal = Activator.CreateInstance(listType) as IList;
			foreach (DataRow row in table.Rows)
			{
				if (row.RowIsReadable())
				{
					retVal.Add(MapToBusinessObject(dataRowObjectType, row));
				}
			}
			return retVal;
		}

		/// <summary>
		/// Maps a list of Model objects.
		/// </summary>
		/// <param name="dataRowObjectType"></param>
		/// <param name="readableDataRows"></param>
		/// <returns></returns>
		public static IList MapToBusinessObjects(Type dataRowObjectType, DataRow[] readableDataRows)
		{
			Type listType = typeof(List<>).MakeGenericType(new[] { dataRowObjectType });
			IList retVal = Activator.CreateInstance(listType) as IList;
			// A null array gives an empty list rather than an exception; the DataTable overloads
			// do not have this check.
			if (readableDataRows == null) return retVal;

			foreach (var row in readableDataRows)
			{
				if (row.RowIsReadable())
				{
					retVal.Add(MapToBusinessObject(dataRowObjectType, row));
				}
			}
			return retVal;
		}

		public static T MapToBusinessObject<T>(DataRow row) where T : IDataRowObject
		{
			return (T)MapToBusinessObject(typeof(T), row);
		}

		public static void UpdateBusinessObjectTyped<T>(T businessObject, DataRow row) where T : IDataRowObject
		{
			UpdateBusinessObjectFromRow(typeof(T), businessObject, row);
		}

		public static void UpdateBusinessObject(object businessObject, DataRow row)
		{
			var entityType = businessObject.GetType();
			// Checked on the runtime type, so a subclass instance gets its own mapping, keyed by
			// that subclass.
			if (!typeof(IDataRowObject).IsAssignableFrom(entityType))
			{
				throw new InvalidArgumentException("entityType must implement IDataRowObject");
			}

			UpdateBusinessObjectFromRow(entityType, businessObject, row);
		}

		private static MapBusinessObject GetEntityTypeMapping<T>(SqlDataReader dr) where T : IDataRowObject
		{
			return GetEntityTypeMapping(typeof(T), dr);
		}
		
		protected static List<object> MapToBusinessObjects(Type entityType, DataTable table, ConcurrentDictionary<BusinessObjectMapKey, MapBusinessObjectFromDataRow> dataRowCache = null)
		{
			if (!typeof(IDataRowObject).IsAssignableFrom(entityType))
			{
				throw new InvalidArgumentException("entityType must implement IDataRowObject");
			}

			// Rows that are not readable are filtered out first; the optional cache lets a caller
			// keep mappings apart from the shared static cache.
			return table.AsEnumerable().Where(o => o.RowIsReadable()).Select(o => (object)MapToBusinessObject(entityType, o, dataRowCache)).ToList();
		}

		protected static dynamic MapToBusinessObject(Type entityType, DataRow row, ConcurrentDictionary<BusinessObjectMapKey, MapBusinessObjectFromDataRow> dataRowCache = null)
		{
			if (!typeof(IDataRowObject).IsAssignableFrom(entityType))
			{
				throw new InvalidArgumentException("Type T must implement IDataRowObject");
			}

			MapBusinessObjectFromDataRow mappingMethod = GetEntityTypeMapping(entityType, row, dataRowCache);
			return mappingMethod(row);
		}

		protected static void UpdateBusinessObjectFromRow(Type entityType, object entity, DataRow row, ConcurrentDictionary<BusinessObjectMapKey, UpdateBusinessObjectFromDataRow> dataRowCache = null)
		{
			if (!typeof(IDataRowObject).IsAssignableFrom(entityType))
			{
				throw new InvalidArgumentException("Type T must implement IDataRowObject");
			}

			// The entity is only used to pick the delegate through its type; the delegate then
			// writes into the same instance, so null columns keep the entity's current values.
			UpdateBusinessObjectFromDataRow mappingMethod = GetEntityTypeUpdateMapping(entityType, entity, row, dataRowCache);
			mappingMethod(row, entity);
		}

		#region MapToBusinessObject from DataReader
		/// <summary>
		/// Method to generate a mapping method for mapping from DataReader to EntityType.
		/// http://reflectionemit.com/chapter4.htm
		/// 
		/// Also check out http://www.codeproject.com/KB/cs/orm_cs.aspx
		/// 
		/// </summary>
		/// <remarks>Special thanks to http://reflectionemit.com </remarks>
		/// <param name="entityType">The object type that we are generating a mapping method for</param>
		/// <param name="dr">A data reader that contains the mapping of coluimns to properties</param>
		/// <returns></returns>
		protected static MapBusinessObject GetEntityTypeMapping(Type entityType, SqlDataReader dr, ConcurrentDictionary<BusinessObjectMapKey, MapBusinessObject> dataReaderCache = null)
		{
			//use the static cache if a custom cache is not provided
			if (dataReaderCache == null)
			{
				dataReaderCache = BusinessObjectMapper.dataReaderMappingCache;
			}

			MapBusinessObject mappingMethod;
			// The key holds the column names in order plus the entity type, so readers with the
			// same columns in a different order get separate delegates, because the ordinals are
			// built into the IL.
			BusinessObjectMapKey mapKey = new BusinessObjectMapKey(dr, entityType);

			// Two threads that miss at once both build a delegate; the last write wins, and both
			// delegates do the same thing.
			if (!dataReaderCache.TryGetValue(mapKey, out mappingMethod))
			{
				// Create a new dynamic method 
				DynamicMethod dm = new DynamicMethod("DynamicCreate", entityType, new Type[] { typeof(SqlDataReader) }, entityType, true);

				//Creates an IL generator to emit code into the method
				ILGenerator generator = dm.GetILGenerator();
				//Declare a temporary object with the EntityType as the type
				LocalBuilder entityInstance = generator.DeclareLocal(entityType);

				//Populate the local with a new instance of the EntityType
				generator.Emit(OpCodes.Newobj, entityType.GetConstructor(Type.EmptyTypes));

				//Put the new instance onto the stack
				generator.Emit(OpCodes.Stloc, entityInstance);

				PropertyInfo extendedDataPropertyInfo = null;

				// Generate the il for processing the dataReader row
				for (int dataReaderOrdinal = 0; dataReaderOrdinal < dr.VisibleFieldCount; dataReaderOrdinal++)
				{
					//get property on EntityType for SqlReader Field
					PropertyInfo pi = entityType.GetProperty(dr.GetName(dataReaderOrdinal), BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance);

					//Define a label that can be jumped to if the underlying value in the db is Null
					Label nextField = generator.DefineLabel();

					//Check that the property exists on the object and that the property has a 'set' method (make sure we can write to it)
					if (pi != null && pi.GetSetMethod(true) != null)
					{
						//Put the DataReader onto the top of the stack
						generator.Emit(OpCodes.Ldarg_0);

						//Put the DataReader FieldOrdinal onto the top of the stack and cast it as an integer
						generator.Emit(OpCodes.Ldc_I4, dataReaderOrdinal);

						//compare the prop with the null value passed in
						generator.Emit(OpCodes.Callvirt, isDBNullMethod);

						//Jump to nextField label if the value stored in the database is null
						generator.Emit(OpCodes.Brtrue, nextField);

						#region set value to the field
						//Put the instance of the object we are populating on the stack
						generator.Emit(OpCodes.Ldloc, entityInstance);

						//Put the data Reader onto the top of the stack;
						generator.Emit(OpCodes.Ldarg_0);

						//Put the data reader ordinal onto the top of the stack and cast it as an int
						generator.Emit(OpCodes.Ldc_I4, dataReaderOrdinal);

						// call Get() for the Data Reader Field
						generator.Emit(OpCodes.Callvirt, getValueMethod);

						/***
						 * WORKAROUND - https://connect.microsoft.com/VisualStudio/feedback/details/388784/invocationexception-when-dynamically-assigning-nullable-enum-using-il
						 * Cast the result of the .Get() call to the PropertyType (which is a nullable property for nullable types)
						 * to satisfy type checking in the CLR... Doing this, we avoid having the CLR do a type check before passing
						 * the value into the 'set' for the property (which blows up as reported [ see KB: 834368 ] and confirmed by Microsoft)
						 * http://support.microsoft.com/kb/834368/en-us?sd=rss&spid=3194
						 * 
						 * I added special handling for nullable properties 
						 */
						if (pi.PropertyType.IsGenericType && pi.PropertyType.GetGenericTypeDefinition().Equals(typeof(Nullable<>)))
						{
							Type undulyingEnumType = Nullable.GetUnderlyingType(pi.PropertyType);
							if (!undulyingEnumType.IsEnum)
							{
								// For nullable non-enum properties the boxed value is unboxed
								// straight to Nullable<X>, which the runtime accepts when the box
								// holds an X; null never reaches here because of the branch above.
								generator.Emit(OpCodes.Unbox_Any, pi.PropertyType);
							}
							else //handle nullable enums
							{
								// The value is unboxed as the column's own type, then wrapped with
								// the Nullable constructor taking the enum; this works when the
								// column type and the enum's underlying type share a layout, such
								// as an int column for an int-based enum.
								generator.Emit(OpCodes.Unbox_Any, dr.GetFieldType(dataReaderOrdinal));
								generator.Emit(OpCodes.Newobj, pi.PropertyType.GetConstructor(new Type[] { undulyingEnumType }));
							}
						}
						else
						{
							// Plain properties are unboxed as the reader's field type, so the
							// property type must equal the column type exactly: an int column
							// cannot fill a long property, and the mismatch fails when the
							// delegate runs, not when it is built.
							generator.Emit(OpCodes.Unbox_Any, dr.GetFieldType(dataReaderOrdinal));
						}

						// call the 'set' for the property on EntityType
						generator.Emit(OpCodes.Callvirt, pi.GetSetMethod(true));
						#endregion

						// jump to here if the property does not exist or the value stored in the db is null
						generator.MarkLabel(nextField);
					}
					//this data row field does not map to a property... so we'll shove it into the extendedRowData property on the businessObject
					else
					{
						// The ExtendedRowData lookup happens once per mapping, on the first
						// unmatched column; if the type has no such property the next step throws
						// while the IL is being built.
						if (extendedDataPropertyInfo == null)
						{
							extendedDataPropertyInfo = entityType.GetProperty("ExtendedRowData", BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance);
						}

						//Put the instance of the object we are populating on the stack
						generator.Emit(OpCodes.Ldloc, entityInstance);

						//get the dictionary reference to stuff the column into
						generator.Emit(OpCodes.Callvirt, extendedDataPropertyInfo.GetGetMethod());

						//put column name onto the stack
						generator.Emit(OpCodes.Ldstr, dr.GetName(dataReaderOrdinal));

						//Put the data Reader onto the top of the stack;
						generator.Emit(OpCodes.Ldarg_0);

						//Put the data reader ordinal onto the top of the stack and cast it as an int
						generator.Emit(OpCodes.Ldc_I4, dataReaderOrdinal);

						// call Get() for the Data Reader Field
						generator.Emit(OpCodes.Callvirt, getValueMethod);

						#region  Assign value to the ExtendedRowData dictionary Item
						// call the 'set' for the property on EntityType
						generator.Emit(OpCodes.Callvirt, setDictionaryValueMethod);
						#endregion
					}
				}

				//Put the instance of the object we are populating on the stack
				generator.Emit(OpCodes.Ldloc, entityInstance);

				// Return the finished object back to the caller
				generator.Emit(OpCodes.Ret);

				// Create a method to call when we need the new dynamic method
				mappingMethod = (MapBusinessObject)dm.CreateDelegate(typeof(MapBusinessObject));

				//Stick the method into the dataReader mapping cache
				dataReaderCache[mapKey] = mappingMethod;
			}

			return mappingMethod;
		}
		#endregion

		#region MapToBusinessObject from DataRow
		/// <summary>
		/// 
		/// Converts a DataRow to the Object type defined by T
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="row"></param>
		/// <returns></returns>
		protected static MapBusinessObjectFromDataRow GetEntityTypeMapping<T>(DataRow row) where T : IDataRowObject
		{
			Type entityType = typeof(T);
			return GetEntityTypeMapping(entityType, row);
		}

		protected static MapBusinessObjectFromDataRow GetEntityTypeMapping(Type entityType, DataRow row, ConcurrentDictionary<BusinessObjectMapKey, MapBusinessObjectFromDataRow> dataRowCache = null)
		{
			MapBusinessObjectFromDataRow mappingMethod;
			var mapKey = new BusinessObjectMapKey(row, entityType);

			//use the static cache if a custom cache is not provided
			if (dataRowCache == null)
			{
				dataRowCache = BusinessObjectMapper.dataRowMappingCache;
			}

			if (!dataRowCache.TryGetValue(mapKey, out mappingMethod))
			{
				// Create a new dynamic method 
				DynamicMethod dm = new DynamicMethod("DynamicCreate", entityType, new Type[] { typeof(DataRow) }, entityType, true);

				//Creates an IL generator to emit code into the method
				ILGenerator generator = dm.GetILGenerator();

				//Declare a temporary object with the EntityType as the type
				LocalBuilder entityInstance = generator.DeclareLocal(entityType);

				//Populate the local with a new instance of the EntityType
				generator.Emit(OpCodes.Newobj, entityType.GetConstructor(Type.EmptyTypes));

				//Put the new instance onto the stack
				generator.Emit(OpCodes.Stloc, entityInstance);

				CreateILForEntityTypeAndRow(entityType, row, generator, entityInstance);

				// Create a method to call when we need the new dynamic method
				mappingMethod = (MapBusinessObjectFromDataRow)dm.CreateDelegate(typeof(MapBusinessObjectFromDataRow));

				//Stick the method into the dataReader mapping cache
				dataRowCache[mapKey] = mappingMethod;
			}

			return mappingMethod;
		}

		/// <summary>
		/// Emits the body shared by create and update: set each matching property from its column,
		/// send unmatched columns into ExtendedRowData, then return the instance. The caller must
		/// already have stored the entity in entityInstance.
		/// </summary>
		private static void CreateILForEntityTypeAndRow(Type entityType, DataRow row, ILGenerator generator, LocalBuilder entityInstance)
		{
			PropertyInfo extendedDataPropertyInfo = null;

			// Generate the il for processing the row
			for (int columnIndex = 0; columnIndex < row.Table.Columns.Count; columnIndex++)
			{
				var dataColumn = row.Table.Columns[columnIndex];


				//get property on EntityType for column
				PropertyInfo pi = entityType.GetProperty(dataColumn.ColumnName, BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance);

				//Define a label that can be jumped to if the underlying value in the db is Null
				Label nextField = generator.DefineLabel();
				// This label is defined but never marked or used by the generated code.
				Label notNull = generator.DefineLabel();

				//Check that the property exists on the object and that the property has a 'set' method (make sure we can write to it)
				if (pi != null && pi.GetSetMethod(true) != null)
				{
					//Put the DataReader onto the top of the stack
					generator.Emit(OpCodes.Ldarg_0);

					//Put the DataReader FieldOrdinal onto the top of the stack and cast it as an integer
					generator.Emit(OpCodes.Ldc_I4, columnIndex);

					//compare the prop with the null value passed in
					generator.Emit(OpCodes.Callvirt, isDataRowNullMethod);

					//Jump to nextField label if the value stored in the database is null
					generator.Emit(OpCodes.Brtrue, nextField);

					#region set value to the field

					//Put the instance of the object we are populating on the stack
					generator.Emit(OpCodes.Ldloc, entityInstance);

					//Put the data Reader onto the top of the stack;
					generator.Emit(OpCodes.Ldarg_0);

					//Put the data reader ordinal onto the top of the stack and cast it as an int
					generator.Emit(OpCodes.Ldc_I4, columnIndex);

					// call Get() for the Data Reader Field
					generator.Emit(OpCodes.Callvirt, getDataRowValueMethod);

					/***
					 * WORKAROUND - https://connect.microsoft.com/VisualStudio/feedback/details/388784/invocationexception-when-dynamically-assigning-nullable-enum-using-il
					 * Cast the result of the .Get() call to the PropertyType (which is a nullable property for nullable types)
					 * to satisfy type checking in the CLR... Doing this, we avoid having the CLR do a type check before passing
					 * the value into the 'set' for the property (which blows up as reported [ see KB: 834368 ] and confirmed by Microsoft)
					 * http://support.microsoft.com/kb/834368/en-us?sd=rss&spid=3194
					 * 
					 * I added special handling for nullable properties 
					 */
					if (pi.PropertyType.IsGenericType && pi.PropertyType.GetGenericTypeDefinition().Equals(typeof(Nullable<>)))
					{
						Type undulyingEnumType = Nullable.GetUnderlyingType(pi.PropertyType);
						if (!undulyingEnumType.IsEnum)
						{
							generator.Emit(OpCodes.Unbox_Any, pi.PropertyType);
						}
						else //handle nullable enums
						{
							// The value is unboxed as the column's DataType, then passed to the
							// Nullable constructor taking the enum; the column type has to match
							// the enum's underlying type for this to be valid.
							generator.Emit(OpCodes.Unbox_Any, dataColumn.DataType);
							generator.Emit(OpCodes.Newobj, pi.PropertyType.GetConstructor(new Type[] { undulyingEnumType }));
						}
					}
					else
					{
						// As in the reader path, the property type has to equal the column's
						// DataType exactly, or the generated code fails at call time.
						generator.Emit(OpCodes.Unbox_Any, dataColumn.DataType);
					}

					// call the 'set' for the property on EntityType
					generator.Emit(OpCodes.Callvirt, pi.GetSetMethod(true));
					#endregion

					// jump to here if the property does not exist or the value stored in the db is null
					generator.MarkLabel(nextField);
				}
				else //if the property doesn't exist for the entity row type then stick the column data into the extended rowdata property on the businessObject
				{
					// Found once on the first unmatched column; a type without ExtendedRowData
					// throws here while the mapping is being generated.
					if (extendedDataPropertyInfo == null)
					{
						extendedDataPropertyInfo = entityType.GetProperty("ExtendedRowData", BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance);
					}

					//Put the instance of the object we are populating on the stack
					generator.Emit(OpCodes.Ldloc, entityInstance);

					//get the dictionary reference to stuff the column into
					generator.Emit(OpCodes.Callvirt, extendedDataPropertyInfo.GetGetMethod());

					//put column name onto the stack
					generator.Emit(OpCodes.Ldstr, dataColumn.ColumnName);

					//Put the data Reader onto the top of the stack;
					generator.Emit(OpCodes.Ldarg_0);

					//Put the data reader ordinal onto the top of the stack and cast it as an int
					generator.Emit(OpCodes.Ldc_I4, columnIndex);

					// call Get() for the Data Reader Field
					generator.Emit(OpCodes.Callvirt, getDataRowValueMethod);

					#region  Assign value to the ExtendedRowData dictionary Item
					// call the 'set' for the property on EntityType
					generator.Emit(OpCodes.Callvirt, setDictionaryValueMethod);
					#endregion
				}
			}

			//Put the instance of the object we are populating on the stack
			generator.Emit(OpCodes.Ldloc, entityInstance);

			// Return the finished object back to the caller
			generator.Emit(OpCodes.Ret);
		}

		#endregion

		#region Update BusinessObject from DataRow
		protected static UpdateBusinessObjectFromDataRow GetEntityTypeUpdateMapping(Type entityType, object entity, DataRow row, ConcurrentDictionary<BusinessObjectMapKey, UpdateBusinessObjectFromDataRow> dataRowCache = null)
		{
			UpdateBusinessObjectFromDataRow mappingMethod;
			var mapKey = new BusinessObjectMapKey(row, entityType);

			//use the static cache if a custom cache is not provided
			if (dataRowCache == null)
			{
				dataRowCache = BusinessObjectMapper.updateFromDataRowMappingCache;
			}

			if (dataRowCache.TryGetValue(mapKey, out mappingMethod))
			{
				return mappingMethod;
			}

			// Create a new dynamic method 
			DynamicMethod dm = new DynamicMethod("DynamicUpdate", entityType, new Type[] { typeof(DataRow), typeof(object) }, entityType, true);

			//Creates an IL generator to emit code into the method
			ILGenerator generator = dm.GetILGenerator();

			//Declare a temporary object with the EntityType as the type
			LocalBuilder entityInstance = generator.DeclareLocal(entityType);
			//put the object passed in in to the stack
			generator.Emit(OpCodes.Ldarg_1);
			//Cast it to the entity type
			generator.Emit(OpCodes.Castclass, entityType);
			//Put the new instance onto the stack
			generator.Emit(OpCodes.Stloc, entityInstance);

			CreateILForEntityTypeAndRow(entityType, row, generator, entityInstance);

			// Create a method to call when we need the new dynamic method
			mappingMethod = (UpdateBusinessObjectFromDataRow)dm.CreateDelegate(typeof(UpdateBusinessObjectFromDataRow));

			//Stick the method into the dataReader mapping cache
			dataRowCache[mapKey] = mappingMethod;

			return mappingMethod;
		}
		#endregion

		#region MapKey Class

		/// <summary>
		/// 
		/// Used to uniquely identify the mapping from a DataReader to an BusinessObject
		/// </summary>
		protected class BusinessObjectMapKey
		{
			private readonly List<string> dataRecordNames;
			private readonly Type entityType;

			public BusinessObjectMapKey(SqlDataReader reader, Type entityType)
			{
				this.entityType = entityType;
				dataRecordNames = new List<string>(reader.VisibleFieldCount);

				for (int i = 0; i < reader.VisibleFieldCount; i++)
				{
					dataRecordNames.Add(reader.GetName(i));
				}
			}

			public BusinessObjectMapKey(DataRow row, Type entityType)
			{
				this.entityType = entityType;
				dataRecordNames = new List<string>(row.Table.Columns.Count);
				foreach (var columnName in from DataColumn dataColumn in row.Table.Columns select dataColumn.ColumnName)
				{
					dataRecordNames.Add(columnName);
				}
			}

			/// <summary>
			/// Mixes the type hash with each name in order, so the same names in another order
			/// usually hash differently; overflow wraps silently, since the code is not built as
			/// checked. With two names: hc = (t*37 + h1)*37 + h2.
			/// </summary>
			public override int GetHashCode()
			{
				int hc = entityType.GetHashCode();

				foreach (string name in dataRecordNames)
				{
					hc = (hc * 37) + name.GetHashCode();
				}

				return hc;
			}

			public override bool Equals(object obj)
			{
				var compareKey = obj as BusinessObjectMapKey;
				if (compareKey == null)
				{
					return false;
				}

				if (dataRecordNames.Count != compareKey.dataRecordNames.Count)
				{
					return false;
				}

				for (int i = 0; i < dataRecordNames.Count; i++)
				{
					// Names are compared exactly and case-sensitively, unlike the property lookup,
					// so "Id" and "ID" give two cache entries.
					if (dataRecordNames[i] != compareKey.dataRecordNames[i])
					{
						return false;
					}
				}

				// Types are compared by FullName, so equal names from different assemblies share
				// one key and one delegate.
				if (!entityType.FullName.Equals(compareKey.entityType.FullName))
				{
					return false;
				}

				return true;
			}
		}
		#endregion
	}
}
