using ExtendedViews;
using Interfaces;
using Xamarin.Forms;

namespace DraviRia.Views
{
    public class BaseMyBenefitsAPLBrandPage : BaseGradientContentPage
    {
        public BaseMyBenefitsAPLBrandPage(IAppContext appContext) : base(appContext)
        {
        }
    }
}
