namespace MelveTor.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=sqlhost1.example;Initial Catalog=D026BIG;Integrated Security=True")]
        public string D026BIGConnectionString {
            get {
                return ((string)(this["D026BIGConnectionString"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=sqlhost1.example;Initial Catalog=D000Admin;Integrated Security=True")]
        public string D000AdminConnectionString {
            get {
                return ((string)(this["D000AdminConnectionString"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://log.vendor.example/applicationupdatelogservice.asmx")]
        public string CalleDor_MelveTor_com_calledor_log_ApplicationUpdateLogService {
            get {
                return ((string)(this["CalleDor_MelveTor_com_calledor_log_ApplicationUpdateLogService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=sqlhost2.example;Initial Catalog=D000Admin;Integrated Security=True")]
        public string D000AdminConnectionString1 {
            get {
                return ((string)(this["D000AdminConnectionString1"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=sqlhost2.example;Initial Catalog=D001Delta.08;Integrated Security=True")]
        public string D001Delta_08ConnectionString {
            get {
                return ((string)(this["D001Delta_08ConnectionString"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=sqlhost3.example;Initial Catalog=D000Admin;Persist Security Info=True;User ID=A" +
            "ppUser;Password=<password>")]
        public string D000AdminConnectionString2 {
            get {
                return ((string)(this["D000AdminConnectionString2"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://cass.vendor.example/CASS_Service.asmx")]
        public string CalleDor_MelveTor_com_calledor_cass_CASS_Service {
            get {
                return ((string)(this["CalleDor_MelveTor_com_calledor_cass_CASS_Service"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://staging.officialpayments.com:443/ManagePayment/ManagePaymentService")]
        public string CalleDor_MelveTor_com_officialpayments_staging_ManagePaymentService {
            get {
                return ((string)(this["CalleDor_MelveTor_com_officialpayments_staging_ManagePaymentService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://www.officialpayments.com:443/ManagePayment/ManagePaymentService")]
        public string CalleDor_MelveTor_com_officialpayments_www_ManagePaymentService {
            get {
                return ((string)(this["CalleDor_MelveTor_com_officialpayments_www_ManagePaymentService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://crmservice.vendor.example/crmwebservice.asmx")]
        public string CalleDor_MelveTor_com_calledor_crmservice_CrmWebService {
            get {
                return ((string)(this["CalleDor_MelveTor_com_calledor_crmservice_CrmWebService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=sqlhost4.example\\sql12;Initial Catalog=D000admin;User ID=appuser;Password=<pa" +
            "ssword>")]
        public string D000adminConnectionString3 {
            get {
                return ((string)(this["D000adminConnectionString3"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://crm2016service.vendor.example/customerrequestservice.asmx")]
        public string CalleDor_MelveTor_com_calledor_crm2016service_CustomerRequestService {
            get {
                return ((string)(this["CalleDor_MelveTor_com_calledor_crm2016service_CustomerRequestService"]));
            }
        }
    }
}
