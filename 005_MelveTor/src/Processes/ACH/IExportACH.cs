/*
 * Contract for an ACH export: bank lookup and validation callbacks, bank ACH details returned as
 * an ErrorCode with an out value, vendor and check lists built from the database, and methods that
 * write vendor ACH dates and check exported state back from those lists, plus a prenote prompt and
 * invoice lookup.
 */
using System.Collections.Generic;
using System.Data;
using MelveTor.Data;
using MelveTor.Reporting;
using MelveTor.Data.SqlClient;

namespace MelveTor.Processes.ACH
{
	public interface IExportACH
	{
		/// <summary>
		/// The ref parameters let the callee fill a result string, a row and a filled flag.
		/// </summary>
		bool GetBankSearchResults(object sender, ref string resultString, ref DataRow resultRow, ref bool filledResults);
		bool IsBankValidValue(object sender, string lookupValue, ref DataRow record, ref bool filledRecord);
		void ShowBankEditDialog(string bankCode);

		ErrorCode GetBankACHInfo(string bankCode, out BankACHInfo bankACHInfo);
		List<VendorACHInfo> FillVendorList(DatabaseConnectionInformation dbInfo, bool isTXP, bool isPrenote, string txpVendorCode);
		/// <summary>
		/// Check range is given as start and end strings together with a check type.
		/// </summary>
		List<CheckACHInfo> FillCheckList(DatabaseConnectionInformation dbInfo, BankACHInfo bankACHInfo, string startCheck, string endCheck, CheckTypes checkType);
		void UpdateVendorACHDateFromList(DatabaseConnectionInformation dbInfo, List<VendorACHInfo> listVendorACHInfo);		
		void UpdateCheckACHExportedFromList(DatabaseConnectionInformation dbInfo, List<CheckACHInfo> listCheckACHInfo);

		bool PromptForSingleVendorPrenote(string message);

		InvoiceACHInfo GetInvoiceInfo(long invoiceID);
	}
}
