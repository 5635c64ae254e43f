/*
 * Backs the future benefits page, whose only state here is its title; both constructors hand over
 * to BaseViewModel.
 */
using Config;
using Factories;
using Interfaces;
using Services;
using WCCExtensions.Interfaces;
using WCCMobileServiceAgent.Services;
using Xamarin.Forms;

namespace DraviRia.ViewModels
{
    public class BaseMyBenefitsFuturePageViewModel : BaseViewModel
    {
        public BaseMyBenefitsFuturePageViewModel(INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsReport, IAppContext appContext)
            : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsReport, appContext)
        {
            // The "MyBenefitsFuturePage" message only sets the title in the current LangNum. It
            // does not call refresh, so nothing else is reloaded.
            MessagingCenter.Subscribe<string, string>("Refresh", "MyBenefitsFuturePage", (sender, arg) => Title = BaseConfiguration.TextFutureBenefits[BaseConfiguration.LangNum]);
        }

        public BaseMyBenefitsFuturePageViewModel()
        {
        }
    }
}
