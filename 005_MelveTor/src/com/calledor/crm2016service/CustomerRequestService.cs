#pragma warning disable 1591

namespace MelveTor.com.calledor.crm2016service {
    // SOAP client of the vendor's newer customer-request service, written from the calls of
    // UpdateLogWrapper and 008's RemoteIpAddressMonitor in the form of the generated
    // ApplicationUpdateLogService. The service itself is outside.
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CustomerRequestServiceSoap", Namespace="http://crm2016service.calledor.example/")]
    public class CustomerRequestService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The endpoint is read from application settings when the client is constructed. Assign
        /// Url afterwards to redirect one instance, or change the setting to move every instance
        /// created later.
        /// </summary>
        public CustomerRequestService() {
            this.Url = global::MelveTor.Properties.Settings.Default.CalleDor_MelveTor_com_calledor_crm2016service_CustomerRequestService;
        }
        
        /// <summary>
        /// In wrapped document-literal style the method name becomes the request's wrapper element
        /// and each parameter name becomes a child element. Renaming helpRequest changes the
        /// message the service receives.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://crm2016service.calledor.example/SubmitDesktopHelpRequest", RequestNamespace="http://crm2016service.calledor.example/", ResponseNamespace="http://crm2016service.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SubmitDesktopHelpRequest(DesktopHelpRequest helpRequest) {
            // Invoke blocks the caller until the reply or a fault arrives. A SOAP fault surfaces
            // as a SoapException.
            this.Invoke("SubmitDesktopHelpRequest", new object[] {
                        helpRequest});
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://crm2016service.calledor.example/SubmitMonitorServiceHelpRequest", RequestNamespace="http://crm2016service.calledor.example/", ResponseNamespace="http://crm2016service.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SubmitMonitorServiceHelpRequest(DesktopHelpRequest helpRequest, bool disable) {
            // Invoke matches this array to the method's parameters by position, so helpRequest
            // must come before disable.
            this.Invoke("SubmitMonitorServiceHelpRequest", new object[] {
                        helpRequest,
                        disable});
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://crm2016service.calledor.example/SubmitBralanorOnlineHelpRequest", RequestNamespace="http://crm2016service.calledor.example/", ResponseNamespace="http://crm2016service.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SubmitBralanorOnlineHelpRequest(BralanorOnlineHelpRequest helpRequest) {
            this.Invoke("SubmitBralanorOnlineHelpRequest", new object[] {
                        helpRequest});
        }
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://crm2016service.calledor.example/")]
    public partial class DesktopHelpRequest {
        
        /// <summary>
        /// A string left null is omitted from the request rather than sent as an empty element.
        /// </summary>
        public string Version { get; set; }
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://crm2016service.calledor.example/")]
    public partial class BralanorOnlineHelpRequest {
        
        public string FullName { get; set; }
        
        public string Phone { get; set; }
        
        public string Email { get; set; }
        
        public string Title { get; set; }
        
        public string Description { get; set; }
    }
}
