/*
 * Backs the change password page with the shared base view model. It adds nothing but the
 * extension interface, a GetViewModel accessor that returns the instance itself, and two
 * constructors that pass straight to the base.
 */
using WCCMobileServiceAgent.Services;
using Bootstrapping;
using Interfaces;
using Services;
using Factories;
using DraviRia.Extensions;
using Config;
using RALRIVEL.Views;
using DraviRia.ViewModels;
using ViewModels;
using Enums;
using WCCExtensions.Interfaces;

namespace RALRIVEL.ViewModels
{
    public class ChangePasswordPageViewModel : DraviRia.ViewModels.BaseChangePasswordPageViewModel, WCCExtensions.Interfaces.IChangePasswordPageViewModel
    {
        public object GetViewModel()
        {
            return this;
        }

        public ChangePasswordPageViewModel(INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsreport, IAppContext appContext)
            : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsreport, appContext)
        {

        }

        /// <summary>
        /// The parameterless form hands no services to the base.
        /// </summary>
        public ChangePasswordPageViewModel() : base()
        {
        }
    }
}
