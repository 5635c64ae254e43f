using Bootstrapping;
using Interfaces;
using Services;
using WCCExtensions.Extensions;
using WCCMobileServiceAgent.Data;
using WCCMobileServiceAgent.Services;
using Factories;
using DraviRia.Helpers;
using WCCExtensions.Interfaces;
using Models;
using Enums;
using RALRIVEL.Models;
using RALRIVEL.Views;
using DraviRia.ViewModels;
using ViewModels;
using DraviRia.Extensions;
using DraviRia.Config;

namespace RALRIVEL.ViewModels
{
    /// <summary>
    /// The app-specific view model for password recovery; all logic comes from the base class.
    /// </summary>
    public class ForgotPasswordPageViewModel : DraviRia.ViewModels.BaseForgotPasswordPageViewModel, WCCExtensions.Interfaces.IForgotPasswordPageViewModel
    {
        public object GetViewModel()
        {
            return this;
        }

        public ForgotPasswordPageViewModel(INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsreport, IAppContext appContext) : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsreport, appContext)
        {
        }

        /// <summary>
        /// Supports creation without the dependency container.
        /// </summary>
        public ForgotPasswordPageViewModel() : base()
        {
        }
    }
}
