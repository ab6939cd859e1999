namespace CyraniaMobileAppService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Code", Namespace="http://schemas.datacontract.org/2004/07/CYRANIA.WCFService")]
    public enum Code : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Successful = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotSuccessful = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SetStdMax = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SetStdMittag = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SetStdBem = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SetStdMin = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SetFerienToBig = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SetFerienOverwrite = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SetFerienNotAllowed = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LoginVersionFailed = 9,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Color", Namespace="http://schemas.datacontract.org/2004/07/CYRANIA.WCFService")]
    public enum Color : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Red = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Green = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Blue = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        White = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("dotnet-svcutil", "1.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="CyraniaMobileAppService.ICyraniaMobileAppService")]
    public interface ICyraniaMobileAppService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICyraniaMobileAppService/GetCustomerData", ReplyAction="http://tempuri.org/ICyraniaMobileAppService/GetCustomerDataResponse")]
        System.Threading.Tasks.Task<GetCustomerListModel> GetCustomerDataAsync(string version);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICyraniaMobileAppService/GetWeekData", ReplyAction="http://tempuri.org/ICyraniaMobileAppService/GetWeekDataResponse")]
        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<WeekData>> GetWeekDataAsync(int perId, string passwd, System.DateTime datum);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICyraniaMobileAppService/GetDayData", ReplyAction="http://tempuri.org/ICyraniaMobileAppService/GetDayDataResponse")]
        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<DayData>> GetDayDataAsync(int perId, string password, System.DateTime datum);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICyraniaMobileAppService/DeleteStd", ReplyAction="http://tempuri.org/ICyraniaMobileAppService/DeleteStdResponse")]
        System.Threading.Tasks.Task<Confirmation> DeleteStdAsync(int perId, string password, int stdId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICyraniaMobileAppService/GetStdData", ReplyAction="http://tempuri.org/ICyraniaMobileAppService/GetStdDataResponse")]
        System.Threading.Tasks.Task<StdData> GetStdDataAsync(Security security, System.Nullable<int> stdId, System.DateTime datum);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICyraniaMobileAppService/SetStdData", ReplyAction="http://tempuri.org/ICyraniaMobileAppService/SetStdDataResponse")]
        System.Threading.Tasks.Task<StdData> SetStdDataAsync(int perId, string password, StdData para);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICyraniaMobileAppService/GetProjekte", ReplyAction="http://tempuri.org/ICyraniaMobileAppService/GetProjekteResponse")]
        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<ProjektData>> GetProjekteAsync(int perId, string passwd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICyraniaMobileAppService/GetProjektstrukturen", ReplyAction="http://tempuri.org/ICyraniaMobileAppService/GetProjektstrukturenResponse")]
        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<ProjektstrukturData>> GetProjektstrukturenAsync(int perId, string passwd, int projektId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICyraniaMobileAppService/GetAbschnitte", ReplyAction="http://tempuri.org/ICyraniaMobileAppService/GetAbschnitteResponse")]
        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<AbschnittData>> GetAbschnitteAsync(int perId, string passwd, int projstruktId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICyraniaMobileAppService/GetArbeitsarten", ReplyAction="http://tempuri.org/ICyraniaMobileAppService/GetArbeitsartenResponse")]
        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<ArbeitsartData>> GetArbeitsartenAsync(Security security, int abschnittId, int projstruktId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICyraniaMobileAppService/GetProjektArtikel", ReplyAction="http://tempuri.org/ICyraniaMobileAppService/GetProjektArtikelResponse")]
        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<ProjektArtikelData>> GetProjektArtikelAsync(int perId, string passwd, int projstruktId, int abschnittId, int arbeitsartId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICyraniaMobileAppService/GetMobilien", ReplyAction="http://tempuri.org/ICyraniaMobileAppService/GetMobilienResponse")]
        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<MobilieData>> GetMobilienAsync(int perId, string passwd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICyraniaMobileAppService/GetLieferort", ReplyAction="http://tempuri.org/ICyraniaMobileAppService/GetLieferortResponse")]
        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<string>> GetLieferortAsync(int perId, string passwd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICyraniaMobileAppService/SendImage", ReplyAction="http://tempuri.org/ICyraniaMobileAppService/SendImageResponse")]
        System.Threading.Tasks.Task<Confirmation> SendImageAsync(int perId, string passwd, int projStruktId, byte[] byteImage, string lieferort, System.DateTime lieferzeit);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICyraniaMobileAppService/GetSaldoData", ReplyAction="http://tempuri.org/ICyraniaMobileAppService/GetSaldoDataResponse")]
        System.Threading.Tasks.Task<SaldoModel> GetSaldoDataAsync(int perId, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICyraniaMobileAppService/GetCanFerienBook", ReplyAction="http://tempuri.org/ICyraniaMobileAppService/GetCanFerienBookResponse")]
        System.Threading.Tasks.Task<bool> GetCanFerienBookAsync(int perId, string passwd);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICyraniaMobileAppService/SetFerien", ReplyAction="http://tempuri.org/ICyraniaMobileAppService/SetFerienResponse")]
        System.Threading.Tasks.Task<Confirmation> SetFerienAsync(int perId, string password, System.DateTime von, System.DateTime bis);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICyraniaMobileAppService/GetLogin", ReplyAction="http://tempuri.org/ICyraniaMobileAppService/GetLoginResponse")]
        System.Threading.Tasks.Task<Confirmation> GetLoginAsync(string username, string password, string version, PerMobileInfo mobileInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICyraniaMobileAppService/SetPwd", ReplyAction="http://tempuri.org/ICyraniaMobileAppService/SetPwdResponse")]
        System.Threading.Tasks.Task<Confirmation> SetPwdAsync(int perId, string password, string newPassword);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICyraniaMobileAppService/GetEventsDataViews", ReplyAction="http://tempuri.org/ICyraniaMobileAppService/GetEventsDataViewsResponse")]
        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<EventsDataView>> GetEventsDataViewsAsync(int perId, string pwd);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICyraniaMobileAppService/UpdateEventPer", ReplyAction="http://tempuri.org/ICyraniaMobileAppService/UpdateEventPerResponse")]
        System.Threading.Tasks.Task<Confirmation> UpdateEventPerAsync(int perId, string pwd, EventsPerData eventsPerData);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICyraniaMobileAppService/GetVPdfDoks", ReplyAction="http://tempuri.org/ICyraniaMobileAppService/GetVPdfDoksResponse")]
        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<VPdfDok>> GetVPdfDoksAsync(int perId, string pwd);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICyraniaMobileAppService/GetPdfFromDoksById", ReplyAction="http://tempuri.org/ICyraniaMobileAppService/GetPdfFromDoksByIdResponse")]
        System.Threading.Tasks.Task<byte[]> GetPdfFromDoksByIdAsync(int perId, string pwd, int pdfDokId);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICyraniaMobileAppService/IsPerControllingHoursCritical", ReplyAction="http://tempuri.org/ICyraniaMobileAppService/IsPerControllingHoursCriticalResponse")]
        System.Threading.Tasks.Task<bool> IsPerControllingHoursCriticalAsync(int perId, string pwd);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICyraniaMobileAppService/IsEventControllingHoursCritical", ReplyAction="http://tempuri.org/ICyraniaMobileAppService/IsEventControllingHoursCriticalResponse")]
        System.Threading.Tasks.Task<bool> IsEventControllingHoursCriticalAsync(int perId, string pwd);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICyraniaMobileAppService/GetConfigVisibilityDatas", ReplyAction="http://tempuri.org/ICyraniaMobileAppService/GetConfigVisibilityDatasResponse")]
        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<ConfigVisibilityData>> GetConfigVisibilityDatasAsync(int perId, string pwd);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICyraniaMobileAppService/GetFerienFromTo", ReplyAction="http://tempuri.org/ICyraniaMobileAppService/GetFerienFromToResponse")]
        System.Threading.Tasks.Task<System.Collections.ObjectModel.ObservableCollection<FerienTagModel>> GetFerienFromToAsync(int perId, string pwd);
    }
}
