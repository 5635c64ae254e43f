[assembly: Xamarin.Forms.Dependency(typeof(RALRIVEL.Config.Messages))]
[assembly: Xamarin.Forms.Dependency(typeof(Config.BaseAnalyticsReport))]
namespace RALRIVEL.Config
{
    /// <summary>
    /// The app's secure storage: the base storage under the app's name.
    /// </summary>
    public class SecureStorage : global::Config.BaseSecureStorage
    {
    }

    public class Menu : global::Config.BaseMenu
    {
    }

    public class Messages : global::Config.BaseMessages, WCCExtensions.Interfaces.IMessages
    {
    }
}
