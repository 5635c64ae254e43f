using ExtendedViews;
using Interfaces;
using Xamarin.Forms;

namespace DraviRia.Views
{
    public class BaseMyAppointmentsPage : BaseGradientContentPage
    {
        public BaseMyAppointmentsPage(IAppContext appContext) : base(appContext)
        {
        }
    }
}
