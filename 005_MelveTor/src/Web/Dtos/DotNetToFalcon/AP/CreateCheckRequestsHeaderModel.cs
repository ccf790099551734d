/*
 * Groups a sequence of CreateCheckRequestModel items under one header object.
 */
using System.Collections.Generic;

namespace MelveTor.Web.Dtos.DotNetToFalcon.AP
{
    public class CreateCheckRequestsHeaderModel
    {
        public IEnumerable<CreateCheckRequestModel> CheckRequestModels { get; set; }
    }
}
