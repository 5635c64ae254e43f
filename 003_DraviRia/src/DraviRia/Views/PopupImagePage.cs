using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace DraviRia.Views
{
    /// <summary>
    /// Shows an image in a popup; tapping it closes the popup.
    /// </summary>
    public class PopupImagePage : PopupPage
    {
        public PopupImagePage(ImageSource source)
        {
            var image = new Image { Source = source };
            image.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(async () => await PopupNavigation.Instance.PopAsync()) });
            Content = image;
        }
    }
}
