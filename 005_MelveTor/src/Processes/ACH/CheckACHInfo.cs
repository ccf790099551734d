/*
 * Holds one payment for the ACH process: vendor name and code, bank code, check number,
 * destination routing and account numbers with account type, amount, check type, export and
 * prenote flags, and a list of detail lines. The shorter constructor forwards to the longer one
 * with isForPrenote set to false. Amount is the only property whose setter changes the value it is
 * given. Details, ccPayment and ACHExportedChanged are not set by either constructor.
 */
using System;
using System.Collections.Generic;

namespace MelveTor.Processes.ACH
{
	public class CheckACHInfo
	{
		#region Properties
		private long _ID;
		public long ID
		{
			get { return _ID; }
			set
			{
				if (_ID == value)
					return;
				this._ID = value;
			}
		}

		private string _VendorName;
		public string VendorName
		{
			get { return _VendorName; }
			set
			{
				if (_VendorName == value)
					return;
				this._VendorName = value;
			}
		}

		private string _BankCode;
		public string BankCode
		{
			get { return _BankCode; }
			set
			{
				if (_BankCode == value)
					return;
				this._BankCode = value;
			}
		}

		private string _CheckNumber;
		public string CheckNumber
		{
			get { return _CheckNumber; }
			set
			{
				if (_CheckNumber == value)
					return;
				this._CheckNumber = value;
			}
		}

		private string _ACHRoutingNumber;
		public string ACHRoutingNumber
		{
			get { return _ACHRoutingNumber; }
			set
			{
				if (_ACHRoutingNumber == value)
					return;
				this._ACHRoutingNumber = value;
			}
		}

		private string _ACHAccount;
		public string ACHAccount
		{
			get { return _ACHAccount; }
			set
			{
				if (_ACHAccount == value)
					return;
				this._ACHAccount = value;
			}
		}

		/// <summary>
		/// This flag is independent of ACHExported. Setting ACHExported does not touch it, so
		/// whatever code changes the export state must set it itself.
		/// </summary>
		private bool _ACHExportedChanged;
		public bool ACHExportedChanged
		{
			get { return _ACHExportedChanged; }
			set
			{
				if (_ACHExportedChanged == value)
					return;
				this._ACHExportedChanged = value;
			}
		}

		private bool _ACHExported;
		public bool ACHExported
		{
			get { return _ACHExported; }
			set
			{
				if (_ACHExported == value)
					return;
				this._ACHExported = value;
			}
		}

		private bool _IsForPrenote;
		public bool IsForPrenote
		{
			get { return _IsForPrenote; }
			set
			{
				if (_IsForPrenote == value)
					return;
				this._IsForPrenote = value;
			}
		}

		/// <summary>
		/// This field backs the VendorCode property; the constructor's vendorID parameter ends up
		/// here.
		/// </summary>
		private string _VendorID;
        public string VendorCode
        {
			get { return _VendorID; }
			set
			{
				if (_VendorID == value)
					return;
				this._VendorID = value;
			}
        }

        private ACHAccountType _ACHAccountType;
		public ACHAccountType ACHAccountType
		{
			get { return _ACHAccountType; }
			set
			{
				if (_ACHAccountType == value)
					return;
				this._ACHAccountType = value;
			}
		}

        /// <summary>
        /// The stored value is always rounded to two decimals because of the setter below.
        /// </summary>
        private double _Amount;
        public double Amount
        {
            get { return _Amount;  }
            set
            {
                // The guard compares the incoming raw value with the stored rounded value. Setting
                // 1.125 twice therefore rounds twice, and both times the result is 1.13.
                if (_Amount == value)
                    return;

                // Midpoints round away from zero. For example, 1.125 becomes 1.13 and -1.125
                // becomes -1.13, where the default banker's rounding would give 1.12 and -1.12.
                _Amount = Math.Round(value, 2, MidpointRounding.AwayFromZero);
            }
        }

		private CheckTypes _CheckType;
		/// <summary>
		/// Is this check a manual or computer check.
		/// </summary>
		public CheckTypes CheckType
		{
			get { return _CheckType; }
			set
			{
				if (_CheckType == value)
					return;
				this._CheckType = value;
			}
		}

       /// <summary>
       /// Starts as an empty list, so callers can add detail lines straight away. The setter
       /// replaces the whole reference, and its guard compares references rather than contents, so
       /// it will also accept null.
       /// </summary>
       private List<CheckDetailACHInfo> _Details = new List<CheckDetailACHInfo>();
       public List<CheckDetailACHInfo> Details
       {
            get { return _Details; }
            set
            {
                if (_Details == value)
                    return;
                this._Details = value;
            }
       }
        
       private bool _ccPayment;
       public bool ccPayment
       {
            get { return _ccPayment;}
            set
            {
                if (_ccPayment == value)
                    return;
                this._ccPayment = value;
            }
       }
        
		#endregion

		/// <summary>
		/// Keeps the older argument list and passes false for isForPrenote.
		/// </summary>
		public CheckACHInfo(long id, string bankCode, string checkNumber, string vendorName, string vendorID, double amount, CheckTypes checkType, string achRoutingNumber, string achAccount, ACHAccountType achAccountType, bool achExported) 
            : this(id, bankCode, checkNumber, vendorName, vendorID, amount, checkType, achRoutingNumber, achAccount, achAccountType, achExported, false) { }

        public CheckACHInfo(long id, string bankCode, string checkNumber, string vendorName, string vendorID, double amount, CheckTypes checkType, string achRoutingNumber, string achAccount, ACHAccountType achAccountType, bool achExported, bool isForPrenote)
        {
            ID = id;
            BankCode = bankCode;
            CheckNumber = checkNumber;
            VendorName = vendorName;
            VendorCode = vendorID;
            Amount = amount;
            CheckType = checkType;
            ACHRoutingNumber = achRoutingNumber;
            ACHAccount = achAccount;
            ACHAccountType = achAccountType;
            ACHExported = achExported;
            IsForPrenote = isForPrenote;
        }
	}
}
