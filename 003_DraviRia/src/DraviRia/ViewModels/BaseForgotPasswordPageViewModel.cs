using System.Windows.Input;
using Config;
using Factories;
using Interfaces;
using Services;
using WCCExtensions.Interfaces;
using WCCMobileServiceAgent.Services;
using Xamarin.Forms;

namespace DraviRia.ViewModels
{
    /// <summary>
    /// Forgot password: the page shows the password rules and the help desk, which the participant
    /// calls to have the password reset.
    /// </summary>
    public class BaseForgotPasswordPageViewModel : BaseViewModel
    {
        public BaseForgotPasswordPageViewModel(INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsReport, IAppContext appContext)
            : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsReport, appContext)
        {
        }

        public BaseForgotPasswordPageViewModel()
        {
        }

        public ICommand CallCommand => new Command(() =>
            DependencyService.Get<IHelper>()?.Dial(DependencyService.Get<IConfiguration>().GetHelpDeskPhone()[BaseConfiguration.LangNum]));
    }
}
