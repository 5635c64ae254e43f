using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Enums;
using Interfaces;
using WCCExtensions.Interfaces;
using Xamarin.Forms;
using Xunit;

namespace RALRIVEL.Tests
{
    public class PlatformTests
    {
        static string Last => Android.Stub.Recorded.Events.Last();

        [Fact]
        public void PermissionsAreAskedWhenMissingWithTheRationaleToastAfterADenial()
        {
            using var agency = new Agency();
            App.Start(agency.Url);
            var appHelper = DependencyService.Get<IAppHelper>();
            try
            {
                Assert.False(appHelper.CheckPermission(PermissionType.CAMERA).Result);
                Assert.StartsWith("requestPermissions android.permission.CAMERA", Last);

                Activity.DeniedPermissions.Add(Android.Manifest.Permission.AccessFineLocation);
                Assert.False(appHelper.CheckPermission(PermissionType.LOCATION).Result);
                Assert.Contains(Android.Stub.Recorded.Events, e => e.StartsWith("toast "));

                Context.GrantedPermissions.Add(Android.Manifest.Permission.Camera);
                Assert.True(appHelper.CheckPermission(PermissionType.CAMERA).Result);
                Build.VERSION.SdkInt = (BuildVersionCodes)32;
                Assert.True(appHelper.CheckPermission(PermissionType.NOTIFICATIONS).Result);
            }
            finally
            {
                Build.VERSION.SdkInt = BuildVersionCodes.Tiramisu;
                Activity.DeniedPermissions.Clear();
                Context.GrantedPermissions.Clear();
            }
        }

        [Fact]
        public void TheHeadsServicesDoTheirWork()
        {
            using var agency = new Agency();
            App.Start(agency.Url);

            var appHelper = DependencyService.Get<IAppHelper>();
            Assert.Equal(RALRIVEL.Droid.Resource.Drawable.benefit_00, appHelper.FetchStateResource("no_such_image", "drawable"));
            Assert.NotEqual(RALRIVEL.Droid.Resource.Drawable.benefit_00, appHelper.FetchStateResource("benefit_02", "drawable"));

            var helper = DependencyService.Get<IHelper>();
            helper.Dial("5551234");
            Assert.Contains("tel:5551234", Last);
            helper.OpenLink("https://www.example.org/");
            Assert.Contains("https://www.example.org/", Last);

            var encrypt = DependencyService.Get<IEncrypt>();
            encrypt.EncryptInitialization("pass phrase", "salt value", "SHA1", 2, "@1B2c3D4e5F6g7H8", 256);
            var secret = encrypt.CipherText("the key");
            Assert.NotEqual("the key", secret);
            Assert.Equal("the key", encrypt.DecryptText(secret));

            Assert.Equal(NetworkStatusType.ReachableViaWiFiNetwork, DependencyService.Get<IReachable>().InternetConnectionStatus());
            bool sent = false;
            DependencyService.Get<IMailer>().ComposeMail(new[] { "help@example.org" }, "Card", "Hello", ok => sent = ok);
            Assert.True(sent);
            Assert.Contains("android.intent.action.SEND", Last);

            bool? available = null;
            var camera = DependencyService.Get<IDeviceCamera>();
            camera.cameraSettingsObtained += (sender, e) => available = e.isCameraAvailable;
            camera.ObtainCameraSettings();
            Assert.True(available);

            appHelper.CloseApp();
            Assert.Equal("finish MainActivity", Last);
        }

        [Fact]
        public void SecureStorageIsClearedOnlyWhenTheInstalledVersionChanges()
        {
            using var agency = new Agency();
            App.Start(agency.Url);
            Xamarin.Essentials.SecureStorage.SetAsync("kept", "1").Wait();

            new RALRIVEL.Droid.MainActivity().PerformCreate(null);
            Assert.Equal("1", Xamarin.Essentials.SecureStorage.GetAsync("kept").Result);
            Android.Content.PM.PackageManager.Installed.VersionCode = 2;
            try
            {
                new RALRIVEL.Droid.MainActivity().PerformCreate(null);
                Assert.Null(Xamarin.Essentials.SecureStorage.GetAsync("kept").Result);
            }
            finally
            {
                Android.Content.PM.PackageManager.Installed.VersionCode = 1;
            }
        }
    }
}
