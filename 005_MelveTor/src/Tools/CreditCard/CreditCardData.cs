/*
 * Plain holder for what a card swipe yields, filled by the track parser; string fields default to
 * empty, expiration stays null until parsed.
 */
using System;

namespace MelveTor.Tools.CreditCard
{
	public class CreditCardData
	{
		#region Fields

		public string FirstName = string.Empty;

		public string LastName = string.Empty;

		public string CreditCardNumber = string.Empty;

		public string Track1 = string.Empty;

		public string Track2 = string.Empty;

		public DateTime? ExpirationDate;
		#endregion
	}
}
