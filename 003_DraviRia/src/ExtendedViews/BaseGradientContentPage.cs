using Interfaces;
using Xamarin.Forms;

namespace ExtendedViews
{
    /// <summary>
    /// Page base of the app. On appearing it sends the "Refresh" message named after the page
    /// (its class name without a leading "Base"), on disappearing that name + "Cleanup", so the
    /// page's view model loads and clears its data.
    /// </summary>
    public class BaseGradientContentPage : ContentPage
    {
        protected IAppContext _iAppContext;

        public BaseGradientContentPage()
        {
        }

        public BaseGradientContentPage(IAppContext appContext)
        {
            _iAppContext = appContext;
        }

        string MessageName => GetType().Name.StartsWith("Base") ? GetType().Name.Substring(4) : GetType().Name;

        protected override void OnAppearing()
        {
            base.OnAppearing();
            MessagingCenter.Send<string, string>("Refresh", MessageName, MessageName);
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            MessagingCenter.Send<string, string>("Cleanup", MessageName + "Cleanup", MessageName);
        }

        protected void DefaultMenuNavigation()
        {
            _iAppContext.RootPage.NavigateToMenuPageAsync(_iAppContext.DefaultMenuType);
        }

        /// <summary>
        /// Android's back: a page pushed on another goes back to it; logged in, a
        /// section's page goes to the default menu page, and Home leaves the app.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (Navigation.NavigationStack.Count > 1 || this is DraviRia.Views.BaseHomePage || DraviRia.Extensions.CurrentUserSingleton.Instance.CurrentUser == null)
                return base.OnBackButtonPressed();
            DefaultMenuNavigation();
            return true;
        }
    }

    /// <summary>
    /// Page base of the camera pages, whose gradient colours are shared.
    /// </summary>
    public class BaseGradientContentPage2 : BaseGradientContentPage
    {
        public static Color StartColor;
        public static Color EndColor;

        public BaseGradientContentPage2()
        {
        }

        public BaseGradientContentPage2(IAppContext appContext) : base(appContext)
        {
        }
    }

    public class BaseLoginGradientContentPage : BaseGradientContentPage
    {
        public BaseLoginGradientContentPage()
        {
        }

        public BaseLoginGradientContentPage(IAppContext appContext) : base(appContext)
        {
        }
    }
}
