/*
 * Upload documents page view model whose only added logic is WCCPush, which opens
 * SubmitDocumentPageViewModel for NAVIGATEToSubmitDocPage.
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
	public class UploadDocumentsPageViewModel : BaseUploadDocumentsPageViewModel, IUploadDocumentsPageViewModel
	{
		public object GetViewModel()
		{
			return this;
		}

		public UploadDocumentsPageViewModel(Services.INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsreport, IAppContext appContext) : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsreport, appContext)
		{
		}

		public UploadDocumentsPageViewModel()
		{
		}
        public async override void WCCPush(NavigationType type)
        {            
            IsBusy = true;
            // The comparison uses the Value of each NavigationType. For any other type nothing is
            // pushed and IsBusy returns to false at once; for a match, IsBusy stays true until
            // PushAsync completes.
            if (type.Value == NavigationType.NAVIGATEToSubmitDocPage.Value)
            {
                await _navigation.PushAsync<SubmitDocumentPageViewModel>();
            }
            IsBusy = false;
        }
    }
}
