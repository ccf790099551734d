using System;

namespace MelveTor.Tools.CreditCard
{
    public class InvoiceCloudPaymentInfo : BaseCreditCardPaymentInfo
    {
        /// <summary>
        /// Both arrays start with one empty entry, so a new instance describes one product with a
        /// blank ID and SVA.
        /// </summary>
        private string[] _ProductIDs = new string[] { string.Empty };
        private string[] _SVAs = new string[] { string.Empty };
        private DateTime? _SignerDateOfBirth = null;
        private string _Notes = string.Empty;

        public InvoiceCloudPaymentInfo()
        {

        }

        /// <summary>
        /// Gets or sets the product IDs.
        /// </summary>
        /// <value>The product IDs.</value>
        public string[] ProductIDs
        {
            get { return _ProductIDs; }
            set
            {
                if (_ProductIDs == value) return;
                _ProductIDs = value;
            }
        }

        /// <summary>
        /// Gets or sets the SVA.
        /// </summary>
        /// <value>The SVA.</value>
        public string SVA
        {
            // SVA is the first entry of SVAs; an empty array is replaced with one empty entry so
            // index 0 always exists.
            get
            {
                if (_SVAs.Length == 0) _SVAs = new string[] { string.Empty };
                return _SVAs[0];
            }
            set
            {
                if (_SVAs.Length == 0) _SVAs = new string[] { string.Empty };
                _SVAs[0] = value;
            }
        }

        /// <summary>
        /// Gets or sets the SV as.
        /// </summary>
        /// <value>The SV as.</value>
        public string[] SVAs
        {
            get { return _SVAs; }
            set
            {
                if (_SVAs == value) return;
                _SVAs = value;
            }
        }
        /// <summary>
        /// Gets or sets the signer date of birth.
        /// </summary>
        /// <value>The signer date of birth.</value>
        public DateTime? SignerDateOfBirth
        {
            get { return _SignerDateOfBirth; }
            set
            {
                if (_SignerDateOfBirth == value) return;
                _SignerDateOfBirth = value;
            }
        }
        /// <summary>
        /// Gets or sets the notes.
        /// </summary>
        /// <value>The notes.</value>
        public string Notes
        {
            get { return _Notes; }
            set
            {
                if (_Notes == value) return;
                _Notes = value;
            }
        }
    }
}
