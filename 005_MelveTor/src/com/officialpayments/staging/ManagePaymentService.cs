#pragma warning disable 1591

namespace MelveTor.com.officialpayments.staging {
    // SOAP client of the payment provider's ManagePayment service (staging server), written from
    // OfficialPaymentsTools' call in the form of the generated data types beside it. The service is outside.
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ManagePaymentServiceSoapBinding", Namespace="http://managepayment.provider.webservice.officialpayments.com/")]
    public partial class ManagePaymentService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        public ManagePaymentService() {
            this.Url = global::MelveTor.Properties.Settings.Default.CalleDor_MelveTor_com_officialpayments_staging_ManagePaymentService;
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://managepayment.provider.webservice.officialpayments.com/", ResponseNamespace="http://managepayment.provider.webservice.officialpayments.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("ServiceFeeResponse", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public getServiceFeeResponseServiceFeeResponse getServiceFee([System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] getServiceFeeServiceFeeRequest ServiceFeeRequest) {
            object[] results = this.Invoke("getServiceFee", new object[] {
                        ServiceFeeRequest});
            return ((getServiceFeeResponseServiceFeeResponse)(results[0]));
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://managepayment.provider.webservice.officialpayments.com/")]
    public partial class getServiceFeeResponseServiceFeeResponse {

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ResponseCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ResponseText { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double ServiceFee { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://managepayment.provider.webservice.officialpayments.com/")]
    public partial class getLookupCDEsLookupCDERequestCDEList {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://managepayment.provider.webservice.officialpayments.com/")]
    public partial class manageEWalletManageWalletRequestCDEList {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://managepayment.provider.webservice.officialpayments.com/")]
    public partial class PaymentCapsResponseProductChannelListCDEList {
    }
}
