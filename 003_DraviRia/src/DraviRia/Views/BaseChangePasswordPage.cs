/*
 * Builds the change password page in code: three masked entries are bound to OldPassword,
 * NewPassword and ConfirmPassword, and a button to ChangePasswordCommand. Every text is set in
 * OnAppearing, not in the constructor.
 */
using Config;
using ExtendedViews;
using Interfaces;
using Xamarin.Forms;

namespace DraviRia.Views
{
    /// <summary>
    /// Change password: the current password, the new one and its confirmation.
    /// </summary>
    public class BaseChangePasswordPage : BaseGradientContentPage
    {
        readonly Entry _oldPassword = new Entry { IsPassword = true };
        readonly Entry _newPassword = new Entry { IsPassword = true };
        readonly Entry _confirmPassword = new Entry { IsPassword = true };
        readonly Button _change = new Button();

        public BaseChangePasswordPage(IAppContext appContext) : base(appContext)
        {
            _oldPassword.SetBinding(Entry.TextProperty, "OldPassword");
            _newPassword.SetBinding(Entry.TextProperty, "NewPassword");
            _confirmPassword.SetBinding(Entry.TextProperty, "ConfirmPassword");
            _change.SetBinding(Button.CommandProperty, "ChangePasswordCommand");
            Content = new StackLayout { Padding = 20, Children = { _oldPassword, _newPassword, _confirmPassword, _change } };
        }

        protected override void OnAppearing()
        {
            // Texts are set on each appearance, so the page follows the current LangNum; after a
            // language switch, coming back shows the new placeholders. The title and the button
            // share TextChangePassword.
            int lang = BaseConfiguration.LangNum;
            Title = BaseConfiguration.TextChangePassword[lang];
            _oldPassword.Placeholder = BaseConfiguration.TextCurrentPassword[lang];
            _newPassword.Placeholder = BaseConfiguration.TextNewPassword[lang];
            _confirmPassword.Placeholder = BaseConfiguration.TextConfirmPassword[lang];
            _change.Text = BaseConfiguration.TextChangePassword[lang];
            base.OnAppearing();
        }
    }
}
