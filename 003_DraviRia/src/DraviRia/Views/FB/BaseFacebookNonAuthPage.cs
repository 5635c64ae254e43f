using ExtendedViews;
using Interfaces;
using Xamarin.Forms;

namespace DraviRia.Views.FB
{
    public class BaseFacebookNonAuthPage : BaseGradientContentPage
    {
        public BaseFacebookNonAuthPage(IAppContext appContext) : base(appContext)
        {
        }
    }
}
