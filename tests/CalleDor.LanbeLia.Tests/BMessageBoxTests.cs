using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeLia.Dialog;
using LanbeLia.UserInterface;
using Xunit;

namespace CalleDor.LanbeLia.Tests
{
    /// <summary>The message box: its text stays on screen above its buttons.</summary>
    public class BMessageBoxTests
    {
        [Fact]
        public void ShownMessageLiesAboveTheButtonsWithTheHeightOfItsText()
        {
            const string message = "Invalid license file, program cannot continue.";
            Rectangle label = Rectangle.Empty, textArea = Rectangle.Empty;
            int textHeight = 0;
            using (Timer timer = new Timer { Interval = 200 })
            {
                // A WinForms timer ticks on the UI thread inside the modal loop of Show. It can
                // therefore read and close the box, and Show returns only after that.
                timer.Tick += (sender, e) =>
                {
                    // The Visible filter skips a box still being built; earlier ticks do nothing.
                    BMessageBoxForm box = Application.OpenForms.OfType<BMessageBoxForm>().FirstOrDefault(f => f.Visible);
                    if (box != null)
                    {
                        label = new Rectangle(box.LabelLocation, new Size(box.LabelWidth, box.LabelHeight));
                        // The client area minus the button panel's height is the region above the
                        // buttons.
                        textArea = new Rectangle(0, 0, box.ClientSize.Width, box.ClientSize.Height - box.PanelHeight);
                        // The text is measured with the box's own message font, so the two heights
                        // are comparable.
                        textHeight = TextRenderer.MeasureText(box.Message, box.MessageFont).Height;
                        box.Close();
                    }
                };
                timer.Start();
                BMessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Assert.True(textArea.Contains(label), label + " lies outside the area above the buttons " + textArea);
            Assert.True(label.Height >= textHeight, "label height " + label.Height + " holds no text of height " + textHeight);
        }
    }
}
