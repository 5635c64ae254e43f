using Xamarin.Forms;
using WCCMobileServiceAgent.Services;
using Interfaces;
using Factories;
using Services;
using WCCExtensions.Interfaces;
using DraviRia.ViewModels;
using RALRIVEL.Views;
using ViewModels;
using Enums;
using DraviRia.Extensions;


namespace RALRIVEL.ViewModels
{
    /// <summary>
    /// The app-specific scanner overlay view model; it adds navigation to the app's own UPC scan
    /// page.
    /// </summary>
    public class CustomUPCOverlayPageViewModel : DraviRia.ViewModels.BaseCustomUPCOverlayPageViewModel, WCCExtensions.Interfaces.ICustomUPCOverlayPageViewModel
    {
        public object GetViewModel()
        {
            return this;
        }

        public CustomUPCOverlayPageViewModel(INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsreport, IAppContext appContext) : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsreport, appContext)
        {
        }

        public CustomUPCOverlayPageViewModel() : base()
        {
        }

        /// <summary>
        /// Only UPCSCANNAVIGATION navigates; any other type just toggles IsBusy. The push goes to
        /// the RALRIVEL scan view model rather than a base type, so the app's own scan page is shown.
        /// </summary>
        public override async void WCCPush(NavigationType type)
        {
            IsBusy = true;

            if (type.Value == NavigationType.UPCSCANNAVIGATION.Value)
            {
                await this._navigation.PushAsync<RALRIVEL.ViewModels.UPCScanPageViewModel>();
            }

            IsBusy = false;
        }
    }
}
