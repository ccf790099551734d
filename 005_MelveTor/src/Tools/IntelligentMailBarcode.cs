using System;
using System.Text;
using System.Runtime.InteropServices;
using MelveTor.Settings;

namespace MelveTor.Tools
{
    public class IntelligentMailBarcode
    {
        /// <summary>
        /// The encoded bars are written into the caller's buffer, which must be large enough for
        /// them.
        /// </summary>
        [DllImport("usps4cb.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int USPS4CB(
            [
                MarshalAs(UnmanagedType.LPStr)] string trackString,
                [MarshalAs(UnmanagedType.LPStr)] string routeString,
                StringBuilder barString);

        private int _SequenceNumber;

        #region Properties

        /// <summary>
        /// Incremented by every encode call that has no usable sequence number, so one instance
        /// hands out consecutive numbers starting at 1.
        /// </summary>
        public int SequenceNumber
        {
            get { return _SequenceNumber; }
            set
            {
                if (_SequenceNumber == value)
                {
                    return;
                }
                _SequenceNumber = value;
            }
        }

        #endregion


        public string EncodeIMBarcode(ApplicationDatabaseSettings appDBSettings, string zipCode, string deliveryPtCode)
        {
            return EncodeIMBarcode(appDBSettings.BarcodeIdentifier,
                appDBSettings.ServiceTypeIdentifier,
                appDBSettings.MailerIdentifier,
                "",
                zipCode,
                deliveryPtCode);
        }

        public string EncodeIMBarcode(string barcodeIdentifier, string serviceTypeIdentifier, string mailerIdentifier, string zipCode)
        {
            return EncodeIMBarcode(barcodeIdentifier,
                serviceTypeIdentifier,
                mailerIdentifier,
                "",
                zipCode,
                "");
        }

        public string EncodeIMBarcode(string barcodeIdentifier, string serviceTypeIdentifier, string mailerIdentifier, string zipCode, string deliveryPtCode)
        {
            return EncodeIMBarcode(barcodeIdentifier,
                serviceTypeIdentifier,
                mailerIdentifier,
                "",
                zipCode,
                deliveryPtCode);
        }

        public string EncodeIMBarcode(string barcodeIdentifier, string serviceTypeIdentifier, string mailerIdentifier, string sequenceNumber, string zipCode, string deliveryPtCode)
        {
            // Any exception, including a missing native library, ends in the empty string below.
            try
            {
                // scan id is always two digits, set to "00" if invalid
                if (!IsStringAllDigits(barcodeIdentifier, 2) || barcodeIdentifier.Length != 2)
                {
                    barcodeIdentifier = "00";
                }

                // service type code is always three digits, set to "702" if invalid
                if (!IsStringAllDigits(serviceTypeIdentifier, 3) || serviceTypeIdentifier.Length != 3)
                {
                    serviceTypeIdentifier = "702";
                }

                // must have a valid mailer id
                if (!IsStringAllDigits(mailerIdentifier, 9))
                {
                    return "";
                }

                // mailer id must be 6, 9, or 15 digits
                if (mailerIdentifier.Length != 6 && mailerIdentifier.Length != 9 && mailerIdentifier.Length != 15)
                {
                    return "";
                }

                // if zip code isn't blank, check that it's valid
                if (!string.IsNullOrEmpty(zipCode))
                {
                    // A hyphen is removed, so "12345-6789" becomes 9 digits.
                    zipCode = zipCode.Replace("-", "").Trim();
                    if (!IsStringAllDigits(zipCode, zipCode.Length) || (zipCode.Length != 5 && zipCode.Length != 9))
                    {
                        return "";
                    }
                }

                // if no sequence number provided, get a new one
                if (string.IsNullOrEmpty(sequenceNumber) || !IsStringAllDigits(sequenceNumber, sequenceNumber.Length))
                {
                    // Non-numeric input is also replaced by the next counter value.
                    sequenceNumber = (++SequenceNumber).ToString();
                }

                // if the mailer identifier is 6 digits, the sequence number must be 9 digits
                if (mailerIdentifier.Length == 6)
                {
                    if (sequenceNumber.Length > 9)
                    {
                        // Truncation keeps the leading digits, so "1234567890" becomes
                        // "123456789". Padding turns "42" into "000000042". The tracking string is
                        // always 20 digits: 2 + 3 + 6 + 9, 2 + 3 + 9 + 6 or 2 + 3 + 15.
                        sequenceNumber = sequenceNumber.Substring(0, 9);
                    }
                    else
                    {
                        sequenceNumber = sequenceNumber.PadLeft(9, '0');
                    }
                }
                // if the mailer identifier is 9 digits, the sequence number must be 6 digits
                else if (mailerIdentifier.Length == 9)
                {
                    if (sequenceNumber.Length > 6)
                    {
                        sequenceNumber = sequenceNumber.Substring(0, 6);
                    }
                    else
                    {
                        sequenceNumber = sequenceNumber.PadLeft(6, '0');
                    }
                }
                // if the mailer identifier is 15 digits, the sequence number is left out completely
                else if (mailerIdentifier.Length == 15)
                {
                    sequenceNumber = "";
                }


                // if the delivery point code is blank or invalid, erase it
                if (string.IsNullOrEmpty(deliveryPtCode) ||
                    !IsStringAllDigits(deliveryPtCode, deliveryPtCode.Length) ||
                     deliveryPtCode.Length != 2)
                {
                    // The delivery point is only sent together with a zip code of 9 digits.
                    deliveryPtCode = "";
                }


                var sb = new StringBuilder(64);

                // The routing string is the zip code as given (0, 5 or 9 digits), with the
                // delivery point appended only to a 9-digit zip, giving 11 digits.
                var retVal = USPS4CB(barcodeIdentifier + serviceTypeIdentifier + mailerIdentifier + sequenceNumber,
                                     (zipCode != null && zipCode.Length == 9) ? zipCode + deliveryPtCode : (zipCode ?? ""),
                                     sb);

                return sb.ToString();
            }
            catch (Exception)
            {
                //no error handling if we don't have a barcode
            }

            // If this fails defaults to an empty string
            return "";
        }

        /// <summary>
        /// Returns true when the first min(length, n) characters are ASCII digits, so "12" passes
        /// with n = 5. Null or empty returns false.
        /// </summary>
        public bool IsStringAllDigits(string inString, int numDigitsToCompare)
        {
            if (string.IsNullOrEmpty(inString))
            {
                return false;
            }

            var bRetVal = true;
            for (var i = 0; i < inString.Length && i < numDigitsToCompare; i++)
            {
                if (inString[i] < '0' || inString[i] > '9')
                {
                    bRetVal = false;
                    break;
                }
            }

            return bRetVal;

        }

    }
}
