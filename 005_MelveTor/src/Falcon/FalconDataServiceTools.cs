/*
 * Talks to a remote JSON web service: each call wraps a payload in an ApiRequest, signs the HTTP
 * request with an HMAC-SHA256 Authorization header and decodes the reply into an ApiResponse.
 * GetApiAuthenticationToken and PostRequest build the envelope and set the process-wide
 * certificate callback and TLS protocol. They then create a client from Address and Port and call
 * CreateHttpRequestMessage. That method decrypts the API key with AesDataEncryptor and has
 * HMACAuthenticator sign the URI, method, database id, timestamp, nonce and body hash. Requests
 * block on .Result, and failures come back as ErrorCode or ApiResponse values.
 */
using MelveTor.Licensing;
using MelveTor.Tools;
using Newtonsoft.Json;
using System;
using System.Collections.Specialized;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace MelveTor.Falcon
{
    public class FalconDataServiceTools
    {
        /// <summary>
        /// Address and Port are joined by GetBaseAddress; DatabaseId goes into every ApiRequest
        /// body and also into the signed header.
        /// </summary>
        public string Address { get; private set; }
        public string Port { get; private set; }
        public int DatabaseId { get; private set; }
        public string FalconDatabaseKey { get; set; }
        /// <summary>
        /// When true, TLS 1.2 is set without consulting the runtime check.
        /// </summary>
        public bool ForceUseTls12 { get; set; }

        /// <summary>
        /// Packs the signature fields under the amx scheme as
        /// AppId:Signature:Nonce:Timestamp:DatabaseId, e.g. "amx A:S:N:1000:7". Parse and TryParse
        /// split on ':' in that same order, so no field may contain a colon; Base64 signatures and
        /// the dashless GUID nonce never do.
        /// </summary>
        public class HMACAuthenticationHeader
        {
            public string AppId { get; set; }
            public string Base64Signature { get; set; }
            public int DatabaseId { get; set; }
            public string Nonce { get; set; }
            public long Timestamp { get; set; }

            public AuthenticationHeaderValue CreateHeaderValue()
            {
                return new AuthenticationHeaderValue("amx", $"{ AppId}:{Base64Signature}:{Nonce}:{Timestamp}:{DatabaseId}");
            }

            /// <summary>
            /// Malformed input throws here: a value with no parameter gives a null Parameter, fewer
            /// than five parts an index error, and a non-numeric timestamp or id a FormatException.
            /// Parts after the fifth are ignored.
            /// </summary>
            public static HMACAuthenticationHeader Parse(string packedHeader)
            {
                string[] parameters = AuthenticationHeaderValue.Parse(packedHeader).Parameter.Split(':');
                return CreateHeader(parameters);
            }

            /// <summary>
            /// Accepts a full "scheme parameter" value, of which only the parameter is kept, or
            /// else splits the raw string as is. False comes back only for a null parameter or a
            /// part count other than five; a non-numeric timestamp or id still throws from
            /// CreateHeader.
            /// </summary>
            public static bool TryParse(string packedHeader, out HMACAuthenticationHeader header)
            {
                if (AuthenticationHeaderValue.TryParse(packedHeader, out var authenticationHeaderValue))
                {
                    packedHeader = authenticationHeaderValue.Parameter;
                }

                if (packedHeader == null)
                {
                    header = null;
                    return false;
                }

                var parameters = packedHeader.Split(':');
                if (parameters.Length != 5)
                {
                    header = null;
                    return false;
                }

                header = CreateHeader(parameters);
                return true;
            }

            private static HMACAuthenticationHeader CreateHeader(string[] parameters)
            {
                return new HMACAuthenticationHeader
                {
                    AppId = parameters[0],
                    Base64Signature = parameters[1],
                    Nonce = parameters[2],
                    Timestamp = long.Parse(parameters[3]),
                    DatabaseId = int.Parse(parameters[4]),
                };
            }
        }

        /// <summary>
        /// Holds the caller's SecureString by reference and reads it on every signature, so it must
        /// stay undisposed while this object is in use.
        /// </summary>
        public class HMACAuthenticator
        {
            private readonly string _appId;
            private readonly SecureString _apiKey;

            private const long _unixSeconds = 62135596800;

            public HMACAuthenticator(string appId, SecureString apiKey)
            {
                _appId = appId;
                _apiKey = apiKey;
            }

            public HMACAuthenticationHeader CreateAuthenticationHeader(Uri uri, string method, Stream content, int databaseId)
            {
                // Each call gets a fresh 32-hex-digit nonce and the current UTC second, so two
                // identical requests still produce different signatures.
                return CreateAuthenticationHeader(uri, method, content, databaseId, Guid.NewGuid().ToString("N"), GetUnixTimeSeconds(DateTime.UtcNow));
            }

            public HMACAuthenticationHeader CreateAuthenticationHeader(Uri uri, string method, Stream content, int databaseId, string nonce, long timestamp)
            {
                // The URI is lower-cased and then URL-encoded, so case does not affect the
                // signature; uri must be absolute, because AbsoluteUri throws for relative URIs.
                var encryptedUri = HttpUtility.UrlEncode(uri.AbsoluteUri.ToLower());
                var encodedContent = EncodeStream(content);
                // Changing the order or format of any part changes the signature. For example, app
                // A, POST, database 7, timestamp 1000, nonce n and body hash h give "APOST7", then
                // the encoded URI, then "1000nh".
                var signature = $"{_appId}{method}{databaseId}{encryptedUri}{timestamp}{nonce}{encodedContent}";

                var header = new HMACAuthenticationHeader
                {
                    AppId = _appId,
                    Base64Signature = CreateBase64Signature(signature),
                    Nonce = nonce,
                    DatabaseId = databaseId,
                    Timestamp = timestamp
                };
                return header;
            }

            public static long GetUnixTimeSeconds(DateTime dateTime)
            {
                // Ticks are 100-nanosecond units, so dividing by 10,000,000 gives whole seconds
                // since DateTime.MinValue, with fractions truncated, and subtracting _unixSeconds
                // moves the origin. Ticks equal to _unixSeconds times 10,000,000 give 0, and 90
                // seconds later gives 90; Kind is ignored, so callers pass UtcNow.
                return (dateTime.Ticks / 10000000) - _unixSeconds;
            }

            /// <summary>
            /// MD5 hashes the stream from its current position to the end, and the position is
            /// restored so the same stream can be read again; the stream must be seekable. A null
            /// stream adds an empty segment to the signed string.
            /// </summary>
            private string EncodeStream(Stream content)
            {
                if (content == null)
                    return "";

                var initialPosition = content.Position;

                using (var md5 = MD5.Create())
                {
                    var hash = md5.ComputeHash(content);
                    content.Position = initialPosition;

                    if (hash != null)
                        return Convert.ToBase64String(hash);
                }

                return "";
            }

            /// <summary>
            /// The key's ANSI bytes are copied from unmanaged memory into a pinned array used as
            /// the HMAC-SHA256 key, which signs the UTF-8 bytes of the string; the 32-byte digest
            /// becomes 44 Base64 characters. The finally block zero-frees the unmanaged copy,
            /// clears the managed one and unpins it, even if hashing throws.
            /// </summary>
            private string CreateBase64Signature(string signature)
            {
                var pointer = IntPtr.Zero;
                byte[] bytes = null;
                var handle = new System.Runtime.InteropServices.GCHandle(); ;
                var hash = "";

                try
                {
                    bytes = new byte[_apiKey.Length];
                    handle = System.Runtime.InteropServices.GCHandle.Alloc(bytes, System.Runtime.InteropServices.GCHandleType.Pinned);
                    pointer = System.Runtime.InteropServices.Marshal.SecureStringToGlobalAllocAnsi(_apiKey);

                    for (int i = 0; i < _apiKey.Length; i++)
                        bytes[i] = System.Runtime.InteropServices.Marshal.ReadByte(pointer, i);

                    using (var md5 = new HMACSHA256(bytes))
                    {
                        var hashBytes = md5.ComputeHash(Encoding.UTF8.GetBytes(signature));
                        hash = Convert.ToBase64String(hashBytes);
                    }
                }
                finally
                {
                    if (pointer != IntPtr.Zero)
                        System.Runtime.InteropServices.Marshal.ZeroFreeGlobalAllocAnsi(pointer);

                    if (bytes != null)
                        Array.Clear(bytes, 0, bytes.Length);

                    if (handle.IsAllocated)
                        handle.Free();
                }

                return hash;
            }
        }


        /// <summary>
        /// A server certificate is accepted only when there are no SslPolicyErrors at all.
        /// </summary>
        protected static bool ValidateRemoteCertificate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain,
            System.Net.Security.SslPolicyErrors policyErrors)
        {
            return policyErrors == System.Net.Security.SslPolicyErrors.None;
        }


        /// <summary>
        /// These static settings are shared by every instance: compact output, unknown members
        /// ignored on read, nulls omitted on write. _serializer copies the same three settings, so
        /// string and stream serialization produce the same text.
        /// </summary>
        private static readonly JsonSerializerSettings _serializerSettings = new JsonSerializerSettings
        {
            Formatting = Formatting.None,
            MissingMemberHandling = MissingMemberHandling.Ignore,
            NullValueHandling = NullValueHandling.Ignore
        };

        private static readonly JsonSerializer _serializer = new JsonSerializer
        {
            Formatting = _serializerSettings.Formatting,
            MissingMemberHandling = _serializerSettings.MissingMemberHandling,
            NullValueHandling = _serializerSettings.NullValueHandling
        };

        public FalconDataServiceTools(string address, string port, int databaseId, string falconDatabaseKey)
        {
            Address = address;
            Port = port;
            DatabaseId = databaseId;
            FalconDatabaseKey = falconDatabaseKey;
        }

        /// <summary>
        /// Sends the one-time password to DesktopApi/GetApiToken with ApplicationType -1 and
        /// RequestType 0; on success it reads Data as a GetApiTokenResponseModel and returns its
        /// Token. An HTTP failure, Success false or any exception gives a failed ErrorCode with the
        /// message, and authenticationToken stays empty.
        /// </summary>
        public ErrorCode GetApiAuthenticationToken(string oneTimePassword, out string authenticationToken)
        {
            authenticationToken = string.Empty;

            ApiResponse response = new ApiResponse();

            try
            {
                var apiRequestData = new ApiRequest
                {
                    ApplicationType = -1,
                    RequestType = 0,
                    DatabaseId = DatabaseId,
                    User = string.Empty,
                    AuthenticationKey = FalconDatabaseKey
                };

                // The password is stored as a JSON string literal, so 123456 keeps surrounding
                // quotes inside Data.
                apiRequestData.Data = JsonConvert.SerializeObject(oneTimePassword, typeof(string), _serializerSettings);

                // Removing before adding leaves one registration of this handler on the
                // process-wide callback, however many requests are made.
                ServicePointManager.ServerCertificateValidationCallback -= ValidateRemoteCertificate;
                ServicePointManager.ServerCertificateValidationCallback += ValidateRemoteCertificate;


                // SecurityProtocol is process-wide, so this affects every later connection in the
                // application; when neither condition holds, the current setting is left as it is.
                if (ForceUseTls12)
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                else if (GetDotNetVersion.Is45OrLaterInstalled())
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                using (HttpClient client = GetClient())
                {
                    var url = $"{client.BaseAddress}{"DesktopApi/GetApiToken"}";
                    HttpRequestMessage message = this.CreateHttpRequestMessage<ApiRequest>(DatabaseId, HttpMethod.Post, url, apiRequestData);
                    // Blocking on .Result wraps transport failures in AggregateException, and the
                    // catch below turns them into the error message.
                    HttpResponseMessage result = client.SendAsync(message).Result;

                    if (result.IsSuccessStatusCode)
                    {
                        HttpContent content = result.Content;
                        string text = content.ReadAsStringAsync().Result;
                        using (StringReader reader = new StringReader(text))
                        using (JsonTextReader jsonTextReader = new JsonTextReader(reader))
                        {
                            response = _serializer.Deserialize<ApiResponse>(jsonTextReader);
                        }
                    }
                    else
                    {
                        response.Message = result.ReasonPhrase;
                    }
                }

                if (response.Success)
                {
                    // Data holds a second JSON document inside the envelope; if Data is missing,
                    // DeserializeObject throws and the catch reports a failure.
                    GetApiTokenResponseModel getApiTokenResponse = JsonConvert.DeserializeObject<GetApiTokenResponseModel>(response.Data);
                    authenticationToken = getApiTokenResponse.Token;
                }
            }
            catch (Exception ex)
            {
                response.Success = false;
                response.Message = $"An unexpected error has occured: {ex.Message}";
            }

            if (!response.Success)
                return new ErrorCode(false, response.Message);

            return new ErrorCode(true);
        }

        /// <summary>
        /// Posts requestData to DesktopApi/ExecuteMethod with the given application and request
        /// type and an empty user, then returns the service's ApiResponse for the caller to read
        /// Data from. Caught exceptions come back as Success false, with the full exception details
        /// in Message.
        /// </summary>
        public ApiResponse PostRequest<TParam>(ApplicationType application, int requestType, TParam requestData)
        {
            ApiResponse response = new ApiResponse();

            try
            {
                ApiRequest apiRequestData = CreateRequest(requestType, application, string.Empty, requestData);

                using (HttpClient client = GetClient())
                {
                    var url = $"{client.BaseAddress}{"DesktopApi/ExecuteMethod"}";
                    HttpRequestMessage message = this.CreateHttpRequestMessage<ApiRequest>(DatabaseId, HttpMethod.Post, url, apiRequestData);
                    HttpResponseMessage result = client.SendAsync(message).Result;

                    if (result.IsSuccessStatusCode)
                    {
                        HttpContent content = result.Content;
                        var text = content.ReadAsStringAsync().Result;
                        using (StringReader reader = new StringReader(text))
                        using (JsonTextReader jsonTextReader = new JsonTextReader(reader))
                        {
                            response = _serializer.Deserialize<ApiResponse>(jsonTextReader);
                        }
                    }
                    else
                    {
                        response.Message = result.ReasonPhrase;
                    }
                }
            }
            catch (Exception ex)
            {
                response.Success = false;
                response.Message = $"An unexpected error has occured: {ExceptionTools.GetExceptionDetailsString(ex, null, true)}";
            }

            return response;
        }

        private HttpClient GetClient()
        {
            // Each call builds a new HttpClient that the caller disposes, and only JSON is listed
            // in Accept.
            var client = HttpClientFactory.Create();
            var baseAddress = GetBaseAddress();

            client.BaseAddress = new Uri(baseAddress);
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            return client;
        }

        private string GetBaseAddress()
        {
            string baseAddress = Address;

            if (!baseAddress.StartsWith("http", StringComparison.OrdinalIgnoreCase))
                baseAddress = "https://" + baseAddress;

            baseAddress = baseAddress.TrimEnd('/', '\\', ' ');
            baseAddress = $"{baseAddress}:{Port}";
            return baseAddress;
        }

        private ApiRequest CreateRequest<TRequestData>(int requestType, ApplicationType applicationType, string user, TRequestData requestData)
        {
            // The payload is serialized against the declared type TRequestData. The same
            // process-wide certificate callback and TLS settings as the token request are applied
            // before any message is built.
            ApiRequest apiRequest = CreateRequest(requestType, applicationType, user);
            apiRequest.Data = JsonConvert.SerializeObject(requestData, typeof(TRequestData), _serializerSettings);

            ServicePointManager.ServerCertificateValidationCallback -= ValidateRemoteCertificate;
            ServicePointManager.ServerCertificateValidationCallback += ValidateRemoteCertificate;

            if (ForceUseTls12)
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            else if (GetDotNetVersion.Is45OrLaterInstalled())
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            return apiRequest;
        }

        private ApiRequest CreateRequest(int requestType, ApplicationType applicationType, string user)
        {
            return new ApiRequest
            {
                ApplicationType = (int)applicationType,
                RequestType = requestType,
                DatabaseId = DatabaseId,
                User = user,
                AuthenticationKey = FalconDatabaseKey
            };
        }

        private HttpRequestMessage CreateHttpRequestMessage<T>(int falconDatabaseId, HttpMethod method, string requestUri, T value)
        {
            // RelativeOrAbsolute lets any string through, but signing reads AbsoluteUri, so only
            // absolute URLs, such as those built from BaseAddress, can be signed.
            return CreateHttpRequestMessage(
                falconDatabaseId, 
                method, 
                requestUri.HasValue() ? new Uri(requestUri, UriKind.RelativeOrAbsolute) : null, 
                value);
        }

        private HttpRequestMessage CreateHttpRequestMessage<T>(int falconDatabaseId, HttpMethod method, Uri requestUri, T value)
        {
            // The value is serialized twice: jsonString becomes the body, while the stream copy
            // below is only hashed for the signature. Both rely on the same settings and UTF-8, so
            // changing one serializer's settings alone would make the hash differ from the body.
            var jsonString = JsonConvert.SerializeObject(value, typeof(T), _serializerSettings);

            using (var content = new MemoryStream())
            using (var contentWriter = new StreamWriter(content))
            using (var jsonWriter = new JsonTextWriter(contentWriter))
            {
                _serializer.Serialize(jsonWriter, value, typeof(T));
                // Flushing moves the buffered text into the stream, and rewinding lets
                // EncodeStream hash from the start; without either step the hash would cover empty
                // or partial content.
                contentWriter.Flush();
                content.Position = 0;

                var appId = "<API_APP_ID>";
                string base64EncryptedApiKey = "<BASE64_ENCRYPTED_API_KEY>";

                SecureString secureApiKey = new SecureString();
                // The API key is decrypted on every request into a read-only SecureString built
                // from copied chars, so it stays usable after the encryptor is disposed.
                using (var aesDataEncryptor = new AesDataEncryptor())
                {
                    secureApiKey = aesDataEncryptor.DecryptToSecureString(base64EncryptedApiKey);
                }

                var hmacAuth = new HMACAuthenticator(appId, secureApiKey);
                var authHeader = hmacAuth.CreateAuthenticationHeader(requestUri, method.Method, content, falconDatabaseId);

                var request = new HttpRequestMessage(method, requestUri);
                request.Headers.Authorization = authHeader.CreateHeaderValue();

                // StringContent holds its own copy of the JSON, so the request stays valid after
                // the memory stream is disposed on return.
                var serializedContent = new StringContent(jsonString, Encoding.UTF8, "application/json");
                request.Content = serializedContent;

                return request;
            }
        }

        private ErrorResult<byte[]> SubmitRequest(NameValueCollection data, WebClient webClient, string method = "DesktopApi/ExecuteMethod")
        {
            var result = new ErrorCode();
            byte[] returnData = null;

            try
            {
                var baseAddress = Address;

                if (!baseAddress.StartsWith("http", StringComparison.OrdinalIgnoreCase))
                    baseAddress = "http://" + baseAddress;

                var requestString = $"{baseAddress}:{Port}/{method}";
                returnData = webClient.UploadValues(requestString, data);
            }
            catch (WebException webEx)
            {
                var msg = GetExceptionMessage(webEx.Message);

                var additionalInformation = "WebException Details:\n";

                if (webEx.Response == null)
                    additionalInformation += $"\n\nReponse Headers: null\n\n";
                else
                    additionalInformation += $"\n\nReponse Headers: \"{webEx.Response.Headers.ToString()}\"\n\n";

                additionalInformation += $"\n\nSource: \"{webEx.Source}\"\n\n";
                additionalInformation += $"\n\nStackTrace: \"{webEx.StackTrace}\"\n\n";
                additionalInformation += $"\n\nStatus: \"{webEx.Status.GetDescription()}\"\n\n";
                additionalInformation += $"\n\nTargetSite: \"{webEx.TargetSite?.ToString()}\"\n\n";


                result = new ErrorCode(false,
                    "Connecting to web service failed with the following error: " + msg, additionalInformation);
            }
            catch (Exception exception)
            {
                var msg = GetExceptionMessage(exception.Message);
                result = new ErrorCode(false, "Connecting to web service failed with the following error: " + msg);
            }

            return new ErrorResult<byte[]>(returnData, result);
        }

        /// <summary>
        /// Two message prefixes, for an unsupported security protocol and a failed send, get
        /// install guidance appended; any other message is returned unchanged.
        /// </summary>
        private string GetExceptionMessage(string msg)
        {
            if (msg.StartsWith("The requested security protocol is not supported", StringComparison.OrdinalIgnoreCase))
            {
                return string.Format("{0}\r\n{1}", msg, "Unable to process request because the Microsoft .NET Framework version is too old. Please install Microsoft .NET Framework 4.5 or newer. Installation file can be downloaded from here: \r\n\r\nhttps://www.microsoft.com/en-us/download/details.aspx?id=30653");
            }
            else if (msg.StartsWith("An unexpected error occurred on a send", StringComparison.OrdinalIgnoreCase))
            {
                return string.Format("{0}\r\n{1}", msg, "Unable to process request, likely because the Microsoft .NET Framework version is too old. Please install Microsoft .NET Framework 4.5 or newer. Installation file can be downloaded from here: \r\n\r\nhttps://www.microsoft.com/en-us/download/details.aspx?id=30653");
            }


            return msg;
        }
    }
}
