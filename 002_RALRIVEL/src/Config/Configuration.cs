/*
 * Implements IConfiguration for the app, and the assembly attribute registers it with the Forms
 * DependencyService. Its values come from four places: fixed literals, static fields that callers
 * set at run time, Xamarin.Essentials SecureStorage for the version, build and push-token strings,
 * and a JSON settings file embedded in the assembly and parsed once when the type is first used.
 * Texts turns one JSON array into a string array, and Table turns an array of arrays into a
 * rectangular grid. Each Get method is a thin wrapper that names the settings key it reads.
 */
using System;
using System.IO;
using System.Reflection;
using Interfaces;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;

[assembly: Dependency(typeof(RALRIVEL.Config.Configuration))]
namespace RALRIVEL.Config
{
    /// <summary>
    /// The app's settings: values kept in the device's storage, and the environment rows,
    /// resource links and help-desk texts of the settings file shipped in the assembly.
    /// State is static, because both Autofac and the DependencyService hand out instances.
    /// </summary>
    public class Configuration : IConfiguration
    {
        /// <summary>
        /// The file is parsed once, in the type initializer. The resource must be embedded under
        /// exactly this name. If it is absent, the stream is null, the StreamReader constructor
        /// throws, and every later use of Configuration fails with a TypeInitializationException.
        /// </summary>
        static readonly JObject settings = JObject.Parse(new StreamReader(typeof(Configuration).GetTypeInfo().Assembly
            .GetManifestResourceStream("RALRIVEL.Config.settings.json")).ReadToEnd());
        /// <summary>
        /// These are the backing fields for the run-time settings. They start at null, false or
        /// DateTime.MinValue until a caller sets them, and they last only as long as the process.
        /// </summary>
        static string _applicationBaseURL;
        static string _webServiceAPIKey;
        static string _appVersion;
        static bool _isShowingWhatsNEW;
        static DateTime _lastCheckedApplicationVersionDate;
        static string _minimumSupportedAppVersion;
        static string _latestSupportedAppVersion;
        static bool _enableAppVersionUpdate;
        static bool _enableAppReview;
        static bool _disableUPCScanAnimation;

        // Kept in the device's storage, because MainActivity reads and writes them before the
        // Forms application exists.
        static string Property(string key)
        {
            // Blocks on the async call and returns its result. SecureStorage gives null for a key
            // that was never set, so each storage-backed getter below returns null until its
            // setter has run once.
            return Xamarin.Essentials.SecureStorage.GetAsync(key).Result;
        }

        static void SetProperty(string key, string value)
        {
            // Waits for the write to finish, so a get made right after a set sees the new value.
            Xamarin.Essentials.SecureStorage.SetAsync(key, value).Wait();
        }

        /// <summary>
        /// The key must be present: a missing key gives null, and calling ToObject on it then
        /// throws.
        /// </summary>
        static string[] Texts(string name) => settings[name].ToObject<string[]>();

        static string[,] Table(string name)
        {
            // Expects an array of arrays. For example, [["a","b"],["c","d"]] becomes a 2×2 grid
            // with table[1,0] equal to "c".
            var rows = (JArray)settings[name];
            // The column count comes from the first row, so the array needs at least one row. A
            // later row shorter than the first throws on the missing cell, and the extra cells of
            // a longer row are dropped.
            var table = new string[rows.Count, ((JArray)rows[0]).Count];
            for (int row = 0; row < rows.Count; row++)
                for (int column = 0; column < table.GetLength(1); column++)
                    table[row, column] = (string)rows[row][column];
            return table;
        }

        /// <summary>
        /// Read from the parsed settings on every get; the string cast yields null if the key is
        /// absent.
        /// </summary>
        public string ApplicationName => (string)settings["ApplicationName"];
        public string ApplicationBaseURL { get => _applicationBaseURL; set => _applicationBaseURL = value; }
        public string AppVersion { get => _appVersion; set => _appVersion = value; }
        /// <summary>
        /// These four go through SecureStorage, so each get and set is a blocking storage call and
        /// not a field access. Unlike the static-field properties, their values survive an app
        /// restart.
        /// </summary>
        public string CurrentAppVersion { get => Property("CurrentAppVersion"); set => SetProperty("CurrentAppVersion", value); }
        public string CurrentAppBuildNumber { get => Property("CurrentAppBuildNumber"); set => SetProperty("CurrentAppBuildNumber", value); }
        public string PreviousAppVersion { get => Property("PreviousAppVersion"); set => SetProperty("PreviousAppVersion", value); }
        public string PushToken { get => Property("PushToken"); set => SetProperty("PushToken", value); }
        public string AnalyticsAndroidAPIKey => "analytics-android";
        public bool EnablePushNotification => true;
        public bool IsShowingWhatsNEW { get => _isShowingWhatsNEW; set => _isShowingWhatsNEW = value; }
        public DateTime LastCheckedApplicationVersionDate { get => _lastCheckedApplicationVersionDate; set => _lastCheckedApplicationVersionDate = value; }
        /// <summary>
        /// Fixed at 60 minutes, so the interval is one hour.
        /// </summary>
        public double NumberOfMinutesBetweenVersionCheck => 60;
        public string WebServiceAPIKey { get => _webServiceAPIKey; set => _webServiceAPIKey = value; }
        public string WebServiceMinimumSupportedAppVersion { get => _minimumSupportedAppVersion; set => _minimumSupportedAppVersion = value; }
        public string WebServiceLatestSupportedAppVersion { get => _latestSupportedAppVersion; set => _latestSupportedAppVersion = value; }
        public bool EnableAppVersionUpdate { get => _enableAppVersionUpdate; set => _enableAppVersionUpdate = value; }
        public bool EnableAppReview { get => _enableAppReview; set => _enableAppReview = value; }
        public string iTunesAppStoreURL => "https://apps.apple.com/app/id0000000000";
        public string GooglePlayStoreURL => "https://play.google.com/store/apps/details?id=com.sigma.ralrivel";
        public bool DisableAppointmentsWhatToBringInfo => false;
        public bool EnableAppointmentMethod => true;
        public bool EnableAppointmentCellAdjust => false;
        public bool EnableCircleImage => false;
        public bool EnableZeroRemainingBenefitBalence => true;
        public bool DisableUPCScanAnimation { get => _disableUPCScanAnimation; set => _disableUPCScanAnimation = value; }

        /// <summary>
        /// Each text getter reads its JSON key again and returns a new array from ToObject, so a
        /// caller that changes the result does not change what later calls return.
        /// </summary>
        public string[] GetStateRALRIVEL() => Texts("State");
        /// <summary>
        /// This is the only text getter that does not read the settings file.
        /// </summary>
        public string[] GetTextYourPasswordMustHave() => global::Config.BaseMessages.TextYourPasswordMustHave;
        public string[] GetTexteRALRIVELCustomerService() => Texts("CustomerService");
        public string[] GetTextPelralixeRALRIVELServicesHelpdesk() => Texts("Helpdesk");
        public string[] GetHelpDeskPhone() => Texts("HelpDeskPhone");
        public string[] GetHelpDeskEmail() => Texts("HelpDeskEmail");
        public string[] GetVendorHotLine() => Texts("VendorHotLine");
        public string[] GetThisinstitutionisanequalopportunityprovider() => Texts("EqualOpportunity");
        /// <summary>
        /// The three table getters return grids built by Table, which callers index as [row,
        /// column].
        /// </summary>
        public string[,] GetResourcesTitles() => Table("ResourcesTitles");
        public string[,] GetResourcesLinks() => Table("ResourcesLinks");
        public string[,] GetListEnvironmentURLs() => Table("Environments");
    }
}
