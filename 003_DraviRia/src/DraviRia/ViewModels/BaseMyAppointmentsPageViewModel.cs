/*
 * Drives an appointments page: refresh fetches the signed-in user's appointments from the web
 * service, copies the first one's clinic details into bindable properties, styles each upcoming
 * appointment, groups them into ItemList collections and joins their documents into one bulleted
 * DocsToBring text. Localized labels are read from BaseConfiguration arrays at LangNum, and
 * refresh re-raises their change events so a language switch is shown. The MessagingCenter
 * messages "MyAppointmentsPage" and "MyAppointmentsPageCleanup" run refresh and cleanup.
 * AppendPayLoad supplies the token and language for both request types, and the commands dial the
 * clinic, open a map search or open the tele portal link.
 */
#region using

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Windows.Input;
using Flurry.Analytics;
using Config;
using Core;
using Enums;
using DraviRia.Extensions;
using Interfaces;
using Services;
using WCCMobileServiceAgent.Models;
using WCCMobileServiceAgent.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
#endregion

namespace DraviRia.ViewModels
{
    /// <summary>
    /// Bindable state for the appointments page. Each setter in this class stores its value and
    /// raises a change event under the property's own name. Some setters also raise events for
    /// computed properties that read the stored value, so bindings on those computed properties are
    /// refreshed too.
    /// </summary>
    public class BaseMyAppointmentsPageViewModel : BaseViewModel
    {
        private string _userName;
        private MobileUser _currentUser;
        private string _clientName;
        private string _appointmentType;
        private string _clinicName;
        private string _clinicAddress1;
        private string _clinicAddress2;
        private string _clinicPhoneNumber;
        private string _docsToBring;
        private string _appointmentDate;
        /// <summary>
        /// Reset to false at the start of every GetNextAppointment call. It becomes true only for
        /// method code "3" in the EnableAppointmentMethod branch, and it gates both the hyperlink
        /// colour and the tele video command.
        /// </summary>
        private bool _isVideoAppointment;

        private string _appointmentmethodicon;
        private string _appointmentmethodtext;
        private bool _isAppointmethodVisible;
        private bool _isVisibleText;

        /// <summary>
        /// Holds the raw response array from the last successful fetch; the clinic fields come from
        /// its first element, and cleanup clears and nulls it.
        /// </summary>
        private ObservableCollection<MobileAppointment> _appointments;
        private ObservableCollection<MobileAppointment> _fappointments;
        /// <summary>
        /// Backs FutureItems, which GetNextAppointment rebuilds on every successful fetch; neither
        /// cleanup nor clearRefresh touches it.
        /// </summary>
        private ItemList _futureItems;
        private ItemList _pastItems;
        private ItemList _fitems;

        private ItemList _CPItems;

        /// <summary>
        /// The selection pair starts as a null type and the sequence id "0", which the constructor
        /// sets.
        /// </summary>
        private string _selectedAppointmentType;
        private string _selectedAppointmentSeqID;
        private bool _isNotEmpty;
        private bool _isFutureNotEmpty;
        private bool _isCPNotEmpty;
        private bool _isPastNotEmpty;
        private bool _showDefaultMessage;
        private bool _showFutureAppointmentButton;
        private bool _isFamilyInfoCompleted;
        private Color _listHeaderColor;
        private bool _isAppointCellAdjustedVisible;

        /// <summary>
        /// Seeded from the inverted config flag on construction and on each refresh;
        /// GetNextAppointment can switch it off when no documents are listed.
        /// </summary>
        private bool _enableWhatToBrindDocsInfo;

        /// <summary>
        /// Static, so every instance shares it. The no-op handler means the invocation at the end
        /// of refresh needs no null check.
        /// </summary>
        public static event HandleButton OnLoadPage = (a) => { };

        /// <summary>
        /// Each Text… getter indexes a BaseConfiguration string array by LangNum on every read, so
        /// nothing is cached here. refresh raises change events for these names so bound labels
        /// re-read after LangNum changes.
        /// </summary>
        public string TextYouDontHaveAnyAppointmentsAvailable
        {
            get
            {
                return BaseConfiguration.TextYouDontHaveAnyAppointmentsAvailable[BaseConfiguration.LangNum];
            }
        }

        public string TextNextAppointment
        {
            get
            {
                return BaseConfiguration.TextNextAppointment[BaseConfiguration.LangNum];
            }
        }

        public string TextParticipantName
        {
            get
            {
                return BaseConfiguration.TextParticipantName[BaseConfiguration.LangNum];
            }
        }

        public string TextAppointmentDateTime
        {
            get
            {
                return BaseConfiguration.TextAppointmentDateTime[BaseConfiguration.LangNum];
            }
        }

        public string TextPastAppointments
        {
            get
            {
                return BaseConfiguration.TextPastAppointments[BaseConfiguration.LangNum];
            }
        }

        public string TextAppointmentRequests
        {
            get
            {
                return BaseConfiguration.TextAppointmentRequests[BaseConfiguration.LangNum];
            }
        }

        public string TextAppointmentDate
        {
            get
            {
                return BaseConfiguration.TextAppointmentDate[BaseConfiguration.LangNum];
            }
        }

        public string TextFutureAppointments
        {
            get
            {
                return BaseConfiguration.TextFutureAppointments[BaseConfiguration.LangNum];
            }
        }

        public string RemenbertoBring
        {
            get
            {
                return BaseConfiguration.RemenbertoBring[BaseConfiguration.LangNum];
            }
        }

        public string TextPhoneAppointment
        {
            get
            {
                return BaseConfiguration.TextPhoneAppointment[BaseConfiguration.LangNum];
            }
        }

        public string TextVideoAppointment
        {
            get
            {
                return BaseConfiguration.TextVideoAppointment[BaseConfiguration.LangNum];
            }
        }

        public string TextInPersonAppointment
        {
            get
            {
                return BaseConfiguration.TextInPersonAppointment[BaseConfiguration.LangNum];
            }
        }

        /// <summary>
        /// Empty while DocsToBring is null or empty, so the heading disappears together with the
        /// list. Otherwise it joins TextPlease and TextrememberToBring with a space and ends with a
        /// colon.
        /// </summary>
        public string TextPleaseRememberToBring
        {
            get
            {
                if (!string.IsNullOrEmpty(DocsToBring))
                {
                    return $"{BaseConfiguration.TextPlease[BaseConfiguration.LangNum]} {BaseConfiguration.TextrememberToBring[BaseConfiguration.LangNum]}:";
                }
                return string.Empty;
            }
        }

        public string UserName
        {
            get
            {
                return _userName;
            }
            set
            {
                _userName = value;
                OnPropertyChanged("UserName");
            }
        }

        /// <summary>
        /// refresh copies this from CurrentUserSingleton before fetching, and AppendPayLoad returns
        /// null while it is still null.
        /// </summary>
        public MobileUser CurrentUser
        {
            get
            {
                return _currentUser;
            }
            set
            {
                _currentUser = value;
                OnPropertyChanged("CurrentUser");
            }
        }

        public string ClientName
        {
            get
            {
                return _clientName;
            }
            set
            {
                _clientName = value;
                OnPropertyChanged("ClientName");
            }
        }

        public string AppointmentType
        {
            get
            {
                return _appointmentType;
            }
            set
            {
                _appointmentType = value;
                OnPropertyChanged("AppointmentType");
            }
        }

        public string AppointmentDate
        {
            get
            {
                return _appointmentDate;
            }
            set
            {
                _appointmentDate = value;
                OnPropertyChanged("AppointmentDate");
            }
        }

        public string ClinicName
        {
            get
            {
                return _clinicName;
            }
            set
            {
                _clinicName = value;
                OnPropertyChanged("ClinicName");
            }
        }

        public string ClinicAddress1
        {
            get
            {
                return _clinicAddress1;
            }
            set
            {
                _clinicAddress1 = value;
                OnPropertyChanged("ClinicAddress1");
            }
        }

        public string ClinicAddress2
        {
            get
            {
                return _clinicAddress2;
            }
            set
            {
                _clinicAddress2 = value;
                OnPropertyChanged("ClinicAddress2");
            }
        }

        public string ClinicPhoneNumber
        {
            get
            {
                return _clinicPhoneNumber;
            }
            set
            {
                _clinicPhoneNumber = value;
                OnPropertyChanged("ClinicPhoneNumber");
            }
        }

        /// <summary>
        /// The two extra change events are needed because TextPleaseRememberToBring and
        /// ShowDocsToBringHeader are computed from this value. Without them, the heading would keep
        /// its old visibility and text. GetNextAppointment builds the text by repeated assignment,
        /// so each step raises all three events.
        /// </summary>
        public string DocsToBring
        {
            get
            {
                return _docsToBring;
            }
            set
            {
                _docsToBring = value;
                OnPropertyChanged("DocsToBring");
                OnPropertyChanged("TextPleaseRememberToBring");
                OnPropertyChanged("ShowDocsToBringHeader");
            }
        }

        /// <summary>
        /// True exactly when DocsToBring has at least one character; it is recomputed on each read
        /// and announced by the DocsToBring setter.
        /// </summary>
        public bool ShowDocsToBringHeader
        {
            get
            {
                if (!string.IsNullOrEmpty(DocsToBring))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Raising AppointmentMethodTextColor here makes the colour follow the video flag, because
        /// that getter reads this flag.
        /// </summary>
        public bool IsVideoAppointment
        {
            get
            {
                return _isVideoAppointment;
            }
            set
            {
                _isVideoAppointment = value;
                OnPropertyChanged("IsVideoAppointment");
                OnPropertyChanged("AppointmentMethodTextColor");
            }
        }

        /// <summary>
        /// These image and icon paths are read straight from BaseConfiguration and do not depend on
        /// LangNum, so refresh raises no events for them.
        /// </summary>
        public string MapImageURL
        {
            get
            {
                return BaseConfiguration.MapImageURL;
            }
        }

        public string CallImageURL
        {
            get
            {
                return BaseConfiguration.CallImageURL;
            }
        }

        public string WarningIcon
        {
            get
            {
                return BaseConfiguration.WarningIcon;
            }
        }

        public string MapIcon
        {
            get
            {
                return BaseConfiguration.MapIcon;
            }
        }

        public string CallIcon
        {
            get
            {
                return BaseConfiguration.CallIcon;
            }
        }
        
        public string AppointmentMethodIcon
        {
            get
            {
                return _appointmentmethodicon;
            }
            set
            {
                _appointmentmethodicon = value;
                OnPropertyChanged("AppointmentMethodIcon");
            }
        }

        public string AppointmentMethodText
        {
            get
            {
                return _appointmentmethodtext;
            }
            set
            {
                _appointmentmethodtext = value;
                OnPropertyChanged("AppointmentMethodText");
            }
        }

        /// <summary>
        /// Example: with IsVideoAppointment true and the portal property set to a non-empty value,
        /// the result is HyperLinkColor. With the property missing or empty, or for any non-video
        /// appointment, the result is NonHyperLinkColor. The value is recomputed on each read.
        /// </summary>
        public Color AppointmentMethodTextColor
        {
            get
            {
                if (!IsVideoAppointment)
                {
                    return NonHyperLinkColor;
                }

                return IsTelePortalAvailable() ? HyperLinkColor : NonHyperLinkColor;
            }
        }

        /// <summary>
        /// Requires both that the key exists in Application.Current.Properties and that its value's
        /// string form is not empty. OnTeleVideoCallCommand uses the same test, so the link colour
        /// and the action agree.
        /// </summary>
        private static bool IsTelePortalAvailable()
        {
            var retValue = false;
            if (Application.Current.Properties.ContainsKey("TeleRALRIVELPartPortal") &&
                !string.IsNullOrEmpty(Application.Current.Properties["TeleRALRIVELPartPortal"].ToString()))
            {
                retValue = true;
            }

            return retValue;
        }

        /// <summary>
        /// Also raises IsVisibleText because that getter is computed as the inverse of this flag.
        /// </summary>
        public bool IsAppointMethodVisible
        {
            get
            {
                return _isAppointmethodVisible;
            }
            set
            {
                _isAppointmethodVisible = value;
                OnPropertyChanged("IsVisibleText");
                OnPropertyChanged("IsAppointMethodVisible");
            }
        }

        /// <summary>
        /// Computed as the negation of IsAppointMethodVisible and copied into its backing field on
        /// each read; it has no setter of its own.
        /// </summary>
        public bool IsVisibleText
        {
            get
            {
                bool isVisibleText = !IsAppointMethodVisible;
                _isVisibleText = isVisibleText;
                return isVisibleText;
            }
        }

        public ObservableCollection<MobileAppointment> Appointments
        {
            get
            {
                return _appointments;
            }
            set
            {
                _appointments = value;
                OnPropertyChanged("Appointments");
            }
        }

        public ObservableCollection<MobileAppointment> FAppointments
        {
            get
            {
                return _fappointments;
            }
            set
            {
                _fappointments = value;
                OnPropertyChanged("FAppointments");
            }
        }

        public ItemList FutureItems
        {
            get
            {
                return _futureItems;
            }
            set
            {
                _futureItems = value;
                OnPropertyChanged("FutureItems");
            }
        }

        public ItemList PastItems
        {
            get
            {
                return _pastItems;
            }
            set
            {
                _pastItems = value;
                OnPropertyChanged("PastItems");
            }
        }

        /// <summary>
        /// Both cleanup and clearRefresh empty this list, and cleanup also sets its Items to null.
        /// </summary>
        public ItemList FItems2
        {
            get
            {
                return _fitems;
            }
            set
            {
                _fitems = value;
                OnPropertyChanged("FItems2");
            }
        }

        public ItemList CPItems
        {
            get
            {
                return _CPItems;
            }
            set
            {
                _CPItems = value;
                OnPropertyChanged("CPItems");
            }
        }

        public string SelectedAppointmentType
        {
            get
            {
                return _selectedAppointmentType;
            }
            set
            {
                _selectedAppointmentType = value;
                OnPropertyChanged("SelectedAppointmentType");
            }
        }

        public string SelectedAppointmentSeqID
        {
            get
            {
                return _selectedAppointmentSeqID;
            }
            set
            {
                _selectedAppointmentSeqID = value;
                OnPropertyChanged("SelectedAppointmentSeqID");
            }
        }

        /// <summary>
        /// These four flags are reset to false at the start of GetNextAppointment and set true only
        /// from the counts of the lists it builds, so a null response leaves all of them false.
        /// </summary>
        public bool IsNotEmpty
        {
            get
            {
                return _isNotEmpty;
            }
            set
            {
                _isNotEmpty = value;
                OnPropertyChanged("IsNotEmpty");
            }
        }

        public bool IsFutureNotEmpty
        {
            get
            {
                return _isFutureNotEmpty;
            }
            set
            {
                _isFutureNotEmpty = value;
                OnPropertyChanged("IsFutureNotEmpty");
            }
        }

        public bool IsCPNotEmpty
        {
            get
            {
                return _isCPNotEmpty;
            }
            set
            {
                _isCPNotEmpty = value;
                OnPropertyChanged("IsCPNotEmpty");
            }
        }

        public bool IsPastNotEmpty
        {
            get
            {
                return _isPastNotEmpty;
            }
            set
            {
                _isPastNotEmpty = value;
                OnPropertyChanged("IsPastNotEmpty");
            }
        }

        /// <summary>
        /// Set true only when the response is null; refresh, cleanup and each fetch reset it to
        /// false first.
        /// </summary>
        public bool ShowDefaultMessage
        {
            get
            {
                return _showDefaultMessage;
            }
            set
            {
                _showDefaultMessage = value;
                OnPropertyChanged("ShowDefaultMessage");
            }
        }

        public bool ShowFutureAppointmentButton
        {
            get
            {
                return _showFutureAppointmentButton;
            }
            set
            {
                _showFutureAppointmentButton = value;
                OnPropertyChanged("ShowFutureAppointmentButton");
            }
        }

        public bool IsFamilyInfoCompleted
        {
            get
            {
                return _isFamilyInfoCompleted;
            }
            set
            {
                _isFamilyInfoCompleted = value;
                OnPropertyChanged("IsFamilyInfoCompleted");
            }
        }

        /// <summary>
        /// Read from the theme manager on every get, and no change event is raised for it in this
        /// class.
        /// </summary>
        public Color ListHeaderColor
        {
            get
            {
                return _themeManager.NavigationBarBackgroundColor;
            }
        }

        public bool EnableWhatToBrindDocsInfo
        {
            get
            {
                return _enableWhatToBrindDocsInfo;
            }
            set
            {
                _enableWhatToBrindDocsInfo = value;
                OnPropertyChanged("EnableWhatToBrindDocsInfo");
            }
        }
        
        public bool IsAppointCellAdjustedVisible
        {
            get
            {
                return _isAppointCellAdjustedVisible;
            }
            set
            {
                _isAppointCellAdjustedVisible = value;
                OnPropertyChanged("IsAppointCellAdjustedVisible");
            }
        }

        /// <summary>
        /// Stores the injected services in fields, sets the localized title and subscribes to two
        /// MessagingCenter messages. Only this constructor subscribes; the parameterless one leaves
        /// the instance without messages or services. Configuration comes from DependencyService
        /// rather than from a parameter.
        /// </summary>
        public BaseMyAppointmentsPageViewModel(INavigator navigator,
            IService service,
            IDialogProvider dialogProvider,
            Factories.IViewFactory viewFactory,
            IThemeManager themeManager,            
            WCCExtensions.Interfaces.IAnalyticsReport analyticsreport,
            IAppContext appContext)
            : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsreport, appContext)
        {
            _navigation = navigator;
            _viewFactory = viewFactory;
            Title = BaseConfiguration.TextAppointments[BaseConfiguration.LangNum];
            _webservice = service;
            _dialogProvider = dialogProvider;
            // "0" is the starting value for the selected sequence id before anything is chosen.
            SelectedAppointmentSeqID = "0";
            ShowDefaultMessage = false;

            IConfiguration config = DependencyService.Get<IConfiguration>();
            
            DocsToBring = string.Empty;
            // The config flag disables the info, so it is inverted here; refresh repeats this so a
            // value switched off during a fetch is restored.
            EnableWhatToBrindDocsInfo = !config.DisableAppointmentsWhatToBringInfo;
            
            // In this Subscribe overload the first argument is the subscriber object and the
            // second is the message name. A "MyAppointmentsPage" message sent with a string sender
            // and a string argument therefore triggers refresh, and the sender and argument values
            // are ignored.
            Xamarin.Forms.MessagingCenter.Subscribe<string, string>("Refresh", "MyAppointmentsPage", (sender, arg) =>
                        {
                            refresh();
                        });

            // Same pattern: the message "MyAppointmentsPageCleanup" runs cleanup, with the
            // arguments ignored.
            Xamarin.Forms.MessagingCenter.Subscribe<string, string>("Cleanup", "MyAppointmentsPageCleanup", (sender, arg) =>
           {
               cleanup();
           });
        }

        /// <summary>
        /// Releases page data more fully than clearRefresh. It drops Appointments, sets each list's
        /// Items to null, empties DocsToBring, hides the default message, clears ActiveEBTCard and
        /// hides the adjusted cell. The null checks let it run before any load or again after a
        /// previous cleanup, since those steps are then skipped.
        /// </summary>
        void cleanup()
        {
            if (Appointments != null)
            {              
                // Clear runs before the null assignment so views still bound to this same
                // collection instance get a collection-changed event and empty themselves.
                Appointments.Clear();
                Appointments = null;
            }
            
            if (FItems2 != null && FItems2.Items != null)
            {
                FItems2.Items.Clear();
                FItems2.Items = null;
            }

            if (PastItems != null && PastItems.Items != null)
            {
                PastItems.Items.Clear();
                PastItems.Items = null;
            }

            if (CPItems != null && CPItems.Items != null)
            {
                CPItems.Items.Clear();
                CPItems.Items = null;
            }

            DocsToBring = string.Empty;

            ShowDefaultMessage = false;

            ActiveEBTCard = "";
            IsAppointCellAdjustedVisible = false;
        }

        /// <summary>
        /// Builds an instance with no services and no MessagingCenter subscriptions; refresh and
        /// the commands rely on fields that only the other constructor fills.
        /// </summary>
        public BaseMyAppointmentsPageViewModel()
        {

        }

        /// <summary>
        /// Order matters here. Labels and flags are reset first, then CurrentUser is set, then the
        /// fetch starts, and finally OnLoadPage(true) fires for every listener, because the event
        /// is static.
        /// </summary>
        public override void refresh()
        {
            // FaTitle always uses the first language entry, so it stays the same whichever
            // language is selected, like the names passed to the analytics calls below.
            FaTitle = BaseConfiguration.TextAppointments[0];
            base.refresh();
            ShowDefaultMessage = false;
            // Re-reading the configuration undoes any automatic disable of the what-to-bring info
            // that the previous fetch made.
            IConfiguration config = DependencyService.Get<IConfiguration>();
            EnableWhatToBrindDocsInfo = !config.DisableAppointmentsWhatToBringInfo;
            // Clearing DocsToBring here hides the old list and its heading while the new fetch is
            // pending.
            DocsToBring = string.Empty;
            Title = BaseConfiguration.TextAppointments[BaseConfiguration.LangNum];
            // These names have no setters, so raising them is the only way bound labels re-read
            // the arrays at the current LangNum.
            OnPropertyChanged("TextYouDontHaveAnyAppointmentsAvailable");
            OnPropertyChanged("TextNextAppointment");
            OnPropertyChanged("TextParticipantName");
            OnPropertyChanged("TextAppointmentDateTime");
            OnPropertyChanged("TextPastAppointments");
            OnPropertyChanged("TextAppointmentRequests");
            OnPropertyChanged("TextAppointmentDate");
            OnPropertyChanged("TextFutureAppointments");
            OnPropertyChanged("TextPhoneAppointment");
            OnPropertyChanged("TextVideoAppointment");
            OnPropertyChanged("TextInPersonAppointment");
            OnPropertyChanged("RemenbertoBring");
            OnPropertyChanged("TextPleaseRememberToBring");
            OnPropertyChanged("AppointmentMethodIcon");
            OnPropertyChanged("AppointmentMethodText");            

            // CurrentUser must be set before GetNextAppointment because AppendPayLoad returns null
            // while it is null.
            CurrentUser = CurrentUserSingleton.Instance.CurrentUser;
            // GetNextAppointment is async void and is not awaited. refresh continues as soon as
            // that method reaches an await that has not finished, so GetFutureAppointment and
            // OnLoadPage(true) can run before the lists are filled.
            GetNextAppointment();
            GetFutureAppointment();

            OnLoadPage(true);
        }

        /// <summary>
        /// Both branches follow the same steps and differ in the request type they send. The
        /// EnableAppointmentMethod branch sends MYNEXTAPPOINTMENTINFO and also sets
        /// IsVideoAppointment; the other branch sends MYNEXTAPPOINTMENT. Either way, a non-null
        /// array fills the clinic fields, lists and flags, while a null result shows the default
        /// message and empties the lists. IsBusy is cleared after both outcomes.
        /// </summary>
        public async override void GetNextAppointment()
        {
            IConfiguration config = DependencyService.Get<IConfiguration>();
            // All visibility flags start false, so only what the new response supports becomes
            // visible again.
            IsNotEmpty = false;
            IsFutureNotEmpty = false;
            IsPastNotEmpty = false;
            ShowDefaultMessage = false;
            IsCPNotEmpty = false;
            IsVideoAppointment = false;
            if (config.EnableAppointmentMethod)
            {
                // The response is cast to a MobileAppointment array, and a null result takes the
                // default-message path below.
                var appointmentData = (MobileAppointment[])await ProcessWebServiceRequest(WebServiceRequestType.MYNEXTAPPOINTMENTINFO);

                if (appointmentData != null)
                {
                    Appointments = new ObservableCollection<MobileAppointment>(appointmentData);

                    // Only the first appointment supplies the clinic name, phone, addresses and
                    // date shown in the header, and the call and map commands use those values.
                    ClinicName = Appointments[0].Clinic;
                    ClinicPhoneNumber = Appointments[0].ClinicPhoneNumber;
                    ClinicAddress1 = Appointments[0].ClinicAddress;
                    ClinicAddress2 = Appointments[0].ClinicAddress2;
                    AppointmentDate = Appointments[0].AppointmentDate;
                    // In this branch config.EnableAppointmentMethod is true, so the method row is
                    // visible exactly when the first appointment's AppointmentMethod is not null.
                    IsAppointMethodVisible = Appointments[0].AppointmentMethod != null ? config.EnableAppointmentMethod : false;

                    if (IsAppointMethodVisible)
                    {
                        // Method codes map as follows: "1" is in person, "2" is phone and "3" is
                        // video. Any other code leaves the icon and text from a previous
                        // assignment, and IsVideoAppointment stays false from the reset.
                        if (Appointments[0].AppointmentMethod == "1")
                        {
                            AppointmentMethodIcon = BaseConfiguration.PersonIcon;
                            AppointmentMethodText = TextInPersonAppointment;
                            IsVideoAppointment = false;
                        }
                        else if (Appointments[0].AppointmentMethod == "2")
                        {
                            AppointmentMethodIcon = BaseConfiguration.PhoneRingIcon;
                            AppointmentMethodText = TextPhoneAppointment;
                            IsVideoAppointment = false;
                        }
                        else if (Appointments[0].AppointmentMethod == "3")
                        {
                            AppointmentMethodIcon = BaseConfiguration.VideoCameraIcon;
                            AppointmentMethodText = TextVideoAppointment;
                            IsVideoAppointment = true;
                            // Raised again after the video flag is set so the colour binding
                            // re-reads the portal property even if the flag did not change.
                            OnPropertyChanged("AppointmentMethodTextColor");
                        }
                    }

                    // OfType also drops null elements from the response array before the items are
                    // grouped.
                    List<MobileAppointment> allItems = appointmentData.OfType<MobileAppointment>().ToList();
                    var FutureListNew = new List<MobileAppointment>();
                    var pastList = new List<MobileAppointment>();
                    var FuturePastAppListNew = new List<MobileAppointment>();
                    // Appointments whose AppointmentDateType is "P" are marked "P" as they are.
                    // All others are marked "F" and get theme styling. Both kinds are added to
                    // pastList, which later becomes FutureItems.
                    foreach (var o in allItems)
                    {
                        if (o.AppointmentDateType.Equals("P"))
                        {
                            o.PastApp = "P";
                            pastList.Add(o);
                        }
                        else
                        {
                            o.PastApp = "F";
                            
                            // The literal two-character sequence backslash-n becomes a real CRLF
                            // line break. For example, "ID\nProof" typed with a backslash turns
                            // into two lines before the bullet list is built.
                            o.DocsToBring = o.DocsToBring.Replace("\\n", "\r\n");
                            o.BorderColorFrameAppoint = NavigationBarBackground;
                            o.BackgroundFrameAppoint = FrameBackgroundColor;
                            o.TextColor = EntryTextColor;
                            o.AppointmentFontSize = FontSizeLarge;
                            o.AppointmentFontSize2 = FontSizeSmall;
                            o.CornerRadius = RoundedCornerView10Radius;
                            // The border width is 1 on iOS and 3 on Android; on other platforms
                            // BorderWidthApp2 keeps whatever the item already had.
                            if (Device.RuntimePlatform == Device.iOS)
                            {
                                o.BorderWidthApp2 = 1;
                            }

                            if (Device.RuntimePlatform == Device.Android)
                            {
                                o.BorderWidthApp2 = 3;
                            }
                            pastList.Add(o);
                        }
                    }

                    // Builds one text block per appointment that lists documents. Example: for
                    // client Ana with DocsToBring "ID\r\nProof", the block is "{TextFor} Ana:",
                    // then a newline and "• ID", then a newline and "• Proof". The Trim on each
                    // piece removes the leftover \r. Blocks for further clients are joined by a
                    // newline, and appointments whose documents are blank are skipped.
                    DocsToBring = "";
                    foreach (var m in pastList)
                    {
                        if (!string.IsNullOrEmpty(m.DocsToBring.Trim()))
                        {
                            if (!string.IsNullOrEmpty(DocsToBring))
                            {
                                DocsToBring += "\n";
                            }
                            DocsToBring = $"{DocsToBring}{BaseConfiguration.TextFor[BaseConfiguration.LangNum]} {m.ClientName}:";
                            // Turns any remaining literal backslash-n into real newlines, replaces
                            // the "<name>" placeholder with the client name and splits on newline.
                            // Each piece then becomes one bullet.
                            var result = m.DocsToBring.Replace("\\n", "\n").Replace("<name>", m.ClientName).Split("\n".ToCharArray());
                            foreach (var str in result)
                            {
                                if (!string.IsNullOrEmpty(DocsToBring))
                                {
                                    DocsToBring += "\n";
                                }
                                DocsToBring = $"{DocsToBring}• {str.Trim()}";
                            }
                        }
                    }

                    // When cell adjustment is enabled in config, the adjusted cell is shown.
                    // Otherwise, with the info enabled, at least one appointment and no document
                    // text, the info is switched off. With the info already disabled, the adjusted
                    // cell is shown instead.
                    if (config.EnableAppointmentCellAdjust)
                    {
                        IsAppointCellAdjustedVisible = true;
                        OnPropertyChanged("IsAppointCellAdjustedVisible");
                    }
                    else
                    {
                        if (EnableWhatToBrindDocsInfo)
                        {
                            if (pastList.Count > 0)
                            {
                                if (string.IsNullOrEmpty(DocsToBring))
                                {
                                    EnableWhatToBrindDocsInfo = false;
                                }
                            }
                        }
                        else
                        {
                            IsAppointCellAdjustedVisible = true;
                            OnPropertyChanged("IsAppointCellAdjustedVisible");
                        }
                    }
                    
                    // FutureItems gets every appointment in response order. The other two lists
                    // are sorted by AppointmentDate as text and then reversed, which gives
                    // descending text order; that matches date order only if the date strings sort
                    // that way.
                    FutureItems = new ItemList(pastList);
                    var firstListNew = FuturePastAppListNew.OrderBy(o => o.AppointmentDate).ToList();
                    var secondListNew = FutureListNew.OrderBy(o => o.AppointmentDate).ToList();
                    secondListNew.Reverse();
                    firstListNew.Reverse();
                    CPItems = new ItemList(firstListNew);
                    PastItems = new ItemList(secondListNew);

                    // IsNotEmpty is true when any of the three lists has items, and each list also
                    // gets its own flag for its section.
                    if (PastItems.Items.Count > 0 || FutureItems.Items.Count > 0 || CPItems.Items.Count > 0)
                    {
                        IsNotEmpty = true;
                    }

                    if (PastItems.Items.Count > 0)
                    {
                        IsPastNotEmpty = true;
                    }

                    if (FutureItems.Items.Count > 0)
                    {
                        IsFutureNotEmpty = true;
                    }

                    if (CPItems.Items.Count > 0)
                    {
                        IsCPNotEmpty = true;
                    }
                }
                else
                {
                    // A null response shows the default message and empties the list contents, but
                    // it leaves Appointments and the clinic fields from the last success in place.
                    ShowDefaultMessage = true;
                    clearRefresh();
                }
            }
            else
            {
                // Same flow as the branch above, using the MYNEXTAPPOINTMENT request type, and
                // IsVideoAppointment stays false from the reset.
                var appointmentData = (MobileAppointment[])await ProcessWebServiceRequest(WebServiceRequestType.MYNEXTAPPOINTMENT);

                if (appointmentData != null)
                {
                    Appointments = new ObservableCollection<MobileAppointment>(appointmentData);

                    ClinicName = Appointments[0].Clinic;
                    ClinicPhoneNumber = Appointments[0].ClinicPhoneNumber;
                    ClinicAddress1 = Appointments[0].ClinicAddress;
                    ClinicAddress2 = Appointments[0].ClinicAddress2;
                    AppointmentDate = Appointments[0].AppointmentDate;
                    // This branch runs only when config.EnableAppointmentMethod is false, so the
                    // expression yields false whatever AppointmentMethod holds.
                    IsAppointMethodVisible = Appointments[0].AppointmentMethod != null ? config.EnableAppointmentMethod : false;

                    if (IsAppointMethodVisible)
                    {
                        if (Appointments[0].AppointmentMethod == "1")
                        {
                            AppointmentMethodIcon = BaseConfiguration.PersonIcon;
                            AppointmentMethodText = TextInPersonAppointment;
                        }
                        else if (Appointments[0].AppointmentMethod == "2")
                        {
                            AppointmentMethodIcon = BaseConfiguration.PhoneRingIcon;
                            AppointmentMethodText = TextPhoneAppointment;
                        }
                        else if (Appointments[0].AppointmentMethod == "3")
                        {
                            AppointmentMethodIcon = BaseConfiguration.VideoCameraIcon;
                            AppointmentMethodText = TextVideoAppointment;
                        }
                    }

                    List<MobileAppointment> allItems = appointmentData.OfType<MobileAppointment>().ToList();
                    var CPListNew = new List<MobileAppointment>();
                    var pastList = new List<MobileAppointment>();
                    var FutureAppListNew = new List<MobileAppointment>();
                    // Same partition as above: "P" items are added unchanged, and all others are
                    // marked "F", styled and converted from backslash-n to CRLF.
                    foreach (var o in allItems)
                    {
                        if (o.AppointmentDateType.Equals("P"))
                        {
                            o.PastApp = "P";
                            pastList.Add(o);
                        }
                        else
                        {
                            o.PastApp = "F";

                            o.DocsToBring = o.DocsToBring.Replace("\\n", "\r\n");
                            o.BorderColorFrameAppoint = NavigationBarBackground;
                            o.BackgroundFrameAppoint = FrameBackgroundColor;
                            o.TextColor = EntryTextColor;
                            o.AppointmentFontSize = FontSizeLarge;
                            o.AppointmentFontSize2 = FontSizeSmall;
                            o.CornerRadius = RoundedCornerView10Radius;
                            if (Device.RuntimePlatform == Device.iOS)
                            {
                                o.BorderWidthApp2 = 1;
                            }

                            if (Device.RuntimePlatform == Device.Android)
                            {
                                o.BorderWidthApp2 = 3;
                            }
                            pastList.Add(o);
                        }
                    }

                    // Same documents text as in the other branch, with one "{TextFor} client:"
                    // block followed by bullets for each appointment that has documents.
                    DocsToBring = "";
                    foreach (var m in pastList)
                    {
                        if (!string.IsNullOrEmpty(m.DocsToBring.Trim()))
                        {
                            if (!string.IsNullOrEmpty(DocsToBring))
                            {
                                DocsToBring += "\n";
                            }
                            DocsToBring = $"{DocsToBring}{BaseConfiguration.TextFor[BaseConfiguration.LangNum]} {m.ClientName}:";
                            var result = m.DocsToBring.Replace("\\n", "\n").Replace("<name>", m.ClientName).Split("\n".ToCharArray());
                            foreach (var str in result)
                            {
                                if (!string.IsNullOrEmpty(DocsToBring))
                                {
                                    DocsToBring += "\n";
                                }
                                DocsToBring = $"{DocsToBring}• {str.Trim()}";
                            }
                        }
                    }                    

                    // Same decision between showing the adjusted cell and switching off the
                    // what-to-bring info as in the other branch.
                    if (config.EnableAppointmentCellAdjust)
                    {
                        IsAppointCellAdjustedVisible = true;
                        OnPropertyChanged("IsAppointCellAdjustedVisible");
                    }
                    else
                    {
                        if (EnableWhatToBrindDocsInfo)
                        {
                            if (pastList.Count > 0)
                            {
                                if (string.IsNullOrEmpty(DocsToBring))
                                {
                                    EnableWhatToBrindDocsInfo = false;
                                }
                            }
                        }
                        else
                        {
                            IsAppointCellAdjustedVisible = true;
                            OnPropertyChanged("IsAppointCellAdjustedVisible");
                        }
                    }
                    
                    // FutureItems keeps response order, while CPItems and PastItems are sorted by
                    // AppointmentDate text in descending order, as above.
                    FutureItems = new ItemList(pastList);
                    var firstListNew = FutureAppListNew.OrderBy(o => o.AppointmentDate).ToList();
                    var secondListNew = CPListNew.OrderBy(o => o.AppointmentDate).ToList();
                    secondListNew.Reverse();
                    firstListNew.Reverse();
                    CPItems = new ItemList(firstListNew);
                    PastItems = new ItemList(secondListNew);

                    if (PastItems.Items.Count > 0 || FutureItems.Items.Count > 0 || CPItems.Items.Count > 0)
                    {
                        IsNotEmpty = true;
                    }

                    if (PastItems.Items.Count > 0)
                    {
                        IsPastNotEmpty = true;
                    }

                    if (FutureItems.Items.Count > 0)
                    {
                        IsFutureNotEmpty = true;
                    }

                    if (CPItems.Items.Count > 0)
                    {
                        IsCPNotEmpty = true;
                    }
                }
                else
                {
                    // Same fallback: a null response shows the default message and empties the
                    // lists.
                    ShowDefaultMessage = true;
                    clearRefresh();
                }
            }

            // Runs only after the awaited request completes, on both the success path and the null
            // path of either branch.
            IsBusy = false;
        }

        /// <summary>
        /// Only hides the future-appointment button; with no await inside, it finishes
        /// synchronously.
        /// </summary>
        public async override void GetFutureAppointment()
        {
            ShowFutureAppointmentButton = false;
        }

        /// <summary>
        /// Returns null with no signed-in user. For both appointment request types it adds the
        /// user's token and the language code at LangNum, so LangNum 1 sends LangCodeList[1]. Any
        /// other request type gets an empty parameter set.
        /// </summary>
        public override RequestParams AppendPayLoad(WebServiceRequestType requestType)
        {
            var lRequestParams = new RequestParams();
            if (CurrentUser == null)
                return null;

            if (requestType == WebServiceRequestType.MYNEXTAPPOINTMENT)
            {
                // The token is read from the singleton again rather than from CurrentUser, and the
                // null-conditional yields a null token if the singleton's user is null.
                lRequestParams.Add("Token", CurrentUserSingleton.Instance.CurrentUser?.UserToken);
                lRequestParams.Add("Language", BaseConfiguration.LangCodeList[BaseConfiguration.LangNum]);
            }
            else if (requestType == WebServiceRequestType.MYNEXTAPPOINTMENTINFO)
            {
                lRequestParams.Add("Token", CurrentUserSingleton.Instance.CurrentUser?.UserToken);
                lRequestParams.Add("Language", BaseConfiguration.LangCodeList[BaseConfiguration.LangNum]);
            }
            return lRequestParams;
        }

        /// <summary>
        /// Empties the list contents but keeps the ItemList objects and their Items collections, so
        /// bindings stay attached. Unlike cleanup, it leaves Appointments, FutureItems and
        /// DocsToBring as they are.
        /// </summary>
        private void clearRefresh()
        {           
            if (FItems2 != null && FItems2.Items != null)
            {                
                FItems2.Items.Clear();               
            }

            if (PastItems != null && PastItems.Items != null)
            {
                PastItems.Items.Clear();
            }

            if (CPItems != null && CPItems.Items != null)
            {
                CPItems.Items.Clear();
            }
        }

        /// <summary>
        /// Logs the event under the first-language page name, then dials the first appointment's
        /// clinic phone. It does so only if an IHelper implementation is registered.
        /// </summary>
        private void OnCallCommandPress()
        {
            _iAnalyticsReport.LogMethodEvent(BaseConfiguration.TextAppointments[0], "OnCallCommandPress");
            var helper = DependencyService.Get<IHelper>();
            if (helper != null)
            {
                helper.Dial(ClinicPhoneNumber);
            }
        }

        /// <summary>
        /// The two address lines are joined with a space and URL-encoded, so "A B" becomes "A+B".
        /// iOS gets a maps.apple.com query URL and Android gets a geo URI with 0,0 coordinates and
        /// the address as the query. On other platforms only the analytics event is logged.
        /// </summary>
        private async void OnMapCommandPress()
        {
            _iAnalyticsReport.LogMethodEvent(BaseConfiguration.TextAppointments[0], "OnMapCommandPress");
            var resultText = $"{ClinicAddress1} {ClinicAddress2}";
            if (Xamarin.Essentials.DeviceInfo.Platform == DevicePlatform.iOS)
            {
                var uri = $"http://maps.apple.com/?q={WebUtility.UrlEncode(resultText)}";
                await OpenLinkWithFallbackAsync(uri);
            }
            else if (Xamarin.Essentials.DeviceInfo.Platform == DevicePlatform.Android)
            {
                var uri = $"geo:0,0?q={WebUtility.UrlEncode(resultText)}";
                await OpenLinkWithFallbackAsync(uri);
            }
        }

        /// <summary>
        /// Opens the portal link only for a video appointment and only when the "TeleRALRIVELPartPortal"
        /// property is set and not empty, which is the same check used for the link colour.
        /// </summary>
        private void OnTeleVideoCallCommand()
        {
            if (!IsVideoAppointment) return;

            if (IsTelePortalAvailable())
            {
                // The property is read again at tap time, so a value changed after the colour was
                // computed is the one that opens.
                DependencyService.Get<IHelper>()
                    .OpenLink(Application.Current.Properties["TeleRALRIVELPartPortal"].ToString());
            }
        }

        /// <summary>
        /// Each read of a command property builds a new Command wrapping the matching handler. None
        /// supplies a CanExecute, so bound controls stay enabled.
        /// </summary>
        public ICommand CallCommand
        {
            get
            {
                return new Command(() =>
                {
                    OnCallCommandPress();
                });
            }
        }

        public ICommand MapCommand
        {
            get
            {
                return new Command(() =>
                {
                    OnMapCommandPress();
                });
            }
        }

        public ICommand SelectedItemCommand
        {
            get
            {
                return new Command(() =>
                {
                });
            }
        }

        public ICommand TeleVideoCallCommand
        {
            get
            {
                return new Command(() =>
                {
                    OnTeleVideoCallCommand();
                });
            }
        }
    }
}
