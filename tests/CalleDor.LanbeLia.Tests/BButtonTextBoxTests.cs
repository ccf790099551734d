using LanbeLia.Controls.Common;
using Xunit;

namespace CalleDor.LanbeLia.Tests
{
    /// <summary>BButtonTextBox: its Text is the text of the inner box.</summary>
    public class BButtonTextBoxTests
    {
        [Fact]
        public void TextGivesWhatIsTypedInTheInnerBox()
        {
            using (BButtonTextBox box = new BButtonTextBox())
            {
                box.Text = "old";
                box.TextBox.Text = "typed";
                Assert.Equal("typed", box.Text);
            }
        }
    }
}
