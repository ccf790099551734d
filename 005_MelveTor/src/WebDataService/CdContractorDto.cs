namespace MelveTor.WebDataService {
    #pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CdContractorDto", Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects")]
    public partial class CdContractorDto : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private short AllowInternetAccessField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private MelveTor.WebDataService.CdNameDto ContractorNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> DateInsuranceExpiresField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> DateInsuredField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime DateTimeModifiedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FederalIdNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string InsuranceCarrierField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string InsurancePolicyNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private MelveTor.WebDataService.CdNameDto MailToNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameContractorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameMailToField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private short SelfEmployedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WorkmansCompNumberField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short AllowInternetAccess {
            get {
                return this.AllowInternetAccessField;
            }
            set {
                if ((this.AllowInternetAccessField.Equals(value) != true)) {
                    this.AllowInternetAccessField = value;
                    this.RaisePropertyChanged("AllowInternetAccess");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MelveTor.WebDataService.CdNameDto ContractorName {
            get {
                return this.ContractorNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ContractorNameField, value) != true)) {
                    this.ContractorNameField = value;
                    this.RaisePropertyChanged("ContractorName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> DateInsuranceExpires {
            get {
                return this.DateInsuranceExpiresField;
            }
            set {
                if ((this.DateInsuranceExpiresField.Equals(value) != true)) {
                    this.DateInsuranceExpiresField = value;
                    this.RaisePropertyChanged("DateInsuranceExpires");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> DateInsured {
            get {
                return this.DateInsuredField;
            }
            set {
                if ((this.DateInsuredField.Equals(value) != true)) {
                    this.DateInsuredField = value;
                    this.RaisePropertyChanged("DateInsured");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime DateTimeModified {
            get {
                return this.DateTimeModifiedField;
            }
            set {
                if ((this.DateTimeModifiedField.Equals(value) != true)) {
                    this.DateTimeModifiedField = value;
                    this.RaisePropertyChanged("DateTimeModified");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FederalIdNumber {
            get {
                return this.FederalIdNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.FederalIdNumberField, value) != true)) {
                    this.FederalIdNumberField = value;
                    this.RaisePropertyChanged("FederalIdNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InsuranceCarrier {
            get {
                return this.InsuranceCarrierField;
            }
            set {
                if ((object.ReferenceEquals(this.InsuranceCarrierField, value) != true)) {
                    this.InsuranceCarrierField = value;
                    this.RaisePropertyChanged("InsuranceCarrier");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InsurancePolicyNumber {
            get {
                return this.InsurancePolicyNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.InsurancePolicyNumberField, value) != true)) {
                    this.InsurancePolicyNumberField = value;
                    this.RaisePropertyChanged("InsurancePolicyNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MelveTor.WebDataService.CdNameDto MailToName {
            get {
                return this.MailToNameField;
            }
            set {
                if ((object.ReferenceEquals(this.MailToNameField, value) != true)) {
                    this.MailToNameField = value;
                    this.RaisePropertyChanged("MailToName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NameContractor {
            get {
                return this.NameContractorField;
            }
            set {
                if ((object.ReferenceEquals(this.NameContractorField, value) != true)) {
                    this.NameContractorField = value;
                    this.RaisePropertyChanged("NameContractor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NameMailTo {
            get {
                return this.NameMailToField;
            }
            set {
                if ((object.ReferenceEquals(this.NameMailToField, value) != true)) {
                    this.NameMailToField = value;
                    this.RaisePropertyChanged("NameMailTo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public short SelfEmployed {
            get {
                return this.SelfEmployedField;
            }
            set {
                if ((this.SelfEmployedField.Equals(value) != true)) {
                    this.SelfEmployedField = value;
                    this.RaisePropertyChanged("SelfEmployed");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WorkmansCompNumber {
            get {
                return this.WorkmansCompNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.WorkmansCompNumberField, value) != true)) {
                    this.WorkmansCompNumberField = value;
                    this.RaisePropertyChanged("WorkmansCompNumber");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    #pragma warning restore 1591
}
