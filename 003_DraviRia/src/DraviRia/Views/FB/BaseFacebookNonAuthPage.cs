/*
 * Facebook sign-in page built in code: an entry bound two-way to AccessToken and a button bound to
 * FacebookProfileRequestCommand. Its texts are set from the current language each time the page
 * appears.
 */
using Config;
using ExtendedViews;
using Interfaces;
using Xamarin.Forms;

namespace DraviRia.Views.FB
{
    /// <summary>
    /// Facebook sign-in: Facebook's access token and the button that asks for its profile.
    /// </summary>
    public class BaseFacebookNonAuthPage : BaseGradientContentPage
    {
        readonly Entry _accessToken = new Entry();
        readonly Button _logIn = new Button();

        public BaseFacebookNonAuthPage(IAppContext appContext) : base(appContext)
        {
            _accessToken.SetBinding(Entry.TextProperty, "AccessToken");
            _logIn.SetBinding(Button.CommandProperty, "FacebookProfileRequestCommand");
            Content = new StackLayout { Padding = 20, Children = { _accessToken, _logIn } };
        }

        protected override void OnAppearing()
        {
            // The chained assignment gives the title and the button the same string.
            Title = _logIn.Text = BaseConfiguration.TextLogInWithFacebook[BaseConfiguration.LangNum];
            _accessToken.Placeholder = BaseConfiguration.TextAccessToken[BaseConfiguration.LangNum];
            base.OnAppearing();
        }
    }
}
