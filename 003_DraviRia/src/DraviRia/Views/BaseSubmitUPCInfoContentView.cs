using Xamarin.Forms;

namespace DraviRia.Views
{
    public class BaseSubmitUPCInfoContentView : ContentView
    {
    }
}
