using Xamarin.Forms;
using WCCMobileServiceAgent.Services;
using Factories;
using Services;
using System;
using Interfaces;
using Config;
using WCCExtensions.Interfaces;

namespace DraviRia.ViewModels
{
    /// <summary>
    /// Root page view model; it listens for social sign-out messages and returns the app to its
    /// first page.
    /// </summary>
    public class BaseRootPageViewModel : BaseViewModel
    {
        public BaseRootPageViewModel(INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsreport, IAppContext appContext)
            : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsreport, appContext)
        {
            _navigation = navigator;
            _viewFactory = viewFactory;
            IConfiguration config = DependencyService.Get<IConfiguration>();
			// The title is the state string for the current language, so LangNum must index a
			// valid entry of that array.
			Title = config.GetStateRALRIVEL()[BaseConfiguration.LangNum];
            _webservice = service;
            _dialogProvider = dialogProvider;

            //Subscribe to Facebook upon logout to clear out any remaining pages and send user to login screen.
            MessagingCenter.Subscribe<string,string>("FBLogout", "FBLogout", (sender,arg)=>
            {
                // Clear the logged-in flag before popping so the root page sees a signed-out state
                // when it shows again.
                appContext.IsLoggedIn = false;
                // The pop is not awaited, so the handler returns before the stack is cleared.
                appContext.RootNavigation.PopToRootAsync();
            },null);
            //Subscribe to Google upon logout to clear out any remaining pages and send user to login screen.
            MessagingCenter.Subscribe<string,string>("GoogleLogout", "GoogleLogout", (sender,arg)=>
            {
                appContext.IsLoggedIn = false;
                appContext.RootNavigation.PopToRootAsync();
            },null);
        }
        /// <summary>
        /// Parameterless constructor sets up no fields and subscribes to no messages.
        /// </summary>
        public BaseRootPageViewModel()
        { }
    }
}
