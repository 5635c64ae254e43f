/*
 * Settings page view model built on BaseSettingsPageViewModel. Its constructors pass either all
 * dependencies or none to the base, and GetViewModel returns the instance typed as object for
 * users of ISettingsPageViewModel.
 */
using WCCExtensions.Interfaces;
using DraviRia.ViewModels;
using Config;
using Factories;
using Interfaces;
using Services;
using WCCMobileServiceAgent.Services;
using Enums;
using Xamarin.Essentials;

namespace RALRIVEL.ViewModels
{
	public class SettingsPageViewModel : BaseSettingsPageViewModel, ISettingsPageViewModel
	{
		public object GetViewModel()
		{
			return this;
		}

		public SettingsPageViewModel(Services.INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsreport, IAppContext appContext) : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsreport, appContext)
		{
		}

		public SettingsPageViewModel()
		{
		}
	}
}
