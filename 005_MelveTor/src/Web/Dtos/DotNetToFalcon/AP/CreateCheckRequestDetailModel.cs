/*
 * One check request detail line: amount, description, GlNumber and grant code.
 */
namespace MelveTor.Web.Dtos.DotNetToFalcon.AP
{
    public class CreateCheckRequestDetailModel
    {
        public decimal Amount { get; set; }
        public string Description { get; set; }
        public string GlNumber { get; set; }
        public string GrantCode { get; set; }
    }
}
