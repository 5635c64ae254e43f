/*
 * Builds the notifications page in code, binding every view to the view model. The title binds to
 * Title, the empty-state label to TextYouDontHaveAnyMessages and IsEmpty, and the list to
 * Messages. Each row binds its item's Title, Message and MessageDate.
 */
using ExtendedViews;
using Interfaces;
using Xamarin.Forms;

namespace DraviRia.Views
{
    /// <summary>
    /// Notifications: each broadcast message's title, text and date, or the no-messages text.
    /// </summary>
    public class BaseBroadcastMessagesPage : BaseGradientContentPage
    {
        public BaseBroadcastMessagesPage(IAppContext appContext) : base(appContext)
        {
            this.SetBinding(TitleProperty, "Title");
            var empty = new Label();
            empty.SetBinding(Label.TextProperty, "TextYouDontHaveAnyMessages");
            // The label shows only while IsEmpty is true; the list stays visible either way.
            empty.SetBinding(IsVisibleProperty, "IsEmpty");
            var list = new ListView
            {
                HasUnevenRows = true,
                ItemTemplate = new DataTemplate(() =>
                {
                    // Inside the template, bindings resolve against each message item, not the
                    // page's view model, so "Title" here is the message's title.
                    var title = new Label { FontAttributes = FontAttributes.Bold };
                    title.SetBinding(Label.TextProperty, "Title");
                    var message = new Label();
                    message.SetBinding(Label.TextProperty, "Message");
                    var date = new Label();
                    date.SetBinding(Label.TextProperty, "MessageDate");
                    return new ViewCell { View = new StackLayout { Children = { title, message, date } } };
                })
            };
            list.SetBinding(ListView.ItemsSourceProperty, "Messages");
            Content = new StackLayout { Padding = 20, Children = { empty, list } };
        }
    }
}
