/*
 * Fetches a layer's JSON description from BaseUrl and fills LayerInfo with its fields and SRID.
 * GetLayerInfo builds the URL, adding a token when an Authenticator is set and succeeds. It then
 * deserializes the same response text three times: as an error object, as an extent for the SRID,
 * and as the layer info. Any failure returns false with text in the inherited LastRequestError.
 */
namespace MelveTor.Tools.ArcGISTools
{
    using System;
    using System.Text;
    using System.Web.Script.Serialization;

    public class ArcGisLayerInfoLoader : SimpleRestClient
    {
        public IAuthenticator Authenticator { get; set; }

        public string BaseUrl { get; set; }

        public ArcGisLayerInfo LayerInfo { get; private set; }

        public ArcGisLayerInfoLoader()
            :base()
        {
            this.Authenticator = null;
            this.BaseUrl = string.Empty;
            this.LayerInfo = null;
        }

        /// <summary>
        /// Appends to any existing error text after a newline, with each present part on its own
        /// line. Example: message "Invalid URL" and code "400" add "Error: Invalid URL\nCode:
        /// 400\n".
        /// </summary>
        public void ProcessArcGisError(ArcGisError error)
        {
            if (string.IsNullOrEmpty(LastRequestError))
            {
                LastRequestError = string.Empty;
            }
            else
            {
                LastRequestError += "\n";
            }
            if (!string.IsNullOrEmpty(error.message))
            {
                LastRequestError = string.Format("{0}Error: {1}\n", LastRequestError, error.message);
            }
            if (!string.IsNullOrEmpty(error.code))
            {
                LastRequestError = string.Format("{0}Code: {1}\n", LastRequestError, error.code);
            }
            if (!string.IsNullOrEmpty(error.messageCode))
            {
                LastRequestError = string.Format("{0}Message Code: {1}\n", LastRequestError, error.messageCode);
            }
            if (error.details != null)
            {
                foreach (var detail in error.details)
                {
                    LastRequestError = string.Format("{0}{1}\n", LastRequestError, detail);
                }
            }
        }

        public bool GetLayerInfo()
        {
            var baseUrl = CreateLayerUrlFromBaseUrl();
            if (string.IsNullOrEmpty(baseUrl))
            {
                return false;
            }

            var restResult = HttpRestGetRaw(baseUrl);

            // json is slow; required pre loading of entire string into the JS serializer
            if (string.IsNullOrEmpty(restResult))
            {
                return false;
            }

            // check for an error output response
            var errorInfo = ArcGisToolsJavaScriptSerializer.Deserialize<ArcGisErrorInfo>(restResult);
            if (errorInfo != null && errorInfo.error != null)
            {
                ProcessArcGisError(errorInfo.error);
                return false;
            }

            // get the extent object to extract the spatial reference id (srid)
            var extentInfo = ArcGisToolsJavaScriptSerializer.Deserialize<ArcGisExtentInfo>(restResult);
            if (extentInfo == null || extentInfo.extent == null)
            {
                LastRequestError = "Map extents not found";
                return false;
            }
            if (extentInfo.extent.spatialReference == null)
            {
                LastRequestError = "The spatial reference ID was not found";
                return false;
            }
            int sridInt = 0;
            // If wkid is missing or not a number, latestWkid is tried. TryParse leaves 0 on
            // failure, so when both fail the check below rejects the response.
            if (!Int32.TryParse(extentInfo.extent.spatialReference.wkid, out sridInt))
            {
                Int32.TryParse(extentInfo.extent.spatialReference.latestWkid, out sridInt);
            }
            if (sridInt == 0)
            {
                LastRequestError = "The spatial reference ID was zero";
                return false;
            }

            // get the layer info out of the restResult
            LayerInfo = ArcGisToolsJavaScriptSerializer.Deserialize<ArcGisLayerInfo>(restResult);
            if (LayerInfo == null)
            {
                LastRequestError = "The layer field information was not found";
                return false;
            }
            // add the extracted srid to LayerInfo
            LayerInfo.Srid = sridInt;
            return true;
        }        

        private string CreateLayerUrlFromBaseUrl()
        {
            var result = string.Empty;
            var paramData = new StringBuilder(200);
            paramData.Append(BaseUrl);
            paramData.Append("?f=json");
            
            // Authentication may make a network request here. If it fails, the URL is still
            // returned, just without a token.
            if (Authenticator != null && Authenticator.AuthenticateCheck())
            {
                paramData.AppendFormat("&token={0}", Authenticator.AuthenticationToken);
            }

            return paramData.ToString();
        }
    }
}
