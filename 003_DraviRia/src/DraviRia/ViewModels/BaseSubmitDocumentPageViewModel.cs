/*
 * Backs a page that shows a file the user has already picked and collects a short description
 * before upload. The constructor and refresh read the pick from BaseConfiguration. A .doc, .docx
 * or .pdf file is shown as name, type and size text; any other file is shown as an image preview
 * decoded from its Base64 data. MessagingCenter messages call refresh to reload the page or
 * cleanup to clear it. The SubmitDoc command checks the description, sends it with the file
 * through SubmitDocumentToServer, and then moves on to the next page or shows a failure alert.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;
using Config;
using WCCExtensions.Interfaces;
using WCCMobileServiceAgent.Services;
using Xamarin.Forms;

namespace DraviRia.ViewModels
{
    public class BaseSubmitDocumentPageViewModel:BaseViewModel
    {
		/// <summary>
		/// Each localized field like this one is filled once, when the instance is created, from
		/// the entry at index LangNum. refresh only raises change notification for these properties
		/// and does not read the arrays again.
		/// </summary>
		string _SubmitDoumentPageText = BaseConfiguration.SubmitDoumentPageText[BaseConfiguration.LangNum];
		public string SubmitDoumentPageText
		{
			get
			{
				return _SubmitDoumentPageText;
			}
			set
			{
				_SubmitDoumentPageText = value;
				OnPropertyChanged(nameof(SubmitDoumentPageText));
			}
		}
		string _LabelDescription = BaseConfiguration.LabelDescription[BaseConfiguration.LangNum];
		public string LabelDescription
		{
			get
			{
				return _LabelDescription;
			}
			set
			{
				_LabelDescription = value;
				OnPropertyChanged(nameof(LabelDescription));
			}
		}
		string _charactersRemaining;
		public string CharactersRemaining
		{
			get
			{
				return _charactersRemaining;
			}
			set
			{
				_charactersRemaining = value;
				OnPropertyChanged(nameof(CharactersRemaining));
			}
		}
		string _textdescription;
		public string TextDescription
		{
			get
			{
				return _textdescription;
			}
			set
			{
				// Caps the stored text at 100 characters and keeps CharactersRemaining in step
				// with it. For example, a 40-character value is stored whole and the counter shows
				// the localized label followed by " : 60". A null value is stored as an empty
				// string and the counter shows 100.
				if (value != null)
				{
					if (value.Length > 100)
					{
						// Only the first 100 characters are kept. Change notification is raised
						// here because the early return skips the shared call at the end of the
						// setter.
						_textdescription = value.Substring(0, 100);
						CharactersRemaining = String.Format("{0} : {1}", BaseConfiguration.TextCharactersRemaining[BaseConfiguration.LangNum], 100 - value.Length);
						OnPropertyChanged(nameof(TextDescription));
						return;
					}
					else
					{
						_textdescription = value;
						CharactersRemaining = String.Format("{0} : {1}", BaseConfiguration.TextCharactersRemaining[BaseConfiguration.LangNum], 100 - value.Length);
					}
				}
				else
				{
					_textdescription = "";
					CharactersRemaining = String.Format("{0} : {1}", BaseConfiguration.TextCharactersRemaining[BaseConfiguration.LangNum], 100);
				}
				OnPropertyChanged(nameof(TextDescription));
			}
		}
		string _PlaceHolderText = BaseConfiguration.PlaceHolderText[BaseConfiguration.LangNum];
		public string PlaceHolderText
		{
			get
			{
				return _PlaceHolderText;
			}
			set
			{
				_PlaceHolderText = value;
				OnPropertyChanged(nameof(PlaceHolderText));
			}
		}
		bool _extIsVisible;
		public bool ExtIsVisible
		{
			get
			{
				return _extIsVisible;
			}
			set
			{
				_extIsVisible = value;
				OnPropertyChanged(nameof(ExtIsVisible));
			}
		}
		ImageSource _uploadeimage;
		public ImageSource UploadImage
		{
			get
			{
				return _uploadeimage;
			}
			set
			{
				_uploadeimage = value;
				OnPropertyChanged(nameof(UploadImage));
			}
		}
		string _LableDocumentName = BaseConfiguration.LableDocumentName[BaseConfiguration.LangNum];
		public string LableDocumentName
		{
			get
			{
				return _LableDocumentName;
			}

			set
			{
				// While ExtIsVisible is false, any value given to this setter and the five like it
				// is replaced with null. ExtIsVisible must therefore be set before these
				// properties, as the constructor and refresh do.
				if (ExtIsVisible)
				{
					_LableDocumentName = value;
				}
				else
				{
					_LableDocumentName = null;
				}
				OnPropertyChanged(nameof(LableDocumentName));
			}
		}
		string _DocumentNameText;
		public string DocumentNameText
		{
			get
			{
				return _DocumentNameText;
			}

			set
			{
				if (ExtIsVisible)
				{
					_DocumentNameText = value;
				}
				else
				{
					_DocumentNameText = null;
				}
				OnPropertyChanged(nameof(DocumentNameText));
			}
		}

		string _LableDocumentType = BaseConfiguration.LableDocumentType[BaseConfiguration.LangNum];
		public string LableDocumentType
		{
			get
			{
				return _LableDocumentType;
			}

			set
			{
				if (ExtIsVisible)
				{
					_LableDocumentType = value;
				}
				else
				{
					_LableDocumentType = null;
				}
				OnPropertyChanged(nameof(LableDocumentType));
			}
		}
		string _DocumentTypeText;
		public string DocumentTypeText
		{
			get
			{
				return _DocumentTypeText;
			}

			set
			{
				if (ExtIsVisible)
				{
					_DocumentTypeText = value;
				}
				else
				{
					_DocumentTypeText = null;
				}
				OnPropertyChanged(nameof(DocumentTypeText));
			}
		}
		string _LabelDocumentSize = BaseConfiguration.LabelDocumentSize[BaseConfiguration.LangNum];
		public string LabelDocumentSize
		{
			get
			{
				return _LabelDocumentSize;
			}

			set
			{
				if (ExtIsVisible)
				{
					_LabelDocumentSize = value;
				}
				else
				{
					_LabelDocumentSize = null;
				}
				OnPropertyChanged(nameof(LabelDocumentSize));
			}
		}
		string _DocumentSizeText;
		public string DocumentSizeText
		{
			get
			{
				return _DocumentSizeText;
			}

			set
			{
				if (ExtIsVisible)
				{
					_DocumentSizeText = value;
				}
				else
				{
					_DocumentSizeText = null;
				}
				OnPropertyChanged(nameof(DocumentSizeText));
			}
		}
		public BaseSubmitDocumentPageViewModel(Services.INavigator navigator,
										 IService service,
										 Interfaces.IDialogProvider dialogProvider,
										 Factories.IViewFactory viewFactory,
										 Interfaces.IThemeManager themeManager,
										 IAnalyticsReport analyticsreport,
										 Interfaces.IAppContext appContext)
								  : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsreport, appContext)
        {
			Title = BaseConfiguration.TextUploadDocument[BaseConfiguration.LangNum];
			// A message named "SubmitDocument" or "SubmitDocumentCleanup", sent with a string
			// sender and a string argument, runs refresh or cleanup. The sender and argument are
			// ignored.
			MessagingCenter.Subscribe<string, string>("Refresh", "SubmitDocument",
			(sender, arg) =>
			{
				refresh();
			});
			MessagingCenter.Subscribe<string, string>("Refresh", "SubmitDocumentCleanup",
		(sender, arg) =>
		{
			cleanup();
		});

			var fileType = BaseConfiguration.UploadDocumentsFileType;
			// The exact, case-sensitive extensions .doc, .pdf and .docx take the document path.
			// For example, ".docx" gives the type text "DOCX", and any other value among the three
			// gives "PDF".
			if (fileType == ".doc" || fileType == ".pdf" || fileType == ".docx")
			{
				ExtIsVisible = true;
				DocumentNameText = BaseConfiguration.UploadDocumentsFileName;
				DocumentTypeText = fileType == ".doc" ? "DOC" : fileType == ".docx" ? "DOCX" : "PDF";
				DocumentSizeText = BaseConfiguration.UploadDocumentsFileSize;
			}
			else
			{
				ExtIsVisible = false;

				// An empty or null Base64 string leaves UploadImage unchanged.
				// Convert.FromBase64String throws a FormatException if the string is not valid
				// Base64.
				if (!string.IsNullOrEmpty(BaseConfiguration.UploadDocumentsBase64))
				{
					UploadImage = null;

					byte[] imageAsBytes = Convert.FromBase64String(BaseConfiguration.UploadDocumentsBase64);
					// The decoded bytes are captured once. Each time the image source is loaded,
					// the factory wraps them in a new MemoryStream.
					UploadImage = ImageSource.FromStream(() => new MemoryStream(imageAsBytes));
				}
			}

		}

        /// <summary>
        /// Runs none of the setup: it leaves the services to the base default constructor,
        /// subscribes to no messages and reads no file details.
        /// </summary>
        public BaseSubmitDocumentPageViewModel()
        {
        }

        /// <summary>
        /// FaTitle always takes entry 0, whatever LangNum is. After the base refresh, this repeats
        /// the constructor's file-type branch, then raises change notification for every bound
        /// property so the view reads them again, and finally clears IsBusy.
        /// </summary>
        public override void refresh()
        {
            FaTitle = BaseConfiguration.TextUploadDocument[0];
            base.refresh();
			var fileType = BaseConfiguration.UploadDocumentsFileType;
			if (fileType == ".doc" || fileType == ".pdf" || fileType == ".docx")
			{
				ExtIsVisible = true;
				DocumentNameText = BaseConfiguration.UploadDocumentsFileName;
				DocumentTypeText = fileType == ".doc" ? "DOC" : fileType == ".docx" ? "DOCX" : "PDF";
				DocumentSizeText = BaseConfiguration.UploadDocumentsFileSize;
			}
			else
			{
				ExtIsVisible = false;

				if (!string.IsNullOrEmpty(BaseConfiguration.UploadDocumentsBase64))
				{
					UploadImage = null;

					byte[] imageAsBytes = Convert.FromBase64String(BaseConfiguration.UploadDocumentsBase64);
					UploadImage = ImageSource.FromStream(() => new MemoryStream(imageAsBytes));
				}
			}
			Title = BaseConfiguration.TextUploadDocument[BaseConfiguration.LangNum];
            OnPropertyChanged(nameof(SubmitDoumentPageText));
			OnPropertyChanged(nameof(LabelDescription));
			OnPropertyChanged(nameof(CharactersRemaining));
			OnPropertyChanged(nameof(TextDescription));
			OnPropertyChanged(nameof(PlaceHolderText));
			OnPropertyChanged(nameof(ExtIsVisible));
			OnPropertyChanged(nameof(UploadImage));
			OnPropertyChanged(nameof(LableDocumentName));
			OnPropertyChanged(nameof(DocumentNameText));
			OnPropertyChanged(nameof(LableDocumentType));
			OnPropertyChanged(nameof(DocumentTypeText));
			OnPropertyChanged(nameof(LabelDocumentSize));
			OnPropertyChanged(nameof(DocumentSizeText));
			IsBusy = false;

		}
		/// <summary>
		/// Setting TextDescription to an empty string runs its setter, which sets the counter to
		/// the label followed by " : 100". The next line then clears the counter to an empty
		/// string. The three document texts end up null whatever the value of ExtIsVisible.
		/// </summary>
		private  void cleanup()
		{
			TextDescription = "";
			CharactersRemaining = "";
			UploadImage = null;
			DocumentNameText = null;
			DocumentTypeText = null;
			DocumentSizeText = null;
		}
		/// <summary>
		/// The request sends the current user's token with the Base64 file, its extension and the
		/// description. Any non-null response counts as success.
		/// </summary>
		public async Task<bool> SubmitDocumentToServer()
		{
			var parameters = new WCCMobileServiceAgent.Models.RequestParams();
			parameters.Add("Token", DraviRia.Extensions.CurrentUserSingleton.Instance.CurrentUser.UserToken);
			parameters.Add("FileDoc", BaseConfiguration.UploadDocumentsBase64);
			parameters.Add("FileType", BaseConfiguration.UploadDocumentsFileType);
			parameters.Add("Note", TextDescription);

			object[] response = null;
			// A WCCServiceException is caught and leaves response null, so the method returns
			// false. Other exceptions from DocumentSubmit are not caught and reach the caller.
			try { response = await _webservice.DocumentSubmit(parameters, "UploadClientDoc", false, false); }
			catch (WCCMobileServiceAgent.Exceptions.WCCServiceException) { }
			if (response != null)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Each read of this property builds a new Command. Any binding that reads it gets its own
		/// instance.
		/// </summary>
		public ICommand SubmitDoc
		{
			get
			{
				return new Command(async () =>
				{
					// The description must have at least three characters. For example, "ab" only
					// shows the alert and returns without calling the server.
					if (String.IsNullOrEmpty(TextDescription) || TextDescription.Length <= 2)
					{
						await Application.Current.MainPage.DisplayAlert("", BaseConfiguration.TextPleaseEnterDescription[BaseConfiguration.LangNum], BaseConfiguration.TextOK[BaseConfiguration.LangNum]);
						return;
					}
					// IsBusy is set before the awaited call and cleared on both the success path
					// and the failure path.
					IsBusy = true;
					if(await SubmitDocumentToServer())
					{
						IsBusy = false;
						// On success, the page moves on through WCCPush with
						// NAVIGATEToSubmitDocPage.
						WCCPush(Enums.NavigationType.NAVIGATEToSubmitDocPage);
					}
					else
					{
						IsBusy = false;
						await Application.Current.MainPage.DisplayAlert(BaseConfiguration.TextFailure[BaseConfiguration.LangNum], BaseConfiguration.TextFailedToSubmitUPC[BaseConfiguration.LangNum], BaseConfiguration.TextOK[BaseConfiguration.LangNum]);
					}
				});
			}
		}
	}
}
