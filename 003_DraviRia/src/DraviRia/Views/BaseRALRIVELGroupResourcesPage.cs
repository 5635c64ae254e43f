using ExtendedViews;
using Interfaces;
using Xamarin.Forms;

namespace DraviRia.Views
{
    public class BaseRALRIVELGroupResourcesPage : BaseGradientContentPage
    {
        public BaseRALRIVELGroupResourcesPage(IAppContext appContext) : base(appContext)
        {
        }
    }
}
