/*
 * Holds one bank's ACH settings: routing and account numbers, origin, company and DFI identifiers,
 * format, optional header text, and flags for debit entries, offsetting entries and re-exporting.
 * The class only stores values and checks none of them. The constructor sets ten properties.
 * ReferenceCode and ACHOriginatingDFI_ID start as empty strings. The rest stay null or false until
 * assigned.
 */
namespace MelveTor.Processes.ACH
{
	/// <summary>
	/// A container class that stores all the data that a BANK object contains
	/// </summary>
	public class BankACHInfo
	{
		#region Properties

		/// <summary>
		/// The flag and the ACHOptionalHeader text below are stored separately; nothing in this
		/// class checks one against the other, so the header text can be set while the flag is
		/// false.
		/// </summary>
		private bool _UseACHOptionalHeader;
		public bool UseACHOptionalHeader
		{
			get { return _UseACHOptionalHeader; }
			set
			{
				// Every setter in this class follows this pattern. Strings compare by value, so
				// assigning equal text just skips the write. There is no notification or
				// validation, so the guard has no effect other than that.
				if (_UseACHOptionalHeader == value)
					return;
				this._UseACHOptionalHeader = value;
			}
		}

		private string _ACHOptionalHeader;
		public string ACHOptionalHeader
		{
			get { return _ACHOptionalHeader; }
			set
			{
				if (_ACHOptionalHeader == value)
					return;
				this._ACHOptionalHeader = value;
			}
		}

		private string _Code;
		public string Code
		{
			get { return _Code; }
			set
			{
				if (_Code == value)
					return;
				this._Code = value;
			}
		}

		private string _RoutingNumber;
		public string RoutingNumber
		{
			get { return _RoutingNumber; }
			set
			{
				if (_RoutingNumber == value)
					return;
				this._RoutingNumber = value;
			}
		}

		private string _Account;
		public string Account
		{
			get { return _Account; }
			set
			{
				if (_Account == value)
					return;
				this._Account = value;
			}
		}

		private string _ACHOriginNumber;
		public string ACHOriginNumber
		{
			get { return _ACHOriginNumber; }
			set
			{
				if (_ACHOriginNumber == value)
					return;
				this._ACHOriginNumber = value;
			}
		}
		private string _ACHEntryDescription;
		public string ACHEntryDescription
		{
			get { return _ACHEntryDescription; }
			set
			{
				if (_ACHEntryDescription == value)
					return;
				this._ACHEntryDescription = value;
			}
		}

		private string _ACHCompanyName;
		public string ACHCompanyName
		{
			get { return _ACHCompanyName; }
			set
			{
				if (_ACHCompanyName == value)
					return;
				this._ACHCompanyName = value;
			}
		}

		private string _ACHCompanyID;
		public string ACHCompanyID
		{
			get { return _ACHCompanyID; }
			set
			{
				if (_ACHCompanyID == value)
					return;
				this._ACHCompanyID = value;
			}
		}

		private string _ACHFormat;
		public string ACHFormat
		{
			get { return _ACHFormat; }
			set
			{
				if (_ACHFormat == value)
					return;
				this._ACHFormat = value;
			}
		}

		/// <summary>
		/// CreateDebitEntry is set by the constructor. CreateDebitEntryByItem,
		/// AllowReExportingChecks and the savings-account flag are not, so they stay false until a
		/// caller sets them.
		/// </summary>
		private bool _CreateDebitEntry;
		public bool CreateDebitEntry
		{
			get { return _CreateDebitEntry; }
			set
			{
				if (_CreateDebitEntry == value)
					return;
				this._CreateDebitEntry = value;
			}
		}

		private string _BankName;
		/// <summary>
		/// A descriptive Name for the bank object.
		/// </summary>
		public string BankName
		{
			get { return _BankName; }
			set
			{
				if (_BankName == value)
					return;
				this._BankName = value;
			}
		}

		/// <summary>
		/// Because this starts as an empty string, a reader gets "" rather than null unless a
		/// caller explicitly assigns null.
		/// </summary>
		private string _ReferenceCode="";
		public string ReferenceCode
		{
			get { return _ReferenceCode; }
			set
			{
				if (_ReferenceCode == value)
					return;
				this._ReferenceCode = value;
			}
		}

		/// <summary>
		/// Also starts as an empty string. ACHEntryDescription and ACHCompanyName have no
		/// initializer and are not set by the constructor, so they start as null.
		/// </summary>
		private string _ACHOriginatingDFI_ID="";
		public string ACHOriginatingDFI_ID
		{
			get { return _ACHOriginatingDFI_ID; }
			set
			{
				if (_ACHOriginatingDFI_ID == value)
					return;
				this._ACHOriginatingDFI_ID = value;
			}
		}

		private bool _CreateDebitEntryByItem;
		public bool CreateDebitEntryByItem
		{
			get { return _CreateDebitEntryByItem; }
			set
			{
				if (_CreateDebitEntryByItem == value)
					return;
				this._CreateDebitEntryByItem = value;
			}
		}

		private bool _AllowReExportingChecks;
		public bool AllowReExportingChecks
		{
			get { return _AllowReExportingChecks; }
			set
			{
				if (_AllowReExportingChecks == value)
					return;
				this._AllowReExportingChecks = value;
			}
		}

		private bool _UseSavingsAccountWhenCreatingOffsettingEntry;
		public bool UseSavingsAccountWhenCreatingOffsettingEntry
		{
			get { return _UseSavingsAccountWhenCreatingOffsettingEntry; }
			set
			{
				if (_UseSavingsAccountWhenCreatingOffsettingEntry == value)
					return;
				this._UseSavingsAccountWhenCreatingOffsettingEntry = value;
			}
		}
        #endregion
        /// <summary>
        /// The parameter "name" goes to BankName and "originNumber" goes to ACHOriginNumber. Each
        /// value passes through its property setter, so the equality guards apply here too.
        /// </summary>
        public BankACHInfo(string code, string name, string routingNumber, string account, string originNumber, string aCHCompanyID, string aCHFormat, bool createDebitEntry, bool useACHOptionalHeader, string achOptionalHeader)
        {
            Code = code;
            BankName = name;
            RoutingNumber = routingNumber;
            Account = account;
            ACHOriginNumber = originNumber; 
            ACHCompanyID = aCHCompanyID;
            ACHFormat = aCHFormat;
            CreateDebitEntry = createDebitEntry;
            UseACHOptionalHeader = useACHOptionalHeader;
            ACHOptionalHeader = achOptionalHeader;
        }
	}
}
