using System;
using MelveTor.Tools.CreditCard;
using Xunit;

namespace CalleDor.MelveTor.Tests.Tools
{
    /// <summary>
    /// Card data as a swipe reader hands it over.
    /// </summary>
    public class CreditCardToolsTests
    {
        [Fact]
        public void ReadsACardFromTrackTwoAlone()
        {
            CreditCardData card;
            // Track two only: ';' starts it, '=' ends the card number, the next four digits are
            // year then month, and '?' ends the track.
            Assert.True(CreditCardTools.ParseCreditCardData(";4111111111111111=30121010000000000000?", out card).Success);

            Assert.Equal("4111111111111111", card.CreditCardNumber);
            // The track gives "3012" as year 30 and month 12, with no day, so the date is the
            // first of that month.
            Assert.Equal(new DateTime(2030, 12, 1), card.ExpirationDate);
        }
    }
}
