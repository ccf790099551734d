/*
 * Holds the data for one card payment: the cardholder's name, address and contact details, the
 * card number, security code, expiry, billing postal code, card track data, amounts and fees, the
 * cashier and a receipt number. It has no behaviour beyond storage. Every setter compares the new
 * value with the stored one and returns early when they are equal; since no change event is
 * raised, the check only skips a redundant write. String fields start empty rather than null,
 * except ReceiptNumber, which is an auto-property and starts null. Amount and Amounts share one
 * backing array, so the two views always stay in step.
 */
using System;


namespace MelveTor.Tools.CreditCard
{
    public class BaseCreditCardPaymentInfo
    {
        private string _FirstName       = string.Empty;
        private string _LastName        = string.Empty;
        private string _MiddleName      = string.Empty;
        private string _Suffix          = string.Empty;
        private string _Address1        = string.Empty;
        private string _Address2        = string.Empty;
        private string _Address3        = string.Empty;
        private string _CityName        = string.Empty;
        private string _ZipCode         = string.Empty;
        private string _State           = string.Empty;
        private string _CountryCode     = string.Empty;
        private string _Telephone       = string.Empty;
        private string _Email           = string.Empty;
        private string _CCNum           = string.Empty;
        private string _CVV             = string.Empty;
        private string _BillingZipCode  = string.Empty;
        /// <summary>
        /// Backs both Amounts and Amount. It starts as a one-element array holding 0, so Amount
        /// reads 0 before anything is set.
        /// </summary>
        private double[] _Amounts         = new double[1];
        private string _Cashier         = string.Empty;
        private string _Track1          = string.Empty;
        private string _Track2          = string.Empty;

        public string FirstName
        {
            get { return _FirstName; }
            set
            {
                if (_FirstName == value)
                    return;
                _FirstName = value;
            }
        }

        public string LastName
        {
            get { return _LastName; }
            set
            {
                if (_LastName == value)
                    return;
                _LastName = value;
            }
        }

        public string MiddleName
        {
            get { return _MiddleName; }
            set
            {
                if (_MiddleName == value)
                    return;
                _MiddleName = value;
            }
        }

        public string Suffix
        {
            get { return _Suffix; }
            set
            {
                if (_Suffix == value)
                    return;
                _Suffix = value;
            }
        }

        public string Address1
        {
            get { return _Address1; }
            set
            {
                if (_Address1 == value)
                    return;
                _Address1 = value;
            }
        }

        public string Address2
        {
            get { return _Address2; }
            set
            {
                if (_Address2 == value)
                    return;
                _Address2 = value;
            }
        }

        public string Address3
        {
            get { return _Address3; }
            set
            {
                if (_Address3 == value)
                    return;
                _Address3 = value;
            }
        }

        public string CityName
        {
            get { return _CityName; }
            set
            {
                if (_CityName == value)
                    return;
                _CityName = value;
            }
        }

        public string ZipCode
        {
            get { return _ZipCode; }
            set
            {
                if (_ZipCode == value)
                    return;
                _ZipCode = value;
            }
        }

        public string State
        {
            get { return _State; }
            set
            {
                if (_State == value)
                    return;
                _State = value;
            }
        }

        public string CountryCode
        {
            get { return _CountryCode; }
            set
            {
                if (_CountryCode == value)
                    return;
                _CountryCode = value;
            }
        }

        public string Telephone
        {
            get { return _Telephone; }
            set
            {
                if (_Telephone == value)
                    return;
                _Telephone = value;
            }
        }

        public string Email
        {
            get { return _Email; }
            set
            {
                if (_Email == value)
                    return;
                _Email = value;
            }
        }

        /// <summary>
        /// The enum fields have no initializer, so they start at their enum's zero value.
        /// </summary>
        private CreditCardType _CreditCardType;

        public CreditCardType CreditCardType
        {
            get { return _CreditCardType; }
            set
            {
                if (_CreditCardType == value)
                    return;
                _CreditCardType = value;
            }
        }

        private CreditPaymentType _CreditPaymentType;

        public CreditPaymentType CreditPaymentType
        {
            get { return _CreditPaymentType; }
            set
            {
                if (_CreditPaymentType == value)
                    return;
                _CreditPaymentType = value;
            }
        }

        /// <summary>
        /// Like every string here, the card number is stored exactly as given, with no trimming,
        /// format check or length check.
        /// </summary>
        public string CCNum
        {
            get { return _CCNum; }
            set
            {
                if (_CCNum == value)
                    return;
                _CCNum = value;
            }
        }

        /// <summary>
        /// Starts at default(DateTime), which is DateTime.MinValue, until a caller sets it.
        /// </summary>
        private DateTime _ExpirationDate;

        public DateTime ExpirationDate
        {
            get { return _ExpirationDate; }
            set
            {
                if (_ExpirationDate == value)
                    return;
                _ExpirationDate = value;
            }
        }

        public string CVV
        {
            get { return _CVV; }
            set
            {
                if (_CVV == value)
                    return;
                _CVV = value;
            }
        }

        public string BillingZipCode
        {
            get { return _BillingZipCode; }
            set
            {
                if (_BillingZipCode == value)
                    return;
                _BillingZipCode = value;
            }
        }

        /// <summary>
        /// ConvFee and AmountFee are kept apart from Amounts, and nothing here adds them together.
        /// </summary>
        private double _ConvFee;

        public double ConvFee
        {
            get { return _ConvFee; }
            set
            {
                if (_ConvFee == value)
                    return;
                _ConvFee = value;
            }
        }

        /// <summary>
        /// Reads and writes element 0 of the shared array. If the array has been replaced by an
        /// empty one, the getter and the setter both first swap in a new one-element array, so an
        /// empty array reads as 0. For example, after Amounts = new double[0], Amount returns 0 and
        /// Amounts becomes {0}. A null array is not replaced, and reading its Length throws
        /// NullReferenceException.
        /// </summary>
        public double Amount
        {
            get
            {
                if (_Amounts.Length == 0)
                    _Amounts = new double[1];

                return _Amounts[0];
            }
            set
            {
                if (_Amounts.Length == 0)
                    _Amounts = new double[1];

                // Writes into the same array instance that Amounts returns. With Amounts = {10,
                // 5}, setting Amount = 12 leaves Amounts as {12, 5}.
                _Amounts[0] = value;
            }
        }

        public double[] Amounts
        {
            get { return _Amounts; }
            set
            {
                // Compares array references, not contents, so a different array with equal
                // elements still replaces the stored one. The getter hands out the live array, not
                // a copy.
                if (_Amounts == value)
                    return;
                _Amounts = value;
            }
        }

        private double _AmountFee;

        public double AmountFee
        {
            get { return _AmountFee; }
            set
            {
                if (_AmountFee == value)
                    return;
                _AmountFee = value;
            }
        }

        public string Cashier
        {
            get { return _Cashier; }
            set
            {
                if (_Cashier == value)
                    return;
                _Cashier = value;
            }
        }

        public string Track1
        {
            get { return _Track1; }
            set
            {
                if (_Track1 == value)
                    return;
                _Track1 = value;
            }
        }

        public string Track2
        {
            get { return _Track2; }
            set
            {
                if (_Track2 == value)
                    return;
                _Track2 = value;
            }
        }

        /// <summary>
        /// The only property without the early-return check, so setting it always assigns.
        /// </summary>
        public string ReceiptNumber { get; set; }
    }

}
