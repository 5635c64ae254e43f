/*
 * Stores page view model that inherits its store behaviour from BaseStoresPageViewModel and
 * overrides WCCPush so that no NavigationType leads to another page.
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
	public class StoresPageViewModel : BaseStoresPageViewModel, IStoresPageViewModel
	{
		public object GetViewModel()
		{
			return this;
		}

		public StoresPageViewModel(Services.INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsreport, IAppContext appContext) : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsreport, appContext)
		{
		}

		public StoresPageViewModel()
        {
        }
        /// <summary>
        /// Whatever type arrives, IsBusy goes to true and back to false, and nothing is pushed on
        /// the navigator.
        /// </summary>
        public async override void WCCPush(NavigationType type)
        {            
            IsBusy = true;
            IsBusy = false;
        }

    }
}
