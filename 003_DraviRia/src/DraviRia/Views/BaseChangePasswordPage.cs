using ExtendedViews;
using Interfaces;
using Xamarin.Forms;

namespace DraviRia.Views
{
    public class BaseChangePasswordPage : BaseGradientContentPage
    {
        public BaseChangePasswordPage(IAppContext appContext) : base(appContext)
        {
        }
    }
}
