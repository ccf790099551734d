using System.Xml.Serialization;

namespace MelveTor.com.officialpayments.staging {

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://managepayment.provider.webservice.officialpayments.com/")]
public partial class getTransactionStatusResponseTransactionStatusResponseRefundInfo {
    
    private bool refundableField;
    
    private string reasonCodeField;

    private string reasonDescField;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public bool Refundable {
        get {
            return this.refundableField;
        }
        set {
            this.refundableField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string ReasonCode {
        get {
            return this.reasonCodeField;
        }
        set {
            this.reasonCodeField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string ReasonDesc {
        get {
            return this.reasonDescField;
        }
        set {
            this.reasonDescField = value;
        }
    }
}
}
