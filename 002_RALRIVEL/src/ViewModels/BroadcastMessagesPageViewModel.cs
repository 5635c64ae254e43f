/*
 * Backs the broadcast messages page with the shared base view model, adding only the extension
 * interface and its GetViewModel accessor.
 */
using Enums;
using DraviRia.Extensions;
using Interfaces;
using Services;
using Bootstrapping;
using WCCMobileServiceAgent.Services;
using ViewModels;
using Factories;
using DraviRia.ViewModels;
using Xamarin.Essentials;
using Config;
using Extensions;
using WCCExtensions.Interfaces;

namespace RALRIVEL.ViewModels
{
    public class BroadcastMessagesPageViewModel : DraviRia.ViewModels.BaseBroadcastMessagesPageViewModel, WCCExtensions.Interfaces.IBroadcastMessagesPageViewModel
    {
        /// <summary>
        /// Returns the object itself, so code that holds only the interface can reach the concrete
        /// view model.
        /// </summary>
        public object GetViewModel()
        {
            return this;
        }

        public BroadcastMessagesPageViewModel(INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsreport, IAppContext appContext)
            : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsreport, appContext)
        {
        }

        /// <summary>
        /// Passes no services to the base, unlike the other constructor.
        /// </summary>
        public BroadcastMessagesPageViewModel() : base()
        {

        }
    }
}
