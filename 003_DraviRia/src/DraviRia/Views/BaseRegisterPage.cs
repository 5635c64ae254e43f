using ExtendedViews;
using Interfaces;
using Xamarin.Forms;

namespace DraviRia.Views
{
    public class BaseRegisterPage : BaseGradientContentPage
    {
        public BaseRegisterPage(IAppContext appContext) : base(appContext)
        {
        }
    }
}
