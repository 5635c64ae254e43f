using ExtendedViews;
using Interfaces;
using Xamarin.Forms;

namespace DraviRia.Views
{
    public class BaseBroadcastMessagesPage : BaseGradientContentPage
    {
        public BaseBroadcastMessagesPage(IAppContext appContext) : base(appContext)
        {
        }
    }
}
