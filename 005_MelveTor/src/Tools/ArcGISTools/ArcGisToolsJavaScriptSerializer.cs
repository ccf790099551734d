/*
 * Wraps JavaScriptSerializer so JSON text can be deserialized into a reference type in one call.
 */
using System.Web.Script.Serialization;

namespace MelveTor.Tools.ArcGISTools
{
    public static class ArcGisToolsJavaScriptSerializer
    {
        public static T Deserialize<T>(string jsonString) where T : class
        {
            return new JavaScriptSerializer().Deserialize<T>(jsonString);
        }
    }
}
