/*
 * Carries an invoice's PO value and date. The constructor sets both, and the setters skip
 * unchanged values without checking anything.
 */
using System;

namespace MelveTor.Processes.ACH
{
	public class InvoiceACHInfo
	{
		#region Properties
		private DateTime _InvoiceDate;
		public DateTime InvoiceDate
		{
			get { return _InvoiceDate; }
			set
			{
				if (_InvoiceDate == value)
					return;
				this._InvoiceDate = value;
			}
		}

		private string _PO;
		public string PO
		{
			get { return _PO; }
			set
			{
				if (_PO == value)
					return;
				this._PO = value;
			}
		}
		#endregion

		public InvoiceACHInfo(string po, DateTime invoiceDate)
        {
            PO = po;
            InvoiceDate = invoiceDate;
        }
	}
}
