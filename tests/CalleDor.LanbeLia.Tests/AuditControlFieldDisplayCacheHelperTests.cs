using System.Data;
using System.Windows.Forms;
using LanbeLia.Controls.Common;
using LanbeLia.UserInterface;
using Xunit;

namespace CalleDor.LanbeLia.Tests
{
    /// <summary>The audit trail's display cache: a password box keeps its text out of the trail.</summary>
    public class AuditControlFieldDisplayCacheHelperTests
    {
        [Fact]
        public void PasswordBoxOnAFormNotYetShownIsMaskedInTheAuditTrail()
        {
            DataTable table = new DataTable("Users");
            table.Columns.Add("password", typeof(string));
            table.Rows.Add("old");
            using (Form form = new Form())
            using (BindingSource source = new BindingSource { DataSource = table })
            {
                // The form is never shown. The mask must therefore come from PasswordChar alone.
                BTextBox box = new BTextBox { Name = "tbPassword", PasswordChar = '*' };
                form.Controls.Add(box);
                box.DataBindings.Add("Text", source, "password");

                AuditControlFieldDisplayCacheHelper helper = new AuditControlFieldDisplayCacheHelper(null);
                helper.AddBoundControlsToCache("Users", source);
                string oldValue = "old", newValue = "secret";
                // oldValue and newValue start as the raw values, so the asserts pass only if the
                // helper rewrites them.
                helper.GetAuditTrailOldAndNewValueStrings("Users", "password", "old", "secret", ref oldValue, ref newValue, false);

                // One mask character per character of the value: "old" gives three and "secret"
                // gives six.
                Assert.Equal("***", oldValue);
                Assert.Equal("******", newValue);
            }
        }
    }
}
