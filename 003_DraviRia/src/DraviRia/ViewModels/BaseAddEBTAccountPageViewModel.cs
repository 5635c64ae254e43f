/*
 * Declares no members of its own. The injecting constructor passes all seven services to
 * BaseViewModel unchanged, and the parameterless constructor runs only BaseViewModel's
 * parameterless constructor.
 */
using Factories;
using Interfaces;
using Services;
using WCCExtensions.Interfaces;
using WCCMobileServiceAgent.Services;

namespace DraviRia.ViewModels
{
    public class BaseAddEBTAccountPageViewModel : BaseViewModel
    {
        public BaseAddEBTAccountPageViewModel(INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsReport, IAppContext appContext)
            : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsReport, appContext)
        {
        }

        public BaseAddEBTAccountPageViewModel()
        {
        }
    }
}
