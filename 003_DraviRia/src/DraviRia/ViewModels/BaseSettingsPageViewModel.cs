/*
 * Backs a settings page where the user picks a display language and a service environment, then
 * saves both. A language choice flows from SelectedLangIndex into the LangNum string and then into
 * the LNum index, which reloads every localized label. refresh() reloads values from
 * BaseConfiguration and the stored application properties, chooses the environment index, pushes
 * both selections to the view through two static events, and persists the result. Save() writes
 * the chosen environment's row into application properties and secure storage, validates the
 * inputs, stores the language and environment, and then pops the page.
 */
using Xamarin.Forms;
using System.Windows.Input;
using Factories;
using Services;
using System;
using Interfaces;
using Config;
using WCCExtensions.Interfaces;
using WCCMobileServiceAgent.Services;
using Newtonsoft.Json.Linq;
using Enums;

namespace DraviRia.ViewModels
{
    public class BaseSettingsPageViewModel : BaseViewModel
    {
        #region Privates
        /// <summary>
        /// Bound fields that Save() and refresh() read back. _langNum holds a numeric language
        /// index as a string, where "-1" means follow the device language.
        /// </summary>
        protected string _url;
        protected string _effDateCode;
        protected string _langNum;
        /// <summary>
        /// Backing fields for the localized labels. The LangNum setter refills them all at once.
        /// </summary>
        string _textVersion;
        string _textURL;
        string _textEffectiveDateCode;
        string _textSave;
        string _textLanguage;
        string _textSelectLanguage;
        string _textUDID;

        /// <summary>
        /// Kept as the string "true" or "false" rather than a bool, and ShowProdSettings returns
        /// its inverse.
        /// </summary>
        string _showNonProdSettings;
        int _selectedLangIndex;
        string _selectedLoginName;
        int _selectedLoginIndex;
        bool _isNonProdBuildSetUpShow;
        #endregion

        #region Propertiess
        /// <summary>
        /// Reads the global BaseConfiguration.LangNum rather than this page's LNum, so it does not
        /// follow an unsaved language pick.
        /// </summary>
        public string TextEnvironmentType
        {
            get
            {
                return BaseConfiguration.TextSelect[BaseConfiguration.LangNum]+ " " + BaseConfiguration.TextEnvironment[BaseConfiguration.LangNum];
            }
        }

        public string TextEnvironment
        {
            get
            {
                return BaseConfiguration.TextEnvironment[BaseConfiguration.LangNum];
            }
        }
        /// <summary>
        /// Reads the name of the globally selected service environment. Nothing in this class sets
        /// it.
        /// </summary>
        public string CurrentEnvironment
        {
            get
            {
                return BaseConfiguration.CurrentServiceEnvironment.Name;
            }
        }
        public string TextVersion
        {
            get
            {
                return _textVersion;
            }
            set
            {
                _textVersion = value;
                OnPropertyChanged("TextVersion");
            }
        }

        public string TextURL
        {
            get
            {
                return _textURL;
            }
            set
            {
                _textURL = value;
                OnPropertyChanged("TextURL");
            }
        }

        public string TextEffectiveDateCode
        {
            get
            {
                return _textEffectiveDateCode;
            }
            set
            {
                _textEffectiveDateCode = value;
                OnPropertyChanged("TextEffectiveDateCode");
            }
        }

        public string TextSave
        {
            get
            {
                return _textSave;
            }
            set
            {
                _textSave = value;
                OnPropertyChanged("TextSave");
            }
        }

        public string TextLanguage
        {
            get
            {
                return _textLanguage;
            }
            set
            {
                _textLanguage = value;
                OnPropertyChanged("TextLanguage");
            }
        }
        public string TextSelectLanguage
        {
            get
            {
                return _textSelectLanguage;
            }
            set
            {
                _textSelectLanguage = value;
                OnPropertyChanged("TextSelectLanguage");
            }
        }

        public string TextUDID
        {
            get
            {
                return _textUDID;
            }
            set
            {
                _textUDID = value;
                OnPropertyChanged("TextUDID");
            }
        }

        /// <summary>
        /// When _langNum parses to -1, describes the device language instead of a chosen one. If
        /// the device language matches none of the two supported codes, the "not available" text is
        /// appended.
        /// </summary>
        public string Language
        {
            get
            {
                if (Convert.ToInt16(_langNum) == -1)
                {
                    int matchedLangIndex = -1;
                    // Only indices 0 and 1 are checked, the same range LNum accepts. The loop has
                    // no break, so when both codes prefix the device language, index 1 wins.
                    for (int count = 0; count < 2; count++)
                    {
                        if (BaseConfiguration.DevLang.StartsWith(BaseConfiguration.LangCodeList[count]))
                        {
                            matchedLangIndex = count;
                        }
                    }
                    if (matchedLangIndex == -1)
                    {
                        return BaseConfiguration.TextDevice[BaseConfiguration.DevLangNum] + ": " + BaseConfiguration.LangList[BaseConfiguration.DevLangNum] + " (" + BaseConfiguration.LangCodeList[BaseConfiguration.DevLangNum] + ") (" + BaseConfiguration.DevLang+" "+ BaseConfiguration.TextnotAvail[BaseConfiguration.DevLangNum] + ")";
                    }
                    else
                    {
                        return BaseConfiguration.TextDevice[BaseConfiguration.DevLangNum] + ": " + BaseConfiguration.LangList[BaseConfiguration.DevLangNum] + " (" + BaseConfiguration.LangCodeList[BaseConfiguration.DevLangNum] + ")";
                    }
                }
                else
                {
                    return BaseConfiguration.LangList[LNum] + " (" + BaseConfiguration.LangCodeList[LNum] + ")";
                }
            }
        }

        public string AppVersion
        {
            get
            {
                IConfiguration config = DependencyService.Get<IConfiguration>();
                // BETA builds show only the version, such as "v 2.1". Other builds add the build
                // number, such as "v 2.1 ( Build 45 )".
                string buildInfo = (BaseConfiguration._default_Environment == BaseConfiguration.Envi.BETA)?"": " ( Build " + config.CurrentAppBuildNumber + " )";
                return "v " + config.CurrentAppVersion + buildInfo;
            }
        }

		public string URL
        {
            get
            {
                return _url;
            }
            set
            {
                _url = value;
                OnPropertyChanged("URL");
            }
        }

        public string EffDateCode
        {
            get
            {
                return _effDateCode;
            }
            set
            {
                _effDateCode = value;
                OnPropertyChanged("EffDateCode");
            }
        }

        /// <summary>
        /// Every language change passes through this setter. It refreshes the title and all label
        /// texts for the index LNum resolves.
        /// </summary>
        public string LangNum
        {
            get
            {
                return _langNum;
            }
            set
            {
                _langNum = value;
                Title = BaseConfiguration.TextSettings[LNum];
                TextVersion = BaseConfiguration.TextVersion[LNum];
                TextLanguage = BaseConfiguration.TextLanguage[LNum];
                TextSelectLanguage = BaseConfiguration.TextSelectLanguage[LNum];
                TextURL = BaseConfiguration.TextURL[LNum];
                TextEffectiveDateCode = BaseConfiguration.TextEffectiveDateCode[LNum];
                TextSave = BaseConfiguration.TextSave[LNum];
                OnPropertyChanged("LangNum");
            }
        }

        /// <summary>
        /// Parses _langNum, and any value outside 0..1 falls back to the device language index. For
        /// example, "1" gives 1, while "-1" gives DevLangNum. A non-numeric string makes
        /// Convert.ToInt16 throw a FormatException.
        /// </summary>
        public int LNum
        {
            get
            {
                int num = Convert.ToInt16(_langNum);
                if (num < 0 || num > 1)
                    return BaseConfiguration.DevLangNum;
                return num;
            }
        }
        public string ShowNonProdSettings
        {
            get
            {
                return _showNonProdSettings;
            }
            set
            {
                _showNonProdSettings = value;
                // ShowProdSettings is derived from this field, so both change notifications are
                // raised.
                OnPropertyChanged("ShowProdSettings");
                OnPropertyChanged("ShowNonProdSettings");
                
            }
        }
        public string ShowProdSettings
        {
            get
            {
                // Any value other than exactly "true" yields "true".
                if(_showNonProdSettings.Equals("true"))
                    return "false";
                else
                    return "true";
            }
        }
        /// <summary>
        /// The picker index is offset by one from the language index. Index 0 sets LangNum to "-1"
        /// (device language), 1 sets "0", and 2 sets "1".
        /// </summary>
        public int SelectedLangIndex
        {
            get
            {
                return _selectedLangIndex;
            }
            set
            {
                _selectedLangIndex = value;
                LangNum = string.Format("{0}", _selectedLangIndex - 1);
                OnPropertyChanged("SelectedLangIndex");
            }
        }
        public string SelectedLoginName
        {
            get
            {
                return _selectedLoginName;
            }
            set
            {
                _selectedLoginName = value;
                OnPropertyChanged("SelectedLoginName");
            }
        }
        public int SelectedLoginIndex
        {
            get
            {
                return _selectedLoginIndex;
            }
            set
            {
                _selectedLoginIndex = value;
                OnPropertyChanged("SelectedLoginIndex");
            }
        }
        public bool IsNonProdBuildSetUpShow
        {
            get
            {
                return _isNonProdBuildSetUpShow;
            }
            set
            {
                _isNonProdBuildSetUpShow = value;
                OnPropertyChanged("IsNonProdBuildSetUpShow");
            }
        }
        #endregion

        #region Constructor
        public BaseSettingsPageViewModel(INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsreport, IAppContext appContext)
            : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsreport, appContext)
        {
            // Set first so that ShowProdSettings has a value before any binding reads it.
            ShowNonProdSettings = BaseConfiguration.ShowNonProdSettings ? "true" : "false";
            // The index 0 title is replaced on the next lines, because setting SelectedLangIndex
            // runs the LangNum setter, which sets Title again for LNum.
            Title = BaseConfiguration.TextSettings[0];
            _navigation = navigator;
            _viewFactory = viewFactory;
            TextUDID = "UDID";
            _webservice = service;
            _dialogProvider = dialogProvider;
            SelectedLangIndex = BaseConfiguration._langNum + 1;
            // Handles the "SettingsPage" message from any string sender and reruns refresh(). The
            // subscriber key is the literal "Refresh" rather than this instance.
            MessagingCenter.Subscribe<string, string>("Refresh", "SettingsPage", (sender, arg) => {
                refresh();
            }, null);
        }
        public BaseSettingsPageViewModel()
        {
        }
        /// <summary>
        /// The base refresh runs first, and then this page's values are reloaded from the global
        /// configuration. The pulldown index is sent as _langNum + 1 to match the SelectedLangIndex
        /// offset.
        /// </summary>
        public override void refresh()
        {
            FaTitle = BaseConfiguration.TextSettings[0];
            base.refresh();
            IConfiguration iconfig = DependencyService.Get<IConfiguration>();
            ISecureStorage isecurestorage = DependencyService.Get<ISecureStorage>();
            EffDateCode = BaseConfiguration.EffDateCode;
            LangNum = BaseConfiguration._langNum.ToString();
            ShowNonProdSettings=BaseConfiguration.ShowNonProdSettings?"true":"false";
            OnSetPulldownSelection.Invoke(BaseConfiguration._langNum + 1);
            // PROD builds always select the last entry of EnvironmentCodeList and hide the
            // non-production setup controls.
            if (BaseConfiguration._default_Environment == BaseConfiguration.Envi.PROD)
            {
                SelectedLoginIndex = BaseConfiguration.EnvironmentCodeList.Length - 1;
                IsNonProdBuildSetUpShow = false;
            }
            else
            {
                IsNonProdBuildSetUpShow = true;
		        // A non-empty saved "environment.type" property wins. Otherwise the index comes
		        // from the default environment: BETA is 0, QA is 1, PROD is 2, and anything else
		        // is -1.
		        if (Application.Current.Properties.ContainsKey("environment.type"))
		        {
                    if (!string.IsNullOrEmpty(Application.Current.Properties["environment.type"].ToString()))
                    {
                        SelectedLoginIndex = Convert.ToInt32(Application.Current.Properties["environment.type"]);
                    }
                    else
                    {
                        SelectedLoginIndex = (BaseConfiguration._default_Environment == BaseConfiguration.Envi.BETA)?0: (BaseConfiguration.Envi.QA == BaseConfiguration._default_Environment ? 1 : (BaseConfiguration.Envi.PROD == BaseConfiguration._default_Environment ? 2 : -1));
                    }
                }
                else
                {
                    SelectedLoginIndex = (BaseConfiguration._default_Environment == BaseConfiguration.Envi.BETA)?0:(BaseConfiguration.Envi.QA == BaseConfiguration._default_Environment ? 1 : (BaseConfiguration.Envi.PROD == BaseConfiguration._default_Environment ? 2 : -1));
                }
            }
            // Maps the index back to an environment. Index 0 is BETA, 1 is QA, and every other
            // value, including -1, is PROD.
            BaseConfiguration.Current_Environment = SelectedLoginIndex == 0 ? BaseConfiguration.Envi.BETA : (SelectedLoginIndex == 1 ? BaseConfiguration.Envi.QA : BaseConfiguration.Envi.PROD);
            // The same index is mirrored into secure storage as a string.
            isecurestorage.SetValue("environment.type", SelectedLoginIndex.ToString());

            OnSetEnvironmentSelection.Invoke(SelectedLoginIndex);
            // Not awaited, because refresh() is synchronous.
            Application.Current.SavePropertiesAsync();

        }
        /// <summary>
        /// Returns standard Base64 text for the bytes. For example, { 1, 2, 3 } becomes "AQID".
        /// </summary>
        public static string Base64Encode(byte[] bytes)
        {
            return Convert.ToBase64String(bytes);
        }

        /// <summary>
        /// This is async void, called from SaveCommand and from the retry in ShowError, so callers
        /// cannot await it or catch its exceptions.
        /// </summary>
        public override async void Save()
        {
            _iAnalyticsReport.LogMethodEvent(BaseConfiguration.TextSettings[0], "OnSaveButtonPress");
            IConfiguration config = DependencyService.Get<IConfiguration>();
            ISecureStorage isecurestorage = DependencyService.Get<ISecureStorage>();
            SelectedLoginIndex = _selectedLoginIndex;
            int login_index = SelectedLoginIndex;
            // An index outside the environment table is clamped to the first row. For example, -1
            // becomes 0.
            if (login_index < 0 || login_index > (BaseConfiguration.EnvironmentCodeList.Length-1))
            {
                login_index = 0;
            }
            
            // Each key is cleared and then removed so that the Add calls below never find an
            // existing key, which would make Add throw.
            Application.Current.Properties["ApplicationBaseURL"] = "";
            Application.Current.Properties["WebServiceKey"] = "";
            Application.Current.Properties.Remove("ApplicationBaseURL");
            Application.Current.Properties.Remove("WebServiceKey");
            Application.Current.Properties.Add("ApplicationBaseURL", config.GetListEnvironmentURLs()[login_index,0]);
            Application.Current.Properties.Add("WebServiceKey", config.GetListEnvironmentURLs()[login_index,1]);
            // Column 0 of the chosen row is the base URL and column 1 is the key. Both are copied
            // into secure storage as well.
            isecurestorage.SetValue("ApplicationBaseURL", config.GetListEnvironmentURLs()[login_index,0]);
            isecurestorage.SetValue("WebServiceKey", config.GetListEnvironmentURLs()[login_index,1]);

            // This validation runs after the stored URL and key have already been replaced, so a
            // failed check still leaves the new values written.
            URL = config.GetListEnvironmentURLs()[login_index,0];
            if (string.IsNullOrEmpty(URL))
            {
                ShowValidationError(BaseConfiguration.TextPlease[BaseConfiguration.LangNum]+" "+ BaseConfiguration.Textenter[BaseConfiguration.LangNum]+ " "+ BaseConfiguration.TextURL[BaseConfiguration.LangNum]);
                return;
            }
            
            if (string.IsNullOrEmpty(EffDateCode))
            {
                ShowValidationError(BaseConfiguration.TextPlease[BaseConfiguration.LangNum] + " " + BaseConfiguration.Textenter[BaseConfiguration.LangNum] + " " + BaseConfiguration.TextEffectiveDateCode[BaseConfiguration.LangNum]);
                return;
            }
            
            // Guards the conversions below, which need a numeric string.
            if (string.IsNullOrEmpty(_langNum))
            {
                ShowValidationError(BaseConfiguration.TextPlease[BaseConfiguration.LangNum] + " " + BaseConfiguration.Textenter[BaseConfiguration.LangNum] + " " + BaseConfiguration.TextLanguageCode[BaseConfiguration.LangNum]);
                return;
            }

            BaseConfiguration.EffDateCode = EffDateCode;

            // Setting SelectedLangIndex again rewrites LangNum through the offset and refreshes
            // every label for the saved language.
            BaseConfiguration.LangNum = Convert.ToInt16(_langNum);
            SelectedLangIndex = Convert.ToInt16(_langNum) + 1;
            Application.Current.Properties["login.langnum"] = BaseConfiguration._langNum;
            Application.Current.Properties["environment.type"] = SelectedLoginIndex.ToString();
            // Properties are persisted before navigation, so the page is closed only after the
            // save has completed.
            await Application.Current.SavePropertiesAsync();

            await _navigation.PopAsync();

        }

        /// <summary>
        /// A new Command wrapping Save() is created on each read of this property.
        /// </summary>
        public ICommand SaveCommand
        {
            get
            {
                return new Command(() => Save());
            }
        }

        /// <summary>
        /// Shows the pending error with Try Again and Cancel buttons. _error is cleared before the
        /// retry, so a new failure during Save() can set it again.
        /// </summary>
        async void ShowError()
        {
            if (_error == null)
                return;

            bool action = await _dialogProvider.DisplayAlert(_error.Message, "", BaseConfiguration.TextTryAgain[BaseConfiguration.LangNum], BaseConfiguration.TextCancel[BaseConfiguration.LangNum]);
            _error = null;
            if (action)
                Save();
        }

        /// <summary>
        /// Both static events start as no-op lambdas, so refresh() can invoke them even with no
        /// subscribers. Their handlers are shared by every instance of this class.
        /// </summary>
        public static event SetPulldownSelection OnSetPulldownSelection = (int index) => { };

        public static event SetEnvironmentSelection OnSetEnvironmentSelection = (int index) => { };

        #endregion
    }
}
