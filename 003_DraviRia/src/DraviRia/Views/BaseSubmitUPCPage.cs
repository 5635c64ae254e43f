using ExtendedViews;
using Interfaces;
using Xamarin.Forms;

namespace DraviRia.Views
{
    public class BaseSubmitUPCPage : BaseGradientContentPage
    {
        public BaseSubmitUPCPage(IAppContext appContext) : base(appContext)
        {
        }
    }
}
