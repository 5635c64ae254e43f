// Stand-in for Mono.Android, AndroidX.Core and Google Play services (Xamarin.GooglePlayServices.Base):
// only the types and members the Android head and WCCNativeDroid call. What Android is asked to do
// (a started activity, a toast, a permission request, a finish, a log line ...) goes to Android.Stub.Recorded.Events.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Util;

namespace Android.Stub
{
    /// <summary>What the app asked of Android, oldest first, e.g. "startActivity Intent { act=android.intent.action.DIAL dat=tel:123 }".</summary>
    public static class Recorded
    {
        public static readonly List<string> Events = new List<string>();

        public static void Add(string what)
        {
            lock (Events)
                Events.Add(what);
        }
    }
}

namespace Java.Lang
{
    public class Object
    {
    }
}

namespace Java.Util
{
    public class Locale : Java.Lang.Object
    {
        readonly string name;

        public Locale(string language, string country)
        {
            name = string.IsNullOrEmpty(country) ? language : language + "_" + country;
        }

        public override string ToString()
        {
            return name;
        }
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string path)
        {
            AbsolutePath = Path.GetFullPath(path);
        }

        public string AbsolutePath { get; }
    }
}

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
            public const string Camera = "android.permission.CAMERA";
            public const string PostNotifications = "android.permission.POST_NOTIFICATIONS";
        }
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName)
        {
            FullName = fullName;
        }

        public string FullName { get; }
        public bool IsApplication { get; set; }
    }

    public static class ResourceIdManager
    {
        // An application's ids are final; only library ids would need updating.
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android.OS
{
    public enum BuildVersionCodes
    {
        M = 23,
        O = 26,
        P = 28,
        Tiramisu = 33
    }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>The device's API level; a host or test may change it.</summary>
            public static BuildVersionCodes SdkInt { get; set; } = BuildVersionCodes.Tiramisu;
        }
    }

    public class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public ICollection<string> KeySet()
        {
            return values.Keys;
        }

        public string GetString(string key)
        {
            return values.TryGetValue(key, out var value) ? value : null;
        }

        public void PutString(string key, string value)
        {
            values[key] = value;
        }
    }
}

namespace Android.Util
{
    public class DisplayMetrics : Java.Lang.Object
    {
        /// <summary>
        /// A fixed 1080 by 1920 screen at density 3 unless a host sets other values; Android fills
        /// these from the real display.
        /// </summary>
        public int HeightPixels { get; set; } = 1920;
        public int WidthPixels { get; set; } = 1080;
        public float Density { get; set; } = 3f;
        public float ScaledDensity { get; set; } = 3f;
    }

    public static class Log
    {
        public static int Debug(string tag, string format, params object[] args)
        {
            var line = "log D/" + tag + ": " + string.Format(format, args);
            Android.Stub.Recorded.Add(line);
            return line.Length;
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        public Drawable(int resourceId)
        {
            ResourceId = resourceId;
        }

        public int ResourceId { get; }
    }
}

namespace Android.Views
{
    public class View : Java.Lang.Object
    {
        public Android.Graphics.Drawables.Drawable Background { get; set; }
        public WindowInsets RootWindowInsets { get; set; }
    }

    public class ViewGroup : View
    {
    }

    public class WindowInsets : Java.Lang.Object
    {
        /// <summary>Null on a screen without a notch or hole.</summary>
        public DisplayCutout DisplayCutout { get; set; }
    }

    public class DisplayCutout : Java.Lang.Object
    {
    }

    public class Window : Java.Lang.Object
    {
        public View DecorView { get; } = new ViewGroup();
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly string text;

        Uri(string text)
        {
            this.text = text;
        }

        public static Uri Parse(string uriString)
        {
            return new Uri(uriString);
        }

        public static Uri FromFile(Java.IO.File file)
        {
            return new Uri("file://" + file.AbsolutePath);
        }

        public override string ToString()
        {
            return text;
        }
    }

    public enum ConnectivityType
    {
        Mobile = 0,
        Wifi = 1
    }

    public class NetworkInfo : Java.Lang.Object
    {
        public NetworkInfo(ConnectivityType type, bool isConnected)
        {
            Type = type;
            IsConnected = isConnected;
        }

        public ConnectivityType Type { get; }
        public bool IsConnected { get; }
    }

    public class ConnectivityManager : Java.Lang.Object
    {
        /// <summary>The device's network; null when it has none. A host or test may change it.</summary>
        public static NetworkInfo Network { get; set; } = new NetworkInfo(ConnectivityType.Wifi, true);

        public NetworkInfo ActiveNetworkInfo => Network;
    }
}

namespace Android.Hardware
{
    public class Camera : Java.Lang.Object
    {
        /// <summary>How many cameras the device has; a host or test may change it.</summary>
        public static int NumberOfCameras { get; set; } = 1;
    }
}

namespace Android.Content.Res
{
    public class Configuration : Java.Lang.Object
    {
        public Java.Util.Locale Locale { get; set; } = CurrentLocale();
        public float FontScale { get; set; } = 1f;

        static Java.Util.Locale CurrentLocale()
        {
            // Taken from the host's current culture, not a device setting: "en-US" gives en_US,
            // "zh-Hans-CN" gives zh_CN because only the last part becomes the country, and the
            // invariant culture gives en_US.
            var name = CultureInfo.CurrentCulture.Name;
            if (name.Length == 0)
                return new Java.Util.Locale("en", "US");
            var parts = name.Split('-');
            return new Java.Util.Locale(parts[0], parts.Length > 1 ? parts[parts.Length - 1] : "");
        }
    }

    public class Resources : Java.Lang.Object
    {
        /// <summary>The one display and configuration of the device.</summary>
        public static Resources System { get; } = new Resources();

        public Configuration Configuration { get; } = new Configuration();
        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics();

        public Android.Graphics.Drawables.Drawable GetDrawable(int id)
        {
            // Any id gives a drawable, whereas Android throws Resources.NotFoundException for an
            // id it does not have.
            return new Android.Graphics.Drawables.Drawable(id);
        }
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 128,
        ScreenSize = 1024
    }

    public enum ScreenOrientation
    {
        Portrait = 1
    }

    public enum LaunchMode
    {
        SingleTop = 1
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }

    [Flags]
    public enum PackageInfoFlags
    {
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }
        public string VersionName { get; set; }
        public int VersionCode { get; set; }
    }

    public class PackageManager : Java.Lang.Object
    {
        /// <summary>The installed app's manifest; read once, at the first package look-up.</summary>
        public static string ManifestPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "AndroidManifest.xml");

        static PackageInfo installed;

        /// <summary>The installed app (package name and version from its manifest). A test may replace it to simulate an update.</summary>
        public static PackageInfo Installed
        {
            get
            {
                if (installed == null)
                {
                    var manifest = XDocument.Load(ManifestPath).Root;
                    XNamespace android = "http://schemas.android.com/apk/res/android";
                    installed = new PackageInfo
                    {
                        PackageName = (string)manifest.Attribute("package"),
                        VersionName = (string)manifest.Attribute(android + "versionName"),
                        VersionCode = (int)manifest.Attribute(android + "versionCode")
                    };
                }
                return installed;
            }
            set { installed = value; }
        }

        /// <summary>The intent actions some installed app handles.</summary>
        public static readonly HashSet<string> HandledActions = new HashSet<string> { Intent.ActionView, Intent.ActionDial, Intent.ActionSend };

        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            // Only the app's own package is known and the flags are ignored; another name throws
            // InvalidOperationException, whereas Android finds any installed package and otherwise
            // throws PackageManager.NameNotFoundException.
            if (packageName != Installed.PackageName)
                throw new InvalidOperationException("NameNotFoundException: " + packageName);
            return new PackageInfo { PackageName = Installed.PackageName, VersionName = Installed.VersionName, VersionCode = Installed.VersionCode };
        }
    }
}

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string NotificationService = "notification";
        public const string ConnectivityService = "connectivity";

        /// <summary>The permissions the user has granted the app.</summary>
        public static readonly HashSet<string> GrantedPermissions = new HashSet<string>();

        public Resources Resources => Resources.System;
        public PackageManager PackageManager { get; } = new PackageManager();
        public string PackageName => PackageManager.Installed.PackageName;
        public virtual Context ApplicationContext => this;
        public int ThemeResId { get; private set; }

        /// <summary>
        /// Under the host's temp folder and never created, whereas Android's getFilesDir returns
        /// the app's private folder and creates it when missing.
        /// </summary>
        public Java.IO.File FilesDir => new Java.IO.File(Path.Combine(Path.GetTempPath(), PackageName, "files"));

        public void SetTheme(int resid)
        {
            ThemeResId = resid;
        }

        public Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case NotificationService: return new Android.App.NotificationManager();
                case ConnectivityService: return new Android.Net.ConnectivityManager();
                default: return null;
            }
        }

        public virtual void StartActivity(Intent intent)
        {
            // Resolves by action alone, ignoring data and type, and throws
            // InvalidOperationException where Android throws ActivityNotFoundException.
            if (!PackageManager.HandledActions.Contains(intent.Action))
                throw new InvalidOperationException("ActivityNotFoundException: No Activity found to handle " + intent);
            Android.Stub.Recorded.Add("startActivity " + intent);
        }
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionDial = "android.intent.action.DIAL";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";

        public Intent(string action = null, Android.Net.Uri uri = null)
        {
            Action = action;
            Data = uri;
        }

        public string Action { get; }
        public Android.Net.Uri Data { get; }
        public string Type { get; private set; }

        /// <summary>Null until an extra is put, as on Android.</summary>
        public Bundle Extras { get; private set; }

        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            if (Extras == null)
                Extras = new Bundle();
            Extras.PutString(name, value);
            return this;
        }

        public Intent PutExtra(string name, string[] value)
        {
            // Stores the array as one comma-joined string, so GetString returns it; Android keeps
            // a string array, and getString on that key gives null.
            return PutExtra(name, string.Join(",", value));
        }

        /// <summary>The app that would handle the intent, or null.</summary>
        public string ResolveActivity(PackageManager pm)
        {
            // Returns the action text instead of a ComponentName; it is non-null exactly when
            // StartActivity would not throw.
            return PackageManager.HandledActions.Contains(Action) ? Action : null;
        }

        public override string ToString()
        {
            var text = "Intent {";
            if (Action != null) text += " act=" + Action;
            if (Data != null) text += " dat=" + Data;
            if (Type != null) text += " typ=" + Type;
            if (Extras != null) text += " extras={" + string.Join(", ", Extras.KeySet().Select(k => k + "=" + Extras.GetString(k))) + "}";
            return text + " }";
        }
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public LaunchMode LaunchMode { get; set; }
    }

    public class Activity : Context
    {
        /// <summary>Permissions the user has denied before; Android then asks the app to show a rationale.</summary>
        public static readonly HashSet<string> DeniedPermissions = new HashSet<string>();

        public Intent Intent { get; set; } = new Intent(Intent.ActionMain);
        public Android.Views.Window Window { get; } = new Android.Views.Window();
        public bool IsFinishing { get; private set; }

        /// <summary>What Android does when it launches the activity.</summary>
        public void PerformCreate(Bundle savedInstanceState)
        {
            OnCreate(savedInstanceState);
        }

        /// <summary>What Android does when an intent (e.g. a notification tap) reaches the running activity.</summary>
        public void PerformNewIntent(Intent intent)
        {
            OnNewIntent(intent);
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnNewIntent(Intent intent)
        {
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [Android.Runtime.GeneratedEnum] Permission[] grantResults)
        {
        }

        public virtual void OnBackPressed()
        {
            Finish();
        }

        public void Finish()
        {
            IsFinishing = true;
            Android.Stub.Recorded.Add("finish " + GetType().Name);
        }
    }

    public enum NotificationImportance
    {
        Max = 5
    }

    public class NotificationChannel : Java.Lang.Object
    {
        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
            Id = id;
            Name = name;
            Importance = importance;
        }

        public string Id { get; }
        public string Name { get; }
        public NotificationImportance Importance { get; }
        public string Description { get; set; }
    }

    public class NotificationManager : Java.Lang.Object
    {
        /// <summary>The app's notification channels by id.</summary>
        public static readonly Dictionary<string, NotificationChannel> Channels = new Dictionary<string, NotificationChannel>();

        public void CreateNotificationChannel(NotificationChannel channel)
        {
            // A channel with an existing id is replaced whole, importance included; Android
            // updates an existing channel's name and description but does not raise its
            // importance.
            Channels[channel.Id] = channel;
            Android.Stub.Recorded.Add("notificationChannel " + channel.Id + " \"" + channel.Name + "\" " + channel.Importance);
        }
    }
}

namespace Android.Widget
{
    public enum ToastLength
    {
        Short = 0,
        Long = 1
    }

    public class Toast : Java.Lang.Object
    {
        readonly string text;

        Toast(string text)
        {
            this.text = text;
        }

        public static Toast MakeText(Context context, string text, ToastLength duration)
        {
            // The context and duration are ignored; Show records the text at once.
            return new Toast(text);
        }

        public void Show()
        {
            Android.Stub.Recorded.Add("toast " + text);
        }
    }
}

namespace AndroidX.Core.Content
{
    public static class ContextCompat
    {
        [return: Android.Runtime.GeneratedEnum]
        public static Permission CheckSelfPermission(Context context, string permission)
        {
            // One set shared by all contexts, whatever SdkInt is; below API 23 Android grants
            // manifest permissions at install.
            return Context.GrantedPermissions.Contains(permission) ? Permission.Granted : Permission.Denied;
        }
    }
}

namespace AndroidX.Core.App
{
    public static class ActivityCompat
    {
        public static bool ShouldShowRequestPermissionRationale(Activity activity, string permission)
        {
            // True for any permission denied before, while Android returns false once the user
            // chose not to be asked again, and below API 23.
            return Activity.DeniedPermissions.Contains(permission);
        }

        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
        {
            Android.Stub.Recorded.Add("requestPermissions " + string.Join(",", permissions) + " code=" + requestCode);
            // Android's own dialog; its answer comes back to the activity.
            var dialog = new Xamarin.Forms.Internals.AlertArguments("Permission", "Allow " + activity.PackageName + " to use " + string.Join(", ", permissions) + "?", "Allow", "Deny");
            dialog.Result.Task.ContinueWith(answer =>
            {
                foreach (var permission in permissions)
                {
                    (answer.Result ? Context.GrantedPermissions : Activity.DeniedPermissions).Add(permission);
                    (answer.Result ? Activity.DeniedPermissions : Context.GrantedPermissions).Remove(permission);
                }
                activity.OnRequestPermissionsResult(requestCode, permissions, permissions.Select(_ => answer.Result ? Permission.Granted : Permission.Denied).ToArray());
            }, TaskContinuationOptions.ExecuteSynchronously);
            Xamarin.Forms.Platform.Android.HeadlessPlatform.Open(dialog);
        }
    }
}

namespace Android.Gms.Common
{
    public static class ConnectionResult
    {
        public const int Success = 0;
    }

    public class GoogleApiAvailability : Java.Lang.Object
    {
        public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();

        /// <summary>What the Play services check answers: ConnectionResult.Success or an error code (1 missing, 2 update required, 3 disabled, 9 invalid ...).</summary>
        public int Status { get; set; } = ConnectionResult.Success;

        public int IsGooglePlayServicesAvailable(Context context)
        {
            return Status;
        }

        public bool IsUserResolvableError(int errorCode)
        {
            return errorCode == 1 || errorCode == 2 || errorCode == 3 || errorCode == 9;
        }
    }
}
