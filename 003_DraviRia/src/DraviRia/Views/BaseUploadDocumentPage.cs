using ExtendedViews;
using Interfaces;
using Xamarin.Forms;

namespace DraviRia.Views
{
    public class BaseUploadDocumentPage : BaseGradientContentPage
    {
        public BaseUploadDocumentPage(IAppContext appContext) : base(appContext)
        {
        }
    }
}
