/*
 * Backs the login page. It binds the user ID and password, checks them with a VALIDATEUSER request
 * and copies the returned user into CurrentUserSingleton. Its other buttons each push one page
 * through WCCPush. AppendPayLoad adds the credentials to that request, so both properties must be
 * set before ValidateUser sends it. A "LoginPage" message reruns refresh.
 */
using System.Windows.Input;
using Config;
using Core;
using DraviRia.Extensions;
using Enums;
using Factories;
using Interfaces;
using Services;
using WCCExtensions.Interfaces;
using WCCMobileServiceAgent.Models;
using WCCMobileServiceAgent.Services;
using Xamarin.Forms;

namespace DraviRia.ViewModels
{
    /// <summary>
    /// Logs the participant in with a user ID and password, and opens the pages that the login
    /// page links to.
    /// </summary>
    public class BaseLoginPageViewModel : BaseViewModel
    {
        string _userName;
        string _password;

        public BaseLoginPageViewModel(INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsReport, IAppContext appContext)
            : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsReport, appContext)
        {
            // The string "Refresh" is the subscriber and "LoginPage" is the message name. Each
            // send of that message reruns refresh.
            MessagingCenter.Subscribe<string, string>("Refresh", "LoginPage", (sender, arg) => refresh());
        }

        public BaseLoginPageViewModel()
        {
        }

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; OnPropertyChanged("UserName"); }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; OnPropertyChanged("Password"); }
        }

        /// <summary>
        /// Each read of a command property builds a new Command. None has a CanExecute, so the
        /// buttons stay enabled.
        /// </summary>
        public ICommand LoginCommand => new Command(ValidateUser);
        public ICommand ForgotPasswordCommand => new Command(() => WCCPush(NavigationType.FORGOTPASSWORDNAVIGATION));
        public ICommand SignUpCommand => new Command(() => WCCPush(NavigationType.SIGNUPNAVIGATION));
        public ICommand ClinicsCommand => new Command(() => WCCPush(NavigationType.CLINICSNAVIGATION));
        public ICommand StoresCommand => new Command(() => WCCPush(NavigationType.STORESNAVIGATION));
        public ICommand ResourcesCommand => new Command(() => WCCPush(NavigationType.WICRESOURCESNAVIGATION));
        public ICommand SettingsCommand => new Command(() => WCCPush(NavigationType.SETTINGSNAVIGATION));
        public ICommand ScanCommand => new Command(() => WCCPush(NavigationType.CUSTOMZXINGUPCSCANNAVIGATION));

        /// <summary>
        /// Only VALIDATEUSER gets the two credentials. Any other request type goes out with just
        /// what base.AppendPayLoad built.
        /// </summary>
        public override RequestParams AppendPayLoad(WebServiceRequestType requestType)
        {
            var param = base.AppendPayLoad(requestType);
            if (requestType == WebServiceRequestType.VALIDATEUSER)
            {
                param.Add("UserName", UserName);
                param.Add("Password", Password);
            }
            return param;
        }

        /// <summary>
        /// Sends VALIDATEUSER. On success the user and the session fields are set and the login
        /// flag rebases the app to the root page, which then opens the section a notification
        /// asked for, if any.
        /// </summary>
        public override async void ValidateUser()
        {
            // Whitespace counts as empty: a user ID of "  " shows TextValidUserDetails, and no
            // request is sent.
            if (string.IsNullOrWhiteSpace(UserName) || string.IsNullOrWhiteSpace(Password))
            {
                ShowValidationError(BaseConfiguration.TextValidUserDetails[BaseConfiguration.LangNum]);
                return;
            }
            // _error is reset so the check below sees only an error from this request. A null
            // result with _error still null means the service refused the credentials and shows
            // TextForInvalidLoginCredentials. A set _error leaves the message to whatever recorded
            // it.
            _error = null;
            var users = (MobileUser[])await ProcessWebServiceRequest(WebServiceRequestType.VALIDATEUSER);
            if (users == null)
            {
                if (_error == null)
                    ShowAlert(_iMessages.TextForInvalidLoginCredentials, AlertType.ERROR);
                return;
            }
            // Only the first returned user is taken.
            var user = users[0];
            CurrentUserSingleton.Instance.CurrentUser = user;
            CurrentUserSingleton.userToken = user.UserToken;
            CurrentUserSingleton.ebtCard = user.EBTCardNumber;
            CurrentUserSingleton.sessionActiveEBTCard = user.EBTCardNumber;
            CurrentUserSingleton.firstName = user.FirstName;
            CurrentUserSingleton.lastName = user.LastName;
            CurrentUserSingleton.email = user.Email;
            CurrentUserSingleton.CurrentLoginType = user.UserLoginType;
            CurrentUserSingleton.loginType = user.UserLoginType.ToString();
            CurrentUserSingleton.CurrentLoginUserID = UserName;
            // The password is dropped once the session fields are filled. The user ID stays in
            // UserName and CurrentLoginUserID.
            Password = null;
            _iAppContext.IsAlertShown = false;
            // Per the method's summary, setting IsLoggedIn rebases the app to the root page, so it
            // comes after every session field is set.
            _iAppContext.IsLoggedIn = true;

            // The pending section is read, then reset to HOME before navigating, so it is used
            // once. For example, a section stored by a notification tap opens here, and the next
            // login lands on home.
            var menuType = CurrentUserSingleton.DefaultNavigationAfterLogin;
            CurrentUserSingleton.DefaultNavigationAfterLogin = MenuType.HOME;
            if (menuType != MenuType.HOME)
                await _iAppContext.RootPage.NavigateToMenuPageAsync(menuType);
        }
    }
}
