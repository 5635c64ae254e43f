using Enums;
using Interfaces;
using Xamarin.Forms;

namespace DraviRia
{
    /// <summary>
    /// The shared state of the base app. Static fields, so every instance sees the same state.
    /// </summary>
    public class BaseAppContext : IAppContext
    {
        static IRootPage _rootPage;
        static bool _isLoggedIn;
        static bool _isAlertShown;

        public IRootPage RootPage { get => _rootPage; set => _rootPage = value; }

        public virtual NavigationPage RootNavigation => BaseBootstrapper.rootNavigation;

        public virtual bool IsLoggedIn { get => _isLoggedIn; set => _isLoggedIn = value; }

        public bool IsAlertShown { get => _isAlertShown; set => _isAlertShown = value; }

        public MenuType DefaultMenuType => MenuType.HOME;
    }
}
