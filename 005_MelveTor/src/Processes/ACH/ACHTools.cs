/*
 * Builds the ACH export text for vendor payments and for vendor prenotes, writes it to a file, and
 * supplies helpers for routing numbers, ID numbers and date formatting. Each Get...Output method
 * first derives a file ID code from the run date and last ID in the settings and stores the
 * advanced values back. It then drives an ExportACHHelper in a fixed order: optional header, file
 * header, batch header, one entry per accepted record, then Finalize for the footer. The Export...
 * wrappers call these builders, replace the output file, save the exported flags or prenote dates
 * through IExportACH, and append totals to the optional status table.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MelveTor;
using MelveTor.Licensing;
using MelveTor.Properties;
using static MelveTor.Reporting.DataSets.ListReportDataSet;
using MelveTor.Settings;
using MelveTor.Tools;

using NPOI.XSSF.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.Util;

namespace MelveTor.Processes.ACH
{
	/// <summary>
	/// Each call builds its own ExportACHHelper, so no state is kept between exports beyond what is
	/// written back into the settings object.
	/// </summary>
	public static class ACHTools
	{
		/// <summary>
		/// Builds the payment export for checks in the given number range, replaces the output file
		/// with it, and marks the written checks as exported in the database. It returns the
		/// builder's result, which can be a failure carrying validation messages even though a file
		/// was written and some checks were marked.
		/// </summary>
		public static ErrorCode ExportACHChecks(
			ApplicationDatabaseSettings appSettings,
			string outputFileName,
			BankACHInfo bankACHInfo,
			string startCheckNumber,
			string endCheckNumber,
			DateTime dateEffective,
			IExportACH exportInterface,
			bool isTXP,
			ListDataTable statusReportTable,
			out int numExportedSucessfully)
		{
			ErrorCode returnCode = new ErrorCode(true);
			numExportedSucessfully = 0;

			List<CheckACHInfo> listSuccessfullChecks = null;
			double totalAmountExported;

			string outputString;

			returnCode = GetExportACHChecksOutput(appSettings, bankACHInfo, startCheckNumber, endCheckNumber, dateEffective,
				exportInterface, isTXP, statusReportTable, out numExportedSucessfully, out totalAmountExported,
				out listSuccessfullChecks, out outputString);

			// The builder sets the exported count only after the footer is written, so any early
			// return leaves it at zero. A failure with a nonzero count means only that some checks
			// were rejected, and the partial file is still written.
			if (!returnCode.Success && numExportedSucessfully == 0)
			{
				return returnCode;
			}

			try
			{
				// An existing file is removed first so nothing from an earlier export remains. Any
				// I/O error returns before the database is touched.
				if (System.IO.File.Exists(outputFileName))
				{
					System.IO.File.Delete(outputFileName);
				}
				System.IO.File.WriteAllText(outputFileName, outputString);
			}
			catch (Exception ex)
			{
				return new ErrorCode(false, "Writing the vendor prenote export file failed with the following error:\r\n" + ExceptionTools.GetExceptionDetailsString(ex, null));
			}

			// This runs only after the file is written, so checks are not flagged exported without
			// a file on disk. The list holds only checks that got an entry line.
			exportInterface.UpdateCheckACHExportedFromList(appSettings.DbInfo, listSuccessfullChecks);

			if (statusReportTable != null)
			{
				// The two blank rows separate the per-check rows added by the builder from the
				// totals.
				if (numExportedSucessfully > 0)
				{
					statusReportTable.AddListRow("");
					statusReportTable.AddListRow("");
				}
				statusReportTable.AddListRow("Total Transactions Exported: " + numExportedSucessfully.ToString());
				statusReportTable.AddListRow("Total Amount Exported: " + totalAmountExported.ToString("n2"));

				statusReportTable.AddListRow("");
				statusReportTable.AddListRow("Export File:");
				statusReportTable.AddListRow(outputFileName);
			}

			// Failed when some checks were invalid, so the caller offers the status report.
			return returnCode;
		}

		/// <summary>
		/// Produces the full ACH text for the checks without touching the file system or database;
		/// the checks in listSuccessfullChecks are flagged exported in memory only. A writer
		/// failure returns at once with empty counts, while rejected checks are collected and the
		/// rest are still exported.
		/// </summary>
		public static ErrorCode GetExportACHChecksOutput(ApplicationDatabaseSettings appSettings,
			BankACHInfo bankACHInfo, string startCheckNumber, string endCheckNumber, DateTime dateEffective,
			IExportACH exportInterface, bool isTXP, ListDataTable statusReportTable,
			out int numExportedSucessfully, out double totalAmountExported, out List<CheckACHInfo> listSuccessfullChecks,
			out string outputString)
		{
			ErrorCode returnCode = new ErrorCode(true);
			numExportedSucessfully = 0;
			totalAmountExported = 0;
			listSuccessfullChecks = new List<CheckACHInfo>();
			outputString = string.Empty;

			if (exportInterface == null)
			{
				return new ErrorCode(false, "Export Interface is NULL!");
			}

			// GetFileIDCode may advance the run date and ID through the ref arguments. They are
			// stored back into appSettings before any record is written, so they stay advanced
			// even if the export later fails.
			DateTime achRunDate = appSettings.ACHRunDate;
			char lastACHTransactionID = appSettings.LastACHID;

			string fileIDCode = ACHFileObject.GetFileIDCode(ref achRunDate, ref lastACHTransactionID);

			appSettings.ACHRunDate = achRunDate;
			appSettings.LastACHID = lastACHTransactionID;

			ACHIDType idType = appSettings.achIDType;
			string idNum = appSettings.achIDNum;

			// The company ID comes from the bank when this setting is on, otherwise from the
			// settings. The company name falls back to the settings' unit name when the bank has
			// none.
			if (appSettings.AchExportGetCompanyIDFromBank)
			{
				idNum = bankACHInfo.ACHCompanyID;
			}

			string companyName = bankACHInfo.ACHCompanyName;
			if (companyName.IsNullOrEmpty())
			{
				companyName = appSettings.achUnitName;
			}

			UnitACHInfo unitACHInfo = new UnitACHInfo(idNum, idType, companyName, 
							appSettings.achEntryDescription, appSettings.achDiscretionaryData);

			ExportACHHelper exportHelper = new ExportACHHelper(exportInterface, fileIDCode, unitACHInfo, isTXP);

			exportHelper.DateEffective = dateEffective;
			// Header order matters: optional header, file header, batch header, then entries, then
			// Finalize's footer. Of the headers, only the file header can fail, and that stops the
			// export before any entry is written.
			string optionalHeader = exportHelper.WriteOptionalHeader(bankACHInfo);
			outputString += optionalHeader;

			string fileHeader;
			returnCode = exportHelper.WriteFileHeader(bankACHInfo, out fileHeader);
			if (!returnCode.Success)
			{
				return returnCode;
			}

			outputString += fileHeader;

			string batchHeader = exportHelper.WriteBatchHeader(bankACHInfo);
			outputString += batchHeader;

			
			int numExported = 0;

			//Get relevant vendors
			List<VendorACHInfo> vendors = exportInterface.FillVendorList(appSettings.DbInfo, isTXP, false, string.Empty);

			// The TXP flag decides which check type the database query asks for.
			CheckTypes checkType = CheckTypes.ACHTransaction;
			if (isTXP) { checkType = CheckTypes.TXP_ACHTransaction; }

			//Get relevant checks
			List<CheckACHInfo> checks = exportInterface.FillCheckList(appSettings.DbInfo, bankACHInfo,
				startCheckNumber, endCheckNumber, checkType);

			listSuccessfullChecks = new List<CheckACHInfo>();
			ErrorCode accumulatedReturnCode = new ErrorCode(true);

			// Each check is matched to the first vendor with the same code by a linear scan.
			// vendorACHInfo stays null when none matches, which IsValidACHCheck reports except
			// under PPD.
			foreach (CheckACHInfo checkACHInfo in checks)
			{
				VendorACHInfo vendorACHInfo = null;

				//Look for matching vendor
				foreach (VendorACHInfo vendorInfo in vendors)
				{
					if (vendorInfo.Code == checkACHInfo.VendorCode)
					{
						vendorACHInfo = vendorInfo;
						break;
					}
				}

				// Messages are collected only when the result carries text. IsValidACHCheck fails
				// without messages for non-ACH check types, so those checks are skipped and never
				// appear in the report.
				ErrorCode entryErrorCode = exportHelper.IsValidACHCheck(checkACHInfo, vendorACHInfo, bankACHInfo.ACHFormat);
				if (!string.IsNullOrEmpty(entryErrorCode.Message) || entryErrorCode.Messages.Count > 0)
				{
					accumulatedReturnCode.CombineErrorCode(entryErrorCode);
				}

				if (entryErrorCode.Success)
				{
					double checkAmount = 0;
					int transactionCode = 0;

					// A code of 0 (zero or negative amount, or an unknown account type) skips the
					// check without any message.
					transactionCode = exportHelper.GetTransactionCode(checkACHInfo, out checkAmount);

					//0 is invalid!
					if (transactionCode > 0)
					{
						// The entry ID is the check number left-padded with zeros to 11
						// characters, prefixed with the bank code when the total fits in 15. For
						// example, bank code "AB" and check "123" give "AB00000000123" (13
						// characters), while a 5-character bank code (16 in total) leaves just
						// "00000000123". Longer check numbers are not cut.
						string checkNo = checkACHInfo.CheckNumber.PadLeft(11, '0');
						string idNumformatted;
						if (checkACHInfo.BankCode.Length + checkNo.Length > 15)
						{
							idNumformatted = checkNo;
						}
						else
						{
							idNumformatted = checkACHInfo.BankCode + checkNo;
						}

						string entryDetail;
						returnCode = exportHelper.WriteEntryDetail(transactionCode, checkAmount, bankACHInfo,
							checkACHInfo, vendorACHInfo, idNumformatted, false, out entryDetail);
						// A writer failure abandons the whole export, including entries already
						// built.
						if (!returnCode.Success)
						{
							return returnCode;
						}
						outputString += entryDetail;

						// This marks the check in memory only; ExportACHChecks saves these flags
						// after the file is written.
						checkACHInfo.ACHExportedChanged = true;
						checkACHInfo.ACHExported = true;
						totalAmountExported += checkAmount;
						numExported++;

						listSuccessfullChecks.Add(checkACHInfo);
						string statusReportText = string.Format(
							" {0} {1} {2}", checkACHInfo.BankCode, checkACHInfo.CheckNumber, checkACHInfo.VendorName);

						if (statusReportTable != null)
						{
							// The description is left-aligned in a 95-character column so the
							// amounts line up. Amounts use the n2 format, so 1234.5 shows as
							// 1,234.50 under an en-US culture.
							statusReportTable.AddListRow(string.Format("{0, -95} {1}", statusReportText, checkAmount.ToString("n2")));
						}
					}
				}
			}

			// When the collected result is a failure and no check was written, the messages are
			// returned and no footer is built. With no checks at all, the output still gets
			// headers and a footer with no entries.
			if (!accumulatedReturnCode.Success && listSuccessfullChecks.Count == 0)
			{
				return accumulatedReturnCode;
			}

			string footerString;
			returnCode = exportHelper.Finalize(bankACHInfo, out footerString);
			if (!returnCode.Success)
			{
				return returnCode;
			}
			outputString += footerString;
			numExportedSucessfully = numExported;

			// The collected validation result is returned, so a partial success comes back as a
			// failure with messages alongside a nonzero count.
			return accumulatedReturnCode;
		}

		/// <summary>
		/// Builds a prenote file that announces vendors' bank details, with one zero-amount entry
		/// per eligible vendor. GetTransactionCode sets those vendors' prenote dates to the
		/// effective date in memory. Nothing is written to disk or the database here.
		/// </summary>
		public static ErrorCode GetExportACHPrenoteOutput(ApplicationDatabaseSettings appSettings,
			BankACHInfo bankACHInfo, DateTime dateEffective, IExportACH exportInterface, bool isTXP,
			string txpVendorCode, ListDataTable statusReportTable,
			out int numExportedSucessfully, out List<VendorACHInfo> listSuccessfullVendors, out string outputString)
		{
			ErrorCode returnCode = new ErrorCode(true);
			numExportedSucessfully = 0;
			outputString = string.Empty;
			listSuccessfullVendors = new List<VendorACHInfo>();

			if (exportInterface == null)
			{
				return new ErrorCode(false, "Export Interface is NULL!");
			}

			DateTime achRunDate = appSettings.ACHRunDate;
			char lastACHTransactionID = appSettings.LastACHID;
			string fileIDCode = ACHFileObject.GetFileIDCode(ref achRunDate, ref lastACHTransactionID);

			appSettings.ACHRunDate = achRunDate;
			appSettings.LastACHID = lastACHTransactionID;

			ACHIDType idType = appSettings.achIDType;

			// Unlike the check export, the entry description prefers the bank's value and falls
			// back to the settings only when it is empty.
			string entryDescription = bankACHInfo.ACHEntryDescription;
			
			if (entryDescription.IsNullOrEmpty())
			{
				entryDescription = appSettings.achEntryDescription;
			}

			string companyName = bankACHInfo.ACHCompanyName;

			if (companyName.IsNullOrEmpty())
			{
				companyName = appSettings.achUnitName;
			}

			string idNum = appSettings.achIDNum;
			if (appSettings.AchExportGetCompanyIDFromBank)
			{
				idNum = bankACHInfo.ACHCompanyID;
			}

			UnitACHInfo unitACHInfo = new UnitACHInfo(idNum, idType, companyName, 
				entryDescription , appSettings.achDiscretionaryData);

			ExportACHHelper exportHelper = new ExportACHHelper(exportInterface, fileIDCode, unitACHInfo, isTXP);
			exportHelper.DateEffective = dateEffective;

			// The batch type is set before the batch header is written. It is 220 unless the bank
			// asks for a debit entry, which selects 200.
			exportHelper.BatchType = 220; 
			if (bankACHInfo.CreateDebitEntry)
			{
				exportHelper.BatchType = 200; 
			}

			//Default
			string taxVendorCodeFilter = txpVendorCode;

			//Limit the bank code to the length the database accepts
			bankACHInfo.Code = bankACHInfo.Code.Substring(0, Math.Min(bankACHInfo.Code.Length, 15));

			// bankACHInfo.Code was shortened in place on the caller's object, so every later
			// record, status row and the caller itself see the shortened code.
			string optionalHeader = exportHelper.WriteOptionalHeader(bankACHInfo);
			outputString += optionalHeader;

			string fileHeader;
			returnCode = exportHelper.WriteFileHeader(bankACHInfo, out fileHeader);
			if (!returnCode.Success)
			{
				return returnCode;
			}

			outputString += fileHeader;

			string batchHeader = exportHelper.WriteBatchHeader(bankACHInfo);
			outputString += batchHeader;

			// numPreviouslyProcessed counts vendors that were rejected while already having a
			// prenote date; it drives the single-vendor offer below.
			int numPreviouslyProcessed = 0;
			int numExported = 0;

			//Get relevant vendors
			List<VendorACHInfo> vendors = exportInterface.FillVendorList(appSettings.DbInfo, isTXP, true, txpVendorCode);

			listSuccessfullVendors = new List<VendorACHInfo>();
			ErrorCode accumulatedReturnCode = new ErrorCode(true);

			foreach (VendorACHInfo vendorACHInfo in vendors)
			{
				// IsValidACHVendor fails without messages for vendors with the wrong pay type or
				// an existing prenote date, so those vendors are neither reported nor exported.
				ErrorCode entryErrorCode = exportHelper.IsValidACHVendor(vendorACHInfo, isTXP, bankACHInfo.ACHFormat);
				if (!string.IsNullOrEmpty(entryErrorCode.Message) || entryErrorCode.Messages.Count > 0)
				{
					accumulatedReturnCode.CombineErrorCode(entryErrorCode);
				}

				if (entryErrorCode.Success)
				{
					double checkAmount = 0;
					int transactionCode = 0;

					// Passing false lets GetTransactionCode stamp the vendor's prenote date with
					// the effective date. ExportACHPrenote later saves those dates for the vendors
					// in listSuccessfullVendors.
					transactionCode = exportHelper.GetTransactionCode(vendorACHInfo, false, out checkAmount);

					//0 is invalid!
					if (transactionCode > 0)
					{
						// Prenote entries use the vendor code as the entry ID.
						string idNumformatted = vendorACHInfo.Code;

						string entryDetail;
						returnCode = exportHelper.WriteEntryDetail(transactionCode, checkAmount, bankACHInfo,
							vendorACHInfo, idNumformatted, false, out entryDetail);
						
						if (!returnCode.Success)
						{
							return returnCode;
						}

						outputString += entryDetail;

						numExported++;
						listSuccessfullVendors.Add(vendorACHInfo);

						string statusReportText = string.Format(" Bank Code: '{0}' Vendor Code: '{1}' Vendor Name: '{2}'", bankACHInfo.Code, vendorACHInfo.Code, vendorACHInfo.Name);

						if (statusReportTable != null)
						{
							statusReportTable.AddListRow(statusReportText);
						}
					}
				}
				else
				{
					// This counts every rejected vendor that already carries a prenote date,
					// including vendors rejected for their pay type.
					if (vendorACHInfo.DateACHPreNote != DateTime.MinValue)
					{
						numPreviouslyProcessed++;
					}
				}
			}

			if (!accumulatedReturnCode.Success && listSuccessfullVendors.Count == 0)
			{
				return accumulatedReturnCode;
			}

			// The offer appears only when nothing was exported and every returned vendor was
			// rejected while already prenoted. For example, three vendors that all have prenote
			// dates give 3 == 3, and the user is asked.
			if (numExported == 0 && vendors.Count > 0 && vendors.Count == numPreviouslyProcessed)
			{
				string prompt = "All ACH vendors were previously prenoted. Would you like to send a single vendor's info to this bank for the prenote?";
				bool sendSingleVendor = exportInterface.PromptForSingleVendorPrenote(prompt);
				if (sendSingleVendor)
				{
					// Takes the first previously prenoted vendor that has both an account and a
					// routing number. skipUpdate is true, so its date is kept, and it is not added
					// to listSuccessfullVendors, so no date is saved for it; it is still counted
					// as exported.
					foreach (VendorACHInfo vendorACHInfo in vendors)
					{
						if (vendorACHInfo.DateACHPreNote != DateTime.MinValue && !string.IsNullOrEmpty(vendorACHInfo.ACHAccount) && !string.IsNullOrEmpty(vendorACHInfo.ACHRoutingNumber))
						{
							double checkAmount = 0;
							int transactionCode = 0;

							transactionCode = exportHelper.GetTransactionCode(vendorACHInfo, true, out checkAmount);

							string idNumformatted = vendorACHInfo.Code;

							string entryDetail;

							returnCode = exportHelper.WriteEntryDetail(transactionCode, checkAmount, bankACHInfo, vendorACHInfo, idNumformatted, false, out entryDetail);

							if (!returnCode.Success)
							{
								return returnCode;
							}

							outputString += entryDetail;

							string statusReportText = string.Format(" Bank Code: '{0}' Vendor Code: '{1}' Vendor Name: '{2}'", bankACHInfo.Code, vendorACHInfo.Code, vendorACHInfo.Name);

							if (statusReportTable != null)
							{
								statusReportTable.AddListRow(statusReportText);
							}

							numExported++;
							break;
						}
					}
				}
			}

			string footerString;
			returnCode = exportHelper.Finalize(bankACHInfo, out footerString);
			if (!returnCode.Success)
			{
				return returnCode;
			}
			outputString += footerString;
			
			numExportedSucessfully = numExported;

			// Returns plain success once the footer is written, so messages from vendors rejected
			// alongside exported ones are not passed back.
			return new ErrorCode(true);
		}
		
		/// <summary>
		/// Unlike ExportACHChecks, any failure from the builder stops the export before the file is
		/// written. After writing, the prenote dates of the exported vendors are saved through the
		/// interface.
		/// </summary>
		public static ErrorCode ExportACHPrenote(
			ApplicationDatabaseSettings appSettings,
			string outputFileName,
			BankACHInfo bankACHInfo,
			DateTime dateEffective,
			IExportACH exportInterface,
			bool isTXP,
			string txpVendorCode,
			ListDataTable statusReportTable,
			out int numExportedSucessfully)
		{
			numExportedSucessfully = 0;
			string outputString;
			List<VendorACHInfo> listSuccessfullVendors;

			ErrorCode returnCode = GetExportACHPrenoteOutput(appSettings, bankACHInfo, dateEffective, exportInterface, isTXP,
				txpVendorCode, statusReportTable, out numExportedSucessfully, out listSuccessfullVendors, out outputString);

			if (!returnCode.Success)
			{
				return returnCode;
			}

			try
			{
				if (System.IO.File.Exists(outputFileName))
				{
					System.IO.File.Delete(outputFileName);
				}
				System.IO.File.WriteAllText(outputFileName, outputString);
			}
			catch (Exception ex)
			{
				return new ErrorCode(false, "Writing the vendor prenote export file failed with the following error:\r\n" + ExceptionTools.GetExceptionDetailsString(ex,null));
			}


			// Only vendors stamped during this run are in the list; a vendor sent through the
			// single-vendor prompt keeps its earlier date.
			exportInterface.UpdateVendorACHDateFromList(appSettings.DbInfo, listSuccessfullVendors);

			if (statusReportTable != null)
			{
				if (numExportedSucessfully > 0)
				{
					statusReportTable.AddListRow("");
					statusReportTable.AddListRow("");
				}
				statusReportTable.AddListRow("Total Vendors Exported: " + numExportedSucessfully.ToString());

				statusReportTable.AddListRow("");
				statusReportTable.AddListRow("Export File:");
				statusReportTable.AddListRow(outputFileName);
			}

			return new ErrorCode(true);
		}
		
		/// <summary>
		/// Checks a company ID against the rules for its type, and accepts an empty ID. FEIN and
		/// DUNS need exactly 9 digits, DUNS+ needs 13, a routing number must pass
		/// ValidateRoutingNumber, and user-defined or other types accept anything. The digit test
		/// comes first, so "12AB" reports only the numbers-only message.
		/// </summary>
		public static MelveTor.ErrorCode ValidateACHIDNumber(string achID, ACHIDType idType)
		{ 
			if (achID.Length == 0)
			{
				return new ErrorCode(true);
			}

			string message = string.Empty;
			bool isDigit = true;

			foreach (char c in achID.ToCharArray())
			{
				if (!char.IsDigit(c))
				{
					isDigit = false;
				}
			}

			switch (idType)
			{ 
				case ACHIDType.FederalTaxIDNumber:
					if (!isDigit) { message = "FEIN may only contain numbers."; }
					else if (achID.Length != 9) { message = "FEIN must contain exactly 9 digits."; }
					break;
				case ACHIDType.DUNSNumber:
					if (!isDigit) { message = "DUNS Number may only contain numbers."; }
					else if (achID.Length != 9) { message = "DUNS Number must contain exactly 9 digits."; }
					break;
				case ACHIDType.DUNS4Number:
					if (!isDigit) { message = "DUNS+ Number may only contain numbers."; }
					else if (achID.Length != 13) { message = "DUNS+ Number must contain exactly 13 digits."; }
					break;
				case ACHIDType.BankRoutingNumber:
					if (!isDigit) { message = "Bank Routing Number may only contain numbers."; }
					else if (!ValidateRoutingNumber(achID)) { message = "Bank Routing Number is invalid."; }
					break;
				case ACHIDType.UserDefined:
					break;
				default:
					break;
			}

			if (message != string.Empty)
			{
				return new ErrorCode(false, message);
			}

			return new ErrorCode(true);
		}

		/// <summary>
		/// Appends the computed check digit to the routing number as limited to 8 characters by
		/// StringTools.MaxStringLength, so "11111111" yields "111111118". A non-digit among the
		/// first eight characters returns the failure from ComputeCheckDigit and leaves the output
		/// empty.
		/// </summary>
		public static ErrorCode AppendCheckDigitToRoutingNumber(string routingNumber, out string routingNumberPlusCheckDigit)
		{
			routingNumberPlusCheckDigit = string.Empty;

			string message = string.Empty;
			string checkDigit;

			ErrorCode returnCode = ComputeCheckDigit(routingNumber, out checkDigit);

			if (!returnCode.Success)
			{
				return returnCode;
			}
			
			routingNumberPlusCheckDigit = StringTools.MaxStringLength(routingNumber, 8) + checkDigit;

			return new ErrorCode(true);
		}

		/// <summary>
		/// The year's decimal text loses its first two characters, so a four-digit year keeps its
		/// last two digits. Month and day are zero-padded, so month 3, day 5 become "0305".
		/// </summary>
		public static string GetDateStringYYMMDD(DateTime date)
		{
			string dateString = date.Year.ToString().Substring(2) +
								date.Month.ToString().PadLeft(2, '0') +
								date.Day.ToString().PadLeft(2, '0');

			return dateString;
		}

		public static string GetDateStringYYYYMMDD(DateTime date)
		{
			string dateString = date.Year.ToString() +
								date.Month.ToString().PadLeft(2, '0') +
								date.Day.ToString().PadLeft(2, '0');

			return dateString;
		}

		/// <summary>
		/// Uses the 24-hour Hour property, so 9:05 PM gives "2105" and 9:05 AM gives "0905".
		/// </summary>
		public static string GetDateStringHHMM(DateTime date)
		{
			string timeString = date.Hour.ToString().PadLeft(2, '0') +
								date.Minute.ToString().PadLeft(2, '0');

			return timeString;
		}

		/// <summary>
		/// Weights the first eight digits 3, 7, 1 repeating (3,7,1,3,7,1,3,7); the check digit is
		/// whatever raises the sum to the next multiple of ten. For "11111111" the sum is
		/// 3+7+1+3+7+1+3+7 = 32, which rounds up to 40, giving 8. A sum already divisible by ten
		/// gives "0", and input shorter than eight characters is summed over what is there.
		/// </summary>
		private static ErrorCode ComputeCheckDigit(string routingNumber, out string checkDigit)
		{
			checkDigit = string.Empty;
			int checkSum = 0;
			int tryN;

			for (int i = 0; i < 8 && i < routingNumber.Length; i++)
			{
				if (!int.TryParse(routingNumber[i].ToString(), out tryN))
				{
					return new ErrorCode(false, "Error computing routing number check digit - Invalid character '" + routingNumber[i].ToString() + "'.");
				}

				switch (i)
				{
					case 0:
					case 3:
					case 6:
						checkSum += tryN * 3;
						break;
					case 1:
					case 4:
					case 7:
						checkSum += tryN * 7;
						break;
					case 2:
					case 5:
						checkSum += tryN;
						break;
				}
			}

			// Round the sum up to the next multiple of 10; the difference is the check digit.
			var nextTen = checkSum;
			while(nextTen % 10 != 0) { ++nextTen; };
			checkDigit = (nextTen - checkSum).ToString();

			return new ErrorCode(true);
		}

		/// <summary>
		/// Accepts only nine decimal digits whose weighted sum with 3, 7, 1 repeating is a multiple
		/// of ten. For example, "111111118" sums to 32 + 8 = 40 and passes, while "111111117" sums
		/// to 39 and fails. The per-digit parse rejects signs or spaces that the whole-string int
		/// parse would allow.
		/// </summary>
		public static bool ValidateRoutingNumber(string routingNumber)
		{
			if (string.IsNullOrEmpty(routingNumber) || routingNumber.Length != 9)
			{
				return false;
			}

			int[] constants = {3, 7, 1, 3, 7, 1, 3, 7, 1};

			int tryTemp;

			if (!int.TryParse(routingNumber, out tryTemp))
			{
				return false;
			}

			int checkSum = 0;

			for (int pos = 0; pos < 9; pos++)
			{
				short charDigit;

				if (short.TryParse(routingNumber[pos].ToString(), out charDigit))
				{
					checkSum += charDigit * constants[pos];
				}
				else
				{
					return false;
				}
			}


			return (checkSum % 10) == 0;
		}
	}
}
