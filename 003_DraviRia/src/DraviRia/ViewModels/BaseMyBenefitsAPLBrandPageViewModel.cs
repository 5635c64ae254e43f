using System.Collections.ObjectModel;
using System.Windows.Input;
using Factories;
using Interfaces;
using Services;
using WCCExtensions.Interfaces;
using WCCMobileServiceAgent.Services;
using Xamarin.Forms;

namespace DraviRia.ViewModels
{
    public class BaseMyBenefitsAPLBrandPageViewModel : BaseViewModel
    {
        public BaseMyBenefitsAPLBrandPageViewModel(INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsReport, IAppContext appContext)
            : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsReport, appContext)
        {
        }

        public BaseMyBenefitsAPLBrandPageViewModel()
        {
        }
    }
}
