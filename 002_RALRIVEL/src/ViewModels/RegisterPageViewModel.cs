/*
 * Register page view model that relies entirely on BaseRegisterPageViewModel. Both constructors
 * only reach the base; the full one passes on the navigator, service, dialog, view factory, theme,
 * analytics and app context.
 */
using WCCExtensions.Interfaces;
using DraviRia.ViewModels;
using Interfaces;
using Services;
using WCCMobileServiceAgent.Services;
using Enums;
using Factories;

namespace RALRIVEL.ViewModels
{
	public class RegisterPageViewModel : BaseRegisterPageViewModel, IRegisterPageViewModel
	{
		public object GetViewModel()
		{
			return this;
		}

		public RegisterPageViewModel(Services.INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsreport, IAppContext appContext) : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsreport, appContext)
		{
		}

		public RegisterPageViewModel()
		{
		}
	}
}
