using DraviRia.ViewModels;
using Factories;
using Interfaces;
using Services;
using WCCExtensions.Interfaces;
using WCCMobileServiceAgent.Services;

namespace RALRIVEL.ViewModels
{
    public class MyAppointmentsPageViewModel : BaseMyAppointmentsPageViewModel
    {
        public MyAppointmentsPageViewModel(INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsReport, IAppContext appContext)
            : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsReport, appContext)
        {
        }

        public MyAppointmentsPageViewModel() : base()
        {
        }
    }
}
