// Stand-ins for the service SDKs the Android head starts: Plugin.Permissions, Plugin.FirebasePushNotification,
// Flurry.Analytics.Portable (also called by the shared code), Microsoft.AppCenter and Microsoft.AppCenter.Crashes.
// Android types the head passes (Context, Activity, Intent, Permission[]) are taken as object.
using System;
using System.Linq;
using Plugins;

namespace Plugin.Permissions
{
    public class PermissionsImplementation
    {
        public static PermissionsImplementation Current { get; } = new PermissionsImplementation();

        /// <summary>
        /// Only logs the call, while the real plugin passes these results on to the permission
        /// requests it is waiting on.
        /// </summary>
        public void OnRequestPermissionsResult(int requestCode, string[] permissions, object grantResults) =>
            PluginLog.Add($"Permissions.OnRequestPermissionsResult {requestCode} {string.Join(",", permissions)}");
    }
}

namespace Plugin.FirebasePushNotification
{
    public static class FirebasePushNotificationManager
    {
        public static string DefaultNotificationChannelId { get; set; } = "FirebasePushNotificationChannel";
        public static string DefaultNotificationChannelName { get; set; } = "General";

        public static void Initialize(object context, bool resetToken, bool createDefaultNotificationChannel = true, bool autoRegistration = true)
        {
            if (resetToken) CrossFirebasePushNotification.Current.Token = null;
            PluginLog.Add($"FirebasePushNotification.Initialize channel={(createDefaultNotificationChannel ? DefaultNotificationChannelId + "/" + DefaultNotificationChannelName : "-")}");
        }

        public static void ProcessIntent(object activity, object intent, bool enableDelayedResponse = true) =>
            PluginLog.Add("FirebasePushNotification.ProcessIntent");
    }

    public static class CrossFirebasePushNotification
    {
        public static FirebasePushNotificationImplementation Current { get; } = new FirebasePushNotificationImplementation();
    }

    public class FirebasePushNotificationImplementation
    {
        /// <summary>The device's registration token; the host sets it.</summary>
        public string Token { get; set; }
    }
}

namespace Flurry.Analytics.Portable
{
    public static class AnalyticsApi
    {
        public static void Init(object context, string apiKey) => PluginLog.Add("Flurry.Init " + apiKey);
        public static void SetUserId(string userId) => PluginLog.Add("Flurry.SetUserId " + userId);
        public static void SetAppVersion(string version) => PluginLog.Add("Flurry.SetAppVersion " + version);
        public static void StartSession(object context) => PluginLog.Add("Flurry.StartSession");
        public static void LogEvent(string eventId) => PluginLog.Add("Flurry.LogEvent " + eventId);
    }
}

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        /// <summary>
        /// Only logs the secret and the service type names, while the real AppCenter.Start
        /// configures the SDK and starts the given services.
        /// </summary>
        public static void Start(string appSecret, params Type[] services) =>
            PluginLog.Add($"AppCenter.Start {appSecret} {string.Join(",", services.Select(s => s.Name))}");
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
    }
}
