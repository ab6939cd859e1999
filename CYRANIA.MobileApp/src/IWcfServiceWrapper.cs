/*
 * Declares the asynchronous calls made against the CyraniaMobileAppService types. They cover hours
 * per day and week, project structure lookups, holidays, password change, events, PDF documents,
 * critical-hours checks, visibility settings and customer data. Most calls identify the person by
 * perId plus password. List results come back as ObservableCollection instances that can be bound
 * directly. Unlike ICyraniaServiceRepo, every result here is strongly typed.
 */
using CyraniaMobileAppService;
using System;
using System.Threading.Tasks;

namespace CYRANIA.MobileApp
{
    public interface IWcfServiceWrapper
    {
        #region Session data
        Task<System.Collections.ObjectModel.ObservableCollection<CyraniaMobileAppService.WeekData>> GetWeekDataAsync(int perId, string passwd, System.DateTime datum);
        Task<System.Collections.ObjectModel.ObservableCollection<CyraniaMobileAppService.DayData>> GetDayDataAsync(int perId, string password, System.DateTime datum);
        Task<Confirmation> DeleteStdAsync(int perId, string password, int stdId);
        /// <summary>
        /// Takes a Security value instead of separate perId and password, together with a nullable
        /// stdId and a date.
        /// </summary>
        Task<StdData> GetStdData(Security security, int? stdId, System.DateTime datum);
        /// <summary>
        /// Sends a StdData and receives a StdData in return.
        /// </summary>
        Task<StdData> SetStdDataAsync(int perId, string password, StdData para);
        #endregion
        #region Projekt data
        Task<System.Collections.ObjectModel.ObservableCollection<CyraniaMobileAppService.ProjektData>> GetProjekteAsync(int perId, string passwd);

        /// <summary>
        /// The project id selects which structures are returned, and their ids feed projstruktId in
        /// the next two calls.
        /// </summary>
        Task<System.Collections.ObjectModel.ObservableCollection<CyraniaMobileAppService.ProjektstrukturData>> GetProjektstrukturenAsync(int perId, string passwd, int projektId);

        Task<System.Collections.ObjectModel.ObservableCollection<CyraniaMobileAppService.AbschnittData>> GetAbschnitteAsync(int perId, string passwd, int projstruktId);
        /// <summary>
        /// Like GetStdData, this takes a Security value and needs both the abschnitt id and the
        /// projstrukt id.
        /// </summary>
        Task<System.Collections.ObjectModel.ObservableCollection<CyraniaMobileAppService.ArbeitsartData>> GetArbeitsartenAsync(Security security, int abschnittId, int projstruktId);

        
        // 7.Mobilien Liste
        Task<System.Collections.ObjectModel.ObservableCollection<CyraniaMobileAppService.MobilieData>> GetMobilienAsync(int perId, string passwd);
        #endregion
        // 8.Material-Lieferadresse
        Task<System.Collections.ObjectModel.ObservableCollection<string>> GetLieferortAsync(int perId, string passwd);
        #region Ferien
        Task<SaldoModel> GetSaldoDataAsync(int perId, string password);
        #endregion
        /// <summary>
        /// Returns a plain bool rather than a confirmation or a collection.
        /// </summary>
        Task<bool> GetCanFerienBookAsync(int perId, string passwd);
        #region UpdatePwd
        /// <summary>
        /// The current password and the new one are passed side by side.
        /// </summary>
        Task<Confirmation> SetPwdAsync(int perId, string password, string newPassword);
        #endregion
        #region common to Communication per and admin per
    
        Task<System.Collections.ObjectModel.ObservableCollection<CyraniaMobileAppService.EventsDataView>> GetEventsDataViewsAsync(int perId, string pwd);
        Task<Confirmation> UpdateEventPerAsync(int perId, string pwd, EventsPerData eventsPerData);
        #endregion
        #region  PDF
        Task<System.Collections.ObjectModel.ObservableCollection<CyraniaMobileAppService.VPdfDok>> GetVPdfDoksAsync(int perId, string pwd);
        /// <summary>
        /// Returns the document content as raw bytes for the given pdfDokId.
        /// </summary>
        Task<byte[]> GetPdfFromDoksByIdAsync(int perId, string pwd, int pdfDokId);
        #endregion
      
        /// <summary>
        /// Returns the critical-hours state as a bool. The login flow reaches the equivalent call
        /// through the repository.
        /// </summary>
        Task<bool> IsPerControllingHoursCriticalAsync(int perId, string pwd);
        Task<bool> IsEventControllingHoursCriticalAsync(int perId, string pwd);
        Task<System.Collections.ObjectModel.ObservableCollection<ConfigVisibilityData>> GetConfigVisibilityDatasAsync(int perId, string pwd);
        Task<System.Collections.ObjectModel.ObservableCollection<FerienTagModel>> GetFerienFromToAsync(int perId, string pwd);
        /// <summary>
        /// The only call without person credentials; it takes just a version string.
        /// </summary>
        Task<GetCustomerListModel> GetCustomerDataAsync(string version);
    }
}
