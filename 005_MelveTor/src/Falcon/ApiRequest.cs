/*
 * Request envelope sent as the JSON body; Data holds the payload already serialized to a JSON
 * string.
 */
namespace MelveTor.Falcon
{
    public class ApiRequest
    {
        public int ApplicationType { get; set; }
        public string Data { get; set; }
        public int RequestType { get; set; }
        public int DatabaseId { get; set; }
        public string User { get; set; }
        public string AuthenticationKey { get; set; }
    }
}
