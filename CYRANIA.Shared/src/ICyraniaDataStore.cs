/*
 * Declares the data-access contract for login and customer lookup, time entries by day and week,
 * the project selection chain, orders, holidays, balances, events, PDF documents and device info.
 * Apart from GetCustomerData and GetLogin, every member takes a person id plus that person's
 * password, so each call carries its own credentials. Every result except CheckPwd's is typed as
 * object, so the contract does not fix which model or error type comes back; callers and the
 * implementation must agree on it.
 */
using System;
using System.Threading.Tasks;

namespace CYRANIA.Shared
{
    public interface ICyraniaDataStore
    {

        /// <summary>
        /// erstellt ein PSM CustomerData
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        Task<object> GetCustomerData(string version);
        Task<object> GetWeekData(int perId, string passwd, DateTime datum);
        Task<object> GetDayData(int perId, string password, DateTime datum);
        Task<object> DeleteStd(int perId, string password, int stdId);
        /// <summary>
        /// stdId is nullable, so this member can be called with only a date and no existing entry
        /// id.
        /// </summary>
        Task<object> GetStdData(int perId, string pwd, int? stdId, DateTime datum);
        /// <summary>
        /// para is a StdData, which inherits Confirmation, so one object can carry the entry fields
        /// as well as ReturnCode, ReturnText and Id.
        /// </summary>
        Task<object> SetStdData(int perId, string password, Model.StdData para);

        /// <summary>
        /// The next five members form a narrowing chain: a project id selects structures, a
        /// structure id selects sections, section plus structure select work types, and all three
        /// ids select project articles. Each call therefore needs the ids picked at the levels
        /// before it.
        /// </summary>
        Task<object> GetProjekte(int perId, string passwd);
        Task<object> GetProjektstrukturen(int perId, string passwd, int projektId);
        Task<object> GetAbschnitte(int perId, string passwd, int projstruktId);
        Task<object> GetArbeitsarten(int perId, string pwd, int abschnittId, int projstruktId);
        Task<object> GetProjektArtikel(int perId, string passwd, int projstruktId, int abschnittId, int arbeitsartId);
        
        Task<object> GetMobilien(int perId, string passwd);
        
        Task<object> GetLieferort(int perId, string passwd);
        /// <summary>
        /// OrderData bundles the target structure id, delivery place, delivery time and an image as
        /// raw bytes.
        /// </summary>
        Task<object> SetOrder
            (
            int perId,
            string passwd,
            CYRANIA.Shared.Model.OrderData data);
        
        Task<object> GetSaldoData(int perId, string password);

        Task<object> GetCanFerienBook(int perId, string passwd);
        /// <summary>
        /// FerienData gives the range as From/To DateTime values; Code has SetFerienToBig,
        /// SetFerienOverwrite and SetFerienNotAllowed members for rejecting such a request.
        /// </summary>
        Task<object> SetFerien(
            int perId,
            string password,
            CYRANIA.Shared.Model.FerienData data);
        /// <summary>
        /// Besides GetCustomerData, this is the only member that takes no person id, which is why
        /// it needs a user name.
        /// </summary>
        Task<object> GetLogin(string username, string password, string version);
        Task<object> SetPwd(
            int perId,
            string password,
            string newPassword);
        Task<object> GetEventsDataViews(
            int perId,
            string pwd);
        /// <summary>
        /// EventsPerData holds only the per-person part of an event, the registration flag and
        /// comment, keyed by EventPerId.
        /// </summary>
        Task<object> UpdateEventPer(
            int perId,
            string pwd,
            CYRANIA.Shared.Model.EventsPerData eventsPerData);
        Task<object> GetVPdfDoks(  int perId,
                              string pwd);
        /// <summary>
        /// VPdfDok, as listed by GetVPdfDoks, carries a PdfdokId of the same kind as pdfDokId.
        /// </summary>
        Task<object> GetPdfFromDoksById( int perId,
                                         string pwd,
                                         int pdfDokId);
        Task<object> IsPerControllingHoursCritical(int perId,
                                               string pwd);
        Task<object> IsEventControllingHoursCritical(int perId,
                                                 string pwd);

        Task<object> GetConfigVisibilityDatas(int perId,
                                              string pwd);

        /// <summary>
        /// Dateninterface: gibt die reservieten Ferientage eines MA wieder
        /// </summary>
        /// <param name="perId"></param>
        /// <param name="pwd"></param>
        /// <returns></returns>
        Task<object> GetFerienFromTo(int perId, string pwd);

        /// <summary>
        /// Prüft, ob der Login durchgeführt werden kann
        /// </summary>
        /// <param name="perId"></param>
        /// <param name="passwd"></param>
        /// <returns></returns>
        Task<bool> CheckPwd(int perId, string passwd);

        /// <summary>
        /// Info zur Nutzungs App in den Stammdaten hinterlegen.
        /// </summary>
        /// <param name="perId"></param>
        /// <param name="passwd"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        Task<object> UpdatePerMobileInfo(int perId, string passwd, Model.PerMobileInfo info);
    }
}
