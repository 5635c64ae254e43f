/*
 * Changes the signed-in participant's password after two local checks. ChangePassword first
 * compares the new password with its confirmation, then tests it with FollowsRules, and only then
 * sends CHANGEPASSWORD. AppendPayLoad builds that payload from the token and the old and new
 * passwords; the confirmation is not part of it. A non-null answer clears all three fields and
 * shows a success alert.
 */
using System.Text.RegularExpressions;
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
    /// Changes the signed-in participant's password: the current one, a new one that follows the
    /// rules and its confirmation.
    /// </summary>
    public class BaseChangePasswordPageViewModel : BaseViewModel
    {
        string _oldPassword;
        string _newPassword;
        string _confirmPassword;

        public BaseChangePasswordPageViewModel(INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsReport, IAppContext appContext)
            : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsReport, appContext)
        {
        }

        public BaseChangePasswordPageViewModel()
        {
        }

        public string OldPassword { get => _oldPassword; set => SetProperty(ref _oldPassword, value); }
        public string NewPassword { get => _newPassword; set => SetProperty(ref _newPassword, value); }
        public string ConfirmPassword { get => _confirmPassword; set => SetProperty(ref _confirmPassword, value); }

        public ICommand ChangePasswordCommand => new Command(ChangePassword);

        /// <summary>
        /// The rules of BaseMessages.TextYourPasswordMustHave: 8 to 20 characters, a lowercase and
        /// an uppercase letter and a digit.
        /// </summary>
        public static bool FollowsRules(string password) => Regex.IsMatch(password ?? "", "^(?=.*[a-z])(?=.*[A-Z])(?=.*[0-9]).{8,20}$");

        public override RequestParams AppendPayLoad(WebServiceRequestType requestType)
        {
            var param = base.AppendPayLoad(requestType);
            // The three fields are added only for CHANGEPASSWORD, on top of whatever the base
            // payload holds. Other request types get the base payload unchanged.
            if (requestType == WebServiceRequestType.CHANGEPASSWORD)
            {
                param.Add("Token", CurrentUserSingleton.Instance.CurrentUser?.UserToken);
                param.Add("OldPassword", OldPassword);
                param.Add("NewPassword", NewPassword);
            }
            return param;
        }

        /// <summary>
        /// Sends CHANGEPASSWORD; an unsuccessful change comes back empty and the base shows
        /// TextChangePasswordIsUnsuccessful.
        /// </summary>
        public override async void ChangePassword()
        {
            // A mismatch is reported before the rules are checked. If both fields are null they
            // match, and FollowsRules(null) then tests "", which fails, so the rules error shows.
            // The pattern needs a lowercase letter, an uppercase letter and a digit within 8 to 20
            // characters other than newline: "Abcdefg1" passes, while "abcdefg1" fails for lack of
            // an uppercase letter.
            if (NewPassword != ConfirmPassword)
                ShowValidationError(BaseMessages.NewPasswordAndConfirmPasswordDidntMatch);
            else if (!FollowsRules(NewPassword))
                ShowValidationError(BaseMessages.YourPasswordMustHave);
            else if (await ProcessUserWebServiceRequest(WebServiceRequestType.CHANGEPASSWORD) != null)
            {
                // Cleared only on success, so a failed attempt keeps what the user typed.
                OldPassword = NewPassword = ConfirmPassword = null;
                ShowAlert(BaseConfiguration.TextPasswordChanged[BaseConfiguration.LangNum], AlertType.SUCCESS);
            }
        }
    }
}
