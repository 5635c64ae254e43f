using DraviRia;
using WCCExtensions.Interfaces;
using Xamarin.Forms;

[assembly: Dependency(typeof(RALRIVEL.MobileAppContext))]
namespace RALRIVEL
{
    /// <summary>
    /// The app's shared state. The login flag is kept in Application.Properties["isLoggedIn"] as
    /// "1" or "0", where MainActivity reads it; setting it rebases the app to the root page or
    /// back to the login page.
    /// </summary>
    public class MobileAppContext : BaseAppContext
    {
        public static NavigationPage _rootNavigation;

        public override NavigationPage RootNavigation => _rootNavigation;

        public override bool IsLoggedIn
        {
            get { return Application.Current.Properties.TryGetValue("isLoggedIn", out object value) && (string)value == "1"; }
            set
            {
                Application.Current.Properties["isLoggedIn"] = value ? "1" : "0";
                DependencyService.Get<IBootStrapper>().RebaseApplication(value, false);
            }
        }
    }
}
