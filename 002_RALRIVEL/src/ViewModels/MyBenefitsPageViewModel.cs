/*
 * Drives a benefits page with a current-month tab and a future-months tab, turning service
 * responses into bindable lists, period texts, tab styles and busy flags. refresh picks the tab:
 * GetMonthBenefits loads the current month, while GetBenefitMonthsFuture fetches the future
 * months, then each month's benefits, and hands one month to GetFutureData. All loads share state
 * on CurrentUserSingleton: NextRetrieveDateTime acts as a cache expiry, and
 * selectedCurrentBenefitDate, isFutureDateSelect and isSetCurrentBenefitDate carry the chosen
 * month across navigation. CurrentBenefitsDate must be set before any by-month request, because
 * AppendPayLoad reads it. MessagingCenter messages and static events connect the model to views
 * and other pages.
 */
using Config;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Core;
using Enums;
using DraviRia.Extensions;

using System.Windows.Input;
using Xamarin.Forms;
using WCCExtensions.Interfaces;
using DraviRia.ViewModels;
using Interfaces;
using WCCMobileServiceAgent.Models;
using WCCMobileServiceAgent.Services;

namespace RALRIVEL.ViewModels
{
    /// <summary>
    /// Most setters below store the value and raise PropertyChanged by name without comparing old
    /// and new values, so each assignment notifies bindings even when nothing changed. Several
    /// setters also raise dependent names, such as ShowUsedHeading or IsBusy, whose getters read
    /// other fields rather than a backing value of their own.
    /// </summary>
    public class MyBenefitsPageViewModel : BaseMyBenefitsPageViewModel, IDisposable
    {
        private string _forgotPasswordButtonTitle;
        private string _userName;
        private Color _gradientColor;
        private string _clientName;
        private string _benefitType;
        private string _benefitsPeriod;
        private string _clinicAddress1;
        private string _clinicAddress2;
        private string _clinicPhoneNumber;
        private string _benefitDate;
        private string _benefitTime;
        private string _callImageURL;
        private string _mapImageURL;
        private string _infoImageURL;
        private string _alertMessage;
        private bool _isLeftArrowVisible;
        private bool _isRightArrowVisible;
        private bool _isFutureBenefitsAvailable;
        /// <summary>
        /// Month whose benefits are shown or requested. AppendPayLoad reads its Value for
        /// MYBENEFITSBYMONTH requests, and GetMonthBenefits sets it to null when no benefits come
        /// back.
        /// </summary>
        private DateTime? _currentBenefitsDate;

        /// <summary>
        /// Kept in a field so CameraSettings can detach itself from the same camera service
        /// instance that CameraPermission attached it to.
        /// </summary>
        public IDeviceCamera myDevice;
        private BenefitINewtemList _items;
        private BenefitIINewtemList _itemsII;
        private Color _CurrentButtonColor;
        private Color _FutureButtonColor;
        private Color _CurrentButtonTextColor;
        private Color _FutureButtonTextColor;
        private string _textNoBenefitsAreAvailable;
        private double _BorderWidthButton;

        /// <summary>
        /// Holds the benefit cells for the shown month. GetMonthBenefits fills it with all
        /// benefits, or only those with a non-zero RemainingQuantity when zero-balance splitting is
        /// on; GetFutureData replaces it for a future month. Listeners also receive its Items
        /// through the static OnBenefitListChange event.
        /// </summary>
        public BenefitINewtemList Items2
        {
            get { return _items; }
            set
            {
                _items = value;
                OnPropertyChanged("Items2");
            }
        }

        /// <summary>
        /// Holds benefits whose RemainingQuantity equals 0 and is filled only by GetMonthBenefits
        /// with IsEnableZeroRemainingBenefitBalence on. GetFutureData empties it or creates it
        /// empty but does not fill it, so a future month shows no zero-balance list.
        /// </summary>
        public BenefitIINewtemList ItemsII
        {
            get { return _itemsII; }
            set
            {
                _itemsII = value;
                OnPropertyChanged("ItemsII");
            }
        }
        /// <summary>
        /// Each text property indexes a per-language array in BaseConfiguration with LangNum, so
        /// these getters follow a language switch once refresh raises their names.
        /// </summary>
        public string TextUPCScan => BaseConfiguration.TextUPCScan[BaseConfiguration.LangNum];
        public int UPCScanButtonWidth
        {
            // Widens the scan button in steps of 75 by text length: length / 6 + 0.5 is rounded
            // and multiplied by 75. For 8 characters, 1.33 + 0.5 = 1.83 rounds to 2, giving 150;
            // for 3 characters, 1.0 gives 75. Math.Round rounds midpoints to even, so 6 characters
            // (1.5) give 150, 12 characters (2.5) also give 150, and an empty text (0.5) gives 0.
            get => (int)Math.Round(BaseConfiguration.TextUPCScan[BaseConfiguration.LangNum].Length / 6.0 + 0.5d) * 75;
        }
        public string WarningIcon => BaseConfiguration.WarningIcon;
        public string TextFuture => BaseConfiguration.TextFutureBenefits[BaseConfiguration.LangNum];
        public string TextCurrentButton => BaseConfiguration.TextCurrent[BaseConfiguration.LangNum];
        public string TextFutureButton => BaseConfiguration.TextFuture[BaseConfiguration.LangNum];

        public string TextUsed => BaseConfiguration.TextUsed[BaseConfiguration.LangNum];


        /// <summary>
        /// The four button colors mark the active tab: refresh, CurrentBenefits and the future-tab
        /// paths give the active button NavigationBarBackground with DarkButtonTextColor, and the
        /// other button LightButtonBackgroundColor with LightButtonTextColor.
        /// </summary>
        public Color CurrentButtonColor
        {
            get { return _CurrentButtonColor; }
            set
            {
                _CurrentButtonColor = value;
                OnPropertyChanged("CurrentButtonColor");
            }
        }

        public Color FutureButtonColor
        {
            get { return _FutureButtonColor; }
            set
            {
                _FutureButtonColor = value;
                OnPropertyChanged("FutureButtonColor");
            }
        }

        public Color CurrentButtonTextColor
        {
            get { return _CurrentButtonTextColor; }
            set
            {
                _CurrentButtonTextColor = value;
                OnPropertyChanged("CurrentButtonTextColor");
            }
        }

        public Color FutureButtonTextColor
        {
            get { return _FutureButtonTextColor; }
            set
            {
                _FutureButtonTextColor = value;
                OnPropertyChanged("FutureButtonTextColor");
            }
        }
        /// <summary>
        /// Message for an empty list. Each path that sets it picks the no-internet text from
        /// IMessages when IsShowingErrorForType reports a WCCInternetException, and the localized
        /// no-benefits text otherwise.
        /// </summary>
        public string TextNoBenefitsAreAvailable
        {
            get { return _textNoBenefitsAreAvailable; }
            set
            {
                _textNoBenefitsAreAvailable = value;
                OnPropertyChanged("TextNoBenefitsAreAvailable");
            }
        }

        public string ForgotPasswordButtonTitle
        {
            get { return _forgotPasswordButtonTitle; }
            set
            {
                _forgotPasswordButtonTitle = value;
                OnPropertyChanged("ForgotPasswordButtonTitle");
            }
        }

        public double BorderWidthButton
        {
            get => _BorderWidthButton;
            set
            {
                _BorderWidthButton = value;
                OnPropertyChanged("BorderWidthButton");
            }
        }
        public string UserName
        {
            get { return _userName; }
            set
            {
                _userName = value;
                OnPropertyChanged("UserName");
            }
        }

        public string ClientName
        {
            get { return _clientName; }
            set
            {
                _clientName = value;
                OnPropertyChanged("ClientName");
            }
        }
        public string MobileBenefitType
        {
            get { return _benefitType; }
            set
            {
                _benefitType = value;
                OnPropertyChanged("MobileBenefitType");
            }
        }
        public string BenefitsPeriod
        {
            get { return _benefitsPeriod; }
            set
            {
                _benefitsPeriod = value;
                OnPropertyChanged("BenefitsPeriod");
            }
        }

        public string ClinicAddress1
        {
            get { return _clinicAddress1; }
            set
            {
                _clinicAddress1 = value;
                OnPropertyChanged("ClinicAddress1");
            }
        }

        public string ClinicAddress2
        {
            get { return _clinicAddress2; }
            set
            {
                _clinicAddress2 = value;
                OnPropertyChanged("ClinicAddress2");
            }
        }
        public string ClinicPhoneNumber
        {
            get { return _clinicPhoneNumber; }
            set
            {
                _clinicPhoneNumber = value;
                OnPropertyChanged("ClinicPhoneNumber");
            }
        }
        public string MobileBenefitDate
        {
            get { return _benefitDate; }
            set
            {
                _benefitDate = value;
                OnPropertyChanged("MobileBenefitDate");
            }
        }
        public string MobileBenefitTime
        {
            get { return _benefitTime; }
            set
            {
                _benefitTime = value;
                OnPropertyChanged("MobileBenefitTime");
            }
        }
        public string MapImageURL
        {
            get { return _mapImageURL; }
            set
            {
                _mapImageURL = value;
                OnPropertyChanged("MapImageURL");
            }
        }
        public string CallImageURL
        {
            get { return _callImageURL; }
            set
            {
                _callImageURL = value;
                OnPropertyChanged("CallImageURL");
            }
        }

        /// <summary>
        /// Read from the theme manager's GradientTopColor on each get rather than from a stored
        /// field.
        /// </summary>
        public Color GradientColor
        {
            get { return _themeManager.GradientTopColor; }
        }

        public string AlertMessage
        {
            get { return _alertMessage; }
            set
            {
                _alertMessage = value;
                OnPropertyChanged("AlertMessage");
            }
        }



        /// <summary>
        /// Future benefit periods shown as the two tabs, in FutureDate order; FutureDate1Command
        /// and FutureDate2Command index it at 0 and 1.
        /// </summary>
        private ObservableCollection<MobileBenefitList> _futurebenefits;

        public ObservableCollection<MobileBenefitList> Futurebenefits
        {
            get { return _futurebenefits; }
            set
            {
                _futurebenefits = value;
                OnPropertyChanged("Futurebenefits");
            }
        }


        /// <summary>
        /// Last flat list GetFutureData received for a future month.
        /// </summary>
        private List<MobileBenefit> _futurebenefits2;

        public List<MobileBenefit> Futurebenefits2
        {
            get { return _futurebenefits2; }
            set
            {
                _futurebenefits2 = value;
                OnPropertyChanged("Futurebenefits2");
            }
        }



        private ObservableCollection<MobileBenefitGroup> _benefits;

        /// <summary>
        /// Grouped benefits that BeginInvokeOnMainThreadAsync hands to OnListChanged.
        /// </summary>
        public ObservableCollection<MobileBenefitGroup> MobileBenefits
        {
            get => _benefits;
            set
            {
                _benefits = value;
                OnPropertyChanged("MobileBenefits");
                OnPropertyChanged("IsEmpty");
            }
        }

        /*
         * EVENTS
         */

        public static event OnBenefitListHandler OnBenefitListChange = (collection) => {};

        /*
         * PROFILE PROPERTIES
         */

        private string _cellSelected;

        /// <summary>
        /// Stores the value only when it differs and raises no PropertyChanged, so bindings are not
        /// told of the change.
        /// </summary>
        public string CellSelected
        {
            get { return _cellSelected; }
            set
            {
                if (_cellSelected != value)
                {
                    _cellSelected = value;
                }
            }
        }

        /// <summary>
        /// Like OnBenefitListChange, this event is static, so its handlers receive lists from every
        /// instance of this model. The empty default lambda keeps Invoke from failing when no
        /// handler is attached.
        /// </summary>
        public static event ListRefreshHandler OnListChanged = (itemSource) => {};

        /// <summary>
        /// True when BenefitItems is null or holds no groups. It has no backing field, so the
        /// methods that clear the lists raise IsEmpty by name afterwards to refresh bindings.
        /// </summary>
        public bool IsEmpty => BenefitItems == null || BenefitItems.Items.Count == 0;

        public DateTime? CurrentBenefitsDate
        {
            get => _currentBenefitsDate;
            set
            {
                _currentBenefitsDate = value;
                OnPropertyChanged("CurrentBenefitsDate");
            }
        }

        private List<MobileBenefit> _tempMobileBenefit;
        /// <summary>
        /// Plain benefit list behind the current cells. BenefitCellAction indexes into it,
        /// GetMonthBenefits reuses it while the cache is fresh, and GetFutureData overwrites it
        /// with a future month's list.
        /// </summary>
        public List<MobileBenefit> TempMobileBenefit
        {
            get => _tempMobileBenefit;
            set
            {
                _tempMobileBenefit = value;
                OnPropertyChanged("TempMobileBenefit");
            }
        }

        private List<DateTime> _futureBenefitMonths;
        /// <summary>
        /// Dates of available future months, filled by GetBenefitMonths and emptied when the lists
        /// are reset.
        /// </summary>
        public List<DateTime> FutureBenefitMonths
        {
            get => _futureBenefitMonths;
            set
            {
                _futureBenefitMonths = value;
                OnPropertyChanged("FutureBenefitMonths");
            }
        }

        private string _currentMonth = "0";
        /// <summary>
        /// Month name for the header, taken from BaseConfiguration.MonthName indexed by month
        /// number and language; it starts as "0" and is set to "" by resets.
        /// </summary>
        public string CurrentMonth
        {
            get
            {
                return _currentMonth;
            }

            set
            {
                _currentMonth = value;
                OnPropertyChanged("CurrentMonth");
            }
        }

        private string _currentYear = "0";
        public string CurrentYear
        {
            get
            {
                return _currentYear;
            }

            set
            {
                _currentYear = value;
                OnPropertyChanged("CurrentYear");
            }
        }

        public bool IsLeftArrowVisible
        {
            get => _isLeftArrowVisible;
            set
            {
                _isLeftArrowVisible = value;
                OnPropertyChanged("IsLeftArrowVisible");
            }
        }

        public bool IsRightArrowVisible
        {
            get => _isRightArrowVisible;
            set
            {
                _isRightArrowVisible = value;
                OnPropertyChanged("IsRightArrowVisible");
            }
        }


        /// <summary>
        /// GetBenefitMonths sets this to whether the months request returned any dates; resets set
        /// it back to false.
        /// </summary>
        public bool IsFutureBenefitsAvailable
        {
            get => _isFutureBenefitsAvailable;
            set
            {
                _isFutureBenefitsAvailable = value;
                OnPropertyChanged("IsFutureBenefitsAvailable");
            }
        }

        private bool _isNotEmpty;
        /// <summary>
        /// Raises ShowUsedHeading as well because that getter reads this value; ShowDefaultMessage
        /// and StackLayoutVisibleCurrent do the same for the same reason.
        /// </summary>
        public bool IsNotEmpty
        {
            get => _isNotEmpty;
            set
            {
                _isNotEmpty = value;
                OnPropertyChanged("IsNotEmpty");
                OnPropertyChanged("ShowUsedHeading");
            }
        }

        private bool _isScanMode;
        public bool IsScanMode
        {
            get { return _isScanMode; }
            set
            {
                _isScanMode = value;
                OnPropertyChanged("IsScanMode");
            }
        }

        private bool _showDefaultMessage;
        public bool ShowDefaultMessage
        {
            get => _showDefaultMessage;
            set
            {
                _showDefaultMessage = value;
                OnPropertyChanged("ShowDefaultMessage");
                OnPropertyChanged("ShowUsedHeading");
            }
        }

        /// <summary>
        /// The used-benefits heading shows only on the current tab, with a non-empty list and no
        /// default message. Example: after GetMonthBenefits gets a null response, IsNotEmpty is
        /// true but ShowDefaultMessage is true, so this stays false.
        /// </summary>
        public bool ShowUsedHeading
        {
            get => !_showDefaultMessage && _StackLayoutVisibleCurrent && IsNotEmpty;
        }


        private bool _isUPCProcess;
        public bool IsUPCProcess
        {
            get { return _isUPCProcess; }
            set
            {
                _isUPCProcess = value;
                OnPropertyChanged("IsUPCProcess");
            }
        }

        private BenefitItemList _benefitItems;

        /// <summary>
        /// Benefits grouped by BenefitsFactory; IsEmpty reads this list, so its setter raises
        /// IsEmpty too.
        /// </summary>
        public BenefitItemList BenefitItems
        {
            get
            {
                return _benefitItems;
            }

            set
            {
                _benefitItems = value;

                OnPropertyChanged("BenefitItems");
                OnPropertyChanged("IsEmpty");
            }
        }

        private BenefitIINewtemList _zeroBenefitItems;

        /// <summary>
        /// Zero-balance benefits held in a collection of their own, separate from ItemsII though
        /// built from the same list.
        /// </summary>
        public BenefitIINewtemList ZeroBenefitItems
        {
            get
            {
                return _zeroBenefitItems;
            }
            set
            {
                _zeroBenefitItems = value;

                OnPropertyChanged("ZeroBenefitItems");

            }
        }
        private bool _isFutureBenefits;
        public bool IsFutureBenefits
        {
            get { return _isFutureBenefits; }
            set
            {
                _isFutureBenefits = value;
                OnPropertyChanged("IsFutureBenefits");
            }
        }

        private bool _StackLayoutVisibleCurrent;
        /// <summary>
        /// The current and future stacks are toggled as a pair. refresh loads data for whichever
        /// one is true after its checks, and FutureBenefitsCommand acts only while this one is
        /// shown.
        /// </summary>
        public bool StackLayoutVisibleCurrent
        {
            get { return _StackLayoutVisibleCurrent; }
            set
            {
                _StackLayoutVisibleCurrent = value;
                OnPropertyChanged("StackLayoutVisibleCurrent");
                OnPropertyChanged("ShowUsedHeading");
            }
        }

        private bool _StackLayoutVisibleFuture;
        public bool StackLayoutVisibleFuture
        {
            get { return _StackLayoutVisibleFuture; }
            set
            {
                _StackLayoutVisibleFuture = value;
                OnPropertyChanged("StackLayoutVisibleFuture");
            }

        }

        private bool _IsFutureBenefitsBusy;
        /// <summary>
        /// One busy flag per kind of load. Each setter raises IsBusy and NotIsBusy, which combine
        /// all three flags, so one load finishing does not clear the indicator while another is
        /// still running.
        /// </summary>
        public bool IsFutureBenefitsBusy
        {
            get { return _IsFutureBenefitsBusy; }
            set
            {
                _IsFutureBenefitsBusy = value;
                OnPropertyChanged("IsFutureBenefitsBusy");
                OnPropertyChanged("IsBusy");
                OnPropertyChanged("NotIsBusy");
            }
        }
        private bool _IsCurrentMonthsBusy;
        public bool IsCurrentMonthsBusy
        {
            get { return _IsCurrentMonthsBusy; }
            set
            {
                _IsCurrentMonthsBusy = value;
                OnPropertyChanged("IsCurrentMonthsBusy");
                OnPropertyChanged("IsBusy");
                OnPropertyChanged("NotIsBusy");
            }

        }
        private bool _IsFutureBenefitMonthsBusy;
        public bool IsFutureBenefitMonthsBusy
        {
            get { return _IsFutureBenefitMonthsBusy; }
            set
            {
                _IsFutureBenefitMonthsBusy = value;
                OnPropertyChanged("IsFutureBenefitMonthsBusy");
                OnPropertyChanged("IsBusy");
                OnPropertyChanged("NotIsBusy");
            }
        }
        /// <summary>
        /// Overrides the base to reflect only the three load flags of this model.
        /// </summary>
        public override bool NotIsBusy
        {
            get { return !(IsFutureBenefitsBusy || IsFutureBenefitMonthsBusy || IsCurrentMonthsBusy); }
        }
        /// <summary>
        /// Declared with new, so it hides the base IsBusy only when accessed through this type. The
        /// getter ORs the three flags; the setter ignores the assigned value, recomputes _isBusy
        /// from those flags and raises related names. So IsBusy = true before a flag is set still
        /// leaves IsBusy false until that flag's own setter runs.
        /// </summary>
        public new bool IsBusy
        {
            get
            {
                return IsFutureBenefitsBusy || IsFutureBenefitMonthsBusy || IsCurrentMonthsBusy;
            }
            set
            {
                if (IsFutureBenefitsBusy || IsFutureBenefitMonthsBusy || IsCurrentMonthsBusy)
                    _isBusy = true;
                else
                    _isBusy = false;
                OnPropertyChanged("IsBusy");
                OnPropertyChanged("NotIsBusy");
                OnPropertyChanged("IsNotEmpty");

                OnPropertyChanged("DarkButtonBackgroundColor");
                OnPropertyChanged("LightButtonBackgroundColor");
            }
        }
        /// <summary>
        /// Controls whether the first future tab shows; GetFutureData sets both date texts to null
        /// when a month has no benefits, which makes this and IsFutureDate2 false.
        /// </summary>
        public bool IsFutureDate1
        {
            get
            {
                if (String.IsNullOrEmpty(FutureDate1))
                    return false;
                else
                    return true;
            }
        }
        public bool IsFutureDate2
        {
            get
            {
                if (String.IsNullOrEmpty(FutureDate2))
                    return false;
                else
                    return true;
            }
        }

        private string _currentfutureDate;
        public string CurrentfutureDate
        {
            get
            {
                return _currentfutureDate;
            }

            set
            {
                _currentfutureDate = value;
                OnPropertyChanged("CurrentfutureDate");
            }
        }

        private string _futureDate1;
        /// <summary>
        /// The backing text acts as a switch: while it is non-empty, the getter ignores its content
        /// and shows a format taken from FutureMobileBenefitListDate1.
        /// </summary>
        public string FutureDate1
        {
            get
            {
                if (!string.IsNullOrEmpty(_futureDate1))
                {
                    // The active first tab shows the long FutureDateFormatted and the inactive one
                    // the short FutureShortDateFormatted; a null period object gives an empty
                    // string. Example: with FutureDate1Active false, a period whose long form is
                    // "aa/bb/cccc - dd/ee/ffff" shows as "aa/bb - dd/ee".
                    if (FutureDate1Active)
                        return FutureMobileBenefitListDate1 == null ? string.Empty : FutureMobileBenefitListDate1.FutureDateFormatted;
                    else
                        return FutureMobileBenefitListDate1 == null ? string.Empty : FutureMobileBenefitListDate1.FutureShortDateFormatted;

                }
                else
                {
                    return _futureDate1;
                }
            }
            set { _futureDate1 = value; OnPropertyChanged("FutureDate1"); OnPropertyChanged("IsFutureDate1"); }
             
        }


        private string _futureDate2;
        public string FutureDate2
        {
            get
            {
                if (!string.IsNullOrEmpty(_futureDate2))
                {
                    // Mirrors FutureDate1 with the formats swapped: while FutureDate1Active is
                    // true this second tab is the inactive one and gets the short form.
                    if (FutureDate1Active)
                        return FutureMobileBenefitListDate2 == null ? string.Empty : FutureMobileBenefitListDate2.FutureShortDateFormatted;
                    else
                        return FutureMobileBenefitListDate2 == null ? string.Empty : FutureMobileBenefitListDate2.FutureDateFormatted;
                }
                else
                {
                    return _futureDate2;
                }
            }
            set { _futureDate2 = value; OnPropertyChanged("FutureDate2"); OnPropertyChanged("IsFutureDate2"); }

        }
        private MobileBenefitList _futureMobileBenefitListDate1;

        /// <summary>
        /// Setting the period object raises FutureDate1 and IsFutureDate1 because the FutureDate1
        /// getter reads its formats from it.
        /// </summary>
        public MobileBenefitList FutureMobileBenefitListDate1
        {
            get
            {
                return _futureMobileBenefitListDate1;
            }

            set
            {
                _futureMobileBenefitListDate1 = value;
                OnPropertyChanged("FutureDate1");
                OnPropertyChanged("IsFutureDate1");


            }
        }
        private MobileBenefitList _futureMobileBenefitListDate2;
        public MobileBenefitList FutureMobileBenefitListDate2
        {
            get
            {
                return _futureMobileBenefitListDate2;
            }

            set
            {
                _futureMobileBenefitListDate2 = value;
                OnPropertyChanged("FutureDate2");
                OnPropertyChanged("IsFutureDate2");
            }
        }
        private bool _futureDate1Active;
        /// <summary>
        /// Single switch for which future tab is active. Every tab style property below derives
        /// from it, so its setter raises all of them plus both date texts, whose format depends on
        /// it.
        /// </summary>
        public bool FutureDate1Active
        {
            get
            {
                return _futureDate1Active;
            }

            set
            {
                _futureDate1Active = value;
                OnPropertyChanged("FutureDate1Active");
                OnPropertyChanged("BorderColorDate2");
                OnPropertyChanged("BorderColorDate1");
                OnPropertyChanged("BackgroundColorDate1");
                OnPropertyChanged("BackgroundColorDate2");
                OnPropertyChanged("TextColorDate1");
                OnPropertyChanged("TextColorDate2");
                OnPropertyChanged("FutureDate2Col");
                OnPropertyChanged("FutureDate1ColSpan");
                OnPropertyChanged("FutureDate2ColSpan");
                OnPropertyChanged("FutureDate2");
                OnPropertyChanged("FutureDate1");
            }
        }

        /// <summary>
        /// Grid layout strings for the two tabs: the active tab spans 3 columns and the inactive
        /// one 2. FutureDate2Col always equals FutureDate1ColSpan, so the second tab starts where
        /// the first one's span ends and the two spans add up to five in either state.
        /// </summary>
        public string FutureDate1ColSpan
        {
            get
            {
                if (!FutureDate1Active)
                {
                    return "2";
                }
                else
                {
                    return "3";
                }
            }
        }
        public string FutureDate2ColSpan
        {
            get
            {
                if (!FutureDate1Active)
                {
                    return "3";
                }
                else
                {
                    return "2";
                }
            }
        }

        public string FutureDate2Col
        {
            get
            {
                if (!FutureDate1Active)
                {
                    return "2";
                }
                else
                {
                    return "3";
                }
            }
        }


        /// <summary>
        /// Bound with a MobileBenefit parameter and runs OnBenefitSelected; only the main
        /// constructor assigns it.
        /// </summary>
        public ICommand BenefitSelectedWithParameterCommand { private set; get; }
        private bool _isEnableZeroRemainingBenefitBalence;
        private bool _isZeroBenefitAvailable;

        /// <summary>
        /// Read once in the constructor from IConfiguration; when true, GetMonthBenefits splits
        /// benefits by zero remaining quantity.
        /// </summary>
        public bool IsEnableZeroRemainingBenefitBalence
        {
            get { return _isEnableZeroRemainingBenefitBalence; }
            set
            {
                _isEnableZeroRemainingBenefitBalence = value;
                OnPropertyChanged("IsEnableZeroRemainingBenefitBalence");
            }
        }

        /// <summary>
        /// GetMonthBenefits raises this to true when any benefit has zero remaining; only the
        /// constructor sets it to false.
        /// </summary>
        public bool IsZeroBenefitAvailable
        {
            get { return _isZeroBenefitAvailable; }
            set
            {
                _isZeroBenefitAvailable = value;
                OnPropertyChanged("IsZeroBenefitAvailable");
            }
        }

        /// <summary>
        /// Fetches IThemeManager from DependencyService on each read; the active tab's border gets
        /// the dark enabled button color and the other tab the disabled color.
        /// </summary>
        public Color BorderColorDate1
        {
            get
            {
                IThemeManager themeManager = DependencyService.Get<IThemeManager>();
                if (FutureDate1Active)
                {
                    return themeManager.DarkButtonEnabledBackgroundColor;
                }
                else
                {
                    return themeManager.ButtonDisabledBackgroundColor;
                }
            }
        }

        public Color BorderColorDate2
        {
            get
            {
                IThemeManager themeManager = DependencyService.Get<IThemeManager>();
                if (!FutureDate1Active)
                {
                    return themeManager.DarkButtonEnabledBackgroundColor;
                }
                else
                {
                    return themeManager.ButtonDisabledBackgroundColor;
                }
            }
        }
        /// <summary>
        /// The active tab gets a white background and black text, the inactive one light gray with
        /// dark gray text.
        /// </summary>
        public Color BackgroundColorDate1
        {
            get
            {
                if (FutureDate1Active)
                {
                    return Color.White;
                }
                else
                {
                    return Color.LightGray;
                }
            }
        }

        public Color BackgroundColorDate2
        {
            get
            {
                if (!FutureDate1Active)
                {
                    return Color.White;
                }
                else
                {
                    return Color.LightGray;
                }
            }
        }



        public Color TextColorDate1
        {
            get
            {
                if (FutureDate1Active)
                {
                    return Color.Black;
                }
                else
                {
                    return Color.DarkGray;
                }
            }
        }

        public Color TextColorDate2
        {
            get
            {
                if (!FutureDate1Active)
                {
                    return Color.Black;
                }
                else
                {
                    return Color.DarkGray;
                }
            }
        }




        /*
  * CONSTRUCTORS
  */

        public MyBenefitsPageViewModel(Services.INavigator navigator, IService service, Interfaces.IDialogProvider dialogProvider, Factories.IViewFactory viewFactory, Interfaces.IThemeManager themeManager, IAnalyticsReport analyticsreport, Interfaces.IAppContext appContext)
        : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsreport, appContext)
        {

            // Title and the global BaseConfiguration.TabName start on the current tab; TabName is
            // shared, so other code sees which tab was last chosen.
            Title = BaseConfiguration.TextBenefits[BaseConfiguration.LangNum];
            BaseConfiguration.TabName = BaseConfiguration.TextCurrent[BaseConfiguration.LangNum];
            IsFutureBenefits = false;

            // The zero-balance option is read once here, so later configuration changes do not
            // reach this instance.
            IConfiguration iconfigurationHelper = DependencyService.Get<IConfiguration>();
            IsEnableZeroRemainingBenefitBalence = iconfigurationHelper.EnableZeroRemainingBenefitBalence;
            IsZeroBenefitAvailable = false;

            MessagingCenter.Subscribe<string, string>("AndroidPermission", "AndroidPermission", (sender, arg) =>
            {
            });
                    // Created once here, so bindings keep one command instance; the other commands
                    // below build a new Command on every get.
                    BenefitSelectedWithParameterCommand = new Command<MobileBenefit>(OnBenefitSelected);
            // Accept all messages from all sources, including null source
            MessagingCenter.Subscribe<string, string>("BenefitCellAction", "BenefitCellAction", (sender, arg) =>
            {
                // The message text is a row index into TempMobileBenefit, which may hold the
                // current month or the last future month fetched. An index inside the list stores
                // the benefit and the shown month on the user and opens the brand page; an index
                // past the end pops the modal page instead. Example: with 5 benefits, "2" opens
                // the third, "5" pops.
                int index = int.Parse(arg);
                if (index < TempMobileBenefit.Count)
                {
                    MobileBenefit selectedBenefits = TempMobileBenefit.ElementAt(index);
                    CurrentUserSingleton.Instance.CurrentUser.selectedMobileBenefit = selectedBenefits;
                    CurrentUserSingleton.Instance.CurrentUser.selectedCurrentBenefitDate = CurrentBenefitsDate;
                    ShowAPLBrand();
                }
                else
                    _navigation.PopModalAsync();
            });

            MessagingCenter.Subscribe<string, string>("FutureDateSelect", "DateSelected", (sender, arg) =>
            {

                if (_navigation != null)
                {
                    // The argument is a date string parsed by Convert.ToDateTime with the current
                    // culture. It becomes the selected period and is flagged with
                    // isFutureDateSelect so the block below can move CurrentBenefitsDate to it.
                    DateTime futureDate = Convert.ToDateTime(arg);
                    MobileBenefitList futureMobileBene = new MobileBenefitList();
                    futureMobileBene.FutureDateFormatted = arg;
                    futureMobileBene.IssueYear = futureDate.Year.ToString();
                    futureMobileBene.IssueMonth = futureDate.Month.ToString();

                    CurrentUserSingleton.Instance.CurrentUser.isFutureDateSelect = true;
                    CurrentUserSingleton.Instance.CurrentUser.selectedBenefitDate = futureMobileBene;
                    // The period's FutureDate is read only after IssueYear and IssueMonth have
                    // been filled from the parsed date.
                    CurrentUserSingleton.Instance.CurrentUser.selectedCurrentBenefitDate = futureMobileBene.FutureDate;

                    // Lists are cleared and CurrentBenefitsDate is moved only when the cache has
                    // expired. While it is still fresh, the GetFutureData call below requests
                    // whatever month CurrentBenefitsDate already holds.
                    if (CurrentUserSingleton.Instance.CurrentUser.NextRetrieveDateTime < DateTime.Now)
                    {
                        if (BenefitItems != null && BenefitItems.Items != null)
                        {
                            BenefitItems.Items.Clear();
                        }
                        if (ZeroBenefitItems != null && ZeroBenefitItems.Items != null)
                        {
                            ZeroBenefitItems.Items.Clear();
                        }
                        OnPropertyChanged("IsEmpty");
                        CurrentMonth = "";
                        CurrentYear = "";
                        IsLeftArrowVisible = false;
                        IsRightArrowVisible = false;
                        BenefitsPeriod = "";
                        IsFutureBenefitsAvailable = false;

                        if (FutureBenefitMonths != null)
                        {
                            FutureBenefitMonths.Clear();
                        }

                        // This is always true, because it was set above. Here the chosen date
                        // becomes CurrentBenefitsDate for the request in GetFutureData.
                        if (CurrentUserSingleton.Instance.CurrentUser.isFutureDateSelect)
                        {
                            CurrentBenefitsDate = CurrentUserSingleton.Instance.CurrentUser.selectedCurrentBenefitDate;
                            CurrentMonth = BaseConfiguration.MonthName[CurrentBenefitsDate.Value.Month, BaseConfiguration.LangNum];
                            CurrentYear = $"{CurrentBenefitsDate.Value.Year}";
                            CurrentUserSingleton.Instance.CurrentUser.isFutureDateSelect = false;
                            CurrentUserSingleton.Instance.CurrentUser.isSetCurrentBenefitDate = true;
                        }
                    }
                    // No prefetched data is passed, so GetFutureData sends its own
                    // MYBENEFITSBYMONTH request for CurrentBenefitsDate.
                    GetFutureData();
                }
            });

            // The first argument is the subscriber object, here a string; the second is the
            // message name senders must use, with string as both sender and argument type. A
            // MyBenefitsPage message reruns refresh and a MyBenefitsPageCleanup message runs
            // cleanup on this instance.
            MessagingCenter.Subscribe<string, string>("Refresh",
                "MyBenefitsPage",
                (sender, arg) => {
                   refresh();
                });

            MessagingCenter.Subscribe<string, string>("Cleanup",
                "MyBenefitsPageCleanup",
                (sender, arg) => {
                   cleanup();
                });
        }

        /// <summary>
        /// Leaves BenefitSelectedWithParameterCommand null and subscribes to no messages.
        /// </summary>
        public MyBenefitsPageViewModel()
        {
        }

        /// <summary>
        /// Tears down the lists only when the cache has expired or no user is signed in, so a fresh
        /// cache survives a Cleanup message. ActiveEBTCard and both future date texts are reset in
        /// every case, and the empty date texts hide both future tabs.
        /// </summary>
        private void cleanup()
        {
            if (CurrentUserSingleton.Instance.CurrentUser != null)
            {
                if (CurrentUserSingleton.Instance.CurrentUser.NextRetrieveDateTime < DateTime.Now)
                {
                    CleanupCollection();
                }
            }
            else
            {
                CleanupCollection();

            }
            ActiveEBTCard = "";

            FutureDate1 = "";
            FutureDate2 = "";
        }

        /// <summary>
        /// Each collection is cleared, which notifies views bound to it, and then set to null.
        /// Items2 and ItemsII are only emptied, not nulled, and their empty Items are sent through
        /// OnBenefitListChange so listeners drop the old cells.
        /// </summary>
        private void CleanupCollection()
        {
            if (Futurebenefits != null)
            {
                Futurebenefits.Clear();
                Futurebenefits = null;

            }
            if (BenefitItems != null && BenefitItems.Items != null)
            {
                BenefitItems.Items.Clear();
                BenefitItems = null;

            }
            if (ZeroBenefitItems != null && ZeroBenefitItems.Items != null)
            {
                ZeroBenefitItems.Items.Clear();
                ZeroBenefitItems = null;

            }
            if (FutureBenefitMonths != null)
            {
                FutureBenefitMonths.Clear();
                FutureBenefitMonths = null;

            }
            if (TempMobileBenefit != null)
            {
                TempMobileBenefit.Clear();
                TempMobileBenefit = null;

            }
            if (MobileBenefits != null)
            {
                MobileBenefits.Clear();
                MobileBenefits = null;
            }
            if (Items2 != null)
            {
                Items2.Items.Clear();
                OnBenefitListChange.Invoke(Items2.Items);
            }
            // Clears the global period parts that GetMonthBenefits stores.
            BaseConfiguration.BenefitStartDate = string.Empty;
            BaseConfiguration.BenefitEndDate = string.Empty;
            if (ItemsII != null)
            {
                ItemsII.Items.Clear();
                OnBenefitListChange.Invoke(ItemsII.Items);
            }
            CurrentYear = "";
            CurrentMonth = "";
            BenefitsPeriod = "";
            IsLeftArrowVisible = false;
            IsRightArrowVisible = false;
            // Leaves the page on the current tab with no list, period, arrows or default message
            // shown.
            StackLayoutVisibleCurrent = true;
            StackLayoutVisibleFuture = false;
            IsFutureBenefitsAvailable = false;
            ShowDefaultMessage = false;
        }

        /// <summary>
        /// Reloads the page for the active tab and returns after base.refresh when no user is
        /// signed in. When the cache has expired it clears the lists, and if a month was chosen
        /// before (isFutureDateSelect) it switches to the future tab with that month. Exactly one
        /// loader runs at the end, because the two stack flags are set as a pair.
        /// </summary>
        public override void refresh()
        {
            // FaTitle uses language index 0, while Title below uses LangNum.
            FaTitle = BaseConfiguration.TextBenefits[0];
            base.refresh();
            if (CurrentUserSingleton.Instance.CurrentUser == null)
                return;
            Title = BaseConfiguration.TextBenefits[BaseConfiguration.LangNum];
            // Raising the text names makes bindings re-read the per-language getters after a
            // language change.
            OnPropertyChanged("TextUPCScan");
            OnPropertyChanged("TextFutureBenefits");
            OnPropertyChanged("UPCScanButtonWidth");
            OnPropertyChanged("TextCurrentButton");
            OnPropertyChanged("TextFuture");
            OnPropertyChanged("TextFutureButton");
            OnPropertyChanged("TextUsed");
            CurrentButtonColor = NavigationBarBackground;
            FutureButtonColor = LightButtonBackgroundColor;
            CurrentButtonTextColor = DarkButtonTextColor;
            FutureButtonTextColor = LightButtonTextColor;
            IsFutureBenefits = false;
            StackLayoutVisibleCurrent = true;
            StackLayoutVisibleFuture = false;
            Futurebenefits = new ObservableCollection<MobileBenefitList>();


            if (CurrentUserSingleton.Instance.CurrentUser.NextRetrieveDateTime < DateTime.Now)
            {
                if (Futurebenefits != null)
                {
                    Futurebenefits.Clear();
                }

                if (BenefitItems != null && BenefitItems.Items != null)
                {
                    BenefitItems.Items.Clear();
                }
                if (ZeroBenefitItems != null && ZeroBenefitItems.Items != null)
                {
                    ZeroBenefitItems.Items.Clear();
                }

                OnPropertyChanged("IsEmpty");
                IsUPCProcess = false;

                CurrentMonth = "";
                CurrentYear = "";
                IsLeftArrowVisible = false;
                IsRightArrowVisible = false;
                BenefitsPeriod = "";
                IsFutureBenefitsAvailable = false;

                if (FutureBenefitMonths != null)
                {
                    FutureBenefitMonths.Clear();
                }

                // Checked only when the cache has expired; with a fresh cache the page reopens on
                // the current tab even if a month was chosen before.
                if (CurrentUserSingleton.Instance.CurrentUser.isFutureDateSelect)
                {
                    CurrentBenefitsDate = CurrentUserSingleton.Instance.CurrentUser.selectedCurrentBenefitDate;
                    CurrentMonth = BaseConfiguration.MonthName[CurrentBenefitsDate.Value.Month, BaseConfiguration.LangNum];
                    CurrentYear = $"{CurrentBenefitsDate.Value.Year}";
                    StackLayoutVisibleCurrent = false;
                    StackLayoutVisibleFuture = true;
                    FutureButtonColor = NavigationBarBackground;
                    CurrentButtonColor = LightButtonBackgroundColor;
                    FutureButtonTextColor = DarkButtonTextColor;
                    CurrentButtonTextColor = LightButtonTextColor;

                    CurrentUserSingleton.Instance.CurrentUser.isSetCurrentBenefitDate = true;
                }

            }

            if (StackLayoutVisibleCurrent)
            {
                GetMonthBenefits();
            }
            if (StackLayoutVisibleFuture)
            {
                GetBenefitMonthsFuture();

            }
        }

        /// <summary>
        /// Loads the current tab. With an expired cache it calls the service: CURRENTMONTHBENEFITS
        /// when no month has been fixed yet, otherwise MYBENEFITSBYMONTH for CurrentBenefitsDate;
        /// with a fresh cache it reuses TempMobileBenefit. The list then feeds BenefitItems, Items2
        /// and, with zero-balance splitting, ItemsII. It is async void, so callers continue at the
        /// first await and cannot observe its errors.
        /// </summary>
        public override async void GetMonthBenefits()
        {
            MobileBenefit[] response = null;
            List<MobileBenefit> responseList = null;
            if (CurrentUserSingleton.Instance.CurrentUser.NextRetrieveDateTime < DateTime.Now)
            {
                IsNotEmpty = false;
                if (IsShowingErrorForType[ExceptionType.WCCInternetException.Value])
                {
                    var messageHelper = DependencyService.Get<IMessages>();
                    TextNoBenefitsAreAvailable = messageHelper.TextForInternetConnectionIsNotAvailable;
                }
                else
                {
                    TextNoBenefitsAreAvailable = BaseConfiguration.TextNoBenefitsAreAvailable[BaseConfiguration.LangNum];
                }
                ShowDefaultMessage = false;
                if (!CurrentUserSingleton.Instance.CurrentUser.isSetCurrentBenefitDate)
                {
                    // The IsBusy setter ignores true and reads the flags, so IsBusy only reads
                    // true once IsCurrentMonthsBusy is set on the next line.
                    IsBusy = true;
                    IsCurrentMonthsBusy = true;
                    // Emptying the future date texts hides both future tabs while the current
                    // month loads.
                    FutureDate2 = string.Empty;
                    FutureDate1 = string.Empty;
                    response = (MobileBenefit[])await base.ProcessWebServiceRequest(WebServiceRequestType.CURRENTMONTHBENEFITS);
                    IsCurrentMonthsBusy = false;
                }
                else
                {
                     IsBusy = true;
                        IsFutureBenefitsBusy = true;
                     response = (MobileBenefit[])await base.ProcessWebServiceRequest(WebServiceRequestType.MYBENEFITSBYMONTH);
                     IsFutureBenefitsBusy = false;
                }

                if (response != null)
                {
                    responseList = response.OfType<MobileBenefit>().ToList();
                }

                // TempMobileBenefit is replaced even when the response is null, so a failed call
                // leaves it null, and the cache stays expired so the next load asks again.
                TempMobileBenefit = new List<MobileBenefit>();
                TempMobileBenefit = responseList;

                // Every branch in this class that clears and reloads the lists is gated on this
                // timestamp. Setting it here means later calls within BenefitRefreshMinutes reuse
                // TempMobileBenefit instead of calling the service; a failed call is not kept.
                if (response != null)
                    CurrentUserSingleton.Instance.CurrentUser.NextRetrieveDateTime = DateTime.Now.AddMinutes(BaseConfiguration.BenefitRefreshMinutes);


            }
            else
            {
                // Fresh cache: no request and no busy flags; the last list stored by either tab is
                // reused.
                responseList = TempMobileBenefit;
            }

            if (responseList != null)
            {
                // Fixes the shown month from the first entry when none was chosen: IssueMonth "3"
                // with its IssueYear gives day 1 of month 3 of that year. isSetCurrentBenefitDate
                // stays false, so the next expired load asks for the current month again.
                if (!CurrentUserSingleton.Instance.CurrentUser.isSetCurrentBenefitDate)
                {
                    if (responseList.Count() > 0)
                    {
                        MobileBenefit entry = responseList[0];
                        CurrentUserSingleton.Instance.CurrentUser.selectedCurrentBenefitDate = new DateTime(int.Parse(entry.IssueYear), int.Parse(entry.IssueMonth), 1);
                        CurrentBenefitsDate = CurrentUserSingleton.Instance.CurrentUser.selectedCurrentBenefitDate;
                        CurrentMonth = BaseConfiguration.MonthName[CurrentBenefitsDate.Value.Month, BaseConfiguration.LangNum];
                        CurrentYear = $"{CurrentBenefitsDate.Value.Year}";
                    }
                }
                if (responseList.Count != 0)
                {
                    // BenefitsFactory turns the flat list into grouped entries; only
                    // MobileBenefitGroup items pass the OfType filter into BenefitItems.
                    var benefitsgroup = BenefitsFactory.BenefitsFactoryManager(responseList.ToArray()).OfType<MobileBenefitGroup>().ToList();

                    BenefitItems = new BenefitItemList(benefitsgroup);
                    if (IsEnableZeroRemainingBenefitBalence)
                    {
                        //get zero balance benefits
                        List<MobileBenefit> zeroBalanceBenefits = responseList.FindAll((z) => z.RemainingQuantity.Equals(0));
                        Console.WriteLine("Non zero benefit cells order by Cat and Sub Cat :- " + zeroBalanceBenefits.ToList());
                        // ItemsII and ZeroBenefitItems each copy zeroBalanceBenefits into their
                        // own ObservableCollection, so clearing one leaves the other intact.
                        ItemsII = new BenefitIINewtemList(new List<MobileBenefit>(zeroBalanceBenefits));
                        ZeroBenefitItems = new BenefitIINewtemList(zeroBalanceBenefits);

                        // Remaining cells are ordered by CategoryCode, then SubCategoryCode;
                        // OrderBy is stable, so equal codes keep response order. Example: codes
                        // (2,1), (1,5), (1,2) become (1,2), (1,5), (2,1). Without splitting,
                        // Items2 below keeps response order.
                        var remainingBenefits = responseList.OrderBy(s => s.CategoryCode).ThenBy(p => p.SubCategoryCode).ToList().Where(a => !a.RemainingQuantity.Equals(0));
                        Items2 = new BenefitINewtemList(new List<MobileBenefit>(remainingBenefits));
                        // Both flags are only raised here; nothing in this class clears the static
                        // flag on CurrentUserSingleton.
                        if (zeroBalanceBenefits.Count() != 0)
                        {
                            IsZeroBenefitAvailable = true;
                            CurrentUserSingleton.IsZeroRemainingBenefitAvailable = true;
                        }
                    }
                    else
                    {
                        Items2 = new BenefitINewtemList(new List<MobileBenefit>(responseList));

                    }
                    IsNotEmpty = true;
                    // Only the first benefit's start and end dates are used for the period text.
                    var benefit = responseList.ElementAt(0);
                    BenefitsPeriod = string.Format("{0} - {1}", benefit.BenefitStartDate, benefit.BenefitEndDate);
                    string[] benefitStartDateSplit = benefit.BenefitStartDate.Split('/');
                    string[] benefitEndDateSplit = benefit.BenefitEndDate.Split('/');
                    // Keeps the second slash-separated part of each date in BaseConfiguration:
                    // "aa/bb/cccc" gives "bb", and a date without a slash gives null.
                    BaseConfiguration.BenefitStartDate = benefitStartDateSplit.Length > 1 ? benefitStartDateSplit.ElementAtOrDefault(1) : null;
                    BaseConfiguration.BenefitEndDate = benefitEndDateSplit.Length > 1 ? benefitEndDateSplit.ElementAtOrDefault(1) : null;
                    // Listeners receive Items2's collection, not the grouped BenefitItems.
                    OnBenefitListChange.Invoke(Items2.Items);
                }
                else
                {
                    // An empty list shows the default message and clears CurrentBenefitsDate, so
                    // no month stays selected.
                    BenefitsPeriod = "";
                    if (IsShowingErrorForType[ExceptionType.WCCInternetException.Value])
                    {
                        var messageHelper = DependencyService.Get<IMessages>();
                        TextNoBenefitsAreAvailable = messageHelper.TextForInternetConnectionIsNotAvailable;
                    }
                    else
                    {
                        TextNoBenefitsAreAvailable = BaseConfiguration.TextNoBenefitsAreAvailable[BaseConfiguration.LangNum];
                    }
                    ShowDefaultMessage = true;
                    CurrentBenefitsDate = null;
                }

            }
            else
            {
                // A null list gets the same treatment as an empty one, plus IsNotEmpty set to
                // true; ShowUsedHeading still stays false because ShowDefaultMessage is true.
                BenefitsPeriod = "";
                if (IsShowingErrorForType[ExceptionType.WCCInternetException.Value])
                {
                    var messageHelper = DependencyService.Get<IMessages>();
                    TextNoBenefitsAreAvailable = messageHelper.TextForInternetConnectionIsNotAvailable;
                }
                else
                {
                    TextNoBenefitsAreAvailable = BaseConfiguration.TextNoBenefitsAreAvailable[BaseConfiguration.LangNum];
                }
                ShowDefaultMessage = true;
                CurrentBenefitsDate = null;
                IsNotEmpty = true;
            }
        }

        /// <summary>
        /// Wraps Device.BeginInvokeOnMainThread in a TaskCompletionSource so callers can await work
        /// queued for the UI thread. The task completes after MobileBenefits is raised and passed
        /// to OnListChanged, and it carries any exception thrown there instead of losing it on the
        /// UI thread.
        /// </summary>
        public Task BeginInvokeOnMainThreadAsync()
        {
            var tcs = new TaskCompletionSource<object>();
            Device.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    OnPropertyChanged("MobileBenefits");
                    IsNotEmpty = true;
                    OnListChanged.Invoke(MobileBenefits);
                    tcs.SetResult(null);
                }

                catch (Exception ex)
                {
                    tcs.SetException(ex);
                }
            });
            return tcs.Task;
        }



        /// <summary>
        /// Builds request parameters for the three request types this model sends. It returns null
        /// with no user, and an empty payload for any other type. MYBENEFITSBYMONTH reads
        /// CurrentBenefitsDate.Value, so callers set CurrentBenefitsDate first, since a null date
        /// makes Value throw InvalidOperationException. Month and year are sent unpadded, e.g.
        /// month 3 as "3".
        /// </summary>
        public override RequestParams AppendPayLoad(WebServiceRequestType requestType)
        {
            RequestParams payload = new RequestParams();
            if (CurrentUserSingleton.Instance.CurrentUser == null)
            {
                return null;
            }
            if (requestType == WebServiceRequestType.MYBENEFITSBYMONTH)
            {
                payload.Add("Token", CurrentUserSingleton.Instance.CurrentUser?.UserToken);
                payload.Add("IssueMonth", $"{CurrentBenefitsDate.Value.Month}");
                payload.Add("IssueYear", $"{CurrentBenefitsDate.Value.Year}");
                payload.Add("EffDateCode", BaseConfiguration.EffDateCode);
                payload.Add("Language", BaseConfiguration.LangCodeList[BaseConfiguration.LangNum]);
                Console.WriteLine("by month");
            }
            else if (requestType == WebServiceRequestType.MYBENEFITSMONTHS)
            {
                payload.Add("Token", CurrentUserSingleton.Instance.CurrentUser?.UserToken);
                Console.WriteLine("In months");
            }
            else if (requestType == WebServiceRequestType.CURRENTMONTHBENEFITS)
            {
                payload.Add("Token", CurrentUserSingleton.Instance.CurrentUser?.UserToken);
                payload.Add("EffDateCode", BaseConfiguration.EffDateCode);
                payload.Add("Language", BaseConfiguration.LangCodeList[BaseConfiguration.LangNum]);
                Console.WriteLine("In Current month");
            }

            return payload;
        }

        /// <summary>
        /// Fetches only the list of future months and sets IsFutureBenefitsAvailable from whether
        /// any came back; it requests no month's benefits.
        /// </summary>
        public override async void GetBenefitMonths()
        {
             IsFutureBenefitMonthsBusy = true;
            FutureDate2 = string.Empty;
            FutureDate1 = string.Empty;
            MobileBenefitList[] response = (MobileBenefitList[])await base.ProcessWebServiceRequest(WebServiceRequestType.MYBENEFITSMONTHS);
            IsFutureBenefitMonthsBusy = false;
            FutureBenefitMonths = new List<DateTime>();
            if (response != null)
            {
                // The dates are sorted by day here and then sorted again below. Only the first
                // sort affects which entry FutureDate1 reads from, and FutureDate1 reads from the
                // unsorted response, not this list.
                FutureBenefitMonths = response.Select(t => t.FutureDate).OrderBy(x => x.Date).ToList();
                if (FutureBenefitMonths.Count > 0)
                {
                    FutureDate1 = response[0].FutureDateFormatted;
                    IsFutureBenefitsAvailable = true;
                }
                else
                {
                    IsFutureBenefitsAvailable = false;
                }
                FutureBenefitMonths.Sort();
            }
            else
            {
                IsFutureBenefitsAvailable = false;
            }
        }

        /// <summary>
        /// Loads the future tab in three steps: request the list of future months, request each
        /// month's benefits in turn while building its period texts, then build the tabs and show
        /// one month through GetFutureData using data already fetched. Requests run one after
        /// another, so n months cost n + 1 calls. A null months response empties Items2 and shows
        /// the default message.
        /// </summary>
        public async void GetBenefitMonthsFuture()
        {
            if (Futurebenefits != null)
            {
                Futurebenefits.Clear();
            }

            if (BenefitItems != null && BenefitItems.Items != null)
            {
                BenefitItems.Items.Clear();
            }
            Futurebenefits = new ObservableCollection<MobileBenefitList>();


            // Emptying both date texts hides the tabs until the loop below fills them, and lets
            // the later FutureDate2 check detect the second entry.
            IsFutureBenefitMonthsBusy = true;
            FutureDate1 = string.Empty;
            FutureDate2 = string.Empty;

            MobileBenefitList[] response = (MobileBenefitList[])await base.ProcessWebServiceRequest(WebServiceRequestType.MYBENEFITSMONTHS);
            if (response != null)
            {
                FutureBenefitMonths = new List<DateTime>();
                // Sorted by FutureDate, so index 0 is the earliest month; the tab assignment and
                // Futurebenefits below follow this order.
                response = response.OrderBy(x => x.FutureDate).ToList().ToArray();
                MobileBenefit[] mobileFutureDate1Benefits = null;
                MobileBenefit[] mobileFutureDate2Benefits = null;

                foreach (MobileBenefitList entry in response)
                {
                    // AppendPayLoad reads CurrentBenefitsDate for the by-month request, so it must
                    // point at this entry before the await; after the loop it holds the last
                    // month.
                    CurrentBenefitsDate = entry.FutureDate;

                    MobileBenefit[] monthBenefits = (MobileBenefit[])await base.ProcessWebServiceRequest(WebServiceRequestType.MYBENEFITSBYMONTH);
                    if (monthBenefits != null)
                    {
                        // An empty month array yields null start and end dates here.
                        entry.BenefitStartDate = monthBenefits.ElementAtOrDefault(0)?.BenefitStartDate;
                        entry.BenefitEndDate = monthBenefits.ElementAtOrDefault(0)?.BenefitEndDate;

                        // The first non-null result is kept for the first tab; each later non-null
                        // result is written to mobileFutureDate2Benefits.
                        if (mobileFutureDate1Benefits == null)
                        {
                            mobileFutureDate1Benefits = monthBenefits;
                        }
                        else
                        {
                            mobileFutureDate2Benefits = monthBenefits;
                        }
                        var fromDate = entry.BenefitStartDate.Split('/');
                        var toDate = entry.BenefitEndDate.Split('/');
                        // Builds both tab texts. Example: start "aa/bb/cccc" and end "dd/ee/ffff"
                        // give "aa/bb/cccc - dd/ee/ffff" as the long form and "aa/bb - dd/ee" as
                        // the short form; a date without a slash becomes empty in the short form.
                        entry.FutureDateFormatted = $"{entry.BenefitStartDate} - {entry.BenefitEndDate}";
                        entry.FutureShortDateFormatted = $"{(fromDate.Length > 1 ? fromDate[0] + "/" + fromDate[1] : "")} - {(toDate.Length > 1 ? toDate[0] + "/" + toDate[1] : "")}";
                    }
                }

                bool isFirstTime = true;
                // Set before the tab texts are assigned, so their getters apply the active and
                // inactive formats from the start.
                FutureDate1Active = true;

                // iOS Issue
                foreach (MobileBenefitList mobileBeneList in response)
                {
                    if (isFirstTime)
                    {
                        FutureDate1 = mobileBeneList.FutureDateFormatted;
                        FutureMobileBenefitListDate1 = mobileBeneList;
                        // Month number as text, e.g. "3"; GetFutureData compares it with
                        // IssueMonth to choose the active tab.
                        CurrentfutureDate = mobileBeneList.FutureDate.Month.ToString();
                        isFirstTime = false;
                    }
                    else
                    {
                        // Only the first two periods get a tab. FutureDate2 was emptied at the start,
                        // so the second entry fills it and any later entries are skipped.
                        if (string.IsNullOrEmpty(FutureDate2))
                        {
                            FutureDate2 = mobileBeneList.FutureDateFormatted;
                            FutureMobileBenefitListDate2 = mobileBeneList;
                        }
                    }

                    // Every period starts in the unselected frame style; the chosen period is
                    // restyled below.
                    mobileBeneList.BackgroundColorFrame = LightBorderColor;
                    mobileBeneList.BorderColorFrame = PlaceholderTextColor;
                    mobileBeneList.GridBackground = GradientColorTop;
                    // Border width and font differ per platform; on other platforms the entry
                    // keeps whatever values it already had.
                    if (Device.RuntimePlatform == Device.iOS)
                    {
                        mobileBeneList.BorderWidthBene = 1.0;
                    }
                    if (Device.RuntimePlatform == Device.Android)
                    {
                        mobileBeneList.BorderWidthBene = 2.0;
                    }
                    if (Device.RuntimePlatform == Device.iOS)
                    {
                        mobileBeneList.AppointmentFontSize = FontSmallxR;
                    }
                    if (Device.RuntimePlatform == Device.Android)
                    {
                        mobileBeneList.AppointmentFontSize = FontSizeLarge;
                    }
                }

                // iOS Issue - END Code

                List<MobileBenefitList> responseList = response.Select(t => t).ToList();
                Futurebenefits = new ObservableCollection<MobileBenefitList>(responseList);
                BaseConfiguration.BenefitsMonthsList = responseList;
                // This replaces the collection built two lines up. BenefitsMonthsList still refers
                // to responseList, not to this new one.
                Futurebenefits = new ObservableCollection<MobileBenefitList>(Futurebenefits.OrderBy(i => i.FutureDate));

                // A month chosen before, from the brand page or a date message, decides which tab
                // opens; otherwise the first period opens.
                if (CurrentUserSingleton.Instance.CurrentUser.isFutureDateSelect)
                {
                    CurrentUserSingleton.Instance.CurrentUser.isFutureDateSelect = false;
                    // Reopens the second period when it is the one chosen before.
                    if (CurrentUserSingleton.Instance.CurrentUser.selectedCurrentBenefitDate != Futurebenefits.ElementAtOrDefault(1)?.FutureDate)
                    {
                        Futurebenefits[0].BackgroundColorFrame = NavigationBarTextColor;
                        Futurebenefits[0].BorderColorFrame = NavigationBarBackground;

                        CurrentBenefitsDate = Futurebenefits[0].FutureDate;
                        CurrentMonth = BaseConfiguration.MonthName[CurrentBenefitsDate.Value.Month, BaseConfiguration.LangNum];
                        CurrentYear = $"{CurrentBenefitsDate.Value.Year}";
                        CurrentUserSingleton.Instance.CurrentUser.isFutureDateSelect = false;
                        CurrentUserSingleton.Instance.CurrentUser.isSetCurrentBenefitDate = true;
                        // When the prefetched array is non-null, GetFutureData performs no await
                        // and finishes before the next line, so the FutureDate1Active value it
                        // picks is overridden by the assignment that follows.
                        GetFutureData(mobileFutureDate1Benefits);
                        FutureDate1Active = true;
                    }
                    else
                    {
                        Futurebenefits[1].BackgroundColorFrame = NavigationBarTextColor;
                        Futurebenefits[1].BorderColorFrame = NavigationBarBackground;

                        CurrentBenefitsDate = Futurebenefits[1].FutureDate;
                        CurrentMonth = BaseConfiguration.MonthName[CurrentBenefitsDate.Value.Month, BaseConfiguration.LangNum];
                        CurrentYear = $"{CurrentBenefitsDate.Value.Year}";
                        CurrentUserSingleton.Instance.CurrentUser.isFutureDateSelect = false;
                        CurrentUserSingleton.Instance.CurrentUser.isSetCurrentBenefitDate = true;
                        // Set before the call; GetFutureData clears it and
                        // IsFutureBenefitMonthsBusy at its end.
                        IsFutureBenefitsBusy = true;
                        GetFutureData(mobileFutureDate2Benefits);
                        FutureDate1Active = false;
                        IsFutureBenefitMonthsBusy = false;
                    }
                }
                else
                {
                    // Default path: highlight and load the earliest period.
                    Futurebenefits[0].BackgroundColorFrame = NavigationBarTextColor;
                    Futurebenefits[0].BorderColorFrame = NavigationBarBackground;

                    CurrentBenefitsDate = Futurebenefits[0].FutureDate;
                    CurrentMonth = BaseConfiguration.MonthName[CurrentBenefitsDate.Value.Month, BaseConfiguration.LangNum];
                    CurrentYear = $"{CurrentBenefitsDate.Value.Year}";
                    CurrentUserSingleton.Instance.CurrentUser.isFutureDateSelect = false;
                    CurrentUserSingleton.Instance.CurrentUser.isSetCurrentBenefitDate = true;
                    // Passing the data already fetched in the loop lets GetFutureData skip a
                    // second request for this month; it clears the busy flag when done.
                    IsFutureBenefitsBusy = true;
                    GetFutureData(mobileFutureDate1Benefits);
                    FutureDate1Active = true;
                    IsFutureBenefitMonthsBusy = false;
                }
            }
            else if (response == null)
            {
                // A failed months request leaves no future cells, so listeners receive Items2
                // emptied.
                if (Items2 != null)
                {
                    Items2.Items.Clear();
                    OnBenefitListChange.Invoke(Items2.Items);
                }
                ShowDefaultMessage = true;
                IsFutureBenefitMonthsBusy = false;
            }
        }



        /// <summary>
        /// Shows one future month. It ensures Items2 and ItemsII exist, empties both and tells
        /// listeners, then uses mobileBenefits when given or requests MYBENEFITSBYMONTH for
        /// CurrentBenefitsDate. A non-empty result fills Items2, BenefitsPeriod and the shared
        /// BenefitPeriodDate; an empty or failed one nulls both date texts and shows the default
        /// message. Both future busy flags end false either way.
        /// </summary>
        public async void GetFutureData(MobileBenefit[] mobileBenefits = null)
        {
            List<MobileBenefit> responseList = null;
            MobileBenefit[] response = null;
            // The first list of a session can be a future month when the current one was empty.
            Items2 = Items2 ?? new BenefitINewtemList(new List<MobileBenefit>());
            if (Items2 != null)
            {
                if (Items2.Items != null)
                {
                    if (Items2.Items.Count > 0)
                    {
                        Items2.Items.Clear();
                    }

                    OnBenefitListChange.Invoke(Items2.Items);
                }
                else
                {
                    Items2 = new BenefitINewtemList(new List<MobileBenefit>());
                }

                OnBenefitListChange.Invoke(Items2.Items);
                if (ItemsII != null)
                {
                    if (ItemsII.Items != null && ItemsII.Items.Count > 0)
                    {
                        ItemsII.Items.Clear();
                    }
                }
                else
                {
                    ItemsII = new BenefitIINewtemList(new List<MobileBenefit>());
                }
                OnBenefitListChange.Invoke(ItemsII.Items);

                // Most callers set this already; setting it here also covers callers that do not,
                // such as the FutureDateSelect handler.
                IsFutureBenefitsBusy = true;
                if (mobileBenefits == null)
                {
                    response = (MobileBenefit[])await base.ProcessWebServiceRequest(WebServiceRequestType.MYBENEFITSBYMONTH);
                }
                else
                {
                    response = mobileBenefits;
                }
                List<MobileBenefit> monthBenefits = new List<MobileBenefit>();
                if (response != null)
                {
                    responseList = response.OfType<MobileBenefit>().ToList();
                    // TempMobileBenefit now holds this month, so BenefitCellAction indexes into
                    // the future list.
                    Futurebenefits2 = responseList;
                    TempMobileBenefit = new List<MobileBenefit>();
                    TempMobileBenefit = responseList;

                }

                if (responseList != null)
                {
                    foreach (var mobileBeneItem in responseList)
                    {
                        monthBenefits.Add(mobileBeneItem);
                    }
                }
                if (monthBenefits.Count != 0)
                {
                    // Compares month text with IssueMonth as strings: "3" matches "3" and makes
                    // the first tab active; any other value, including "03", makes the second tab
                    // active.
                    if (CurrentfutureDate.Equals(monthBenefits[0].IssueMonth))
                    {
                        FutureDate1Active = true;
                    }
                    else
                    {
                        FutureDate1Active = false;
                    }

                    Items2 = new BenefitINewtemList(new List<MobileBenefit>(responseList));
                    OnBenefitListChange.Invoke(Items2.Items);


                    IsNotEmpty = true;
                    var firstBenefit = monthBenefits.ElementAt(0);
                    // The period text is stored on the shared singleton as well as in
                    // BenefitsPeriod.
                    CurrentUserSingleton.Instance.BenefitPeriodDate = string.Format("{0} - {1}", firstBenefit.BenefitStartDate, firstBenefit.BenefitEndDate);
                    BenefitsPeriod = CurrentUserSingleton.Instance.BenefitPeriodDate;
                }
                else
                {
                    // Null date texts make IsFutureDate1 and IsFutureDate2 false, hiding both
                    // tabs.
                    FutureDate2 = null;
                    FutureDate1 = null;
                    ShowDefaultMessage = true;
                }
                IsFutureBenefitsBusy = false;
                IsFutureBenefitMonthsBusy = false;

            }
        }

        /// <summary>
        /// Logs the event, pushes the brand page and, once the push completes, resets this page so
        /// it comes back empty. It stores CurrentBenefitsDate on the user and copies
        /// isSetCurrentBenefitDate into isFutureDateSelect, so a month chosen on the future tab is
        /// reopened by refresh and GetBenefitMonthsFuture when the cache has expired, while a list
        /// reached after CurrentBenefits, which clears isSetCurrentBenefitDate, returns to the
        /// current tab.
        /// </summary>
        private async void ShowAPLBrand()
        {
            _iAnalyticsReport.LogMethodEvent(BaseConfiguration.TextBenefits[0], nameof(ShowAPLBrand));

            await _navigation.PushAsync<MyBenefitsAPLBrandPageViewModel>();

            if (BenefitItems != null && BenefitItems.Items != null)
            {
                BenefitItems.Items.Clear();
            }
            BenefitsPeriod = "";

            if (IsShowingErrorForType[ExceptionType.WCCInternetException.Value])
            {
                var messageHelper = DependencyService.Get<IMessages>();
                TextNoBenefitsAreAvailable = messageHelper.TextForInternetConnectionIsNotAvailable;
            }
            else
            {
                TextNoBenefitsAreAvailable = BaseConfiguration.TextNoBenefitsAreAvailable[BaseConfiguration.LangNum];
            }
            ShowDefaultMessage = false;
            IsRightArrowVisible = false;
            IsLeftArrowVisible = false;
            // Both stacks are hidden here; refresh turns one back on.
            StackLayoutVisibleFuture = false;
            StackLayoutVisibleCurrent = false;
            CurrentUserSingleton.Instance.CurrentUser.selectedCurrentBenefitDate = CurrentBenefitsDate;
            CurrentUserSingleton.Instance.CurrentUser.isFutureDateSelect = CurrentUserSingleton.Instance.CurrentUser.isSetCurrentBenefitDate;
            OnPropertyChanged("IsEmpty");


        }


        /// <summary>
        /// Records the tapped benefit and the shown month before navigating.
        /// </summary>
        public void OnBenefitSelected(MobileBenefit benefit)
        {
            CurrentUserSingleton.Instance.CurrentUser.selectedMobileBenefit = benefit;
            CurrentUserSingleton.Instance.CurrentUser.selectedCurrentBenefitDate = CurrentBenefitsDate;
            ShowAPLBrand();
        }

        /// <summary>
        /// Builds a new Command on each get and navigates without recording a benefit, so
        /// selectedMobileBenefit keeps its previous value.
        /// </summary>
        public ICommand BenefitSelectedCommand
        {
            get
            {
                return new Command(async () =>
                {
                   ShowAPLBrand();
                });
            }
        }


        public ICommand FutureBenefitsCommand
        {
            get
            {
                return new Command(async () =>
                {

                    // Acts only from the current tab; a tap while the future tab is shown does
                    // nothing.
                    if (StackLayoutVisibleCurrent)
                    {
                        FutureBenefitsFetch();
                    }

                });
            }
        }

        /// <summary>
        /// Switches to the future tab: sets the title, TabName and button colors, drops the old
        /// future periods and starts GetBenefitMonthsFuture, which runs up to its first await
        /// before the stack flags below change.
        /// </summary>
        private void FutureBenefitsFetch()
        {
            Title = BaseConfiguration.TextFutureBenefits[BaseConfiguration.LangNum];
            BaseConfiguration.TabName = BaseConfiguration.TextFuture[BaseConfiguration.LangNum];
            FutureButtonColor = NavigationBarBackground;
            CurrentButtonColor = LightButtonBackgroundColor;
            FutureButtonTextColor = DarkButtonTextColor;
            CurrentButtonTextColor = LightButtonTextColor;

            if (Futurebenefits != null)
            {
                Futurebenefits.Clear();
            }
            Futurebenefits = null;

            BenefitsPeriod = "";
            GetBenefitMonthsFuture();
            StackLayoutVisibleCurrent = false;
            StackLayoutVisibleFuture = true;
            // Moving NextRetrieveDateTime a day back marks the cache expired, so the check below
            // passes and the next GetMonthBenefits or refresh calls the service rather than
            // reusing TempMobileBenefit, which GetFutureData fills with future data.
            CurrentUserSingleton.Instance.CurrentUser.NextRetrieveDateTime = System.DateTime.Now.AddDays(-1);
            if (CurrentUserSingleton.Instance.CurrentUser.NextRetrieveDateTime < DateTime.Now)
            {
                //Future Code
                if (BenefitItems != null && BenefitItems.Items != null)
                {
                    BenefitItems.Items.Clear();
                }

                BenefitsPeriod = "";
                if (IsShowingErrorForType[ExceptionType.WCCInternetException.Value])
                {
                    var messageHelper = DependencyService.Get<IMessages>();
                    TextNoBenefitsAreAvailable = messageHelper.TextForInternetConnectionIsNotAvailable;
                }
                else
                {
                    TextNoBenefitsAreAvailable = BaseConfiguration.TextNoBenefitsAreAvailable[BaseConfiguration.LangNum];
                }
                ShowDefaultMessage = false;
            }
        }


        public ICommand UPCCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // Starts the camera flow; CameraPermission checks permission before anything
                    // else.
                    CameraPermission();
                });
            }
        }


        /// <summary>
        /// Returns to the current tab. Clearing isSetCurrentBenefitDate makes an expired load ask
        /// for CURRENTMONTHBENEFITS instead of the last chosen month. cleanup then clears the
        /// collections if the cache has expired, and GetMonthBenefits reloads or reuses
        /// TempMobileBenefit.
        /// </summary>
        public ICommand CurrentBenefits
        {
            get
            {
                return new Command(() =>
                {
                    CurrentUserSingleton.Instance.CurrentUser.isSetCurrentBenefitDate = false;
                    Title = BaseConfiguration.TextBenefits[BaseConfiguration.LangNum];
                    CurrentButtonColor = NavigationBarBackground;
                    FutureButtonColor = LightButtonBackgroundColor;
                    CurrentButtonTextColor = DarkButtonTextColor;
                    FutureButtonTextColor = LightButtonTextColor;

                    if (CurrentUserSingleton.Instance.CurrentUser.NextRetrieveDateTime < DateTime.Now)
                    {
                        if (BenefitItems != null && BenefitItems.Items != null)
                        {
                            BenefitItems.Items.Clear();
                        }

                        BenefitsPeriod = "";
                        if (Futurebenefits != null)
                        {
                            Futurebenefits.Clear();
                            Futurebenefits = null;
                        }
                    }
                    StackLayoutVisibleCurrent = true;
                    StackLayoutVisibleFuture = false;
                    cleanup();
                    GetMonthBenefits();

                });
            }
        }

        /// <summary>
        /// On Android it stops unless the permission check passes. It attaches CameraSettings
        /// before asking for settings so the result event is not missed; CameraSettings detaches
        /// itself, so each request gets one callback. A null camera service ends the flow with no
        /// message.
        /// </summary>
        async void CameraPermission()
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                if (!await DependencyService.Get<IAppHelper>().CheckPermission(PermissionType.CAMERA))
                    return;
            }
            myDevice = DependencyService.Get<IDeviceCamera>();
            if (myDevice != null)
            {
                myDevice.cameraSettingsObtained += CameraSettings;
                myDevice.ObtainCameraSettings();
            }
        }

        /// <summary>
        /// With a camera it clears the list, records MYBENEFITS as the menu type before the camera
        /// and opens the UPCCamera menu page; without one it shows a not-supported alert.
        /// </summary>
        void CameraSettings(object sender, IDeviceCameraEventArgs e)
        {
            myDevice.cameraSettingsObtained -= CameraSettings;
            if (e.isCameraAvailable)
            {
                if (BenefitItems != null && BenefitItems.Items != null)
                {
                    BenefitItems.Items.Clear();
                }

                BenefitsPeriod = "";
                if (IsShowingErrorForType[ExceptionType.WCCInternetException.Value])
                {
                    var messageHelper = DependencyService.Get<IMessages>();
                    TextNoBenefitsAreAvailable = messageHelper.TextForInternetConnectionIsNotAvailable;
                }
                else
                {
                    TextNoBenefitsAreAvailable = BaseConfiguration.TextNoBenefitsAreAvailable[BaseConfiguration.LangNum];
                }
                ShowDefaultMessage = false;
                IsRightArrowVisible = false;
                IsLeftArrowVisible = false;
                CurrentUserSingleton.Instance.CurrentUser.MenuTypePriorToCamera = MenuType.MYBENEFITS;
                _iAppContext.RootPage.NavigateToMenuPageAsync(MenuType.UPCCamera);
            }
            else
            {
                _dialogProvider.DisplayAlert(
                    BaseConfiguration.TextInfo[BaseConfiguration.LangNum],
                    $"{BaseConfiguration.TextDeviceNotSupportedForCamera[BaseConfiguration.LangNum]}.",
                    BaseConfiguration.TextOK[BaseConfiguration.LangNum]);
            }
        }
        /// <summary>
        /// Only logs an analytics event for this page.
        /// </summary>
        void OnNavigateToFutureBenefitMonths()
        {
            _iAnalyticsReport.LogMethodEvent(BaseConfiguration.TextBenefits[0], nameof(OnNavigateToFutureBenefitMonths));
        }

        public ICommand ForgotPasswordCommand
        {
            get
            {
                return new Command(async () =>
                {
                    // Pushes the MYBENEFITSMONTHSNAVIGATION navigation type through WCCPush.
                    this.WCCPush(NavigationType.MYBENEFITSMONTHSNAVIGATION);
                });
            }
        }

        /*
     * SELECTED FIELD COMMAND
     */

        public ICommand ItemSelectedCommand
        {
            get
            {
                return new Command(() =>
                {

                });
            }
        }
        /*
        * FUTURE DATE1 SELECTED FIELD COMMAND
        */

        public ICommand FutureDate1Command
        {
            get
            {
                return new Command(() =>
                {

                    // Ignored when the first tab is already active. Otherwise it selects
                    // Futurebenefits[0], marks the month as chosen and lets GetFutureData request
                    // it again, since no prefetched data is passed.
                    if (!FutureDate1Active)
                    {
                        CurrentBenefitsDate = Futurebenefits[0].FutureDate;
                        CurrentMonth = BaseConfiguration.MonthName[CurrentBenefitsDate.Value.Month, BaseConfiguration.LangNum];
                        CurrentYear = $"{CurrentBenefitsDate.Value.Year}";
                        CurrentUserSingleton.Instance.CurrentUser.isFutureDateSelect = false;
                        CurrentUserSingleton.Instance.CurrentUser.isSetCurrentBenefitDate = true;
                        FutureDate1Active = true;
                        IsFutureBenefitsBusy = true;
                        StackLayoutVisibleCurrent = false;
                        StackLayoutVisibleFuture = true;
                        GetFutureData();
                    }


                });
            }
        }
        /*
        * FUTURE DATE2 SELECTED FIELD COMMAND
        */

        public ICommand FutureDate2Command
        {
            get
            {
                return new Command(() =>
                {
                    // Mirror of FutureDate1Command for the second period: it acts only while the
                    // first tab is active and reads Futurebenefits[1].
                    if (FutureDate1Active)
                    {
                        CurrentBenefitsDate = Futurebenefits[1].FutureDate;
                        CurrentMonth = BaseConfiguration.MonthName[CurrentBenefitsDate.Value.Month, BaseConfiguration.LangNum];
                        CurrentYear = $"{CurrentBenefitsDate.Value.Year}";
                        CurrentUserSingleton.Instance.CurrentUser.isFutureDateSelect = false;
                        CurrentUserSingleton.Instance.CurrentUser.isSetCurrentBenefitDate = true;
                        FutureDate1Active = false;
                        IsFutureBenefitsBusy = true;
                        StackLayoutVisibleCurrent = false;
                        StackLayoutVisibleFuture = true;
                        GetFutureData();
                    }

                });
            }
        }
        /// <summary>
        /// Wraps grouped benefits in an ObservableCollection. The constructor copies the items one
        /// by one, so later changes to the caller's list do not reach Items.
        /// </summary>
        public class BenefitItemList : INotifyPropertyChanged
        {
            /*
         * CONSTRUCTORS
         */
            public BenefitItemList(List<MobileBenefitGroup> itemList)
            {
                Items = new ObservableCollection<MobileBenefitGroup>();

                foreach (var benefitItem in itemList)
                {
                    Items.Add(benefitItem);
                }

            }
            public ObservableCollection<MobileBenefitGroup> _items;

            public ObservableCollection<MobileBenefitGroup> Items
            {
                get { return _items; }
                set
                {
                    _items = value;
                    OnPropertyChanged("Items");
                }
            }

            public event PropertyChangedEventHandler PropertyChanged;

            protected virtual void OnPropertyChanged(string propertyName)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
        }

        /// <summary>
        /// Same copy-in wrapper for flat benefit lists; Items2 uses it.
        /// </summary>
        public class BenefitINewtemList : INotifyPropertyChanged
        {
            /*
         * CONSTRUCTORS
         */
            public BenefitINewtemList(List<MobileBenefit> itemList)
            {
                Items = new ObservableCollection<MobileBenefit>();

                foreach (var benefitItem in itemList)
                {
                    Items.Add(benefitItem);
                }

            }
            public ObservableCollection<MobileBenefit> _items;

            public ObservableCollection<MobileBenefit> Items
            {
                get { return _items; }
                set
                {
                    _items = value;
                    OnPropertyChanged("Items");
                }
            }

            public event PropertyChangedEventHandler PropertyChanged;

            protected virtual void OnPropertyChanged(string propertyName)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
            /// <summary>
            /// Appends to the existing collection one item at a time, so each added item raises its
            /// own CollectionChanged event.
            /// </summary>
            public void AddItems(List<MobileBenefit> itemList)
            {
                foreach (MobileBenefit benefitItem in itemList)
                {
                    Items.Add(benefitItem);
                }
            }
        }

        /// <summary>
        /// Same shape as BenefitINewtemList; ItemsII and ZeroBenefitItems use it for zero-balance
        /// benefits.
        /// </summary>
        public class BenefitIINewtemList : INotifyPropertyChanged
        {
            /*
         * CONSTRUCTORS
         */
            public BenefitIINewtemList(List<MobileBenefit> itemList)
            {
                Items = new ObservableCollection<MobileBenefit>();

                foreach (var benefitItem in itemList)
                {
                    Items.Add(benefitItem);
                }

            }
            public ObservableCollection<MobileBenefit> _items;

            public ObservableCollection<MobileBenefit> Items
            {
                get { return _items; }
                set
                {
                    _items = value;
                    OnPropertyChanged("Items");
                }
            }

            public event PropertyChangedEventHandler PropertyChanged;

            protected virtual void OnPropertyChanged(string propertyName)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
            public void AddItems(List<MobileBenefit> itemList)
            {
                foreach (MobileBenefit benefitItem in itemList)
                {
                    Items.Add(benefitItem);
                }
            }
        }


    }
}
