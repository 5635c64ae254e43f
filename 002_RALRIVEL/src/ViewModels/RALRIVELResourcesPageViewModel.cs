/*
 * Resources page view model whose seven-service constructor only passes its arguments on to the
 * base class. Its one addition is GetViewModel, which returns the instance as an object for
 * callers of IWICResourcesPageViewModel.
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
	/// All resources behaviour is inherited from BaseRALRIVELResourcesPageViewModel unchanged.
	/// </summary>
	public class RALRIVELResourcesPageViewModel : BaseRALRIVELResourcesPageViewModel, IWICResourcesPageViewModel
	{
		/// <summary>
		/// Returns this object itself, not a copy, so changes made through the result affect the
		/// bound page.
		/// </summary>
		public object GetViewModel()
		{
			return this;
		}

		public RALRIVELResourcesPageViewModel(Services.INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsreport, IAppContext appContext) : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsreport, appContext)
		{
		}

		public RALRIVELResourcesPageViewModel()
		{
		}
	}
}
