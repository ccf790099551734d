namespace MelveTor.com.officialpayments.www {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://managepayment.provider.webservice.officialpayments.com/")]
    public partial class manageANIDNISResponseANIDNISResponseUserDataProductData {
        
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

        private manageANIDNISResponseANIDNISResponseUserDataProductDataChannelList[] channelListField;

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
        public manageANIDNISResponseANIDNISResponseUserDataProductDataChannelList[] ChannelList {
            get {
                return this.channelListField;
            }
            set {
                this.channelListField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://managepayment.provider.webservice.officialpayments.com/")]
    public partial class manageANIDNISResponseANIDNISResponseUserDataProductDataChannelList {
        
        private string channelField;
        
        private manageANIDNISResponseANIDNISResponseUserDataProductDataChannelListCDEList[] cDEListField;
        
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
        public manageANIDNISResponseANIDNISResponseUserDataProductDataChannelListCDEList[] CDEList {
            get {
                return this.cDEListField;
            }
            set {
                this.cDEListField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://managepayment.provider.webservice.officialpayments.com/")]
    public partial class manageANIDNISResponseANIDNISResponseUserDataProductDataChannelListCDEList {
        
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
        
        private manageANIDNISResponseANIDNISResponseUserDataProductDataChannelListCDEListMultiValueListMultiValue[] multiValueListField;
        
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
        public manageANIDNISResponseANIDNISResponseUserDataProductDataChannelListCDEListMultiValueListMultiValue[] MultiValueList {
            get {
                return this.multiValueListField;
            }
            set {
                this.multiValueListField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://managepayment.provider.webservice.officialpayments.com/")]
    public partial class manageANIDNISResponseANIDNISResponseUserDataProductDataChannelListCDEListMultiValueListMultiValue {
        
        private string displayNameField;
        
        private string valueField;
        
        private string[] dependentCDEListField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string DisplayName {
            get {
                return this.displayNameField;
            }
            set {
                this.displayNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("CDEId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public string[] DependentCDEList {
            get {
                return this.dependentCDEListField;
            }
            set {
                this.dependentCDEListField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://managepayment.provider.webservice.officialpayments.com/")]
    public partial class getDNACStatusDNACRequest {
        
        private string productIdField;
        
        private string channelField;
        
        private getDNACStatusDNACRequestCDEList[] cDEListField;
        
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
        public getDNACStatusDNACRequestCDEList[] CDEList {
            get {
                return this.cDEListField;
            }
            set {
                this.cDEListField = value;
            }
        }
    }
}
