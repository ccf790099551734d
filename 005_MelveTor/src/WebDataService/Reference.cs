namespace MelveTor.WebDataService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PaymentProcessorUnitIndexEntry", Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects.PaymentProcess" +
        "orLookup")]
    [System.SerializableAttribute()]
    public class PaymentProcessorUnitIndexEntry : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private MelveTor.Web.PaymentProcessorType BillPaymentProcessorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BillPaymentProcessorNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CountyNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HasBillPaymentProcessorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int UnitIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UnitNameField;
        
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
        public MelveTor.Web.PaymentProcessorType BillPaymentProcessor {
            get {
                return this.BillPaymentProcessorField;
            }
            set {
                if ((this.BillPaymentProcessorField.Equals(value) != true)) {
                    this.BillPaymentProcessorField = value;
                    this.RaisePropertyChanged("BillPaymentProcessor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BillPaymentProcessorName {
            get {
                return this.BillPaymentProcessorNameField;
            }
            set {
                if ((object.ReferenceEquals(this.BillPaymentProcessorNameField, value) != true)) {
                    this.BillPaymentProcessorNameField = value;
                    this.RaisePropertyChanged("BillPaymentProcessorName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CountyName {
            get {
                return this.CountyNameField;
            }
            set {
                if ((object.ReferenceEquals(this.CountyNameField, value) != true)) {
                    this.CountyNameField = value;
                    this.RaisePropertyChanged("CountyName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasBillPaymentProcessor {
            get {
                return this.HasBillPaymentProcessorField;
            }
            set {
                if ((this.HasBillPaymentProcessorField.Equals(value) != true)) {
                    this.HasBillPaymentProcessorField = value;
                    this.RaisePropertyChanged("HasBillPaymentProcessor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string State {
            get {
                return this.StateField;
            }
            set {
                if ((object.ReferenceEquals(this.StateField, value) != true)) {
                    this.StateField = value;
                    this.RaisePropertyChanged("State");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int UnitID {
            get {
                return this.UnitIDField;
            }
            set {
                if ((this.UnitIDField.Equals(value) != true)) {
                    this.UnitIDField = value;
                    this.RaisePropertyChanged("UnitID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UnitName {
            get {
                return this.UnitNameField;
            }
            set {
                if ((object.ReferenceEquals(this.UnitNameField, value) != true)) {
                    this.UnitNameField = value;
                    this.RaisePropertyChanged("UnitName");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PaymentProcessorUnitProductSettings", Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects.PaymentProcess" +
        "orLookup")]
    [System.SerializableAttribute()]
    public class PaymentProcessorUnitProductSettings : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private MelveTor.WebDataService.PaymentProcessorProductSettingsBD BDSettingsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private MelveTor.WebDataService.PaymentProcessorProductSettingsBL BLSettingsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private MelveTor.WebDataService.PaymentProcessorProductSettingsDELQ DELQSettingsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private MelveTor.WebDataService.PaymentProcessorProductSettingsDLPP DLPPSettingsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private MelveTor.WebDataService.PaymentProcessorProductSettingsMR MRSettingsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private MelveTor.WebDataService.PaymentProcessorProductSettingsSPA SPASettingsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private MelveTor.WebDataService.PaymentProcessorProductSettingsTAX TAXSettingsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private MelveTor.WebDataService.PaymentProcessorProductSettingsUB UBSettingsField;
        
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
        public MelveTor.WebDataService.PaymentProcessorProductSettingsBD BDSettings {
            get {
                return this.BDSettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.BDSettingsField, value) != true)) {
                    this.BDSettingsField = value;
                    this.RaisePropertyChanged("BDSettings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MelveTor.WebDataService.PaymentProcessorProductSettingsBL BLSettings {
            get {
                return this.BLSettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.BLSettingsField, value) != true)) {
                    this.BLSettingsField = value;
                    this.RaisePropertyChanged("BLSettings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MelveTor.WebDataService.PaymentProcessorProductSettingsDELQ DELQSettings {
            get {
                return this.DELQSettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.DELQSettingsField, value) != true)) {
                    this.DELQSettingsField = value;
                    this.RaisePropertyChanged("DELQSettings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MelveTor.WebDataService.PaymentProcessorProductSettingsDLPP DLPPSettings {
            get {
                return this.DLPPSettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.DLPPSettingsField, value) != true)) {
                    this.DLPPSettingsField = value;
                    this.RaisePropertyChanged("DLPPSettings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MelveTor.WebDataService.PaymentProcessorProductSettingsMR MRSettings {
            get {
                return this.MRSettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.MRSettingsField, value) != true)) {
                    this.MRSettingsField = value;
                    this.RaisePropertyChanged("MRSettings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MelveTor.WebDataService.PaymentProcessorProductSettingsSPA SPASettings {
            get {
                return this.SPASettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.SPASettingsField, value) != true)) {
                    this.SPASettingsField = value;
                    this.RaisePropertyChanged("SPASettings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MelveTor.WebDataService.PaymentProcessorProductSettingsTAX TAXSettings {
            get {
                return this.TAXSettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.TAXSettingsField, value) != true)) {
                    this.TAXSettingsField = value;
                    this.RaisePropertyChanged("TAXSettings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MelveTor.WebDataService.PaymentProcessorProductSettingsUB UBSettings {
            get {
                return this.UBSettingsField;
            }
            set {
                if ((object.ReferenceEquals(this.UBSettingsField, value) != true)) {
                    this.UBSettingsField = value;
                    this.RaisePropertyChanged("UBSettings");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PaymentProcessorUnitService", Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects.PaymentProcess" +
        "orLookup")]
    [System.SerializableAttribute()]
    public class PaymentProcessorUnitService : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BillingTypeNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ServiceCategoryIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ServiceIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ServiceNameField;
        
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
        public string BillingTypeName {
            get {
                return this.BillingTypeNameField;
            }
            set {
                if ((object.ReferenceEquals(this.BillingTypeNameField, value) != true)) {
                    this.BillingTypeNameField = value;
                    this.RaisePropertyChanged("BillingTypeName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ServiceCategoryID {
            get {
                return this.ServiceCategoryIDField;
            }
            set {
                if ((this.ServiceCategoryIDField.Equals(value) != true)) {
                    this.ServiceCategoryIDField = value;
                    this.RaisePropertyChanged("ServiceCategoryID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ServiceID {
            get {
                return this.ServiceIDField;
            }
            set {
                if ((this.ServiceIDField.Equals(value) != true)) {
                    this.ServiceIDField = value;
                    this.RaisePropertyChanged("ServiceID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ServiceName {
            get {
                return this.ServiceNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ServiceNameField, value) != true)) {
                    this.ServiceNameField = value;
                    this.RaisePropertyChanged("ServiceName");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PaymentProcessorProductSettingsBD", Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects.PaymentProcess" +
        "orLookup")]
    [System.SerializableAttribute()]
    public class PaymentProcessorProductSettingsBD : MelveTor.WebDataService.PaymentProcessorProductSettingsBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AllowPaymentsOnBondsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AllowPaymentsOnCertificateOfOccupanciesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AllowPaymentsOnCertificatesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AllowPaymentsOnCodeEnforcementsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AllowPaymentsOnEscrowsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AllowPaymentsOnNamesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AllowPaymentsOnPZEProcessesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AllowPaymentsOnPermitsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AllowPaymentsOnProjectsField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AllowPaymentsOnBonds {
            get {
                return this.AllowPaymentsOnBondsField;
            }
            set {
                if ((this.AllowPaymentsOnBondsField.Equals(value) != true)) {
                    this.AllowPaymentsOnBondsField = value;
                    this.RaisePropertyChanged("AllowPaymentsOnBonds");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AllowPaymentsOnCertificateOfOccupancies {
            get {
                return this.AllowPaymentsOnCertificateOfOccupanciesField;
            }
            set {
                if ((this.AllowPaymentsOnCertificateOfOccupanciesField.Equals(value) != true)) {
                    this.AllowPaymentsOnCertificateOfOccupanciesField = value;
                    this.RaisePropertyChanged("AllowPaymentsOnCertificateOfOccupancies");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AllowPaymentsOnCertificates {
            get {
                return this.AllowPaymentsOnCertificatesField;
            }
            set {
                if ((this.AllowPaymentsOnCertificatesField.Equals(value) != true)) {
                    this.AllowPaymentsOnCertificatesField = value;
                    this.RaisePropertyChanged("AllowPaymentsOnCertificates");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AllowPaymentsOnCodeEnforcements {
            get {
                return this.AllowPaymentsOnCodeEnforcementsField;
            }
            set {
                if ((this.AllowPaymentsOnCodeEnforcementsField.Equals(value) != true)) {
                    this.AllowPaymentsOnCodeEnforcementsField = value;
                    this.RaisePropertyChanged("AllowPaymentsOnCodeEnforcements");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AllowPaymentsOnEscrows {
            get {
                return this.AllowPaymentsOnEscrowsField;
            }
            set {
                if ((this.AllowPaymentsOnEscrowsField.Equals(value) != true)) {
                    this.AllowPaymentsOnEscrowsField = value;
                    this.RaisePropertyChanged("AllowPaymentsOnEscrows");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AllowPaymentsOnNames {
            get {
                return this.AllowPaymentsOnNamesField;
            }
            set {
                if ((this.AllowPaymentsOnNamesField.Equals(value) != true)) {
                    this.AllowPaymentsOnNamesField = value;
                    this.RaisePropertyChanged("AllowPaymentsOnNames");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AllowPaymentsOnPZEProcesses {
            get {
                return this.AllowPaymentsOnPZEProcessesField;
            }
            set {
                if ((this.AllowPaymentsOnPZEProcessesField.Equals(value) != true)) {
                    this.AllowPaymentsOnPZEProcessesField = value;
                    this.RaisePropertyChanged("AllowPaymentsOnPZEProcesses");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AllowPaymentsOnPermits {
            get {
                return this.AllowPaymentsOnPermitsField;
            }
            set {
                if ((this.AllowPaymentsOnPermitsField.Equals(value) != true)) {
                    this.AllowPaymentsOnPermitsField = value;
                    this.RaisePropertyChanged("AllowPaymentsOnPermits");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AllowPaymentsOnProjects {
            get {
                return this.AllowPaymentsOnProjectsField;
            }
            set {
                if ((this.AllowPaymentsOnProjectsField.Equals(value) != true)) {
                    this.AllowPaymentsOnProjectsField = value;
                    this.RaisePropertyChanged("AllowPaymentsOnProjects");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PaymentProcessorProductSettingsTAX", Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects.PaymentProcess" +
        "orLookup")]
    [System.SerializableAttribute()]
    public class PaymentProcessorProductSettingsTAX : MelveTor.WebDataService.PaymentProcessorProductSettingsBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool UseSeparatePaymentIDsForEachSeasonField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string VillagePaymentIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string WinterPaymentIdField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UseSeparatePaymentIDsForEachSeason {
            get {
                return this.UseSeparatePaymentIDsForEachSeasonField;
            }
            set {
                if ((this.UseSeparatePaymentIDsForEachSeasonField.Equals(value) != true)) {
                    this.UseSeparatePaymentIDsForEachSeasonField = value;
                    this.RaisePropertyChanged("UseSeparatePaymentIDsForEachSeason");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string VillagePaymentId {
            get {
                return this.VillagePaymentIdField;
            }
            set {
                if ((object.ReferenceEquals(this.VillagePaymentIdField, value) != true)) {
                    this.VillagePaymentIdField = value;
                    this.RaisePropertyChanged("VillagePaymentId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WinterPaymentId {
            get {
                return this.WinterPaymentIdField;
            }
            set {
                if ((object.ReferenceEquals(this.WinterPaymentIdField, value) != true)) {
                    this.WinterPaymentIdField = value;
                    this.RaisePropertyChanged("WinterPaymentId");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PaymentProcessorProductSettingsUB", Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects.PaymentProcess" +
        "orLookup")]
    [System.SerializableAttribute()]
    public class PaymentProcessorProductSettingsUB : MelveTor.WebDataService.PaymentProcessorProductSettingsBase {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AllowRecurringPaymentsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double PaymentMaximumField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AllowRecurringPayments {
            get {
                return this.AllowRecurringPaymentsField;
            }
            set {
                if ((this.AllowRecurringPaymentsField.Equals(value) != true)) {
                    this.AllowRecurringPaymentsField = value;
                    this.RaisePropertyChanged("AllowRecurringPayments");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double PaymentMaximum {
            get {
                return this.PaymentMaximumField;
            }
            set {
                if ((this.PaymentMaximumField.Equals(value) != true)) {
                    this.PaymentMaximumField = value;
                    this.RaisePropertyChanged("PaymentMaximum");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PaymentProcessorProductSettingsBase", Namespace="http://schemas.datacontract.org/2004/07/Is.WebDataServices.Objects.PaymentProcess" +
        "orLookup")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MelveTor.WebDataService.PaymentProcessorProductSettingsBL))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MelveTor.WebDataService.PaymentProcessorProductSettingsDELQ))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MelveTor.WebDataService.PaymentProcessorProductSettingsDLPP))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MelveTor.WebDataService.PaymentProcessorProductSettingsMR))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MelveTor.WebDataService.PaymentProcessorProductSettingsSPA))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MelveTor.WebDataService.PaymentProcessorProductSettingsTAX))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MelveTor.WebDataService.PaymentProcessorProductSettingsUB))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(MelveTor.WebDataService.PaymentProcessorProductSettingsBD))]
    [System.SerializableAttribute()]
    public class PaymentProcessorProductSettingsBase : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AllowECheckPaymentsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AllowOnlinePaymentsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private MelveTor.Web.PaymentProcessorType BillPaymentProcessorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BillPaymentProcessorNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ECheckPaymentsInLiveProductionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsRealTimeDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PaymentIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PaymentMinimumField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProductNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ShortNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool UpdateSystemWithPaymentsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool UseLiveProductionServerForPaymentsField;
        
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
        public bool AllowECheckPayments {
            get {
                return this.AllowECheckPaymentsField;
            }
            set {
                if ((this.AllowECheckPaymentsField.Equals(value) != true)) {
                    this.AllowECheckPaymentsField = value;
                    this.RaisePropertyChanged("AllowECheckPayments");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AllowOnlinePayments {
            get {
                return this.AllowOnlinePaymentsField;
            }
            set {
                if ((this.AllowOnlinePaymentsField.Equals(value) != true)) {
                    this.AllowOnlinePaymentsField = value;
                    this.RaisePropertyChanged("AllowOnlinePayments");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MelveTor.Web.PaymentProcessorType BillPaymentProcessor {
            get {
                return this.BillPaymentProcessorField;
            }
            set {
                if ((this.BillPaymentProcessorField.Equals(value) != true)) {
                    this.BillPaymentProcessorField = value;
                    this.RaisePropertyChanged("BillPaymentProcessor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BillPaymentProcessorName {
            get {
                return this.BillPaymentProcessorNameField;
            }
            set {
                if ((object.ReferenceEquals(this.BillPaymentProcessorNameField, value) != true)) {
                    this.BillPaymentProcessorNameField = value;
                    this.RaisePropertyChanged("BillPaymentProcessorName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ECheckPaymentsInLiveProduction {
            get {
                return this.ECheckPaymentsInLiveProductionField;
            }
            set {
                if ((this.ECheckPaymentsInLiveProductionField.Equals(value) != true)) {
                    this.ECheckPaymentsInLiveProductionField = value;
                    this.RaisePropertyChanged("ECheckPaymentsInLiveProduction");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsRealTimeData {
            get {
                return this.IsRealTimeDataField;
            }
            set {
                if ((this.IsRealTimeDataField.Equals(value) != true)) {
                    this.IsRealTimeDataField = value;
                    this.RaisePropertyChanged("IsRealTimeData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PaymentId {
            get {
                return this.PaymentIdField;
            }
            set {
                if ((this.PaymentIdField.Equals(value) != true)) {
                    this.PaymentIdField = value;
                    this.RaisePropertyChanged("PaymentId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PaymentMinimum {
            get {
                return this.PaymentMinimumField;
            }
            set {
                if ((this.PaymentMinimumField.Equals(value) != true)) {
                    this.PaymentMinimumField = value;
                    this.RaisePropertyChanged("PaymentMinimum");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductName {
            get {
                return this.ProductNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ProductNameField, value) != true)) {
                    this.ProductNameField = value;
                    this.RaisePropertyChanged("ProductName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ShortName {
            get {
                return this.ShortNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ShortNameField, value) != true)) {
                    this.ShortNameField = value;
                    this.RaisePropertyChanged("ShortName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UpdateSystemWithPayments {
            get {
                return this.UpdateSystemWithPaymentsField;
            }
            set {
                if ((this.UpdateSystemWithPaymentsField.Equals(value) != true)) {
                    this.UpdateSystemWithPaymentsField = value;
                    this.RaisePropertyChanged("UpdateSystemWithPayments");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UseLiveProductionServerForPayments {
            get {
                return this.UseLiveProductionServerForPaymentsField;
            }
            set {
                if ((this.UseLiveProductionServerForPaymentsField.Equals(value) != true)) {
                    this.UseLiveProductionServerForPaymentsField = value;
                    this.RaisePropertyChanged("UseLiveProductionServerForPayments");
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
}
