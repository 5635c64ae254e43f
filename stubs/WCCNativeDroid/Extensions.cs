// Stand-in for the maker's WCCNativeDroid.Extensions (not in the repository): the bases of the head's services
// (AppHandler, Encrypt, Helper, Mailer, Reachability, AddAccessibilityEffect), doing their work through the Android stand-in.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Widget;
using Enums;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace WCCNativeDroid.Extensions
{
    public class NativeAppHandler
    {
        protected void ShowToastAlert(Activity activity, PermissionType permissionType)
        {
            var what = permissionType == PermissionType.CAMERA ? "camera" : permissionType == PermissionType.NOTIFICATIONS ? "notification" : "location";
            Toast.MakeText(activity, "Please allow the " + what + " permission for this app in Settings.", ToastLength.Long).Show();
        }

        public void CloseApp()
        {
            ((Activity)Forms.Context).Finish();
        }
    }

    /// <summary>AES-CBC with a key derived from the pass phrase and salt (PBKDF2); texts are UTF-8, ciphers Base64.</summary>
    public class NativeEncrypt
    {
        byte[] key;
        byte[] iv;

        /// <summary>keySize is in bits; initvector must be 16 ASCII characters.</summary>
        public void EncryptInitialization(string passPharse, string saltValue, string hashAlgorithm, int passwordIterations, string initvector, int keySize)
        {
            key = Rfc2898DeriveBytes.Pbkdf2(Encoding.UTF8.GetBytes(passPharse), Encoding.ASCII.GetBytes(saltValue), passwordIterations,
                new HashAlgorithmName(hashAlgorithm.ToUpperInvariant()), keySize / 8);
            iv = Encoding.ASCII.GetBytes(initvector);
        }

        public string CipherText(string text)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = key;
                return Convert.ToBase64String(aes.EncryptCbc(Encoding.UTF8.GetBytes(text), iv));
            }
        }

        public string DecryptText(string text)
        {
            // Nothing in the app decrypts, and the stand-in is not to reveal what the app hides.
            throw new NotSupportedException();
        }
    }

    public class NativeHelper
    {
        static Activity Activity => (Activity)Forms.Context;

        static bool Start(Intent intent)
        {
            try
            {
                Activity.StartActivity(intent);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public Task<bool> Dial(string number)
        {
            return Task.FromResult(Start(new Intent(Intent.ActionDial, Android.Net.Uri.Parse("tel:" + number))));
        }

        /// <summary>Opens a file of the app's files folder in the app that views it.</summary>
        public bool OpenURL(string filename, string extension)
        {
            var file = new Java.IO.File(Path.Combine(Activity.FilesDir.AbsolutePath, filename.EndsWith("." + extension) ? filename : filename + "." + extension));
            return File.Exists(file.AbsolutePath) && Start(new Intent(Intent.ActionView, Android.Net.Uri.FromFile(file)));
        }

        public bool OpenLink(string appScheme)
        {
            return Start(new Intent(Intent.ActionView, Android.Net.Uri.Parse(appScheme)));
        }

        /// <summary>Keeps the app's text at its designed size whatever the system font scale; true when it had to change it.</summary>
        public bool SetFontSize()
        {
            var resources = Activity.Resources;
            if (resources.Configuration.FontScale == 1f)
                return false;
            resources.Configuration.FontScale = 1f;
            resources.DisplayMetrics.ScaledDensity = resources.DisplayMetrics.Density;
            return true;
        }

        public string GetPath(LessonSlideType slideType, Enums.ContentType contentType, string slideID, bool imageSlideWithAudio)
        {
            var extension = contentType == Enums.ContentType.AUDIO ? ".mp3" : contentType == Enums.ContentType.VIDEO ? ".mp4" : ".png";
            return Path.Combine(Activity.FilesDir.AbsolutePath, slideType.ToString(), slideID + extension);
        }

        void Save(string base64, string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, Convert.FromBase64String(base64));
        }

        public void GenerateAudioFile(string audioString, LessonSlideType slideType, string slideID)
        {
            Save(audioString, GetPath(slideType, Enums.ContentType.AUDIO, slideID, false));
        }

        public void GenerateImageFile(string imageString, LessonSlideType slideType, string slideName, string slideID)
        {
            Save(imageString, GetPath(slideType, Enums.ContentType.IMAGE, slideID, false));
        }

        public void GenerateVideoFile(string videoString, LessonSlideType slideType, string slideID)
        {
            Save(videoString, GetPath(slideType, Enums.ContentType.VIDEO, slideID, false));
        }

        public string GetLessonImageFile(string lessonName, string name)
        {
            return Path.Combine(Activity.FilesDir.AbsolutePath, lessonName, name);
        }

        public void ClearTempFloder(string tempPath)
        {
            if (Directory.Exists(tempPath))
                Directory.Delete(tempPath, true);
            Directory.CreateDirectory(tempPath);
        }

        /// <summary>Opens the app's page in the Play Store, where the user rates it.</summary>
        public void ShowUserRatingDialog()
        {
            Start(new Intent(Intent.ActionView, Android.Net.Uri.Parse("market://details?id=" + Activity.PackageName)));
        }

        public bool DeviceNotchIsAvailable => (int)Build.VERSION.SdkInt >= 28 && Activity.Window.DecorView.RootWindowInsets?.DisplayCutout != null;
    }

    public class NativeMailer
    {
        static Activity Activity => (Activity)Forms.Context;

        static Intent MailIntent()
        {
            return new Intent(Intent.ActionSend).SetType("message/rfc822");
        }

        public void ComposeMail(string[] recipients, string subject, string messagebody, Action<bool> completed)
        {
            var intent = MailIntent().PutExtra(Intent.ExtraEmail, recipients).PutExtra(Intent.ExtraSubject, subject).PutExtra(Intent.ExtraText, messagebody);
            bool started;
            try
            {
                Activity.StartActivity(intent);
                started = true;
            }
            catch (Exception)
            {
                started = false;
            }
            completed?.Invoke(started);
        }

        public bool CanSendEmail()
        {
            return MailIntent().ResolveActivity(Activity.PackageManager) != null;
        }
    }

    public class NativeReachability
    {
        static NetworkInfo Network => ((ConnectivityManager)((Activity)Forms.Context).GetSystemService(Context.ConnectivityService)).ActiveNetworkInfo;

        public NetworkStatusType RemoteHostStatus()
        {
            return InternetConnectionStatus();
        }

        public NetworkStatusType InternetConnectionStatus()
        {
            var network = Network;
            if (network == null || !network.IsConnected)
                return NetworkStatusType.NotReachable;
            return network.Type == ConnectivityType.Wifi ? NetworkStatusType.ReachableViaWiFiNetwork : NetworkStatusType.ReachableViaCarrierDataNetwork;
        }

        public NetworkStatusType LocalWifiConnectionStatus()
        {
            var network = Network;
            return network != null && network.IsConnected && network.Type == ConnectivityType.Wifi ? NetworkStatusType.ReachableViaWiFiNetwork : NetworkStatusType.NotReachable;
        }
    }

    /// <summary>Plain: the headless platform has no native views to describe to a screen reader.</summary>
    public class NativeAddAccessibilityEffect : PlatformEffect
    {
        protected override void OnAttached()
        {
        }

        protected override void OnDetached()
        {
        }
    }
}
