/*
 * Declares the service calls the app makes, from customer data and login to hours, projects,
 * orders, holidays, events, PDFs and critical-hours checks. Every method returns Task<object>, so
 * callers must interpret the result themselves. The calls made through Service in the login helper
 * and worker item carry these same names. In those places the result goes to
 * HandleResponseServiceApi, whose tuple gates further steps by Item1 and carries the value in
 * Item2.
 */
using CYRANIA.MobileApp.Interfaces;
using CYRANIA.Shared.Model;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace CYRANIA.MobileApp.Repo
{
    public interface ICyraniaServiceRepo
    {

        #region  Init proccess
        /// <summary>
        /// Takes only a version string and needs no person credentials.
        /// </summary>
        Task<object> GetCustomerData(string version);
        #endregion
        #region Stunden
        Task<object> GetWeekData(int perId, string passwd, DateTime datum);
        Task<object> GetDayData(int perId, string password, DateTime datum);
        Task<object> DeleteStd(int perId, string password, int stdId);
        /// <summary>
        /// Takes perId and pwd directly where the typed wrapper takes a Security value. stdId is
        /// nullable here as well.
        /// </summary>
        Task<object> GetStdData(int perId, string pwd,int? stdId, DateTime datum);
        Task<object> SetStdData(int perId, string password, StdData para);
        #endregion

        Task<object> GetProjekte(int perId, string passwd);
        Task<object> GetProjektstrukturen(int perId, string passwd, int projektId);
        Task<object> GetAbschnitte(int perId, string passwd, int projstruktId);
        Task<object> GetArbeitsarten(int perId, string pwd, int abschnittId, int projstruktId);
        /// <summary>
        /// Needs the whole chain of selections: projstrukt id, abschnitt id and arbeitsart id.
        /// </summary>
        Task<object> GetProjektArtikel(int perId, string passwd, int projstruktId, int abschnittId, int arbeitsartId);
        Task<object> GetMobilien(int perId, string passwd);
        Task<object> GetLieferort(int perId, string passwd);
        Task<object> SetOrder(int perId, string passwd, OrderData data);
        #region Ferien
        Task<object> GetSaldoData(int perId, string password);
        Task<object> GetCanFerienBook(int perId, string passwd);
        Task<object> SetFerien(int perId, string password, FerienData data);
        #endregion
        /// <summary>
        /// Its handled Item2 is cast to int and stored as App.PerId during direct login.
        /// </summary>
        Task<object> GetLogin(string username, string password,string version);
        Task<object> SetPwd(int perId, string password, string newPassword);
        #region common to Communication per and admin per

        Task<object> GetEventsDataViews(int perId, string pwd);
        
        Task<object> UpdateEventPer(int perId, string pwd, EventsPerData eventsPerData);
        #endregion

        #region PDF
        Task<object> GetVPdfDoks(int perId, string pwd);
        Task<object> GetPdfFromDoksById(int perId, string pwd, int pdfDokId);
        #endregion
        /// <summary>
        /// Its handled Item2 is compared against true to decide whether LockView replaces the main
        /// menu.
        /// </summary>
        Task<object> IsPerControllingHoursCritical(int perId, string pwd);
        Task<object> IsEventControllingHoursCritical(int perId, string pwd);
        Task<object> GetConfigVisibilityDatas(int perId, string pwd);
        Task<object> GetFerienFromTo(int perId, string pwd);
        /// <summary>
        /// Called right after login with a PerMobileInfo whose DeviceVersion comes from
        /// ICurrentDeviceInfo.
        /// </summary>
        Task<object> UpdatePerMobileInfo(int perId, string passwd, PerMobileInfo info);
    }
}
