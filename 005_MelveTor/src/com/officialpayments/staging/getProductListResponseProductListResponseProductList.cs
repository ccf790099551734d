using System.Xml.Serialization;

namespace MelveTor.com.officialpayments.staging {

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://managepayment.provider.webservice.officialpayments.com/")]
public partial class getProductListResponseProductListResponseProductList {
    
    private string productIdField;
    
    private string productNameField;
    
    private string editDefaultAmountField;
    
    private string allowOverPaymentsField;
    
    private string allowPartialPaymentsField;
    
    private string allowFuturePaymentsField;
    
    private string allowFixedAmtPaymentsField;
    
    private string allowTotBalPaymentsField;
    
    private string allowRecurringPaymentsField;
    
    private string restrictPaymentsField;
    
    private string defaultAmountField;
    
    private string maxFixedPayAllowedField;
    
    private string maxPaymentsField;
    
    private string maxFutureWindowField;
    
    private string productNameVoicefileField;
    
    private string productValidationMethodField;
    
    private string productPlayOrderField;
    
    private string productUseCvvField;
    
    private bool enableMyAccountField;

    private bool enableMyAccountFieldSpecified;
    
    private getProductListResponseProductListResponseProductListChannelList[] channelListField;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string ProductId {
        get {
            return this.productIdField;
        }
        set {
            this.productIdField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string ProductName {
        get {
            return this.productNameField;
        }
        set {
            this.productNameField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string EditDefaultAmount {
        get {
            return this.editDefaultAmountField;
        }
        set {
            this.editDefaultAmountField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string AllowOverPayments {
        get {
            return this.allowOverPaymentsField;
        }
        set {
            this.allowOverPaymentsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string AllowPartialPayments {
        get {
            return this.allowPartialPaymentsField;
        }
        set {
            this.allowPartialPaymentsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string AllowFuturePayments {
        get {
            return this.allowFuturePaymentsField;
        }
        set {
            this.allowFuturePaymentsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string AllowFixedAmtPayments {
        get {
            return this.allowFixedAmtPaymentsField;
        }
        set {
            this.allowFixedAmtPaymentsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string AllowTotBalPayments {
        get {
            return this.allowTotBalPaymentsField;
        }
        set {
            this.allowTotBalPaymentsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string AllowRecurringPayments {
        get {
            return this.allowRecurringPaymentsField;
        }
        set {
            this.allowRecurringPaymentsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string RestrictPayments {
        get {
            return this.restrictPaymentsField;
        }
        set {
            this.restrictPaymentsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string DefaultAmount {
        get {
            return this.defaultAmountField;
        }
        set {
            this.defaultAmountField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string MaxFixedPayAllowed {
        get {
            return this.maxFixedPayAllowedField;
        }
        set {
            this.maxFixedPayAllowedField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string MaxPayments {
        get {
            return this.maxPaymentsField;
        }
        set {
            this.maxPaymentsField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string MaxFutureWindow {
        get {
            return this.maxFutureWindowField;
        }
        set {
            this.maxFutureWindowField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string ProductNameVoicefile {
        get {
            return this.productNameVoicefileField;
        }
        set {
            this.productNameVoicefileField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string ProductValidationMethod {
        get {
            return this.productValidationMethodField;
        }
        set {
            this.productValidationMethodField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string ProductPlayOrder {
        get {
            return this.productPlayOrderField;
        }
        set {
            this.productPlayOrderField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string ProductUseCvv {
        get {
            return this.productUseCvvField;
        }
        set {
            this.productUseCvvField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public bool EnableMyAccount {
        get {
            return this.enableMyAccountField;
        }
        set {
            this.enableMyAccountField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool EnableMyAccountSpecified {
        get {
            return this.enableMyAccountFieldSpecified;
        }
        set {
            this.enableMyAccountFieldSpecified = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("ChannelList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public getProductListResponseProductListResponseProductListChannelList[] ChannelList {
        get {
            return this.channelListField;
        }
        set {
            this.channelListField = value;
        }
    }
}
}
