/*
 * Declares the contracts that shared code uses to reach app and platform services: app state and
 * root navigation, alerts, theming, configuration, device helpers, reachability, secure storage,
 * menus, encryption and map pins. DialogService implements IDialogProvider and MenuModel
 * implements IMenuModel. The page base uses IAppContext to send RootPage to DefaultMenuType.
 */
using System;
using System.Threading.Tasks;
using Enums;
using Xamarin.Forms;

namespace Interfaces
{
    /// <summary>
    /// The app's shared state: the root page, the navigation page used before login and the login flag.
    /// </summary>
    public interface IAppContext
    {
        /// <summary>
        /// Settable, so the root page can be replaced; the page base reads this property each time
        /// rather than keeping its own reference.
        /// </summary>
        IRootPage RootPage { get; set; }
        NavigationPage RootNavigation { get; }
        bool IsLoggedIn { get; set; }
        bool IsAlertShown { get; set; }
        MenuType DefaultMenuType { get; }
    }

    public interface IRootPage
    {
        /// <summary>
        /// Takes the menu type to show, for example DefaultMenuType when the back button leaves a
        /// section page.
        /// </summary>
        Task NavigateToMenuPageAsync(MenuType menuType);
    }

    public interface IDialogProvider
    {
        /// <summary>
        /// DialogService forwards both overloads to Page.DisplayAlert. The two-button form
        /// completes with true when the accept button is chosen, and the one-button form completes
        /// when the alert closes.
        /// </summary>
        Task<bool> DisplayAlert(string title, string message, string accept, string cancel);
        Task DisplayAlert(string title, string message, string cancel);
    }

    public interface IThemeManager
    {
        Color NavigationBarBackgroundColor { get; }
        Color NavigationBarTextColor { get; }
        Color GreetingTextColor { get; }
        Color GradientTopColor { get; }
        Color GradientBottomColor { get; }
        Color GradientMenuTopColor { get; }
        Color MenuButtonBackgroundColor { get; }
        Color MenuButtonBorderColor { get; }
        Color MenuButtonTextColor { get; }
        Color TextFieldEntryBackgroundColor { get; }
        Color TextFieldEntryTextColor { get; }
        Color PlaceholderTextColor { get; }
        Color BorderColor { get; }
        Color LightBorderColor { get; }
        Color FrameBorderColor { get; }
        Color FrameTextColor { get; }
        Color FrameBackgroundColor { get; }
        Color RendererBorderColor { get; }
        Color ButtonDisabledBackgroundColor { get; }
        Color DarkButtonEnabledBackgroundColor { get; }
        Color LightButtonEnabledBackgroundColor { get; }
        Color DarkButtonTextColor { get; }
        Color LightButtonTextColor { get; }
        Color BodyMenuItemsBackgroundColor { get; }
        Color HyperLinkColor { get; }
        Color NonHyperLinkColor { get; }
        Color SocialNetworkAuthenticateColor { get; }
        Color DisclaimerColor { get; }
        Color UIColors_Link_Label_Text { get; }
        Color BenefitCellColor { get; }
        /// <summary>
        /// The font members are strings, the title size included, unlike the Color members above.
        /// </summary>
        string FontFamily { get; }
        string FontFamilyMedium { get; }
        string FontFamilyBold { get; }
        string FontTitleSize { get; }
    }

    public interface IConfiguration
    {
        string ApplicationName { get; }
        string ApplicationBaseURL { get; set; }
        string AppVersion { get; set; }
        string CurrentAppVersion { get; set; }
        string CurrentAppBuildNumber { get; set; }
        string PreviousAppVersion { get; set; }
        string PushToken { get; set; }
        string AnalyticsAndroidAPIKey { get; }
        bool EnablePushNotification { get; }
        bool IsShowingWhatsNEW { get; set; }
        DateTime LastCheckedApplicationVersionDate { get; set; }
        double NumberOfMinutesBetweenVersionCheck { get; }
        string WebServiceAPIKey { get; set; }
        string WebServiceMinimumSupportedAppVersion { get; set; }
        string WebServiceLatestSupportedAppVersion { get; set; }
        bool EnableAppVersionUpdate { get; set; }
        bool EnableAppReview { get; set; }
        string iTunesAppStoreURL { get; }
        string GooglePlayStoreURL { get; }
        bool DisableAppointmentsWhatToBringInfo { get; }
        bool EnableAppointmentMethod { get; }
        bool EnableAppointmentCellAdjust { get; }
        bool EnableCircleImage { get; }
        bool EnableZeroRemainingBenefitBalence { get; }
        bool DisableUPCScanAnimation { get; set; }
        /// <summary>
        /// These methods return string arrays; the last three return two-dimensional arrays, read
        /// with two indices.
        /// </summary>
        string[] GetStateRALRIVEL();
        string[] GetTextYourPasswordMustHave();
        string[] GetTexteRALRIVELCustomerService();
        string[] GetTextPelralixeRALRIVELServicesHelpdesk();
        string[] GetHelpDeskPhone();
        string[] GetHelpDeskEmail();
        string[] GetVendorHotLine();
        string[] GetThisinstitutionisanequalopportunityprovider();
        string[,] GetResourcesTitles();
        string[,] GetResourcesLinks();
        string[,] GetListEnvironmentURLs();
    }

    public interface IHelper
    {
        string PushToken { get; }
        bool DeviceNotchIsAvailable { get; }
        /// <summary>
        /// Dial reports its outcome asynchronously as a bool, while OpenURL and OpenLink report
        /// theirs synchronously.
        /// </summary>
        Task<bool> Dial(string number);
        bool OpenURL(string filename, string extension);
        bool OpenLink(string appScheme);
        bool SetFontSize();
        /// <summary>
        /// Shares the slide type and slide ID parameters with the Generate methods below.
        /// </summary>
        string GetPath(LessonSlideType slideType, ContentType contentType, string slideID, bool imageSlideWithAudio);
        void GenerateAudioFile(string audioString, LessonSlideType slideType, string slideID);
        void GenerateImageFile(string imageString, LessonSlideType slideType, string slideName, string slideID);
        void GenerateVideoFile(string videoString, LessonSlideType slideType, string slideID);
        string GetLessonImageFile(string lessonName, string name);
        void ClearTempFloder(string tempPath);
        void ShowUserRatingDialog();
    }

    public interface IReachable
    {
        /// <summary>
        /// Each check returns a NetworkStatusType for one kind of link: a remote host, the internet
        /// at large, or the local Wi-Fi.
        /// </summary>
        NetworkStatusType RemoteHostStatus();
        NetworkStatusType InternetConnectionStatus();
        NetworkStatusType LocalWifiConnectionStatus();
    }

    public interface ISecureStorage
    {
        /// <summary>
        /// Reading comes in both an awaitable and a blocking form; writing has only the blocking
        /// form.
        /// </summary>
        Task<string> GetValueAsync(string key);
        string GetValue(string key);
        void SetValue(string key, string value);
        void DeleteAll();
        void Reset();
    }

    public interface IMenu
    {
        void GenerateMenu();
    }

    public interface IMenuModel
    {
        string Title { get; set; }
        string Icon { get; set; }
        MenuType Type { get; set; }
    }

    public interface IEncrypt
    {
        /// <summary>
        /// Takes the pass phrase, salt, hash algorithm name, iteration count, initialization vector
        /// and key size as separate arguments; the two text methods each take and return a string.
        /// </summary>
        void EncryptInitialization(string passPharse, string saltValue, string hashAlgorithm, int passwordIterations, string initvector, int keySize);
        string CipherText(string text);
        string DecryptText(string text);
    }

    /// <summary>
    /// A place shown as a pin on the clinics or stores map.
    /// </summary>
    public interface IMapModel
    {
        /// <summary>
        /// Uses the Xamarin.Forms.Maps position type, so this contract depends on the Maps package;
        /// Label and Address are read-only strings.
        /// </summary>
        Xamarin.Forms.Maps.Position Position { get; }
        string Label { get; }
        string Address { get; }
    }
}
