using ExtendedViews;
using Interfaces;
using Xamarin.Forms;

namespace DraviRia.Views
{
    public class BaseSettingsPage : BaseGradientContentPage
    {
        public BaseSettingsPage(IAppContext appContext) : base(appContext)
        {
        }
    }
}
