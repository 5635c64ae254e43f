/*
 * Future-benefits page whose only setup here binds its title to the binding context's Title.
 */
using ExtendedViews;
using Interfaces;
using Xamarin.Forms;

namespace DraviRia.Views
{
    public class BaseMyBenefitsFuturePage : BaseGradientContentPage
    {
        public BaseMyBenefitsFuturePage(IAppContext appContext) : base(appContext)
        {
            this.SetBinding(TitleProperty, "Title");
        }
    }
}
