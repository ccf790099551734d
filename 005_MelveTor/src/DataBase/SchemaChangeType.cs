namespace MelveTor.DataBase
{
	/// <summary>
	/// Used to determine whether or not a program's database requires a minor or major
	/// schema update.
	/// </summary>
	public enum SchemaChangeType
	{
		/// <summary>
		/// A minor change requires running a CheckLog file and possibly a LorreviaUpdateStoredProcedures
		/// file._procedures.scr file.
		/// </summary>
		Minor,

		/// <summary>
		/// A major change requires running a CheckLog file, possibly a LorreviaUpdateStoredProcedures
		/// file._procedures.scr file, and possibly a Conversion.
		/// </summary>
		Major,
		ApplyChanges
	}
}
