/*
 * Login page built in code. The user ID and password entries bind two-way to UserName and
 * Password, and nine buttons each bind to one view model command, so the page has no handlers of
 * its own and every action runs in the view model. The order in Children is the order on screen.
 * OnAppearing sets every placeholder, button text and the title from the current language index,
 * so a language chosen in settings shows when the page appears again.
 */
using Config;
using ExtendedViews;
using Interfaces;
using Xamarin.Forms;

namespace DraviRia.Views.Login
{
    /// <summary>
    /// The login screen: user ID, password, Log in, the password rules, and links to the pages
    /// open before login.
    /// </summary>
    public class BaseLoginPage : BaseLoginGradientContentPage
    {
        readonly Entry _userName = new Entry();
        readonly Entry _password = new Entry { IsPassword = true };
        readonly Button _login = new Button();
        /// <summary>
        /// The "?" text is fixed here and is the one button text that OnAppearing does not
        /// localize.
        /// </summary>
        readonly Button _passwordHint = new Button { Text = "?" };
        readonly Button _forgotPassword = new Button();
        readonly Button _signUp = new Button();
        readonly Button _clinics = new Button();
        readonly Button _stores = new Button();
        readonly Button _resources = new Button();
        readonly Button _settings = new Button();
        readonly Button _scan = new Button();

        public BaseLoginPage(IAppContext appContext) : base(appContext)
        {
            _userName.SetBinding(Entry.TextProperty, "UserName");
            _password.SetBinding(Entry.TextProperty, "Password");
            // LoginCommand reads the credentials from the view model, which the two-way entry
            // bindings keep current.
            _login.SetBinding(Button.CommandProperty, "LoginCommand");
            _passwordHint.SetBinding(Button.CommandProperty, "PasswordHintCommand");
            _forgotPassword.SetBinding(Button.CommandProperty, "ForgotPasswordCommand");
            _signUp.SetBinding(Button.CommandProperty, "SignUpCommand");
            _clinics.SetBinding(Button.CommandProperty, "ClinicsCommand");
            _stores.SetBinding(Button.CommandProperty, "StoresCommand");
            _resources.SetBinding(Button.CommandProperty, "ResourcesCommand");
            _settings.SetBinding(Button.CommandProperty, "SettingsCommand");
            _scan.SetBinding(Button.CommandProperty, "ScanCommand");
            Content = new ScrollView
            {
                Content = new StackLayout
                {
                    Padding = 20,
                    Children = { _userName, _password, _login, _passwordHint, _forgotPassword, _signUp, _clinics, _stores, _resources, _settings, _scan }
                }
            };
        }

        protected override void OnAppearing()
        {
            int lang = BaseConfiguration.LangNum;
            // The same localized string is used for the title and, below, the Log in button.
            Title = BaseConfiguration.TextLogin[lang];
            _userName.Placeholder = BaseConfiguration.TextUserID[lang];
            _password.Placeholder = BaseConfiguration.TextPassword[lang];
            _login.Text = BaseConfiguration.TextLogin[lang];
            _forgotPassword.Text = BaseConfiguration.TextForgotPassword[lang];
            _signUp.Text = BaseConfiguration.TextSignUp[lang];
            _clinics.Text = BaseConfiguration.TextClinics[lang];
            _stores.Text = BaseConfiguration.TextStores[lang];
            _resources.Text = BaseConfiguration.TextRALRIVELResourceLinks[lang];
            _settings.Text = BaseConfiguration.TextSettings[lang];
            _scan.Text = BaseConfiguration.TextUPCScan[lang];
            // The base call comes after every text is set.
            base.OnAppearing();
        }
    }
}
