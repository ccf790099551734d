using LanbeLia.Controls.Common;
using Xunit;

namespace CalleDor.LanbeLia.Tests
{
    /// <summary>BTextBox and its BCalcNumberBox: a first key that cannot start editing leaves the text as it is.</summary>
    public class BTextBoxTests
    {
        [Fact]
        public void ReadOnlyBoxesKeepTheirTextOnAFirstKey()
        {
            using (BTextBox box = new BTextBox { Text = "kept", ReadOnly = true })
            {
                box.EnterEditMode('x');
                Assert.Equal("kept", box.Text);
            }
            using (BCalcNumberBox box = new BCalcNumberBox { Text = "12", ReadOnly = true })
            {
                box.EnterEditMode('7');
                Assert.Equal("12", box.Text);
            }
        }
    }
}
