using Core;
using DraviRia.ViewModels;
using Enums;
using Factories;
using Interfaces;
using Services;
using WCCExtensions.Interfaces;
using WCCMobileServiceAgent.Models;
using WCCMobileServiceAgent.Services;
using Xamarin.Forms;

namespace RALRIVEL.ViewModels
{
    /// <summary>
    /// The app's appointments view model. For a video appointment it also fetches, in the
    /// background, the portal link that the method text opens.
    /// </summary>
    public class MyAppointmentsPageViewModel : BaseMyAppointmentsPageViewModel
    {
        public MyAppointmentsPageViewModel(INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsReport, IAppContext appContext)
            : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsReport, appContext)
        {
            // The link is needed only once a video appointment is shown; fetched then, a failure
            // of it cannot take the retry dialog from the appointments themselves.
            PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == "IsVideoAppointment" && IsVideoAppointment)
                    GetTeleRALRIVELPortalLink();
            };
        }

        public MyAppointmentsPageViewModel() : base()
        {
        }

        /// <summary>
        /// Keeps the link in Properties["TeleRALRIVELPartPortal"], and recolours the method text,
        /// whose colour depends on it.
        /// </summary>
        public override async void GetTeleRALRIVELPortalLink()
        {
            var link = (MobileSParams[])await ProcessWebServiceRequest(WebServiceRequestType.GetTeleRALRIVELPortalLink);
            if (link != null)
            {
                Application.Current.Properties["TeleRALRIVELPartPortal"] = link[0].SParamValue;
                OnPropertyChanged("AppointmentMethodTextColor");
            }
        }

        /// <summary>
        /// Try again after a failed MYNEXTAPPOINTMENTINFO request loads the appointments again.
        /// </summary>
        public override void GetNextAppointmentInfo()
        {
            GetNextAppointment();
        }

        public override RequestParams AppendPayLoad(WebServiceRequestType requestType)
        {
            if (requestType != WebServiceRequestType.GetTeleRALRIVELPortalLink)
                return base.AppendPayLoad(requestType);
            var lRequestParams = new RequestParams();
            lRequestParams.Add("ParamName", "TeleRALRIVELPartPortal");
            return lRequestParams;
        }
    }
}
