using System.Data;
using MelveTor.Web;
using Xunit;

namespace CalleDor.MelveTor.Tests.Web
{
    public class WebDataServiceToolsTests
    {
        [Fact]
        public void UserInfo_FilledAgainWithAUnitId_WritesTheUnitId()
        {
            var dataSet = new DataSet();
            Assert.True(WebDataServiceTools.FillUserInfoTable(dataSet, "user", "pw", "MI", "Bay", "Unit", false, null, null).Success);

            // The second fill goes into the same data set, and row 0 afterwards holds the unit ID,
            // stored as a long.
            Assert.True(WebDataServiceTools.FillUserInfoTable(dataSet, "user", "pw", "MI", "Bay", "Unit", false, 42, null).Success);
            Assert.Equal(42L, dataSet.Tables["UserInfo"].Rows[0]["unitID"]);
        }
    }
}
