/*
 * Backs the page that sends a scanned UPC with a description. UPCCode is read live from the
 * current user, and Description is typed in. SubmitCommand runs UPCSubmit, which sends UPCSUBMIT
 * with the token, code and description that AppendPayLoad adds.
 */
using System.Windows.Input;
using Config;
using DraviRia.Extensions;
using Enums;
using Factories;
using Interfaces;
using Services;
using WCCExtensions.Interfaces;
using WCCMobileServiceAgent.Models;
using WCCMobileServiceAgent.Services;
using Xamarin.Forms;

namespace DraviRia.ViewModels
{
    /// <summary>
    /// Sends the scanned UPC with the participant's description of the product for review
    /// (UPCSUBMIT).
    /// </summary>
    public class BaseSubmitUPCPageViewModel : BaseViewModel
    {
        string _description;

        public BaseSubmitUPCPageViewModel(INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsReport, IAppContext appContext)
            : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsReport, appContext)
        {
        }

        public BaseSubmitUPCPageViewModel()
        {
        }

        /// <summary>
        /// Null when no user is set. It raises no change notice, so the page shows the code as it
        /// was when bound.
        /// </summary>
        public string UPCCode => CurrentUserSingleton.Instance.CurrentUser?.scannedUPCCode;

        public string Description
        {
            get { return _description; }
            set { _description = value; OnPropertyChanged("Description"); }
        }

        public ICommand SubmitCommand => new Command(UPCSubmit);

        public override RequestParams AppendPayLoad(WebServiceRequestType requestType)
        {
            var param = base.AppendPayLoad(requestType);
            // These three fields are added whatever the request type. A null user gives a null
            // token.
            param.Add("Token", CurrentUserSingleton.Instance.CurrentUser?.UserToken);
            param.Add("UPCCode", UPCCode);
            param.Add("Description", Description);
            return param;
        }

        /// <summary>
        /// A recorded submission closes the page with a confirmation; a refused one (no answer) shows
        /// TextFailedToSubmitUPC. Connection and service errors show their own retry dialog.
        /// </summary>
        public override async void UPCSubmit()
        {
            // Cleared so that, after the request, a null _error marks a refusal rather than a
            // connection or service error.
            _error = null;
            if (await ProcessWebServiceRequest(WebServiceRequestType.UPCSUBMIT) != null)
            {
                // Description is cleared before the page closes, so the next submission starts
                // empty.
                Description = null;
                await _navigation.PopAsync();
                ShowAlert(BaseConfiguration.TextUPCSubmitted[BaseConfiguration.LangNum], AlertType.SUCCESS);
            }
            else if (_error == null)
                ShowAlert(BaseConfiguration.TextFailedToSubmitUPC[BaseConfiguration.LangNum], AlertType.FAILURE);
        }
    }
}
