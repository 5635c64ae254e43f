/*
 * Serves as the shared base for the app's view models. It exposes theme colors, fonts and sizes
 * for XAML bindings, tracks busy and navigation state, and sends web service calls through one
 * error-handling pipeline. A subclass overrides AppendPayLoad to build the request body and calls
 * a Process*WebServiceRequest method with a request type. It gets back the result, or null on any
 * failure. Each failure is stored in _error and turned into a dialog: session failures log the
 * user out through ShowSessionError and OnSessionExpire, while other errors offer Try again, which
 * calls the matching virtual reload hook.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Interfaces;
using DraviRia.Extensions;
using Factories;
using Services;
using WCCMobileServiceAgent.Models;
using WCCMobileServiceAgent.Exceptions;
using WCCMobileServiceAgent.Services;
using Core;
using Config;
using Plugin.FilePicker.Abstractions;
using Plugin.FilePicker;
using Xamarin.Essentials;
using Newtonsoft.Json.Linq;
using Enums;
using Newtonsoft.Json;
using WCCExtensions.Interfaces;
using static Core.Constants;


namespace DraviRia.ViewModels
{
    public class BaseViewModel : global::ViewModels.CoreViewModel
    {
	
		protected bool _isBusy;
        protected bool _isNavigating;
        protected INavigator _navigation;
        protected IViewFactory _viewFactory;
        protected IService _webservice;
        /// <summary>
        /// Last caught exception, shared by the request methods and the dialog methods. Every catch
        /// block stores it, ShowError and FacebookShowError read its Message, and the dialog
        /// methods reset it to null. A later failure overwrites an earlier one that has not been
        /// shown yet.
        /// </summary>
        protected Exception _error;
        protected IDialogProvider _dialogProvider;
        protected IThemeManager _themeManager;
        protected IMessages _iMessages;
        protected IAnalyticsReport _iAnalyticsReport;
        protected IAppContext _iAppContext;
        /// <summary>
        /// Guards the session-expired dialog for this view model instance only. The request methods
        /// skip the dialog while it is true and set it before calling ShowSessionError, which
        /// clears it once the dialog closes. If two requests fail with a session error at once,
        /// only the first shows the dialog; the second just records _error.
        /// </summary>
        bool _isLogoutDialogueShown = false;

        private int _imageHeight;
        private int _backgroundImageHeight;
        /// <summary>
        /// Masked display text of the active card, rebuilt by refresh from the session singleton.
        /// </summary>
        private string _activeEBTCard;

        /// <summary>
        /// Each theme color below is read from _themeManager on every get, with no caching. None of
        /// these properties raises PropertyChanged on its own, so a binding keeps whatever value it
        /// last read.
        /// </summary>
        public Xamarin.Forms.Color NavigationBarBackground
        {
            get
            {
                return _themeManager.NavigationBarBackgroundColor;
            }
        }

        public Xamarin.Forms.Color NavigationBarTextColor
        {
            get {
                return _themeManager.NavigationBarTextColor;
            }
        }

        public Xamarin.Forms.Color GreetingTextColor
        {
            get
            {
                return _themeManager.GreetingTextColor;
            }
        }

        public Xamarin.Forms.Color GradientColorTop
        {
            get
            {
                return _themeManager.GradientTopColor;
            }
        }

        public Xamarin.Forms.Color GradientColorBottom
        {
            get
            {
                return _themeManager.GradientBottomColor;
            }
        }

        public Xamarin.Forms.Color MenuGradientColorTop
        {
            get
            {
                return _themeManager.GradientMenuTopColor;
            }
        }

        public Xamarin.Forms.Color MenuGradientColorBottom
        {
            get
            {
                return _themeManager.GradientBottomColor;
            }
        }        

        //MenuButtonColor
        public Xamarin.Forms.Color MenuButtonColorBackground
        {
            get
            {
                return _themeManager.MenuButtonBackgroundColor;
            }
        }

        public Xamarin.Forms.Color MenuButtonColorBorder
        {
            get
            {
                return _themeManager.MenuButtonBorderColor;
            }
        }

        public Xamarin.Forms.Color MenuButtonColorText
        {
            get
            {
                return _themeManager.MenuButtonTextColor;
            }
        }
        

        public Xamarin.Forms.Color EntryColorBackground
        {
            get
            {
                return _themeManager.TextFieldEntryBackgroundColor;
            }
        }

        public Xamarin.Forms.Color EntryTextColor
        {
            get
            {
                return _themeManager.TextFieldEntryTextColor;
            }
        }

        public Xamarin.Forms.Color PlaceholderTextColor
        {
            get
            {
                return _themeManager.PlaceholderTextColor;
            }
        }

        public Xamarin.Forms.Color BorderColor
        {
            get
            {
                return _themeManager.BorderColor;
            }
        }

        public Xamarin.Forms.Color LightBorderColor
        {
            get
            {
                return _themeManager.LightBorderColor;
            }
        }

        public Xamarin.Forms.Color FrameBorderColor {
            get
            {
                return _themeManager.FrameBorderColor;
            }
        }

        public Xamarin.Forms.Color FrameTextColor
        {
            get
            {
                return _themeManager.FrameTextColor;
            }
        }

        public Xamarin.Forms.Color FrameBackgroundColor
        {
            get
            {
                return _themeManager.FrameBackgroundColor;
            }
        }

        public Xamarin.Forms.Color RendererBorderColor 
        {
            get
            {
                return _themeManager.RendererBorderColor;
            }
        }        

        /// <summary>
        /// Font family names come from the theme manager, like the colors, and are read live on
        /// each get.
        /// </summary>
        public string FontFamily
        {
            get {
                return _themeManager.FontFamily;
            }
        }

        public string FontFamilyMedium
        {
            get {
                return _themeManager.FontFamilyMedium;
            }
        }

        public string FontFamilyBold
        {
            get {
                return _themeManager.FontFamilyBold;
            }
        }

        public Xamarin.Forms.Color ButtonBackgroundColorDisabled
        {
            get
            {
                return _themeManager.ButtonDisabledBackgroundColor;
            }
        }

        /// <summary>
        /// While IsBusy is true, both button colors switch to the disabled color. The IsBusy setter
        /// raises PropertyChanged for this property and for LightButtonBackgroundColor, so bound
        /// buttons repaint when busy state changes.
        /// </summary>
        public Xamarin.Forms.Color DarkButtonBackgroundColor
        {
            get
            {
                return IsBusy ? _themeManager.ButtonDisabledBackgroundColor :  _themeManager.DarkButtonEnabledBackgroundColor;
            }
        }

        public Xamarin.Forms.Color LightButtonBackgroundColor
        {
            get
            {
                return IsBusy ? _themeManager.ButtonDisabledBackgroundColor : _themeManager.LightButtonEnabledBackgroundColor;
            }
        }
        public Xamarin.Forms.Color DarkButtonBackgroundColorEnabled
        {
            get
            {
                return _themeManager.DarkButtonEnabledBackgroundColor;
            }
        }

        public Xamarin.Forms.Color LightButtonBackgroundColorEnabled
        {
            get
            {
                return _themeManager.LightButtonEnabledBackgroundColor;
            }
        }

        public Xamarin.Forms.Color DarkButtonTextColor
        {
            get
            {
                return _themeManager.DarkButtonTextColor;
            }
        }

        public Xamarin.Forms.Color LightButtonTextColor
        {
            get
            {
                return _themeManager.LightButtonTextColor;
            }
        }

        public Xamarin.Forms.Color BodyMenuItemsBackgroundColor
        {
            get {
                return _themeManager.BodyMenuItemsBackgroundColor;
            }
        }

        public Xamarin.Forms.Color HyperLinkColor
        {
            get
            {
                return _themeManager.HyperLinkColor;
            }
        }

        public Xamarin.Forms.Color NonHyperLinkColor
        {
            get
            {
                return _themeManager.NonHyperLinkColor;
            }
        }
        public Xamarin.Forms.Color SocialNetworkAuthenticateColor
        {
            get
            {
                return _themeManager.SocialNetworkAuthenticateColor;
            }
        }

        public Xamarin.Forms.Color DisclaimerColor
        {
            get
            {
                return _themeManager.DisclaimerColor;
            }
        }

        public Xamarin.Forms.Color UIColors_Link_Label_Text
        {
            get
            {
                return _themeManager.UIColors_Link_Label_Text;
            }
        }

        public Xamarin.Forms.Color BenefitCellColor
        {
            get
            {
                return _themeManager.BenefitCellColor;
            }
        }

        /// <summary>
        /// Two points above the normal font size; for example, a FontNormalD of 14 gives 16.
        /// </summary>
        public int FontSizeTextField => Config.BaseThemeManager.FontNormalD + 2;

        /// <summary>
        /// The font and size properties from here on copy static values from
        /// Config.BaseThemeManager, so XAML can bind to them through the view model without needing
        /// _themeManager.
        /// </summary>
        public int FontSize => Config.BaseThemeManager.FontNormalD;

        public int FontSizeXSmall => Config.BaseThemeManager.FontXSmallD;

		public int FontSizeSmall => Config.BaseThemeManager.FontSmallD;
        
		public int FontSizeMedium => Config.BaseThemeManager.FontMediumD;

		public int FontSizeLarge => Config.BaseThemeManager.FontLargeD;

		public int FontSizeXLarge => Config.BaseThemeManager.FontXLargeD;

		public int FontSizeXXLarge => Config.BaseThemeManager.FontXXLargeD;
        
		public int FontSizeLargexR => Config.BaseThemeManager.FontRLargexD;

		public int FontSizeLargeR => Config.BaseThemeManager.FontRLargeD;

		public int FontSizeCaptionR => Config.BaseThemeManager.FontRCaptionD;

		public int FontSizeMediumR => Config.BaseThemeManager.FontRMediumD;

		public int FontSizeSmallR => Config.BaseThemeManager.FontRSmallD;

		public int FontSmallxR => Config.BaseThemeManager.FontSmall1D;

        public int FontSizeTitle => Config.BaseThemeManager.FontTitleD;

		public int FontSizeCard => Config.BaseThemeManager.FontCardD;

		public int FontSizeButton => Config.BaseThemeManager.FontButtonD;

		//size
		public int ButtonHeight => Config.BaseThemeManager.ButtonHeightD;

		public int ButtonCornerRadius => Config.BaseThemeManager.ButtonCornerRadiusD;

		public int ButtonHeight1 => Config.BaseThemeManager.TextFieldHeightD;

		public double DeviceNavHeight => Config.BaseThemeManager.DeviceNavHeightD;

		public double DeviceNavHeight1 => Config.BaseThemeManager.DeviceNavHeight1D;

		public double DeviceNavHeight2 => Config.BaseThemeManager.DeviceNavHeight2D;

		public double DeviceStatusNavHeight => Config.BaseThemeManager.DeviceStatusNavHeightD;

		public double LoginLogoImageHeight => Config.BaseThemeManager.LoginLogoImage;

		public double ButtonRowHeight => Config.BaseThemeManager.ButtonRowHeightD;

		public double ImageHeightD => Config.BaseThemeManager.ImageHeightD;

		public int TextFieldHeight => Config.BaseThemeManager.TextFieldHeightD;

		public int EntryFieldHeight => Config.BaseThemeManager.EntryFieldHeightD;

		public int EntryFieldCornerRadius => Config.BaseThemeManager.EntryFieldCornerRadiusD;

		/// <summary>
		/// The double size is cast to int, which truncates toward zero; for example, a Size5D of
		/// 5.8 gives a radius of 5.
		/// </summary>
		public int RoundedCornerView5Radius => (int)Config.BaseThemeManager.Size5D;

		public int RoundedCornerView10Radius => (int)Config.BaseThemeManager.Size10D;

		public int RoundedCornerView15Radius => (int)Config.BaseThemeManager.Size15D;

		public int RoundedCornerView20Radius => (int)Config.BaseThemeManager.Size20D;

		public int BenefitCornerRadius => Config.BaseThemeManager.BenefitCornerRadiusD;

		public double DeviceEntryBoxHeight => Config.BaseThemeManager.DeviceEntryBoxHeight;

		public double BorderWidthOfEntry => Config.BaseThemeManager.BorderWidthOfEntry;

		public double BorderWidthOfBox => Config.BaseThemeManager.BorderWidthOfBox;

		public double BorderWidthOfEntry1 => Config.BaseThemeManager.BorderWidthOfEntry1;

		public int TextSize => Config.BaseThemeManager.TextSize;

		public int TextSize2 => Config.BaseThemeManager.TextSize2;

		public int TextSize3 => Config.BaseThemeManager.TextSize3;

		public int TextSize4 => Config.BaseThemeManager.TextSize4;

		public int GridHeight => Config.BaseThemeManager.GridHeight;

		public int TextSize26 => Config.BaseThemeManager.TextSize26;

		public int TextSize30 => Config.BaseThemeManager.TextSize30;

		public double Size2D => Config.BaseThemeManager.Size2D;

		public double Size4D => Config.BaseThemeManager.Size4D;

		public double Size5D => Config.BaseThemeManager.Size5D;

		public double Size6D => Config.BaseThemeManager.Size6D;

		public double Size8D => Config.BaseThemeManager.Size8D;

		public double Size10D => Config.BaseThemeManager.Size10D;

		public double Size13D => Config.BaseThemeManager.Size13D;

		public double Size15D => Config.BaseThemeManager.Size15D;

		public double Size17D => Config.BaseThemeManager.Size17D;

		public double Size20D => Config.BaseThemeManager.Size20D;

		public double Size25D => Config.BaseThemeManager.Size25D;

		public double Size30D => Config.BaseThemeManager.Size30D;

		public double Size40D => Config.BaseThemeManager.Size40D;

		public double Size45D => Config.BaseThemeManager.Size45D;

		public double Size48D => Config.BaseThemeManager.Size48D;

		public double Size50D => Config.BaseThemeManager.Size50D;

		public double Size60D => Config.BaseThemeManager.Size60D;

		public double Size70D => Config.BaseThemeManager.Size70D;

		public double Size80D => Config.BaseThemeManager.Size80D;

		public double Size90D => Config.BaseThemeManager.Size90D;

		public double Size100D => Config.BaseThemeManager.Size100D;

		public double Size110D => Config.BaseThemeManager.Size110D;

		public double Size120D => Config.BaseThemeManager.Size120D;

		public double Size130D => Config.BaseThemeManager.Size130D;

		public double Size150D => Config.BaseThemeManager.Size150D;

		public double Size200D => Config.BaseThemeManager.Size200D;

		public double Size250D => Config.BaseThemeManager.Size250D;

		/// <summary>
		/// Device metrics from Config.BaseConfiguration, exposed as strings through ToString with
		/// no format, so the text follows the current culture's number format.
		/// </summary>
		public string DevHeight => Config.BaseConfiguration.DevHeight.ToString();

		public string DevWidth => Config.BaseConfiguration.DevWidth.ToString();

		public string DMDensity => Config.BaseConfiguration.DMDensity.ToString();

		public string DMScaledDensity => Config.BaseConfiguration.DMScaledDensity.ToString();

		public string ScaleHeight => Config.BaseConfiguration.ScaleHeight.ToString();

		public string ScaleWidth => Config.BaseConfiguration.ScaleWidth.ToString();

		public bool IsNavigating
        {
            get { return _isNavigating; }
            // Notifies on every assignment, even when the value does not change.
            set
            {
                _isNavigating = value;
                OnPropertyChanged("IsNavigating");
            }
        }

        
        /// <summary>
        /// Derived from _isBusy with no setter of its own; bindings learn about changes only
        /// because the IsBusy setter raises NotIsBusy.
        /// </summary>
        public virtual bool NotIsBusy { get { return !_isBusy; } }

        public bool IsBusy
        {
            get
            { 
				return _isBusy;				
            }
            set
            {
                // Also raises notifications for the three properties derived from busy state.
                // Dropping one of them would leave the controls bound to it stale. It notifies
                // even when the value is unchanged.
                _isBusy = value;
                OnPropertyChanged("IsBusy");
                OnPropertyChanged("NotIsBusy");
                OnPropertyChanged("DarkButtonBackgroundColor");
                OnPropertyChanged("LightButtonBackgroundColor");
            }
        }

        public bool IsLogoutDialogueShown {
            get {
                return _isLogoutDialogueShown;
            }

            set {
                _isLogoutDialogueShown = value;
                OnPropertyChanged("IsLogoutDialogueShown");
            }
        }

        /// <summary>
        /// Set once in the constructor from the configured logo height; views may change it later
        /// through the setter.
        /// </summary>
        public int ImageHeight {
            get {
                return _imageHeight;
            }

            set {
                _imageHeight = value;
                OnPropertyChanged("ImageHeight");
            }
        }

        public int BackgroundImageHeight {
            get {
                return _backgroundImageHeight;
            }

            set {
                _backgroundImageHeight = value;
                OnPropertyChanged("BackgroundImageHeight");
            }
        }



        /// <summary>
        /// One flag per ExceptionType, sized by ExceptionType.Count(). ShowError sets the flag
        /// while its dialog is open, so further failures of the same category show no second
        /// dialog. The array belongs to this instance, so other view models keep their own flags.
        /// </summary>
        protected bool[] IsShowingErrorForType = new bool[ExceptionType.Count()];
        /// <summary>
        /// Stores the injected services. For example, a logo height of 101 gives an ImageHeight of
        /// 50 by integer division, and a text field height of 40 gives a BackgroundImageHeight of
        /// 40 * 2 + 30 = 110.
        /// </summary>
        public BaseViewModel(INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsReport, IAppContext appContext)
        {
            _navigation = navigator;
            _webservice = service;
            _themeManager = themeManager;
            _iAnalyticsReport = analyticsReport;
            _iAppContext = appContext;
            _dialogProvider = dialogProvider;
            // Resolved through DependencyService rather than injected. If no IMessages
            // implementation is registered, Get returns null and building the session-expired
            // message later throws.
            _iMessages = DependencyService.Get<IMessages>();
            ImageHeight = Config.BaseConfiguration.LogoImageHeight/2;
            BackgroundImageHeight = this.TextFieldHeight * 2 + 30;
        }

        /// <summary>
        /// Leaves every service field null. On an instance built this way, the theme color
        /// properties, request methods and dialogs throw NullReferenceException; only the
        /// properties that read static configuration work.
        /// </summary>
        public BaseViewModel()
        {            
        }
        /// <summary>
        /// Logs the event and marks the app context as logged out. It then starts navigation to the
        /// default menu page without awaiting it, so this method returns before navigation
        /// finishes. ShowSessionError calls it after the user dismisses the session dialog.
        /// </summary>
        public void  OnSessionExpire()
        {
            _iAnalyticsReport.LogMethodEvent(FaTitle, "OnSessionExpire");
            _iAppContext.IsLoggedIn = false;
            _iAppContext.RootPage.NavigateToMenuPageAsync(_iAppContext.DefaultMenuType);
        }

        public string ActiveEBTCard {
            get {
                return _activeEBTCard;
            }

            set {
                _activeEBTCard = value;
                OnPropertyChanged("ActiveEBTCard");
            }
        }

        /// <summary>
        /// Hook for the request body. Each Process*WebServiceRequest method calls it once per
        /// request, before the service call. The base returns empty parameters, and subclasses
        /// override it to add the fields that requestType needs. GetResponse may add further
        /// entries to the returned object.
        /// </summary>
        virtual public RequestParams AppendPayLoad(WebServiceRequestType requestType)
        {
            return new RequestParams();
        }            

        /// <summary>
        /// Runs one request that returns an object array. It builds the parameters, calls
        /// GetResponse and turns failures into dialogs. It returns the array on success, null for
        /// the allowed-empty types below, and null after any caught exception, so callers must
        /// check for null. Dialogs are started through async void methods, so this method returns
        /// before the user answers them.
        /// </summary>
        public async Task<object[]> ProcessWebServiceRequest(WebServiceRequestType requestType)
        {  
            // The analytics-status, app-version and portal-link requests leave IsBusy untouched at
            // the start, so they do not grey out bound buttons. The finally block still sets
            // IsBusy to false when they finish.
            if (!((requestType == WebServiceRequestType.GETANALYTICSSTATUSES) || (requestType == WebServiceRequestType.GETAPPVERSION) || (requestType == Enums.WebServiceRequestType.GetTeleRALRIVELPortalLink)))
            {
                this.IsBusy = true;
            }
            RequestParams param = AppendPayLoad(requestType);
            Object[] response = null;
            try
            {
                // GetResponse picks the service method by request type. If the service throws,
                // control goes to the catch blocks below with response still null.
                response = await GetResponse(requestType, param);

                // A null response is returned as is for the listed types, which may have no data.
                // For any other type, such as MYPROFILE, it becomes a WCCNotAvailableException
                // carrying EmptyResponseMessage's text. The catch below then turns it into an
                // error dialog with Try again.
                if (response == null &&
                         (requestType != WebServiceRequestType.CURRENTMONTHBENEFITS &&
                        requestType != WebServiceRequestType.GETANALYTICSSTATUSES &&
                        requestType != WebServiceRequestType.GETBROADCASTMESSAGES &&
                        requestType != WebServiceRequestType.GETEDUCATIONALMESSAGES &&
                        requestType != WebServiceRequestType.MYBENEFITSBYMONTH &&
                        requestType != WebServiceRequestType.MYBENEFITSMONTHS &&
                        requestType != WebServiceRequestType.MYNEXTAPPOINTMENT &&
                        requestType != WebServiceRequestType.UPCSCAN &&
                        requestType != WebServiceRequestType.UPCSTATUS &&
                        requestType != WebServiceRequestType.UPCSUBMIT &&
                        requestType != WebServiceRequestType.GETAPPVERSION &&
                        requestType != WebServiceRequestType.GETFILTERPARAMS &&
                        requestType != WebServiceRequestType.GETLESSIONS &&
                        requestType != WebServiceRequestType.GETSLIDE &&
                        requestType != WebServiceRequestType.GETNERESOURCES &&
                        requestType != WebServiceRequestType.VALIDATEUSER &&
                        requestType != WebServiceRequestType.SUBMITFEEDBACK &&
                        requestType != WebServiceRequestType.GETLESSON &&
                        requestType != WebServiceRequestType.VALIDATEOTP &&
                        requestType != WebServiceRequestType.RESENDOTP &&
                        requestType != WebServiceRequestType.ADDACCOUNT &&
                        requestType != WebServiceRequestType.ALLACCOUNT &&
                        requestType != WebServiceRequestType.MANAGEACCOUNT &&
                        requestType != WebServiceRequestType.VERIFYACCOUNT &&
                        requestType != WebServiceRequestType.SELECTACCOUNT &&
                        requestType != WebServiceRequestType.RESOURCELINKS &&
                        requestType != WebServiceRequestType.UPLOADDOCUMENT &&
                        requestType != WebServiceRequestType.MYNEXTAPPOINTMENTINFO &&
                        requestType != WebServiceRequestType.GetVersionInformation &&
                        requestType != WebServiceRequestType.GetVersionTitlesIcons &&
                        requestType != WebServiceRequestType.GetTeleRALRIVELPortalLink))
                {
                    // Thrown inside the same try, so the WCCNotAvailableException handler of this
                    // method catches it.
                    throw new WCCNotAvailableException(EmptyResponseMessage(requestType));

                }
                else
                {
                    return response;
                }

            }
            catch (WCCLoginException ex)
            {
                // Login failures show the session-expired dialog unless the request was for
                // educational messages or the dialog is already up. The text is the expired
                // message, a period, then the localized Please and Try again words. The dialog
                // ends by logging the user out.
                _error = ex;

                if ((WebServiceRequestType.GETEDUCATIONALMESSAGES != requestType) && (!IsLogoutDialogueShown))
                {
                    IsLogoutDialogueShown = true;
                    ShowSessionError(this._iMessages.TextForLoginSessionExpired + ". " + BaseConfiguration.TextPlease[BaseConfiguration.LangNum] + " " + BaseConfiguration.TextTryAgain[BaseConfiguration.LangNum]);

                }
            }
            catch (WCCInvalidResponseException ex)
            {
                _error = ex;

                // Account, OTP and account-verification failures pass the server's message to the
                // virtual ShowError(string), which shows nothing unless a subclass overrides it.
                // Sign-up failures show nothing. Every other type is handled as an expired
                // session.
                if ((WebServiceRequestType.ADDACCOUNT == requestType) ||
                    (WebServiceRequestType.VALIDATEOTP == requestType) ||
                    (WebServiceRequestType.VERIFYACCOUNT == requestType))
                {

                    ShowError(ex.Message);
                }
                else if (((WebServiceRequestType.SIGNUP != requestType)) && (!IsLogoutDialogueShown))
                {
                    IsLogoutDialogueShown = true;
                    ShowSessionError(this._iMessages.TextForLoginSessionExpired + ". " + BaseConfiguration.TextPlease[BaseConfiguration.LangNum] + " " + BaseConfiguration.TextTryAgain[BaseConfiguration.LangNum]);
                }
            }
            catch (WCCSessionException ex)
            {
                _error = ex;

                // Session failures on sign-up or broadcast-message requests are only recorded. All
                // others get the single session-expired dialog.
                if ((WebServiceRequestType.SIGNUP != requestType) && (WebServiceRequestType.GETBROADCASTMESSAGES != requestType) && (!IsLogoutDialogueShown))
                {
                    IsLogoutDialogueShown = true;
                    ShowSessionError(this._iMessages.TextForLoginSessionExpired + ". " + BaseConfiguration.TextPlease[BaseConfiguration.LangNum] + " " + BaseConfiguration.TextTryAgain[BaseConfiguration.LangNum]);

                }
            }
            catch (WCCInternetException ex)
            {
                _error = ex;
                // Shows the error with Try again; ShowError maps the request type to its retry
                // hook.
                ShowError(requestType, ExceptionType.WCCInternetException);
            }
            catch (WCCNotAvailableException ex)
            {
                _error = ex;
                ShowError(requestType, ExceptionType.WCCNotAvailableException);
            }
            catch (FormatException ex)
            {
                // Format exceptions and unclassified exceptions are only recorded in _error. No
                // dialog appears and the caller gets null.
                _error = ex;
            }
            catch (WCCServiceException ex)
            {
                _error = ex;
                ShowError(requestType, ExceptionType.WCCServiceException);
            }
            catch (Exception ex)
            {
                _error = ex;
            }
            finally
            {
                // Runs on every exit path, including the return inside the try, so a thrown
                // exception cannot leave IsBusy stuck at true.
                this.IsBusy = false;
            }

            this.IsBusy = false;
            return response;
        }

        /// <summary>
        /// Same pipeline as ProcessWebServiceRequest, but for requests that return a MobileUser.
        /// IsBusy is set for every type. It has no dedicated handlers for invalid-response, session
        /// or internet exceptions; those reach the first catch whose type matches, at the latest
        /// the general one, and produce a null result.
        /// </summary>
        public async Task<MobileUser> ProcessUserWebServiceRequest(WebServiceRequestType requestType)
        {
            this.IsBusy = true;
            RequestParams param = AppendPayLoad(requestType);
            MobileUser response = null;
            try
            {
                response = await GetUserResponse(requestType, param);

                // GetUserResponse returns null for any type outside its switch. VALIDATEUSER is
                // returned as null without an error; any other null result raises the
                // not-available error and its dialog.
                if ((response == null) && (requestType != WebServiceRequestType.VALIDATEUSER))
                {
                    throw new WCCNotAvailableException(EmptyResponseMessage(requestType));

                }
                else
                {
                    return response;
                }
            }
            catch (WCCLoginException ex)
            {
                _error = ex;

                if ((WebServiceRequestType.GETEDUCATIONALMESSAGES != requestType) && (!IsLogoutDialogueShown))
                {
                    IsLogoutDialogueShown = true;
                    ShowSessionError(this._iMessages.TextForLoginSessionExpired + ". " + BaseConfiguration.TextPlease[BaseConfiguration.LangNum] + " " + BaseConfiguration.TextTryAgain[BaseConfiguration.LangNum]);
                }
            }
            catch (WCCNotAvailableException ex)
            {
                _error = ex;
                ShowError(requestType, ExceptionType.WCCNotAvailableException);
            }
            catch (FormatException ex)
            {
                _error = ex;
            }
            catch (WCCServiceException ex)
            {
                _error = ex;
                ShowError(requestType, ExceptionType.WCCServiceException);
            }
            catch (Exception ex)
            {
                _error = ex;
            }
            finally
            {
                IsBusy = false;
            }

            this.IsBusy = false;
            return response;
        }

        /// <summary>
        /// Same pipeline for requests that return a WebServiceResponse. A null result counts as not
        /// available for every request type, so the caller gets null plus an error dialog.
        /// </summary>
        public async Task<WebServiceResponse> ProcessUpdateWebServiceRequest(WebServiceRequestType requestType)
        {
            this.IsBusy = true;
            RequestParams param = AppendPayLoad(requestType);
            WebServiceResponse response = null;
            try
            {
                response = await GetUpdateResponse(requestType, param);

                if (response == null)
                {
                    throw new WCCNotAvailableException(EmptyResponseMessage(requestType));

                }
                else
                {
                    return response;
                }
            }
            catch (WCCLoginException ex)
            {
                _error = ex;

                if ((WebServiceRequestType.GETEDUCATIONALMESSAGES != requestType) && (!IsLogoutDialogueShown))
                {
                    IsLogoutDialogueShown = true;
                    ShowSessionError(this._iMessages.TextForLoginSessionExpired + ". " + BaseConfiguration.TextPlease[BaseConfiguration.LangNum] + " " + BaseConfiguration.TextTryAgain[BaseConfiguration.LangNum]);
                }
            }
            catch (WCCNotAvailableException ex)
            {
                _error = ex;
                ShowError(requestType, ExceptionType.WCCNotAvailableException);
            }
            catch (FormatException ex)
            {
                _error = ex;
            }
            catch (WCCServiceException ex)
            {
                _error = ex;
                ShowError(requestType, ExceptionType.WCCServiceException);
            }
            catch (Exception ex)
            {
                _error = ex;
            }
            finally
            {
                IsBusy = false;
            }

            this.IsBusy = false;
            return response;
        }

        /// <summary>
        /// Maps the three user-returning request types to their service calls, passing the
        /// operation name the service expects. Any other type yields null.
        /// </summary>
        private async Task<MobileUser> GetUserResponse(WebServiceRequestType requestType, RequestParams param)
        {
            MobileUser response = null;
            switch (requestType)
            {                
                case WebServiceRequestType.CHANGEPASSWORD:
                    response = await _webservice.ChangePassword(param, "ChangePassword");
                    break;
                case WebServiceRequestType.VERIFYACCOUNT:
                    response = await _webservice.VerifyAccount(param, "VerifyAccount");
                    break;
                case WebServiceRequestType.SIGNUP:
                    response = await _webservice.Signup(param, "Signup");
                    break;
            }
            return response;
        }
        private async Task<WebServiceResponse> GetUpdateResponse(WebServiceRequestType requestType, RequestParams param)
        {
            switch (requestType)
            {
                
            }
            return null;
        }

        /// <summary>
        /// Sends a request type to its service method together with an operation name string. Any
        /// type without a case, such as SIGNUP, yields null. Educational and broadcast messages
        /// both go to GetBroadcastMessages with the same name, and the two version types share
        /// GetVersionInformation.
        /// </summary>
        private async Task<Object[]> GetResponse(WebServiceRequestType requestType, RequestParams param)
        {
            Object[] response = null;
            switch (requestType)
            {
                
                case WebServiceRequestType.MYNEXTAPPOINTMENT:                    
                    response = await _webservice.GetNextAppointment(param, "GetNextAppointment");
                    break;
                case WebServiceRequestType.GETEDUCATIONALMESSAGES:
                    response = await _webservice.GetBroadcastMessages(param, "GetBroadcastMsgs");
                    break;
                case WebServiceRequestType.MYBENEFITSBYMONTH:
                    response = await _webservice.GetBenefitsForMonth(param, "GetFutureBenefits");
                    break;
                case WebServiceRequestType.CURRENTMONTHBENEFITS:
                    response = await _webservice.GetCurrentMonthBenefits(param, "GetCurrentBenefits");
                    break;
                case WebServiceRequestType.MYBENEFITSMONTHS:
                    response = await _webservice.GetBenefitMonths(param, "GetFutureBenefitList");
                    break;
                case WebServiceRequestType.UPCSTATUS:
                    response = await _webservice.GetBenefitForUPC(param, "UPCLookup");
                    break;
                case WebServiceRequestType.VALIDATEUSER:
                    response = await _webservice.ValidateUser(param, "ValidateUser");
                    break;
                case WebServiceRequestType.MYPROFILE:
                    response = await _webservice.GetFamilyInformation(param, "GetBasicFamilyInfo");
                    break;
                case WebServiceRequestType.GETBROADCASTMESSAGES:
                    response = await _webservice.GetBroadcastMessages(param, "GetBroadcastMsgs");
                    break;
                case WebServiceRequestType.GETANALYTICSSTATUSES:
                    // AppendPayLoad can be overridden to return null, so a fresh RequestParams is
                    // created before the ParamName entry with value "%" is added. The same guard
                    // is used for the app-version and filter requests.
                    if (param == null)
                    {
                        param = new RequestParams();
                    }
                    param.Add("ParamName", "%");
                    response = await _webservice.GetApplicationConfigurationParameters(param, "GetSParamValue");
                    break;
                case WebServiceRequestType.UPCSTATUS1:
                    response = await _webservice.GetUPCStatus(param, "UPCLookupStatus");
                    break;
                case WebServiceRequestType.UPCSUBMIT:
                    response = await _webservice.UPCSubmit(param, "UPCSubmit");
                    break;
                case WebServiceRequestType.GETAPPVERSION:
                    if (param == null)
                    {
                        param = new RequestParams();
                    }
                    param.Add("ParamName", "%");
                    response = await _webservice.GetAppVersion(param, "GetAppVersion");
                    break;
                case WebServiceRequestType.GETFILTERPARAMS:
                    if (param == null)
                    {
                        param = new RequestParams();
                    }
                    // Adds the language code picked from LangCodeList by the current LangNum.
                    param.Add("Language",BaseConfiguration.LangCodeList[BaseConfiguration.LangNum]);
                    response = await _webservice.GetFilterParams(param, "GetFilterParams");
                    break;
                case WebServiceRequestType.SUBMITFEEDBACK:
                    response = await _webservice.SubmitFeedback(param, "SubmitFeedback");
                    break;
                case WebServiceRequestType.ADDACCOUNT:
                    response = await _webservice.AddAccount(param, "AddAccount");
                    break;
                case WebServiceRequestType.ALLACCOUNT:
                    response = await _webservice.AllAccounts(param, "AllAccounts");
                    break;
                case WebServiceRequestType.VALIDATEOTP:
                    response = await _webservice.ValidateOTP(param, "ValidateOTP");
                    break;
                case WebServiceRequestType.RESENDOTP:
                    response = await _webservice.ResendOTP(param, "ResendOTP");
                    break;
                case WebServiceRequestType.MANAGEACCOUNT:
                    response = await _webservice.ManageAccount(param, "ManageAccount");
                    break;
                case WebServiceRequestType.SELECTACCOUNT:
                    response = await _webservice.SelectAccount(param, "SelectAccount");
                    break;
                case WebServiceRequestType.RESOURCELINKS:
                    response = await _webservice.GetResourceLinks(param, "GetResourceLinks");
                    break;
                case WebServiceRequestType.UPLOADDOCUMENT:
                    response = await _webservice.DocumentSubmit(param, "UploadClientDoc");
                    break;
                case WebServiceRequestType.MYNEXTAPPOINTMENTINFO:
                    response = await _webservice.GetNextAppointmentInfo(param, "GetNextAppointmentInfo");
                    break;
                // Both version request types fall through to the same service call and operation
                // name.
                case WebServiceRequestType.GetVersionTitlesIcons:
                case WebServiceRequestType.GetVersionInformation:
                        response = await _webservice.GetVersionInformation(param, "GetVersionInformation");
                    break;
                //TeleRALRIVEL
                case WebServiceRequestType.GetTeleRALRIVELPortalLink:
                    // Uses the same operation name as the analytics-status request, but through a
                    // different service method.
                    response = await _webservice.GetTeleRALRIVELPortalLink(param, "GetSParamValue");
                    break;
            }

            return response;
        }


        /// <summary>
        /// Returns the localized text for the not-available error raised on an empty response. Only
        /// the listed types have text; any other type gets null. Both benefit types share one
        /// message, and VALIDATEUSER joins three localized words with single spaces.
        /// </summary>
        private string EmptyResponseMessage(WebServiceRequestType requestType)
        {
            string message = null;

            switch (requestType)
            {
                
                case WebServiceRequestType.MYNEXTAPPOINTMENT:
                    message = BaseConfiguration.TextYourNextAppointmentIsNotAvailable[BaseConfiguration.LangNum];
                    break;
                case WebServiceRequestType.GETEDUCATIONALMESSAGES:
                    message = BaseConfiguration.TextEducationalMessagesAreNotAvailable[BaseConfiguration.LangNum];
                    break;
                case WebServiceRequestType.MYBENEFITSBYMONTH:
                    message = BaseConfiguration.TextBenefitsAreNotAvailable[BaseConfiguration.LangNum];
                    break;
                case WebServiceRequestType.CURRENTMONTHBENEFITS:
                    message = BaseConfiguration.TextBenefitsAreNotAvailable[BaseConfiguration.LangNum];
                    break;
                case WebServiceRequestType.MYBENEFITSMONTHS:
                    message = BaseConfiguration.TextFutureBenefitMonthsAreNotAvailable[BaseConfiguration.LangNum];
                    break;
                case WebServiceRequestType.UPCSTATUS:
                    message = BaseConfiguration.TextNotEligibleItem[BaseConfiguration.LangNum];
                    break;
                case WebServiceRequestType.VALIDATEUSER:
                    message = BaseConfiguration.TextPlease[BaseConfiguration.LangNum] + " " + BaseConfiguration.Textenter[BaseConfiguration.LangNum] + " " + BaseConfiguration.TextValidUserDetails[BaseConfiguration.LangNum];
                    break;
                case WebServiceRequestType.CHANGEPASSWORD:
                    message = BaseConfiguration.TextChangePasswordIsUnsuccessful[BaseConfiguration.LangNum];
                    break;
            }

            return message;
        }
        /// <summary>
        /// Shows the stored error with Try again and Cancel. When the dialog returns true, it calls
        /// the virtual reload hook mapped to requestType so the subclass can issue the request
        /// again. It does nothing if _error is already null or if a dialog for the same exception
        /// type is open. As async void it cannot be awaited, so the calling request method has
        /// normally returned null already.
        /// </summary>
        public async void ShowError(WebServiceRequestType requestType, ExceptionType type)
        {
            if (_error == null)
                return;

            if (IsShowingErrorForType[type])
                return;

            // Set before the await, so a second failure of the same type that arrives while the
            // dialog is open is dropped. The flag is cleared after the dialog closes.
            IsShowingErrorForType[type] = true;

            var result = await _dialogProvider.DisplayAlert(_error.Message, "", BaseConfiguration.TextTryAgain[BaseConfiguration.LangNum], BaseConfiguration.TextCancel[BaseConfiguration.LangNum]);
            IsShowingErrorForType[type] = false;

            // Cleared before the retry, so the retried request's failure, if any, is stored in an
            // empty slot.
            _error = null;
            if (result)
            {
                // Types without a case, such as MYPROFILE, just close the dialog. Some hooks
                // differ in name from their type: ADDEBTCARD retries through AddAccount and
                // ADDACCOUNT through VerifyOTP.
                switch (requestType)
                {
					case WebServiceRequestType.MYNEXTAPPOINTMENT:
                        GetNextAppointment();
                        break;
					case WebServiceRequestType.MYBENEFITSBYMONTH:
                        GetMonthBenefits();
                        break;
                    case WebServiceRequestType.CURRENTMONTHBENEFITS:
                        GetMonthBenefits();
                        break;
					case WebServiceRequestType.GETEDUCATIONALMESSAGES:
                        GetEducationalMessages();
                        break;
					case WebServiceRequestType.UPCSTATUS:
                        UPCLookUp();
                        break;
					case WebServiceRequestType.GETBROADCASTMESSAGES:
                        GetBroadcastMessages();
                        break;
                    case WebServiceRequestType.VALIDATEUSER:
                        ValidateUser();
                        break;
					case WebServiceRequestType.GETANALYTICSSTATUSES:
                        GetAnalyticsStatuses();
                        break;
                    case WebServiceRequestType.UPCSUBMIT:
                        UPCSubmit();
                        break;
                    case WebServiceRequestType.GETLESSIONS:
                        GetLessons();
                        break;
                    case WebServiceRequestType.GETSLIDE:
                        GetSlide();
                        break;
                    case WebServiceRequestType.GETNERESOURCES:
                        GetNEResources();
                        break;
                    case WebServiceRequestType.SUBMITFEEDBACK:
                        SubmitFeedback();
                        break;
                    case WebServiceRequestType.GETLESSON:
                        GetLesson();
                        break;
                    case WebServiceRequestType.ADDEBTCARD:
                        AddAccount();
                        break;
                    case WebServiceRequestType.ADDACCOUNT:
                        VerifyOTP();
                        break;
                    case WebServiceRequestType.RESOURCELINKS:
                        GetResourceLinks();
                        break;
                    case WebServiceRequestType.MYNEXTAPPOINTMENTINFO:
                        GetNextAppointmentInfo();
                        break;
                    case WebServiceRequestType.GetVersionInformation:
                    case WebServiceRequestType.GetVersionTitlesIcons:
                        GetVersionInformation();
                        break;
                    //TeleRALRIVEL
                    case WebServiceRequestType.GetTeleRALRIVELPortalLink:
                        GetTeleRALRIVELPortalLink();
                        break;
                }
            }
        }

        /// <summary>
        /// Shows the stored error with Try again and Cancel, but ignores the choice and calls no
        /// hook. It only clears _error afterwards.
        /// </summary>
        public async void FacebookShowError()
        {
            if (_error == null)
                return;

            await _dialogProvider.DisplayAlert(_error.Message, "", BaseConfiguration.TextTryAgain[BaseConfiguration.LangNum], BaseConfiguration.TextCancel[BaseConfiguration.LangNum]);
          
            _error = null;
        }
        /// <summary>
        /// Shows a caller-supplied message under the localized Error title with one OK button; a
        /// null message shows nothing. It also clears _error, which drops any error not yet shown.
        /// </summary>
        public async void ShowValidationError(string message)
        {
            if (message == null)
                return;

            await _dialogProvider.DisplayAlert(BaseConfiguration.TextError[BaseConfiguration.LangNum], message, BaseConfiguration.TextOK[BaseConfiguration.LangNum]);
          
            _error = null;
        }
        /// <summary>
        /// Last step of the session-expired flow. After the user presses OK, it clears _error,
        /// reopens the IsLogoutDialogueShown guard and calls OnSessionExpire to log out and go to
        /// the default menu. A null message returns before any of this happens.
        /// </summary>
        public async void ShowSessionError(string message)
        {
            if (message == null)
                return;

            await _dialogProvider.DisplayAlert( BaseConfiguration.TextError[BaseConfiguration.LangNum], message, BaseConfiguration.TextOK[BaseConfiguration.LangNum]);

            _error = null;
            IsLogoutDialogueShown = false;

            OnSessionExpire();
        }

        /// <summary>
        /// Shows a localized dialog whose title depends on the alert type. UPDATE is the only
        /// dialog whose answer is read; a false answer opens the store. FORCEUPDATE opens the store
        /// after OK and first marks a logged-in user as logged out. For example, UPDATE answered
        /// false leads to OnUpdateButtonClick.
        /// </summary>
        public async void ShowAlert(string message,AlertType type)
        {
            bool result = true;
            switch (type)
            {
                case AlertType.INFO:
                    await _dialogProvider.DisplayAlert(BaseConfiguration.TextInfo[BaseConfiguration.LangNum], message, BaseConfiguration.TextOK[BaseConfiguration.LangNum]);
                    break;
                case AlertType.ERROR:
                    await _dialogProvider.DisplayAlert(BaseConfiguration.TextError[BaseConfiguration.LangNum], message, BaseConfiguration.TextOK[BaseConfiguration.LangNum]);
                    break;
                case AlertType.SUCCESS:
                    await _dialogProvider.DisplayAlert(BaseConfiguration.TextSuccess[BaseConfiguration.LangNum], message, BaseConfiguration.TextOK[BaseConfiguration.LangNum]);
                    break;
                case AlertType.FAILURE:
                    await _dialogProvider.DisplayAlert(BaseConfiguration.TextFailure[BaseConfiguration.LangNum], message, BaseConfiguration.TextOK[BaseConfiguration.LangNum]);
                    break;
                case AlertType.UPDATE:
                    result = await _dialogProvider.DisplayAlert(BaseConfiguration.TextNewVersionAvailable[BaseConfiguration.LangNum], message,BaseConfiguration.TextRemindMeLater[BaseConfiguration.LangNum], BaseConfiguration.TextUpdate[BaseConfiguration.LangNum]);
                    break;
                case AlertType.FORCEUPDATE:
                    await _dialogProvider.DisplayAlert(BaseConfiguration.TextNotSupportedAppVersionTitle[BaseConfiguration.LangNum], message, BaseConfiguration.TextUpdate[BaseConfiguration.LangNum]);
                    break;
            }
            // result starts as true, so only the UPDATE dialog can make it false. Every other type
            // except FORCEUPDATE skips the store.
            if ((type == AlertType.UPDATE && result == false) || type == AlertType.FORCEUPDATE)
            {
                // Login state is cleared only for the forced update; an optional update keeps the
                // user signed in.
                if (_iAppContext.IsLoggedIn && type == AlertType.FORCEUPDATE)
                {
                    _iAppContext.IsLoggedIn = false;
                }
                OnUpdateButtonClick();
            }
        }

        /// <summary>
        /// Logs the click using the first TextAppointments entry as the title, whatever LangNum is.
        /// It then opens the store link for the current platform from IConfiguration. Platforms
        /// other than iOS and Android open nothing.
        /// </summary>
        private async void OnUpdateButtonClick()
        {
            _iAnalyticsReport.LogMethodEvent(BaseConfiguration.TextAppointments[0], "OnUpdateAppVersionClick");
            IConfiguration iConfiguration = DependencyService.Get<IConfiguration>();
            if (Xamarin.Essentials.DeviceInfo.Platform == DevicePlatform.iOS)
            {
                await OpenLinkWithFallbackAsync(iConfiguration.iTunesAppStoreURL);
            }
            else
            {
                if (Xamarin.Essentials.DeviceInfo.Platform == DevicePlatform.Android)
                {
                    await OpenLinkWithFallbackAsync(iConfiguration.GooglePlayStoreURL);
                }
            }
        }

        /// <summary>
        /// Each read builds a new Command, so a binding gets a fresh instance every time it reads
        /// the property.
        /// </summary>
        public ICommand PasswordHintCommand
        {
            get
            {
                return new Command(() =>
                {
                    OnPasswordHintPress();
                });
                
            }
        }

        /// <summary>
        /// Shows the localized password rules as an INFO alert with a single OK button.
        /// </summary>
        public void OnPasswordHintPress()
        {
            ShowAlert(BaseConfiguration.TextYourPasswordMustHave[BaseConfiguration.LangNum], AlertType.INFO);
        }

        //NOTE These methods are overridden
        virtual public void GetNextAppointment()
        {
        }
        /// <summary>
        /// Empty retry hooks. ShowError calls the one mapped to a request type when the user picks
        /// Try again, so a subclass must override the hooks for its requests for Try again to do
        /// anything. Some hooks, such as this one, are not called anywhere in this class.
        /// </summary>
        virtual public void GetFutureAppointment()
        {
        }
        virtual public void GetEducationalMessages()
        {
        }
        virtual public void GetMonthBenefits()
        {
        }
        virtual public void GetBenefitMonths()
        {
        }
        virtual public void GetProfileInfo()
        {
        }
        virtual public void UPCLookUp()
        {
        }
        virtual public void ValidateUser()
        {
        }
        virtual public void ChangePassword()
        {
        }
        virtual public void GetBroadcastMessages()
        {
        }
        virtual public void GetLessons()
        {
        }
        virtual public void GetSlide()
        {
        }
        virtual public void GetNEResources()
        {
        }
        virtual public void GetUnreadNotificationNumber()
        {
        }
        virtual public void UpdatePushAndDeviceInfo()
        {
        }
        virtual public void GetNotifications()
        {
        }
        virtual public void GetAnalyticsStatuses()
        {
        }
        virtual public void UPCSubmit()
        {
        }
        virtual public void SubmitFeedback()
        {
        }
        virtual public void GetLesson()
        {
        }
        virtual public void AddAccount()
        {
        }
        virtual public void VerifyOTP()
        {
        }
        virtual public void GetEBTCards()
        {
        }       
        virtual public void VerifyAccount()
        {
        }
        virtual public void Save()
        {
        }
        virtual public void GetResourceLinks()
        {
        }
        virtual public void GetNextAppointmentInfo()
        {
        }
        virtual public void GetVersionInformation()
        {
        }
        virtual public void GetTeleRALRIVELPortalLink()
        {
        }
        /// <summary>
        /// Receives the server message for failed account, OTP and verification requests. The base
        /// ignores it, so no dialog appears unless a subclass overrides it.
        /// </summary>
        virtual protected void ShowError(string message)
        {

        }
        /// <summary>
        /// Empty hook that subclasses override. As async void, callers cannot await it.
        /// </summary>
        virtual public async void ShowPartialScanAlertAsync()
        {

        }

        /// <summary>
        /// Fetches the app-version parameters without setting IsBusy, copies the four known ones
        /// into IConfiguration and stamps the check time. It then shows at most one alert: a forced
        /// update if the minimum-version check fails, otherwise an optional update if a newer
        /// version exists. A failed request returns null and leaves the configuration and timestamp
        /// untouched.
        /// </summary>
        public async Task VersionRefreshAsync()
        {
            // The cast needs the service to have produced an actual MobileSParams array. An object
            // array of another runtime type would throw InvalidCastException here, outside the
            // request's error handling.
            MobileSParams[] config = (MobileSParams[])await ProcessWebServiceRequest(WebServiceRequestType.GETAPPVERSION);
            if (config != null)
            {
                IConfiguration iConfiguration = DependencyService.Get<IConfiguration>();
                foreach (var sParam in config)
                {
                    switch (sParam.SParamName)
                    {
                        case "MobileAppVersionMinimumSupp":
                            iConfiguration.WebServiceMinimumSupportedAppVersion = sParam.SParamValue;
                            break;
                        case "MobileAppVersionLatestAvail":
                            iConfiguration.WebServiceLatestSupportedAppVersion = sParam.SParamValue;
                            break;
                        case "MobileAppVersionEnableUpdate":
                            // Only the exact string "1" enables the flag; "0", "true" or " 1"
                            // disable it. Parameter names not listed here are ignored.
                            iConfiguration.EnableAppVersionUpdate = sParam.SParamValue.Equals("1");
                            break;
                        case "MobileAppVersionEnableRating":
                            iConfiguration.EnableAppReview = sParam.SParamValue.Equals("1");
                            break;
                    }
                }
                // Local time, written only when the parameters arrived.
                iConfiguration.LastCheckedApplicationVersionDate = DateTime.Now;

                // The minimum check runs first, so an unsupported version gets only the forced
                // update, even when a newer version is also available.
                if (!ApplicationVerionValidator.IsMinimumSupported())
                {
                    ShowAlert(BaseConfiguration.TextNotSupportedAppVersionMessage[BaseConfiguration.LangNum], AlertType.FORCEUPDATE);
                }
                else if (ApplicationVerionValidator.IsLatestVersionAvailable())
                {
                    ShowAlert(BaseConfiguration.TextThereIsNewVersionAvailable[BaseConfiguration.LangNum], AlertType.UPDATE);
                }
            }
            
        }

        /// <summary>
        /// Rebuilds the masked active-card text from the session singleton, then may switch to the
        /// What's New screen instead of finishing.
        /// </summary>
        virtual public void refresh()
        {

            IConfiguration iConfiguration = DependencyService.Get<IConfiguration>();

            if (!string.IsNullOrEmpty(CurrentUserSingleton.sessionActiveEBTCard))
            {
                // A missing nickname becomes an empty string, so the text starts directly with the
                // parenthesis.
                var cardNickname = string.IsNullOrEmpty(CurrentUserSingleton.sessionActiveEBTCardNickName) ? "" : CurrentUserSingleton.sessionActiveEBTCardNickName;

                // Keeps the characters from index 12 on, placed after twelve asterisks. A
                // 16-character number ending in 3456 with nickname Main gives
                // Main(************3456). A value shorter than 12 characters makes Substring throw
                // ArgumentOutOfRangeException.
                ActiveEBTCard = cardNickname + "(************" + CurrentUserSingleton.sessionActiveEBTCard.Substring(12) + ")";
            }

            // Shows What's New once: the flag marks it as showing until its Continue clears it, and
            // returns early so the rest of refresh does not run.
            if (ApplicationVerionValidator.isWhatsNewCheck() && !iConfiguration.IsShowingWhatsNEW)
            {
                iConfiguration.IsShowingWhatsNEW = true;
                ShowWhatsNewScreen();
                return;
            }

            if(_iAnalyticsReport.AnalyticsCrashReportStatus && _iAnalyticsReport.AnalyticsScreenReportStatus)
            {
            
            }
        }

        /// <summary>
        /// Resolves IConfiguration when the getter runs and captures it in a new Command each time.
        /// The text is looked up by LangNum only when the command executes.
        /// </summary>
        public ICommand ShowInfoTextCommand
        {
            get
            {
               
                IConfiguration config = DependencyService.Get<IConfiguration>();
                return new Command(() =>
                {
                    ShowAlert(config.GetTextYourPasswordMustHave()[BaseConfiguration.LangNum], AlertType.INFO);
                });
            }
        }

        /// <summary>
        /// Asks the bootstrapper to rebuild the application, passing the current login state and
        /// true.
        /// </summary>
        protected async void ShowWhatsNewScreen()
        {
            IBootStrapper bootStrapper = DependencyService.Get<IBootStrapper>();
            bootStrapper.RebaseApplication(_iAppContext.IsLoggedIn,true);
        }

        /// <summary>
        /// Awaits navigation to the default menu page. As async void, callers cannot wait for it.
        /// </summary>
        protected async void DefaultMenuNavigation()
        {
            await _iAppContext.RootPage.NavigateToMenuPageAsync(_iAppContext.DefaultMenuType);
        }

        /// <summary>
        /// Launches a link through Xamarin.Essentials.Launcher, chosen by its prefix: http(s),
        /// tel:, mailto:, geo: or google.navigation:. Each branch first asks CanOpenAsync. If the
        /// system cannot handle the link, it shows an English alert with the scheme removed; for
        /// example, tel:123 gives Cannot dial 123. Prefix checks are case-sensitive. All exceptions
        /// are swallowed, including the one from a null link, so a failure is silent.
        /// </summary>
        public async Task OpenLinkWithFallbackAsync(string link)
        {
            try
            {
                if (link.StartsWith("http://") || link.StartsWith("https://"))
                {
                    if (await Xamarin.Essentials.Launcher.CanOpenAsync(link))
                        await Xamarin.Essentials.Launcher.OpenAsync(link);
                    else
                        await _dialogProvider.DisplayAlert("Error", "Cannot open " + link, "Ok");
                }
                else if (link.StartsWith("tel:"))
                {
                    if (await Xamarin.Essentials.Launcher.CanOpenAsync(link))
                        await Xamarin.Essentials.Launcher.OpenAsync(link);
                    else
                        await _dialogProvider.DisplayAlert("Error", "Cannot dial " + link.Replace("tel:", ""), "Ok");
                }
                else if (link.StartsWith("mailto:"))
                {
                    if (await Xamarin.Essentials.Launcher.CanOpenAsync(link))
                        await Xamarin.Essentials.Launcher.OpenAsync(link);
                    else
                        await _dialogProvider.DisplayAlert("Error", "Cannot open email " + link.Replace("mailto:", ""), "Ok");
                }
                else if (link.StartsWith("geo:") || link.StartsWith("google.navigation:"))
                {
                    if (await Xamarin.Essentials.Launcher.CanOpenAsync(link))
                    {
                        await Xamarin.Essentials.Launcher.OpenAsync(link);
                    }

                    else
                    {
                        // Both map prefixes are removed from the alert text.
                        await _dialogProvider.DisplayAlert("Error", "Cannot open directions for " + link.Replace("geo:", "").Replace("google.navigation:", ""), "Ok");
                    }
                }
                else
                {
                    // A link with no known prefix is never launched; it only gets an error alert.
                    await _dialogProvider.DisplayAlert("Error", "Cannot email " + link.Replace("mailto:", ""), "Ok");
                }
            }
            catch (Exception)
            {
            }
        }      
    }
}
