using MelveTor.Web.Dtos.EqDotNetToFalcon;
using Newtonsoft.Json;
using Xunit;

namespace CalleDor.MelveTor.Tests.Web
{
    public class FalconModelsTests
    {
        [Fact]
        public void TaxLoadParcelRequest_KeepsItsTaxYearThroughJson()
        {
            var request = JsonConvert.DeserializeObject<FalconTaxLoadParcelInputModel>("{\"ParcelNumber\":\"12-345\",\"TaxYear\":2023}");

            Assert.Contains("\"TaxYear\":2023", JsonConvert.SerializeObject(request));
        }
    }
}
