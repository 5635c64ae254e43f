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
            new Bootstrapper(this).Run();
        }
    }
}
