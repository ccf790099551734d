using System;
using System.Text;
using MelveTor.Tools;
using System.IO;

namespace MelveTor.Processes.ACH
{
    public class ACHFileObject
    {
        #region Public Constants

        public const int CHECKING_CREDIT_RESERVED = 20;
        public const int CHECKING_CREDIT_AUTORETURN = 21;
        public const int CHECKING_CREDIT_AUTODEPOSIT = 22;
        public const int CHECKING_CREDIT_PRENOTE = 23;
        public const int CHECKING_CREDIT_ZERODOLLAR = 24;

        public const int CHECKING_DEBIT_RESERVED = 25;
        public const int CHECKING_DEBIT_AUTORETURN = 26;
        public const int CHECKING_DEBIT_AUTOPAYMENT = 27;
        public const int CHECKING_DEBIT_PRENOTE = 28;

        public const int SAVINGS_CREDIT_RESERVED = 30;
        public const int SAVINGS_CREDIT_AUTORETURN = 31;
        public const int SAVINGS_CREDIT_AUTODEPOSIT = 32;
        public const int SAVINGS_CREDIT_PRENOTE = 33;
        public const int SAVINGS_CREDIT_ZERODOLLAR = 34;

        public const int SAVINGS_DEBIT_RESERVED = 35;
        public const int SAVINGS_DEBIT_AUTORETURN = 36;
        public const int SAVINGS_DEBIT_AUTOPAYMENT = 37;
        public const int SAVINGS_DEBIT_PRENOTE = 38;
        public const int SAVINGS_DEBIT_ZERODOLLAR = 39;

        public const int GL_DEBIT_WITHDRAWAL = 47;
        public const int GL_DEBIT_WITHDRAWAL_PRENOTE = 48;

        public const int GL_CREDIT_DEPOSIT = 42;

        public const int LOAN_CREDIT_AUTODEPOSIT = 52;
        public const int LOAN_CREDIT_PRENOTE = 53;

        public const int LOAN_DEBIT_AUTOPAYMENT = 55;
        #endregion

        #region Private Variables

        //  Used for ACH Export
        private int _interchangeControlNumber = 1;
        private int _groupControlNumber = 1;
        private int _transactionSetControlNumber = 1;
        private String _ver820 = "004010";
        //  End ACH Export
        private double _totalBatchDebitTimes100 = 0l;
        private double _totalBatchCreditTimes100 = 0l;
        private double _totalDebitTimes100 = 0l;
        private double _totalCreditTimes100 = 0l;
        private long _batchEntryHashNumber = 0l;
        private long _fileEntryHashNumber = 0l;
        private String _fileIdModifier = string.Empty;
        private int _traceNumber = 1;
        private int _blockCount = 0;
        private int _detailRecordsCount = 0;
        private int _batchNumber = 0;
        private DateTime _dateFileCreation = DateTime.Now;
        private UnitACHInfo _unitACHInfo = null;
        private Boolean _hasAddenda = false;
        private Boolean _offsetEntry = false;
        private IExportACH _exportInterface = null;
        private Boolean _isTXP = false;
        private int _BatchType = 0;
        private DateTime _dateEffective;
        private DateTime _dateDescriptive;
        #endregion

        #region Public Properties

        public IExportACH ExportInterface
        {
            get { return _exportInterface; }
            set
            {
                if (_exportInterface == value)
                    return;
                _exportInterface = value;
            }

        }

        public Boolean IsTxp
        {
            get { return _isTXP; }
        }

        public int BatchType
        {
            get { return _BatchType; }
            set
            {
                if (_BatchType == value)
                    return;
                _BatchType = value;
            }
        }

        public DateTime DateEffective
        {
            get { return _dateEffective; }
            set
            {
                if (_dateEffective == value)
                    return;
                _dateEffective = value;
            }
        }

        public DateTime DateDescriptive
        {
            get { return _dateDescriptive; }
            set
            {
                if (_dateDescriptive == value)
                    return;
                _dateDescriptive = value;
            }
        }

        #endregion

        public event WriteOffsettingEntriesByItem OnWriteOffsettingEntriesByType;

        /// <summary>
        /// Contructor for ACH File Object to generate ACH File
        /// </summary>
        /// <param name="fileIDCode">ID for ACH to be run</param>
        /// <param name="unitACHInfo">Object with Unit Attributes</param>
        /// <param name="isTXP">Indicates whether the file is a TXP file</param>
        public ACHFileObject(String fileIDCode, UnitACHInfo unitACHInfo, Boolean isTXP)
        {
            this._isTXP = isTXP;
            this._BatchType = 220;
            this._fileIdModifier = fileIDCode;
            this._fileIdModifier = this._fileIdModifier.ToUpper();
            // Only A–Z and 0–9 are accepted as the file ID modifier. Anything else becomes "A". An
            // empty string would throw on the first index.
            if (this._fileIdModifier[0] < '0' || (this._fileIdModifier[0] > '9' && this._fileIdModifier[0] < 'A') || this._fileIdModifier[0] > 'Z')
                this._fileIdModifier = "A";
            this._dateFileCreation = DateTime.Now;
            this._dateDescriptive = DateTime.Now;
            this._dateEffective = DateTime.Now;
            this._unitACHInfo = unitACHInfo;
        }

        /// <summary>
        /// Uses the date of the last ACH entry to determine the One byte code for the aACH entry.
        /// It is based off of the date because the ACH Export may not happen every day. e.g. This entry
        /// may be for a Monday even if today is Tuesday, so we base the One byte code on the time of the
        /// last ACH, not today
        /// </summary>
        /// <param name="achRunDate">Date of the last ACH</param>
        /// <param name="lastACHId">Last One Byte ID For The Last ACH</param>
        /// <returns>New One Byte Code</returns>
        public static String GetFileIDCode(ref DateTime achRunDate, ref char lastACHID)
        {
            char achIDCode = 'A';

            // The dates are compared on calendar date only. A second file on the same day advances
            // the modifier: A to Z, then 0 to 9, then back to A.
            if (DateTime.Now.ToString("MM/dd/yyyy") == achRunDate.ToString("MM/dd/yyyy"))
            {
                achIDCode = lastACHID;
                achIDCode++;
                // After 'Z' the sequence wraps to '0'. After '9' the next character falls in the
                // punctuation range and is moved to 'A'.
                if (achIDCode > 'Z')
                    achIDCode = '0';
                if (achIDCode > '9' && achIDCode < 'A')
                    achIDCode = 'A';
            }
            else
                achIDCode = 'A';

            //  Ensure that the One Byte code is a valid character
            if (achIDCode < '0' || (achIDCode > '9' && achIDCode < 'A') || achIDCode > 'Z')
                achIDCode = 'A';

            // Both ref arguments are updated so the caller can persist the state for the next run.
            achRunDate = DateTime.Now;
            lastACHID = achIDCode;

            return achIDCode.ToString();
        }

        #region ACH Fomat Routines
        //	Resets the trace number to 1.
        public void ResetTraceNumber()
        {
            this._traceNumber = 1;
        }

        /// <summary>
        /// Writes the batch header record. The block count is incremented by 1.
        /// </summary>
        /// <param name="bankACHInfo">Object holding attributes for the Bank Account that is being paid</param>
        /// <returns>ACH Format Block Header String</returns>
        public String WriteBatchHeader(BankACHInfo bankACHInfo)
        {
            StringBuilder tempString = new StringBuilder();

            // Batch totals, hash and sequence restart per batch, while file totals keep
            // accumulating.
            this._totalBatchDebitTimes100 = this._totalBatchCreditTimes100 = 0.0;
            this._batchNumber++;
            this._batchEntryHashNumber = 0;

            String DateDescriptive = ACHTools.GetDateStringYYMMDD(this._dateDescriptive);
            String DateEffective = ACHTools.GetDateStringYYMMDD(this._dateEffective);

            String ACHUnitName = StripInvalidCharacters(this._unitACHInfo.ACHUnitName);
            String EntryDescription = StripInvalidCharacters(this._unitACHInfo.ACHEntryDescription);
            String DiscretionData = StripInvalidCharacters(this._unitACHInfo.ACHDiscretionaryData);
            String CompanyID = StripInvalidCharacters(bankACHInfo.ACHCompanyID);

            //In TXP's case, the ACH File name is setup in the Bank File
            if (!String.IsNullOrEmpty(this._unitACHInfo.ACHCompanyName))
                ACHUnitName = StripInvalidCharacters(this._unitACHInfo.ACHCompanyName);
            String OriginatingDFIID = bankACHInfo.RoutingNumber;
            if (!String.IsNullOrEmpty(bankACHInfo.ACHOriginatingDFI_ID))
                OriginatingDFIID = bankACHInfo.ACHOriginatingDFI_ID;

            // A file that balances with offsets is written as mixed debits and credits, 200.
            // Otherwise the constructor's default of 220, credits only, stands. The batch control
            // repeats this test so both records agree.
            if (bankACHInfo.CreateDebitEntry || bankACHInfo.CreateDebitEntryByItem)
                this._BatchType = 200;

            tempString.Append("5");
            tempString.Append(StringTools.MakeExactLength(this._BatchType.ToString(), 3, PadType.Left)); // field 1
            tempString.Append(StringTools.MakeExactLength(ACHUnitName, 16));    // field 5 (2)
            // The reserved constant is used here only as the field width, 20.
            tempString.Append(StringTools.MakeExactLength(DiscretionData, CHECKING_CREDIT_RESERVED));  // field 6 (3)
            tempString.Append(StringTools.MakeExactLength(CompanyID, 10));   //field 7 (4)
            if (this._isTXP)
                tempString.Append("CCD");
            else
                tempString.Append(StringTools.MakeExactLength(bankACHInfo.ACHFormat, 3)); // field 8 (5-7)
            tempString.Append(StringTools.MakeExactLength(EntryDescription, 10));  // field 9 (8)
            tempString.Append(StringTools.MakeExactLength(DateDescriptive, 6));    // field 10 (9)
            tempString.Append(StringTools.MakeExactLength(DateEffective, 6));  // field 11 (10-12)
            tempString.Append("   ");
            tempString.Append("1");   // spaces 13-15, [1]
            tempString.Append(StringTools.MakeExactLength(OriginatingDFIID, 8)); // field 13 , [2]

            tempString.Append(StringTools.MakeExactLength(this._batchNumber.ToString(), 7, PadType.Left, '0')); // field 14 (1) [3]
            // Each record is padded to the fixed 94 characters before the line break.
            tempString = new StringBuilder(tempString.ToString().PadRight(94));
            tempString.Append("\r\n");
            this._blockCount++;
            return tempString.ToString();
        }

        // Writes the optional header at the start of every file. This must be called after or before WriteheaderString().
        public String WriteOptionalHeader(BankACHInfo bankACHInfo)
        {
            return WriteOptionalHeader(bankACHInfo, true);
        }
        public String WriteOptionalHeader(BankACHInfo bankACHInfo, Boolean incrementBlockCount)
        {
            String returnString = String.Empty;
            // Resets the block count, so this starts a new file. The optional header line counts
            // as a block only when requested.
            this._blockCount = 0;
            if (bankACHInfo.UseACHOptionalHeader)
            {
                returnString += bankACHInfo.ACHOptionalHeader;
                returnString += "\r\n";
                if (incrementBlockCount)
                    this._blockCount++;
            }

            return returnString;
        }

        /// <summary>
        /// Writes the file header and must be the first record written in the ACH file
        /// </summary>
        /// <param name="bankACHInfo">Bank object for the Bank Account being paid</param>
        /// <param name="returnString">Out parameter for the ACH formatted string to be appended to the ACH file text</param>
        /// <returns>Indicates whether the operation has been successful or not</returns>
        public ErrorCode WriteFileHeader(BankACHInfo bankACHInfo, out String returnString)
        {
            returnString = String.Empty;
            // File-level totals, hash and batch numbering restart here, so the file header must
            // come before any batch or entry.
            this._totalCreditTimes100 = this._totalDebitTimes100 = this._detailRecordsCount = 0;
            this._fileEntryHashNumber = this._batchNumber = 0;

            String DateGenerated = ACHTools.GetDateStringYYMMDD(this._dateFileCreation);
            String DateGenerated2 = ACHTools.GetDateStringYYYYMMDD(this._dateFileCreation);
            String clockTime = ACHTools.GetDateStringHHMM(this._dateFileCreation);
            String BankName = StripInvalidCharacters(bankACHInfo.BankName);
            String UnitName = StripInvalidCharacters(this._unitACHInfo.ACHUnitName);

            String OriginatingDFIID;
            // The file header holds the bank's nine-digit routing number, built from eight digits
            // plus a computed check digit.
            ErrorCode returnValue = ACHTools.AppendCheckDigitToRoutingNumber(StringTools.MakeExactLength(bankACHInfo.RoutingNumber, 8), out OriginatingDFIID);
            if (!returnValue.Success)
            {
                returnValue = new ErrorCode(false, "Error creating ACH entry for bank '" + bankACHInfo.BankName + "'.").CombineErrorCode(returnValue);
                return returnValue;
            }

            StringBuilder tempString = new StringBuilder();
            tempString.Append("101 ");
            tempString.Append(StringTools.MakeExactLength(OriginatingDFIID, 9));    //field 2
            tempString.Append(StringTools.MakeExactLength(bankACHInfo.ACHOriginNumber, 10, PadType.Left, ' '));  //field 3
            tempString.Append(StringTools.MakeExactLength(DateGenerated, 6));       //field 4
            tempString.Append(StringTools.MakeExactLength(clockTime, 4));  //field 5
            tempString.Append(StringTools.MakeExactLength(this._fileIdModifier, 1));   //field 6
            tempString.Append("094101");    //field 7 & 8
            tempString.Append(StringTools.MakeExactLength(BankName, 23)); //field 9
            tempString.Append(StringTools.MakeExactLength(UnitName, 23)); //field 10
            tempString.Append(StringTools.MakeExactLength(bankACHInfo.ReferenceCode, 8, ' '));

            tempString = new StringBuilder(tempString.ToString().PadRight(94));
            tempString.Append("\r\n");
            // Any count above 1 is cleared before the header is counted, so the block count
            // restarts at the file header.
            if (this._blockCount > 1)   //clear out the optional header if it is used
                this._blockCount = 0;
            this._blockCount++;
            returnString = tempString.ToString();
            return new ErrorCode(true);
        }

        /// <summary>
        /// Writes the final files needed to be written
        /// </summary>
        /// <param name="bankACHInfo">Bank ACH Object for Bank Account being paid</param>
        /// <param name="returnString">Out Parameter for completed ACH text to be appended to the ACH File - Can be an empty string</param>
        /// <returns>Indicates whether the operation has been successful or not</returns>
        public ErrorCode Finalize(BankACHInfo bankACHInfo, out String returnString)
        {
            return Finalize(bankACHInfo, false, out returnString);
        }

        public ErrorCode Finalize(BankACHInfo bankACHInfo, Boolean includeOriginatingDfiIdInTraceForCcdOffsettingDebit, out String returnString)
        {
            returnString = string.Empty;
            StringBuilder tempString = new StringBuilder();

            //  If offsetting entries are created by item, let the subscriber write them
            if (bankACHInfo.CreateDebitEntryByItem && OnWriteOffsettingEntriesByType != null)
            {
                OnWriteOffsettingEntriesByType();
            }
            //  If the debit entry has to be created for offsetting credit entries, create and write it
            else if (bankACHInfo.CreateDebitEntry)
            {
                string debitString;
                ErrorCode returnValue = WriteOffsettingDebitCreditEntry(bankACHInfo, includeOriginatingDfiIdInTraceForCcdOffsettingDebit, out debitString);
                if (!returnValue.Success)
                    return returnValue;
                tempString.Append(debitString);
            }

            // The order matters. The offset must be counted into the batch totals before the batch
            // control, the file control must come after the batch control, and padding comes last.
            tempString.Append(WriteBatchControlRecord(bankACHInfo));
            tempString.Append(WriteFileControlRecord());
            tempString.Append(WriteBlockingFactor());

            returnString = tempString.ToString();
            return new ErrorCode(true);
        }

        /// <summary>
        /// Writes the PPD entry details formatted in ACH in a string
        /// </summary>
        /// <param name="TransCode">Transaction Code</param>
        /// <param name="CheckAmount">Amount of the Check</param>
        /// <param name="BankACHInfo">Bank ACH Object for the Bank Account being paid</param>
        /// <param name="IDNum">ID number for the vendor/employee being paid</param>
        /// <param name="account">Account Number of Account being paid</param>
        /// <param name="customerName">Name of the person being paid</param>
        /// <param name="returnString">Out Parameter for completed ACH text to be appended to the ACH File</param>
        /// <returns>Indicates whether the operation has been successful or not</returns>
        public ErrorCode WritePPDEntryDetail(int transactionCode, double checkAmount, BankACHInfo bankAchInfo, String IDNum, String routingNumber, String account, String individualName, out String returnString)
        {
            returnString = String.Empty;
            StringBuilder tempString = new StringBuilder();

            String StripIndividual = StripInvalidCharacters(individualName);

            //Get the OriginatingDFIID
            String OriginatingDFIID = bankAchInfo.RoutingNumber;
            if (!String.IsNullOrEmpty(bankAchInfo.ACHOriginatingDFI_ID))
                OriginatingDFIID = bankAchInfo.ACHOriginatingDFI_ID;

            // Rounds to cents before scaling so a value like 10.005 becomes 10.01 rather than
            // carrying float error into the ×100 step. Abs stores magnitudes, because the
            // transaction code, not the sign, decides debit or credit.
            double CheckAmountTimes100 = System.Math.Round(checkAmount, 2, MidpointRounding.AwayFromZero);
            CheckAmountTimes100 *= 100.0;
            CheckAmountTimes100 = System.Math.Abs(System.Math.Round(CheckAmountTimes100, 2, MidpointRounding.AwayFromZero));
            // Totals are updated before the routing number is validated. A parse failure below
            // returns an error after the amount has already been added.
            TotalDebitsAndCredits(transactionCode, CheckAmountTimes100);    //Update Debit Credit Coumts

            long lngRouting = 0;
            // The hash uses only the first eight routing digits, without the check digit. A
            // non-numeric value stops the entry with an error.
            if (!Int64.TryParse(StringTools.MaxStringLength(routingNumber, 8), out lngRouting))
                return new ErrorCode(false, "Error parsing routing number '" + StringTools.MaxStringLength(routingNumber, 8) + "'.");

            //Update out hash number
            this._batchEntryHashNumber += lngRouting;
            this._fileEntryHashNumber += lngRouting;

            String correctedDFIID;
            ErrorCode returnValue = ACHTools.AppendCheckDigitToRoutingNumber(routingNumber, out correctedDFIID);
            if (!returnValue.Success)
                return returnValue;

            tempString.Append("6");                                            //field 1
            tempString.Append(StringTools.MakeExactLength(transactionCode.ToString(), 2, PadType.Left, '0'));    //field 2
            tempString.Append(StringTools.MakeExactLength(correctedDFIID, 9));      //field 3,4
            tempString.Append(StringTools.MakeExactLength(account, 17));            //field 5
            tempString.Append(FormatNumber(CheckAmountTimes100, 0, 10));            //field 6
            tempString.Append(StringTools.MakeExactLength(IDNum, 15));              //field 7
            tempString.Append(StringTools.MakeExactLength(StripIndividual, 22));      //field 8
            tempString.Append("  0");                                               //field 9&10
            tempString.Append(StringTools.MakeExactLength(OriginatingDFIID, 8));    //field 11
            tempString.Append(StringTools.MakeExactLength(this._traceNumber.ToString(), 7, PadType.Left, '0'));    //field 12 

            this._traceNumber++;

            tempString = new StringBuilder(tempString.ToString().PadRight(94));
            tempString.Append("\r\n");
            this._detailRecordsCount++;
            this._blockCount++;
            returnString = tempString.ToString();
            return new ErrorCode(true);
        }

        /// <summary>
        /// Writes the CCD Entry Detail for the Bank Account for the Transaction passed in
        /// </summary>
        /// <param name="TransCode">Transaction Code</param>
        /// <param name="CheckAmount">Amount of the check</param>
        /// <param name="BankACHInfo">Bank ACH Object for Bank Account being paid</param>
        /// <param name="IDNum">ID Number for the vendor/employee being paid</param>
        /// <param name="account">Account Number of account being paid</param>
        /// <param name="customerName">Name of the person being paid</param>
        /// <param name="hasAddenda">Does the transaction have an addendum <i>Most of the time this is true, TXP is the exception</i></param>
        /// <param name="offsetEntry">Indicates Whether the entry is an offset entry or not</param>
        /// <param name="returnString">Out Parameter for completed ACH text to be appended to the ACH File</param>
        /// <returns>Indicates whether the operation has been successful or not</returns>
        public ErrorCode WriteCCDEntryDetail(int transactionCode, double checkAmount, BankACHInfo bankACHInfo, String IDNum, String routingNumber, String account,
            String customerName, Boolean hasAddenda, Boolean offsetEntry, out String returnString)
        {
            return WriteCCDEntryDetail(transactionCode, checkAmount, bankACHInfo, IDNum, routingNumber, account,
            customerName, hasAddenda, offsetEntry, false, out returnString);
        }
        /// <summary>
        /// Writes the CCD Entry Detail for the Bank Account for the Transaction passed in
        /// </summary>
        /// <param name="TransCode">Transaction Code</param>
        /// <param name="CheckAmount">Amount of the check</param>
        /// <param name="BankACHInfo">Bank ACH Object for Bank Account being paid</param>
        /// <param name="IDNum">ID Number for the vendor/employee being paid</param>
        /// <param name="account">Account Number of account being paid</param>
        /// <param name="customerName">Name of the person being paid</param>
        /// <param name="hasAddenda">Does the transaction have an addendum <i>Most of the time this is true, TXP is the exception</i></param>
        /// <param name="offsetEntry">Indicates Whether the entry is an offset entry or not</param>
        /// <param name="includeOriginatingDfiIdInTrace">Indicates whether the originating DFI ID is used in the trace number</param>
        /// <param name="returnString">Out Parameter for completed ACH text to be appended to the ACH File</param>
        /// <returns>Indicates whether the operation has been successful or not</returns>
        public ErrorCode WriteCCDEntryDetail(int transactionCode, double checkAmount, BankACHInfo bankAchInfo, String IDNum, String routingNumber, String account, String customerName, Boolean hasAddenda, Boolean offsetEntry, Boolean includeOriginatingDfiIdInTrace, out String returnString)
        {
            returnString = String.Empty;
            StringBuilder tempString = new StringBuilder();

            //  Get the OriginatingDFIID
            String OriginatingDFIID = bankAchInfo.RoutingNumber;
            // Unlike the PPD path, an alternate originating DFI ID is used here only when the
            // caller asks for it. Otherwise the bank's own routing number goes into the trace.
            if (!String.IsNullOrEmpty(bankAchInfo.ACHOriginatingDFI_ID) && includeOriginatingDfiIdInTrace)
                OriginatingDFIID = bankAchInfo.ACHOriginatingDFI_ID;
            //  Get the Customer Name
            String StripCustomer = StripInvalidCharacters(customerName);
            //  Round off the amount to 2 digits after decimal
            double CheckAmountTimes100 = System.Math.Round(checkAmount, 2, MidpointRounding.AwayFromZero);
            CheckAmountTimes100 *= 100.0;
            CheckAmountTimes100 = System.Math.Abs(System.Math.Round(CheckAmountTimes100, 2, MidpointRounding.AwayFromZero));
            long lngRouting = 0;
            if (!Int64.TryParse(StringTools.MaxStringLength(routingNumber, 8), out lngRouting))
                return new ErrorCode(false, "Error parsing routing number '" + StringTools.MaxStringLength(routingNumber, 8) + "'.");

            // Update Hash Numbers
            this._batchEntryHashNumber += lngRouting;
            this._fileEntryHashNumber += lngRouting;
            //  Total debits and credits
            TotalDebitsAndCredits(transactionCode, CheckAmountTimes100);

            String correctedDFIID;
            // The routing number is cut to eight digits before the check digit is added, giving
            // the nine-digit receiving DFI field.
            ErrorCode returnValue = ACHTools.AppendCheckDigitToRoutingNumber(StringTools.MakeExactLength(routingNumber, 8), out correctedDFIID);
            if (!returnValue.Success)
                return returnValue;

            String addendaCode = "0";
            //Assume no addenda
            if (hasAddenda && !offsetEntry)
            {
                addendaCode = "1"; //Has addenda record
            }

            tempString.Append("6");
            tempString.Append(StringTools.MakeExactLength(transactionCode.ToString(), 2, PadType.Left, '0'));  //field 2
            tempString.Append(StringTools.MakeExactLength(correctedDFIID, 9)); //field 3 and 4
            tempString.Append(StringTools.MakeExactLength(account, 17));
            tempString.Append(FormatNumber(CheckAmountTimes100, 0, 10));
            tempString.Append(StringTools.MakeExactLength(IDNum, 15));
            tempString.Append(StringTools.MakeExactLength(StripCustomer, 22));
            tempString.Append("  " + addendaCode);
            tempString.Append(StringTools.MakeExactLength(OriginatingDFIID, 8));
            tempString.Append(StringTools.MakeExactLength(this._traceNumber.ToString(), 7, PadType.Left, '0'));

            this._traceNumber++;

            tempString = new StringBuilder(tempString.ToString().PadRight(94));
            tempString.Append("\r\n");
            this._detailRecordsCount++;
            this._blockCount++;
            returnString = tempString.ToString();
            return new ErrorCode(true);
        }

        /// <summary>
        /// Writes the CCD Entry Detail for the Bank Account for the Transaction passed in accounting for TXP
        /// etc. About TXP - Unlike most ACH formats, TXP requires you to include addenda information,
        /// in addition to the addendum required for CCD. TXP supports addendum month-by-month and up to 3 types of deductions
        /// </summary>
        /// <param name="TransCode">Transaction Code</param>
        /// <param name="CheckAmount">Amount of the check</param>
        /// <param name="BankACHInfo">Bank ACH Object</param>
        /// <param name="VendorACHInfo"></param>
        /// <param name="CheckACHInfo"></param>
        /// <param name="IDNum">ID Number for the vendor/employee being paid</param>
        /// <param name="account">Account Number of account being paid</param>
        /// <param name="customerName">Name of the person being paid</param>
        /// <param name="offsetEntry">Indicates Whether the entry is an offset entry or not</param>
        /// <param name="isForPreNote">Indicates if the entry is for a prenote</param>
        /// <param name="returnString">Out Parameter for completed ACH text to be appended to the ACH File</param>
        /// <returns>Indicates whether the operation has been successful or not</returns>
        public ErrorCode WriteTXPEntryDetail(int transactionCode, double checkAmount, BankACHInfo bankACHInfo, VendorACHInfo vendorACHInfo, String IDNum, String achRoutingNumber,
            String achAccount, String vendorName, Boolean offsetEntry, Boolean isForPreNote, CheckACHInfo checkACHInfo, out String returnString)
        {
            returnString = String.Empty;

            string entryString;
            // The entry is always written with hasAddenda true. This sets the addenda indicator
            // unless the entry is an offset, in which case CCD forces it to 0.
            ErrorCode returnValue = WriteCCDEntryDetail(transactionCode, checkAmount, bankACHInfo, IDNum, achRoutingNumber, achAccount, vendorName, true, offsetEntry, out entryString);
            if (!returnValue.Success)
                return returnValue;

            //  We want the trace number of the transaction that was just inserted
            int traceNumber = 0;
            if (!offsetEntry)
            {
                // WriteCCDEntryDetail has already advanced the trace counter, so subtracting one
                // recovers the number the entry was written with.
                traceNumber = this._traceNumber - 1;
                //  Get all the attributes of the TXP transactions
                String ActualDate;
                if (isForPreNote)
                {
                    ActualDate = ACHTools.GetDateStringYYMMDD(this._dateEffective);
                }
                else
                {
                    //  Check if there is a check yei
                    if (checkACHInfo.Details.Count == 0)
                        return new ErrorCode(false, "Error exporting TXP Entry - No details found for check '" + checkACHInfo.CheckNumber + "'.");

                    //  Get month year
                    if (checkACHInfo.Details[0].InvoiceDate.Day <= 15)  //Assign period to 15th of month
                    {
                        ActualDate = ACHTools.GetDateStringYYMMDD(new DateTime(checkACHInfo.Details[0].InvoiceDate.Year, checkACHInfo.Details[0].InvoiceDate.Month, 15));
                    }
                    else                                                //Assign period to 1st of next month
                    {
                        int nextYear = checkACHInfo.Details[0].InvoiceDate.Year;
                        int nextMonth = checkACHInfo.Details[0].InvoiceDate.Month;
                        if (nextMonth < 12) //Increment month
                            nextMonth++;
                        else                //Wraparound and increment year
                        {
                            nextMonth = 1;
                            nextYear++;
                        }
                        ActualDate = ACHTools.GetDateStringYYMMDD(new DateTime(nextYear, nextMonth, 1));
                    }
                }
                double amount1 = 0;
                double amount2 = 0;
                double amount3 = 0;
                // Only the first detail supplies the TXP amounts. For a prenote all three stay
                // zero.
                if (!isForPreNote && checkACHInfo != null && checkACHInfo.Details.Count > 0)
                {
                    amount1 = System.Math.Round(checkACHInfo.Details[0].TXPAmount1, 2, MidpointRounding.AwayFromZero);
                    amount2 = System.Math.Round(checkACHInfo.Details[0].TXPAmount2, 2, MidpointRounding.AwayFromZero);
                    amount3 = System.Math.Round(checkACHInfo.Details[0].TXPAmount3, 2, MidpointRounding.AwayFromZero);
                }

                //  All three will be adjusted
                amount1 *= 100.0;
                amount2 *= 100.0;
                amount3 *= 100.0;

                //  Round to 2 and remove abs values
                amount1 = System.Math.Abs(System.Math.Round(amount1, 2, MidpointRounding.AwayFromZero));
                amount2 = System.Math.Abs(System.Math.Round(amount2, 2, MidpointRounding.AwayFromZero));
                amount3 = System.Math.Abs(System.Math.Round(amount3, 2, MidpointRounding.AwayFromZero));

                //  Initialize string versions of the amounts
                String amount1AsString = "000";
                String amount2AsString = "000";
                String amount3AsString = "000";

                //  Accumulate TXP linteral
                StringBuilder tempString = new StringBuilder();
                //  If this is not a prenote, fill in the actual amounts
                if (!isForPreNote && checkACHInfo != null)  //	Else Fill in the default amounts
                {
                    amount1AsString = DataTools.ToType<String>(amount1);
                    amount2AsString = DataTools.ToType<String>(amount2);
                    amount3AsString = DataTools.ToType<String>(amount3);
                    tempString.Append(String.Format("TXP*{0}*{1}*{2}*{3}*{4}", vendorACHInfo.ACHUnitAccountNumber, checkACHInfo.Details[0].InvoiceNumber, ActualDate, checkACHInfo.Details[0].TXPType1, amount1AsString));
                    // The TXP addendum is counted as a detail record here. Its block is added
                    // below, alongside the entry's.
                    this._detailRecordsCount++;

                    // The second and third amount pairs are written only when nonzero. An amount
                    // of exactly zero omits its type as well.
                    if (checkACHInfo.Details[0].TXPAmount2 != 0)
                        tempString.Append("*" + checkACHInfo.Details[0].TXPType2 + "*" + amount2AsString);

                    if (checkACHInfo.Details[0].TXPAmount3 != 0)
                        tempString.Append("*" + checkACHInfo.Details[0].TXPType3 + "*" + amount3AsString);
                    tempString.Append("\\");
                }
                else    //  Fill in the default amounts
                {
                    tempString.Append(String.Format("TXP*{0}*{1}*{2}*{3}*{4}", vendorACHInfo.ACHUnitAccountNumber, vendorACHInfo.ACHTXPPaymentTypeCode, ActualDate, vendorACHInfo.ACHTXPAmountType1, amount1AsString));
                    this._detailRecordsCount++;

                    if (!String.IsNullOrEmpty(vendorACHInfo.ACHTXPAmountType2))
                        tempString.Append("*" + vendorACHInfo.ACHTXPAmountType2 + "*" + amount2AsString);

                    if (!String.IsNullOrEmpty(vendorACHInfo.ACHTXPAmountType3))
                        tempString.Append("*" + vendorACHInfo.ACHTXPAmountType3 + "*" + amount3AsString);
                    tempString.Append("\\");
                }
                String addendumRecord = WriteAddendaRecord(tempString.ToString(), 1, traceNumber);
                this._hasAddenda = true;
                this._offsetEntry = offsetEntry;
                String returnString2 = entryString + addendumRecord;
                // Adds only the addendum's block, because the entry's block was already counted by
                // WriteCCDEntryDetail.
                this._blockCount++;
                returnString = returnString2;
                return new ErrorCode(true);

            }
            else
            {
                //  If this is an offset entry, we dont need the addends etc.
                returnString = entryString;
                return new ErrorCode(true);
            }
        }

        /// <summary>
        /// Writes the CTX Entry Detail for the Bank Account for the Transaction passed in, followed by
        /// the addenda records holding the 820 remittance information
        /// </summary>
        /// <param name="exportInterface"></param>
        /// <param name="transactionCode"></param>
        /// <param name="checkAmount"></param>
        /// <param name="bankACHInfo"></param>
        /// <param name="vendorACHInfo"></param>
        /// <param name="checkACHInfo"></param>
        /// <param name="IDNum"></param>
        /// <param name="routingNumber"></param>
        /// <param name="account"></param>
        /// <param name="customerName"></param>
        /// <param name="offsetEntry"></param>
        /// <param name="returnString"></param>
        /// <returns></returns>
        public ErrorCode WriteCTXEntryDetail(IExportACH exportInterface, int transactionCode, double checkAmount, BankACHInfo bankACHInfo, VendorACHInfo vendorACHInfo,
            CheckACHInfo checkACHInfo, String IDNum, String routingNumber, String account, String customerName, Boolean offsetEntry, out String returnString)
        {
            returnString = String.Empty;
            ErrorCode returnValue = new ErrorCode(true);
            StringBuilder tempString = new StringBuilder();


            String StripCustomer = StripInvalidCharacters(customerName);
            //  Round off the amount to 2 digits after decimal
            double CheckAmountTimes100 = System.Math.Round(checkAmount, 2, MidpointRounding.AwayFromZero);
            CheckAmountTimes100 *= 100.0;
            CheckAmountTimes100 = System.Math.Abs(System.Math.Round(CheckAmountTimes100, 2, MidpointRounding.AwayFromZero));
            long lngRouting = 0;
            if (!Int64.TryParse(StringTools.MaxStringLength(routingNumber, 8), out lngRouting))
                return new ErrorCode(false, "Error parsing routing number '" + StringTools.MaxStringLength(routingNumber, 8) + "'.");

            // Update Hash Numbers
            this._batchEntryHashNumber += lngRouting;
            this._fileEntryHashNumber += lngRouting;
            //  Total debits and credits
            TotalDebitsAndCredits(transactionCode, CheckAmountTimes100);

            String addendaCode = "0";   //  Assume no addenda
            String returnString1 = String.Empty;
            int segmentCount = 0;

            if (!offsetEntry)
            {
                returnValue = FormCTXAddenda(exportInterface, checkAmount, IDNum, StripCustomer, out segmentCount, vendorACHInfo, bankACHInfo, checkACHInfo, out returnString1);
                if (!returnValue.Success)
                    return returnValue;

                if (segmentCount > 0)
                    addendaCode = "1";
            }

            String digit = String.Empty;
            String correctedDFIID;
            returnValue = ACHTools.AppendCheckDigitToRoutingNumber(routingNumber, out correctedDFIID);
            if (!returnValue.Success)
                return returnValue;

            tempString.Append("6");
            tempString.Append(StringTools.MakeExactLength(transactionCode.ToString(), 2, PadType.Left, '0'));  //field 2
            tempString.Append(StringTools.MakeExactLength(correctedDFIID, 9)); //field 3 and 4
            tempString.Append(StringTools.MakeExactLength(account, 17));
            tempString.Append(FormatNumber(CheckAmountTimes100, 0, 10));
            tempString.Append(StringTools.MakeExactLength(IDNum, 15));
            // CTX puts the addenda record count in the entry, in the four characters taken out of
            // the name field, which shrinks from 22 to 16.
            tempString.Append(StringTools.MakeExactLength(segmentCount.ToString(), 4, PadType.Left, '0'));
            tempString.Append(StringTools.MakeExactLength(StripCustomer, 16));
            tempString.Append("  ");
            tempString.Append(StringTools.MakeExactLength(digit, 2));
            tempString.Append(addendaCode.ToString());
            tempString.Append(StringTools.MakeExactLength(bankACHInfo.RoutingNumber, 8));
            tempString.Append(StringTools.MakeExactLength(this._traceNumber.ToString(), 7, PadType.Left, '0'));
            tempString = new StringBuilder(tempString.ToString().PadRight(94));
            tempString.Append("\r\n");
            this._blockCount++;

            int counter = 1;
            for (int i = 0; i < segmentCount; i++)
            {
                // The last slice may be shorter than 80. WriteAddendaRecord pads it back to 80
                // characters.
                int length = System.Math.Min(80, returnString1.Length - i * 80);
                string piece = returnString1.Substring(i * 80, length);
                // CTX addenda carry the trace number of the entry they follow. The trace is only
                // incremented after this loop so that every addendum still sees the entry's own
                // number.
                string returnString2 = WriteAddendaRecord(piece, counter, this._traceNumber);
                this._hasAddenda = true;
                tempString.Append(returnString2);
                counter += 1;
                this._blockCount++;
                this._detailRecordsCount++;
            }

            this._offsetEntry = offsetEntry;
            this._traceNumber++;
            // The entry itself is counted here, once. Each addendum was already counted inside the
            // loop.
            this._detailRecordsCount++;
            returnString = tempString.ToString();
            return new ErrorCode(true);
        }

        /// <summary>
        /// Writes an Addenda Record
        /// </summary>
        /// <param name="detail">String with the ACH formatted addendum detail already included</param>
        /// <param name="addendaSequence">Addenda sequence number</param>
        /// <param name="entrySequence">The trace number of the entry the addendum belongs to</param>
        /// <returns>The ACH Formatted string for the addendum</returns>
        public String WriteAddendaRecord(String detail, int addendaSequence, int entrySequence)
        {
            String returnString = String.Empty;

            returnString = "705";   //  field 1
            returnString += StringTools.MakeExactLength(detail, 80);  // field 2
            returnString += StringTools.MakeExactLength(addendaSequence.ToString(), 4, PadType.Left, '0'); // field 3
            returnString += StringTools.MakeExactLength(entrySequence.ToString(), 7, PadType.Left, '0');  // field 4
            returnString = returnString.PadRight(94);
            returnString += "\r\n";
            return returnString;
        }
        #endregion
        
        #region Private Util Methods

        /// <summary>
        /// Based on the transaction code, total up the debits and credits
        /// </summary>
        /// <param name="transactionCode">Transaction Code with Amount</param>
        /// <param name="amount">Amount for the transaction code</param>
        private void TotalDebitsAndCredits(int transactionCode, double amount)
        {
            // Callers pass cents. Codes not listed here, such as prenotes and zero-dollar codes,
            // do not touch the totals.
            amount = System.Math.Round(amount, 2, MidpointRounding.AwayFromZero);
            switch (transactionCode)
            {
                case SAVINGS_DEBIT_AUTOPAYMENT:
                case CHECKING_DEBIT_AUTOPAYMENT:
                case GL_DEBIT_WITHDRAWAL:
                    this._totalBatchDebitTimes100 += amount;
                    this._totalDebitTimes100 += amount;
                    break;
                case CHECKING_CREDIT_AUTODEPOSIT:
                case SAVINGS_CREDIT_AUTODEPOSIT:
                case GL_CREDIT_DEPOSIT:
                case LOAN_CREDIT_AUTODEPOSIT:
                    this._totalBatchCreditTimes100 += amount;
                    this._totalCreditTimes100 += amount;
                    break;
                default:
                    break;
            }
        }

        private int GetBlockCount()
        {
            // Rounds up to whole blocks of ten records, so 23 records give 3 blocks and 30 give 3.
            int tempBlockCount = this._blockCount / 10;
            if ((this._blockCount % 10) > 0)
                tempBlockCount += 1;
            return tempBlockCount;
        }
        #endregion

        /// <summary>
        /// Writes the offsetting debit or credit entry that is required by Positive Pay Businesses
        /// </summary>
        /// <param name="bankACHInfo">Bank Object for Unit's Bank</param>
        /// <param name="returnString">String with the ACH formatted string for the Debit Entry - Can Be an Empty String</param>
        /// <returns>Indicates whether the operation has been successful or not</returns>
        private ErrorCode WriteOffsettingDebitCreditEntry(BankACHInfo bankACHInfo, Boolean includeOriginatingDfiIdInTraceForCcd, out String returnString)
        {
            returnString = String.Empty;
            //  Get the total amount of the check
            double DebitAmount = this._totalDebitTimes100 / 100;
            double CreditAmount = this._totalCreditTimes100 / 100;
            DebitAmount = System.Math.Round(DebitAmount, 2, MidpointRounding.AwayFromZero);
            CreditAmount = System.Math.Round(CreditAmount, 2, MidpointRounding.AwayFromZero);

            // A PPD file that contains debits is balanced by a single credit of the debit total.
            // Otherwise a credit total is balanced by a debit in the file's format. A format not
            // handled here writes no offset at all.
            if (DebitAmount != 0.0 && bankACHInfo.ACHFormat == "PPD")
            {
                String OriginatingDFIID = bankACHInfo.RoutingNumber;
                int transactionCode = (!bankACHInfo.UseSavingsAccountWhenCreatingOffsettingEntry) ? ACHFileObject.CHECKING_CREDIT_AUTODEPOSIT : ACHFileObject.SAVINGS_CREDIT_AUTODEPOSIT;
                if (!String.IsNullOrEmpty(bankACHInfo.ACHOriginatingDFI_ID))
                    OriginatingDFIID = bankACHInfo.ACHOriginatingDFI_ID;
                return WritePPDEntryDetail(transactionCode, DebitAmount, bankACHInfo, bankACHInfo.ACHCompanyID, OriginatingDFIID, bankACHInfo.Account, this._unitACHInfo.ACHUnitName, out returnString);
            }
            else if (CreditAmount != 0.0)
            {
                if (bankACHInfo.ACHFormat == "CCD")
                {
                    int transactionCode = (!bankACHInfo.UseSavingsAccountWhenCreatingOffsettingEntry) ? ACHFileObject.CHECKING_DEBIT_AUTOPAYMENT : ACHFileObject.SAVINGS_DEBIT_AUTOPAYMENT;
                    // A CCD offset is written as an offset entry, so no addenda indicator is set
                    // for it.
                    return WriteCCDEntryDetail(transactionCode, CreditAmount, bankACHInfo, bankACHInfo.ACHCompanyID, StringTools.MakeExactLength(bankACHInfo.RoutingNumber, 8), bankACHInfo.Account, this._unitACHInfo.ACHUnitName, this._hasAddenda, true, includeOriginatingDfiIdInTraceForCcd, out returnString);
                }
                else if (bankACHInfo.ACHFormat == "CTX")
                {
                    //  Make sure an export interface was passed in for the CTX
                    if (this.ExportInterface == null)
                        return new ErrorCode(false, "You must pass in an exportInterface object if doing an ACH export with a format of CTX");

                    int transactionCode = (!bankACHInfo.UseSavingsAccountWhenCreatingOffsettingEntry) ? ACHFileObject.CHECKING_DEBIT_AUTOPAYMENT : ACHFileObject.SAVINGS_DEBIT_AUTOPAYMENT;
                    // A CTX offset is written with null vendor and check and with offsetEntry
                    // true, so the branch that builds addenda, which needs a vendor, is skipped.
                    return WriteCTXEntryDetail(this.ExportInterface, transactionCode, CreditAmount, bankACHInfo, null, null, bankACHInfo.ACHCompanyID, StringTools.MakeExactLength(bankACHInfo.RoutingNumber, 8), bankACHInfo.Account, this._unitACHInfo.ACHUnitName, true, out returnString);
                }
                else if (bankACHInfo.ACHFormat == "PPD")
                {
                    String OriginatingDFIID = bankACHInfo.RoutingNumber;
                    int transactionCode = (!bankACHInfo.UseSavingsAccountWhenCreatingOffsettingEntry) ? ACHFileObject.CHECKING_DEBIT_AUTOPAYMENT : ACHFileObject.SAVINGS_DEBIT_AUTOPAYMENT;
                    if (!String.IsNullOrEmpty(bankACHInfo.ACHOriginatingDFI_ID))
                        OriginatingDFIID = bankACHInfo.ACHOriginatingDFI_ID;
                    return WritePPDEntryDetail(transactionCode, CreditAmount, bankACHInfo, bankACHInfo.ACHCompanyID, OriginatingDFIID, bankACHInfo.Account, this._unitACHInfo.ACHUnitName, out returnString);
                }
            }

            returnString = String.Empty;
            return new ErrorCode(true);
        }

        /// <summary>
        /// Writes the Batch Control Record
        /// </summary>
        /// <param name="bankACHInfo">Bank ACH Object</param>
        /// <returns>ACH Formatted string with batch control record to be appended to the end of the ACH file</returns>
        private String WriteBatchControlRecord(BankACHInfo bankACHInfo)
        {
            StringBuilder tempString = new StringBuilder();

            // Only the low ten digits of the routing-number sum fit the field, so the hash wraps.
            // A sum of 12345678901 is written as 2345678901.
            long BatchEntryHashNumber = (this._batchEntryHashNumber % 10000000000);
            this._totalBatchCreditTimes100 = System.Math.Round(this._totalBatchCreditTimes100, 0, MidpointRounding.AwayFromZero);
            this._totalBatchDebitTimes100 = System.Math.Round(this._totalBatchDebitTimes100, 0, MidpointRounding.AwayFromZero);

            //Get the OriginatingDFIID
            String OriginatingDFIID = bankACHInfo.RoutingNumber;
            if (!String.IsNullOrEmpty(bankACHInfo.ACHOriginatingDFI_ID))
                OriginatingDFIID = bankACHInfo.ACHOriginatingDFI_ID;

            if (bankACHInfo.CreateDebitEntry || bankACHInfo.CreateDebitEntryByItem)
                this._BatchType = 200;

            tempString.Append("8");    //field 1
            tempString.Append(StringTools.MakeExactLength(this._BatchType.ToString(), 3, PadType.Left));  //field 2
            tempString.Append(StringTools.MakeExactLength(this._detailRecordsCount.ToString(), 6, PadType.Left, '0'));   //field 4
            tempString.Append(StringTools.MakeExactLength(BatchEntryHashNumber.ToString(), 10, PadType.Left, '0'));  //field 5
            tempString.Append(StringTools.MakeExactLength(this._totalBatchDebitTimes100.ToString(), 12, PadType.Left, '0'));   //field 6
            tempString.Append(StringTools.MakeExactLength(this._totalBatchCreditTimes100.ToString(), 12, PadType.Left, '0'));  //field 7
            tempString.Append(StringTools.MakeExactLength(bankACHInfo.ACHCompanyID, 10));   //field 8
            tempString.Append(StringTools.MakeExactLength(" ", CHECKING_DEBIT_RESERVED));  //field 9
            tempString.Append(StringTools.MakeExactLength(OriginatingDFIID, 8));  //field 10
            tempString.Append(StringTools.MakeExactLength(this._batchNumber.ToString(), 7, PadType.Left, '0'));    //field 11

            tempString = new StringBuilder(tempString.ToString().PadRight(94));
            tempString.Append("\r\n");
            this._blockCount++;

            return tempString.ToString();
        }

        /// <summary>
        /// Writes the Last File Lines at the end of every file
        /// </summary>
        /// <returns>ACH Formatted string with file last record to be appended to the ACH file</returns>
        private String WriteFileControlRecord()
        {
            StringBuilder tempString = new StringBuilder();

            // The file hash is reduced to ten digits the same way as the batch hash, and is summed
            // across every entry since the file header.
            long FileEntryHashNumber = (this._fileEntryHashNumber % 10000000000);
            this._totalCreditTimes100 = System.Math.Round(this._totalCreditTimes100, 0, MidpointRounding.AwayFromZero);
            this._totalDebitTimes100 = System.Math.Round(this._totalDebitTimes100, 0, MidpointRounding.AwayFromZero);
            // Counts the file control record itself before the block count is taken, so the count
            // includes this record.
            this._blockCount++; //account for the file index

            tempString.Append("9");  //field 1
            tempString.Append(StringTools.MakeExactLength(this._batchNumber.ToString(), 6, PadType.Left, '0'));    // field 2
            tempString.Append(StringTools.MakeExactLength(this.GetBlockCount().ToString(), 6, PadType.Left, '0')); // field 3
            tempString.Append(StringTools.MakeExactLength(this._detailRecordsCount.ToString(), 8, PadType.Left, '0'));   //field 4
            tempString.Append(StringTools.MakeExactLength(FileEntryHashNumber.ToString(), 10, PadType.Left, '0'));  //field 5
            tempString.Append(StringTools.MakeExactLength(this._totalDebitTimes100.ToString(), 12, PadType.Left, '0')); //field 6
            tempString.Append(StringTools.MakeExactLength(this._totalCreditTimes100.ToString(), 12, PadType.Left, '0'));    //field 7
            tempString.Append(StringTools.MakeExactLength(" ", SAVINGS_DEBIT_ZERODOLLAR)); //field 8

            tempString = new StringBuilder(tempString.ToString().PadRight(94));
            tempString.Append("\r\n");

            return tempString.ToString();
        }

        /// <summary>
        /// Writes the blocking_factor filler
        /// </summary>
        /// <returns>Blocking factor string - Can be empty string if blockcount is a multiple of 10; otherwise it wont be empty</returns>
        private String WriteBlockingFactor()
        {
            string returnString = string.Empty;
            // Pads with all-nine records until the record count is a multiple of ten. It must run
            // last, after the file control record has added itself, or the padding comes out one
            // short.
            while (this._blockCount % 10 != 0)
            {
                returnString += StringTools.MakeExactLength("9", 94, '9');
                returnString += "\r\n";
                this._blockCount++;
            }
            return returnString;
        }

        /// <summary>
        /// Removes all non-digit characters
        /// </summary>
        /// <param name="input"></param>
        /// <returns>String with all non-Digit characters removed</returns>
        private static String RemoveNonDigits(String input)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < input.Length; ++i)
            {
                char ch = input[i];
                if (Char.IsDigit(ch)) sb.Append(ch);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Upper-cases the string and removes control characters from it
        /// </summary>
        /// <param name="input"></param>
        /// <returns>String with charaters removed</returns>
        private static String StripInvalidCharacters(String input)
        {
            if (String.IsNullOrEmpty(input))
                return String.Empty;
            input = input.ToUpper();
            char[] inputCharArray = input.ToCharArray();
            StringBuilder retString = new StringBuilder();
            for (int i = 0; i < inputCharArray.Length; i++)
            {
                // Any character at or above space is kept, so only control characters are dropped.
                // Letters and digits are already at or above space.
                if (Char.IsLetterOrDigit(inputCharArray[i]) || inputCharArray[i] >= ' ')
                    retString.Append(inputCharArray[i]);
            }

            return retString.ToString();
        }

        /// <summary>
        /// Forms the CTX construct necessary for Payroll and Accounts Payable Files
        /// </summary>
        /// <param name="checkAmount">Amount of the check</param>
        /// <param name="IDNum">ID Number of the vendor/employee being paid</param>
        /// <param name="nameStripped">Name of the vendor/employee with non-characters removed</param>
        /// <param name="segmentCount">The Count of the addenda segments required</param>
        /// <param name="vendorACHInfo">Object with attributes about the vendor</param>
        /// <param name="bankACHInfo">Object with attributes about the bank</param>
        /// <param name="checkACHInfo">Object with attributes about the check</param>
        /// <param name="returnString">String out parameter with the formatted ACH side for the appropriate addenda</param>
        /// <returns>Indicates whether the operation has been successful or not</returns>
        private ErrorCode FormCTXAddenda(IExportACH exportInterface, double checkAmount, String IDNum, String nameStripped, out int segmentCount, VendorACHInfo vendorACHInfo, BankACHInfo bankACHInfo, CheckACHInfo checkACHInfo, out string returnString)
        {

            returnString = string.Empty;
            segmentCount = 0;

            checkAmount = System.Math.Round(checkAmount, 2, MidpointRounding.AwayFromZero);
            char interchangeControlStandardID = '0';
            char interchangeControlStandardVersion = 'P';

            //  This is the EFT
            if (checkACHInfo == null)
                interchangeControlStandardVersion = 'T';

            int segmentCounter = 0;

            String idQualifierUnit;
            String unitID = this._unitACHInfo.ACHIDNumber;
            this.FillTypeAndID(this._unitACHInfo.ACHIDType, ref unitID, out idQualifierUnit);
            // The normalized digit-only ID is written back to the shared unit info, so later calls
            // see the stripped value.
            this._unitACHInfo.ACHIDNumber = unitID;
            
            String idQualifierVendor;            
            String vendorID = vendorACHInfo.ACHIDNumber;
            this.FillTypeAndID(vendorACHInfo.ACHIDType, ref vendorID, out idQualifierVendor);
            vendorACHInfo.ACHIDNumber = vendorID;

            String DateGenerated = ACHTools.GetDateStringYYMMDD(this._dateFileCreation);
            String DateGenerated2 = ACHTools.GetDateStringYYYYMMDD(this._dateFileCreation);
            String clockTime = ACHTools.GetDateStringHHMM(this._dateFileCreation);

            //  First line of addenda
            String returnString1 = String.Empty;
            returnString1 += "ISA*00*          *00*          *";
            returnString1 += StringTools.MakeExactLength(idQualifierUnit, 2);
            returnString1 += "*";
            returnString1 += StringTools.MakeExactLength(this._unitACHInfo.ACHIDNumber, 15);
            returnString1 += "*";
            returnString1 += StringTools.MakeExactLength(idQualifierVendor, 2);
            returnString1 += "*";
            returnString1 += StringTools.MakeExactLength(vendorACHInfo.ACHIDNumber, 15);
            returnString1 += "*";
            returnString1 += StringTools.MakeExactLength(DateGenerated, 6);
            returnString1 += "*";
            returnString1 += StringTools.MakeExactLength(clockTime, 4);
            returnString1 += "*U*";
            returnString1 += StringTools.MakeExactLength(_ver820, 5);
            returnString1 += "*";
            returnString1 += StringTools.MakeExactLength(_interchangeControlNumber.ToString(), 9,
                PadType.Left, '0');
            returnString1 += "*";
            returnString1 += interchangeControlStandardID.ToString();
            returnString1 += "*";
            returnString1 += interchangeControlStandardVersion.ToString();
            returnString1 += "*~\\";

            returnString += returnString1;

            //  Second line of addenda
            String returnString2 = String.Empty;
            returnString2 = "GS*RA*";
            returnString2 += this._unitACHInfo.ACHIDNumber;
            returnString2 += "*";
            returnString2 += vendorACHInfo.ACHIDNumber;
            returnString2 += "*";
            returnString2 += StringTools.MakeExactLength(DateGenerated2, 8);
            returnString2 += "*";
            returnString2 += StringTools.MakeExactLength(clockTime, 4);
            returnString2 += "*";
            returnString2 += this._groupControlNumber.ToString();
            returnString2 += "*X*";
            returnString2 += StringTools.MakeExactLength(this._ver820, 6, PadType.Left, '0');
            returnString2 += "\\";
            returnString += returnString2;

            //  Next Addendum
            String returnString3 = String.Empty;
            returnString3 = "ST*820*";
            returnString3 += StringTools.MakeExactLength(this._transactionSetControlNumber.ToString(),
                4, PadType.Left, '0');
            returnString3 += "\\";
            returnString += returnString3;
            // The segment counter starts at ST and excludes the ISA and GS envelope segments. The
            // increment before SE makes SE count itself.
            segmentCounter++;

            //  Find out vendor information
            String vendorAcntType = "DA"; //Defaults to demand checking
            if (vendorACHInfo.ACHAccountType == ACHAccountType.Savings)
                vendorAcntType = "SG";

            String DateEffective2 = ACHTools.GetDateStringYYYYMMDD(this._dateEffective);

            String CorrectedDFIIDVendor;
            ErrorCode returnValue = ACHTools.AppendCheckDigitToRoutingNumber(vendorACHInfo.ACHRoutingNumber, out CorrectedDFIIDVendor);
            if (!returnValue.Success)
            {
                returnValue = new ErrorCode(false, "Error creating ACH entry for vendor '" + vendorACHInfo.Name + "'.").CombineErrorCode(returnValue);
                return returnValue;
            }

            String CorrectedDFIIDBank;
            returnValue = ACHTools.AppendCheckDigitToRoutingNumber(StringTools.MakeExactLength(bankACHInfo.RoutingNumber, 8)
                , out CorrectedDFIIDBank);
            if (!returnValue.Success)
                return returnValue;


            String bankAccount = bankACHInfo.Account.Substring(0, System.Math.Min(bankACHInfo.Account.Length, 18));
            String check2 = checkAmount.ToString("F2");
            // Whole amounts drop ".00", so 150.00 is written as "150" while 150.50 is kept as is.
            if (check2.Length > 3)
            {
                if (check2.Substring(check2.Length - 3) == ".00")
                    check2 = check2.Substring(0, check2.Length - 3);
            }

            // this is 820BPR
            String CheckAmountAddenda = String.Empty;
            CheckAmountAddenda = "BPR*C*";
            CheckAmountAddenda += check2;
            CheckAmountAddenda += "*C*ACH*CTX*01*";
            CheckAmountAddenda += StringTools.MakeExactLength(CorrectedDFIIDBank, 9);
            CheckAmountAddenda += "*DA*";
            CheckAmountAddenda += StringTools.MaxStringLength(bankAccount, 18);
            CheckAmountAddenda += "*";
            CheckAmountAddenda += StringTools.MakeExactLength(bankACHInfo.ACHCompanyID, 10);
            CheckAmountAddenda += "**01*";
            CheckAmountAddenda += StringTools.MakeExactLength(CorrectedDFIIDVendor, 9);
            CheckAmountAddenda += "*";
            CheckAmountAddenda += StringTools.MakeExactLength(vendorAcntType, 2);
            CheckAmountAddenda += "*";
            CheckAmountAddenda += StringTools.MaxStringLength(vendorACHInfo.ACHAccount, 18);
            CheckAmountAddenda += "*";
            CheckAmountAddenda += StringTools.MakeExactLength(DateEffective2, 8);
            CheckAmountAddenda += "*\\";
            returnString += CheckAmountAddenda;
            segmentCounter++;

            //  Next Addendum
            String checkAmtAddendum = String.Empty;
            checkAmtAddendum += "TRN*1*";
            checkAmtAddendum += IDNum;
            checkAmtAddendum += "\\";
            returnString += checkAmtAddendum;
            segmentCounter++;

            String unitName2 = StripInvalidCharacters(this._unitACHInfo.ACHUnitName);

            //N1 is interpreted as "Payer Identification"
            String N12 = String.Empty;
            N12 = "N1*PR*";
            N12 += unitName2;
            N12 += "*91*";
            N12 += vendorACHInfo.ACHUnitAccountNumber;
            N12 += "\\";
            returnString += N12;
            segmentCounter++;

            //  N1 is interpreted as "Payee Identification"
            String N11 = String.Empty;
            N11 = "N1*PE*";
            N11 += nameStripped;
            N11 += "\\";
            returnString += N11;
            segmentCounter++;

            returnString += "ENT*1\\";
            segmentCounter++;

            if (checkACHInfo == null)   //  Dummy EFT
            {
                String checkAmountReference = String.Empty;
                checkAmountReference = "RMR*";
                checkAmountReference += "IV";
                checkAmountReference += "*";
                checkAmountReference += "XXXXXXXXXX";
                checkAmountReference += "**";
                checkAmountReference += "0";
                checkAmountReference += "**\\";
                returnString += checkAmountReference;
                segmentCounter++;
            }
            else    //  Actual Check Files
            {
                //Its got to be a Credit Card
                if (checkACHInfo.ccPayment && !String.IsNullOrEmpty(checkACHInfo.ACHAccount))
                {
                    String checkAmt = checkAmount.ToString("F2");
                    if (checkAmt.Length > 3)
                    {
                        if (checkAmt.Substring(checkAmt.Length - 3) == ".00")
                            checkAmt = checkAmt.Substring(0, checkAmt.Length - 3);
                    }

                    String checkAmountReference = String.Empty;
                    checkAmountReference = "RMR*";
                    checkAmountReference += "E4";
                    checkAmountReference += "*";
                    checkAmountReference += checkACHInfo.ACHAccount;
                    checkAmountReference += "**";
                    checkAmountReference += checkAmt;
                    checkAmountReference += "**\\";
                    returnString += checkAmountReference;
                    segmentCounter++;
                }
                else    //its a vendor going somewhere
                {
                    foreach (CheckDetailACHInfo detail in checkACHInfo.Details)
                    {
                        // Zero-amount details add no RMR line and trigger no invoice lookup.
                        if (detail.Amount != 0)
                        {
                            //add something to returnString
                            String checkAmtPerLine = detail.Amount.ToString("F2");
                            if (checkAmtPerLine.Length > 3)
                            {
                                if (checkAmtPerLine.Substring(checkAmtPerLine.Length - 3) == ".00")
                                    checkAmtPerLine = checkAmtPerLine.Substring(0, checkAmtPerLine.Length - 3);
                            }

                            String qual = String.Empty;
                            if (!String.IsNullOrEmpty(detail.InvoiceNumber))
                            {
                                if (detail.InvoiceNumber.ToUpper() == "STATEMENT")
                                    qual = "R7";
                                else
                                    qual = "IV";
                            }
                            else //its got to be a credit card, even if it says it isnt
                            {
                                qual = "R7";
                            }

                            String checkAmountReference = String.Empty;
                            checkAmountReference = "RMR*";
                            checkAmountReference += StringTools.MakeExactLength(qual, 2);
                            checkAmountReference += "*";
                            if (!String.IsNullOrEmpty(detail.InvoiceNumber)) //invoice num
                                checkAmountReference += detail.InvoiceNumber;
                            else
                                checkAmountReference += "ACCOUNT";
                            checkAmountReference += "**";
                            checkAmountReference += checkAmtPerLine;
                            checkAmountReference += "**\\";
                            returnString += checkAmountReference;
                            segmentCounter++;

                            //  Get additional invoice information, if possible
                            if (exportInterface != null)
                            {
                                InvoiceACHInfo invoiceInfo = exportInterface.GetInvoiceInfo(detail.InvoiceID);
                                if (invoiceInfo != null)
                                {
                                    //add something else to returnString if purchase order is there
                                    if (!String.IsNullOrEmpty(invoiceInfo.PO))
                                    {
                                        String purchaseOrderReference = String.Empty;
                                        purchaseOrderReference = "REF*PO*";
                                        purchaseOrderReference += invoiceInfo.PO;
                                        purchaseOrderReference += "*\\";
                                        returnString += purchaseOrderReference;
                                        segmentCounter++;
                                    }

                                    //Correct the date
                                    if (invoiceInfo.InvoiceDate != DateTime.MinValue)
                                    {
                                        String lineDateFormatting;
                                        lineDateFormatting = ACHTools.GetDateStringYYYYMMDD(invoiceInfo.InvoiceDate);

                                        String lineDateReference = String.Empty;
                                        lineDateReference = "DTM*003*";
                                        lineDateReference += lineDateFormatting;
                                        lineDateReference += "\\";
                                        returnString += lineDateReference;
                                        segmentCounter++;
                                    }
                                }
                            }
                        }

                    }
                }
            }

            //  Get the segement count
            segmentCounter++;
            String segmentCountString = String.Empty;
            segmentCountString = "SE*";
            segmentCountString += segmentCounter.ToString();
            segmentCountString += "*";
            segmentCountString += StringTools.MakeExactLength(this._transactionSetControlNumber.ToString(),
                4, PadType.Left, '0');
            segmentCountString += "\\";
            returnString += segmentCountString;

            //  Group Control
            String groupControlString = String.Empty;
            groupControlString = "GE*1*";
            groupControlString += this._groupControlNumber.ToString();
            groupControlString += "\\";
            returnString += groupControlString;

            //  Interchange Control numers
            String interchangeControlNumbers = String.Empty;
            interchangeControlNumbers = "IEA*1*";
            interchangeControlNumbers += StringTools.MakeExactLength(_interchangeControlNumber.ToString(),
                9, PadType.Left, '0');
            interchangeControlNumbers += "\\";
            returnString += interchangeControlNumbers;

            //  Now find out how many lines the returnString will be in the ACH format
            int addendaLines = returnString.Length / 80;
            if ((returnString.Length % 80) > 0)
                addendaLines++;

            segmentCount = addendaLines;
            return new ErrorCode(true);
        }    
        
        /// <summary>
        /// Translates entered ACH Information into records which ACH File can understand (Originalally known as ACHExport.TransTypeID)
        /// </summary>
        /// <param name="achIDType">The user entered ID check box</param>
        /// <param name="idNumber">The user entered ID number</param>
        /// <param name="idType">The ACH qualifier given to the user entered ID number</param>
        private void FillTypeAndID(ACHIDType achIDType, ref String idNumber, out String idType)
        {
            //  Get the ID Number
            idType = String.Empty;
            switch (achIDType)
            {
                case ACHIDType.FederalTaxIDNumber:
                    idType = "30";
                    break;
                case ACHIDType.DUNSNumber:
                    idType = "01";
                    break;
                case ACHIDType.DUNS4Number:
                    idType = "14";
                    break;
                case ACHIDType.BankRoutingNumber:
                    idType = "17";
                    break;
                case ACHIDType.UserDefined:
                    idType = "ZZ";
                    break;
            }

            //Remove All Non Digits from the ID number
            idNumber = RemoveNonDigits(idNumber);
        }

        /// <summary>
        /// Writes the value as a whole number padded with leading zeros to the given width. The
        /// value is scaled by ten once per decimal place and then truncated, so 1234.56 with
        /// decimalPlaces 1 becomes "0000012345" at width 10. Callers here pass amounts already in
        /// cents with decimalPlaces 0, so 1234.56 dollars arrives as 123456 and is written as
        /// "0000123456".
        /// </summary>
        private static string FormatNumber(double number, int decimalPlaces, int length)
        {
            //	First shift decimal places
            double tempNumber = number;
            for (int i = 0; i < decimalPlaces; i++)
                tempNumber *= 10.0;
            //	Now truncate the number
            tempNumber = System.Math.Truncate(tempNumber);
            // A value wider than the field takes the overflow branch. That branch starts its
            // substring at the full length of the digits, so its result depends on
            // StringTools-free String.Substring bounds rather than on the amount.
            if (tempNumber.ToString("F0").Length > length)		// Length Exceeded
                return tempNumber.ToString().Substring(tempNumber.ToString("F0").Length, length);
            return tempNumber.ToString().PadLeft(length, '0');
        }
    }
}
