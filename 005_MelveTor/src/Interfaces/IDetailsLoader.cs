using System.Data;
using MelveTor.RecordManagement;
using MelveTor.Threading;
using MelveTor.Interfaces;

namespace MelveTor.Interfaces
{
	/// <summary>
	/// Contract for a form that loads record details on background threads.
	/// </summary>
	public interface IDetailsLoader
	{
        /// <summary>
        /// Background loads should check Visible and IsDisposed before touching the form.
        /// </summary>
        bool Visible { get; }
		/// <summary>
		/// The pool this form's loading work runs on.
		/// </summary>
		BThreadPool ThreadPool { get; }
		bool IsDisposed { get; }
		/// <summary>
		/// Key of the record currently loaded; untyped because tables use different key types.
		/// </summary>
		object RecordKey { get; }

		/// <summary>
		/// Gets the data set of the form.
		/// </summary>
		DataSet DataSet { get; }

		/// <summary>
		/// Deletes all the data from the tables in the data set and then fills the
		/// data set with fresh information.
		/// This functionality is useful in sales order and accounts payable because
		/// we can never be 100% what information has been updated from changes made
		/// elsewhere and actual saving gets picky in regards to that. For eaxmple how
		/// could we ever know what additional item information has been saved along with
		/// sales taxes.
		/// NOTE: any changes made will be discarded. This should only become a factor
		/// in situations that do not typically occur like when posting a purchase order,
		/// sales order, or invoicing while it is opened in edit mode on another user
		/// accoutn or the same machine and settings are injected to set values.
		/// </summary>
		void ResetOriginalData(bool clearChanges);

		/// <summary>
		/// Looks for a binding source for tableName and returns its table through tableRet;
		/// removeTable also detaches it from the binding.
		/// </summary>
		bool CheckBindingSourcesForTable(out DataTable tableRet, string tableName, bool removeTable);

		/// <summary>
		/// Assigns the property defaults to the datatable that are in the cached
		/// table schema.
		/// </summary>
		/// <param name="table"></param>
		void SetTableDefaultsFromSchema(DataTable table);
	}
}
