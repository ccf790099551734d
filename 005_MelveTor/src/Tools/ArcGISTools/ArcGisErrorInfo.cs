/*
 * Shapes an ArcGIS REST JSON error response is deserialized into. The loader reads the "error"
 * member's code, message, messageCode and details to build its error text.
 */
namespace MelveTor.Tools.ArcGISTools
{
    using System.Xml.Serialization;

    public class ArcGisErrorInfo
    {
        [XmlElement(ElementName = "error")]
        public ArcGisError error { get; set; }
    }

    public class ArcGisError
    {
        public string code { get; set; }
        public string message { get; set; }
        public string messageCode { get; set; }
        public string[] details { get; set; }
    }
}
