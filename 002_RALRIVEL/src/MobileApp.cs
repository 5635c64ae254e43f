using DraviRia;
using Xamarin.Forms;

[assembly: Dependency(typeof(RALRIVEL.Bootstrapper))]
namespace RALRIVEL
{
    /// <summary>
    /// The Forms application that MainActivity loads: it runs the app's bootstrapper.
    /// </summary>
    public class MobileApp : BaseMobileApp
    {
        public MobileApp()
        {
            // The language Settings saved; -1 is the device language.
            if (Properties.TryGetValue("login.langnum", out object langNum))
                global::Config.BaseConfiguration.LangNum = (int)langNum;
            // The app starts at Log in, whatever the flag stored by the last run says.
            Properties["isLoggedIn"] = "0";
            new Bootstrapper(this).Run();
        }
    }
}
