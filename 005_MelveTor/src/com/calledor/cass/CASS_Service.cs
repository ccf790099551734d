#pragma warning disable 1591

namespace MelveTor.com.calledor.cass {
    // SOAP client of the vendor's CASS address-certification service, written from
    // CassCertificationWebServiceWrapper's calls in the form of the generated ApplicationUpdateLogService.
    // The service itself is outside.
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CASS_ServiceSoap", Namespace="http://cass.calledor.example/")]
    public class CASS_Service : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The callback is created on the first async call and reused by later calls on this
        /// instance.
        /// </summary>
        private System.Threading.SendOrPostCallback CertifyDataTableOperationCompleted;
        
        public CASS_Service() {
            // The endpoint comes from application settings. It can be replaced by setting Url
            // after construction.
            this.Url = global::MelveTor.Properties.Settings.Default.CalleDor_MelveTor_com_calledor_cass_CASS_Service;
        }
        
        public event CertifyDataTableCompletedEventHandler CertifyDataTableCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://cass.calledor.example/CertifyRow", RequestNamespace="http://cass.calledor.example/", ResponseNamespace="http://cass.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CASSCertificationByRow CertifyRow(CASSCertificationByRow cassDataRow) {
            // The call blocks until the response arrives, and a SOAP fault is thrown as an
            // exception. The single return value is at index 0.
            object[] results = this.Invoke("CertifyRow", new object[] {
                        cassDataRow});
            return ((CASSCertificationByRow)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://cass.calledor.example/CertifyDataTable", RequestNamespace="http://cass.calledor.example/", ResponseNamespace="http://cass.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CASSCertificationByDataTable CertifyDataTable(CASSCertificationByDataTable cassDataTable) {
            object[] results = this.Invoke("CertifyDataTable", new object[] {
                        cassDataTable});
            return ((CASSCertificationByDataTable)(results[0]));
        }
        
        public void CertifyDataTableAsync(CASSCertificationByDataTable cassDataTable) {
            this.CertifyDataTableAsync(cassDataTable, null);
        }
        
        public void CertifyDataTableAsync(CASSCertificationByDataTable cassDataTable, object userState) {
            if ((this.CertifyDataTableOperationCompleted == null)) {
                this.CertifyDataTableOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCertifyDataTableOperationCompleted);
            }
            // userState comes back in the completed event, which lets a caller tell concurrent
            // calls apart.
            this.InvokeAsync("CertifyDataTable", new object[] {
                        cassDataTable}, this.CertifyDataTableOperationCompleted, userState);
        }
        
        private void OnCertifyDataTableOperationCompleted(object arg) {
            // When no handler is attached, the result and any error of the call are dropped
            // without notice.
            if ((this.CertifyDataTableCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The event is raised through the SendOrPostCallback. Where a synchronization
                // context was captured when the call started, it runs on that context.
                this.CertifyDataTableCompleted(this, new CertifyDataTableCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cass.calledor.example/")]
    public partial class CASSCertificationByRow {
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cass.calledor.example/")]
    public partial class CASSCertificationByDataTable {
    }
    
    public delegate void CertifyDataTableCompletedEventHandler(object sender, CertifyDataTableCompletedEventArgs e);
    
    public partial class CertifyDataTableCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal CertifyDataTableCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CASSCertificationByDataTable Result {
            get {
                // Reading Result after a failed or cancelled call throws instead of returning a
                // partial result.
                this.RaiseExceptionIfNecessary();
                return ((CASSCertificationByDataTable)(this.results[0]));
            }
        }
    }
}
