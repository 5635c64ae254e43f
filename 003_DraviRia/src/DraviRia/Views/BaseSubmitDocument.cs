/*
 * Document submit page built in code. A block of name, type and size captions with their values
 * shows only while ExtIsVisible is true. A 200-high preview is bound to UploadImage. A description
 * editor is capped at 100 characters, with a bound characters-remaining label that the view model
 * supplies. The Submit button is bound to SubmitDoc and NotIsBusy. Only the Submit text is set in
 * code, from the current language each time the page appears.
 */
using Config;
using ExtendedViews;
using Interfaces;
using Xamarin.Forms;

namespace DraviRia.Views
{
    /// <summary>
    /// Submit a document: its name, type and size or the photo's preview, the description with
    /// its characters remaining, and Submit.
    /// </summary>
    public class BaseSubmitDocument : BaseGradientContentPage
    {
        readonly Button _submit = new Button();

        public BaseSubmitDocument(IAppContext appContext) : base(appContext)
        {
            this.SetBinding(TitleProperty, "Title");
            var details = new StackLayout { Children = { Bound("LableDocumentName"), Bound("DocumentNameText"), Bound("LableDocumentType"), Bound("DocumentTypeText"), Bound("LabelDocumentSize"), Bound("DocumentSizeText") } };
            details.SetBinding(IsVisibleProperty, "ExtIsVisible");
            var preview = new Image { HeightRequest = 200 };
            preview.SetBinding(Image.SourceProperty, "UploadImage");
            // MaxLength stops input past 100 characters; the remaining-count text still comes from
            // CharactersRemaining, not from this editor.
            var description = new Editor { HeightRequest = 100, MaxLength = 100 };
            description.SetBinding(Editor.TextProperty, "TextDescription");
            description.SetBinding(Editor.PlaceholderProperty, "PlaceHolderText");
            _submit.SetBinding(Button.CommandProperty, "SubmitDoc");
            // The button is disabled while NotIsBusy is false, so a second tap cannot start
            // another submit mid-upload.
            _submit.SetBinding(IsEnabledProperty, "NotIsBusy");
            Content = new ScrollView
            {
                Content = new StackLayout
                {
                    Padding = 20,
                    Children = { details, preview, Bound("SubmitDoumentPageText"), Bound("LabelDescription"), description, Bound("CharactersRemaining"), _submit }
                }
            };
        }

        /// <summary>
        /// Makes one label whose text is bound to the given path.
        /// </summary>
        static Label Bound(string path)
        {
            var label = new Label();
            label.SetBinding(Label.TextProperty, path);
            return label;
        }

        protected override void OnAppearing()
        {
            _submit.Text = BaseConfiguration.TextSubmit[BaseConfiguration.LangNum];
            base.OnAppearing();
        }
    }
}
