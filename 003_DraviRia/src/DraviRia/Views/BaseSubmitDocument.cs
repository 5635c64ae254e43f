using ExtendedViews;
using Interfaces;
using Xamarin.Forms;

namespace DraviRia.Views
{
    public class BaseSubmitDocument : BaseGradientContentPage
    {
        public BaseSubmitDocument(IAppContext appContext) : base(appContext)
        {
        }
    }
}
