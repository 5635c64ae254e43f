/*
 * Boots the Android side of the app: OnCreate measures the screen into shared static
 * configuration, clears secure storage when the installed version or build differs from the stored
 * one, derives web-service key strings from the package and application names, initialises the
 * plugins and loads the shared Forms app. A process-wide certificate callback checks HTTPS
 * servers, optionally against a stored public key. Notification taps come through OnNewIntent,
 * which maps the intent's push action to a menu and either sends it at once or keeps it for after
 * login.
 */
using System;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Content.PM;
using Android.Gms.Common;
using System.Text;
using Enums;

using Plugin.Media;
using Interfaces;
using Plugin.FirebasePushNotification;
using Plugin.Permissions;
using Application = Xamarin.Forms.Application;
using Xamarin.Forms;
using Rg.Plugins.Popup;
using ZXing.Mobile;
using Flurry.Analytics.Portable;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Crashes;
using DraviRia.Extensions;

namespace RALRIVEL.Droid
{
    /// <summary>
    /// Because screen size and orientation changes are declared as handled, they do not recreate
    /// the activity, so OnCreate and its storage check do not run again on rotation. SingleTop
    /// sends a new intent for the running top instance to OnNewIntent rather than starting a second
    /// instance.
    /// </summary>
    [Activity(Icon = "@drawable/icon", Theme = "@style/MainTheme", MainLauncher = true, ConfigurationChanges = Android.Content.PM.ConfigChanges.ScreenSize | Android.Content.PM.ConfigChanges.Orientation, ScreenOrientation = ScreenOrientation.Portrait, LaunchMode=Android.Content.PM.LaunchMode.SingleTop)]
    public class MainActivity : Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        #region Instance & Properties Declaration
        /// <summary>
        /// Static handle to the current instance, set in OnCreate only after base.OnCreate has run.
        /// </summary>
        public static Activity activity;
        const int RequestLocationId = 0;
        const string TAG = "MainActivity";

        readonly string[] PermissionsLocation = {
          Android.Manifest.Permission.AccessCoarseLocation,
          Android.Manifest.Permission.AccessFineLocation
        };
        #endregion


        #region Protected Methodss
        protected override void OnCreate(Bundle savedInstanceState)
        {
            // The theme and the two Forms layout resources are set before base.OnCreate, which is
            // where the base activity reads them.
            SetTheme(Resource.Style.MainTheme);
            
            TabLayoutResource = Resource.Layout.Tabbar;
            ToolbarResource = Resource.Layout.Toolbar;

            global::Config.BaseConfiguration.Content_Base = "file:///android_asset/" + "Content/";

            global::Config.BaseConfiguration.DevLang = Resources.Configuration.Locale.ToString();

            // Logo height is a share of the screen height in density-independent units: 1920 px at
            // density 3 is 640 dp, giving 160; 800 px at density 1.5 is about 533 dp, giving 64
            // with the 0.12 factor.
            if (Resources.DisplayMetrics.HeightPixels >= 1024)
                global::Config.BaseConfiguration.LogoImageHeight = (int)(Resources.DisplayMetrics.HeightPixels / Resources.DisplayMetrics.Density * 0.25);
            else
                global::Config.BaseConfiguration.LogoImageHeight = (int)(Resources.DisplayMetrics.HeightPixels / Resources.DisplayMetrics.Density * 0.12);

            global::Config.BaseConfiguration.DeviceHeight = (int)(Resources.DisplayMetrics.HeightPixels / Resources.DisplayMetrics.Density);
            global::Config.BaseConfiguration.DeviceWidth = (int)(Resources.DisplayMetrics.WidthPixels / Resources.DisplayMetrics.Density);

            base.OnCreate(savedInstanceState);
            activity = this;

            CrossMedia.Current.Initialize();
            Rg.Plugins.Popup.Popup.Init(this);
            Xamarin.Forms.Forms.Init(this, savedInstanceState);
            Xamarin.FormsMaps.Init(this, savedInstanceState);
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            // Replaces the callback for the whole process, so every ServicePointManager-based
            // HTTPS request from here on goes through OnValidateCertificate.
            System.Net.ServicePointManager.ServerCertificateValidationCallback = OnValidateCertificate;

            PackageManager pm = this.PackageManager;
            PackageInfo pi = pm.GetPackageInfo(this.PackageName, 0);


            var encryptionKey = PackageName.Replace(".sigma",".ixnetor");
            IConfiguration appconfig = DependencyService.Get<IConfiguration>();

            // Read before any RemoveAll below and written back afterwards if it was non-empty, so
            // a known push token is kept across the storage reset.
            var savedPushToken = appconfig.PushToken;


            // Secure storage is wiped when the stored version or build number is empty, when
            // either differs from the installed package, or when reading them throws; only an
            // exact match on both keeps it.
            try
            {
                if (!String.IsNullOrEmpty(appconfig.CurrentAppVersion))
                {
                    if (!String.IsNullOrEmpty(appconfig.CurrentAppBuildNumber))
                    {
                        if (!appconfig.CurrentAppVersion.Equals(pi.VersionName) || !(appconfig.CurrentAppBuildNumber.Equals(pi.VersionCode.ToString())))
                        {
                            Xamarin.Essentials.SecureStorage.RemoveAll();
                        }
                    }
                    else
                    {
                        Xamarin.Essentials.SecureStorage.RemoveAll();
                    }
                }
                else
                {
                    Xamarin.Essentials.SecureStorage.RemoveAll();
                }
            }
            catch (Exception)
            {
                Xamarin.Essentials.SecureStorage.RemoveAll();
            }


            appconfig.ApplicationBaseURL = "";
            appconfig.AppVersion = ApplicationContext.PackageManager.GetPackageInfo(ApplicationContext.PackageName, 0).VersionName;
            var applicationName = appconfig.ApplicationName.Replace(" ", string.Empty);
            // The three strings come from the same two inputs in different orders, each passed
            // through GenerateString; spaces are stripped from the application name first.
            appconfig.WebServiceAPIKey = GenerateString(encryptionKey + applicationName);
            global::Config.BaseConfiguration.WebServiceAPIPassPhrase = GenerateString(applicationName + encryptionKey);
            global::Config.BaseConfiguration.WebServiceAPISaltValue = GenerateString(applicationName);

            // Stored only after the comparison above, so the next launch compares against this
            // install's version and build.
            appconfig.CurrentAppVersion = pi.VersionName;
            appconfig.CurrentAppBuildNumber = pi.VersionCode.ToString();

            appconfig.AppVersion = pi.VersionName;

            if (!String.IsNullOrEmpty(savedPushToken))
            {
                appconfig.PushToken = savedPushToken;
            }

            var secureStorage = DependencyService.Get<ISecureStorage>();
            
            // Set only when empty; an existing value is never overwritten here.
            if (String.IsNullOrEmpty(appconfig.PreviousAppVersion))
            {
                appconfig.PreviousAppVersion = "1.7";
            }
            // Flurry analytics starts with a fixed user id and the package version name.
            AnalyticsApi.Init(this, appconfig.AnalyticsAndroidAPIKey);
            AnalyticsApi.SetUserId("BraviVel");
            AnalyticsApi.SetAppVersion(appconfig.AppVersion);
            AnalyticsApi.StartSession(this);

            if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                // The default channel names are only set on Android 8.0 and later, where
                // notifications need a channel.
                FirebasePushNotificationManager.DefaultNotificationChannelId = "FirebasePushNotificationChannel";
                FirebasePushNotificationManager.DefaultNotificationChannelName = "General";
            }

            FirebasePushNotificationManager.Initialize(this, false, true, true);
            global::Config.BaseConfiguration.DevHeight = Resources.DisplayMetrics.HeightPixels;
            global::Config.BaseConfiguration.DevWidth = Resources.DisplayMetrics.WidthPixels;
            global::Config.BaseConfiguration.DMDensity = Resources.DisplayMetrics.Density;
            global::Config.BaseConfiguration.DMScaledDensity = Resources.DisplayMetrics.ScaledDensity;

            // Scale is the pixel size relative to the reference size, corrected by 3.5 over the
            // scaled density; at a scaled density of 3.5 the correction is 1 and the scale is the
            // plain pixel ratio.
            global::Config.BaseConfiguration.ScaleHeight = (float)global::Config.BaseConfiguration.DevHeight / (float)global::Config.BaseConfiguration.StdHeightA * (3.5f / global::Config.BaseConfiguration.DMScaledDensity);
            global::Config.BaseConfiguration.ScaleWidth = (float)global::Config.BaseConfiguration.DevWidth / (float)global::Config.BaseConfiguration.StdWidthA * (3.5f / global::Config.BaseConfiguration.DMScaledDensity);
            global::Config.BaseThemeManager.SFSAndroid();

            LoadApplication(new MobileApp());

            AppCenter.Start("YOUR_APPCENTER_APP_SECRET",
            typeof(Crashes));

            Window.DecorView.Background = Resources.GetDrawable(Resource.Mipmap.SplashBackground);

            // Extras logging, the Play Services check and channel creation happen only when push
            // is enabled in the configuration.
            if (appconfig.EnablePushNotification)
            {
                if (this.Intent.Extras != null)
                {
                    foreach (string key in this.Intent.Extras.KeySet())
                    {
                        if (key != null)
                        {
                            string value = this.Intent.Extras.GetString(key);
                            Log.Debug(TAG, "Key: {0} Value: {1}", key, value);
                        }
                    }
                }

                IsPlayServicesAvailable();
                CreateNotificationChannel();
            }
        }

        /// <summary>
        /// Accepts or rejects a server certificate for the process-wide callback. While a key check
        /// is in progress, or when none is required, the normal chain result decides. Otherwise the
        /// certificate's public key string must equal the stored key; a match accepts even if the
        /// chain has errors and clears the required flag, so later connections fall back to the
        /// chain result. A null certificate gives a null key.
        /// </summary>
        static bool OnValidateCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            var publicKey = certificate?.GetPublicKeyString();

            if (global::Config.BaseConfiguration._publicKeyAuthenticationInProgress)
                return sslPolicyErrors == SslPolicyErrors.None;

            if (!global::Config.BaseConfiguration._publicKeyAuthenticationIsRequired)
                return sslPolicyErrors == SslPolicyErrors.None;

            if (global::Config.BaseConfiguration._publicKey == publicKey)
            {
                global::Config.BaseConfiguration._publicKeyAuthenticationIsRequired = false;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Swaps each character with the next in one forward pass, which carries the first
        /// character to the end and rotates the rest left by one. Characters arriving from even
        /// positions, and the carried first character, are uppercased. For example, "abcd" passes
        /// through "bAcd" and "bCAd" to give "bCdA". Empty or one-character input comes back
        /// unchanged.
        /// </summary>
        static string GenerateString(string input)
        {
            StringBuilder str = new StringBuilder();
            str.Append(input);
            int strLength = str.Length;
            for (int i = 0; i < strLength; i++)
            {
                int j = i + 1;
                if (j < strLength)
                {
                    char c = (i % 2 == 0) ? char.ToUpper(str[i]) : str[i];
                    str[i] = (j % 2 == 0) ? char.ToUpper(str[j]) : str[j];
                    str[j] = c;
                }
            }
            return str.ToString();
        }
        /// <summary>
        /// Results go to Xamarin.Essentials and the Permissions plugin so that their pending
        /// requests complete, then to the base activity.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode,
         string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            Plugin.Permissions.PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            // The menu choice is made before the Firebase plugin processes the same intent.
            NotificationClickedOn(intent);
            FirebasePushNotificationManager.ProcessIntent(this, intent, true);
        }

        /// <summary>
        /// Picks the menu to open from a tapped notification. An empty or missing pushAction gives
        /// NOTIFICATIONS; a known action gives its mapped menu; an unknown action leaves HOME. If
        /// the user is logged in, the choice is sent to subscribers of "PushAction" at once;
        /// otherwise it is kept in CurrentUserSingleton for after login.
        /// </summary>
        void NotificationClickedOn(Intent intent)
        {
            try
            {
                Bundle extras = intent.Extras;
                // If the intent has no extras, this throws, and the outer catch falls back to
                // NOTIFICATIONS.
                string pushAction = extras.GetString("pushAction");

                MenuType defaultNavigationAfterLogin = MenuType.HOME;

                if (string.IsNullOrEmpty(pushAction))
                {
                    defaultNavigationAfterLogin = MenuType.NOTIFICATIONS;

                }
                else
                {
                    if (CurrentUserSingleton.pushActions.TryGetValue(pushAction, out MenuType pushActionMenuType))
                    {
                        defaultNavigationAfterLogin = pushActionMenuType;

                        // A push that maps to NOTIFICATIONS or HOME clears the refresh-messages
                        // flag; other menus leave it as it is.
                        if (defaultNavigationAfterLogin == MenuType.NOTIFICATIONS || defaultNavigationAfterLogin == MenuType.HOME)
                        {
                            CurrentUserSingleton.isRefreshMessages = false;
                        }

                    }
                }

                try
                {
                    IAppContext mycontext = DependencyService.Get<IAppContext>();
                    bool isLoggedIn = false;
                    if (Application.Current.Properties.ContainsKey("isLoggedIn"))
                    {
                        // The stored value must be the string "1"; a value that is not a string
                        // makes the cast throw, and the inner catch falls back to NOTIFICATIONS.
                        isLoggedIn = (string)Application.Current.Properties["isLoggedIn"] == "1";
                    }

                    // Either the stored property or the app context's flag counts as logged in.
                    if (isLoggedIn || mycontext.IsLoggedIn)
                    {
                        MessagingCenter.Send("PushAction", "PushAction", defaultNavigationAfterLogin);
                    }
                    else
                    {
                        CurrentUserSingleton.DefaultNavigationAfterLogin = defaultNavigationAfterLogin;
                    }
                }
                catch (Exception ex)
                {
                    CurrentUserSingleton.DefaultNavigationAfterLogin = MenuType.NOTIFICATIONS;
                }

            }
            catch (Exception ex)
            {
                CurrentUserSingleton.DefaultNavigationAfterLogin = MenuType.NOTIFICATIONS;
            }
        }

        #endregion

        #region Instance & Properties Declarations

        internal static readonly string CHANNEL_ID = "SC_notification_channel";
        internal static readonly int NOTIFICATION_ID = 100;
        internal static readonly int TYPE_NOTIFICATION = 200;

        #endregion

        #region Public and Protected Methods

        /// <summary>
        /// Returns true only when Play Services reports success. When the error is one the user
        /// cannot resolve, the activity is finished as well; a resolvable error just returns false.
        /// </summary>
        public bool IsPlayServicesAvailable()
        {
            int resultCode = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(this);
            if (resultCode != ConnectionResult.Success)
            {

                if (GoogleApiAvailability.Instance.IsUserResolvableError(resultCode))
                {

                }
                else
                {
                    this.Finish();
                }

                return false;
            }
            else
            {
                return true;
            }
        }

        void CreateNotificationChannel()
        {
            if (Android.OS.Build.VERSION.SdkInt < BuildVersionCodes.O)
            {
                // Notification channels are new in API 26 (and not a part of the
                // support library). There is no need to create a notification
                // channel on older versions of Android.
                return;
            }

            // Uses its own channel id, not the FirebasePushNotificationChannel default set in
            // OnCreate, with maximum importance.
            var channel = new NotificationChannel(CHANNEL_ID,
                                                  "SC RALRIVEL Notifications",
                                                  NotificationImportance.Max)
            {
                Description = "Firebase Cloud Messages appear in this channel"
            };

            var notificationManager = (NotificationManager)GetSystemService(Android.Content.Context.NotificationService);
            notificationManager.CreateNotificationChannel(channel);
        }

        #endregion
    }
}
