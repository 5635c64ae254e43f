/*
 * Extends the base login view model with navigation to the pages that the login screen links to.
 * WCCPush matches the requested NavigationType by its Value and pushes the matching view model,
 * with the page marked busy while the push runs.
 */
using DraviRia.ViewModels;
using Enums;
using Factories;
using Interfaces;
using Services;
using WCCExtensions.Interfaces;
using WCCMobileServiceAgent.Services;

namespace RALRIVEL.ViewModels
{
    public class LoginPageViewModel : BaseLoginPageViewModel
    {
        /// <summary>
        /// Passes every dependency unchanged to the base class, which supplies the _navigation used
        /// below.
        /// </summary>
        public LoginPageViewModel(INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsReport, IAppContext appContext)
            : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsReport, appContext)
        {
        }

        public LoginPageViewModel() : base()
        {
        }

        /// <summary>
        /// Opens the pages that the login page links to.
        /// </summary>
        public override async void WCCPush(NavigationType type)
        {
            // IsBusy stays true until the awaited push completes.
            IsBusy = true;
            // Matches are made by Value and not by reference, so any NavigationType instance that
            // carries the same Value takes its branch. A type that matches no branch pushes
            // nothing and only toggles IsBusy.
            if (type.Value == NavigationType.CLINICSNAVIGATION.Value)
            {
                // Each branch passes null as the navigation parameter.
                await _navigation.PushAsync<ClinicsPageViewModel>(null);
            }
            else if (type.Value == NavigationType.STORESNAVIGATION.Value)
            {
                await _navigation.PushAsync<StoresPageViewModel>(null);
            }
            else if (type.Value == NavigationType.SETTINGSNAVIGATION.Value)
            {
                await _navigation.PushAsync<SettingsPageViewModel>(null);
            }
            else if (type.Value == NavigationType.WICRESOURCESNAVIGATION.Value)
            {
                await _navigation.PushAsync<RALRIVELResourcesPageViewModel>(null);
            }
            else if (type.Value == NavigationType.FORGOTPASSWORDNAVIGATION.Value)
            {
                await _navigation.PushAsync<ForgotPasswordPageViewModel>(null);
            }
            else if (type.Value == NavigationType.SIGNUPNAVIGATION.Value)
            {
                await _navigation.PushAsync<RegisterPageViewModel>(null);
            }
            else if (type.Value == NavigationType.CUSTOMZXINGUPCSCANNAVIGATION.Value)
            {
                await _navigation.PushAsync<CustomUPCOverlayPageViewModel>(null);
            }
            IsBusy = false;
        }
    }
}
