/*
 * Drives the home page: each "HomePage" message reruns refresh, and each "PushAction" message
 * carrying a MenuType sends the root page to that section. refresh sets the localized title, runs
 * the base refresh, greets the current user, reloads the profile info and, when the version check
 * is on, awaits the version refresh last.
 */
using Config;
using DraviRia.Extensions;
using Enums;
using Factories;
using Interfaces;
using Services;
using WCCExtensions.Interfaces;
using WCCMobileServiceAgent.Services;
using Xamarin.Forms;

namespace DraviRia.ViewModels
{
    public class BaseHomePageViewModel : BaseViewModel
    {
        public BaseHomePageViewModel(INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsReport, IAppContext appContext)
            : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsReport, appContext)
        {
            MessagingCenter.Subscribe<string, string>("Refresh", "HomePage", (sender, arg) => refresh());
            // A notification tap while logged in opens the section it names.
            MessagingCenter.Subscribe<string, MenuType>("PushAction", "PushAction", (sender, menuType) => _iAppContext.RootPage.NavigateToMenuPageAsync(menuType));
        }

        public BaseHomePageViewModel()
        {
        }

        string _greeting;

        public string Greeting
        {
            get { return _greeting; }
            set { _greeting = value; OnPropertyChanged("Greeting"); }
        }

        /// <summary>
        /// Subclasses may override this to change the format. The base joins the first and last
        /// name with one space, so a null name adds nothing: null and null give " ".
        /// </summary>
        protected virtual void CustomGreeting(string FirstName, string LastName)
        {
            Greeting = FirstName + " " + LastName;
        }

        public override async void refresh()
        {
            Title = BaseConfiguration.TextHome[BaseConfiguration.LangNum];
            base.refresh();
            // The null-conditional reads pass null names when no user is set, which gives a
            // one-space greeting.
            CustomGreeting(CurrentUserSingleton.Instance.CurrentUser?.FirstName, CurrentUserSingleton.Instance.CurrentUser?.LastName);
            GetProfileInfo();
            if (ApplicationVerionValidator.isVersionCheck())
                await VersionRefreshAsync();
        }
    }
}
