using System;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using Xunit;

namespace CalleDor.LanbeLia.Tests
{
    /// <summary>The masked boxes: BMaskedTextBox's optional mask ending and padding, BDateTextBox's date parsing and formatting.</summary>
    public class MaskedBoxTests
    {
        [Fact]
        public void OptionalEndingGrowsAndShrinksTheMask()
        {
            using (BMaskedTextBox box = new BMaskedTextBox("00000") { OptionalEnding = "-0000" })
            {
                Assert.Equal(string.Empty, box.Text);
                // MaskWithoutEnding stays the base mask even while the ending is in use.
                box.Text = "123456789";
                Assert.Equal("00000-0000", box.Mask);
                Assert.Equal("12345-6789", box.Text);
                Assert.Equal("00000", box.MaskWithoutEnding);
                box.Text = "54321";
                Assert.Equal("00000", box.Mask);
                Assert.Equal("54321", box.Text);
            }
        }

        [Fact]
        public void CommitPadsNumbersToTheMaskLength()
        {
            // With PadNumbersOnly, "42" is all digits and is padded with '0' to the mask length of
            // 6, giving "000042". "AB1" has letters and is left as typed.
            using (BMaskedTextBox box = new BMaskedTextBox("AAAAAA") { PadCharacter = '0', PadNumbersOnly = true })
            {
                Assert.Equal("000042", Commit(box, "42"));
                Assert.Equal("AB1", Commit(box, "AB1"));
                // PadLength takes the place of the mask length, so "7" becomes "0007".
                box.PadLength = 4;
                Assert.Equal("0007", Commit(box, "7"));
            }
        }

        /// <summary>
        /// Padding is applied when edit mode ends, so the text is set between entering and leaving
        /// edit mode.
        /// </summary>
        private static string Commit(BMaskedTextBox box, string typed)
        {
            box.EnterEditMode();
            box.Text = typed;
            box.ExitEditMode(false);
            return box.Text;
        }

        [Fact]
        public void DateBoxFormatsAndParsesDates()
        {
            using (BDateTextBox box = new BDateTextBox())
            {
                box.DateTime = new DateTime(2024, 3, 15, 10, 30, 0);
                Assert.Equal("03/15/2024", box.Text);
                Assert.Equal("2024-03-15", box.TextANSIDate);

                // Typed text keeps the time of day; a two digit year is in this century.
                box.Text = "04/01/55";
                Assert.Equal(new DateTime(2055, 4, 1, 10, 30, 0), box.DateTime);
                // Month 13 is not a date, so DateTime becomes null.
                box.Text = "13/45/2024";
                Assert.Null(box.DateTime);

                box.HideDay = true;
                box.DateTime = new DateTime(2015, 2, 1);
                Assert.Equal("02/2015", box.Text);
                // With HideDay the text is month/year only, and the day comes back as the 1st.
                box.Text = "07/19";
                Assert.Equal(new DateTime(2019, 7, 1), box.DateTime.Value.Date);
            }
        }

        [Fact]
        public void DayTypedPastTheMonthEndKeepsTheYear()
        {
            using (KeyedDateBox box = new KeyedDateBox())
            {
                box.DateTime = new DateTime(2030, 2, 10);
                box.EnterEditMode();
                // Position 3 is the first day digit of "02/10/2030". Typing 3 there gives a day
                // past the end of February. The box settles on the 28th and keeps the year.
                box.SelectionStart = 3;
                box.SelectionLength = 0;
                box.Press(Keys.D3);
                Assert.Equal("02/28/2030", box.Text);
            }
        }

        private class KeyedDateBox : BDateTextBox
        {
            public void Press(Keys key)
            {
                // OnKeyDown is protected, hence the subclass.
                OnKeyDown(new KeyEventArgs(key));
            }
        }
    }
}
