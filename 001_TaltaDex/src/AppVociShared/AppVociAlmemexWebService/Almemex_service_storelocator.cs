// Client proxy of the store-locator SOAP service, in the form wsdl.exe generates (Reference.cs):
// SOAP document/literal, namespace urn:almemex:storelocator.
#pragma warning disable 1591

namespace AppVociShared.AppVociAlmemexWebService {
    using System.Xml.Serialization;
    using System.Web.Services;
    using System.Web.Services.Protocols;

    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBindingAttribute(Name="Almemex_service_storelocatorSoapBinding", Namespace="urn:almemex:storelocator")]
    public partial class Almemex_service_storelocator : SoapHttpClientProtocol {

        /// <summary>
        /// Completion callback for getDbAsync, created on the first async call and reused by every
        /// later one; it routes to OngetDbOperationCompleted.
        /// </summary>
        private System.Threading.SendOrPostCallback getDbOperationCompleted;

        /// <summary>
        /// Sets a built-in endpoint; setting Url afterwards replaces it, as SKStoreLocatorLogger
        /// does with servicesUrlBase plus the service name.
        /// </summary>
        public Almemex_service_storelocator() {
            this.Url = "http://ws.example:8080/WebServices//Almemex_service_storelocator";
        }

        /// <summary>
        /// Raised once per getDbAsync call when the call completes, only if a handler is attached;
        /// hello and InsertMobile_log_Service have no async form here.
        /// </summary>
        public event getDbCompletedEventHandler getDbCompleted;

        [SoapDocumentMethodAttribute("urn:almemex:storelocator/hello", RequestNamespace="urn:almemex:storelocator", ResponseNamespace="urn:almemex:storelocator", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string hello() {
            // Takes no arguments; the single string in the response is the first entry of the
            // results array.
            object[] results = this.Invoke("hello", new object[0]);
            return ((string)(results[0]));
        }

        [SoapDocumentMethodAttribute("urn:almemex:storelocator/getDb", RequestNamespace="urn:almemex:storelocator", ResponseNamespace="urn:almemex:storelocator", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public storelocatorGetDbResponse getDb(almemexServiceMobileLogRequest request, string companyId, string username, string passwordHash, string languageCode) {
            // Arguments go in this order as wrapped child elements in the urn:almemex:storelocator
            // namespace; Invoke blocks until the reply and throws when the service answers with a
            // SOAP fault.
            object[] results = this.Invoke("getDb", new object[] {request, companyId, username, passwordHash, languageCode});
            return ((storelocatorGetDbResponse)(results[0]));
        }

        public void getDbAsync(almemexServiceMobileLogRequest request, string companyId, string username, string passwordHash, string languageCode) {
            // Same call with a null userState, so handlers cannot tell overlapping calls apart.
            this.getDbAsync(request, companyId, username, passwordHash, languageCode, null);
        }

        public void getDbAsync(almemexServiceMobileLogRequest request, string companyId, string username, string passwordHash, string languageCode, object userState) {
            if ((this.getDbOperationCompleted == null)) {
                this.getDbOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetDbOperationCompleted);
            }
            // Returns at once; when the reply or error arrives, the shared callback receives an
            // InvokeCompletedEventArgs carrying results, error, cancellation and userState.
            this.InvokeAsync("getDb", new object[] {request, companyId, username, passwordHash, languageCode}, this.getDbOperationCompleted, userState);
        }

        /// <summary>
        /// Converts the generic completion data into getDbCompletedEventArgs; with no handler
        /// attached, the result or error is dropped without notice.
        /// </summary>
        private void OngetDbOperationCompleted(object arg) {
            if ((this.getDbCompleted != null)) {
                InvokeCompletedEventArgs invokeArgs = ((InvokeCompletedEventArgs)(arg));
                this.getDbCompleted(this, new getDbCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethodAttribute("urn:almemex:storelocator/InsertMobile_log_Service", RequestNamespace="urn:almemex:storelocator", ResponseNamespace="urn:almemex:storelocator", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public int InsertMobile_log_Service([XmlElementAttribute("request")] almemexServiceMobileLogRequest[] requests, string companyId, string username, string passwordHash) {
            // The XmlElement attribute on requests writes each log entry as a repeated "request"
            // element rather than a wrapping array element; the reply is one int.
            object[] results = this.Invoke("InsertMobile_log_Service", new object[] {requests, companyId, username, passwordHash});
            return ((int)(results[0]));
        }
    }

    [XmlTypeAttribute(Namespace="urn:almemex:storelocator")]
    public partial class almemexServiceMobileLogRequest {
        /// <summary>
        /// One logged user operation: operation name, up to two text parameters, the local time and
        /// the device, as SKStoreLocatorLogger fills them.
        /// </summary>
        public string operation;
        public string param1;
        public string param2;
        public System.DateTime date;
        public string deviceId;
    }

    [XmlTypeAttribute(Namespace="urn:almemex:storelocator")]
    public partial class storelocatorGetDbResponse {
        /// <summary>
        /// The only field of the getDb reply.
        /// </summary>
        public string db_path;
    }

    public partial class helloCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal helloCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public string Result {
            get {
                // Throws the stored error, or an exception if the call was cancelled, before any
                // result is read.
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    public partial class getDbCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal getDbCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public storelocatorGetDbResponse Result {
            get {
                // Reading Result on a failed or cancelled call throws here; only after that is
                // results[0] cast.
                this.RaiseExceptionIfNecessary();
                return ((storelocatorGetDbResponse)(this.results[0]));
            }
        }
    }

    public partial class InsertMobile_log_ServiceCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;

        internal InsertMobile_log_ServiceCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) {
            this.results = results;
        }

        public int Result {
            get {
                // An int result is unboxed, so a missing or non-int first entry would throw when
                // cast.
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }
}

#pragma warning restore 1591
