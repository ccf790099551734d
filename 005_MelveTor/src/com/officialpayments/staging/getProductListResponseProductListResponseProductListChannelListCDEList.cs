using System.Xml.Serialization;

namespace MelveTor.com.officialpayments.staging {

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://managepayment.provider.webservice.officialpayments.com/")]
public partial class getProductListResponseProductListResponseProductListChannelListCDEList {
    
    private string cDEIdField;
    
    private string cDEValidationDetailField;
    
    private string cDETypeField;
    
    private string cDELocationIdField;
    
    private string cDELocationField;
    
    private string cDENameField;
    
    private string cDEDisplayTypeField;
    
    private string cDESortOrderField;
    
    private string cDEValidationField;
    
    private string cDEIsOptionalField;
    
    private string cDECaptionField;
    
    private string cDEhtmlField;
    
    private string cDESizeField;
    
    private string cDEValueField;
    
    private string cDEMaxLengthField;
    
    private string cDEIsSelectedField;
    
    private string cDEIsHiddenField;
    
    private string cDEIsEditableField;
    
    private string cDEUfileOrderField;
    
    private string cDELocationFlagField;
    
    private string cDEActiveFlagField;
    
    private string cDELookUpColField;
    
    private string cDEErrorMessageField;
    
    private string cDEFilingStatusField;
    
    private string cDEEnableSpanishField;
    
    private string cDEBillerAccountField;
    
    private string cDEIsTransactionalField;
    
    private string cDEIsSensitiveField;
    
    private string aVLMaskField;
    
    private string cDENameVoiceFileField;
    
    private string validationMethodField;
    
    private string cDEStepField;
    
    private string cDEIndexField;
    
    private string uniqueCdeField;

    private getProductListResponseProductListResponseProductListChannelListCDEListMultiValueListMultiValue[] multiValueListField;

    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string CDEId {
        get {
            return this.cDEIdField;
        }
        set {
            this.cDEIdField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string CDEValidationDetail {
        get {
            return this.cDEValidationDetailField;
        }
        set {
            this.cDEValidationDetailField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string CDEType {
        get {
            return this.cDETypeField;
        }
        set {
            this.cDETypeField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string CDELocationId {
        get {
            return this.cDELocationIdField;
        }
        set {
            this.cDELocationIdField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string CDELocation {
        get {
            return this.cDELocationField;
        }
        set {
            this.cDELocationField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string CDEName {
        get {
            return this.cDENameField;
        }
        set {
            this.cDENameField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string CDEDisplayType {
        get {
            return this.cDEDisplayTypeField;
        }
        set {
            this.cDEDisplayTypeField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string CDESortOrder {
        get {
            return this.cDESortOrderField;
        }
        set {
            this.cDESortOrderField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string CDEValidation {
        get {
            return this.cDEValidationField;
        }
        set {
            this.cDEValidationField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string CDEIsOptional {
        get {
            return this.cDEIsOptionalField;
        }
        set {
            this.cDEIsOptionalField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string CDECaption {
        get {
            return this.cDECaptionField;
        }
        set {
            this.cDECaptionField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string CDEhtml {
        get {
            return this.cDEhtmlField;
        }
        set {
            this.cDEhtmlField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string CDESize {
        get {
            return this.cDESizeField;
        }
        set {
            this.cDESizeField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string CDEValue {
        get {
            return this.cDEValueField;
        }
        set {
            this.cDEValueField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string CDEMaxLength {
        get {
            return this.cDEMaxLengthField;
        }
        set {
            this.cDEMaxLengthField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string CDEIsSelected {
        get {
            return this.cDEIsSelectedField;
        }
        set {
            this.cDEIsSelectedField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string CDEIsHidden {
        get {
            return this.cDEIsHiddenField;
        }
        set {
            this.cDEIsHiddenField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string CDEIsEditable {
        get {
            return this.cDEIsEditableField;
        }
        set {
            this.cDEIsEditableField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string CDEUfileOrder {
        get {
            return this.cDEUfileOrderField;
        }
        set {
            this.cDEUfileOrderField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string CDELocationFlag {
        get {
            return this.cDELocationFlagField;
        }
        set {
            this.cDELocationFlagField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string CDEActiveFlag {
        get {
            return this.cDEActiveFlagField;
        }
        set {
            this.cDEActiveFlagField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string CDELookUpCol {
        get {
            return this.cDELookUpColField;
        }
        set {
            this.cDELookUpColField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string CDEErrorMessage {
        get {
            return this.cDEErrorMessageField;
        }
        set {
            this.cDEErrorMessageField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string CDEFilingStatus {
        get {
            return this.cDEFilingStatusField;
        }
        set {
            this.cDEFilingStatusField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string CDEEnableSpanish {
        get {
            return this.cDEEnableSpanishField;
        }
        set {
            this.cDEEnableSpanishField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string CDEBillerAccount {
        get {
            return this.cDEBillerAccountField;
        }
        set {
            this.cDEBillerAccountField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string CDEIsTransactional {
        get {
            return this.cDEIsTransactionalField;
        }
        set {
            this.cDEIsTransactionalField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string CDEIsSensitive {
        get {
            return this.cDEIsSensitiveField;
        }
        set {
            this.cDEIsSensitiveField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string AVLMask {
        get {
            return this.aVLMaskField;
        }
        set {
            this.aVLMaskField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string CDENameVoiceFile {
        get {
            return this.cDENameVoiceFileField;
        }
        set {
            this.cDENameVoiceFileField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string ValidationMethod {
        get {
            return this.validationMethodField;
        }
        set {
            this.validationMethodField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string CDEStep {
        get {
            return this.cDEStepField;
        }
        set {
            this.cDEStepField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string CDEIndex {
        get {
            return this.cDEIndexField;
        }
        set {
            this.cDEIndexField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    public string UniqueCde {
        get {
            return this.uniqueCdeField;
        }
        set {
            this.uniqueCdeField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
    [System.Xml.Serialization.XmlArrayItemAttribute("MultiValue", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
    public getProductListResponseProductListResponseProductListChannelListCDEListMultiValueListMultiValue[] MultiValueList {
        get {
            return this.multiValueListField;
        }
        set {
            this.multiValueListField = value;
        }
    }
}
}
