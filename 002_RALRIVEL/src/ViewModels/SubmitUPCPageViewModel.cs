/*
 * Submit-UPC page view model whose WCCPush handles one navigation type by pushing another
 * SubmitUPCPageViewModel onto the navigation stack. Everything else comes from
 * BaseSubmitUPCPageViewModel.
 */
using Enums;
using WCCMobileServiceAgent.Services;
using Services;
using Interfaces;
using DraviRia.ViewModels;
using WCCExtensions.Interfaces;
using Factories;
using System;

namespace RALRIVEL.ViewModels
{
	public class SubmitUPCPageViewModel : BaseSubmitUPCPageViewModel, ISubmitUPCPageViewModel
	{
		public object GetViewModel()
		{
			return this;
		}

		public SubmitUPCPageViewModel(Services.INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsreport, IAppContext appContext) : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsreport, appContext)
		{
		}

		public SubmitUPCPageViewModel()
		{
		}
        public async override void WCCPush(NavigationType type)
        {            
            IsBusy = true;
            // Types are matched by their Value, not by reference. Only SUBMITUPCNAVIGATION pushes
            // a page; any other type just toggles IsBusy. The await keeps IsBusy true until the
            // push finishes.
            if (type.Value == NavigationType.SUBMITUPCNAVIGATION.Value)
            {
				await _navigation.PushAsync<SubmitUPCPageViewModel>();
			}
            IsBusy = false;
        }
    }
}
