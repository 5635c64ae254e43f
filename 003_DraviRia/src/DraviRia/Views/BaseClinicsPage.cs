using ExtendedViews;
using Interfaces;
using Xamarin.Forms;

namespace DraviRia.Views
{
    public class BaseClinicsPage : BaseGradientContentPage
    {
        public BaseClinicsPage(IAppContext appContext) : base(appContext)
        {
        }
    }
}
