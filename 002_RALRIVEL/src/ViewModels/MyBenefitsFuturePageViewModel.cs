/*
 * Overrides the base class's WCCPush so that a future-benefits page can open other pages. Each
 * request is compared by Value against fixed NavigationType entries, the one matching page view
 * model is pushed with a null argument, and IsBusy stays true while that push is awaited.
 */
namespace RALRIVEL.ViewModels
{
    using Enums;
    using Factories;
    using Interfaces;
    using Services;
    using WCCMobileServiceAgent.Services;
    using WCCExtensions.Interfaces;

    public class MyBenefitsFuturePageViewModel : DraviRia.ViewModels.BaseMyBenefitsFuturePageViewModel, IMyBenefitsFuturePageViewModel
    {
        /// <summary>
        /// Hands back this same instance, typed as object, to code that only holds the interface.
        /// </summary>
        public object GetViewModel()
        {
            return this;
        }

        public MyBenefitsFuturePageViewModel(INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsreport, IAppContext appContext)
            : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsreport, appContext)
        {
        }

        /// <summary>
        /// Parameterless constructor that supplies no dependencies and relies on the base class's
        /// own parameterless constructor.
        /// </summary>
        public MyBenefitsFuturePageViewModel()
        {

        }

        /// <summary>
        /// Declared async void, so callers get no task to await and cannot observe when navigation
        /// completes.
        /// </summary>
        public override async void WCCPush(NavigationType type)
        {
            IsBusy = true;
            // A match depends only on equal Value fields, not on object identity. An unmatched
            // type causes no navigation, only a brief true-then-false flip of IsBusy.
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
