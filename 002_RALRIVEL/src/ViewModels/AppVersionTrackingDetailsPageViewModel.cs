/*
 * Backs the app version tracking details page by reusing the shared base view model and handing
 * itself out through the extension interface. Its push override ignores the navigation type. It
 * sets the stored previous version to the current one, clears the what's-new flag and rebases the
 * application, with IsBusy raised during the work.
 */
using System.Runtime.CompilerServices;
using Plugin.FirebasePushNotification;
using Bootstrapping;
using Enums;
using DraviRia.Extensions;
using RALRIVEL.Views;
using DraviRia.ViewModels;
using ViewModels;
using Interfaces;
using Services;
using Factories;
using WCCExtensions.Interfaces;
using WCCMobileServiceAgent.Services;
using Xamarin.Forms;

namespace RALRIVEL.ViewModels
{
    public class AppVersionTrackingDetailsPageViewModel : DraviRia.ViewModels.BaseAppVersionTrackingDetailsPageViewModel, WCCExtensions.Interfaces.IAppVersionTrackingDetailsPageViewModel
    {
        public object GetViewModel()
        {
            return this;
        }

        public AppVersionTrackingDetailsPageViewModel(INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsreport, IAppContext appContext)
            : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsreport, appContext)
        {

        }

        public AppVersionTrackingDetailsPageViewModel() : base()
        {
        }

        public override async void WCCPush(NavigationType type)
        {
            IsBusy = true;
            // GlobalInstance returns the one shared configuration object, so the writes below are
            // seen by every other reader of it.
            var configuration = Xamarin.Forms.DependencyService.Get<IConfiguration>(DependencyFetchTarget.GlobalInstance);
            configuration.PreviousAppVersion = configuration.CurrentAppVersion;
            configuration.IsShowingWhatsNEW = false;
            Bootstrapper.Instance().RebaseApplication(false);
            IsBusy = false;
        }
    }
}
