/*
 * Root page view model that keeps all the behaviour of BaseRootPageViewModel and adds only
 * GetViewModel for IRootPageViewModel.
 */
namespace RALRIVEL.ViewModels
{
    using Factories;
using Enums;
using DraviRia.ViewModels;
using WCCExtensions.Interfaces;
using Interfaces;
using Services;
using WCCMobileServiceAgent.Services;

	public class RootPageViewModel : BaseRootPageViewModel, IRootPageViewModel
	{
		public object GetViewModel()
		{
			return this;
		}

		/// <summary>
		/// Hands all seven dependencies to the base unchanged, in the order they were received.
		/// </summary>
		public RootPageViewModel(Services.INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsreport, IAppContext appContext) : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsreport, appContext)
		{
		}

		public RootPageViewModel()
		{
		}
	}
}
