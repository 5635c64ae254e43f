/*
 * UPC scan page view model that supplies a language-dependent instruction header and reacts to a
 * partial scan by offering a rescan. It routes two navigation types, one to the submit page and
 * one to the custom overlay scanner page. All text is picked by indexing arrays with
 * BaseConfiguration.LangNum, so that value must stay within each array's bounds.
 */
using System;
using WCCExtensions.Interfaces;
using DraviRia.ViewModels;
using Interfaces;
using Services;
using WCCMobileServiceAgent.Services;
using Enums;
using Factories;
using Config;

namespace RALRIVEL.ViewModels
{
	public class UPCScanPageViewModel : BaseUPCScanPageViewModel, IUPCScanPageViewModel
    {
    	public object GetViewModel()
    	{
    		return this;
    	}
		public UPCScanPageViewModel(Services.INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsreport, IAppContext appContext) : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsreport, appContext)
		{
		}

		public UPCScanPageViewModel()
		{
		}

		//Constant Strings
		public string InstructionHeader
		{
			get
			{
				// Index 0 holds the English text and index 1 the Spanish. A LangNum outside 0 or 1
				// throws IndexOutOfRangeException. The array is rebuilt on every read.
				string[] instructionHeaders = { "To submit a UPC review by the Northvale state RALRIVEL office, Please follow these simple steps", "Para enviar una revisión UPC por parte de la oficina de RALRIVEL del estado de Northvale, siga estos sencillos pasos" };
			    return instructionHeaders[BaseConfiguration.LangNum];
			}
		}

		public override async void ShowPartialScanAlertAsync()
		{
			// The title, message and both button labels all come from the same LangNum, and a true
			// answer from the dialog starts scanUPC again.
			if (await _dialogProvider.DisplayAlert(BaseConfiguration.PartialScanTitleInfo[BaseConfiguration.LangNum], BaseConfiguration.PartialScanTitleMessage[BaseConfiguration.LangNum], BaseConfiguration.TextRescan[BaseConfiguration.LangNum], BaseConfiguration.TextCancel[BaseConfiguration.LangNum]))
			{
				scanUPC();
			}
	    }
        public async override void WCCPush(NavigationType type)
        {
			IsBusy = true;
			if (type.Value == Enums.NavigationType.SUBMITUPCNAVIGATION.Value)
			{
                await _navigation.PushAsync<SubmitUPCPageViewModel>();
            }
			if (type.Value == NavigationType.CUSTOMZXINGUPCSCANNAVIGATION.Value)
			{
				await _navigation.PushAsync<CustomUPCOverlayPageViewModel>();
			}
			IsBusy = false;
        }
    }
}
