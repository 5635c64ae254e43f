/*
 * Upload page built in code: two buttons bound to PickFileCommand and TakePhotoCommand, whose
 * localized texts and the page title are set from the current language in OnAppearing. The view
 * model does the picking and the camera work.
 */
using Config;
using ExtendedViews;
using Interfaces;
using Xamarin.Forms;

namespace DraviRia.Views
{
    /// <summary>
    /// Upload: choose a document or take a photo.
    /// </summary>
    public class BaseUploadDocumentPage : BaseGradientContentPage
    {
        /// <summary>
        /// Both buttons stay blank until OnAppearing fills in their text.
        /// </summary>
        readonly Button _pickFile = new Button();
        readonly Button _takePhoto = new Button();

        public BaseUploadDocumentPage(IAppContext appContext) : base(appContext)
        {
            _pickFile.SetBinding(Button.CommandProperty, "PickFileCommand");
            _takePhoto.SetBinding(Button.CommandProperty, "TakePhotoCommand");
            Content = new StackLayout { Padding = 20, Children = { _pickFile, _takePhoto } };
        }

        protected override void OnAppearing()
        {
            int lang = BaseConfiguration.LangNum;
            Title = BaseConfiguration.TextUploadDocument[lang];
            _pickFile.Text = BaseConfiguration.TextChooseDocument[lang];
            _takePhoto.Text = BaseConfiguration.TextTakePhoto[lang];
            base.OnAppearing();
        }
    }
}
