using System.Collections;
using Interfaces;
using Xamarin.Forms;

namespace DraviRia.Views
{
    /// <summary>
    /// The side menu: the entries that IMenu builds for the current user, rebuilt each time the
    /// root page resolves or opens the menu, so they follow the user and the language.
    /// </summary>
    public class BaseMenuPage : ContentPage
    {
        public ListView Menu { get; }

        public BaseMenuPage(IMenu menu, IThemeManager themeManager)
        {
            Title = "Menu";
            BackgroundColor = themeManager.GradientMenuTopColor;
            Menu = new ListView { ItemTemplate = new DataTemplate(typeof(ImageCell)) };
            Menu.ItemTemplate.SetBinding(TextCell.TextProperty, "Title");
            Menu.ItemTemplate.SetBinding(ImageCell.ImageSourceProperty, "Icon");
            Content = Menu;
            void Generate()
            {
                menu.GenerateMenu();
                Menu.ItemsSource = null;
                Menu.ItemsSource = (IEnumerable)menu;
            }
            BindingContextChanged += (sender, e) => Generate();
            PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(IsVisible) && IsVisible)
                    Generate();
            };
        }
    }
}
