namespace MelveTor.Data.SqlClient
{
	/// <summary>
	/// Member names may be stored or compared as text, so renaming them can break that.
	/// </summary>
	public enum DatabaseType
	{
		/// <summary>
		/// Any legacy client/server databases.
		/// </summary>
		Pervasive_SQL,

		/// <summary>
		/// Any non-legacy client/server databases.
		/// </summary>
		Microsoft_SQL,

		/// <summary>
		/// A Microsoft database file locally or on a network..
		/// </summary>
		Microsoft_Access,

        /// <summary>
        /// An Odbc connection to SQL.
        /// </summary>
        Odbc_SQL,

		/// <summary>
		/// A Microsoft file.
		/// </summary>
		Microsoft_Excel,

		/// <summary>
		/// No known engine.
		/// </summary>
		Unknown
	}
}
