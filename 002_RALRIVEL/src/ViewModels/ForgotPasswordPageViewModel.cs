/*
 * Backs the forgot password page with the shared base view model. It adds only the extension
 * interface, a GetViewModel accessor that returns the instance itself, and two constructors that
 * pass straight to the base.
 */
using Bootstrapping;
using Interfaces;
using Services;
using WCCMobileServiceAgent.Services;
using Factories;
using WCCExtensions.Interfaces;
using Enums;
using RALRIVEL.Views;
using DraviRia.ViewModels;
using ViewModels;
using DraviRia.Extensions;
using Config;

namespace RALRIVEL.ViewModels
{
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
        /// The parameterless form hands no services to the base.
        /// </summary>
        public ForgotPasswordPageViewModel() : base()
        {
        }
    }
}
