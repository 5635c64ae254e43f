using System;
using System.Net;
using System.Windows.Input;
using DraviRia.Extensions;
using Enums;
using Factories;
using Interfaces;
using Newtonsoft.Json.Linq;
using Services;
using WCCExtensions.Interfaces;
using WCCMobileServiceAgent.Services;
using Xamarin.Auth;
using Xamarin.Forms;

namespace DraviRia.ViewModels
{
    /// <summary>
    /// Facebook sign-in for a user who is not signed in: takes Facebook's access token and asks
    /// Facebook for its profile.
    /// </summary>
    public class BaseFacebookNonAuthPageViewModel : BaseViewModel
    {
        public BaseFacebookNonAuthPageViewModel(INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsReport, IAppContext appContext)
            : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsReport, appContext)
        {
        }

        public BaseFacebookNonAuthPageViewModel()
        {
        }

        public string AccessToken { get; set; }
        public ICommand FacebookProfileRequestCommand => new Command(FacebookProfileRequest);

        /// <summary>
        /// Keeps the profile of the access token (Graph API "me") in the session fields. With no
        /// token the user has logged out of Facebook, which sends "FBLogout"; an error Facebook
        /// answers goes to FacebookShowError.
        /// </summary>
        async void FacebookProfileRequest()
        {
            if (string.IsNullOrEmpty(AccessToken))
            {
                MessagingCenter.Send("FBLogout", "FBLogout", "");
                return;
            }
            IsBusy = true;
            var account = new Account();
            account.Properties["access_token"] = AccessToken;
            var response = await new OAuth2Request("GET", new Uri("https://graph.facebook.com/me?fields=id,first_name,last_name,email"), null, account).GetResponseAsync();
            IsBusy = false;
            var profile = JObject.Parse(response.GetResponseText());
            if (response.StatusCode != HttpStatusCode.OK)
            {
                _error = new Exception((string)profile["error"]["message"]);
                FacebookShowError();
                return;
            }
            CurrentUserSingleton.CurrentLoginType = UserLoginType.FACEBOOK;
            CurrentUserSingleton.loginType = UserLoginType.FACEBOOK.ToString();
            CurrentUserSingleton.CurrentLoginUserID = (string)profile["id"];
            CurrentUserSingleton.firstName = (string)profile["first_name"];
            CurrentUserSingleton.lastName = (string)profile["last_name"];
            CurrentUserSingleton.email = CurrentUserSingleton.CurrentLoginUserEmail = (string)profile["email"];
        }
    }
}
