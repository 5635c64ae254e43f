/*
 * Calls the app's platform helper and main activity directly against the Android stub. The stub's
 * Recorded.Events list logs permission requests, toasts and other device calls, and Last reads the
 * newest entry. Static stub state such as the SDK level and the package version is changed inside
 * try blocks and restored in finally.
 */
using System.Linq;
using Android.OS;
using Enums;
using WCCExtensions.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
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
                // The first check asks for location and returns false. After a Deny, the second
                // check also returns false and shows a toast.
                Assert.False(appHelper.CheckPermission(PermissionType.LOCATION).Result);
                HeadlessPlatform.Answer("Deny");
                Assert.False(appHelper.CheckPermission(PermissionType.LOCATION).Result);
                Assert.Contains(Android.Stub.Recorded.Events, e => e.StartsWith("toast "));
                HeadlessPlatform.Answer("Deny");

                // A missing camera permission is requested, and after Allow the next check returns
                // true.
                Assert.False(appHelper.CheckPermission(PermissionType.CAMERA).Result);
                Assert.StartsWith("requestPermissions android.permission.CAMERA", Last);
                HeadlessPlatform.Answer("Allow");
                Assert.True(appHelper.CheckPermission(PermissionType.CAMERA).Result);
                // At SDK level 32 the notification check returns true without any request being
                // answered.
                Build.VERSION.SdkInt = (BuildVersionCodes)32;
                Assert.True(appHelper.CheckPermission(PermissionType.NOTIFICATIONS).Result);
            }
            finally
            {
                // Puts back the SDK level the other tests run with.
                Build.VERSION.SdkInt = BuildVersionCodes.Tiramisu;
            }
        }

        [Fact]
        public void AnImageTheHeadDoesNotHaveFallsBackToTheFirstBenefitImage()
        {
            using var agency = new Agency();
            App.Start(agency.Url);

            var appHelper = DependencyService.Get<IAppHelper>();
            // An unknown drawable name falls back to the benefit_00 id, while an existing name
            // gets its own id.
            Assert.Equal(RALRIVEL.Droid.Resource.Drawable.benefit_00, appHelper.FetchStateResource("no_such_image", "drawable"));
            Assert.NotEqual(RALRIVEL.Droid.Resource.Drawable.benefit_00, appHelper.FetchStateResource("benefit_02", "drawable"));
        }

        [Fact]
        public void SecureStorageIsClearedOnlyWhenTheInstalledVersionChanges()
        {
            using var agency = new Agency();
            App.Start(agency.Url);
            Xamarin.Essentials.SecureStorage.SetAsync("kept", "1").Wait();

            // Creating the activity with an unchanged version code keeps secure storage.
            new RALRIVEL.Droid.MainActivity().PerformCreate(null);
            Assert.Equal("1", Xamarin.Essentials.SecureStorage.GetAsync("kept").Result);
            // A changed version code makes the next creation clear it.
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
