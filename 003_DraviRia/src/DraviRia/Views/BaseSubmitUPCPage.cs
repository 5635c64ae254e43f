/*
 * UPC review page built in code: a label showing the bound UPCCode, a description entry bound
 * two-way to Description, and a button bound to SubmitCommand. The title, button text and
 * placeholder are set from the current language in OnAppearing.
 */
using Config;
using ExtendedViews;
using Interfaces;
using Xamarin.Forms;

namespace DraviRia.Views
{
    /// <summary>
    /// Submit a UPC for review: the scanned code, a description of the product, Submit UPC.
    /// </summary>
    public class BaseSubmitUPCPage : BaseGradientContentPage
    {
        readonly Entry _description = new Entry();
        readonly Button _submit = new Button();

        public BaseSubmitUPCPage(IAppContext appContext) : base(appContext)
        {
            var code = new Label();
            // The format prefixes the code, so UPCCode 012345 shows as "UPC: 012345".
            code.SetBinding(Label.TextProperty, "UPCCode", stringFormat: "UPC: {0}");
            _description.SetBinding(Entry.TextProperty, "Description");
            _submit.SetBinding(Button.CommandProperty, "SubmitCommand");
            Content = new StackLayout { Padding = 20, Children = { code, _description, _submit } };
        }

        protected override void OnAppearing()
        {
            int lang = BaseConfiguration.LangNum;
            // The chained assignment gives the title and the button the same string.
            Title = _submit.Text = BaseConfiguration.TextSubmitUPC[lang];
            _description.Placeholder = BaseConfiguration.PlaceHolderText[lang];
            base.OnAppearing();
        }
    }
}
