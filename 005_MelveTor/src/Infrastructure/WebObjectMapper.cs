using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;

namespace MelveTor.Infrastructure
{
	/// <summary>
	/// Object mapper for use with Web Applications.  The purpose of this object
	/// is to centralize the creation and reuse of mapping from DataRows to POCO
	/// objects.  In a multi-user environment or consecutive queries, we want to
	/// avoid reconstructing certain properties such as the mapping of one type to
	/// another.
	/// </summary>
	/// <remarks>
	/// This class shares a static instance of the BusinessObjectMapping BusinessObjectMapper class 
	/// for initial mapping, however individual user are able to provide custom property getters which
	/// will not be cached globally, but locally to this instance.
	/// </remarks>
	public class WebObjectMapper : BusinessObjectMapper, IDisposable
	{
		/// <summary>
		/// Belongs to this instance only, so mappings with custom getters stay out of other
		/// mappers. It is concurrent so one instance can be used from several threads at once.
		/// </summary>
		private readonly ConcurrentDictionary<BusinessObjectMapKey , MapBusinessObjectFromDataRow> localDataRowMappingCache = new ConcurrentDictionary<BusinessObjectMapKey , MapBusinessObjectFromDataRow>();

		/// <summary>
		/// Initializes a new instance of the <see cref="WebObjectMapper"/> class.
		/// </summary>
		public WebObjectMapper()
		{
		}

		/// <summary>
		/// Maps the rows in a data table to objects of the specified type.
		/// </summary>
		/// <param name="entityType">Type of the entity.</param>
		/// <param name="table">The table.</param>
		/// <returns></returns>
		public List<object> MapToWebObjects( Type entityType , DataTable table )
		{
			// Always passes this instance's cache, never a shared one.
			return MapToBusinessObjects( entityType , table , localDataRowMappingCache );
		}

		/// <summary>
		/// Maps a data row to an object of the given type.
		/// </summary>
		/// <param name="entityType">Type of the entity.</param>
		/// <param name="row">The row.</param>
		/// <returns></returns>
		public object MapToWebObject( Type entityType , DataRow row )
		{
			return MapToBusinessObject( entityType , row , localDataRowMappingCache );
		}

		/// <summary>
		/// Clears the mapping local cache.
		/// </summary>
		public void Dispose()
		{
			// Only empties the cache, so the mapper stays usable and rebuilds mappings on its next
			// call.
			this.localDataRowMappingCache.Clear();
		}
	}
}
