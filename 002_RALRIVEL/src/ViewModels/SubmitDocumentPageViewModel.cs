/*
 * Document submission view model that has only the seven-argument constructor and overrides
 * WCCPush with an empty body.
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
	public class SubmitDocumentPageViewModel : BaseSubmitDocumentPageViewModel, ISubmitDocumentPageViewModel
	{
		public object GetViewModel()
		{
			return this;
		}

		public SubmitDocumentPageViewModel(Services.INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsreport, IAppContext appContext) : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsreport, appContext)
		{
		}
        /// <summary>
        /// An empty override: every navigation request is ignored and IsBusy is left as it was.
        /// </summary>
        public async override void WCCPush(NavigationType type)
        {            
            
        }
    }
}
