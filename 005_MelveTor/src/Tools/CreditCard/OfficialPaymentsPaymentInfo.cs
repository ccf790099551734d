/*
 * Extends the base card payment info with extra payment fields. Each setter skips assignment when
 * the new value equals the current one, which is reference equality for the arrays and dictionary.
 */
using System;
using System.Collections.Generic;
namespace MelveTor.Tools.CreditCard
{
	public class OfficialPaymentsPaymentInfo : BaseCreditCardPaymentInfo
	{
		private DateTime? _SignerDateOfBirth;
		/// <summary>
		/// Keys are compared case-insensitively, so "Abc" and "abc" refer to the same entry.
		/// </summary>
		private Dictionary<string, string> _CDEs = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
		private string[] _ProductIDs = new string[] { string.Empty };
		/// <summary>
		/// Starts with one empty element, so SVA has a slot to read and write from the outset.
		/// </summary>
		private string[] _SVAs = new string[] { string.Empty };
		private string _Notes = string.Empty;
		private string _PaymentID = string.Empty;

		public OfficialPaymentsPaymentInfo()
		{

		}

		public Dictionary<string, string> CDEs
		{
			get { return _CDEs; }
			set
			{
				if (_CDEs == value)
					return;
				_CDEs = value;
			}
		}

		public string[] ProductIDs
		{
			get { return _ProductIDs; }
			set
			{
				if (_ProductIDs == value)
					return;
				_ProductIDs = value;
			}
		}

		public string SVA
		{
			// SVA is a view of SVAs[0]. An empty array is replaced with a single empty-string
			// element on get or set, so writing SVA also changes SVAs.
			get { if (_SVAs.Length == 0) _SVAs = new string[] { string.Empty }; return _SVAs[0]; }
			set { if (_SVAs.Length == 0) _SVAs = new string[] { string.Empty }; _SVAs[0] = value; }
		}

		public string[] SVAs
		{
			get { return _SVAs; }
			set
			{
				if (_SVAs == value)
					return;
				_SVAs = value;
			}
		}

		public DateTime? SignerDateOfBirth
		{
			get { return _SignerDateOfBirth; }
			set
			{
				if (_SignerDateOfBirth == value)
					return;
				_SignerDateOfBirth = value;
			}
		}

		public string Notes
		{
			get { return _Notes; }
			set
			{
				if (_Notes == value)
					return;
				_Notes = value;
			}
		}

		public string PaymentID
		{
			get { return _PaymentID; }
			set
			{
				if (_PaymentID == value)
					return;
				_PaymentID = value;
			}
		}
	}
}
