/*
 * Holds one name/value pair that the REST clients join as name=value into a query string.
 */
namespace MelveTor.Tools.ArcGISTools
{
    public class RestGetParameter
    {
        public string Parameter { get; set; }
        public string Value { get; set; }

        public RestGetParameter(string parameter = "", string value = "")
        {
            this.Parameter = parameter;
            this.Value = value;
        }
    }
}
