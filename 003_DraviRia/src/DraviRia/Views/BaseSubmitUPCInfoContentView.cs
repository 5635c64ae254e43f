using Xamarin.Forms;

namespace DraviRia.Views
{
    /// <summary>
    /// The steps of a UPC review request, shown on the UPC result page in place of the result
    /// (its binding context is the page's view model): OK opens the submit page, Cancel goes back
    /// to the result.
    /// </summary>
    public class BaseSubmitUPCInfoContentView : ContentView
    {
        public BaseSubmitUPCInfoContentView()
        {
            var header = new Label { HorizontalTextAlignment = TextAlignment.Center };
            header.SetBinding(Label.TextProperty, "InstructionHeader");
            var layout = new StackLayout { Padding = 20, Children = { header } };
            for (int step = 1; step <= 3; step++)
                layout.Children.Add(new Image { Source = $"upc_submit_0{step}.png" });
            var ok = new Button();
            ok.SetBinding(Button.TextProperty, "TextOK");
            ok.SetBinding(Button.CommandProperty, "SubmitCommand");
            var cancel = new Button { CommandParameter = "0" };
            cancel.SetBinding(Button.TextProperty, "TextCancel");
            cancel.SetBinding(Button.CommandProperty, "ToggleInfoCommand");
            layout.Children.Add(ok);
            layout.Children.Add(cancel);
            Content = new ScrollView { Content = layout };
        }
    }
}
