/*
 * Wraps one ACHFileObject per export, built from the file ID code, unit info and TXP flag, and
 * adds the record checks and the transaction-code choice that callers need before writing entries.
 * The validation methods return a failure with no messages for records that do not belong in this
 * export, and a failure with one message per problem for records that are wrong; callers use that
 * difference to decide what to report. The write methods forward to the file object.
 * WriteEntryDetail picks the TXP, CCD, CTX or PPD writer from the TXP flag and the bank's ACH
 * format.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Processes.ACH
{
	public class ExportACHHelper
	{
		/// <summary>
		/// Kept to pass to the CTX writer; the file object also receives the same interface in the
		/// constructor.
		/// </summary>
		private IExportACH _exportInterface;
		/// <summary>
		/// Holds all file state; every property and write method below forwards to it.
		/// </summary>
		private ACHFileObject achFileObject;

		/// <summary>
		/// Both properties forward to the file object and skip the assignment when the value is
		/// unchanged.
		/// </summary>
		public int BatchType
		{
			set
			{
				if (achFileObject.BatchType == value) { return; }
				achFileObject.BatchType = value;
			}
			get
			{
				return achFileObject.BatchType;
			}
		}

		/// <summary>
		/// This is also the date that the vendor form of GetTransactionCode stamps as the vendor's
		/// prenote date.
		/// </summary>
		public DateTime DateEffective
		{
			set
			{
				if (achFileObject.DateEffective == value) { return; }
				achFileObject.DateEffective = value;
			}
			get
			{
				return achFileObject.DateEffective;
			}
		}

		public ExportACHHelper(IExportACH exportInterface, string fileIDCode, UnitACHInfo unitACHInfo, bool isTXP)
		{
			_exportInterface = exportInterface;
			achFileObject = new ACHFileObject(fileIDCode, unitACHInfo, isTXP);
			achFileObject.ExportInterface = exportInterface;
		}

		/// <summary>
		/// Picks the code from the account type and, for non-prenote checks, a positive amount.
		/// Checking gives 23 for a prenote or 22 for a payment, Savings gives 33 or 32, and Loan
		/// gives 53 or 52. A zero or negative payment amount, or any other account type, gives 0,
		/// which callers treat as a skip. For example, a savings check of 150.00 not marked prenote
		/// returns 32 with checkAmount 150.00.
		/// </summary>
		public int GetTransactionCode(CheckACHInfo checkACHInfo, out double checkAmount)
		{
			checkAmount = checkACHInfo.Amount;
			if (checkACHInfo.ACHAccountType == ACHAccountType.Checking)
			{
				if (checkACHInfo.IsForPrenote)
				{
					return 23;
				}
				else if (checkAmount > 0)
				{
					return 22;
				}
				else
				{
					return 0;
				}
			}
			else if (checkACHInfo.ACHAccountType == ACHAccountType.Savings)
			{
				if (checkACHInfo.IsForPrenote)
				{
					return 33;
				}
				else if (checkAmount > 0)
				{
					return 32;
				}
				else
				{
					return 0;
				}
			}
			else if (checkACHInfo.ACHAccountType == ACHAccountType.Loan)
			{
				if (checkACHInfo.IsForPrenote)
				{
					return 53;
				}
				else if (checkAmount > 0)
				{
					return 52;
				}
				else
				{
					return 0;
				}
			}
			return 0;
		}

		/// <summary>
		/// checkAmount is set to 0, so every vendor entry carries no amount. Checking gives 23,
		/// Savings 33, Loan 53, and any other type 0.
		/// </summary>
		public int GetTransactionCode(VendorACHInfo vendorACHInfo, bool skipUpdate, out double checkAmount)
		{
			checkAmount = 0;
			ACHAccountType accountType = vendorACHInfo.ACHAccountType;

			// Unless skipUpdate is set, the vendor is stamped with the file's effective date as
			// its prenote date and flagged changed, even when the returned code is 0.
			if (!skipUpdate)
			{
				vendorACHInfo.DateACHPreNote = achFileObject.DateEffective;
				vendorACHInfo.ACHDateChanged = true;
			}

			checkAmount = Math.Round(checkAmount, 2, MidpointRounding.AwayFromZero);

			if (accountType == ACHAccountType.Checking)
			{
				return 23;
			}
			else if (accountType == ACHAccountType.Savings)
			{
				return 33;
			}
			else if (accountType == ACHAccountType.Loan)
			{
				//If the order amount is 0, send the prenote
				if (checkAmount >= 0)
				{
					return 53;
				}
			}
			return 0;
		}

		/// <summary>
		/// Returns two kinds of failure: one without messages when the vendor's pay type does not
		/// match the export type or the vendor already has a prenote date, and one with a message
		/// per problem otherwise. Every check runs, so one vendor can yield several messages.
		/// </summary>
		public ErrorCode IsValidACHVendor(VendorACHInfo vendorACHInfo, bool isTXP, string achFormat)
		{
			string message = string.Empty;

			// A TXP export takes only TXP_ACHTransaction vendors, and a regular export takes only
			// ACHTransaction vendors.
			if ((!isTXP && vendorACHInfo.PayByCheckType != CheckTypes.ACHTransaction) ||
				(isTXP && vendorACHInfo.PayByCheckType != CheckTypes.TXP_ACHTransaction))
			{
				return new ErrorCode(false);
			}

			if (vendorACHInfo.DateACHPreNote > DateTime.MinValue)
			{
				return new ErrorCode(false);
			}

			string errorMessageStart = string.Format(
				"Vendor Code: '{0}' Vendor Name: '{1}'\n\t", vendorACHInfo.Code, vendorACHInfo.Name);
			List<ErrorMessage> errorMessages = new List<ErrorMessage>();

			if (string.IsNullOrEmpty(vendorACHInfo.ACHAccount))
			{
				message = errorMessageStart;
				message += " ACH Account Number is blank.";
				errorMessages.Add(new ErrorMessage("Invalid ACH Vendor", message));
			}

			if (string.IsNullOrEmpty(vendorACHInfo.ACHRoutingNumber))
			{
				message = errorMessageStart;
				message += " ACH Routing Number is blank.";
				errorMessages.Add(new ErrorMessage("Invalid ACH Vendor", message));
			}
			else
			{
				// Stops at the first non-digit so this message is added only once per vendor.
				for (int i = 0; i < vendorACHInfo.ACHRoutingNumber.Length; i++)
				{
					if (!char.IsDigit(vendorACHInfo.ACHRoutingNumber[i]))
					{
						message = errorMessageStart;
						message += " ACH Routing Number contains characters other than digits 0 - 9.";
						errorMessages.Add(new ErrorMessage("Invalid ACH Vendor", message));
						break;
					}
				}
			}

			if (string.IsNullOrEmpty(vendorACHInfo.ACHIDNumber))
			{
				message = errorMessageStart;
				message += " ACH ID Number is blank.";
				errorMessages.Add(new ErrorMessage("Invalid ACH Vendor", message));
			}

			if (string.IsNullOrEmpty(vendorACHInfo.ACHUnitAccountNumber) && achFormat != "CCD") //Check not required for CCD
			{
				message = errorMessageStart;
				message += " Vendor's Customer Account Number is blank.";
				errorMessages.Add(new ErrorMessage("Invalid ACH Vendor", message));
			}

			// TXP vendors also need the tax payment type code and the first tax amount type.
			if (isTXP)
			{
				if (string.IsNullOrEmpty(vendorACHInfo.ACHTXPPaymentTypeCode))
				{
					message = errorMessageStart;
					message += " Vendor's Tax Payment Type Code is blank.";
					errorMessages.Add(new ErrorMessage("Invalid ACH Vendor", message));
				}

				if (string.IsNullOrEmpty(vendorACHInfo.ACHTXPAmountType1))
				{
					message = errorMessageStart;
					message += " Vendor's Tax Amt Type 1 is blank.";
					errorMessages.Add(new ErrorMessage("Invalid ACH Vendor", message));
				}
			}

			if (errorMessages.Count > 0)
			{
				ErrorCode errorCode = new ErrorCode(false);
				errorCode.Messages.AddRange(errorMessages);
				return errorCode;
			}
			else
			{
				return new ErrorCode(true);
			}
		}

		/// <summary>
		/// Fails without messages for checks whose type is neither ACH nor TXP ACH, and otherwise
		/// collects one message per problem. The vendor checks apply only to non-PPD formats, so a
		/// PPD check can pass with no matching vendor; the PPD writer does not take a vendor.
		/// </summary>
		public ErrorCode IsValidACHCheck(CheckACHInfo checkACHInfo, VendorACHInfo vendorACHInfo, string achFormat)
		{
			string message = string.Empty;

			if (checkACHInfo.CheckType != CheckTypes.ACHTransaction &&
				checkACHInfo.CheckType != CheckTypes.TXP_ACHTransaction)
			{
				return new ErrorCode(false);
			}

			string errorMessageStart = string.Format(
				"Bank Code: '{0}' Check Number: '{1}' Vendor Name: '{2}'\n\t",
				checkACHInfo.BankCode, checkACHInfo.CheckNumber, checkACHInfo.VendorName);
			string vendorCodeOrName = string.Empty;
			List<ErrorMessage> errorMessages = new List<ErrorMessage>();
		

			if (achFormat.Equals("PPD") == false)
			{
				if (vendorACHInfo == null)
				{
					message = errorMessageStart;
					message += string.Format("Check Vendor Code '{0}' was not found.", checkACHInfo.VendorCode);
					errorMessages.Add(new ErrorMessage("Invalid ACH Check", message));
				}
				else if (vendorACHInfo.DateACHPreNote == DateTime.MinValue)
				{
					message = errorMessageStart;
					message += string.Format("Prenote date on vendor '{0}' is invalid.", vendorACHInfo.DateACHPreNote);
					errorMessages.Add(new ErrorMessage("Invalid ACH Check", message));
				}
			}

			// Rejects a check already marked exported so it is not sent in a second file.
			if (checkACHInfo.ACHExported)
			{
				message = errorMessageStart;
				message += string.Format("Check was previously exported.");
				errorMessages.Add(new ErrorMessage("Invalid ACH Check", message));
			}

			if (checkACHInfo.ACHAccountType != ACHAccountType.Savings &&
				checkACHInfo.ACHAccountType != ACHAccountType.Checking &&
				checkACHInfo.ACHAccountType != ACHAccountType.Loan)
			{
				message = errorMessageStart;
				message += string.Format("Invalid bank account type '{0}'.", checkACHInfo.ACHAccountType);
				errorMessages.Add(new ErrorMessage("Invalid ACH Check", message));
			}

			if (string.IsNullOrEmpty(checkACHInfo.ACHAccount))
			{
				message = errorMessageStart;
				message += " ACH Account Number is blank.";
				errorMessages.Add(new ErrorMessage("Invalid ACH Check", message));
			}

			if (string.IsNullOrEmpty(checkACHInfo.ACHRoutingNumber))
			{
				message = errorMessageStart;
				message += " ACH Routing Number is blank.";
				errorMessages.Add(new ErrorMessage("Invalid ACH Check", message));
			}
			else
			{
				for (int i = 0; i < checkACHInfo.ACHRoutingNumber.Length; i++)
				{
					if (!char.IsDigit(checkACHInfo.ACHRoutingNumber[i]))
					{
						message = errorMessageStart;
						message += " ACH Routing Number contains characters other than digits 0 - 9.";
						errorMessages.Add(new ErrorMessage("Invalid ACH Check", message));
						break;
					}
				}
			}

			if (errorMessages.Count > 0)
			{
				ErrorCode errorCode = new ErrorCode(false);
				errorCode.Messages.AddRange(errorMessages);
				return errorCode;
			}
			else
			{
				return new ErrorCode(true);
			}
		}

		/// <summary>
		/// Produces the closing records from what the file object has accumulated, so callers run
		/// it last, after every entry.
		/// </summary>
		public ErrorCode Finalize(BankACHInfo bankACHInfo, out string returnString)
		{
			return achFileObject.Finalize(bankACHInfo, out returnString);
		}

		public string WriteBatchHeader(BankACHInfo bankACHInfo)
		{
			return achFileObject.WriteBatchHeader(bankACHInfo);
		}

		public string WriteOptionalHeader(BankACHInfo bankACHInfo)
		{
			return achFileObject.WriteOptionalHeader(bankACHInfo);
		}

		public ErrorCode WriteFileHeader(BankACHInfo bankACHInfo, out string returnString)
		{
			return achFileObject.WriteFileHeader(bankACHInfo, out returnString);
		}

		/// <summary>
		/// Writes the entry detail for the check into the entry detail string.
		/// </summary>
		/// <param name="transactionCode"></param>
		/// <param name="checkAmount"></param>
		/// <param name="bankACHInfo"></param>
		/// <param name="checkACHInfo"></param>
		/// <param name="vendorACHInfo"></param>
		/// <param name="IDNum"></param>
		/// <param name="returnString"></param>
		/// <returns>An ErrorCode containing the status of the operation</returns>
		public ErrorCode WriteEntryDetail(int transactionCode, double checkAmount, BankACHInfo bankACHInfo,
			CheckACHInfo checkACHInfo, VendorACHInfo vendorACHInfo, string IDNum, bool offsetEntry, out string returnString)
		{
			// The TXP flag takes precedence over the bank's format. The routing number, account
			// and name come from the check. An unrecognised format returns success with an empty
			// string, so nothing is added for that entry.
			if (achFileObject.IsTxp)
			{
				return achFileObject.WriteTXPEntryDetail(transactionCode, checkAmount, bankACHInfo, vendorACHInfo, IDNum,
					checkACHInfo.ACHRoutingNumber, checkACHInfo.ACHAccount, checkACHInfo.VendorName, offsetEntry, false, checkACHInfo, out returnString);
			}
			else if (bankACHInfo.ACHFormat == "CCD")
			{
				return achFileObject.WriteCCDEntryDetail(transactionCode, checkAmount, bankACHInfo, IDNum,
					checkACHInfo.ACHRoutingNumber, checkACHInfo.ACHAccount, checkACHInfo.VendorName, false, offsetEntry, out returnString);
			}
			else if (bankACHInfo.ACHFormat == "CTX")
			{
				return achFileObject.WriteCTXEntryDetail(_exportInterface, transactionCode, checkAmount, bankACHInfo,
					vendorACHInfo, checkACHInfo, IDNum, checkACHInfo.ACHRoutingNumber, checkACHInfo.ACHAccount,
					checkACHInfo.VendorName, offsetEntry, out returnString);
			}
			else if (bankACHInfo.ACHFormat == "PPD")
			{
				return achFileObject.WritePPDEntryDetail(transactionCode, checkAmount, bankACHInfo, IDNum, 
					checkACHInfo.ACHRoutingNumber, checkACHInfo.ACHAccount, checkACHInfo.VendorName, out returnString);
			}

			returnString = string.Empty;
			return new ErrorCode(true);
		}

		/// <summary>
		/// Writes the entry detail for the vendor into the entry detail string.
		/// </summary>
		/// <param name="transactionCode"></param>
		/// <param name="checkAmount"></param>
		/// <param name="bankACHInfo"></param>
		/// <param name="vendorACHInfo"></param>
		/// <param name="IDNum"></param>
		/// <param name="returnString"></param>
		/// <returns>An ErrorCode containing the status of the operation</returns>
		public ErrorCode WriteEntryDetail(int transactionCode, double checkAmount, BankACHInfo bankACHInfo,
			VendorACHInfo vendorACHInfo, string IDNum, bool offsetEntry, out string returnString)
		{
			// Vendor form used by prenotes: the fields come from the vendor, the TXP writer is
			// told this is a vendor entry with no check, and CTX gets a null check.
			if (achFileObject.IsTxp)
			{
				return achFileObject.WriteTXPEntryDetail(transactionCode, checkAmount, bankACHInfo, vendorACHInfo, IDNum, 
					vendorACHInfo.ACHRoutingNumber, vendorACHInfo.ACHAccount, vendorACHInfo.Name, offsetEntry, true, null, out returnString);
			}
			else if (bankACHInfo.ACHFormat == "CCD")
			{
				return achFileObject.WriteCCDEntryDetail(transactionCode, checkAmount, bankACHInfo, IDNum,
					vendorACHInfo.ACHRoutingNumber, vendorACHInfo.ACHAccount, vendorACHInfo.Name, false, offsetEntry, out returnString);
			}
			else if (bankACHInfo.ACHFormat == "CTX")
			{
				return achFileObject.WriteCTXEntryDetail(_exportInterface, transactionCode, checkAmount, bankACHInfo,
					vendorACHInfo, null, IDNum, vendorACHInfo.ACHRoutingNumber, vendorACHInfo.ACHAccount,
					vendorACHInfo.Name, offsetEntry, out returnString);
			}
			else if (bankACHInfo.ACHFormat == "PPD")
			{
				// PPD entries need the check's data, so a PPD prenote fails here and the prenote
				// export stops.
				returnString = string.Empty;
				return new ErrorCode(false, "Incorrect usage!  Use WriteEntryDetail version that contains check information");
			}

			returnString = string.Empty;
			return new ErrorCode(true);
		}
	}
}
