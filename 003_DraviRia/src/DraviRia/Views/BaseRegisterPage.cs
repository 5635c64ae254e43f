/*
 * Sign-up form built in code: seven entries and a date picker bound to view model properties, plus
 * a button bound to SignUpCommand. Entry text and DatePicker date bind two-way by default, so the
 * view model always holds what the user typed or picked and does the sign-up itself. Placeholders
 * and captions are set in OnAppearing from the current language index, so a language change shows
 * the next time the page appears.
 */
using Config;
using ExtendedViews;
using Interfaces;
using Xamarin.Forms;

namespace DraviRia.Views
{
    /// <summary>
    /// Sign up: card number, last name, birth date, user ID, email, password and its confirmation.
    /// </summary>
    public class BaseRegisterPage : BaseGradientContentPage
    {
        /// <summary>
        /// Keyboard.Numeric only chooses the on-screen keyboard; it does not filter what goes into
        /// Text.
        /// </summary>
        readonly Entry _ebtCardNumber = new Entry { Keyboard = Keyboard.Numeric };
        readonly Entry _lastName = new Entry();
        /// <summary>
        /// A DatePicker has no placeholder, so this label captions it.
        /// </summary>
        readonly Label _birthDateLabel = new Label();
        readonly DatePicker _birthDate = new DatePicker();
        readonly Entry _userName = new Entry();
        readonly Entry _email = new Entry { Keyboard = Keyboard.Email };
        /// <summary>
        /// Both password entries mask their input. The page does not compare them; any check
        /// belongs to the view model.
        /// </summary>
        readonly Entry _password = new Entry { IsPassword = true };
        readonly Entry _confirmPassword = new Entry { IsPassword = true };
        readonly Button _signUp = new Button();

        public BaseRegisterPage(IAppContext appContext) : base(appContext)
        {
            _ebtCardNumber.SetBinding(Entry.TextProperty, "EBTCardNumber");
            _lastName.SetBinding(Entry.TextProperty, "LastName");
            _birthDate.SetBinding(DatePicker.DateProperty, "BirthDate");
            _userName.SetBinding(Entry.TextProperty, "UserName");
            _email.SetBinding(Entry.TextProperty, "Email");
            _password.SetBinding(Entry.TextProperty, "Password");
            _confirmPassword.SetBinding(Entry.TextProperty, "ConfirmPassword");
            _signUp.SetBinding(Button.CommandProperty, "SignUpCommand");
            Content = new ScrollView
            {
                Content = new StackLayout
                {
                    Padding = 20,
                    Children = { _ebtCardNumber, _lastName, _birthDateLabel, _birthDate, _userName, _email, _password, _confirmPassword, _signUp }
                }
            };
        }

        protected override void OnAppearing()
        {
            int lang = BaseConfiguration.LangNum;
            // The same localized string serves as the page title and, below, the button text.
            Title = BaseConfiguration.TextSignUp[lang];
            _ebtCardNumber.Placeholder = BaseConfiguration.TextEBTCardNumber[lang];
            _lastName.Placeholder = BaseConfiguration.TextLastName[lang];
            _birthDateLabel.Text = BaseConfiguration.TextBirthDate[lang];
            _userName.Placeholder = BaseConfiguration.TextUserID[lang];
            _email.Placeholder = BaseConfiguration.TextEmail[lang];
            _password.Placeholder = BaseConfiguration.TextPassword[lang];
            _confirmPassword.Placeholder = BaseConfiguration.TextConfirmPassword[lang];
            _signUp.Text = BaseConfiguration.TextSignUp[lang];
            // The base call comes after every text is set.
            base.OnAppearing();
        }
    }
}
