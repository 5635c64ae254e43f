/*
 * Holds app-wide session state, mostly as static fields that other code reads and writes directly,
 * plus one lazily created instance that owns the current MobileUser. Clearing that user also
 * resets ISecureStorage. pushActions turns push-action keys into menu targets for the alert view
 * model. CurrentLocation starts at a fixed default position, and the first read of Instance sets
 * that position again.
 */
using Core;
using Interfaces;
using Xamarin.Forms;
using ViewModels;
using Config;
using Xamarin.Forms.Maps;
using System.Collections.Generic;

namespace DraviRia.Extensions
{
    public class CurrentUserSingleton
    {
        private static CurrentUserSingleton instance;
		MobileUser _currentUser;


        public static string userToken;
		public static string email;
		public static string loginType;
		public static string password;
		public static string firstName;
		public static string lastName;
		public static string ebtCard;
        public static string nickName;
        public static string sessionActiveEBTCard ;
        public static string sessionActiveEBTCardNickName;
        public static bool isVerifyShow;
        public static bool isAppNavigatingFromBackground;
        public static string userLoginType;
		public static Enums.MenuType DefaultNavigationAfterLogin = Enums.MenuType.HOME;
		public static string selectedResourceLink;
		public static string selectedResourceTitle;
        public static string GeoAddress2;
        public static string GeoAddress;

        #region Locator Properties

        public static List<MobileBroadcastMessage> selectedBroadcastMessages;
		#endregion
        /// <summary>
        /// Keys are matched with the default case-sensitive string comparer, so "Benefit" finds
        /// nothing. In that case the alert view model falls back to HOME.
        /// </summary>
        public static Dictionary<string, Enums.MenuType> pushActions = new Dictionary<string, Enums.MenuType>
        {
            { "appointment", Enums.MenuType.MYAPPOINTMENTS},
            { "benefit", Enums.MenuType.MYBENEFITS },
            { "notification", Enums.MenuType.NOTIFICATIONS },
            { "clinics", Enums.MenuType.CLINICS },
            { "stores", Enums.MenuType.STORES },
            { "home", Enums.MenuType.HOME },
            { "resources", Enums.MenuType.WICRESOURCES }
        };
		public static List<MobileAllAccounts> ebtCards;
        public static bool isAccountRestricted;
		public static List<MobileAllAccounts> isVerify;
		public static List<string> verifyFailed;
        public static bool isRefreshMessages;
		public static Enums.UserLoginType CurrentLoginType;
        public static string CurrentLoginUserID;

		public static string CurrentLoginUserEmail;

        public static string SelectedSlideID;
        public static string PreviousSlideID;
        public static string SelectedExternalURL;
        public static bool isSlideRefresh;
        public static int VideoFixCount = 0;
        public static List<int> previousQuestionIDs;
        public static Position CurrentLocation = new Position(39.301935, -76.621234);
        public static bool IsLessonCompelted;
        public static bool IsEBTCardVerify;
        public static List<MobileAllAccounts> selectedEBTCard;
        public static string TribeFamilyID;
		/// <summary>
		/// Unlike most members here, BenefitPeriodDate and BackgroundImageSource2 belong to the
		/// instance, so code must reach them through Instance.
		/// </summary>
		public string BenefitPeriodDate;
        public static bool IsZeroRemainingBenefitAvailable;
        public ImageSource BackgroundImageSource2 { get; set; }
        public static string SelectedLessonID;


        private CurrentUserSingleton()
        {

        }

		public MobileUser CurrentUser
		{
			get
			{
				return _currentUser;
			}
			set
			{
				// Setting null resets secure storage before the field is cleared. Setting a
				// non-null user leaves storage untouched.
				if (value == null)
				{
					DependencyService.Get<ISecureStorage>().Reset();
				}
				_currentUser = value;
			}
		}


        /// <summary>
        /// Created on the first read and returned unchanged on every later read.
        /// </summary>
        public static CurrentUserSingleton Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new CurrentUserSingleton();
                    // Creating the instance sets the default again, overwriting any location
                    // assigned before that.
                    CurrentLocation = new Position(39.301935, -76.621234);
                }
                return instance;
            }
        }

    }
}
