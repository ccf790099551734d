using System.Collections.Generic;

namespace MelveTor.Web.Dtos.DotNetToFalcon.AP
{
    /// <summary>
    /// One check request of a CreateCheckRequestsHeaderModel, with its lines.
    /// </summary>
    public class CreateCheckRequestModel
    {
        public IEnumerable<CreateCheckRequestDetailModel> CheckRequestDetailModels { get; set; }
    }
}
