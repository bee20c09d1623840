#pragma warning disable 1591

namespace DraneTia.Ralrenex.RalrenexWebService {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class DocumentServicesPortTypeClient : System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>, DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType {
        
        private System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.BeginOperationDelegate onBegingetBankStatementDelegate;
        
        private System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.EndOperationDelegate onEndgetBankStatementDelegate;
        
        private System.Threading.SendOrPostCallback ongetBankStatementCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.BeginOperationDelegate onBegingetDocumentObjDelegate;
        
        private System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.EndOperationDelegate onEndgetDocumentObjDelegate;
        
        private System.Threading.SendOrPostCallback ongetDocumentObjCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.BeginOperationDelegate onBegingetConvertedDocumentInstanceDelegate;
        
        private System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.EndOperationDelegate onEndgetConvertedDocumentInstanceDelegate;
        
        private System.Threading.SendOrPostCallback ongetConvertedDocumentInstanceCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.BeginOperationDelegate onBegingetDocumentCountByStatusDelegate;
        
        private System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.EndOperationDelegate onEndgetDocumentCountByStatusDelegate;
        
        private System.Threading.SendOrPostCallback ongetDocumentCountByStatusCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.BeginOperationDelegate onBegingetDocumentListDelegate;
        
        private System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.EndOperationDelegate onEndgetDocumentListDelegate;
        
        private System.Threading.SendOrPostCallback ongetDocumentListCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.BeginOperationDelegate onBegingetTransactionDetailsDelegate;
        
        private System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.EndOperationDelegate onEndgetTransactionDetailsDelegate;
        
        private System.Threading.SendOrPostCallback ongetTransactionDetailsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.BeginOperationDelegate onBegingetYsbProcessDocumentsDelegate;
        
        private System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.EndOperationDelegate onEndgetYsbProcessDocumentsDelegate;
        
        private System.Threading.SendOrPostCallback ongetYsbProcessDocumentsCompletedDelegate;
        
        private System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.BeginOperationDelegate onBegingetDocumentDelegate;
        
        private System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.EndOperationDelegate onEndgetDocumentDelegate;
        
        private System.Threading.SendOrPostCallback ongetDocumentCompletedDelegate;
        
        public DocumentServicesPortTypeClient() {
        }
        
        public DocumentServicesPortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public DocumentServicesPortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DocumentServicesPortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DocumentServicesPortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public event System.EventHandler<getBankStatementCompletedEventArgs> getBankStatementCompleted;
        
        public event System.EventHandler<getDocumentObjCompletedEventArgs> getDocumentObjCompleted;
        
        public event System.EventHandler<getConvertedDocumentInstanceCompletedEventArgs> getConvertedDocumentInstanceCompleted;
        
        public event System.EventHandler<getDocumentCountByStatusCompletedEventArgs> getDocumentCountByStatusCompleted;
        
        public event System.EventHandler<getDocumentListCompletedEventArgs> getDocumentListCompleted;
        
        public event System.EventHandler<getTransactionDetailsCompletedEventArgs> getTransactionDetailsCompleted;
        
        public event System.EventHandler<getYsbProcessDocumentsCompletedEventArgs> getYsbProcessDocumentsCompleted;
        
        public event System.EventHandler<getDocumentCompletedEventArgs> getDocumentCompleted;
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Ralrenex.RalrenexWebService.getBankStatementResponse DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType.getBankStatement(DraneTia.Ralrenex.RalrenexWebService.getBankStatementRequest1 request) {
            return base.Channel.getBankStatement(request);
        }
        
        public DraneTia.Ralrenex.RalrenexWebService.GetBankStatementResult getBankStatement(DraneTia.Ralrenex.RalrenexWebService.GetBankStatementRequest request) {
            DraneTia.Ralrenex.RalrenexWebService.getBankStatementRequest1 inValue = new DraneTia.Ralrenex.RalrenexWebService.getBankStatementRequest1();
            inValue.request = request;
            DraneTia.Ralrenex.RalrenexWebService.getBankStatementResponse retVal = ((DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType)(this)).getBankStatement(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType.BegingetBankStatement(DraneTia.Ralrenex.RalrenexWebService.getBankStatementRequest1 request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetBankStatement(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetBankStatement(DraneTia.Ralrenex.RalrenexWebService.GetBankStatementRequest request, System.AsyncCallback callback, object asyncState) {
            DraneTia.Ralrenex.RalrenexWebService.getBankStatementRequest1 inValue = new DraneTia.Ralrenex.RalrenexWebService.getBankStatementRequest1();
            inValue.request = request;
            return ((DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType)(this)).BegingetBankStatement(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Ralrenex.RalrenexWebService.getBankStatementResponse DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType.EndgetBankStatement(System.IAsyncResult result) {
            return base.Channel.EndgetBankStatement(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DraneTia.Ralrenex.RalrenexWebService.GetBankStatementResult EndgetBankStatement(System.IAsyncResult result) {
            DraneTia.Ralrenex.RalrenexWebService.getBankStatementResponse retVal = ((DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType)(this)).EndgetBankStatement(result);
            return retVal.@return;
        }
        
        private System.IAsyncResult OnBegingetBankStatement(object[] inValues, System.AsyncCallback callback, object asyncState) {
            DraneTia.Ralrenex.RalrenexWebService.GetBankStatementRequest request = ((DraneTia.Ralrenex.RalrenexWebService.GetBankStatementRequest)(inValues[0]));
            return this.BegingetBankStatement(request, callback, asyncState);
        }
        
        private object[] OnEndgetBankStatement(System.IAsyncResult result) {
            DraneTia.Ralrenex.RalrenexWebService.GetBankStatementResult retVal = this.EndgetBankStatement(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetBankStatementCompleted(object state) {
            if ((this.getBankStatementCompleted != null)) {
                System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.InvokeAsyncCompletedEventArgs)(state));
                this.getBankStatementCompleted(this, new getBankStatementCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getBankStatementAsync(DraneTia.Ralrenex.RalrenexWebService.GetBankStatementRequest request) {
            this.getBankStatementAsync(request, null);
        }
        
        public void getBankStatementAsync(DraneTia.Ralrenex.RalrenexWebService.GetBankStatementRequest request, object userState) {
            if ((this.onBegingetBankStatementDelegate == null)) {
                this.onBegingetBankStatementDelegate = new System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.BeginOperationDelegate(this.OnBegingetBankStatement);
            }
            if ((this.onEndgetBankStatementDelegate == null)) {
                this.onEndgetBankStatementDelegate = new System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.EndOperationDelegate(this.OnEndgetBankStatement);
            }
            if ((this.ongetBankStatementCompletedDelegate == null)) {
                this.ongetBankStatementCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetBankStatementCompleted);
            }
            base.InvokeAsync(this.onBegingetBankStatementDelegate, new object[] {
                        request}, this.onEndgetBankStatementDelegate, this.ongetBankStatementCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Ralrenex.RalrenexWebService.getDocumentObjResponse DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType.getDocumentObj(DraneTia.Ralrenex.RalrenexWebService.getDocumentObjRequest request) {
            return base.Channel.getDocumentObj(request);
        }
        
        public DraneTia.Ralrenex.RalrenexWebService.DocumentDetailsVO getDocumentObj(string apiKey, string documentId) {
            DraneTia.Ralrenex.RalrenexWebService.getDocumentObjRequest inValue = new DraneTia.Ralrenex.RalrenexWebService.getDocumentObjRequest();
            inValue.apiKey = apiKey;
            inValue.documentId = documentId;
            DraneTia.Ralrenex.RalrenexWebService.getDocumentObjResponse retVal = ((DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType)(this)).getDocumentObj(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType.BegingetDocumentObj(DraneTia.Ralrenex.RalrenexWebService.getDocumentObjRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetDocumentObj(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetDocumentObj(string apiKey, string documentId, System.AsyncCallback callback, object asyncState) {
            DraneTia.Ralrenex.RalrenexWebService.getDocumentObjRequest inValue = new DraneTia.Ralrenex.RalrenexWebService.getDocumentObjRequest();
            inValue.apiKey = apiKey;
            inValue.documentId = documentId;
            return ((DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType)(this)).BegingetDocumentObj(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Ralrenex.RalrenexWebService.getDocumentObjResponse DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType.EndgetDocumentObj(System.IAsyncResult result) {
            return base.Channel.EndgetDocumentObj(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DraneTia.Ralrenex.RalrenexWebService.DocumentDetailsVO EndgetDocumentObj(System.IAsyncResult result) {
            DraneTia.Ralrenex.RalrenexWebService.getDocumentObjResponse retVal = ((DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType)(this)).EndgetDocumentObj(result);
            return retVal.@return;
        }
        
        private System.IAsyncResult OnBegingetDocumentObj(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string apiKey = ((string)(inValues[0]));
            string documentId = ((string)(inValues[1]));
            return this.BegingetDocumentObj(apiKey, documentId, callback, asyncState);
        }
        
        private object[] OnEndgetDocumentObj(System.IAsyncResult result) {
            DraneTia.Ralrenex.RalrenexWebService.DocumentDetailsVO retVal = this.EndgetDocumentObj(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetDocumentObjCompleted(object state) {
            if ((this.getDocumentObjCompleted != null)) {
                System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.InvokeAsyncCompletedEventArgs)(state));
                this.getDocumentObjCompleted(this, new getDocumentObjCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getDocumentObjAsync(string apiKey, string documentId) {
            this.getDocumentObjAsync(apiKey, documentId, null);
        }
        
        public void getDocumentObjAsync(string apiKey, string documentId, object userState) {
            if ((this.onBegingetDocumentObjDelegate == null)) {
                this.onBegingetDocumentObjDelegate = new System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.BeginOperationDelegate(this.OnBegingetDocumentObj);
            }
            if ((this.onEndgetDocumentObjDelegate == null)) {
                this.onEndgetDocumentObjDelegate = new System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.EndOperationDelegate(this.OnEndgetDocumentObj);
            }
            if ((this.ongetDocumentObjCompletedDelegate == null)) {
                this.ongetDocumentObjCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetDocumentObjCompleted);
            }
            base.InvokeAsync(this.onBegingetDocumentObjDelegate, new object[] {
                        apiKey,
                        documentId}, this.onEndgetDocumentObjDelegate, this.ongetDocumentObjCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Ralrenex.RalrenexWebService.getConvertedDocumentInstanceResponse DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType.getConvertedDocumentInstance(DraneTia.Ralrenex.RalrenexWebService.getConvertedDocumentInstanceRequest request) {
            return base.Channel.getConvertedDocumentInstance(request);
        }
        
        public DraneTia.Ralrenex.RalrenexWebService.DocumentInstanceResult getConvertedDocumentInstance(string apiKey, string documentId) {
            DraneTia.Ralrenex.RalrenexWebService.getConvertedDocumentInstanceRequest inValue = new DraneTia.Ralrenex.RalrenexWebService.getConvertedDocumentInstanceRequest();
            inValue.apiKey = apiKey;
            inValue.documentId = documentId;
            DraneTia.Ralrenex.RalrenexWebService.getConvertedDocumentInstanceResponse retVal = ((DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType)(this)).getConvertedDocumentInstance(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType.BegingetConvertedDocumentInstance(DraneTia.Ralrenex.RalrenexWebService.getConvertedDocumentInstanceRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetConvertedDocumentInstance(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetConvertedDocumentInstance(string apiKey, string documentId, System.AsyncCallback callback, object asyncState) {
            DraneTia.Ralrenex.RalrenexWebService.getConvertedDocumentInstanceRequest inValue = new DraneTia.Ralrenex.RalrenexWebService.getConvertedDocumentInstanceRequest();
            inValue.apiKey = apiKey;
            inValue.documentId = documentId;
            return ((DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType)(this)).BegingetConvertedDocumentInstance(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Ralrenex.RalrenexWebService.getConvertedDocumentInstanceResponse DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType.EndgetConvertedDocumentInstance(System.IAsyncResult result) {
            return base.Channel.EndgetConvertedDocumentInstance(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DraneTia.Ralrenex.RalrenexWebService.DocumentInstanceResult EndgetConvertedDocumentInstance(System.IAsyncResult result) {
            DraneTia.Ralrenex.RalrenexWebService.getConvertedDocumentInstanceResponse retVal = ((DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType)(this)).EndgetConvertedDocumentInstance(result);
            return retVal.@return;
        }
        
        private System.IAsyncResult OnBegingetConvertedDocumentInstance(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string apiKey = ((string)(inValues[0]));
            string documentId = ((string)(inValues[1]));
            return this.BegingetConvertedDocumentInstance(apiKey, documentId, callback, asyncState);
        }
        
        private object[] OnEndgetConvertedDocumentInstance(System.IAsyncResult result) {
            DraneTia.Ralrenex.RalrenexWebService.DocumentInstanceResult retVal = this.EndgetConvertedDocumentInstance(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetConvertedDocumentInstanceCompleted(object state) {
            if ((this.getConvertedDocumentInstanceCompleted != null)) {
                System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.InvokeAsyncCompletedEventArgs)(state));
                this.getConvertedDocumentInstanceCompleted(this, new getConvertedDocumentInstanceCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getConvertedDocumentInstanceAsync(string apiKey, string documentId) {
            this.getConvertedDocumentInstanceAsync(apiKey, documentId, null);
        }
        
        public void getConvertedDocumentInstanceAsync(string apiKey, string documentId, object userState) {
            if ((this.onBegingetConvertedDocumentInstanceDelegate == null)) {
                this.onBegingetConvertedDocumentInstanceDelegate = new System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.BeginOperationDelegate(this.OnBegingetConvertedDocumentInstance);
            }
            if ((this.onEndgetConvertedDocumentInstanceDelegate == null)) {
                this.onEndgetConvertedDocumentInstanceDelegate = new System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.EndOperationDelegate(this.OnEndgetConvertedDocumentInstance);
            }
            if ((this.ongetConvertedDocumentInstanceCompletedDelegate == null)) {
                this.ongetConvertedDocumentInstanceCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetConvertedDocumentInstanceCompleted);
            }
            base.InvokeAsync(this.onBegingetConvertedDocumentInstanceDelegate, new object[] {
                        apiKey,
                        documentId}, this.onEndgetConvertedDocumentInstanceDelegate, this.ongetConvertedDocumentInstanceCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Ralrenex.RalrenexWebService.getDocumentCountByStatusResponse DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType.getDocumentCountByStatus(DraneTia.Ralrenex.RalrenexWebService.getDocumentCountByStatusRequest request) {
            return base.Channel.getDocumentCountByStatus(request);
        }
        
        public string getDocumentCountByStatus(DraneTia.Ralrenex.RalrenexWebService.GetDocumentCountRequestType requestType) {
            DraneTia.Ralrenex.RalrenexWebService.getDocumentCountByStatusRequest inValue = new DraneTia.Ralrenex.RalrenexWebService.getDocumentCountByStatusRequest();
            inValue.requestType = requestType;
            DraneTia.Ralrenex.RalrenexWebService.getDocumentCountByStatusResponse retVal = ((DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType)(this)).getDocumentCountByStatus(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType.BegingetDocumentCountByStatus(DraneTia.Ralrenex.RalrenexWebService.getDocumentCountByStatusRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetDocumentCountByStatus(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetDocumentCountByStatus(DraneTia.Ralrenex.RalrenexWebService.GetDocumentCountRequestType requestType, System.AsyncCallback callback, object asyncState) {
            DraneTia.Ralrenex.RalrenexWebService.getDocumentCountByStatusRequest inValue = new DraneTia.Ralrenex.RalrenexWebService.getDocumentCountByStatusRequest();
            inValue.requestType = requestType;
            return ((DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType)(this)).BegingetDocumentCountByStatus(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Ralrenex.RalrenexWebService.getDocumentCountByStatusResponse DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType.EndgetDocumentCountByStatus(System.IAsyncResult result) {
            return base.Channel.EndgetDocumentCountByStatus(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string EndgetDocumentCountByStatus(System.IAsyncResult result) {
            DraneTia.Ralrenex.RalrenexWebService.getDocumentCountByStatusResponse retVal = ((DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType)(this)).EndgetDocumentCountByStatus(result);
            return retVal.@return;
        }
        
        private System.IAsyncResult OnBegingetDocumentCountByStatus(object[] inValues, System.AsyncCallback callback, object asyncState) {
            DraneTia.Ralrenex.RalrenexWebService.GetDocumentCountRequestType requestType = ((DraneTia.Ralrenex.RalrenexWebService.GetDocumentCountRequestType)(inValues[0]));
            return this.BegingetDocumentCountByStatus(requestType, callback, asyncState);
        }
        
        private object[] OnEndgetDocumentCountByStatus(System.IAsyncResult result) {
            string retVal = this.EndgetDocumentCountByStatus(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetDocumentCountByStatusCompleted(object state) {
            if ((this.getDocumentCountByStatusCompleted != null)) {
                System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.InvokeAsyncCompletedEventArgs)(state));
                this.getDocumentCountByStatusCompleted(this, new getDocumentCountByStatusCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getDocumentCountByStatusAsync(DraneTia.Ralrenex.RalrenexWebService.GetDocumentCountRequestType requestType) {
            this.getDocumentCountByStatusAsync(requestType, null);
        }
        
        public void getDocumentCountByStatusAsync(DraneTia.Ralrenex.RalrenexWebService.GetDocumentCountRequestType requestType, object userState) {
            if ((this.onBegingetDocumentCountByStatusDelegate == null)) {
                this.onBegingetDocumentCountByStatusDelegate = new System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.BeginOperationDelegate(this.OnBegingetDocumentCountByStatus);
            }
            if ((this.onEndgetDocumentCountByStatusDelegate == null)) {
                this.onEndgetDocumentCountByStatusDelegate = new System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.EndOperationDelegate(this.OnEndgetDocumentCountByStatus);
            }
            if ((this.ongetDocumentCountByStatusCompletedDelegate == null)) {
                this.ongetDocumentCountByStatusCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetDocumentCountByStatusCompleted);
            }
            base.InvokeAsync(this.onBegingetDocumentCountByStatusDelegate, new object[] {
                        requestType}, this.onEndgetDocumentCountByStatusDelegate, this.ongetDocumentCountByStatusCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Ralrenex.RalrenexWebService.getDocumentListResponse DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType.getDocumentList(DraneTia.Ralrenex.RalrenexWebService.getDocumentListRequest1 request) {
            return base.Channel.getDocumentList(request);
        }
        
        public DraneTia.Ralrenex.RalrenexWebService.GetDocumentListResult getDocumentList(DraneTia.Ralrenex.RalrenexWebService.GetDocumentListRequest request) {
            DraneTia.Ralrenex.RalrenexWebService.getDocumentListRequest1 inValue = new DraneTia.Ralrenex.RalrenexWebService.getDocumentListRequest1();
            inValue.request = request;
            DraneTia.Ralrenex.RalrenexWebService.getDocumentListResponse retVal = ((DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType)(this)).getDocumentList(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType.BegingetDocumentList(DraneTia.Ralrenex.RalrenexWebService.getDocumentListRequest1 request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetDocumentList(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetDocumentList(DraneTia.Ralrenex.RalrenexWebService.GetDocumentListRequest request, System.AsyncCallback callback, object asyncState) {
            DraneTia.Ralrenex.RalrenexWebService.getDocumentListRequest1 inValue = new DraneTia.Ralrenex.RalrenexWebService.getDocumentListRequest1();
            inValue.request = request;
            return ((DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType)(this)).BegingetDocumentList(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Ralrenex.RalrenexWebService.getDocumentListResponse DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType.EndgetDocumentList(System.IAsyncResult result) {
            return base.Channel.EndgetDocumentList(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DraneTia.Ralrenex.RalrenexWebService.GetDocumentListResult EndgetDocumentList(System.IAsyncResult result) {
            DraneTia.Ralrenex.RalrenexWebService.getDocumentListResponse retVal = ((DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType)(this)).EndgetDocumentList(result);
            return retVal.@return;
        }
        
        private System.IAsyncResult OnBegingetDocumentList(object[] inValues, System.AsyncCallback callback, object asyncState) {
            DraneTia.Ralrenex.RalrenexWebService.GetDocumentListRequest request = ((DraneTia.Ralrenex.RalrenexWebService.GetDocumentListRequest)(inValues[0]));
            return this.BegingetDocumentList(request, callback, asyncState);
        }
        
        private object[] OnEndgetDocumentList(System.IAsyncResult result) {
            DraneTia.Ralrenex.RalrenexWebService.GetDocumentListResult retVal = this.EndgetDocumentList(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetDocumentListCompleted(object state) {
            if ((this.getDocumentListCompleted != null)) {
                System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.InvokeAsyncCompletedEventArgs)(state));
                this.getDocumentListCompleted(this, new getDocumentListCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getDocumentListAsync(DraneTia.Ralrenex.RalrenexWebService.GetDocumentListRequest request) {
            this.getDocumentListAsync(request, null);
        }
        
        public void getDocumentListAsync(DraneTia.Ralrenex.RalrenexWebService.GetDocumentListRequest request, object userState) {
            if ((this.onBegingetDocumentListDelegate == null)) {
                this.onBegingetDocumentListDelegate = new System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.BeginOperationDelegate(this.OnBegingetDocumentList);
            }
            if ((this.onEndgetDocumentListDelegate == null)) {
                this.onEndgetDocumentListDelegate = new System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.EndOperationDelegate(this.OnEndgetDocumentList);
            }
            if ((this.ongetDocumentListCompletedDelegate == null)) {
                this.ongetDocumentListCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetDocumentListCompleted);
            }
            base.InvokeAsync(this.onBegingetDocumentListDelegate, new object[] {
                        request}, this.onEndgetDocumentListDelegate, this.ongetDocumentListCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Ralrenex.RalrenexWebService.getTransactionDetailsResponse DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType.getTransactionDetails(DraneTia.Ralrenex.RalrenexWebService.getTransactionDetailsRequest request) {
            return base.Channel.getTransactionDetails(request);
        }
        
        public DraneTia.Ralrenex.RalrenexWebService.TransactionDetailsVO getTransactionDetails(DraneTia.Ralrenex.RalrenexWebService.TransactionRequestType requestType) {
            DraneTia.Ralrenex.RalrenexWebService.getTransactionDetailsRequest inValue = new DraneTia.Ralrenex.RalrenexWebService.getTransactionDetailsRequest();
            inValue.requestType = requestType;
            DraneTia.Ralrenex.RalrenexWebService.getTransactionDetailsResponse retVal = ((DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType)(this)).getTransactionDetails(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType.BegingetTransactionDetails(DraneTia.Ralrenex.RalrenexWebService.getTransactionDetailsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetTransactionDetails(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetTransactionDetails(DraneTia.Ralrenex.RalrenexWebService.TransactionRequestType requestType, System.AsyncCallback callback, object asyncState) {
            DraneTia.Ralrenex.RalrenexWebService.getTransactionDetailsRequest inValue = new DraneTia.Ralrenex.RalrenexWebService.getTransactionDetailsRequest();
            inValue.requestType = requestType;
            return ((DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType)(this)).BegingetTransactionDetails(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Ralrenex.RalrenexWebService.getTransactionDetailsResponse DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType.EndgetTransactionDetails(System.IAsyncResult result) {
            return base.Channel.EndgetTransactionDetails(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DraneTia.Ralrenex.RalrenexWebService.TransactionDetailsVO EndgetTransactionDetails(System.IAsyncResult result) {
            DraneTia.Ralrenex.RalrenexWebService.getTransactionDetailsResponse retVal = ((DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType)(this)).EndgetTransactionDetails(result);
            return retVal.@return;
        }
        
        private System.IAsyncResult OnBegingetTransactionDetails(object[] inValues, System.AsyncCallback callback, object asyncState) {
            DraneTia.Ralrenex.RalrenexWebService.TransactionRequestType requestType = ((DraneTia.Ralrenex.RalrenexWebService.TransactionRequestType)(inValues[0]));
            return this.BegingetTransactionDetails(requestType, callback, asyncState);
        }
        
        private object[] OnEndgetTransactionDetails(System.IAsyncResult result) {
            DraneTia.Ralrenex.RalrenexWebService.TransactionDetailsVO retVal = this.EndgetTransactionDetails(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetTransactionDetailsCompleted(object state) {
            if ((this.getTransactionDetailsCompleted != null)) {
                System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.InvokeAsyncCompletedEventArgs)(state));
                this.getTransactionDetailsCompleted(this, new getTransactionDetailsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getTransactionDetailsAsync(DraneTia.Ralrenex.RalrenexWebService.TransactionRequestType requestType) {
            this.getTransactionDetailsAsync(requestType, null);
        }
        
        public void getTransactionDetailsAsync(DraneTia.Ralrenex.RalrenexWebService.TransactionRequestType requestType, object userState) {
            if ((this.onBegingetTransactionDetailsDelegate == null)) {
                this.onBegingetTransactionDetailsDelegate = new System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.BeginOperationDelegate(this.OnBegingetTransactionDetails);
            }
            if ((this.onEndgetTransactionDetailsDelegate == null)) {
                this.onEndgetTransactionDetailsDelegate = new System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.EndOperationDelegate(this.OnEndgetTransactionDetails);
            }
            if ((this.ongetTransactionDetailsCompletedDelegate == null)) {
                this.ongetTransactionDetailsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetTransactionDetailsCompleted);
            }
            base.InvokeAsync(this.onBegingetTransactionDetailsDelegate, new object[] {
                        requestType}, this.onEndgetTransactionDetailsDelegate, this.ongetTransactionDetailsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Ralrenex.RalrenexWebService.getYsbProcessDocumentsResponse DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType.getYsbProcessDocuments(DraneTia.Ralrenex.RalrenexWebService.getYsbProcessDocumentsRequest request) {
            return base.Channel.getYsbProcessDocuments(request);
        }
        
        public DraneTia.Ralrenex.RalrenexWebService.YsbProcessDocResponse getYsbProcessDocuments(DraneTia.Ralrenex.RalrenexWebService.YsbProcessDocRequestType request) {
            DraneTia.Ralrenex.RalrenexWebService.getYsbProcessDocumentsRequest inValue = new DraneTia.Ralrenex.RalrenexWebService.getYsbProcessDocumentsRequest();
            inValue.request = request;
            DraneTia.Ralrenex.RalrenexWebService.getYsbProcessDocumentsResponse retVal = ((DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType)(this)).getYsbProcessDocuments(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType.BegingetYsbProcessDocuments(DraneTia.Ralrenex.RalrenexWebService.getYsbProcessDocumentsRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetYsbProcessDocuments(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetYsbProcessDocuments(DraneTia.Ralrenex.RalrenexWebService.YsbProcessDocRequestType request, System.AsyncCallback callback, object asyncState) {
            DraneTia.Ralrenex.RalrenexWebService.getYsbProcessDocumentsRequest inValue = new DraneTia.Ralrenex.RalrenexWebService.getYsbProcessDocumentsRequest();
            inValue.request = request;
            return ((DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType)(this)).BegingetYsbProcessDocuments(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Ralrenex.RalrenexWebService.getYsbProcessDocumentsResponse DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType.EndgetYsbProcessDocuments(System.IAsyncResult result) {
            return base.Channel.EndgetYsbProcessDocuments(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DraneTia.Ralrenex.RalrenexWebService.YsbProcessDocResponse EndgetYsbProcessDocuments(System.IAsyncResult result) {
            DraneTia.Ralrenex.RalrenexWebService.getYsbProcessDocumentsResponse retVal = ((DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType)(this)).EndgetYsbProcessDocuments(result);
            return retVal.@return;
        }
        
        private System.IAsyncResult OnBegingetYsbProcessDocuments(object[] inValues, System.AsyncCallback callback, object asyncState) {
            DraneTia.Ralrenex.RalrenexWebService.YsbProcessDocRequestType request = ((DraneTia.Ralrenex.RalrenexWebService.YsbProcessDocRequestType)(inValues[0]));
            return this.BegingetYsbProcessDocuments(request, callback, asyncState);
        }
        
        private object[] OnEndgetYsbProcessDocuments(System.IAsyncResult result) {
            DraneTia.Ralrenex.RalrenexWebService.YsbProcessDocResponse retVal = this.EndgetYsbProcessDocuments(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetYsbProcessDocumentsCompleted(object state) {
            if ((this.getYsbProcessDocumentsCompleted != null)) {
                System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.InvokeAsyncCompletedEventArgs)(state));
                this.getYsbProcessDocumentsCompleted(this, new getYsbProcessDocumentsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getYsbProcessDocumentsAsync(DraneTia.Ralrenex.RalrenexWebService.YsbProcessDocRequestType request) {
            this.getYsbProcessDocumentsAsync(request, null);
        }
        
        public void getYsbProcessDocumentsAsync(DraneTia.Ralrenex.RalrenexWebService.YsbProcessDocRequestType request, object userState) {
            if ((this.onBegingetYsbProcessDocumentsDelegate == null)) {
                this.onBegingetYsbProcessDocumentsDelegate = new System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.BeginOperationDelegate(this.OnBegingetYsbProcessDocuments);
            }
            if ((this.onEndgetYsbProcessDocumentsDelegate == null)) {
                this.onEndgetYsbProcessDocumentsDelegate = new System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.EndOperationDelegate(this.OnEndgetYsbProcessDocuments);
            }
            if ((this.ongetYsbProcessDocumentsCompletedDelegate == null)) {
                this.ongetYsbProcessDocumentsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetYsbProcessDocumentsCompleted);
            }
            base.InvokeAsync(this.onBegingetYsbProcessDocumentsDelegate, new object[] {
                        request}, this.onEndgetYsbProcessDocumentsDelegate, this.ongetYsbProcessDocumentsCompletedDelegate, userState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Ralrenex.RalrenexWebService.getDocumentResponse DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType.getDocument(DraneTia.Ralrenex.RalrenexWebService.getDocumentRequest request) {
            return base.Channel.getDocument(request);
        }
        
        public DraneTia.Ralrenex.RalrenexWebService.DocumentDetailsVO getDocument(string apiKey, string documentId) {
            DraneTia.Ralrenex.RalrenexWebService.getDocumentRequest inValue = new DraneTia.Ralrenex.RalrenexWebService.getDocumentRequest();
            inValue.apiKey = apiKey;
            inValue.documentId = documentId;
            DraneTia.Ralrenex.RalrenexWebService.getDocumentResponse retVal = ((DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType)(this)).getDocument(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType.BegingetDocument(DraneTia.Ralrenex.RalrenexWebService.getDocumentRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BegingetDocument(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BegingetDocument(string apiKey, string documentId, System.AsyncCallback callback, object asyncState) {
            DraneTia.Ralrenex.RalrenexWebService.getDocumentRequest inValue = new DraneTia.Ralrenex.RalrenexWebService.getDocumentRequest();
            inValue.apiKey = apiKey;
            inValue.documentId = documentId;
            return ((DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType)(this)).BegingetDocument(inValue, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DraneTia.Ralrenex.RalrenexWebService.getDocumentResponse DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType.EndgetDocument(System.IAsyncResult result) {
            return base.Channel.EndgetDocument(result);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DraneTia.Ralrenex.RalrenexWebService.DocumentDetailsVO EndgetDocument(System.IAsyncResult result) {
            DraneTia.Ralrenex.RalrenexWebService.getDocumentResponse retVal = ((DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType)(this)).EndgetDocument(result);
            return retVal.@return;
        }
        
        private System.IAsyncResult OnBegingetDocument(object[] inValues, System.AsyncCallback callback, object asyncState) {
            string apiKey = ((string)(inValues[0]));
            string documentId = ((string)(inValues[1]));
            return this.BegingetDocument(apiKey, documentId, callback, asyncState);
        }
        
        private object[] OnEndgetDocument(System.IAsyncResult result) {
            DraneTia.Ralrenex.RalrenexWebService.DocumentDetailsVO retVal = this.EndgetDocument(result);
            return new object[] {
                    retVal};
        }
        
        private void OngetDocumentCompleted(object state) {
            if ((this.getDocumentCompleted != null)) {
                System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.InvokeAsyncCompletedEventArgs)(state));
                this.getDocumentCompleted(this, new getDocumentCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void getDocumentAsync(string apiKey, string documentId) {
            this.getDocumentAsync(apiKey, documentId, null);
        }
        
        public void getDocumentAsync(string apiKey, string documentId, object userState) {
            if ((this.onBegingetDocumentDelegate == null)) {
                this.onBegingetDocumentDelegate = new System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.BeginOperationDelegate(this.OnBegingetDocument);
            }
            if ((this.onEndgetDocumentDelegate == null)) {
                this.onEndgetDocumentDelegate = new System.ServiceModel.ClientBase<DraneTia.Ralrenex.RalrenexWebService.DocumentServicesPortType>.EndOperationDelegate(this.OnEndgetDocument);
            }
            if ((this.ongetDocumentCompletedDelegate == null)) {
                this.ongetDocumentCompletedDelegate = new System.Threading.SendOrPostCallback(this.OngetDocumentCompleted);
            }
            base.InvokeAsync(this.onBegingetDocumentDelegate, new object[] {
                        apiKey,
                        documentId}, this.onEndgetDocumentDelegate, this.ongetDocumentCompletedDelegate, userState);
        }
    }
}

#pragma warning restore 1591
