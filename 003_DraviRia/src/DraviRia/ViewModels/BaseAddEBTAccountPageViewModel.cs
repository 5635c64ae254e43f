using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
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
    /// Adds an EBT card to the signed-in login with a one-time code sent for it, lists the login's
    /// cards, makes one the card in use and renames it. With no signed-in user it verifies a user
    /// ID and card number instead.
    /// </summary>
    public class BaseAddEBTAccountPageViewModel : BaseViewModel
    {
        bool _isOTPSent;
        List<MobileAllAccounts> _ebtCards;
        string _card;

        public BaseAddEBTAccountPageViewModel(INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsReport, IAppContext appContext)
            : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsReport, appContext)
        {
            MessagingCenter.Subscribe<string, string>("Refresh", "AddEBTAccountPage", (sender, arg) => refresh());
        }

        public BaseAddEBTAccountPageViewModel()
        {
        }

        public string UserName { get; set; }
        public string EBTCardNumber { get; set; }
        public string NickName { get; set; }
        public string OTP { get; set; }

        public bool IsOTPSent
        {
            get { return _isOTPSent; }
            set { SetProperty(ref _isOTPSent, value); }
        }

        public List<MobileAllAccounts> EBTCards
        {
            get { return _ebtCards; }
            set { SetProperty(ref _ebtCards, value); }
        }

        public ICommand AddAccountCommand => new Command(AddAccount);
        public ICommand VerifyOTPCommand => new Command(VerifyOTP);
        public ICommand ResendOTPCommand => new Command(async () => await Send(WebServiceRequestType.RESENDOTP));
        public ICommand VerifyAccountCommand => new Command(VerifyAccount);
        public ICommand ManageAccountCommand => new Command(() => ShowCards(WebServiceRequestType.MANAGEACCOUNT, CurrentUserSingleton.sessionActiveEBTCard));

        public override void refresh()
        {
            base.refresh();
            if (CurrentUserSingleton.Instance.CurrentUser != null)
                GetEBTCards();
        }

        public override RequestParams AppendPayLoad(WebServiceRequestType requestType)
        {
            var param = base.AppendPayLoad(requestType);
            param.Add("Token", CurrentUserSingleton.Instance.CurrentUser?.UserToken);
            param.Add("UserName", UserName);
            param.Add("EBTCardNumber", _card ?? EBTCardNumber);
            param.Add("NickName", NickName);
            param.Add("OTP", OTP);
            return param;
        }

        /// <summary>
        /// Sends ADDACCOUNT; the server then sends a one-time code for the card.
        /// </summary>
        public override async void AddAccount()
        {
            IsOTPSent = false;
            IsOTPSent = await Send(WebServiceRequestType.ADDACCOUNT);
        }

        /// <summary>
        /// Sends VALIDATEOTP with the code; a right code adds the card, and the list is fetched again.
        /// </summary>
        public override async void VerifyOTP()
        {
            if (await Send(WebServiceRequestType.VALIDATEOTP))
            {
                IsOTPSent = false;
                GetEBTCards();
            }
        }

        /// <summary>
        /// Shows the server's message when the request succeeds.
        /// </summary>
        async Task<bool> Send(WebServiceRequestType requestType)
        {
            var response = (WebServiceResponse[])await ProcessWebServiceRequest(requestType);
            if (response != null)
                ShowAlert(response[0].Message, AlertType.INFO);
            return response != null;
        }

        /// <summary>
        /// Sends VERIFYACCOUNT with the user ID and card number.
        /// </summary>
        public override async void VerifyAccount()
        {
            var user = await ProcessUserWebServiceRequest(WebServiceRequestType.VERIFYACCOUNT);
            CurrentUserSingleton.IsEBTCardVerify = user != null;
            if (user != null)
                ShowAlert(BaseConfiguration.TextAccountVerified[BaseConfiguration.LangNum], AlertType.SUCCESS);
        }

        /// <summary>
        /// The refusal of adding a card or, once its code is sent, of the code.
        /// </summary>
        protected override void ShowError(string message)
        {
            var title = IsOTPSent ? BaseMessages.verifyEBTAccountFailed : BaseMessages.addEBTAccountFailed;
            _dialogProvider.DisplayAlert(title[BaseConfiguration.LangNum], message, BaseConfiguration.TextOK[BaseConfiguration.LangNum]);
        }

        public override void GetEBTCards()
        {
            ShowCards(WebServiceRequestType.ALLACCOUNT, null);
        }

        public void SelectAccount(MobileAllAccounts card)
        {
            CurrentUserSingleton.selectedEBTCard = new List<MobileAllAccounts> { card };
            ShowCards(WebServiceRequestType.SELECTACCOUNT, card.EBTCardNumber);
        }

        /// <summary>
        /// Sends the request about the card and shows the login's cards it answers; the active one
        /// becomes the card in use.
        /// </summary>
        async void ShowCards(WebServiceRequestType requestType, string card)
        {
            _card = card;
            var request = ProcessWebServiceRequest(requestType);
            _card = null;
            var cards = (MobileAllAccounts[])await request;
            if (cards == null)
                return;
            EBTCards = CurrentUserSingleton.ebtCards = cards.ToList();
            var active = cards.First(c => c.IsActive);
            CurrentUserSingleton.sessionActiveEBTCard = active.EBTCardNumber;
            CurrentUserSingleton.sessionActiveEBTCardNickName = active.NickName;
            base.refresh();
        }
    }
}
