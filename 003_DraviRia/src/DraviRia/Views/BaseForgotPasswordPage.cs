using ExtendedViews;
using Interfaces;
using Xamarin.Forms;

namespace DraviRia.Views
{
    public class BaseForgotPasswordPage : BaseGradientContentPage
    {
        public BaseForgotPasswordPage(IAppContext appContext) : base(appContext)
        {
        }
    }
}
