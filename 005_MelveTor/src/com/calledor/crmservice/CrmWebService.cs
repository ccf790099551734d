#pragma warning disable 1591

namespace MelveTor.com.calledor.crmservice {
    // SOAP client of the vendor's customer-request service, written from UpdateLogWrapper's calls in the
    // form of the generated ApplicationUpdateLogService beside it. The service itself is outside.
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CrmWebServiceSoap", Namespace="http://crmservice.calledor.example/")]
    public class CrmWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The endpoint is read from application settings at construction. Set Url on the instance
        /// to point one client elsewhere.
        /// </summary>
        public CrmWebService() {
            this.Url = global::MelveTor.Properties.Settings.Default.CalleDor_MelveTor_com_calledor_crmservice_CrmWebService;
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://crmservice.calledor.example/GetTimeToken", RequestNamespace="http://crmservice.calledor.example/", ResponseNamespace="http://crmservice.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetTimeToken() {
            // The array is empty because the operation takes no parameters. The body still carries
            // an empty GetTimeToken wrapper.
            object[] results = this.Invoke("GetTimeToken", new object[0]);
            // The return value is the first element of the reply.
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://crmservice.calledor.example/ForwardRequests", RequestNamespace="http://crmservice.calledor.example/", ResponseNamespace="http://crmservice.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ForwardRequests() {
            object[] results = this.Invoke("ForwardRequests", new object[0]);
            // This unboxes the reply value, so it must have been deserialized as a bool. An
            // operation of the same name returning another type would throw InvalidCastException
            // here.
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://crmservice.calledor.example/SubmitHelpRequestWithCC", RequestNamespace="http://crmservice.calledor.example/", ResponseNamespace="http://crmservice.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SubmitHelpRequestWithCC(HelpRequestDataWithCreditCard helpData) {
            // The wrapper holds a single child named helpData, taken from the parameter name, so
            // renaming the parameter alters the wire format.
            this.Invoke("SubmitHelpRequestWithCC", new object[] {
                        helpData});
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://crmservice.calledor.example/SubmitMonitorServiceHelpRequest", RequestNamespace="http://crmservice.calledor.example/", ResponseNamespace="http://crmservice.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SubmitMonitorServiceHelpRequest(HelpRequestDataWithCreditCard helpData, bool disable) {
            // The arguments are matched by position and must follow the signature.
            // CustomerRequestService has an operation of the same name under a different namespace
            // and action, so the two are not interchangeable.
            this.Invoke("SubmitMonitorServiceHelpRequest", new object[] {
                        helpData,
                        disable});
        }
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://crmservice.calledor.example/")]
    public partial class HelpRequestDataWithCreditCard {
        
        /// <summary>
        /// Version is the only member. When it is null the element is omitted.
        /// </summary>
        public string Version { get; set; }
    }
}
