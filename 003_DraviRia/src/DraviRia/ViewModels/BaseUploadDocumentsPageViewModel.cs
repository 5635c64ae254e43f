using System;
using System.IO;
using System.Windows.Input;
using Config;
using Enums;
using Factories;
using Interfaces;
using Plugin.FilePicker;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Services;
using WCCExtensions.Interfaces;
using WCCMobileServiceAgent.Services;
using Xamarin.Forms;

namespace DraviRia.ViewModels
{
    /// <summary>
    /// Lets the participant choose a document or take a photo, keeps the file in BaseConfiguration
    /// for the submit page and opens it.
    /// </summary>
    public class BaseUploadDocumentsPageViewModel : BaseViewModel
    {
        public BaseUploadDocumentsPageViewModel(INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsReport, IAppContext appContext)
            : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsReport, appContext)
        {
        }

        public BaseUploadDocumentsPageViewModel()
        {
        }

        public ICommand PickFileCommand => new Command(async () =>
        {
            var file = await CrossFilePicker.Current.PickFile();
            if (file != null)
                Upload(file.FileName, file.DataArray);
        });

        public ICommand TakePhotoCommand => new Command(async () =>
        {
            await CrossMedia.Current.Initialize();
            var photo = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions());
            if (photo != null)
                Upload(photo.Path, File.ReadAllBytes(photo.Path));
        });

        /// <summary>
        /// The extension decides how the submit page shows the file: details for .pdf, .doc and
        /// .docx, a preview for anything else.
        /// </summary>
        void Upload(string name, byte[] data)
        {
            BaseConfiguration.UploadDocumentsFileType = Path.GetExtension(name).ToLower();
            BaseConfiguration.UploadDocumentsFileName = Path.GetFileName(name);
            BaseConfiguration.UploadDocumentsFileSize = FileSizeFormatter.FormatSize(data.Length);
            BaseConfiguration.UploadDocumentsBase64 = Convert.ToBase64String(data);
            WCCPush(NavigationType.NAVIGATEToSubmitDocPage);
        }
    }
}
