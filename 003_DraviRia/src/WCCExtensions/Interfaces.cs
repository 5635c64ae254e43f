/*
 * Declares service and view-model contracts for the WCC layer: analytics switches and logging,
 * user texts for service failures, app restart, permissions, camera, mail, and one interface for
 * each page view model. Most page interfaces expose only GetViewModel, which returns object, so
 * callers cast the result to the concrete view model. The clinics and Facebook interfaces also
 * expose commands and data that a page can bind to.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Enums;
using Interfaces;

namespace WCCExtensions.Interfaces
{
    public interface IAnalyticsReport
    {
        /// <summary>
        /// These carry the same five flag names as the static AnalyticsReportModel fields, but here
        /// they are instance properties with setters.
        /// </summary>
        bool AnalyticsCrashReportStatus { get; set; }
        bool AnalyticsMethodReportStatus { get; set; }
        bool AnalyticsReportStatus { get; set; }
        bool AnalyticsScreenReportStatus { get; set; }
        bool AnalyticsServicesReportStatus { get; set; }
        void LogMethodEvent(string screenName, string methodName);
    }

    /// <summary>
    /// The user texts of the web-service failures, in the current language.
    /// </summary>
    public interface IMessages
    {
        /// <summary>
        /// Each getter returns the text for one failure case, such as no internet connection or an
        /// expired session.
        /// </summary>
        string TextForInternetConnectionIsNotAvailable { get; }
        string TextForFailedToGetResponseFromTheServer { get; }
        string TextForLoginSessionExpired { get; }
        string TextForUnableToParseResponse { get; }
        string TextForInvalidLoginCredentials { get; }
        string TextForUnAuthorizedAccess { get; }
        string TextForInvalidServiceResponse { get; }
    }

    public interface IBootStrapper
    {
        /// <summary>
        /// Takes the login state and the what's-new flag as two separate bools.
        /// </summary>
        void RebaseApplication(bool IsLoggedIn, bool isWhatsNew);
    }

    public interface IAppHelper
    {
        /// <summary>
        /// Permission checks are asynchronous and report their result as a bool.
        /// </summary>
        Task<bool> CheckPermission(PermissionType permissionType);
        int FetchStateResource(string name, string type);
        void CloseApp();
    }

    public interface IDeviceCameraEventArgs
    {
        bool isCameraAvailable { get; }
    }

    public interface IDeviceCamera
    {
        /// <summary>
        /// ObtainCameraSettings returns nothing; the availability flag is delivered through this
        /// event's arguments.
        /// </summary>
        event EventHandler<IDeviceCameraEventArgs> cameraSettingsObtained;
        void ObtainCameraSettings();
    }

    public interface IMailer
    {
        /// <summary>
        /// The outcome of sending arrives through the completed callback as a bool rather than as a
        /// return value; CanSendEmail lets a caller check first.
        /// </summary>
        void ComposeMail(string[] recipients, string subject, string messagebody, Action<bool> completed);
        bool CanSendEmail();
    }

    public interface IAppVersionTrackingDetailsPageViewModel { object GetViewModel(); }
    public interface IBroadcastMessagesPageViewModel { object GetViewModel(); }
    public interface IChangePasswordPageViewModel { object GetViewModel(); }
    public interface ICustomUPCOverlayPageViewModel { object GetViewModel(); }
    public interface IForgotPasswordPageViewModel { object GetViewModel(); }
    public interface IHomePageViewModel { object GetViewModel(); }
    public interface IMyBenefitsAPLBrandPageViewModel { object GetViewModel(); }
    public interface IMyBenefitsFuturePageViewModel { object GetViewModel(); }
    public interface IRegisterPageViewModel { object GetViewModel(); }
    public interface IRootPageViewModel { object GetViewModel(); }
    public interface ISettingsPageViewModel { object GetViewModel(); }
    public interface IStoresPageViewModel { object GetViewModel(); }
    public interface ISubmitDocumentPageViewModel { object GetViewModel(); }
    public interface ISubmitUPCPageViewModel { object GetViewModel(); }
    public interface IUPCScanPageViewModel { object GetViewModel(); }
    public interface IUploadDocumentsPageViewModel { object GetViewModel(); }
    public interface IWICResourcesPageViewModel { object GetViewModel(); }

    public interface IClinicsPageViewModel
    {
        object GetViewModel();
        ICommand ShowDetailCommand { get; }
        ICommand BusyCommand { get; }
        ICommand NotBusyCommand { get; }
        /// <summary>
        /// An ObservableCollection, so a bound map or list is told when pins are added or removed;
        /// the property also has a setter.
        /// </summary>
        ObservableCollection<IMapModel> MapClinics { get; set; }
        decimal SomeAccurateValue { get; set; }
    }

    public interface IFacebookNonAuthPageViewModel
    {
        object GetViewModel();
        string AccessToken { get; set; }
        ICommand FacebookProfileRequestCommand { get; }
    }
}
