/*
 * Sends every repository call as one JSON POST and hands back an untyped result: the decoded
 * answer, or a ResultErrorApi when the status is not a success or the request fails or times out.
 * Each public method is a one-line wrapper over Post, and the wrapper's own name becomes the
 * route. All calls share one static HttpClient. Callers have to test for ResultErrorApi before
 * they cast the result.
 */
using CYRANIA.Shared.Model;
using CYRANIA.Shared.ReturnServiceError;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;

namespace CYRANIA.MobileApp.Repo
{
    /// <summary>
    /// HTTP client of the CYRANIA web API: one POST a method to api/&lt;MethodName&gt;, its arguments
    /// as one JSON object. A successful answer is read as the type its callers cast it to, any
    /// other answer as ResultErrorApi. The customer list comes from RepoUri.CustomerUri, every
    /// other call goes to the chosen customer's App.Url.
    /// </summary>
    public class CyraniaServiceRepo : ICyraniaServiceRepo
    {
        /// <summary>
        /// One client for every instance and every call, never disposed. No base address or default
        /// headers are set, because each request builds its full URI.
        /// </summary>
        private static readonly HttpClient Client = new HttpClient();

        /// <summary>
        /// T is only the type a successful body is read as. The return type is object because a
        /// ResultErrorApi can come back instead. CallerMemberName fills method with the calling
        /// wrapper's name, so GetWeekData posts to api/GetWeekData, and renaming a wrapper changes
        /// the route it calls.
        /// </summary>
        private static async Task<object> Post<T>(object arguments, string baseUrl = null, [CallerMemberName] string method = null)
        {
            // As on the phone, a call never answers before its caller goes on, even when this
            // machine's answer is already there (the detail pages bind their view models after
            // the first call has started).
            await Task.Yield();
            try
            {
                // The anonymous object's property names become the JSON keys: new { perId, passwd
                // } gives an object with keys perId and passwd. This makes the wrappers' parameter
                // names part of the wire format.
                var content = new StringContent(JsonConvert.SerializeObject(arguments), Encoding.UTF8, "application/json");
                // A null baseUrl falls back to App.Url. Resolving a relative URI keeps the base's
                // last segment only when the base ends with a slash: a base ending in /app/ keeps
                // app, but one ending in /app drops it.
                using (var response = await Client.PostAsync(new Uri(new Uri(baseUrl ?? App.Url), "api/" + method), content))
                {
                    // The body is read before the status check because both branches parse it.
                    var body = await response.Content.ReadAsStringAsync();
                    if (response.IsSuccessStatusCode)
                        return JsonConvert.DeserializeObject<T>(body);

                    // An error body that is empty or JSON null deserializes to null, so the HTTP
                    // reason phrase becomes the message.
                    return JsonConvert.DeserializeObject<ResultErrorApi>(body) ?? new ResultErrorApi { Message = response.ReasonPhrase };
                }
            }
            catch (Exception ex) when (ex is HttpRequestException || ex is TaskCanceledException)
            {
                // The server could not be reached.
                return new ResultErrorApi { Message = ex.Message };
            }
        }

        /// <summary>
        /// This is the only call with a fixed base address; every other call depends on App.Url.
        /// </summary>
        public Task<object> GetCustomerData(string version) => Post<List<CustomerData>>(new { version }, RepoUri.CustomerUri);

        public Task<object> GetWeekData(int perId, string passwd, DateTime datum) => Post<List<WeekData>>(new { perId, passwd, datum });

        public Task<object> GetDayData(int perId, string password, DateTime datum) => Post<List<DayData>>(new { perId, password, datum });

        /// <summary>
        /// Answers with a bool, where the WCF client's DeleteStdAsync returns a Confirmation.
        /// </summary>
        public Task<object> DeleteStd(int perId, string password, int stdId) => Post<bool>(new { perId, password, stdId });

        /// <summary>
        /// A stdId without a value is sent as JSON null.
        /// </summary>
        public Task<object> GetStdData(int perId, string pwd, int? stdId, DateTime datum) => Post<StdData>(new { perId, pwd, stdId, datum });

        public Task<object> SetStdData(int perId, string password, StdData para) => Post<StdData>(new { perId, password, para });

        public Task<object> GetProjekte(int perId, string passwd) => Post<List<ProjektData>>(new { perId, passwd });

        public Task<object> GetProjektstrukturen(int perId, string passwd, int projektId) => Post<List<ProjektstrukturData>>(new { perId, passwd, projektId });

        public Task<object> GetAbschnitte(int perId, string passwd, int projstruktId) => Post<List<AbschnittData>>(new { perId, passwd, projstruktId });

        public Task<object> GetArbeitsarten(int perId, string pwd, int abschnittId, int projstruktId) => Post<List<ArbeitsartData>>(new { perId, pwd, abschnittId, projstruktId });

        public Task<object> GetProjektArtikel(int perId, string passwd, int projstruktId, int abschnittId, int arbeitsartId) => Post<List<ProjektArtikelData>>(new { perId, passwd, projstruktId, abschnittId, arbeitsartId });

        public Task<object> GetMobilien(int perId, string passwd) => Post<List<MobilieData>>(new { perId, passwd });

        public Task<object> GetLieferort(int perId, string passwd) => Post<List<string>>(new { perId, passwd });

        public Task<object> SetOrder(int perId, string passwd, OrderData data) => Post<bool>(new { perId, passwd, data });

        public Task<object> GetSaldoData(int perId, string password) => Post<SaldoModel>(new { perId, password });

        public Task<object> GetCanFerienBook(int perId, string passwd) => Post<bool>(new { perId, passwd });

        public Task<object> SetFerien(int perId, string password, FerienData data) => Post<bool>(new { perId, password, data });

        /// <summary>
        /// Answers with an int. Unlike the WCF GetLoginAsync, it sends no PerMobileInfo; this repo
        /// has a separate UpdatePerMobileInfo call for that.
        /// </summary>
        public Task<object> GetLogin(string username, string password, string version) => Post<int>(new { username, password, version });

        public Task<object> SetPwd(int perId, string password, string newPassword) => Post<bool>(new { perId, password, newPassword });

        public Task<object> GetEventsDataViews(int perId, string pwd) => Post<List<EventsDataView>>(new { perId, pwd });

        public Task<object> UpdateEventPer(int perId, string pwd, EventsPerData eventsPerData) => Post<bool>(new { perId, pwd, eventsPerData });

        public Task<object> GetVPdfDoks(int perId, string pwd) => Post<List<VPdfDok>>(new { perId, pwd });

        /// <summary>
        /// Newtonsoft reads a byte[] from a base64 string in the JSON body.
        /// </summary>
        public Task<object> GetPdfFromDoksById(int perId, string pwd, int pdfDokId) => Post<byte[]>(new { perId, pwd, pdfDokId });

        public Task<object> IsPerControllingHoursCritical(int perId, string pwd) => Post<bool>(new { perId, pwd });

        public Task<object> IsEventControllingHoursCritical(int perId, string pwd) => Post<bool>(new { perId, pwd });

        public Task<object> GetConfigVisibilityDatas(int perId, string pwd) => Post<List<ConfigVisibilityData>>(new { perId, pwd });

        public Task<object> GetFerienFromTo(int perId, string pwd) => Post<List<FerienTagModel>>(new { perId, pwd });

        public Task<object> UpdatePerMobileInfo(int perId, string passwd, PerMobileInfo info) => Post<bool>(new { perId, passwd, info });
    }
}
