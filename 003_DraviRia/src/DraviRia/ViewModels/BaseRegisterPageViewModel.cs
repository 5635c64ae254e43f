/*
 * Holds the sign-up fields as auto-properties that raise no change notices, so the page writes
 * them but setting them in code does not update the page. SignUpCommand runs Signup, which checks
 * the fields in order. Only when every check passes does it send a SIGNUP request, whose payload
 * AppendPayLoad builds.
 */
using System;
using System.Windows.Input;
using Config;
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
    /// Signs a card holder up with the card number, last name, birth date, a user ID, email and a
    /// password that follows the rules; on success the app goes back to the login page.
    /// </summary>
    public class BaseRegisterPageViewModel : BaseViewModel
    {
        public BaseRegisterPageViewModel(INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsReport, IAppContext appContext)
            : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsReport, appContext)
        {
        }

        public BaseRegisterPageViewModel()
        {
        }

        public string EBTCardNumber { get; set; }
        public string LastName { get; set; }
        /// <summary>
        /// Defaults to today, which passes the future-date check in Signup.
        /// </summary>
        public DateTime BirthDate { get; set; } = DateTime.Today;
        public string UserName { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string ConfirmPassword { get; set; }

        public ICommand SignUpCommand => new Command(Signup);

        public override RequestParams AppendPayLoad(WebServiceRequestType requestType)
        {
            var param = base.AppendPayLoad(requestType);
            // Five fields go into SIGNUP. ConfirmPassword is only compared on the device.
            if (requestType == WebServiceRequestType.SIGNUP)
            {
                param.Add("EBTCardNumber", EBTCardNumber);
                param.Add("LastName", LastName);
                param.Add("UserName", UserName);
                param.Add("Password", Password);
                param.Add("Email", Email);
            }
            return param;
        }

        public async void Signup()
        {
            // Only the first failing check is shown: a mismatched confirmation with a weak
            // password shows just the mismatch message. The rule check is
            // BaseChangePasswordPageViewModel.FollowsRules. A null answer from
            // ProcessUserWebServiceRequest opens the registration-failed dialog and keeps the
            // page.
            if (BirthDate > DateTime.Today)
                ShowValidationError(BaseMessages.BirthDateCannotBeFutureDate);
            else if (Password != ConfirmPassword)
                ShowValidationError(BaseMessages.PasswordAndConfirmPasswordsDidNotMatch);
            else if (!BaseChangePasswordPageViewModel.FollowsRules(Password))
                ShowValidationError(BaseMessages.YourPasswordMustHave);
            else if (await ProcessUserWebServiceRequest(WebServiceRequestType.SIGNUP) == null)
                await _dialogProvider.DisplayAlert(BaseMessages.RegistrationFailed, BaseMessages.FailedToRegister, BaseConfiguration.TextOK[BaseConfiguration.LangNum]);
            else
            {
                // The page is popped first, then the success alert shows over the page beneath.
                await _navigation.PopAsync();
                ShowAlert(BaseConfiguration.TextAccountCreated[BaseConfiguration.LangNum], AlertType.SUCCESS);
            }
        }
    }
}
