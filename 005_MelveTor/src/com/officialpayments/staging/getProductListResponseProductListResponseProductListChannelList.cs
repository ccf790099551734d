using System.Xml.Serialization;

namespace MelveTor.com.officialpayments.staging {

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://managepayment.provider.webservice.officialpayments.com/")]
public partial class getProductListResponseProductListResponseProductListChannelList {
    
    private string channelField;
    
    private getProductListResponseProductListResponseProductListChannelListCDEList[] cDEListField;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string Channel {
        get {
            return this.channelField;
        }
        set {
            this.channelField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("CDEList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public getProductListResponseProductListResponseProductListChannelListCDEList[] CDEList {
        get {
            return this.cDEListField;
        }
        set {
            this.cDEListField = value;
        }
    }
}
}
