using Bootstrapping;
using Config;
using Core;
using Extensions;
using Factories;
using Interfaces;
using DraviRia.Extensions;
using DraviRia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static WCCMobileServiceAgent.Services.Service;

namespace DraviRia.Views
{
    public partial class BaseAddEBTAccountPage : ExtendedViews.BaseGradientContentPage
    {
        #region Constructor
        public BaseAddEBTAccountPage(IAppContext appContext) : base(appContext)
        {
            InitializeComponent();
        }

        /// <summary>
        /// With no signed-in user back pops the root navigation; otherwise it goes to the default
        /// menu page.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (CurrentUserSingleton.Instance.CurrentUser == null)
                _iAppContext.RootNavigation.PopAsync();
            else
                DefaultMenuNavigation();
            // Returning true stops the platform's default back behaviour.
            return true;
        }
        #endregion

        /// <summary>
        /// A signed-in user adds and manages cards; with no signed-in user the page verifies a user
        /// ID and card number.
        /// </summary>
        protected override void OnAppearing()
        {
            int lang = BaseConfiguration.LangNum;
            Title = addCard.Text = BaseConfiguration.TextAddEBTCard[lang];
            userName.Placeholder = BaseConfiguration.TextUserID[lang];
            cardNumber.Placeholder = BaseConfiguration.TextEBTCardNumber[lang];
            verifyAccount.Text = BaseConfiguration.TextVerifyAccount[lang];
            nickName.Placeholder = BaseConfiguration.TextNickname[lang];
            code.Placeholder = BaseConfiguration.TextVerificationCode[lang];
            verifyCode.Text = BaseConfiguration.TextVerifyCode[lang];
            resendCode.Text = BaseConfiguration.TextResendCode[lang];
            renameCard.Text = BaseConfiguration.TextRenameCard[lang];
            signedIn.IsVisible = CurrentUserSingleton.Instance.CurrentUser != null;
            userName.IsVisible = verifyAccount.IsVisible = !signedIn.IsVisible;
            base.OnAppearing();
        }

        void OnCardTapped(object sender, ItemTappedEventArgs e)
        {
            ViewModel.SelectAccount((MobileAllAccounts)e.Item);
        }

        public BaseAddEBTAccountPageViewModel ViewModel => BindingContext as BaseAddEBTAccountPageViewModel;
    }
}
