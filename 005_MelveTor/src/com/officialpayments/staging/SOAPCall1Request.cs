namespace MelveTor.com.officialpayments.staging {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://managepayment.provider.webservice.officialpayments.com/")]
    public partial class getDNACStatusDNACRequestCDEList {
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

        private getDNACStatusDNACRequestCDEListMultiValueListMultiValue[] multiValueListField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEId {
            get {
                return this.cDEIdField;
            }
            set {
                this.cDEIdField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEValidationDetail {
            get {
                return this.cDEValidationDetailField;
            }
            set {
                this.cDEValidationDetailField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEType {
            get {
                return this.cDETypeField;
            }
            set {
                this.cDETypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDELocationId {
            get {
                return this.cDELocationIdField;
            }
            set {
                this.cDELocationIdField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDELocation {
            get {
                return this.cDELocationField;
            }
            set {
                this.cDELocationField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEName {
            get {
                return this.cDENameField;
            }
            set {
                this.cDENameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEDisplayType {
            get {
                return this.cDEDisplayTypeField;
            }
            set {
                this.cDEDisplayTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDESortOrder {
            get {
                return this.cDESortOrderField;
            }
            set {
                this.cDESortOrderField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEValidation {
            get {
                return this.cDEValidationField;
            }
            set {
                this.cDEValidationField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEIsOptional {
            get {
                return this.cDEIsOptionalField;
            }
            set {
                this.cDEIsOptionalField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDECaption {
            get {
                return this.cDECaptionField;
            }
            set {
                this.cDECaptionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEhtml {
            get {
                return this.cDEhtmlField;
            }
            set {
                this.cDEhtmlField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDESize {
            get {
                return this.cDESizeField;
            }
            set {
                this.cDESizeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEValue {
            get {
                return this.cDEValueField;
            }
            set {
                this.cDEValueField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEMaxLength {
            get {
                return this.cDEMaxLengthField;
            }
            set {
                this.cDEMaxLengthField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEIsSelected {
            get {
                return this.cDEIsSelectedField;
            }
            set {
                this.cDEIsSelectedField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEIsHidden {
            get {
                return this.cDEIsHiddenField;
            }
            set {
                this.cDEIsHiddenField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEIsEditable {
            get {
                return this.cDEIsEditableField;
            }
            set {
                this.cDEIsEditableField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEUfileOrder {
            get {
                return this.cDEUfileOrderField;
            }
            set {
                this.cDEUfileOrderField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDELocationFlag {
            get {
                return this.cDELocationFlagField;
            }
            set {
                this.cDELocationFlagField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEActiveFlag {
            get {
                return this.cDEActiveFlagField;
            }
            set {
                this.cDEActiveFlagField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDELookUpCol {
            get {
                return this.cDELookUpColField;
            }
            set {
                this.cDELookUpColField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEErrorMessage {
            get {
                return this.cDEErrorMessageField;
            }
            set {
                this.cDEErrorMessageField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEFilingStatus {
            get {
                return this.cDEFilingStatusField;
            }
            set {
                this.cDEFilingStatusField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEEnableSpanish {
            get {
                return this.cDEEnableSpanishField;
            }
            set {
                this.cDEEnableSpanishField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEBillerAccount {
            get {
                return this.cDEBillerAccountField;
            }
            set {
                this.cDEBillerAccountField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEIsTransactional {
            get {
                return this.cDEIsTransactionalField;
            }
            set {
                this.cDEIsTransactionalField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEIsSensitive {
            get {
                return this.cDEIsSensitiveField;
            }
            set {
                this.cDEIsSensitiveField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AVLMask {
            get {
                return this.aVLMaskField;
            }
            set {
                this.aVLMaskField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDENameVoiceFile {
            get {
                return this.cDENameVoiceFileField;
            }
            set {
                this.cDENameVoiceFileField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ValidationMethod {
            get {
                return this.validationMethodField;
            }
            set {
                this.validationMethodField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEStep {
            get {
                return this.cDEStepField;
            }
            set {
                this.cDEStepField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEIndex {
            get {
                return this.cDEIndexField;
            }
            set {
                this.cDEIndexField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UniqueCde {
            get {
                return this.uniqueCdeField;
            }
            set {
                this.uniqueCdeField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("MultiValue", typeof(getDNACStatusDNACRequestCDEListMultiValueListMultiValue), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public getDNACStatusDNACRequestCDEListMultiValueListMultiValue[] MultiValueList {
            get {
                return this.multiValueListField;
            }
            set {
                this.multiValueListField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://managepayment.provider.webservice.officialpayments.com/")]
    public partial class getDNACStatusDNACRequestCDEListMultiValueListMultiValue {
        private string displayNameField;

        private string valueField;

        private string[] dependentCDEListField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DisplayName {
            get {
                return this.displayNameField;
            }
            set {
                this.displayNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("CDEId", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public string[] DependentCDEList {
            get {
                return this.dependentCDEListField;
            }
            set {
                this.dependentCDEListField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://managepayment.provider.webservice.officialpayments.com/")]
    public partial class getDNACStatusResponseDNACResponse {
        private string correlationIdField;

        private string responseCodeField;

        private string responseTextField;

        private string timeStampField;

        private bool allowECheckField;

        private bool allowCreditCardField;

        private bool allowAllField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CorrelationId {
            get {
                return this.correlationIdField;
            }
            set {
                this.correlationIdField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ResponseCode {
            get {
                return this.responseCodeField;
            }
            set {
                this.responseCodeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ResponseText {
            get {
                return this.responseTextField;
            }
            set {
                this.responseTextField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TimeStamp {
            get {
                return this.timeStampField;
            }
            set {
                this.timeStampField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool AllowECheck {
            get {
                return this.allowECheckField;
            }
            set {
                this.allowECheckField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool AllowCreditCard {
            get {
                return this.allowCreditCardField;
            }
            set {
                this.allowCreditCardField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool AllowAll {
            get {
                return this.allowAllField;
            }
            set {
                this.allowAllField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://managepayment.provider.webservice.officialpayments.com/")]
    public partial class getAccountStatusAccountStatusRequest {
        private string correlationIdField;

        private string productIdField;

        private string channelField;

        private getAccountStatusAccountStatusRequestCDEList[] cDEListField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CorrelationId {
            get {
                return this.correlationIdField;
            }
            set {
                this.correlationIdField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ProductId {
            get {
                return this.productIdField;
            }
            set {
                this.productIdField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Channel {
            get {
                return this.channelField;
            }
            set {
                this.channelField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("CDEList", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public getAccountStatusAccountStatusRequestCDEList[] CDEList {
            get {
                return this.cDEListField;
            }
            set {
                this.cDEListField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://managepayment.provider.webservice.officialpayments.com/")]
    public partial class getAccountStatusAccountStatusRequestCDEList {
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

        private getAccountStatusAccountStatusRequestCDEListMultiValueListMultiValue[] multiValueListField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEId {
            get {
                return this.cDEIdField;
            }
            set {
                this.cDEIdField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEValidationDetail {
            get {
                return this.cDEValidationDetailField;
            }
            set {
                this.cDEValidationDetailField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEType {
            get {
                return this.cDETypeField;
            }
            set {
                this.cDETypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDELocationId {
            get {
                return this.cDELocationIdField;
            }
            set {
                this.cDELocationIdField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDELocation {
            get {
                return this.cDELocationField;
            }
            set {
                this.cDELocationField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEName {
            get {
                return this.cDENameField;
            }
            set {
                this.cDENameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEDisplayType {
            get {
                return this.cDEDisplayTypeField;
            }
            set {
                this.cDEDisplayTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDESortOrder {
            get {
                return this.cDESortOrderField;
            }
            set {
                this.cDESortOrderField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEValidation {
            get {
                return this.cDEValidationField;
            }
            set {
                this.cDEValidationField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEIsOptional {
            get {
                return this.cDEIsOptionalField;
            }
            set {
                this.cDEIsOptionalField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDECaption {
            get {
                return this.cDECaptionField;
            }
            set {
                this.cDECaptionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEhtml {
            get {
                return this.cDEhtmlField;
            }
            set {
                this.cDEhtmlField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDESize {
            get {
                return this.cDESizeField;
            }
            set {
                this.cDESizeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEValue {
            get {
                return this.cDEValueField;
            }
            set {
                this.cDEValueField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEMaxLength {
            get {
                return this.cDEMaxLengthField;
            }
            set {
                this.cDEMaxLengthField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEIsSelected {
            get {
                return this.cDEIsSelectedField;
            }
            set {
                this.cDEIsSelectedField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEIsHidden {
            get {
                return this.cDEIsHiddenField;
            }
            set {
                this.cDEIsHiddenField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEIsEditable {
            get {
                return this.cDEIsEditableField;
            }
            set {
                this.cDEIsEditableField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEUfileOrder {
            get {
                return this.cDEUfileOrderField;
            }
            set {
                this.cDEUfileOrderField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDELocationFlag {
            get {
                return this.cDELocationFlagField;
            }
            set {
                this.cDELocationFlagField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEActiveFlag {
            get {
                return this.cDEActiveFlagField;
            }
            set {
                this.cDEActiveFlagField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDELookUpCol {
            get {
                return this.cDELookUpColField;
            }
            set {
                this.cDELookUpColField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEErrorMessage {
            get {
                return this.cDEErrorMessageField;
            }
            set {
                this.cDEErrorMessageField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEFilingStatus {
            get {
                return this.cDEFilingStatusField;
            }
            set {
                this.cDEFilingStatusField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEEnableSpanish {
            get {
                return this.cDEEnableSpanishField;
            }
            set {
                this.cDEEnableSpanishField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEBillerAccount {
            get {
                return this.cDEBillerAccountField;
            }
            set {
                this.cDEBillerAccountField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEIsTransactional {
            get {
                return this.cDEIsTransactionalField;
            }
            set {
                this.cDEIsTransactionalField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEIsSensitive {
            get {
                return this.cDEIsSensitiveField;
            }
            set {
                this.cDEIsSensitiveField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AVLMask {
            get {
                return this.aVLMaskField;
            }
            set {
                this.aVLMaskField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDENameVoiceFile {
            get {
                return this.cDENameVoiceFileField;
            }
            set {
                this.cDENameVoiceFileField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ValidationMethod {
            get {
                return this.validationMethodField;
            }
            set {
                this.validationMethodField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEStep {
            get {
                return this.cDEStepField;
            }
            set {
                this.cDEStepField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CDEIndex {
            get {
                return this.cDEIndexField;
            }
            set {
                this.cDEIndexField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string UniqueCde {
            get {
                return this.uniqueCdeField;
            }
            set {
                this.uniqueCdeField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("MultiValue", typeof(getAccountStatusAccountStatusRequestCDEListMultiValueListMultiValue), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public getAccountStatusAccountStatusRequestCDEListMultiValueListMultiValue[] MultiValueList {
            get {
                return this.multiValueListField;
            }
            set {
                this.multiValueListField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://managepayment.provider.webservice.officialpayments.com/")]
    public partial class getAccountStatusAccountStatusRequestCDEListMultiValueListMultiValue {
        private string displayNameField;

        private string valueField;

        private string[] dependentCDEListField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DisplayName {
            get {
                return this.displayNameField;
            }
            set {
                this.displayNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("CDEId", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public string[] DependentCDEList {
            get {
                return this.dependentCDEListField;
            }
            set {
                this.dependentCDEListField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://managepayment.provider.webservice.officialpayments.com/")]
    public partial class getAccountStatusResponseAccountStatusResponse {
        private string correlationIdField;

        private string responseCodeField;

        private string responseTextField;

        private string timeStampField;

        private bool allowECheckField;

        private bool allowCreditCardField;

        private bool allowAllField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string CorrelationId {
            get {
                return this.correlationIdField;
            }
            set {
                this.correlationIdField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ResponseCode {
            get {
                return this.responseCodeField;
            }
            set {
                this.responseCodeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ResponseText {
            get {
                return this.responseTextField;
            }
            set {
                this.responseTextField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string TimeStamp {
            get {
                return this.timeStampField;
            }
            set {
                this.timeStampField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool AllowECheck {
            get {
                return this.allowECheckField;
            }
            set {
                this.allowECheckField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool AllowCreditCard {
            get {
                return this.allowCreditCardField;
            }
            set {
                this.allowCreditCardField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool AllowAll {
            get {
                return this.allowAllField;
            }
            set {
                this.allowAllField = value;
            }
        }
    }
}
