using LanbeLia.Controls.Common;
using LanbeLia.Dialog.Base;
using Xunit;

namespace CalleDor.LanbeLia.Tests
{
    /// <summary>The number boxes: BNumberBox parses and formats typed text, BCalcNumberBox evaluates what is typed on commit.</summary>
    public class NumberBoxTests
    {
        [Fact]
        public void NumberBoxFormatsItsValueAndParsesTypedText()
        {
            using (BNumberBox box = new BNumberBox { DecimalPlaces = 2, UseComma = true })
            {
                box.Value = 1234.5;
                Assert.Equal("1,234.50", box.Text);
                box.Value = -1234.5;
                Assert.Equal("-1,234.50", box.Text);
                box.UseDollarSign = true;
                // With the dollar sign on, a negative value shows in parentheses instead of with a
                // minus.
                Assert.Equal("($1,234.50)", box.Text);

                // Parentheses read as negative, and the third decimal is rounded to two places:
                // 2000.125 gives -2000.13.
                box.Text = "($2,000.125)";
                Assert.Equal(-2000.13, box.Value);
                // Text that does not parse gives 0.
                box.Text = "12abc";
                Assert.Equal(0, box.Value);
            }
        }

        [Fact]
        public void NumberBoxRefusesValuesOutsideItsType()
        {
            using (BNumberBox box = new BNumberBox { InputType = BNumberBox.NumEditType.Short })
            {
                box.Value = 300;
                // 40000 is past the Short range of -32768 to 32767, so it is refused and 300 is
                // kept.
                box.Value = 40000;
                Assert.Equal(300, box.Value);
                Assert.Equal("300", box.Text);
            }
        }

        [Fact]
        public void ImpliedDecimalEntryIsScaledBackOnCommit()
        {
            using (BRALANORForm form = new BRALANORForm())
            using (BNumberBox box = new BNumberBox { DecimalPlaces = 2, DecimalIsImplied = BNumberBox.DecimalImpliedOptions.Implied, Minimum = 1, Maximum = 99.99 })
            {
                form.Controls.Add(box);
                box.Value = 12.5;
                box.EnterEditMode();
                // With an implied decimal, edit mode shows 12.5 at two places as "1250" with no
                // point. The typed "4321" is divided by 100 to give 43.21.
                Assert.Equal("1250", box.Text);
                box.Text = "4321";
                box.ExitEditMode(false);
                Assert.Equal(43.21, box.Value);
                Assert.Equal("43.21", box.Text);

                // 0.50 is under the minimum of 1, 123.45 over the maximum: each commit fails, the value goes back and the box stays in edit mode.
                box.EnterEditMode();
                box.Text = "50";
                box.ExitEditMode(false);
                Assert.Equal(43.21, box.Value);
                box.EnterEditMode();
                box.Text = "12345";
                box.ExitEditMode(false);
                Assert.Equal(43.21, box.Value);
                Assert.True(box.EditMode);
            }
        }

        [Fact]
        public void CalcNumberBoxEvaluatesTheTypedExpressionOnCommit()
        {
            using (BRALANORForm form = new BRALANORForm())
            using (BCalcNumberBox box = new BCalcNumberBox { DecimalPlaces = 2, Maximum = 5000 })
            {
                form.Controls.Add(box);
                // Thousands commas are allowed in the expression: -1200 + 5*2 = -1190.
                Assert.Equal(-1190, Commit(box, "-1,200+5*2"));
                Assert.Equal("-1,190.00", box.Text);
                // 3000 + 2100 = 5100 is over Maximum 5000, so the value is held at 5000.
                Assert.Equal(5000, Commit(box, "6000/2+2100"));
                // An unbalanced parenthesis evaluates to 0.
                Assert.Equal(0, Commit(box, "2*(3"));
                Assert.Equal("0.00", box.Text);
            }
        }

        private static double Commit(BCalcNumberBox box, string typed)
        {
            // The first typed character is passed in, as a key press that starts editing would
            // pass it.
            box.EnterEditMode(typed[0]);
            box.Text = typed;
            box.ExitEditMode(false);
            return box.Value;
        }
    }
}
