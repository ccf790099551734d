#pragma warning disable 1591

namespace MelveTor.com.calledor.log {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2046.0")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ApplicationUpdateLogServiceSoap", Namespace="http://log.calledor.example/")]
    public class ApplicationUpdateLogService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback SubmitHelpRequestOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTimeTokenOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetWebUpdateFileVersionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetQuarterlyWebUpdateFileVersionOperationCompleted;

        private System.Threading.SendOrPostCallback GetApplicationUpdateLogOperationCompleted;

        private System.Threading.SendOrPostCallback GetApplicationUpdateLog2OperationCompleted;

        private System.Threading.SendOrPostCallback GetApplicationUpdateLogAllEntriesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetNumberOfCriticalUpdatesOperationCompleted;

        private System.Threading.SendOrPostCallback GetNumberOfCriticalUpdates2OperationCompleted;

        private System.Threading.SendOrPostCallback GetProgramUpdatePriorityOperationCompleted;

        private System.Threading.SendOrPostCallback GetProgramUpdatePriority2OperationCompleted;

        private System.Threading.SendOrPostCallback GetWebTipOfTheDaysOperationCompleted;

        private System.Threading.SendOrPostCallback GetWebTipOfTheDaysFromDateOperationCompleted;

        private System.Threading.SendOrPostCallback GetNumberOfWebTipOfTheDaysOperationCompleted;

        private System.Threading.SendOrPostCallback GetNumberOfWebTipOfTheDaysFromDateOperationCompleted;

        private System.Threading.SendOrPostCallback GetMinWebTipOfTheDaysOrderIDOperationCompleted;

        private System.Threading.SendOrPostCallback GetMinWebTipOfTheDaysOrderIDFromDateOperationCompleted;

        private System.Threading.SendOrPostCallback GetMaxWebTipOfTheDaysOrderIDOperationCompleted;

        private System.Threading.SendOrPostCallback GetMaxWebTipOfTheDaysOrderIDFromDateOperationCompleted;

        private System.Threading.SendOrPostCallback GetWebTipOfTheDaysByCategoryOperationCompleted;

        private System.Threading.SendOrPostCallback GetWebTipOfTheDaysFromDateByCategoryOperationCompleted;

        private System.Threading.SendOrPostCallback GetNumberOfWebTipOfTheDaysByCategoryOperationCompleted;

        private System.Threading.SendOrPostCallback GetNumberOfWebTipOfTheDaysFromDateByCategoryOperationCompleted;

        private System.Threading.SendOrPostCallback GetMinWebTipOfTheDaysOrderIDByCategoryOperationCompleted;

        private System.Threading.SendOrPostCallback GetMinWebTipOfTheDaysOrderIDFromDateByCategoryOperationCompleted;

        private System.Threading.SendOrPostCallback GetMaxWebTipOfTheDaysOrderIDByCategoryOperationCompleted;

        private System.Threading.SendOrPostCallback GetMaxWebTipOfTheDaysOrderIDFromDateByCategoryOperationCompleted;

        private System.Threading.SendOrPostCallback GetWebTipOfTheDaysByStateOperationCompleted;

        private System.Threading.SendOrPostCallback GetWebTipOfTheDaysFromDateByStateOperationCompleted;

        private System.Threading.SendOrPostCallback GetNumberOfWebTipOfTheDaysByStateOperationCompleted;

        private System.Threading.SendOrPostCallback GetNumberOfWebTipOfTheDaysFromDateByStateOperationCompleted;

        private System.Threading.SendOrPostCallback GetMinWebTipOfTheDaysOrderIDByStateOperationCompleted;

        private System.Threading.SendOrPostCallback GetMinWebTipOfTheDaysOrderIDFromDateByStateOperationCompleted;

        private System.Threading.SendOrPostCallback GetMaxWebTipOfTheDaysOrderIDByStateOperationCompleted;

        private System.Threading.SendOrPostCallback GetMaxWebTipOfTheDaysOrderIDFromDateByStateOperationCompleted;

        private System.Threading.SendOrPostCallback GetWebTipOfTheDaysByCategoryByStateOperationCompleted;

        private System.Threading.SendOrPostCallback GetWebTipOfTheDaysFromDateByCategoryByStateOperationCompleted;

        private System.Threading.SendOrPostCallback GetNumberOfWebTipOfTheDaysByCategoryByStateOperationCompleted;

        private System.Threading.SendOrPostCallback GetNumberOfWebTipOfTheDaysFromDateByCategoryByStateOperationCompleted;

        private System.Threading.SendOrPostCallback GetMinWebTipOfTheDaysOrderIDByCategoryByStateOperationCompleted;

        private System.Threading.SendOrPostCallback GetMinWebTipOfTheDaysOrderIDFromDateByCategoryByStateOperationCompleted;

        private System.Threading.SendOrPostCallback GetMaxWebTipOfTheDaysOrderIDByCategoryByStateOperationCompleted;

        private System.Threading.SendOrPostCallback GetMaxWebTipOfTheDaysOrderIDFromDateByCategoryByStateOperationCompleted;

        private System.Threading.SendOrPostCallback GetImportantNumberOfWebTipOfTheDaysByStateOperationCompleted;

        private System.Threading.SendOrPostCallback GetImportantMinWebTipOfTheDaysOrderIDByStateOperationCompleted;

        private System.Threading.SendOrPostCallback GetImportantMaxWebTipOfTheDaysOrderIDByStateOperationCompleted;

        private System.Threading.SendOrPostCallback SendWebResolutionInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendProgramUpdateInfoOperationCompleted;

        private System.Threading.SendOrPostCallback SendWebSqlVersionInfoOperationCompleted;

        private System.Threading.SendOrPostCallback SendWebSqlVersionInfoWithEditionOperationCompleted;

        private System.Threading.SendOrPostCallback SendWebOsVersionOperationCompleted;

        private System.Threading.SendOrPostCallback SendMmsvpInstallationStatusOperationCompleted;

        private System.Threading.SendOrPostCallback SendEmailServiceDataOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public ApplicationUpdateLogService() {
            this.Url = global::MelveTor.Properties.Settings.Default.CalleDor_MelveTor_com_calledor_log_ApplicationUpdateLogService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event SubmitHelpRequestCompletedEventHandler SubmitHelpRequestCompleted;

        public event GetTimeTokenCompletedEventHandler GetTimeTokenCompleted;
        
        public event GetWebUpdateFileVersionCompletedEventHandler GetWebUpdateFileVersionCompleted;
        
        public event GetQuarterlyWebUpdateFileVersionCompletedEventHandler GetQuarterlyWebUpdateFileVersionCompleted;

        public event GetApplicationUpdateLogCompletedEventHandler GetApplicationUpdateLogCompleted;

        public event GetApplicationUpdateLog2CompletedEventHandler GetApplicationUpdateLog2Completed;

        public event GetApplicationUpdateLogAllEntriesCompletedEventHandler GetApplicationUpdateLogAllEntriesCompleted;
        
        public event GetNumberOfCriticalUpdatesCompletedEventHandler GetNumberOfCriticalUpdatesCompleted;

        public event GetNumberOfCriticalUpdates2CompletedEventHandler GetNumberOfCriticalUpdates2Completed;

        public event GetProgramUpdatePriorityCompletedEventHandler GetProgramUpdatePriorityCompleted;

        public event GetProgramUpdatePriority2CompletedEventHandler GetProgramUpdatePriority2Completed;

        public event GetWebTipOfTheDaysCompletedEventHandler GetWebTipOfTheDaysCompleted;

        public event GetWebTipOfTheDaysFromDateCompletedEventHandler GetWebTipOfTheDaysFromDateCompleted;

        public event GetNumberOfWebTipOfTheDaysCompletedEventHandler GetNumberOfWebTipOfTheDaysCompleted;

        public event GetNumberOfWebTipOfTheDaysFromDateCompletedEventHandler GetNumberOfWebTipOfTheDaysFromDateCompleted;

        public event GetMinWebTipOfTheDaysOrderIDCompletedEventHandler GetMinWebTipOfTheDaysOrderIDCompleted;

        public event GetMinWebTipOfTheDaysOrderIDFromDateCompletedEventHandler GetMinWebTipOfTheDaysOrderIDFromDateCompleted;

        public event GetMaxWebTipOfTheDaysOrderIDCompletedEventHandler GetMaxWebTipOfTheDaysOrderIDCompleted;

        public event GetMaxWebTipOfTheDaysOrderIDFromDateCompletedEventHandler GetMaxWebTipOfTheDaysOrderIDFromDateCompleted;

        public event GetWebTipOfTheDaysByCategoryCompletedEventHandler GetWebTipOfTheDaysByCategoryCompleted;

        public event GetWebTipOfTheDaysFromDateByCategoryCompletedEventHandler GetWebTipOfTheDaysFromDateByCategoryCompleted;

        public event GetNumberOfWebTipOfTheDaysByCategoryCompletedEventHandler GetNumberOfWebTipOfTheDaysByCategoryCompleted;

        public event GetNumberOfWebTipOfTheDaysFromDateByCategoryCompletedEventHandler GetNumberOfWebTipOfTheDaysFromDateByCategoryCompleted;

        public event GetMinWebTipOfTheDaysOrderIDByCategoryCompletedEventHandler GetMinWebTipOfTheDaysOrderIDByCategoryCompleted;

        public event GetMinWebTipOfTheDaysOrderIDFromDateByCategoryCompletedEventHandler GetMinWebTipOfTheDaysOrderIDFromDateByCategoryCompleted;

        public event GetMaxWebTipOfTheDaysOrderIDByCategoryCompletedEventHandler GetMaxWebTipOfTheDaysOrderIDByCategoryCompleted;

        public event GetMaxWebTipOfTheDaysOrderIDFromDateByCategoryCompletedEventHandler GetMaxWebTipOfTheDaysOrderIDFromDateByCategoryCompleted;

        public event GetWebTipOfTheDaysByStateCompletedEventHandler GetWebTipOfTheDaysByStateCompleted;

        public event GetWebTipOfTheDaysFromDateByStateCompletedEventHandler GetWebTipOfTheDaysFromDateByStateCompleted;

        public event GetNumberOfWebTipOfTheDaysByStateCompletedEventHandler GetNumberOfWebTipOfTheDaysByStateCompleted;

        public event GetNumberOfWebTipOfTheDaysFromDateByStateCompletedEventHandler GetNumberOfWebTipOfTheDaysFromDateByStateCompleted;

        public event GetMinWebTipOfTheDaysOrderIDByStateCompletedEventHandler GetMinWebTipOfTheDaysOrderIDByStateCompleted;

        public event GetMinWebTipOfTheDaysOrderIDFromDateByStateCompletedEventHandler GetMinWebTipOfTheDaysOrderIDFromDateByStateCompleted;

        public event GetMaxWebTipOfTheDaysOrderIDByStateCompletedEventHandler GetMaxWebTipOfTheDaysOrderIDByStateCompleted;

        public event GetMaxWebTipOfTheDaysOrderIDFromDateByStateCompletedEventHandler GetMaxWebTipOfTheDaysOrderIDFromDateByStateCompleted;

        public event GetWebTipOfTheDaysByCategoryByStateCompletedEventHandler GetWebTipOfTheDaysByCategoryByStateCompleted;

        public event GetWebTipOfTheDaysFromDateByCategoryByStateCompletedEventHandler GetWebTipOfTheDaysFromDateByCategoryByStateCompleted;

        public event GetNumberOfWebTipOfTheDaysByCategoryByStateCompletedEventHandler GetNumberOfWebTipOfTheDaysByCategoryByStateCompleted;

        public event GetNumberOfWebTipOfTheDaysFromDateByCategoryByStateCompletedEventHandler GetNumberOfWebTipOfTheDaysFromDateByCategoryByStateCompleted;

        public event GetMinWebTipOfTheDaysOrderIDByCategoryByStateCompletedEventHandler GetMinWebTipOfTheDaysOrderIDByCategoryByStateCompleted;

        public event GetMinWebTipOfTheDaysOrderIDFromDateByCategoryByStateCompletedEventHandler GetMinWebTipOfTheDaysOrderIDFromDateByCategoryByStateCompleted;

        public event GetMaxWebTipOfTheDaysOrderIDByCategoryByStateCompletedEventHandler GetMaxWebTipOfTheDaysOrderIDByCategoryByStateCompleted;

        public event GetMaxWebTipOfTheDaysOrderIDFromDateByCategoryByStateCompletedEventHandler GetMaxWebTipOfTheDaysOrderIDFromDateByCategoryByStateCompleted;

        public event GetImportantNumberOfWebTipOfTheDaysByStateCompletedEventHandler GetImportantNumberOfWebTipOfTheDaysByStateCompleted;

        public event GetImportantMinWebTipOfTheDaysOrderIDByStateCompletedEventHandler GetImportantMinWebTipOfTheDaysOrderIDByStateCompleted;

        public event GetImportantMaxWebTipOfTheDaysOrderIDByStateCompletedEventHandler GetImportantMaxWebTipOfTheDaysOrderIDByStateCompleted;

        public event SendWebResolutionInfoCompletedEventHandler SendWebResolutionInfoCompleted;
        
        public event SendProgramUpdateInfoCompletedEventHandler SendProgramUpdateInfoCompleted;

        public event SendWebSqlVersionInfoCompletedEventHandler SendWebSqlVersionInfoCompleted;

        public event SendWebSqlVersionInfoWithEditionCompletedEventHandler SendWebSqlVersionInfoWithEditionCompleted;

        public event SendWebOsVersionCompletedEventHandler SendWebOsVersionCompleted;

        public event SendMmsvpInstallationStatusCompletedEventHandler SendMmsvpInstallationStatusCompleted;

        public event SendEmailServiceDataCompletedEventHandler SendEmailServiceDataCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/SubmitHelpRequest", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SubmitHelpRequest(HelpRequestData helpData, string uniqueKey) {
            this.Invoke("SubmitHelpRequest", new object[] {
                        helpData,
                        uniqueKey});
        }
        
        public void SubmitHelpRequestAsync(HelpRequestData helpData, string uniqueKey) {
            this.SubmitHelpRequestAsync(helpData, uniqueKey, null);
        }
        
        public void SubmitHelpRequestAsync(HelpRequestData helpData, string uniqueKey, object userState) {
            if ((this.SubmitHelpRequestOperationCompleted == null)) {
                this.SubmitHelpRequestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSubmitHelpRequestOperationCompleted);
            }
            this.InvokeAsync("SubmitHelpRequest", new object[] {
                        helpData,
                        uniqueKey}, this.SubmitHelpRequestOperationCompleted, userState);
        }
        
        private void OnSubmitHelpRequestOperationCompleted(object arg) {
            if ((this.SubmitHelpRequestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SubmitHelpRequestCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetTimeToken", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetTimeToken() {
            object[] results = this.Invoke("GetTimeToken", new object[0]);
            return ((string)(results[0]));
        }
        
        public void GetTimeTokenAsync() {
            this.GetTimeTokenAsync(null);
        }
        
        public void GetTimeTokenAsync(object userState) {
            if ((this.GetTimeTokenOperationCompleted == null)) {
                this.GetTimeTokenOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTimeTokenOperationCompleted);
            }
            this.InvokeAsync("GetTimeToken", new object[0], this.GetTimeTokenOperationCompleted, userState);
        }
        
        private void OnGetTimeTokenOperationCompleted(object arg) {
            if ((this.GetTimeTokenCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTimeTokenCompleted(this, new GetTimeTokenCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetWebUpdateFileVersion", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetWebUpdateFileVersion(string webUpdateFileName) {
            object[] results = this.Invoke("GetWebUpdateFileVersion", new object[] {
                        webUpdateFileName});
            return ((string)(results[0]));
        }
        
        public void GetWebUpdateFileVersionAsync(string webUpdateFileName) {
            this.GetWebUpdateFileVersionAsync(webUpdateFileName, null);
        }
        
        public void GetWebUpdateFileVersionAsync(string webUpdateFileName, object userState) {
            if ((this.GetWebUpdateFileVersionOperationCompleted == null)) {
                this.GetWebUpdateFileVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetWebUpdateFileVersionOperationCompleted);
            }
            this.InvokeAsync("GetWebUpdateFileVersion", new object[] {
                        webUpdateFileName}, this.GetWebUpdateFileVersionOperationCompleted, userState);
        }
        
        private void OnGetWebUpdateFileVersionOperationCompleted(object arg) {
            if ((this.GetWebUpdateFileVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetWebUpdateFileVersionCompleted(this, new GetWebUpdateFileVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetQuarterlyWebUpdateFileVersion", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetQuarterlyWebUpdateFileVersion(string webUpdateFileName) {
            object[] results = this.Invoke("GetQuarterlyWebUpdateFileVersion", new object[] {
                        webUpdateFileName});
            return ((string)(results[0]));
        }
        
        public void GetQuarterlyWebUpdateFileVersionAsync(string webUpdateFileName) {
            this.GetQuarterlyWebUpdateFileVersionAsync(webUpdateFileName, null);
        }
        
        public void GetQuarterlyWebUpdateFileVersionAsync(string webUpdateFileName, object userState) {
            if ((this.GetQuarterlyWebUpdateFileVersionOperationCompleted == null)) {
                this.GetQuarterlyWebUpdateFileVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetQuarterlyWebUpdateFileVersionOperationCompleted);
            }
            this.InvokeAsync("GetQuarterlyWebUpdateFileVersion", new object[] {
                        webUpdateFileName}, this.GetQuarterlyWebUpdateFileVersionOperationCompleted, userState);
        }
        
        private void OnGetQuarterlyWebUpdateFileVersionOperationCompleted(object arg) {
            if ((this.GetQuarterlyWebUpdateFileVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetQuarterlyWebUpdateFileVersionCompleted(this, new GetQuarterlyWebUpdateFileVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetApplicationUpdateLog", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetApplicationUpdateLog(ApplicationType applicationType, System.DateTime currentVersionDate) {
            object[] results = this.Invoke("GetApplicationUpdateLog", new object[] {
                        applicationType,
                        currentVersionDate});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetApplicationUpdateLogAsync(ApplicationType applicationType, System.DateTime currentVersionDate) {
            this.GetApplicationUpdateLogAsync(applicationType, currentVersionDate, null);
        }
        
        public void GetApplicationUpdateLogAsync(ApplicationType applicationType, System.DateTime currentVersionDate, object userState) {
            if ((this.GetApplicationUpdateLogOperationCompleted == null)) {
                this.GetApplicationUpdateLogOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetApplicationUpdateLogOperationCompleted);
            }
            this.InvokeAsync("GetApplicationUpdateLog", new object[] {
                        applicationType,
                        currentVersionDate}, this.GetApplicationUpdateLogOperationCompleted, userState);
        }
        
        private void OnGetApplicationUpdateLogOperationCompleted(object arg) {
            if ((this.GetApplicationUpdateLogCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetApplicationUpdateLogCompleted(this, new GetApplicationUpdateLogCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetApplicationUpdateLog2", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetApplicationUpdateLog2(ApplicationType applicationType, System.DateTime currentVersionDate, System.DateTime latestVersionDate) {
            object[] results = this.Invoke("GetApplicationUpdateLog2", new object[] {
                        applicationType,
                        currentVersionDate,
                        latestVersionDate});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetApplicationUpdateLog2Async(ApplicationType applicationType, System.DateTime currentVersionDate, System.DateTime latestVersionDate) {
            this.GetApplicationUpdateLog2Async(applicationType, currentVersionDate, latestVersionDate, null);
        }
        
        public void GetApplicationUpdateLog2Async(ApplicationType applicationType, System.DateTime currentVersionDate, System.DateTime latestVersionDate, object userState) {
            if ((this.GetApplicationUpdateLog2OperationCompleted == null)) {
                this.GetApplicationUpdateLog2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetApplicationUpdateLog2OperationCompleted);
            }
            this.InvokeAsync("GetApplicationUpdateLog2", new object[] {
                        applicationType,
                        currentVersionDate,
                        latestVersionDate}, this.GetApplicationUpdateLog2OperationCompleted, userState);
        }
        
        private void OnGetApplicationUpdateLog2OperationCompleted(object arg) {
            if ((this.GetApplicationUpdateLog2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetApplicationUpdateLog2Completed(this, new GetApplicationUpdateLog2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetApplicationUpdateLogAllEntries", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetApplicationUpdateLogAllEntries(ApplicationType applicationType, System.DateTime currentVersionDate, System.DateTime latestVersionDate) {
            object[] results = this.Invoke("GetApplicationUpdateLogAllEntries", new object[] {
                        applicationType,
                        currentVersionDate,
                        latestVersionDate});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetApplicationUpdateLogAllEntriesAsync(ApplicationType applicationType, System.DateTime currentVersionDate, System.DateTime latestVersionDate) {
            this.GetApplicationUpdateLogAllEntriesAsync(applicationType, currentVersionDate, latestVersionDate, null);
        }
        
        public void GetApplicationUpdateLogAllEntriesAsync(ApplicationType applicationType, System.DateTime currentVersionDate, System.DateTime latestVersionDate, object userState) {
            if ((this.GetApplicationUpdateLogAllEntriesOperationCompleted == null)) {
                this.GetApplicationUpdateLogAllEntriesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetApplicationUpdateLogAllEntriesOperationCompleted);
            }
            this.InvokeAsync("GetApplicationUpdateLogAllEntries", new object[] {
                        applicationType,
                        currentVersionDate,
                        latestVersionDate}, this.GetApplicationUpdateLogAllEntriesOperationCompleted, userState);
        }
        
        private void OnGetApplicationUpdateLogAllEntriesOperationCompleted(object arg) {
            if ((this.GetApplicationUpdateLogAllEntriesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetApplicationUpdateLogAllEntriesCompleted(this, new GetApplicationUpdateLogAllEntriesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetNumberOfCriticalUpdates", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetNumberOfCriticalUpdates(ApplicationType applicationType, System.DateTime currentVersionDate) {
            object[] results = this.Invoke("GetNumberOfCriticalUpdates", new object[] {
                        applicationType,
                        currentVersionDate});
            return ((int)(results[0]));
        }
        
        public void GetNumberOfCriticalUpdatesAsync(ApplicationType applicationType, System.DateTime currentVersionDate) {
            this.GetNumberOfCriticalUpdatesAsync(applicationType, currentVersionDate, null);
        }
        
        public void GetNumberOfCriticalUpdatesAsync(ApplicationType applicationType, System.DateTime currentVersionDate, object userState) {
            if ((this.GetNumberOfCriticalUpdatesOperationCompleted == null)) {
                this.GetNumberOfCriticalUpdatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNumberOfCriticalUpdatesOperationCompleted);
            }
            this.InvokeAsync("GetNumberOfCriticalUpdates", new object[] {
                        applicationType,
                        currentVersionDate}, this.GetNumberOfCriticalUpdatesOperationCompleted, userState);
        }
        
        private void OnGetNumberOfCriticalUpdatesOperationCompleted(object arg) {
            if ((this.GetNumberOfCriticalUpdatesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetNumberOfCriticalUpdatesCompleted(this, new GetNumberOfCriticalUpdatesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetNumberOfCriticalUpdates2", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetNumberOfCriticalUpdates2(ApplicationType applicationType, System.DateTime currentVersionDate, System.DateTime latestVersionDate) {
            object[] results = this.Invoke("GetNumberOfCriticalUpdates2", new object[] {
                        applicationType,
                        currentVersionDate,
                        latestVersionDate});
            return ((int)(results[0]));
        }
        
        public void GetNumberOfCriticalUpdates2Async(ApplicationType applicationType, System.DateTime currentVersionDate, System.DateTime latestVersionDate) {
            this.GetNumberOfCriticalUpdates2Async(applicationType, currentVersionDate, latestVersionDate, null);
        }
        
        public void GetNumberOfCriticalUpdates2Async(ApplicationType applicationType, System.DateTime currentVersionDate, System.DateTime latestVersionDate, object userState) {
            if ((this.GetNumberOfCriticalUpdates2OperationCompleted == null)) {
                this.GetNumberOfCriticalUpdates2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNumberOfCriticalUpdates2OperationCompleted);
            }
            this.InvokeAsync("GetNumberOfCriticalUpdates2", new object[] {
                        applicationType,
                        currentVersionDate,
                        latestVersionDate}, this.GetNumberOfCriticalUpdates2OperationCompleted, userState);
        }
        
        private void OnGetNumberOfCriticalUpdates2OperationCompleted(object arg) {
            if ((this.GetNumberOfCriticalUpdates2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetNumberOfCriticalUpdates2Completed(this, new GetNumberOfCriticalUpdates2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetProgramUpdatePriority", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetProgramUpdatePriority(ApplicationType applicationType, System.DateTime currentVersionDate) {
            object[] results = this.Invoke("GetProgramUpdatePriority", new object[] {
                        applicationType,
                        currentVersionDate});
            return ((int)(results[0]));
        }
        
        public void GetProgramUpdatePriorityAsync(ApplicationType applicationType, System.DateTime currentVersionDate) {
            this.GetProgramUpdatePriorityAsync(applicationType, currentVersionDate, null);
        }
        
        public void GetProgramUpdatePriorityAsync(ApplicationType applicationType, System.DateTime currentVersionDate, object userState) {
            if ((this.GetProgramUpdatePriorityOperationCompleted == null)) {
                this.GetProgramUpdatePriorityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProgramUpdatePriorityOperationCompleted);
            }
            this.InvokeAsync("GetProgramUpdatePriority", new object[] {
                        applicationType,
                        currentVersionDate}, this.GetProgramUpdatePriorityOperationCompleted, userState);
        }
        
        private void OnGetProgramUpdatePriorityOperationCompleted(object arg) {
            if ((this.GetProgramUpdatePriorityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProgramUpdatePriorityCompleted(this, new GetProgramUpdatePriorityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetProgramUpdatePriority2", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetProgramUpdatePriority2(ApplicationType applicationType, System.DateTime currentVersionDate, System.DateTime latestVersionDate) {
            object[] results = this.Invoke("GetProgramUpdatePriority2", new object[] {
                        applicationType,
                        currentVersionDate,
                        latestVersionDate});
            return ((int)(results[0]));
        }
        
        public void GetProgramUpdatePriority2Async(ApplicationType applicationType, System.DateTime currentVersionDate, System.DateTime latestVersionDate) {
            this.GetProgramUpdatePriority2Async(applicationType, currentVersionDate, latestVersionDate, null);
        }
        
        public void GetProgramUpdatePriority2Async(ApplicationType applicationType, System.DateTime currentVersionDate, System.DateTime latestVersionDate, object userState) {
            if ((this.GetProgramUpdatePriority2OperationCompleted == null)) {
                this.GetProgramUpdatePriority2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProgramUpdatePriority2OperationCompleted);
            }
            this.InvokeAsync("GetProgramUpdatePriority2", new object[] {
                        applicationType,
                        currentVersionDate,
                        latestVersionDate}, this.GetProgramUpdatePriority2OperationCompleted, userState);
        }
        
        private void OnGetProgramUpdatePriority2OperationCompleted(object arg) {
            if ((this.GetProgramUpdatePriority2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProgramUpdatePriority2Completed(this, new GetProgramUpdatePriority2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetWebTipOfTheDays", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetWebTipOfTheDays(ApplicationType applicationType, long cutoffID) {
            object[] results = this.Invoke("GetWebTipOfTheDays", new object[] {
                        applicationType,
                        cutoffID});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetWebTipOfTheDaysAsync(ApplicationType applicationType, long cutoffID) {
            this.GetWebTipOfTheDaysAsync(applicationType, cutoffID, null);
        }
        
        public void GetWebTipOfTheDaysAsync(ApplicationType applicationType, long cutoffID, object userState) {
            if ((this.GetWebTipOfTheDaysOperationCompleted == null)) {
                this.GetWebTipOfTheDaysOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetWebTipOfTheDaysOperationCompleted);
            }
            this.InvokeAsync("GetWebTipOfTheDays", new object[] {
                        applicationType,
                        cutoffID}, this.GetWebTipOfTheDaysOperationCompleted, userState);
        }
        
        private void OnGetWebTipOfTheDaysOperationCompleted(object arg) {
            if ((this.GetWebTipOfTheDaysCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetWebTipOfTheDaysCompleted(this, new GetWebTipOfTheDaysCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetWebTipOfTheDaysFromDate", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetWebTipOfTheDaysFromDate(ApplicationType applicationType, long cutoffID, System.DateTime cutoffDate) {
            object[] results = this.Invoke("GetWebTipOfTheDaysFromDate", new object[] {
                        applicationType,
                        cutoffID,
                        cutoffDate});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetWebTipOfTheDaysFromDateAsync(ApplicationType applicationType, long cutoffID, System.DateTime cutoffDate) {
            this.GetWebTipOfTheDaysFromDateAsync(applicationType, cutoffID, cutoffDate, null);
        }
        
        public void GetWebTipOfTheDaysFromDateAsync(ApplicationType applicationType, long cutoffID, System.DateTime cutoffDate, object userState) {
            if ((this.GetWebTipOfTheDaysFromDateOperationCompleted == null)) {
                this.GetWebTipOfTheDaysFromDateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetWebTipOfTheDaysFromDateOperationCompleted);
            }
            this.InvokeAsync("GetWebTipOfTheDaysFromDate", new object[] {
                        applicationType,
                        cutoffID,
                        cutoffDate}, this.GetWebTipOfTheDaysFromDateOperationCompleted, userState);
        }
        
        private void OnGetWebTipOfTheDaysFromDateOperationCompleted(object arg) {
            if ((this.GetWebTipOfTheDaysFromDateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetWebTipOfTheDaysFromDateCompleted(this, new GetWebTipOfTheDaysFromDateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetNumberOfWebTipOfTheDays", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetNumberOfWebTipOfTheDays(ApplicationType applicationType, long cutoffID) {
            object[] results = this.Invoke("GetNumberOfWebTipOfTheDays", new object[] {
                        applicationType,
                        cutoffID});
            return ((int)(results[0]));
        }
        
        public void GetNumberOfWebTipOfTheDaysAsync(ApplicationType applicationType, long cutoffID) {
            this.GetNumberOfWebTipOfTheDaysAsync(applicationType, cutoffID, null);
        }
        
        public void GetNumberOfWebTipOfTheDaysAsync(ApplicationType applicationType, long cutoffID, object userState) {
            if ((this.GetNumberOfWebTipOfTheDaysOperationCompleted == null)) {
                this.GetNumberOfWebTipOfTheDaysOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNumberOfWebTipOfTheDaysOperationCompleted);
            }
            this.InvokeAsync("GetNumberOfWebTipOfTheDays", new object[] {
                        applicationType,
                        cutoffID}, this.GetNumberOfWebTipOfTheDaysOperationCompleted, userState);
        }
        
        private void OnGetNumberOfWebTipOfTheDaysOperationCompleted(object arg) {
            if ((this.GetNumberOfWebTipOfTheDaysCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetNumberOfWebTipOfTheDaysCompleted(this, new GetNumberOfWebTipOfTheDaysCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetNumberOfWebTipOfTheDaysFromDate", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetNumberOfWebTipOfTheDaysFromDate(ApplicationType applicationType, long cutoffID, System.DateTime cutoffDate) {
            object[] results = this.Invoke("GetNumberOfWebTipOfTheDaysFromDate", new object[] {
                        applicationType,
                        cutoffID,
                        cutoffDate});
            return ((int)(results[0]));
        }
        
        public void GetNumberOfWebTipOfTheDaysFromDateAsync(ApplicationType applicationType, long cutoffID, System.DateTime cutoffDate) {
            this.GetNumberOfWebTipOfTheDaysFromDateAsync(applicationType, cutoffID, cutoffDate, null);
        }
        
        public void GetNumberOfWebTipOfTheDaysFromDateAsync(ApplicationType applicationType, long cutoffID, System.DateTime cutoffDate, object userState) {
            if ((this.GetNumberOfWebTipOfTheDaysFromDateOperationCompleted == null)) {
                this.GetNumberOfWebTipOfTheDaysFromDateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNumberOfWebTipOfTheDaysFromDateOperationCompleted);
            }
            this.InvokeAsync("GetNumberOfWebTipOfTheDaysFromDate", new object[] {
                        applicationType,
                        cutoffID,
                        cutoffDate}, this.GetNumberOfWebTipOfTheDaysFromDateOperationCompleted, userState);
        }
        
        private void OnGetNumberOfWebTipOfTheDaysFromDateOperationCompleted(object arg) {
            if ((this.GetNumberOfWebTipOfTheDaysFromDateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetNumberOfWebTipOfTheDaysFromDateCompleted(this, new GetNumberOfWebTipOfTheDaysFromDateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetMinWebTipOfTheDaysOrderID", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long GetMinWebTipOfTheDaysOrderID(ApplicationType applicationType) {
            object[] results = this.Invoke("GetMinWebTipOfTheDaysOrderID", new object[] {
                        applicationType});
            return ((long)(results[0]));
        }
        
        public void GetMinWebTipOfTheDaysOrderIDAsync(ApplicationType applicationType) {
            this.GetMinWebTipOfTheDaysOrderIDAsync(applicationType, null);
        }
        
        public void GetMinWebTipOfTheDaysOrderIDAsync(ApplicationType applicationType, object userState) {
            if ((this.GetMinWebTipOfTheDaysOrderIDOperationCompleted == null)) {
                this.GetMinWebTipOfTheDaysOrderIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMinWebTipOfTheDaysOrderIDOperationCompleted);
            }
            this.InvokeAsync("GetMinWebTipOfTheDaysOrderID", new object[] {
                        applicationType}, this.GetMinWebTipOfTheDaysOrderIDOperationCompleted, userState);
        }
        
        private void OnGetMinWebTipOfTheDaysOrderIDOperationCompleted(object arg) {
            if ((this.GetMinWebTipOfTheDaysOrderIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMinWebTipOfTheDaysOrderIDCompleted(this, new GetMinWebTipOfTheDaysOrderIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetMinWebTipOfTheDaysOrderIDFromDate", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long GetMinWebTipOfTheDaysOrderIDFromDate(ApplicationType applicationType, System.DateTime cutoffDate) {
            object[] results = this.Invoke("GetMinWebTipOfTheDaysOrderIDFromDate", new object[] {
                        applicationType,
                        cutoffDate});
            return ((long)(results[0]));
        }
        
        public void GetMinWebTipOfTheDaysOrderIDFromDateAsync(ApplicationType applicationType, System.DateTime cutoffDate) {
            this.GetMinWebTipOfTheDaysOrderIDFromDateAsync(applicationType, cutoffDate, null);
        }
        
        public void GetMinWebTipOfTheDaysOrderIDFromDateAsync(ApplicationType applicationType, System.DateTime cutoffDate, object userState) {
            if ((this.GetMinWebTipOfTheDaysOrderIDFromDateOperationCompleted == null)) {
                this.GetMinWebTipOfTheDaysOrderIDFromDateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMinWebTipOfTheDaysOrderIDFromDateOperationCompleted);
            }
            this.InvokeAsync("GetMinWebTipOfTheDaysOrderIDFromDate", new object[] {
                        applicationType,
                        cutoffDate}, this.GetMinWebTipOfTheDaysOrderIDFromDateOperationCompleted, userState);
        }
        
        private void OnGetMinWebTipOfTheDaysOrderIDFromDateOperationCompleted(object arg) {
            if ((this.GetMinWebTipOfTheDaysOrderIDFromDateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMinWebTipOfTheDaysOrderIDFromDateCompleted(this, new GetMinWebTipOfTheDaysOrderIDFromDateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetMaxWebTipOfTheDaysOrderID", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long GetMaxWebTipOfTheDaysOrderID(ApplicationType applicationType) {
            object[] results = this.Invoke("GetMaxWebTipOfTheDaysOrderID", new object[] {
                        applicationType});
            return ((long)(results[0]));
        }
        
        public void GetMaxWebTipOfTheDaysOrderIDAsync(ApplicationType applicationType) {
            this.GetMaxWebTipOfTheDaysOrderIDAsync(applicationType, null);
        }
        
        public void GetMaxWebTipOfTheDaysOrderIDAsync(ApplicationType applicationType, object userState) {
            if ((this.GetMaxWebTipOfTheDaysOrderIDOperationCompleted == null)) {
                this.GetMaxWebTipOfTheDaysOrderIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMaxWebTipOfTheDaysOrderIDOperationCompleted);
            }
            this.InvokeAsync("GetMaxWebTipOfTheDaysOrderID", new object[] {
                        applicationType}, this.GetMaxWebTipOfTheDaysOrderIDOperationCompleted, userState);
        }
        
        private void OnGetMaxWebTipOfTheDaysOrderIDOperationCompleted(object arg) {
            if ((this.GetMaxWebTipOfTheDaysOrderIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMaxWebTipOfTheDaysOrderIDCompleted(this, new GetMaxWebTipOfTheDaysOrderIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetMaxWebTipOfTheDaysOrderIDFromDate", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long GetMaxWebTipOfTheDaysOrderIDFromDate(ApplicationType applicationType, System.DateTime cutoffDate) {
            object[] results = this.Invoke("GetMaxWebTipOfTheDaysOrderIDFromDate", new object[] {
                        applicationType,
                        cutoffDate});
            return ((long)(results[0]));
        }
        
        public void GetMaxWebTipOfTheDaysOrderIDFromDateAsync(ApplicationType applicationType, System.DateTime cutoffDate) {
            this.GetMaxWebTipOfTheDaysOrderIDFromDateAsync(applicationType, cutoffDate, null);
        }
        
        public void GetMaxWebTipOfTheDaysOrderIDFromDateAsync(ApplicationType applicationType, System.DateTime cutoffDate, object userState) {
            if ((this.GetMaxWebTipOfTheDaysOrderIDFromDateOperationCompleted == null)) {
                this.GetMaxWebTipOfTheDaysOrderIDFromDateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMaxWebTipOfTheDaysOrderIDFromDateOperationCompleted);
            }
            this.InvokeAsync("GetMaxWebTipOfTheDaysOrderIDFromDate", new object[] {
                        applicationType,
                        cutoffDate}, this.GetMaxWebTipOfTheDaysOrderIDFromDateOperationCompleted, userState);
        }
        
        private void OnGetMaxWebTipOfTheDaysOrderIDFromDateOperationCompleted(object arg) {
            if ((this.GetMaxWebTipOfTheDaysOrderIDFromDateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMaxWebTipOfTheDaysOrderIDFromDateCompleted(this, new GetMaxWebTipOfTheDaysOrderIDFromDateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetWebTipOfTheDaysByCategory", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetWebTipOfTheDaysByCategory(ApplicationType applicationType, long cutoffID, string[] categories) {
            object[] results = this.Invoke("GetWebTipOfTheDaysByCategory", new object[] {
                        applicationType,
                        cutoffID,
                        categories});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetWebTipOfTheDaysByCategoryAsync(ApplicationType applicationType, long cutoffID, string[] categories) {
            this.GetWebTipOfTheDaysByCategoryAsync(applicationType, cutoffID, categories, null);
        }
        
        public void GetWebTipOfTheDaysByCategoryAsync(ApplicationType applicationType, long cutoffID, string[] categories, object userState) {
            if ((this.GetWebTipOfTheDaysByCategoryOperationCompleted == null)) {
                this.GetWebTipOfTheDaysByCategoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetWebTipOfTheDaysByCategoryOperationCompleted);
            }
            this.InvokeAsync("GetWebTipOfTheDaysByCategory", new object[] {
                        applicationType,
                        cutoffID,
                        categories}, this.GetWebTipOfTheDaysByCategoryOperationCompleted, userState);
        }
        
        private void OnGetWebTipOfTheDaysByCategoryOperationCompleted(object arg) {
            if ((this.GetWebTipOfTheDaysByCategoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetWebTipOfTheDaysByCategoryCompleted(this, new GetWebTipOfTheDaysByCategoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetWebTipOfTheDaysFromDateByCategory", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetWebTipOfTheDaysFromDateByCategory(ApplicationType applicationType, long cutoffID, System.DateTime cutoffDate, string[] categories) {
            object[] results = this.Invoke("GetWebTipOfTheDaysFromDateByCategory", new object[] {
                        applicationType,
                        cutoffID,
                        cutoffDate,
                        categories});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetWebTipOfTheDaysFromDateByCategoryAsync(ApplicationType applicationType, long cutoffID, System.DateTime cutoffDate, string[] categories) {
            this.GetWebTipOfTheDaysFromDateByCategoryAsync(applicationType, cutoffID, cutoffDate, categories, null);
        }
        
        public void GetWebTipOfTheDaysFromDateByCategoryAsync(ApplicationType applicationType, long cutoffID, System.DateTime cutoffDate, string[] categories, object userState) {
            if ((this.GetWebTipOfTheDaysFromDateByCategoryOperationCompleted == null)) {
                this.GetWebTipOfTheDaysFromDateByCategoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetWebTipOfTheDaysFromDateByCategoryOperationCompleted);
            }
            this.InvokeAsync("GetWebTipOfTheDaysFromDateByCategory", new object[] {
                        applicationType,
                        cutoffID,
                        cutoffDate,
                        categories}, this.GetWebTipOfTheDaysFromDateByCategoryOperationCompleted, userState);
        }
        
        private void OnGetWebTipOfTheDaysFromDateByCategoryOperationCompleted(object arg) {
            if ((this.GetWebTipOfTheDaysFromDateByCategoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetWebTipOfTheDaysFromDateByCategoryCompleted(this, new GetWebTipOfTheDaysFromDateByCategoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetNumberOfWebTipOfTheDaysByCategory", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetNumberOfWebTipOfTheDaysByCategory(ApplicationType applicationType, long cutoffID, string[] categories) {
            object[] results = this.Invoke("GetNumberOfWebTipOfTheDaysByCategory", new object[] {
                        applicationType,
                        cutoffID,
                        categories});
            return ((int)(results[0]));
        }
        
        public void GetNumberOfWebTipOfTheDaysByCategoryAsync(ApplicationType applicationType, long cutoffID, string[] categories) {
            this.GetNumberOfWebTipOfTheDaysByCategoryAsync(applicationType, cutoffID, categories, null);
        }
        
        public void GetNumberOfWebTipOfTheDaysByCategoryAsync(ApplicationType applicationType, long cutoffID, string[] categories, object userState) {
            if ((this.GetNumberOfWebTipOfTheDaysByCategoryOperationCompleted == null)) {
                this.GetNumberOfWebTipOfTheDaysByCategoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNumberOfWebTipOfTheDaysByCategoryOperationCompleted);
            }
            this.InvokeAsync("GetNumberOfWebTipOfTheDaysByCategory", new object[] {
                        applicationType,
                        cutoffID,
                        categories}, this.GetNumberOfWebTipOfTheDaysByCategoryOperationCompleted, userState);
        }
        
        private void OnGetNumberOfWebTipOfTheDaysByCategoryOperationCompleted(object arg) {
            if ((this.GetNumberOfWebTipOfTheDaysByCategoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetNumberOfWebTipOfTheDaysByCategoryCompleted(this, new GetNumberOfWebTipOfTheDaysByCategoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetNumberOfWebTipOfTheDaysFromDateByCategory", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetNumberOfWebTipOfTheDaysFromDateByCategory(ApplicationType applicationType, long cutoffID, System.DateTime cutoffDate, string[] categories) {
            object[] results = this.Invoke("GetNumberOfWebTipOfTheDaysFromDateByCategory", new object[] {
                        applicationType,
                        cutoffID,
                        cutoffDate,
                        categories});
            return ((int)(results[0]));
        }
        
        public void GetNumberOfWebTipOfTheDaysFromDateByCategoryAsync(ApplicationType applicationType, long cutoffID, System.DateTime cutoffDate, string[] categories) {
            this.GetNumberOfWebTipOfTheDaysFromDateByCategoryAsync(applicationType, cutoffID, cutoffDate, categories, null);
        }
        
        public void GetNumberOfWebTipOfTheDaysFromDateByCategoryAsync(ApplicationType applicationType, long cutoffID, System.DateTime cutoffDate, string[] categories, object userState) {
            if ((this.GetNumberOfWebTipOfTheDaysFromDateByCategoryOperationCompleted == null)) {
                this.GetNumberOfWebTipOfTheDaysFromDateByCategoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNumberOfWebTipOfTheDaysFromDateByCategoryOperationCompleted);
            }
            this.InvokeAsync("GetNumberOfWebTipOfTheDaysFromDateByCategory", new object[] {
                        applicationType,
                        cutoffID,
                        cutoffDate,
                        categories}, this.GetNumberOfWebTipOfTheDaysFromDateByCategoryOperationCompleted, userState);
        }
        
        private void OnGetNumberOfWebTipOfTheDaysFromDateByCategoryOperationCompleted(object arg) {
            if ((this.GetNumberOfWebTipOfTheDaysFromDateByCategoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetNumberOfWebTipOfTheDaysFromDateByCategoryCompleted(this, new GetNumberOfWebTipOfTheDaysFromDateByCategoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetMinWebTipOfTheDaysOrderIDByCategory", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long GetMinWebTipOfTheDaysOrderIDByCategory(ApplicationType applicationType, string[] categories) {
            object[] results = this.Invoke("GetMinWebTipOfTheDaysOrderIDByCategory", new object[] {
                        applicationType,
                        categories});
            return ((long)(results[0]));
        }
        
        public void GetMinWebTipOfTheDaysOrderIDByCategoryAsync(ApplicationType applicationType, string[] categories) {
            this.GetMinWebTipOfTheDaysOrderIDByCategoryAsync(applicationType, categories, null);
        }
        
        public void GetMinWebTipOfTheDaysOrderIDByCategoryAsync(ApplicationType applicationType, string[] categories, object userState) {
            if ((this.GetMinWebTipOfTheDaysOrderIDByCategoryOperationCompleted == null)) {
                this.GetMinWebTipOfTheDaysOrderIDByCategoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMinWebTipOfTheDaysOrderIDByCategoryOperationCompleted);
            }
            this.InvokeAsync("GetMinWebTipOfTheDaysOrderIDByCategory", new object[] {
                        applicationType,
                        categories}, this.GetMinWebTipOfTheDaysOrderIDByCategoryOperationCompleted, userState);
        }
        
        private void OnGetMinWebTipOfTheDaysOrderIDByCategoryOperationCompleted(object arg) {
            if ((this.GetMinWebTipOfTheDaysOrderIDByCategoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMinWebTipOfTheDaysOrderIDByCategoryCompleted(this, new GetMinWebTipOfTheDaysOrderIDByCategoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetMinWebTipOfTheDaysOrderIDFromDateByCategory", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long GetMinWebTipOfTheDaysOrderIDFromDateByCategory(ApplicationType applicationType, System.DateTime cutoffDate, string[] categories) {
            object[] results = this.Invoke("GetMinWebTipOfTheDaysOrderIDFromDateByCategory", new object[] {
                        applicationType,
                        cutoffDate,
                        categories});
            return ((long)(results[0]));
        }
        
        public void GetMinWebTipOfTheDaysOrderIDFromDateByCategoryAsync(ApplicationType applicationType, System.DateTime cutoffDate, string[] categories) {
            this.GetMinWebTipOfTheDaysOrderIDFromDateByCategoryAsync(applicationType, cutoffDate, categories, null);
        }
        
        public void GetMinWebTipOfTheDaysOrderIDFromDateByCategoryAsync(ApplicationType applicationType, System.DateTime cutoffDate, string[] categories, object userState) {
            if ((this.GetMinWebTipOfTheDaysOrderIDFromDateByCategoryOperationCompleted == null)) {
                this.GetMinWebTipOfTheDaysOrderIDFromDateByCategoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMinWebTipOfTheDaysOrderIDFromDateByCategoryOperationCompleted);
            }
            this.InvokeAsync("GetMinWebTipOfTheDaysOrderIDFromDateByCategory", new object[] {
                        applicationType,
                        cutoffDate,
                        categories}, this.GetMinWebTipOfTheDaysOrderIDFromDateByCategoryOperationCompleted, userState);
        }
        
        private void OnGetMinWebTipOfTheDaysOrderIDFromDateByCategoryOperationCompleted(object arg) {
            if ((this.GetMinWebTipOfTheDaysOrderIDFromDateByCategoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMinWebTipOfTheDaysOrderIDFromDateByCategoryCompleted(this, new GetMinWebTipOfTheDaysOrderIDFromDateByCategoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetMaxWebTipOfTheDaysOrderIDByCategory", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long GetMaxWebTipOfTheDaysOrderIDByCategory(ApplicationType applicationType, string[] categories) {
            object[] results = this.Invoke("GetMaxWebTipOfTheDaysOrderIDByCategory", new object[] {
                        applicationType,
                        categories});
            return ((long)(results[0]));
        }
        
        public void GetMaxWebTipOfTheDaysOrderIDByCategoryAsync(ApplicationType applicationType, string[] categories) {
            this.GetMaxWebTipOfTheDaysOrderIDByCategoryAsync(applicationType, categories, null);
        }
        
        public void GetMaxWebTipOfTheDaysOrderIDByCategoryAsync(ApplicationType applicationType, string[] categories, object userState) {
            if ((this.GetMaxWebTipOfTheDaysOrderIDByCategoryOperationCompleted == null)) {
                this.GetMaxWebTipOfTheDaysOrderIDByCategoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMaxWebTipOfTheDaysOrderIDByCategoryOperationCompleted);
            }
            this.InvokeAsync("GetMaxWebTipOfTheDaysOrderIDByCategory", new object[] {
                        applicationType,
                        categories}, this.GetMaxWebTipOfTheDaysOrderIDByCategoryOperationCompleted, userState);
        }
        
        private void OnGetMaxWebTipOfTheDaysOrderIDByCategoryOperationCompleted(object arg) {
            if ((this.GetMaxWebTipOfTheDaysOrderIDByCategoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMaxWebTipOfTheDaysOrderIDByCategoryCompleted(this, new GetMaxWebTipOfTheDaysOrderIDByCategoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetMaxWebTipOfTheDaysOrderIDFromDateByCategory", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long GetMaxWebTipOfTheDaysOrderIDFromDateByCategory(ApplicationType applicationType, System.DateTime cutoffDate, string[] categories) {
            object[] results = this.Invoke("GetMaxWebTipOfTheDaysOrderIDFromDateByCategory", new object[] {
                        applicationType,
                        cutoffDate,
                        categories});
            return ((long)(results[0]));
        }
        
        public void GetMaxWebTipOfTheDaysOrderIDFromDateByCategoryAsync(ApplicationType applicationType, System.DateTime cutoffDate, string[] categories) {
            this.GetMaxWebTipOfTheDaysOrderIDFromDateByCategoryAsync(applicationType, cutoffDate, categories, null);
        }
        
        public void GetMaxWebTipOfTheDaysOrderIDFromDateByCategoryAsync(ApplicationType applicationType, System.DateTime cutoffDate, string[] categories, object userState) {
            if ((this.GetMaxWebTipOfTheDaysOrderIDFromDateByCategoryOperationCompleted == null)) {
                this.GetMaxWebTipOfTheDaysOrderIDFromDateByCategoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMaxWebTipOfTheDaysOrderIDFromDateByCategoryOperationCompleted);
            }
            this.InvokeAsync("GetMaxWebTipOfTheDaysOrderIDFromDateByCategory", new object[] {
                        applicationType,
                        cutoffDate,
                        categories}, this.GetMaxWebTipOfTheDaysOrderIDFromDateByCategoryOperationCompleted, userState);
        }
        
        private void OnGetMaxWebTipOfTheDaysOrderIDFromDateByCategoryOperationCompleted(object arg) {
            if ((this.GetMaxWebTipOfTheDaysOrderIDFromDateByCategoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMaxWebTipOfTheDaysOrderIDFromDateByCategoryCompleted(this, new GetMaxWebTipOfTheDaysOrderIDFromDateByCategoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetWebTipOfTheDaysByState", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetWebTipOfTheDaysByState(short state, ApplicationType applicationType, long cutoffID) {
            object[] results = this.Invoke("GetWebTipOfTheDaysByState", new object[] {
                        state,
                        applicationType,
                        cutoffID});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetWebTipOfTheDaysByStateAsync(short state, ApplicationType applicationType, long cutoffID) {
            this.GetWebTipOfTheDaysByStateAsync(state, applicationType, cutoffID, null);
        }
        
        public void GetWebTipOfTheDaysByStateAsync(short state, ApplicationType applicationType, long cutoffID, object userState) {
            if ((this.GetWebTipOfTheDaysByStateOperationCompleted == null)) {
                this.GetWebTipOfTheDaysByStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetWebTipOfTheDaysByStateOperationCompleted);
            }
            this.InvokeAsync("GetWebTipOfTheDaysByState", new object[] {
                        state,
                        applicationType,
                        cutoffID}, this.GetWebTipOfTheDaysByStateOperationCompleted, userState);
        }
        
        private void OnGetWebTipOfTheDaysByStateOperationCompleted(object arg) {
            if ((this.GetWebTipOfTheDaysByStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetWebTipOfTheDaysByStateCompleted(this, new GetWebTipOfTheDaysByStateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetWebTipOfTheDaysFromDateByState", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetWebTipOfTheDaysFromDateByState(short state, ApplicationType applicationType, long cutoffID, System.DateTime cutoffDate) {
            object[] results = this.Invoke("GetWebTipOfTheDaysFromDateByState", new object[] {
                        state,
                        applicationType,
                        cutoffID,
                        cutoffDate});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetWebTipOfTheDaysFromDateByStateAsync(short state, ApplicationType applicationType, long cutoffID, System.DateTime cutoffDate) {
            this.GetWebTipOfTheDaysFromDateByStateAsync(state, applicationType, cutoffID, cutoffDate, null);
        }
        
        public void GetWebTipOfTheDaysFromDateByStateAsync(short state, ApplicationType applicationType, long cutoffID, System.DateTime cutoffDate, object userState) {
            if ((this.GetWebTipOfTheDaysFromDateByStateOperationCompleted == null)) {
                this.GetWebTipOfTheDaysFromDateByStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetWebTipOfTheDaysFromDateByStateOperationCompleted);
            }
            this.InvokeAsync("GetWebTipOfTheDaysFromDateByState", new object[] {
                        state,
                        applicationType,
                        cutoffID,
                        cutoffDate}, this.GetWebTipOfTheDaysFromDateByStateOperationCompleted, userState);
        }
        
        private void OnGetWebTipOfTheDaysFromDateByStateOperationCompleted(object arg) {
            if ((this.GetWebTipOfTheDaysFromDateByStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetWebTipOfTheDaysFromDateByStateCompleted(this, new GetWebTipOfTheDaysFromDateByStateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetNumberOfWebTipOfTheDaysByState", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetNumberOfWebTipOfTheDaysByState(short state, ApplicationType applicationType, long cutoffID) {
            object[] results = this.Invoke("GetNumberOfWebTipOfTheDaysByState", new object[] {
                        state,
                        applicationType,
                        cutoffID});
            return ((int)(results[0]));
        }
        
        public void GetNumberOfWebTipOfTheDaysByStateAsync(short state, ApplicationType applicationType, long cutoffID) {
            this.GetNumberOfWebTipOfTheDaysByStateAsync(state, applicationType, cutoffID, null);
        }
        
        public void GetNumberOfWebTipOfTheDaysByStateAsync(short state, ApplicationType applicationType, long cutoffID, object userState) {
            if ((this.GetNumberOfWebTipOfTheDaysByStateOperationCompleted == null)) {
                this.GetNumberOfWebTipOfTheDaysByStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNumberOfWebTipOfTheDaysByStateOperationCompleted);
            }
            this.InvokeAsync("GetNumberOfWebTipOfTheDaysByState", new object[] {
                        state,
                        applicationType,
                        cutoffID}, this.GetNumberOfWebTipOfTheDaysByStateOperationCompleted, userState);
        }
        
        private void OnGetNumberOfWebTipOfTheDaysByStateOperationCompleted(object arg) {
            if ((this.GetNumberOfWebTipOfTheDaysByStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetNumberOfWebTipOfTheDaysByStateCompleted(this, new GetNumberOfWebTipOfTheDaysByStateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetNumberOfWebTipOfTheDaysFromDateByState", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetNumberOfWebTipOfTheDaysFromDateByState(short state, ApplicationType applicationType, long cutoffID, System.DateTime cutoffDate) {
            object[] results = this.Invoke("GetNumberOfWebTipOfTheDaysFromDateByState", new object[] {
                        state,
                        applicationType,
                        cutoffID,
                        cutoffDate});
            return ((int)(results[0]));
        }
        
        public void GetNumberOfWebTipOfTheDaysFromDateByStateAsync(short state, ApplicationType applicationType, long cutoffID, System.DateTime cutoffDate) {
            this.GetNumberOfWebTipOfTheDaysFromDateByStateAsync(state, applicationType, cutoffID, cutoffDate, null);
        }
        
        public void GetNumberOfWebTipOfTheDaysFromDateByStateAsync(short state, ApplicationType applicationType, long cutoffID, System.DateTime cutoffDate, object userState) {
            if ((this.GetNumberOfWebTipOfTheDaysFromDateByStateOperationCompleted == null)) {
                this.GetNumberOfWebTipOfTheDaysFromDateByStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNumberOfWebTipOfTheDaysFromDateByStateOperationCompleted);
            }
            this.InvokeAsync("GetNumberOfWebTipOfTheDaysFromDateByState", new object[] {
                        state,
                        applicationType,
                        cutoffID,
                        cutoffDate}, this.GetNumberOfWebTipOfTheDaysFromDateByStateOperationCompleted, userState);
        }
        
        private void OnGetNumberOfWebTipOfTheDaysFromDateByStateOperationCompleted(object arg) {
            if ((this.GetNumberOfWebTipOfTheDaysFromDateByStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetNumberOfWebTipOfTheDaysFromDateByStateCompleted(this, new GetNumberOfWebTipOfTheDaysFromDateByStateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetMinWebTipOfTheDaysOrderIDByState", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long GetMinWebTipOfTheDaysOrderIDByState(short state, ApplicationType applicationType) {
            object[] results = this.Invoke("GetMinWebTipOfTheDaysOrderIDByState", new object[] {
                        state,
                        applicationType});
            return ((long)(results[0]));
        }
        
        public void GetMinWebTipOfTheDaysOrderIDByStateAsync(short state, ApplicationType applicationType) {
            this.GetMinWebTipOfTheDaysOrderIDByStateAsync(state, applicationType, null);
        }
        
        public void GetMinWebTipOfTheDaysOrderIDByStateAsync(short state, ApplicationType applicationType, object userState) {
            if ((this.GetMinWebTipOfTheDaysOrderIDByStateOperationCompleted == null)) {
                this.GetMinWebTipOfTheDaysOrderIDByStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMinWebTipOfTheDaysOrderIDByStateOperationCompleted);
            }
            this.InvokeAsync("GetMinWebTipOfTheDaysOrderIDByState", new object[] {
                        state,
                        applicationType}, this.GetMinWebTipOfTheDaysOrderIDByStateOperationCompleted, userState);
        }
        
        private void OnGetMinWebTipOfTheDaysOrderIDByStateOperationCompleted(object arg) {
            if ((this.GetMinWebTipOfTheDaysOrderIDByStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMinWebTipOfTheDaysOrderIDByStateCompleted(this, new GetMinWebTipOfTheDaysOrderIDByStateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetMinWebTipOfTheDaysOrderIDFromDateByState", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long GetMinWebTipOfTheDaysOrderIDFromDateByState(short state, ApplicationType applicationType, System.DateTime cutoffDate) {
            object[] results = this.Invoke("GetMinWebTipOfTheDaysOrderIDFromDateByState", new object[] {
                        state,
                        applicationType,
                        cutoffDate});
            return ((long)(results[0]));
        }
        
        public void GetMinWebTipOfTheDaysOrderIDFromDateByStateAsync(short state, ApplicationType applicationType, System.DateTime cutoffDate) {
            this.GetMinWebTipOfTheDaysOrderIDFromDateByStateAsync(state, applicationType, cutoffDate, null);
        }
        
        public void GetMinWebTipOfTheDaysOrderIDFromDateByStateAsync(short state, ApplicationType applicationType, System.DateTime cutoffDate, object userState) {
            if ((this.GetMinWebTipOfTheDaysOrderIDFromDateByStateOperationCompleted == null)) {
                this.GetMinWebTipOfTheDaysOrderIDFromDateByStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMinWebTipOfTheDaysOrderIDFromDateByStateOperationCompleted);
            }
            this.InvokeAsync("GetMinWebTipOfTheDaysOrderIDFromDateByState", new object[] {
                        state,
                        applicationType,
                        cutoffDate}, this.GetMinWebTipOfTheDaysOrderIDFromDateByStateOperationCompleted, userState);
        }
        
        private void OnGetMinWebTipOfTheDaysOrderIDFromDateByStateOperationCompleted(object arg) {
            if ((this.GetMinWebTipOfTheDaysOrderIDFromDateByStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMinWebTipOfTheDaysOrderIDFromDateByStateCompleted(this, new GetMinWebTipOfTheDaysOrderIDFromDateByStateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetMaxWebTipOfTheDaysOrderIDByState", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long GetMaxWebTipOfTheDaysOrderIDByState(short state, ApplicationType applicationType) {
            object[] results = this.Invoke("GetMaxWebTipOfTheDaysOrderIDByState", new object[] {
                        state,
                        applicationType});
            return ((long)(results[0]));
        }
        
        public void GetMaxWebTipOfTheDaysOrderIDByStateAsync(short state, ApplicationType applicationType) {
            this.GetMaxWebTipOfTheDaysOrderIDByStateAsync(state, applicationType, null);
        }
        
        public void GetMaxWebTipOfTheDaysOrderIDByStateAsync(short state, ApplicationType applicationType, object userState) {
            if ((this.GetMaxWebTipOfTheDaysOrderIDByStateOperationCompleted == null)) {
                this.GetMaxWebTipOfTheDaysOrderIDByStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMaxWebTipOfTheDaysOrderIDByStateOperationCompleted);
            }
            this.InvokeAsync("GetMaxWebTipOfTheDaysOrderIDByState", new object[] {
                        state,
                        applicationType}, this.GetMaxWebTipOfTheDaysOrderIDByStateOperationCompleted, userState);
        }
        
        private void OnGetMaxWebTipOfTheDaysOrderIDByStateOperationCompleted(object arg) {
            if ((this.GetMaxWebTipOfTheDaysOrderIDByStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMaxWebTipOfTheDaysOrderIDByStateCompleted(this, new GetMaxWebTipOfTheDaysOrderIDByStateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetMaxWebTipOfTheDaysOrderIDFromDateByState", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long GetMaxWebTipOfTheDaysOrderIDFromDateByState(short state, ApplicationType applicationType, System.DateTime cutoffDate) {
            object[] results = this.Invoke("GetMaxWebTipOfTheDaysOrderIDFromDateByState", new object[] {
                        state,
                        applicationType,
                        cutoffDate});
            return ((long)(results[0]));
        }
        
        public void GetMaxWebTipOfTheDaysOrderIDFromDateByStateAsync(short state, ApplicationType applicationType, System.DateTime cutoffDate) {
            this.GetMaxWebTipOfTheDaysOrderIDFromDateByStateAsync(state, applicationType, cutoffDate, null);
        }
        
        public void GetMaxWebTipOfTheDaysOrderIDFromDateByStateAsync(short state, ApplicationType applicationType, System.DateTime cutoffDate, object userState) {
            if ((this.GetMaxWebTipOfTheDaysOrderIDFromDateByStateOperationCompleted == null)) {
                this.GetMaxWebTipOfTheDaysOrderIDFromDateByStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMaxWebTipOfTheDaysOrderIDFromDateByStateOperationCompleted);
            }
            this.InvokeAsync("GetMaxWebTipOfTheDaysOrderIDFromDateByState", new object[] {
                        state,
                        applicationType,
                        cutoffDate}, this.GetMaxWebTipOfTheDaysOrderIDFromDateByStateOperationCompleted, userState);
        }
        
        private void OnGetMaxWebTipOfTheDaysOrderIDFromDateByStateOperationCompleted(object arg) {
            if ((this.GetMaxWebTipOfTheDaysOrderIDFromDateByStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMaxWebTipOfTheDaysOrderIDFromDateByStateCompleted(this, new GetMaxWebTipOfTheDaysOrderIDFromDateByStateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetWebTipOfTheDaysByCategoryByState", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetWebTipOfTheDaysByCategoryByState(short state, ApplicationType applicationType, long cutoffID, string[] categories) {
            object[] results = this.Invoke("GetWebTipOfTheDaysByCategoryByState", new object[] {
                        state,
                        applicationType,
                        cutoffID,
                        categories});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetWebTipOfTheDaysByCategoryByStateAsync(short state, ApplicationType applicationType, long cutoffID, string[] categories) {
            this.GetWebTipOfTheDaysByCategoryByStateAsync(state, applicationType, cutoffID, categories, null);
        }
        
        public void GetWebTipOfTheDaysByCategoryByStateAsync(short state, ApplicationType applicationType, long cutoffID, string[] categories, object userState) {
            if ((this.GetWebTipOfTheDaysByCategoryByStateOperationCompleted == null)) {
                this.GetWebTipOfTheDaysByCategoryByStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetWebTipOfTheDaysByCategoryByStateOperationCompleted);
            }
            this.InvokeAsync("GetWebTipOfTheDaysByCategoryByState", new object[] {
                        state,
                        applicationType,
                        cutoffID,
                        categories}, this.GetWebTipOfTheDaysByCategoryByStateOperationCompleted, userState);
        }
        
        private void OnGetWebTipOfTheDaysByCategoryByStateOperationCompleted(object arg) {
            if ((this.GetWebTipOfTheDaysByCategoryByStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetWebTipOfTheDaysByCategoryByStateCompleted(this, new GetWebTipOfTheDaysByCategoryByStateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetWebTipOfTheDaysFromDateByCategoryByState", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataTable GetWebTipOfTheDaysFromDateByCategoryByState(short state, ApplicationType applicationType, long cutoffID, System.DateTime cutoffDate, string[] categories) {
            object[] results = this.Invoke("GetWebTipOfTheDaysFromDateByCategoryByState", new object[] {
                        state,
                        applicationType,
                        cutoffID,
                        cutoffDate,
                        categories});
            return ((System.Data.DataTable)(results[0]));
        }
        
        public void GetWebTipOfTheDaysFromDateByCategoryByStateAsync(short state, ApplicationType applicationType, long cutoffID, System.DateTime cutoffDate, string[] categories) {
            this.GetWebTipOfTheDaysFromDateByCategoryByStateAsync(state, applicationType, cutoffID, cutoffDate, categories, null);
        }
        
        public void GetWebTipOfTheDaysFromDateByCategoryByStateAsync(short state, ApplicationType applicationType, long cutoffID, System.DateTime cutoffDate, string[] categories, object userState) {
            if ((this.GetWebTipOfTheDaysFromDateByCategoryByStateOperationCompleted == null)) {
                this.GetWebTipOfTheDaysFromDateByCategoryByStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetWebTipOfTheDaysFromDateByCategoryByStateOperationCompleted);
            }
            this.InvokeAsync("GetWebTipOfTheDaysFromDateByCategoryByState", new object[] {
                        state,
                        applicationType,
                        cutoffID,
                        cutoffDate,
                        categories}, this.GetWebTipOfTheDaysFromDateByCategoryByStateOperationCompleted, userState);
        }
        
        private void OnGetWebTipOfTheDaysFromDateByCategoryByStateOperationCompleted(object arg) {
            if ((this.GetWebTipOfTheDaysFromDateByCategoryByStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetWebTipOfTheDaysFromDateByCategoryByStateCompleted(this, new GetWebTipOfTheDaysFromDateByCategoryByStateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetNumberOfWebTipOfTheDaysByCategoryByState", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetNumberOfWebTipOfTheDaysByCategoryByState(short state, ApplicationType applicationType, long cutoffID, string[] categories) {
            object[] results = this.Invoke("GetNumberOfWebTipOfTheDaysByCategoryByState", new object[] {
                        state,
                        applicationType,
                        cutoffID,
                        categories});
            return ((int)(results[0]));
        }
        
        public void GetNumberOfWebTipOfTheDaysByCategoryByStateAsync(short state, ApplicationType applicationType, long cutoffID, string[] categories) {
            this.GetNumberOfWebTipOfTheDaysByCategoryByStateAsync(state, applicationType, cutoffID, categories, null);
        }
        
        public void GetNumberOfWebTipOfTheDaysByCategoryByStateAsync(short state, ApplicationType applicationType, long cutoffID, string[] categories, object userState) {
            if ((this.GetNumberOfWebTipOfTheDaysByCategoryByStateOperationCompleted == null)) {
                this.GetNumberOfWebTipOfTheDaysByCategoryByStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNumberOfWebTipOfTheDaysByCategoryByStateOperationCompleted);
            }
            this.InvokeAsync("GetNumberOfWebTipOfTheDaysByCategoryByState", new object[] {
                        state,
                        applicationType,
                        cutoffID,
                        categories}, this.GetNumberOfWebTipOfTheDaysByCategoryByStateOperationCompleted, userState);
        }
        
        private void OnGetNumberOfWebTipOfTheDaysByCategoryByStateOperationCompleted(object arg) {
            if ((this.GetNumberOfWebTipOfTheDaysByCategoryByStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetNumberOfWebTipOfTheDaysByCategoryByStateCompleted(this, new GetNumberOfWebTipOfTheDaysByCategoryByStateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetNumberOfWebTipOfTheDaysFromDateByCategoryByState", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetNumberOfWebTipOfTheDaysFromDateByCategoryByState(short state, ApplicationType applicationType, long cutoffID, System.DateTime cutoffDate, string[] categories) {
            object[] results = this.Invoke("GetNumberOfWebTipOfTheDaysFromDateByCategoryByState", new object[] {
                        state,
                        applicationType,
                        cutoffID,
                        cutoffDate,
                        categories});
            return ((int)(results[0]));
        }
        
        public void GetNumberOfWebTipOfTheDaysFromDateByCategoryByStateAsync(short state, ApplicationType applicationType, long cutoffID, System.DateTime cutoffDate, string[] categories) {
            this.GetNumberOfWebTipOfTheDaysFromDateByCategoryByStateAsync(state, applicationType, cutoffID, cutoffDate, categories, null);
        }
        
        public void GetNumberOfWebTipOfTheDaysFromDateByCategoryByStateAsync(short state, ApplicationType applicationType, long cutoffID, System.DateTime cutoffDate, string[] categories, object userState) {
            if ((this.GetNumberOfWebTipOfTheDaysFromDateByCategoryByStateOperationCompleted == null)) {
                this.GetNumberOfWebTipOfTheDaysFromDateByCategoryByStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNumberOfWebTipOfTheDaysFromDateByCategoryByStateOperationCompleted);
            }
            this.InvokeAsync("GetNumberOfWebTipOfTheDaysFromDateByCategoryByState", new object[] {
                        state,
                        applicationType,
                        cutoffID,
                        cutoffDate,
                        categories}, this.GetNumberOfWebTipOfTheDaysFromDateByCategoryByStateOperationCompleted, userState);
        }
        
        private void OnGetNumberOfWebTipOfTheDaysFromDateByCategoryByStateOperationCompleted(object arg) {
            if ((this.GetNumberOfWebTipOfTheDaysFromDateByCategoryByStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetNumberOfWebTipOfTheDaysFromDateByCategoryByStateCompleted(this, new GetNumberOfWebTipOfTheDaysFromDateByCategoryByStateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetMinWebTipOfTheDaysOrderIDByCategoryByState", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long GetMinWebTipOfTheDaysOrderIDByCategoryByState(short state, ApplicationType applicationType, string[] categories) {
            object[] results = this.Invoke("GetMinWebTipOfTheDaysOrderIDByCategoryByState", new object[] {
                        state,
                        applicationType,
                        categories});
            return ((long)(results[0]));
        }
        
        public void GetMinWebTipOfTheDaysOrderIDByCategoryByStateAsync(short state, ApplicationType applicationType, string[] categories) {
            this.GetMinWebTipOfTheDaysOrderIDByCategoryByStateAsync(state, applicationType, categories, null);
        }
        
        public void GetMinWebTipOfTheDaysOrderIDByCategoryByStateAsync(short state, ApplicationType applicationType, string[] categories, object userState) {
            if ((this.GetMinWebTipOfTheDaysOrderIDByCategoryByStateOperationCompleted == null)) {
                this.GetMinWebTipOfTheDaysOrderIDByCategoryByStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMinWebTipOfTheDaysOrderIDByCategoryByStateOperationCompleted);
            }
            this.InvokeAsync("GetMinWebTipOfTheDaysOrderIDByCategoryByState", new object[] {
                        state,
                        applicationType,
                        categories}, this.GetMinWebTipOfTheDaysOrderIDByCategoryByStateOperationCompleted, userState);
        }
        
        private void OnGetMinWebTipOfTheDaysOrderIDByCategoryByStateOperationCompleted(object arg) {
            if ((this.GetMinWebTipOfTheDaysOrderIDByCategoryByStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMinWebTipOfTheDaysOrderIDByCategoryByStateCompleted(this, new GetMinWebTipOfTheDaysOrderIDByCategoryByStateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetMinWebTipOfTheDaysOrderIDFromDateByCategoryByState", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long GetMinWebTipOfTheDaysOrderIDFromDateByCategoryByState(short state, ApplicationType applicationType, System.DateTime cutoffDate, string[] categories) {
            object[] results = this.Invoke("GetMinWebTipOfTheDaysOrderIDFromDateByCategoryByState", new object[] {
                        state,
                        applicationType,
                        cutoffDate,
                        categories});
            return ((long)(results[0]));
        }
        
        public void GetMinWebTipOfTheDaysOrderIDFromDateByCategoryByStateAsync(short state, ApplicationType applicationType, System.DateTime cutoffDate, string[] categories) {
            this.GetMinWebTipOfTheDaysOrderIDFromDateByCategoryByStateAsync(state, applicationType, cutoffDate, categories, null);
        }
        
        public void GetMinWebTipOfTheDaysOrderIDFromDateByCategoryByStateAsync(short state, ApplicationType applicationType, System.DateTime cutoffDate, string[] categories, object userState) {
            if ((this.GetMinWebTipOfTheDaysOrderIDFromDateByCategoryByStateOperationCompleted == null)) {
                this.GetMinWebTipOfTheDaysOrderIDFromDateByCategoryByStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMinWebTipOfTheDaysOrderIDFromDateByCategoryByStateOperationCompleted);
            }
            this.InvokeAsync("GetMinWebTipOfTheDaysOrderIDFromDateByCategoryByState", new object[] {
                        state,
                        applicationType,
                        cutoffDate,
                        categories}, this.GetMinWebTipOfTheDaysOrderIDFromDateByCategoryByStateOperationCompleted, userState);
        }
        
        private void OnGetMinWebTipOfTheDaysOrderIDFromDateByCategoryByStateOperationCompleted(object arg) {
            if ((this.GetMinWebTipOfTheDaysOrderIDFromDateByCategoryByStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMinWebTipOfTheDaysOrderIDFromDateByCategoryByStateCompleted(this, new GetMinWebTipOfTheDaysOrderIDFromDateByCategoryByStateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetMaxWebTipOfTheDaysOrderIDByCategoryByState", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long GetMaxWebTipOfTheDaysOrderIDByCategoryByState(short state, ApplicationType applicationType, string[] categories) {
            object[] results = this.Invoke("GetMaxWebTipOfTheDaysOrderIDByCategoryByState", new object[] {
                        state,
                        applicationType,
                        categories});
            return ((long)(results[0]));
        }
        
        public void GetMaxWebTipOfTheDaysOrderIDByCategoryByStateAsync(short state, ApplicationType applicationType, string[] categories) {
            this.GetMaxWebTipOfTheDaysOrderIDByCategoryByStateAsync(state, applicationType, categories, null);
        }
        
        public void GetMaxWebTipOfTheDaysOrderIDByCategoryByStateAsync(short state, ApplicationType applicationType, string[] categories, object userState) {
            if ((this.GetMaxWebTipOfTheDaysOrderIDByCategoryByStateOperationCompleted == null)) {
                this.GetMaxWebTipOfTheDaysOrderIDByCategoryByStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMaxWebTipOfTheDaysOrderIDByCategoryByStateOperationCompleted);
            }
            this.InvokeAsync("GetMaxWebTipOfTheDaysOrderIDByCategoryByState", new object[] {
                        state,
                        applicationType,
                        categories}, this.GetMaxWebTipOfTheDaysOrderIDByCategoryByStateOperationCompleted, userState);
        }
        
        private void OnGetMaxWebTipOfTheDaysOrderIDByCategoryByStateOperationCompleted(object arg) {
            if ((this.GetMaxWebTipOfTheDaysOrderIDByCategoryByStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMaxWebTipOfTheDaysOrderIDByCategoryByStateCompleted(this, new GetMaxWebTipOfTheDaysOrderIDByCategoryByStateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetMaxWebTipOfTheDaysOrderIDFromDateByCategoryByState", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long GetMaxWebTipOfTheDaysOrderIDFromDateByCategoryByState(short state, ApplicationType applicationType, System.DateTime cutoffDate, string[] categories) {
            object[] results = this.Invoke("GetMaxWebTipOfTheDaysOrderIDFromDateByCategoryByState", new object[] {
                        state,
                        applicationType,
                        cutoffDate,
                        categories});
            return ((long)(results[0]));
        }
        
        public void GetMaxWebTipOfTheDaysOrderIDFromDateByCategoryByStateAsync(short state, ApplicationType applicationType, System.DateTime cutoffDate, string[] categories) {
            this.GetMaxWebTipOfTheDaysOrderIDFromDateByCategoryByStateAsync(state, applicationType, cutoffDate, categories, null);
        }
        
        public void GetMaxWebTipOfTheDaysOrderIDFromDateByCategoryByStateAsync(short state, ApplicationType applicationType, System.DateTime cutoffDate, string[] categories, object userState) {
            if ((this.GetMaxWebTipOfTheDaysOrderIDFromDateByCategoryByStateOperationCompleted == null)) {
                this.GetMaxWebTipOfTheDaysOrderIDFromDateByCategoryByStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMaxWebTipOfTheDaysOrderIDFromDateByCategoryByStateOperationCompleted);
            }
            this.InvokeAsync("GetMaxWebTipOfTheDaysOrderIDFromDateByCategoryByState", new object[] {
                        state,
                        applicationType,
                        cutoffDate,
                        categories}, this.GetMaxWebTipOfTheDaysOrderIDFromDateByCategoryByStateOperationCompleted, userState);
        }
        
        private void OnGetMaxWebTipOfTheDaysOrderIDFromDateByCategoryByStateOperationCompleted(object arg) {
            if ((this.GetMaxWebTipOfTheDaysOrderIDFromDateByCategoryByStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMaxWebTipOfTheDaysOrderIDFromDateByCategoryByStateCompleted(this, new GetMaxWebTipOfTheDaysOrderIDFromDateByCategoryByStateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetImportantNumberOfWebTipOfTheDaysByState", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetImportantNumberOfWebTipOfTheDaysByState(short state, ApplicationType applicationType, long cutoffID) {
            object[] results = this.Invoke("GetImportantNumberOfWebTipOfTheDaysByState", new object[] {
                        state,
                        applicationType,
                        cutoffID});
            return ((int)(results[0]));
        }
        
        public void GetImportantNumberOfWebTipOfTheDaysByStateAsync(short state, ApplicationType applicationType, long cutoffID) {
            this.GetImportantNumberOfWebTipOfTheDaysByStateAsync(state, applicationType, cutoffID, null);
        }
        
        public void GetImportantNumberOfWebTipOfTheDaysByStateAsync(short state, ApplicationType applicationType, long cutoffID, object userState) {
            if ((this.GetImportantNumberOfWebTipOfTheDaysByStateOperationCompleted == null)) {
                this.GetImportantNumberOfWebTipOfTheDaysByStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetImportantNumberOfWebTipOfTheDaysByStateOperationCompleted);
            }
            this.InvokeAsync("GetImportantNumberOfWebTipOfTheDaysByState", new object[] {
                        state,
                        applicationType,
                        cutoffID}, this.GetImportantNumberOfWebTipOfTheDaysByStateOperationCompleted, userState);
        }
        
        private void OnGetImportantNumberOfWebTipOfTheDaysByStateOperationCompleted(object arg) {
            if ((this.GetImportantNumberOfWebTipOfTheDaysByStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetImportantNumberOfWebTipOfTheDaysByStateCompleted(this, new GetImportantNumberOfWebTipOfTheDaysByStateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetImportantMinWebTipOfTheDaysOrderIDByState", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long GetImportantMinWebTipOfTheDaysOrderIDByState(short state, ApplicationType applicationType, long cutoffID) {
            object[] results = this.Invoke("GetImportantMinWebTipOfTheDaysOrderIDByState", new object[] {
                        state,
                        applicationType,
                        cutoffID});
            return ((long)(results[0]));
        }
        
        public void GetImportantMinWebTipOfTheDaysOrderIDByStateAsync(short state, ApplicationType applicationType, long cutoffID) {
            this.GetImportantMinWebTipOfTheDaysOrderIDByStateAsync(state, applicationType, cutoffID, null);
        }
        
        public void GetImportantMinWebTipOfTheDaysOrderIDByStateAsync(short state, ApplicationType applicationType, long cutoffID, object userState) {
            if ((this.GetImportantMinWebTipOfTheDaysOrderIDByStateOperationCompleted == null)) {
                this.GetImportantMinWebTipOfTheDaysOrderIDByStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetImportantMinWebTipOfTheDaysOrderIDByStateOperationCompleted);
            }
            this.InvokeAsync("GetImportantMinWebTipOfTheDaysOrderIDByState", new object[] {
                        state,
                        applicationType,
                        cutoffID}, this.GetImportantMinWebTipOfTheDaysOrderIDByStateOperationCompleted, userState);
        }
        
        private void OnGetImportantMinWebTipOfTheDaysOrderIDByStateOperationCompleted(object arg) {
            if ((this.GetImportantMinWebTipOfTheDaysOrderIDByStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetImportantMinWebTipOfTheDaysOrderIDByStateCompleted(this, new GetImportantMinWebTipOfTheDaysOrderIDByStateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/GetImportantMaxWebTipOfTheDaysOrderIDByState", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long GetImportantMaxWebTipOfTheDaysOrderIDByState(short state, ApplicationType applicationType, long cutoffID) {
            object[] results = this.Invoke("GetImportantMaxWebTipOfTheDaysOrderIDByState", new object[] {
                        state,
                        applicationType,
                        cutoffID});
            return ((long)(results[0]));
        }
        
        public void GetImportantMaxWebTipOfTheDaysOrderIDByStateAsync(short state, ApplicationType applicationType, long cutoffID) {
            this.GetImportantMaxWebTipOfTheDaysOrderIDByStateAsync(state, applicationType, cutoffID, null);
        }
        
        public void GetImportantMaxWebTipOfTheDaysOrderIDByStateAsync(short state, ApplicationType applicationType, long cutoffID, object userState) {
            if ((this.GetImportantMaxWebTipOfTheDaysOrderIDByStateOperationCompleted == null)) {
                this.GetImportantMaxWebTipOfTheDaysOrderIDByStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetImportantMaxWebTipOfTheDaysOrderIDByStateOperationCompleted);
            }
            this.InvokeAsync("GetImportantMaxWebTipOfTheDaysOrderIDByState", new object[] {
                        state,
                        applicationType,
                        cutoffID}, this.GetImportantMaxWebTipOfTheDaysOrderIDByStateOperationCompleted, userState);
        }
        
        private void OnGetImportantMaxWebTipOfTheDaysOrderIDByStateOperationCompleted(object arg) {
            if ((this.GetImportantMaxWebTipOfTheDaysOrderIDByStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetImportantMaxWebTipOfTheDaysOrderIDByStateCompleted(this, new GetImportantMaxWebTipOfTheDaysOrderIDByStateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/SendWebResolutionInfo", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SendWebResolutionInfo(ApplicationType applicationType, string identifier, string resolutionString, int numMonitors, string unitName, System.DateTime versionDate) {
            this.Invoke("SendWebResolutionInfo", new object[] {
                        applicationType,
                        identifier,
                        resolutionString,
                        numMonitors,
                        unitName,
                        versionDate});
        }
        
        public void SendWebResolutionInfoAsync(ApplicationType applicationType, string identifier, string resolutionString, int numMonitors, string unitName, System.DateTime versionDate) {
            this.SendWebResolutionInfoAsync(applicationType, identifier, resolutionString, numMonitors, unitName, versionDate, null);
        }
        
        public void SendWebResolutionInfoAsync(ApplicationType applicationType, string identifier, string resolutionString, int numMonitors, string unitName, System.DateTime versionDate, object userState) {
            if ((this.SendWebResolutionInfoOperationCompleted == null)) {
                this.SendWebResolutionInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendWebResolutionInfoOperationCompleted);
            }
            this.InvokeAsync("SendWebResolutionInfo", new object[] {
                        applicationType,
                        identifier,
                        resolutionString,
                        numMonitors,
                        unitName,
                        versionDate}, this.SendWebResolutionInfoOperationCompleted, userState);
        }
        
        private void OnSendWebResolutionInfoOperationCompleted(object arg) {
            if ((this.SendWebResolutionInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendWebResolutionInfoCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/SendProgramUpdateInfo", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SendProgramUpdateInfo(ApplicationType applicationType, string unitName, System.DateTime currentVersionDate, System.DateTime updateVersionDate) {
            this.Invoke("SendProgramUpdateInfo", new object[] {
                        applicationType,
                        unitName,
                        currentVersionDate,
                        updateVersionDate});
        }
        
        public void SendProgramUpdateInfoAsync(ApplicationType applicationType, string unitName, System.DateTime currentVersionDate, System.DateTime updateVersionDate) {
            this.SendProgramUpdateInfoAsync(applicationType, unitName, currentVersionDate, updateVersionDate, null);
        }
        
        public void SendProgramUpdateInfoAsync(ApplicationType applicationType, string unitName, System.DateTime currentVersionDate, System.DateTime updateVersionDate, object userState) {
            if ((this.SendProgramUpdateInfoOperationCompleted == null)) {
                this.SendProgramUpdateInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendProgramUpdateInfoOperationCompleted);
            }
            this.InvokeAsync("SendProgramUpdateInfo", new object[] {
                        applicationType,
                        unitName,
                        currentVersionDate,
                        updateVersionDate}, this.SendProgramUpdateInfoOperationCompleted, userState);
        }
        
        private void OnSendProgramUpdateInfoOperationCompleted(object arg) {
            if ((this.SendProgramUpdateInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendProgramUpdateInfoCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/SendWebSqlVersionInfo", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SendWebSqlVersionInfo(ApplicationType applicationType, string identifier, string adminSqlString, string programSqlString, string unitName, System.DateTime versionDate) {
            this.Invoke("SendWebSqlVersionInfo", new object[] {
                        applicationType,
                        identifier,
                        adminSqlString,
                        programSqlString,
                        unitName,
                        versionDate});
        }
        
        public void SendWebSqlVersionInfoAsync(ApplicationType applicationType, string identifier, string adminSqlString, string programSqlString, string unitName, System.DateTime versionDate) {
            this.SendWebSqlVersionInfoAsync(applicationType, identifier, adminSqlString, programSqlString, unitName, versionDate, null);
        }
        
        public void SendWebSqlVersionInfoAsync(ApplicationType applicationType, string identifier, string adminSqlString, string programSqlString, string unitName, System.DateTime versionDate, object userState) {
            if ((this.SendWebSqlVersionInfoOperationCompleted == null)) {
                this.SendWebSqlVersionInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendWebSqlVersionInfoOperationCompleted);
            }
            this.InvokeAsync("SendWebSqlVersionInfo", new object[] {
                        applicationType,
                        identifier,
                        adminSqlString,
                        programSqlString,
                        unitName,
                        versionDate}, this.SendWebSqlVersionInfoOperationCompleted, userState);
        }
        
        private void OnSendWebSqlVersionInfoOperationCompleted(object arg) {
            if ((this.SendWebSqlVersionInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendWebSqlVersionInfoCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/SendWebSqlVersionInfoWithEdition", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SendWebSqlVersionInfoWithEdition(ApplicationType applicationType, string identifier, string adminSqlString, string programSqlString, string adminEdition, string programEdition, string unitName, System.DateTime versionDate) {
            this.Invoke("SendWebSqlVersionInfoWithEdition", new object[] {
                        applicationType,
                        identifier,
                        adminSqlString,
                        programSqlString,
                        adminEdition,
                        programEdition,
                        unitName,
                        versionDate});
        }
        
        public void SendWebSqlVersionInfoWithEditionAsync(ApplicationType applicationType, string identifier, string adminSqlString, string programSqlString, string adminEdition, string programEdition, string unitName, System.DateTime versionDate) {
            this.SendWebSqlVersionInfoWithEditionAsync(applicationType, identifier, adminSqlString, programSqlString, adminEdition, programEdition, unitName, versionDate, null);
        }
        
        public void SendWebSqlVersionInfoWithEditionAsync(ApplicationType applicationType, string identifier, string adminSqlString, string programSqlString, string adminEdition, string programEdition, string unitName, System.DateTime versionDate, object userState) {
            if ((this.SendWebSqlVersionInfoWithEditionOperationCompleted == null)) {
                this.SendWebSqlVersionInfoWithEditionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendWebSqlVersionInfoWithEditionOperationCompleted);
            }
            this.InvokeAsync("SendWebSqlVersionInfoWithEdition", new object[] {
                        applicationType,
                        identifier,
                        adminSqlString,
                        programSqlString,
                        adminEdition,
                        programEdition,
                        unitName,
                        versionDate}, this.SendWebSqlVersionInfoWithEditionOperationCompleted, userState);
        }
        
        private void OnSendWebSqlVersionInfoWithEditionOperationCompleted(object arg) {
            if ((this.SendWebSqlVersionInfoWithEditionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendWebSqlVersionInfoWithEditionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/SendWebOsVersion", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SendWebOsVersion(ApplicationType applicationType, string identifier, string osVersion, string unitName, System.DateTime versionDate) {
            this.Invoke("SendWebOsVersion", new object[] {
                        applicationType,
                        identifier,
                        osVersion,
                        unitName,
                        versionDate});
        }
        
        public void SendWebOsVersionAsync(ApplicationType applicationType, string identifier, string osVersion, string unitName, System.DateTime versionDate) {
            this.SendWebOsVersionAsync(applicationType, identifier, osVersion, unitName, versionDate, null);
        }
        
        public void SendWebOsVersionAsync(ApplicationType applicationType, string identifier, string osVersion, string unitName, System.DateTime versionDate, object userState) {
            if ((this.SendWebOsVersionOperationCompleted == null)) {
                this.SendWebOsVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendWebOsVersionOperationCompleted);
            }
            this.InvokeAsync("SendWebOsVersion", new object[] {
                        applicationType,
                        identifier,
                        osVersion,
                        unitName,
                        versionDate}, this.SendWebOsVersionOperationCompleted, userState);
        }
        
        private void OnSendWebOsVersionOperationCompleted(object arg) {
            if ((this.SendWebOsVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendWebOsVersionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/SendMmsvpInstallationStatus", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SendMmsvpInstallationStatus(string unitName, string server, string databaseName, int installed, int migrated) {
            this.Invoke("SendMmsvpInstallationStatus", new object[] {
                        unitName,
                        server,
                        databaseName,
                        installed,
                        migrated});
        }
        
        public void SendMmsvpInstallationStatusAsync(string unitName, string server, string databaseName, int installed, int migrated) {
            this.SendMmsvpInstallationStatusAsync(unitName, server, databaseName, installed, migrated, null);
        }
        
        public void SendMmsvpInstallationStatusAsync(string unitName, string server, string databaseName, int installed, int migrated, object userState) {
            if ((this.SendMmsvpInstallationStatusOperationCompleted == null)) {
                this.SendMmsvpInstallationStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendMmsvpInstallationStatusOperationCompleted);
            }
            this.InvokeAsync("SendMmsvpInstallationStatus", new object[] {
                        unitName,
                        server,
                        databaseName,
                        installed,
                        migrated}, this.SendMmsvpInstallationStatusOperationCompleted, userState);
        }
        
        private void OnSendMmsvpInstallationStatusOperationCompleted(object arg) {
            if ((this.SendMmsvpInstallationStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendMmsvpInstallationStatusCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://log.calledor.example/SendEmailServiceData", RequestNamespace="http://log.calledor.example/", ResponseNamespace="http://log.calledor.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SendEmailServiceData(string identifier, string unitName, int applicationType, string emailServiceServer, string version) {
            this.Invoke("SendEmailServiceData", new object[] {
                        identifier,
                        unitName,
                        applicationType,
                        emailServiceServer,
                        version});
        }
        
        public void SendEmailServiceDataAsync(string identifier, string unitName, int applicationType, string emailServiceServer, string version) {
            this.SendEmailServiceDataAsync(identifier, unitName, applicationType, emailServiceServer, version, null);
        }
        
        public void SendEmailServiceDataAsync(string identifier, string unitName, int applicationType, string emailServiceServer, string version, object userState) {
            if ((this.SendEmailServiceDataOperationCompleted == null)) {
                this.SendEmailServiceDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendEmailServiceDataOperationCompleted);
            }
            this.InvokeAsync("SendEmailServiceData", new object[] {
                        identifier,
                        unitName,
                        applicationType,
                        emailServiceServer,
                        version}, this.SendEmailServiceDataOperationCompleted, userState);
        }
        
        private void OnSendEmailServiceDataOperationCompleted(object arg) {
            if ((this.SendEmailServiceDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendEmailServiceDataCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}

#pragma warning restore 1591
