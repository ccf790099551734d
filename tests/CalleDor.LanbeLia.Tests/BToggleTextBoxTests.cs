using System.Windows.Forms;
using LanbeLia.Controls.Common;
using Xunit;

namespace CalleDor.LanbeLia.Tests
{
    /// <summary>BToggleTextBox with no record view: it shows its editor when shown, and a repaint leaves the focus where it is.</summary>
    public class BToggleTextBoxTests
    {
        [Fact]
        public void RepaintWithoutARecordViewKeepsTheFocusElsewhere()
        {
            using (Form form = new Form())
            {
                BToggleTextBox toggle = new BToggleTextBox();
                TextBox other = new TextBox { Top = 40 };
                form.Controls.Add(toggle);
                form.Controls.Add(other);
                form.Show();
                Assert.True(toggle.EditControl.Visible);

                other.Focus();
                Assert.True(other.Focused);
                toggle.Invalidate();
                Assert.True(other.Focused);
            }
        }
    }
}
