/*
 * Sends each service call as an HTTP POST and turns the reply into typed model objects or a typed
 * exception. Every public method names a model type and forwards to Post. Post finds the base URL,
 * builds the request and sends it through the one static HttpClient shared by all instances. It
 * then maps transport failures, error statuses and unparsable bodies to the WCC exceptions, with
 * texts taken from IMessages. PostUser unwraps the first element for the calls that return a
 * single user.
 */
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Config;
using Core;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WCCExtensions.Interfaces;
using WCCMobileServiceAgent.Exceptions;
using WCCMobileServiceAgent.Models;
using Xamarin.Forms;

namespace WCCMobileServiceAgent.Services
{
    /// <summary>
    /// Posts each request as a JSON object to &lt;base URL&gt;/&lt;operation&gt; with the API key in
    /// the "APIKey" header and reads a JSON array back. A 401 whose Message is "SessionExpired" is
    /// an expired token; any other 401 is a failed login.
    /// </summary>
    public class Service : IService
    {
        // TLS certificates are checked by the callback the platform registers, if any.
        static readonly HttpClient _client = new HttpClient(new HttpClientHandler
        {
            ServerCertificateCustomValidationCallback = (request, certificate, chain, errors) =>
                System.Net.ServicePointManager.ServerCertificateValidationCallback?.Invoke(request, certificate, chain, errors) ?? errors == System.Net.Security.SslPolicyErrors.None
        });

        /// <summary>
        /// Returns the body deserialized as T[]; the class constraint lets that array pass as
        /// object[] through array covariance, so callers cast its elements. The result is null, not
        /// an empty array, when the body is JSON null or [].
        /// </summary>
        async Task<object[]> Post<T>(RequestParams param, string operation) where T : class
        {
            // Both services are fetched from DependencyService on every call and must be
            // registered before the first request.
            var config = DependencyService.Get<Interfaces.IConfiguration>();
            var messages = DependencyService.Get<IMessages>();

            // The base URL is chosen in order: the configured value, then the "ApplicationBaseURL"
            // application property, then the environment table.
            string url = config.ApplicationBaseURL;
            if (string.IsNullOrEmpty(url) && Application.Current != null && Application.Current.Properties.ContainsKey("ApplicationBaseURL"))
                url = Application.Current.Properties["ApplicationBaseURL"] as string;
            if (string.IsNullOrEmpty(url))
                url = config.GetListEnvironmentURLs()[(int)BaseConfiguration.Current_Environment, 0];

            // TrimEnd prevents a double slash: a base ending in "/api/" with operation
            // "ValidateUser" gives ".../api/ValidateUser".
            var request = new HttpRequestMessage(HttpMethod.Post, url.TrimEnd('/') + "/" + operation);
            // A missing key still sends the header, with an empty value.
            request.Headers.Add("APIKey", config.WebServiceAPIKey ?? "");
            // A null param is sent as a new RequestParams, so the body is always a JSON object.
            request.Content = new StringContent(JsonConvert.SerializeObject(param ?? new RequestParams()), Encoding.UTF8, "application/json");

            HttpResponseMessage response;
            string body;
            try
            {
                // SendAsync does not throw on error statuses; those are handled below from the
                // status code.
                response = await _client.SendAsync(request);
                body = await response.Content.ReadAsStringAsync();
            }
            catch (HttpRequestException)
            {
                throw new WCCInternetException(messages.TextForInternetConnectionIsNotAvailable);
            }
            catch (TaskCanceledException)
            {
                // HttpClient reports a timeout as TaskCanceledException, so a timeout reads as no
                // connection, the same as a network failure.
                throw new WCCInternetException(messages.TextForInternetConnectionIsNotAvailable);
            }

            if (!response.IsSuccessStatusCode)
            {
                string message = null;
                // A body that is not a JSON object, such as an HTML error page or an array, leaves
                // message null instead of failing here.
                try { message = (string)JObject.Parse(body)["Message"]; } catch (JsonException) { }
                int status = (int)response.StatusCode;
                if (response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    if (message == "SessionExpired")
                        throw new WCCSessionException(messages.TextForLoginSessionExpired);
                    throw new WCCLoginException(messages.TextForInvalidLoginCredentials);
                }
                // Only a 4xx other than 401 that carries a Message shows the server's own text:
                // 400 {"Message":"x"} throws WCCInvalidResponseException("x"), while a 500 or a
                // bare 404 gives the generic service error.
                if (status >= 400 && status < 500 && !string.IsNullOrEmpty(message))
                    throw new WCCInvalidResponseException(message);
                throw new WCCServiceException(messages.TextForFailedToGetResponseFromTheServer);
            }

            try
            {
                T[] result = JsonConvert.DeserializeObject<T[]>(body);
                // An empty array is folded into null, so callers test for null alone.
                return result == null || result.Length == 0 ? null : result;
            }
            catch (JsonException)
            {
                // A body that is a single JSON object instead of an array also fails here.
                throw new WCCServiceException(messages.TextForUnableToParseResponse);
            }
        }

        async Task<MobileUser> PostUser(RequestParams param, string operation)
        {
            // A null result passes through as null; when the array has several users, only the
            // first is kept.
            return (MobileUser)(await Post<MobileUser>(param, operation))?[0];
        }

        /// <summary>
        /// Each wrapper fixes only the element type; methodName becomes the path segment, so it is
        /// the caller that chooses the operation.
        /// </summary>
        public Task<object[]> GetNextAppointment(RequestParams param, string methodName) => Post<MobileAppointment>(param, methodName);
        public Task<object[]> GetNextAppointmentInfo(RequestParams param, string methodName) => Post<MobileAppointment>(param, methodName);
        public Task<object[]> GetBroadcastMessages(RequestParams param, string methodName) => Post<MobileBroadcastMessage>(param, methodName);
        public Task<object[]> GetBenefitsForMonth(RequestParams param, string methodName) => Post<MobileBenefit>(param, methodName);
        public Task<object[]> GetCurrentMonthBenefits(RequestParams param, string methodName) => Post<MobileBenefit>(param, methodName);
        public Task<object[]> GetBenefitMonths(RequestParams param, string methodName) => Post<MobileBenefitList>(param, methodName);
        public Task<object[]> GetBenefitForUPC(RequestParams param, string methodName) => Post<MobileUPC>(param, methodName);
        public Task<object[]> GetUPCStatus(RequestParams param, string methodName) => Post<MobileUPC>(param, methodName);
        public Task<object[]> UPCSubmit(RequestParams param, string methodName) => Post<MobileUPC>(param, methodName);
        public Task<object[]> ValidateUser(RequestParams param, string methodName) => Post<MobileUser>(param, methodName);
        public Task<object[]> GetFamilyInformation(RequestParams param, string methodName) => Post<MobileUser>(param, methodName);
        public Task<object[]> GetApplicationConfigurationParameters(RequestParams param, string methodName) => Post<MobileSParams>(param, methodName);
        public Task<object[]> GetTeleRALRIVELPortalLink(RequestParams param, string methodName) => Post<MobileSParams>(param, methodName);
        public Task<object[]> GetAppVersion(RequestParams param, string methodName) => Post<MobileSParams>(param, methodName);
        public Task<object[]> GetFilterParams(RequestParams param, string methodName) => Post<MobileSParams>(param, methodName);
        public Task<object[]> SubmitFeedback(RequestParams param, string methodName) => Post<WebServiceResponse>(param, methodName);
        public Task<object[]> AddAccount(RequestParams param, string methodName) => Post<WebServiceResponse>(param, methodName);
        public Task<object[]> ValidateOTP(RequestParams param, string methodName) => Post<WebServiceResponse>(param, methodName);
        public Task<object[]> ResendOTP(RequestParams param, string methodName) => Post<WebServiceResponse>(param, methodName);
        public Task<object[]> AllAccounts(RequestParams param, string methodName) => Post<MobileAllAccounts>(param, methodName);
        public Task<object[]> ManageAccount(RequestParams param, string methodName) => Post<MobileAllAccounts>(param, methodName);
        public Task<object[]> SelectAccount(RequestParams param, string methodName) => Post<MobileAllAccounts>(param, methodName);
        public Task<object[]> GetResourceLinks(RequestParams param, string methodName) => Post<MobileGroupResourceLinkModel>(param, methodName);
        public Task<object[]> DocumentSubmit(RequestParams param, string methodName, bool flag1 = false, bool flag2 = false) => Post<WebServiceResponse>(param, methodName);
        public Task<object[]> GetVersionInformation(RequestParams param, string methodName) => Post<MobileVersionInformation>(param, methodName);
        /// <summary>
        /// These three return a single MobileUser, or null when the server sends an empty array.
        /// </summary>
        public Task<MobileUser> ChangePassword(RequestParams param, string methodName) => PostUser(param, methodName);
        public Task<MobileUser> VerifyAccount(RequestParams param, string methodName) => PostUser(param, methodName);
        public Task<MobileUser> Signup(RequestParams param, string methodName) => PostUser(param, methodName);
    }
}
