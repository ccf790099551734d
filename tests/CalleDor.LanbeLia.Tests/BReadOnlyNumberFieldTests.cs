using LanbeLia.Controls.Common;
using Xunit;

namespace CalleDor.LanbeLia.Tests
{
    /// <summary>BReadOnlyNumberField: the shown number keeps its decimals.</summary>
    public class BReadOnlyNumberFieldTests
    {
        [Fact]
        public void ShownNumberKeepsItsDecimals()
        {
            using (BReadOnlyNumberField field = new BReadOnlyNumberField())
            {
                field.Value = 1234.56;
                // Group separators are removed, so the check holds with or without them.
                Assert.Equal("1234.56", field.Text.Replace(",", string.Empty));
            }
        }
    }
}
