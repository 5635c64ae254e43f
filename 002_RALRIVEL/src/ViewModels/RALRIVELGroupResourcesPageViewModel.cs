/*
 * Resources page view model for the group flow. It takes its behaviour from
 * BaseRALRIVELGroupResourcesPageViewModel, passes all seven injected services to that base, and
 * replaces the navigation hook so that no page is pushed.
 */
using Enums;
using WCCMobileServiceAgent.Services;
using Services;
using Interfaces;
using DraviRia.ViewModels;
using WCCExtensions.Interfaces;
using Factories;

namespace RALRIVEL.ViewModels
{
	/// <summary>
	/// Implements IWICResourcesPageViewModel, the same interface as RALRIVELResourcesPageViewModel,
	/// though the base class differs.
	/// </summary>
	public class RALRIVELGroupResourcesPageViewModel : BaseRALRIVELGroupResourcesPageViewModel, IWICResourcesPageViewModel
	{
		public object GetViewModel()
		{
			return this;
		}

		public RALRIVELGroupResourcesPageViewModel(Services.INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsreport, IAppContext appContext) : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsreport, appContext)
		{
		}

		public RALRIVELGroupResourcesPageViewModel()
		{
		}
        /// <summary>
        /// Overrides the base navigation handler for every NavigationType: IsBusy is raised and
        /// cleared straight away, with no push in between.
        /// </summary>
        public async override void WCCPush(NavigationType type)
        {
			IsBusy = true;
			IsBusy = false;
        }
    }
}
