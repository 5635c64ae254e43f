using ExtendedViews;
using Interfaces;
using Xamarin.Forms;

namespace DraviRia.Views
{
    public class BaseStoresPage : BaseGradientContentPage
    {
        public BaseStoresPage(IAppContext appContext) : base(appContext)
        {
        }
    }
}
