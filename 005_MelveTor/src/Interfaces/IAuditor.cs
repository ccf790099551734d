namespace MelveTor.Interfaces
{
	/// <summary>
	/// The cache is static and shared by all instances, so initialize it once before adding
	/// controls.
	/// </summary>
	public interface IAuditor
	{
		/// <summary>
		/// Creates a static hashtable lookup table to store field attributes
		/// for all auditable controls.
		/// </summary>
		void InitializeAuditControlInformationCache();

		/// <summary>
		/// Adds static entries for a new component to the audit control information cache
		/// lookup table.
		/// </summary>
		void AddControlsToAuditControlInformationCache();
	}
}
