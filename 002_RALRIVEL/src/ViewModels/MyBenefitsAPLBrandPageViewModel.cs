/*
 * Sends a benefits page's navigation requests to other page view models by overriding the base
 * class's WCCPush. Each NavigationType is matched by its Value, the matching view model is pushed
 * through the inherited navigator, and IsBusy is set around the push.
 */
namespace RALRIVEL.ViewModels
{
    using Enums;
    using Factories;
    using Interfaces;
    using Services;
    using WCCMobileServiceAgent.Services;
    using WCCExtensions.Interfaces;

    public class MyBenefitsAPLBrandPageViewModel : DraviRia.ViewModels.BaseMyBenefitsAPLBrandPageViewModel, IMyBenefitsAPLBrandPageViewModel
    {
        /// <summary>
        /// Returns the instance itself as an object, for callers that only hold the interface.
        /// </summary>
        public object GetViewModel()
        {
            return this;
        }

        public MyBenefitsAPLBrandPageViewModel(INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsreport, IAppContext appContext)
            : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsreport, appContext)
        {
        }

        /// <summary>
        /// Builds the view model with no dependencies, using the base class's parameterless
        /// constructor.
        /// </summary>
        public MyBenefitsAPLBrandPageViewModel()
        {

        }

        /// <summary>
        /// Being async void, this cannot be awaited by callers, so IsBusy is the only visible sign
        /// that a push is under way.
        /// </summary>
        public override async void WCCPush(NavigationType type)
        {
            IsBusy = true;
            // Compares Value rather than references, so any instance with the same Value matches.
            // A type that matches no branch pushes nothing, and IsBusy still goes back to false.
            if (type.Value == NavigationType.CLINICSNAVIGATION.Value)
            {
                await _navigation.PushAsync<MyAppointmentsPageViewModel>(null);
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
            IsBusy = false;
        }
    }
}
