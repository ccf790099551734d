/*
 * Holds one detail line of a check: invoice id, number, amount and date, plus three numbered TXP
 * amount and type slots. The constructor sets only the id, amount and number. InvoiceDate defaults
 * to the date at construction. The TXP amounts start at 0 and the TXP types start as null. Unlike
 * CheckACHInfo.Amount, the amounts here are stored exactly as given, without rounding.
 */
using System;

namespace MelveTor.Processes.ACH
{
	public class CheckDetailACHInfo
	{
		#region Properties
        private long _InvoiceID;
        public long InvoiceID
		{
            get { return _InvoiceID; }
			set
			{
                if (_InvoiceID == value)
					return;
                this._InvoiceID = value;
			}
		}

        private double _Amount;
        public double Amount
		{
            get { return _Amount; }
			set
			{
                if (_Amount == value)
					return;
                this._Amount = value;
			}
		}

        private string _InvoiceNumber;
        public string InvoiceNumber
		{
            get { return _InvoiceNumber; }
			set
			{
                if (_InvoiceNumber == value)
					return;
                this._InvoiceNumber = value;
			}
		}

        /// <summary>
        /// DateTime.Today is read when each object is created, so it gives the local date at
        /// midnight. A detail built just before and another just after midnight will get different
        /// dates unless a caller sets this.
        /// </summary>
        private DateTime _InvoiceDate = DateTime.Today;
        public DateTime InvoiceDate
        {
            get { return _InvoiceDate; }
            set
            {
                if (_InvoiceDate == value)
                    return;

                _InvoiceDate = value;
            }
        }

        /// <summary>
        /// The three amount slots and the three type slots are independent properties. Nothing in
        /// this class ties an amount to the type with the same number, or requires a type when an
        /// amount is non-zero.
        /// </summary>
        private double _TXPAmount1;
        public double TXPAmount1
        {
            get { return _TXPAmount1; }
            set
            {
                if (_TXPAmount1 == value)
                    return;
                _TXPAmount1 = value;
            }
        }

        private double _TXPAmount2;
        public double TXPAmount2
        {
            get { return _TXPAmount2; }
            set
            {
                if (_TXPAmount2 == value)
                    return;
                _TXPAmount2 = value;
            }
        }

        private double _TXPAmount3;
        public double TXPAmount3
        {
            get { return _TXPAmount3; }
            set
            {
                if (_TXPAmount3 == value)
                    return;
                _TXPAmount3 = value;
            }
        }

        private string _TXPType1;
        public string TXPType1
        {
            get { return _TXPType1; }
            set
            {
                if (_TXPType1 == value)
                    return;
                _TXPType1 = value;
            }
        }

        private string _TXPType2;
        public string TXPType2
        {
            get { return _TXPType2; }
            set
            {
                if (_TXPType2 == value)
                    return;
                _TXPType2 = value;
            }
        }

        private string _TXPType3;
        public string TXPType3
        {
            get { return _TXPType3; }
            set
            {
                if (_TXPType3 == value)
                    return;
                _TXPType3 = value;
            }
        }



		#endregion

        /// <summary>
        /// The TXP slots and InvoiceDate are not parameters; callers assign them after construction
        /// if they are needed.
        /// </summary>
        public CheckDetailACHInfo(long invoiceID, double amount, string invoiceNumber)
        {
            InvoiceID = invoiceID;
            Amount = amount;
            InvoiceNumber = invoiceNumber;
        }
	}
}
