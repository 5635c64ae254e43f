using Xamarin.Forms;

namespace DraviRia
{
    /// <summary>
    /// The Forms application; RootNavigation is the navigation page shown before login.
    /// </summary>
    public class TELMEVOApplication : Application
    {
        public NavigationPage RootNavigation { get; set; }
    }
}
