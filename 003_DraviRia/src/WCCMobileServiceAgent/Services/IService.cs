using System.Threading.Tasks;
using Core;
using WCCMobileServiceAgent.Models;

namespace WCCMobileServiceAgent.Services
{
    /// <summary>
    /// The agency's web service. methodName is the operation the caller names (e.g.
    /// "GetCurrentBenefits"); each array answer's runtime type is the model array noted beside it,
    /// and an empty answer is null.
    /// </summary>
    public interface IService
    {
        Task<object[]> GetNextAppointment(RequestParams param, string methodName);         // MobileAppointment[]
        Task<object[]> GetNextAppointmentInfo(RequestParams param, string methodName);     // MobileAppointment[]
        Task<object[]> GetBroadcastMessages(RequestParams param, string methodName);       // MobileBroadcastMessage[]
        Task<object[]> GetBenefitsForMonth(RequestParams param, string methodName);        // MobileBenefit[]
        Task<object[]> GetCurrentMonthBenefits(RequestParams param, string methodName);    // MobileBenefit[]
        Task<object[]> GetBenefitMonths(RequestParams param, string methodName);           // MobileBenefitList[]
        Task<object[]> GetBenefitForUPC(RequestParams param, string methodName);           // MobileUPC[]
        Task<object[]> GetUPCStatus(RequestParams param, string methodName);               // MobileUPC[]
        Task<object[]> UPCSubmit(RequestParams param, string methodName);                  // MobileUPC[]
        Task<object[]> ValidateUser(RequestParams param, string methodName);               // MobileUser[]
        Task<object[]> GetFamilyInformation(RequestParams param, string methodName);       // MobileUser[]
        Task<object[]> GetApplicationConfigurationParameters(RequestParams param, string methodName); // MobileSParams[]
        Task<object[]> GetTeleRALRIVELPortalLink(RequestParams param, string methodName);  // MobileSParams[]
        Task<object[]> GetAppVersion(RequestParams param, string methodName);              // MobileSParams[]
        Task<object[]> GetFilterParams(RequestParams param, string methodName);            // MobileSParams[]
        Task<object[]> SubmitFeedback(RequestParams param, string methodName);             // WebServiceResponse[]
        Task<object[]> AddAccount(RequestParams param, string methodName);                 // WebServiceResponse[]
        Task<object[]> ValidateOTP(RequestParams param, string methodName);                // WebServiceResponse[]
        Task<object[]> ResendOTP(RequestParams param, string methodName);                  // WebServiceResponse[]
        Task<object[]> AllAccounts(RequestParams param, string methodName);                // MobileAllAccounts[]
        Task<object[]> ManageAccount(RequestParams param, string methodName);              // MobileAllAccounts[]
        Task<object[]> SelectAccount(RequestParams param, string methodName);              // MobileAllAccounts[]
        Task<object[]> GetResourceLinks(RequestParams param, string methodName);           // MobileGroupResourceLinkModel[]
        // Called with 2 and with 4 arguments; the two flags are not used.
        Task<object[]> DocumentSubmit(RequestParams param, string methodName, bool flag1 = false, bool flag2 = false); // WebServiceResponse[]
        Task<object[]> GetVersionInformation(RequestParams param, string methodName);      // MobileVersionInformation[]
        Task<MobileUser> ChangePassword(RequestParams param, string methodName);
        Task<MobileUser> VerifyAccount(RequestParams param, string methodName);
        Task<MobileUser> Signup(RequestParams param, string methodName);
    }
}
