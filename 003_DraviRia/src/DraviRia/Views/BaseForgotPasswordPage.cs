/*
 * Builds the forgot-password screen in code: a vertical stack of the password rules, the help-desk
 * name, its phone, its email and a call button whose command is bound to the binding context's
 * CallCommand. The constructor only lays out the controls and binds the command. All visible text
 * is filled in OnAppearing, so each time the page shows it reads the current language index and
 * takes the entry at that index from each string array in BaseConfiguration and the IConfiguration
 * service.
 */
using Config;
using ExtendedViews;
using Interfaces;
using Xamarin.Forms;

namespace DraviRia.Views
{
    /// <summary>
    /// Forgot password: the password rules and the help desk's name, phone and email, with a
    /// button that calls it.
    /// </summary>
    public class BaseForgotPasswordPage : BaseGradientContentPage
    {
        readonly Label _rules = new Label();
        readonly Label _helpdesk = new Label();
        readonly Label _phone = new Label();
        readonly Label _email = new Label();
        readonly Button _call = new Button();

        public BaseForgotPasswordPage(IAppContext appContext) : base(appContext)
        {
            // The page has no click handler; a tap runs whatever CallCommand the view model
            // exposes.
            _call.SetBinding(Button.CommandProperty, "CallCommand");
            Content = new StackLayout { Padding = 20, Children = { _rules, _helpdesk, _phone, _email, _call } };
        }

        protected override void OnAppearing()
        {
            int lang = BaseConfiguration.LangNum;
            var config = DependencyService.Get<IConfiguration>();
            // The phone number is read once and used for both the phone label and the call button,
            // so the two always show the same number.
            string phone = config.GetHelpDeskPhone()[lang];
            Title = BaseConfiguration.TextForgotPassword[lang];
            _rules.Text = config.GetTextYourPasswordMustHave()[lang];
            _helpdesk.Text = config.GetTextPelralixeRALRIVELServicesHelpdesk()[lang];
            _phone.Text = BaseConfiguration.TextPhone[lang] + ": " + phone;
            _email.Text = BaseConfiguration.TextEmail[lang] + ": " + config.GetHelpDeskEmail()[lang];
            _call.Text = BaseConfiguration.TextCall[lang] + " " + phone;
            // The base call comes after every text is set.
            base.OnAppearing();
        }
    }
}
