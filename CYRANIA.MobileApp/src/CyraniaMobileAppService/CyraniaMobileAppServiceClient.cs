namespace CyraniaMobileAppService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.0")]
    public class CyraniaMobileAppServiceClient : System.ServiceModel.ClientBase<ICyraniaMobileAppService>, ICyraniaMobileAppService {
        
        public enum EndpointConfiguration
        {
            
            BasicHttpBinding_ICyraniaMobileAppService,
        }
        
        public CyraniaMobileAppServiceClient() : 
                base(CyraniaMobileAppServiceClient.GetDefaultBinding(), CyraniaMobileAppServiceClient.GetDefaultEndpointAddress()) {
            this.Endpoint.Name = EndpointConfiguration.BasicHttpBinding_ICyraniaMobileAppService.ToString();
        }
        
        public CyraniaMobileAppServiceClient(EndpointConfiguration endpointConfiguration) : 
                base(CyraniaMobileAppServiceClient.GetBindingForEndpoint(endpointConfiguration), CyraniaMobileAppServiceClient.GetEndpointAddress(endpointConfiguration)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public CyraniaMobileAppServiceClient(EndpointConfiguration endpointConfiguration, string remoteAddress) : 
                base(CyraniaMobileAppServiceClient.GetBindingForEndpoint(endpointConfiguration), new System.ServiceModel.EndpointAddress(remoteAddress)) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public CyraniaMobileAppServiceClient(EndpointConfiguration endpointConfiguration, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(CyraniaMobileAppServiceClient.GetBindingForEndpoint(endpointConfiguration), remoteAddress) {
            this.Endpoint.Name = endpointConfiguration.ToString();
        }
        
        public CyraniaMobileAppServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Threading.Tasks.Task<GetCustomerListModel> GetCustomerDataAsync(string version) {
            return base.Channel.GetCustomerDataAsync(version);
        }
        
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<WeekData>> GetWeekDataAsync(int perId, string passwd, System.DateTime datum) {
            return base.Channel.GetWeekDataAsync(perId, passwd, datum);
        }
        
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<DayData>> GetDayDataAsync(int perId, string password, System.DateTime datum) {
            return base.Channel.GetDayDataAsync(perId, password, datum);
        }
        
        public System.Threading.Tasks.Task<Confirmation> DeleteStdAsync(int perId, string password, int stdId) {
            return base.Channel.DeleteStdAsync(perId, password, stdId);
        }
        
        public System.Threading.Tasks.Task<StdData> GetStdDataAsync(Security security, System.Nullable<int> stdId, System.DateTime datum) {
            return base.Channel.GetStdDataAsync(security, stdId, datum);
        }
        
        public System.Threading.Tasks.Task<StdData> SetStdDataAsync(int perId, string password, StdData para) {
            return base.Channel.SetStdDataAsync(perId, password, para);
        }
        
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<ProjektData>> GetProjekteAsync(int perId, string passwd) {
            return base.Channel.GetProjekteAsync(perId, passwd);
        }
        
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<ProjektstrukturData>> GetProjektstrukturenAsync(int perId, string passwd, int projektId) {
            return base.Channel.GetProjektstrukturenAsync(perId, passwd, projektId);
        }
        
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<AbschnittData>> GetAbschnitteAsync(int perId, string passwd, int projstruktId) {
            return base.Channel.GetAbschnitteAsync(perId, passwd, projstruktId);
        }
        
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<ArbeitsartData>> GetArbeitsartenAsync(Security security, int abschnittId, int projstruktId) {
            return base.Channel.GetArbeitsartenAsync(security, abschnittId, projstruktId);
        }
        
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<ProjektArtikelData>> GetProjektArtikelAsync(int perId, string passwd, int projstruktId, int abschnittId, int arbeitsartId) {
            return base.Channel.GetProjektArtikelAsync(perId, passwd, projstruktId, abschnittId, arbeitsartId);
        }
        
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<MobilieData>> GetMobilienAsync(int perId, string passwd) {
            return base.Channel.GetMobilienAsync(perId, passwd);
        }
        
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<string>> GetLieferortAsync(int perId, string passwd) {
            return base.Channel.GetLieferortAsync(perId, passwd);
        }
        
        public System.Threading.Tasks.Task<Confirmation> SendImageAsync(int perId, string passwd, int projStruktId, byte[] byteImage, string lieferort, System.DateTime lieferzeit) {
            return base.Channel.SendImageAsync(perId, passwd, projStruktId, byteImage, lieferort, lieferzeit);
        }
        
        public System.Threading.Tasks.Task<SaldoModel> GetSaldoDataAsync(int perId, string password) {
            return base.Channel.GetSaldoDataAsync(perId, password);
        }
        
        public System.Threading.Tasks.Task<bool> GetCanFerienBookAsync(int perId, string passwd) {
            return base.Channel.GetCanFerienBookAsync(perId, passwd);
        }
        
        public System.Threading.Tasks.Task<Confirmation> SetFerienAsync(int perId, string password, System.DateTime von, System.DateTime bis) {
            return base.Channel.SetFerienAsync(perId, password, von, bis);
        }
        
        public System.Threading.Tasks.Task<Confirmation> GetLoginAsync(string username, string password, string version, PerMobileInfo mobileInfo) {
            return base.Channel.GetLoginAsync(username, password, version, mobileInfo);
        }
        
        public System.Threading.Tasks.Task<Confirmation> SetPwdAsync(int perId, string password, string newPassword) {
            return base.Channel.SetPwdAsync(perId, password, newPassword);
        }
        
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<EventsDataView>> GetEventsDataViewsAsync(int perId, string pwd) {
            return base.Channel.GetEventsDataViewsAsync(perId, pwd);
        }
        
        public System.Threading.Tasks.Task<Confirmation> UpdateEventPerAsync(int perId, string pwd, EventsPerData eventsPerData) {
            return base.Channel.UpdateEventPerAsync(perId, pwd, eventsPerData);
        }
        
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<VPdfDok>> GetVPdfDoksAsync(int perId, string pwd) {
            return base.Channel.GetVPdfDoksAsync(perId, pwd);
        }
        
        public System.Threading.Tasks.Task<byte[]> GetPdfFromDoksByIdAsync(int perId, string pwd, int pdfDokId) {
            return base.Channel.GetPdfFromDoksByIdAsync(perId, pwd, pdfDokId);
        }
        
        public System.Threading.Tasks.Task<bool> IsPerControllingHoursCriticalAsync(int perId, string pwd) {
            return base.Channel.IsPerControllingHoursCriticalAsync(perId, pwd);
        }
        
        public System.Threading.Tasks.Task<bool> IsEventControllingHoursCriticalAsync(int perId, string pwd) {
            return base.Channel.IsEventControllingHoursCriticalAsync(perId, pwd);
        }
        
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<ConfigVisibilityData>> GetConfigVisibilityDatasAsync(int perId, string pwd) {
            return base.Channel.GetConfigVisibilityDatasAsync(perId, pwd);
        }
        
        public System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<FerienTagModel>> GetFerienFromToAsync(int perId, string pwd) {
            return base.Channel.GetFerienFromToAsync(perId, pwd);
        }
        
        public virtual System.Threading.Tasks.Task OpenAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginOpen(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndOpen));
        }
        
        public virtual System.Threading.Tasks.Task CloseAsync() {
            return System.Threading.Tasks.Task.Factory.FromAsync(((System.ServiceModel.ICommunicationObject)(this)).BeginClose(null, null), new System.Action<System.IAsyncResult>(((System.ServiceModel.ICommunicationObject)(this)).EndClose));
        }
        
        private static System.ServiceModel.Channels.Binding GetBindingForEndpoint(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_ICyraniaMobileAppService)) {
                System.ServiceModel.BasicHttpBinding result = new System.ServiceModel.BasicHttpBinding();
                result.MaxBufferSize = int.MaxValue;
                result.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
                result.MaxReceivedMessageSize = int.MaxValue;
                result.AllowCookies = true;
                return result;
            }
            throw new System.InvalidOperationException(string.Format("Es wurde kein Endpunkt mit dem Namen \"{0}\" gefunden.", endpointConfiguration));
        }
        
        private static System.ServiceModel.EndpointAddress GetEndpointAddress(EndpointConfiguration endpointConfiguration) {
            if ((endpointConfiguration == EndpointConfiguration.BasicHttpBinding_ICyraniaMobileAppService)) {
                return new System.ServiceModel.EndpointAddress("http://localhost:50582/CYRANIAMoblieAppService.svc");
            }
            throw new System.InvalidOperationException(string.Format("Es wurde kein Endpunkt mit dem Namen \"{0}\" gefunden.", endpointConfiguration));
        }
        
        private static System.ServiceModel.Channels.Binding GetDefaultBinding() {
            return CyraniaMobileAppServiceClient.GetBindingForEndpoint(EndpointConfiguration.BasicHttpBinding_ICyraniaMobileAppService);
        }
        
        private static System.ServiceModel.EndpointAddress GetDefaultEndpointAddress() {
            return CyraniaMobileAppServiceClient.GetEndpointAddress(EndpointConfiguration.BasicHttpBinding_ICyraniaMobileAppService);
        }
    }
}
