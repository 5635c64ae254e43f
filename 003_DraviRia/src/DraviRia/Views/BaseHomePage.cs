/*
 * Builds the home page in code: the title, the greeting and the active card text all come from
 * bindings to Title, Greeting and ActiveEBTCard on the binding context. The page holds no state of
 * its own and shows whatever the view model formats.
 */
using ExtendedViews;
using Interfaces;
using Xamarin.Forms;

namespace DraviRia.Views
{
    /// <summary>
    /// Home: the greeting with the participant's name and masked card.
    /// </summary>
    public class BaseHomePage : BaseGradientContentPage
    {
        public BaseHomePage(IAppContext appContext) : base(appContext)
        {
            this.SetBinding(TitleProperty, "Title");
            var greeting = new Label { HorizontalTextAlignment = TextAlignment.Center };
            greeting.SetBinding(Label.TextProperty, "Greeting");
            var activeCard = new Label { HorizontalTextAlignment = TextAlignment.Center };
            activeCard.SetBinding(Label.TextProperty, "ActiveEBTCard");
            Content = new StackLayout { Padding = 20, Children = { greeting, activeCard } };
        }
    }
}
