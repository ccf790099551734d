/*
 * Parses magnetic-stripe track text into CreditCardData and checks card numbers and expiration
 * dates. ParseCreditCardData unwraps the pipe-delimited "0~IPAD100KB" form into raw track text and
 * calls itself on it, then reads track 1 when the text starts with '%' or 'B', and track 2
 * otherwise. Number checks pair one shared regex, which names the card brand from its prefix and
 * enforces digit grouping, with a Luhn checksum. ValidateCreditCardInfo applies the date check
 * first and the number check second, returning the first failure as an ErrorCode.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace MelveTor.Tools.CreditCard
{
	public static class CreditCardTools
	{
		#region Fields

		/// <summary>
		/// Named groups pick the brand from the leading digits; the optional space or hyphen is
		/// captured in group 1 and reused by \1, so separators must be consistent. The conditional
		/// then requires 4-6-4 digits for DinersClub, 4-6-5 for Amex, and 4-4-4-4 for all others.
		/// </summary>
		const string _cardRegex = "^(?:(?<Visa>4\\d{3})|(?<MasterCard>5[1-5]\\d{2})|(?<Discover>6011)|(?<DinersClub>(?:3[68]\\d{2})|(?:30[0-5]\\d))|(?<Amex>3[47]\\d{2}))([ -]?)(?(DinersClub)(?:\\d{6}\\1\\d{4})|(?(Amex)(?:\\d{6}\\1\\d{5})|(?:\\d{4}\\1\\d{4}\\1\\d{4})))$";
		#endregion

		#region Validation

		public static ErrorCode ValidateCreditCardInfo(string creditCardNum, DateTime expDate)
		{
			var oExpDate = expDate.ToString("MM/yyyy");
			// Only month and year are compared, so a card expiring in the current month still
			// passes: in March 2025, 02/2025 is rejected but 03/2025 is accepted.
			if (expDate.Year < DateTime.Today.Year || (expDate.Month < DateTime.Today.Month && expDate.Year <= DateTime.Today.Year))
				return new ErrorCode(false, "Invalid expiration date specified.  The date " + oExpDate + " has already expired.");
			//Check card number
			if (!IsValidNumber(creditCardNum))
				return new ErrorCode(false, "Invalid credit card number specified.");
			return new ErrorCode(true);
		}

		public static ErrorCode ParseCreditCardData(string input, out CreditCardData creditCardData)
		{
			creditCardData = new CreditCardData();
			// The IPAD branch relies on this check: when no segment is tagged 6 or 7, the
			// recursive call receives an empty string and returns here.
			if (input.Length <= 0)
				return new ErrorCode();

			// From IPAD String
			if (input.StartsWith("0~IPAD100KB"))
			{
				string[] segments = input.Split('|');
				string track1Part = string.Empty;
				string track2Part = string.Empty;

				// Within each '|' segment, the field before the first '~' is a tag: "6" marks
				// track 1 and "7" marks track 2. A later segment with the same tag replaces an
				// earlier one.
				foreach (var segment in segments)
				{
					string[] fields = segment.Split('~');
					if (fields.Length >= 2)
					{
						if (fields[0] == "6")
							track1Part = fields[1];
						else if (fields[0] == "7")
							track2Part = fields[1];
					}
				}
				string tracks = track1Part + track2Part;

				return ParseCreditCardData(tracks, out creditCardData);

			}
			// Get track 2
			int i;
			i = input.IndexOf('?');
			// When the text starts with neither '%' nor 'B', all of it is treated as track 2.
			// Otherwise track 1 runs up to and including the first '?', and track 2 is the
			// remainder, e.g. "%B…?;…?" splits just after the first '?'.
			if (input[0] != '%' && input[0] != 'B')
				creditCardData.Track2 = input;
			else if (i > 0)
			{
				creditCardData.Track1 = input.Substring(0, i + 1).ToString();
				creditCardData.Track2 = input.Substring(i + 1).ToString();
			}

			// Trim leading %
			if (input[0] == '%')
				input = input.Substring(1);

			// Track 1 format: "B" + number ^ LAST/FIRST ^ YYMM... e.g. "2512" gives "12/01/2025",
			// read month-first as December 2025.
			if (input.Substring(0, 1) == "B")
			{
				var caretIndex = input.IndexOf('^');
				// If any of these track-1 checks fail, control skips the track-2 branch, because
				// that branch is an else-if, and goes straight to the generic failure.
				if (caretIndex > 0)
				{
					var dataArr = input.Split('^');
					if (dataArr.Length >= 3)
					{
						var creditCardNumber = dataArr[0].Trim();
						var name = dataArr[1].Trim();
						var expirationDate = dataArr[2].Trim();

						// Removes the leading 'B' format code to leave the bare number.
						creditCardData.CreditCardNumber = creditCardNumber.Substring(1, creditCardNumber.Length - 1);
						var expDate = expirationDate.Substring(2, 2) + "/01/20" + expirationDate.Substring(0, 2);
						DateTime expDateObj;
						if (!DateTime.TryParse(expDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out expDateObj))
							return new ErrorCode(false, "Unable to read expiration date.");
						creditCardData.ExpirationDate = expDateObj;

						var nameData = name.Split('/');
						if (nameData.Length < 2)
							return new ErrorCode(false, "Unable to read name.");
						// The name field is stored as LAST/FIRST, so index 1 holds the first name
						// and index 0 the last.
						creditCardData.FirstName = nameData[1];
						creditCardData.LastName = nameData[0];

						return new ErrorCode();
					}
				}
			}
			else if (!string.IsNullOrEmpty(creditCardData.Track2))
			{
				var t = creditCardData.Track2.IndexOf('=');
				if (t > 0)
				{
					var Track2Data = creditCardData.Track2.Split('=');
					// Accepts only a single '='. Everything after it is the expiration field,
					// whose first four characters are read as YYMM and the rest ignored, e.g.
					// "2512101?" gives "12/01/2025".
					if (Track2Data.Length <= 2)
					{
						string ccNum = Track2Data[0];
						string exp = Track2Data[1];
						// Trim removes ';' from both ends, so the start sentinel is stripped from
						// the number.
						if (ccNum.Length > 0 && ccNum[0] == ';')
							ccNum = ccNum.Trim(';');
						creditCardData.CreditCardNumber = ccNum;
						// Same YYMM to "MM/01/20YY" conversion as track 1.
						var expDate = exp.Substring(2, 2) + "/01/20" + exp.Substring(0, 2);
						DateTime expDateObj;
						if (!DateTime.TryParse(expDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out expDateObj))
							return new ErrorCode(false, "Unable to read expiration date.");
						creditCardData.ExpirationDate = expDateObj;
						return new ErrorCode();
					}
				}
			}

			return new ErrorCode(false, "Unable to parse credit card track data.");
		}

		/// <summary>
		/// The brand is inferred first, and the number must then match that brand's pattern and
		/// pass Luhn.
		/// </summary>
		public static bool IsValidNumber(string cardNum)
		{
			var cardType = GetCardTypeFromNumber(cardNum);
			if (IsValidNumber(cardNum, cardType))
				return true;
			return false;
		}

		public static bool IsValidNumber(string cardNum, CreditCardType? cardType)
		{
			Regex cardReg = new Regex(_cardRegex);

			// The match must succeed through the named group of the given brand, not merely match
			// the regex as a whole.
			if (!cardReg.Match(cardNum).Groups[cardType.ToString()].Success)
				return false;
			if (PassesLuhnTest(cardNum))
				return true;
			return false;
		}

		/// <summary>
		/// Returns null for input that fails the regex and also for numbers matched only by the
		/// DinersClub group, since that group is never checked here.
		/// </summary>
		public static CreditCardType? GetCardTypeFromNumber(string cardNum)
		{
			var cardReg = new Regex(_cardRegex);
			var cardGroup = cardReg.Match(cardNum).Groups;
			if (cardGroup[CreditCardType.Amex.ToString()].Success)
				return CreditCardType.Amex;
			if (cardGroup[CreditCardType.MasterCard.ToString()].Success)
				return CreditCardType.MasterCard;
			if (cardGroup[CreditCardType.Visa.ToString()].Success)
				return CreditCardType.Visa;
			if (cardGroup[CreditCardType.Discover.ToString()].Success)
				return CreditCardType.Discover;
			return null;
		}

		/// <summary>
		/// Returns a test credit card number.  It's really just for testing purposes.
		/// </summary>
		public static string GetCardTestNumber(CreditCardType cardType)
		{
			switch (cardType)
			{
				case CreditCardType.Amex:
					return "3782 822463 10005";
				case CreditCardType.Discover:
					return "6011 1111 1111 1117";
				case CreditCardType.MasterCard:
					return "5105 1051 0510 5100";
				case CreditCardType.Visa:
					return "4111 1111 1111 1111";
				default:
					return null;
			}
		}

		public static bool PassesLuhnTest(string cardNumber)
		{
			// Spaces and hyphens are dropped before parsing digit by digit; any other non-digit
			// character makes int.Parse throw.
			cardNumber = cardNumber.Replace("-", "");
			cardNumber = cardNumber.Replace(" ", "");
			int[] cardNumArr = new int[cardNumber.Length];
			for (int x = 0; x < cardNumber.Length; x++)
				cardNumArr[x] = int.Parse(cardNumber.Substring(x, 1));
			var checksum = 0;
			var evendigit = false;
			// Starting from the rightmost digit, every second digit is doubled and reduced by 9
			// when it exceeds 9. For "18": 8 + (1×2) = 10, which is divisible by 10, so it passes.
			// An empty string sums to 0 and also passes.
			for (var z = cardNumArr.Length - 1; z >= 0; z--)
			{
				var curditdigit = cardNumArr[z];
				if (evendigit)
				{
					curditdigit = curditdigit * 2;
					if (curditdigit > 9)
						curditdigit = curditdigit - 9;
				}
				checksum = checksum + curditdigit;
				evendigit = !(evendigit);
			}
			return (checksum % 10 == 0);
		}
		#endregion
	}
}
