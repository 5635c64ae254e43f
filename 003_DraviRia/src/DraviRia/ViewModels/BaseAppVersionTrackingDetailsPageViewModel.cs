/*
 * Lists the "what's new" entries for each version newer than the previously installed one, up to
 * the installed one. GetVersionInformation fetches the entries, filters them against the two
 * versions from IConfiguration, and refills VersionInformation. It runs again whenever a
 * string-sent message named AppVersionTrackingDetailsPage arrives.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using Config;
using Core;
using Enums;
using Factories;
using Interfaces;
using Services;
using WCCExtensions.Interfaces;
using WCCMobileServiceAgent.Services;
using Xamarin.Forms;
using static DraviRia.Extensions.ApplicationVerionValidator;

namespace DraviRia.ViewModels
{
    public class BaseAppVersionTrackingDetailsPageViewModel : BaseViewModel
    {
        public BaseAppVersionTrackingDetailsPageViewModel(INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsReport, IAppContext appContext)
            : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsReport, appContext)
        {
            MessagingCenter.Subscribe<string, string>("Refresh", "AppVersionTrackingDetailsPage", (sender, arg) => GetVersionInformation());
        }

        public BaseAppVersionTrackingDetailsPageViewModel()
        {
        }

        public ObservableCollection<MobileVersionInformation> VersionInformation { get; } = new ObservableCollection<MobileVersionInformation>();

        public string TextContinue => BaseConfiguration.TextOK[BaseConfiguration.LangNum];

        /// <summary>
        /// Continue marks the version as seen and goes on (WCCPush of the app).
        /// </summary>
        public ICommand ContinueCommand => new Command(() => WCCPush(null));

        /// <summary>
        /// Shows what is new in the versions after the one the user had before.
        /// </summary>
        public override async void GetVersionInformation()
        {
            Title = BaseConfiguration.TextNewVersionAvailable[BaseConfiguration.LangNum];
            var entries = (MobileVersionInformation[])await ProcessWebServiceRequest(WebServiceRequestType.GetVersionInformation);
            var configuration = DependencyService.Get<IConfiguration>();
            double previous = FormatVerNum(configuration.PreviousAppVersion), installed = FormatVerNum(configuration.CurrentAppVersion);
            // Cleared only after the response arrives, so the old entries stay shown meanwhile; a
            // null response is replaced by an empty array and leaves the list empty.
            VersionInformation.Clear();
            // An entry is kept when previous < version <= installed after FormatVerNum. With 1.2
            // and 1.4 as the two bounds, entries mapping to 1.3 and 1.4 stay, and those at 1.2 or
            // 1.5 are dropped.
            foreach (var entry in entries ?? new MobileVersionInformation[0])
                if (FormatVerNum(entry.AppVersion) > previous && FormatVerNum(entry.AppVersion) <= installed)
                    VersionInformation.Add(entry);
        }
    }
}
