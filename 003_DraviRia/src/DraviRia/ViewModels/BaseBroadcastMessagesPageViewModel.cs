/*
 * Shows the participant's broadcast messages. refresh resets the title and the empty-list text for
 * the current language. GetBroadcastMessages then sends GETBROADCASTMESSAGES with the token and
 * language code from AppendPayLoad, and stores the result in the shared
 * CurrentUserSingleton.selectedBroadcastMessages. Messages has no field of its own and reads that
 * shared list, so raising its change is what makes the view reread it.
 */
using System.Collections.Generic;
using System.Linq;
using Config;
using Core;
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
    /// Notifications: the participant's broadcast messages, fetched each time the page appears and
    /// kept in CurrentUserSingleton.selectedBroadcastMessages.
    /// </summary>
    public class BaseBroadcastMessagesPageViewModel : BaseViewModel
    {
        bool _isEmpty;

        public BaseBroadcastMessagesPageViewModel(INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsReport, IAppContext appContext)
            : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsReport, appContext)
        {
            // A string-sent message named BroadcastMessagesPage triggers refresh.
            MessagingCenter.Subscribe<string, string>("Refresh", "BroadcastMessagesPage", (sender, arg) => refresh());
        }

        public BaseBroadcastMessagesPageViewModel()
        {
        }

        public List<MobileBroadcastMessage> Messages
        {
            get { return CurrentUserSingleton.selectedBroadcastMessages; }
        }

        public bool IsEmpty
        {
            get { return _isEmpty; }
            set { SetProperty(ref _isEmpty, value); }
        }

        public string TextYouDontHaveAnyMessages
        {
            get { return BaseConfiguration.TextYouDontHaveAnyMessages[BaseConfiguration.LangNum]; }
        }

        public override void refresh()
        {
            Title = BaseConfiguration.TextNotifications[BaseConfiguration.LangNum];
            base.refresh();
            // Raised by hand because the text comes from LangNum and has no setter to raise it.
            OnPropertyChanged("TextYouDontHaveAnyMessages");
            GetBroadcastMessages();
        }

        public override async void GetBroadcastMessages()
        {
            var messages = (MobileBroadcastMessage[])await ProcessWebServiceRequest(WebServiceRequestType.GETBROADCASTMESSAGES);
            CurrentUserSingleton.selectedBroadcastMessages = messages?.ToList();
            OnPropertyChanged("Messages");
            // IsEmpty is true only for a null result. An empty array becomes an empty list and
            // leaves IsEmpty false.
            IsEmpty = messages == null;
        }

        public override RequestParams AppendPayLoad(WebServiceRequestType requestType)
        {
            // Builds the payload from scratch for every request type, without base.AppendPayLoad.
            // Token is null when there is no current user.
            var lRequestParams = new RequestParams();
            lRequestParams.Add("Token", CurrentUserSingleton.Instance.CurrentUser?.UserToken);
            lRequestParams.Add("Language", BaseConfiguration.LangCodeList[BaseConfiguration.LangNum]);
            return lRequestParams;
        }
    }
}
