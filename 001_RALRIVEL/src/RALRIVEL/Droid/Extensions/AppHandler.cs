/*
 * Supplies the Android side of IAppHelper and registers it through the Xamarin.Forms Dependency
 * attribute so shared code can get it from DependencyService. CheckPermission tests one runtime
 * permission, asks the system for it when it is missing, and reports only whether it was already
 * granted at the moment of the call; the user's answer arrives later through the activity's
 * permission-result callback, not through this method. FetchStateResource turns a drawable name
 * into its build-generated resource ID through a fixed table and falls back to benefit_00.
 * CloseApp and ShowToastAlert come from the inherited NativeAppHandler.
 */
using System;
using WCCExtensions;
using WCCNativeDroid.Extensions;
using WCCExtensions.Interfaces;
using Xamarin.Forms;
using Android.App;
using Android;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using Android.Widget;
using System.Threading.Tasks;

[assembly: Dependency(typeof(RALRIVEL.Droid.Extensions.AppHandler))]

namespace RALRIVEL.Droid.Extensions
{
    /// <summary>
    /// CloseApp is implemented explicitly, so calling it needs an IAppHelper reference, while
    /// CheckPermission and FetchStateResource are public instance members that any reference to
    /// this class can call.
    /// </summary>
    public class AppHandler : NativeAppHandler, IAppHelper
    {
        /// <summary>
        /// The location path requests both permissions together, although the check itself tests
        /// only fine location. If Android grants coarse only, the next call still finds fine
        /// missing and requests both again.
        /// </summary>
        private readonly string[] PermissionsLocation =
        {
            Manifest.Permission.AccessCoarseLocation,
            Manifest.Permission.AccessFineLocation
        };

        /// <summary>
        /// This is a one-element array because ActivityCompat.RequestPermissions takes an array
        /// even for a single permission. Only the CAMERA path reads it.
        /// </summary>
        private readonly string[] PermissionsCamera =
        {
            Manifest.Permission.Camera
        };

        /// <summary>
        /// Holds the notification permission, which only exists as a runtime permission from
        /// Android 13 (API 33). The array is read only inside the Tiramisu check, so devices on
        /// older versions are never asked for it.
        /// </summary>
        private readonly string[] PermissionsNotification =
{
            Manifest.Permission.PostNotifications
        };

        /// <summary>
        /// Request code sent with the location request so the activity's result callback can
        /// recognise it. Camera and notification requests both use the literal 1, so those two
        /// share a code and the code alone cannot tell them apart.
        /// </summary>
        private const int RequestLocationId = 0;

        #region Methods

        /// <summary>
        /// Returns true when the permission is already held, when the device's Android version has
        /// no runtime check for it, or when anything in the check throws. Returns false right after
        /// sending a permission request. Any type other than NOTIFICATIONS and CAMERA takes the
        /// location path. The task does not wait for the user, so a caller that gets false must
        /// check again later. Example: CAMERA on API 30, not granted, no rationale: camera request
        /// with code 1, result false.
        /// </summary>
        public async Task<bool> CheckPermission(Enums.PermissionType permissionType)
        {

            // Forms.Context is used for the grant checks, while the requests and rationale queries
            // use MainActivity.activity. Both must be available before the first call.
            var context = Forms.Context;
            // The try wraps every check and request. On an exception the catch shows the toast and
            // control falls through to the final return true.
            try
            {
                // Notifications get their own branch because that permission only became a runtime
                // permission in Android 13, while camera and location have needed a runtime grant
                // since Android 6.
                if (permissionType == Enums.PermissionType.NOTIFICATIONS)
                {
                    // Notification permissions checking for Android 13
                    if (Build.VERSION.SdkInt >= BuildVersionCodes.Tiramisu)
                    {
                        // This local constant repeats the string stored in
                        // PermissionsNotification, so the two must stay in step.
                        const string permissionNotification = Manifest.Permission.PostNotifications;
                        // A permission the user denied and one never requested both give a
                        // non-Granted result here, and the code handles both cases the same way.
                        if (ContextCompat.CheckSelfPermission(context, permissionNotification) != Permission.Granted)
                        {

                            // Android returns true here when the user declined before without
                            // blocking future prompts. In that case the toast appears first and
                            // the request still follows. On a first request, or after a permanent
                            // denial, it returns false and no toast is shown.
                            if (ActivityCompat.ShouldShowRequestPermissionRationale(MainActivity.activity, permissionNotification))
                            {
                                ShowToastAlert(MainActivity.activity, permissionType);

                            }
                            // Opens the system dialog asynchronously with request code 1. If the
                            // user has blocked the prompt for good, Android reports a denial
                            // without showing any dialog.
                            ActivityCompat.RequestPermissions(MainActivity.activity, PermissionsNotification, 1);
                            // Returns false even if the user then grants the permission in the
                            // dialog, because the answer is not known when this line runs.
                            return false;
                        }
                    }
                } else {
                    // location permissions checking
                    if (Build.VERSION.SdkInt >= BuildVersionCodes.M) {
                        // Defaults to fine location. Only CAMERA changes the tested permission, so
                        // LOCATION and every other enum value are checked as fine location.
                        var permissionLocation = Manifest.Permission.AccessFineLocation;
                        if (permissionType == Enums.PermissionType.CAMERA) {
                            permissionLocation = Manifest.Permission.Camera;
                        }
                        // Example: LOCATION on API 29 with fine denied and coarse granted still
                        // enters this block, because only fine location is tested.
                        if (ContextCompat.CheckSelfPermission(context, permissionLocation) != Permission.Granted) {
                            // Follows the same rationale rule as the notification branch: a
                            // permission the user declined before gets the toast before the new
                            // request.
                            if (ActivityCompat.ShouldShowRequestPermissionRationale(MainActivity.activity,
                                permissionLocation)) {
                                ShowToastAlert(MainActivity.activity, permissionType);
                            }

                            // Chooses the request array and code to match the tested permission.
                            // CAMERA sends PermissionsCamera with code 1, and every other type
                            // sends both location permissions with RequestLocationId.
                            if (permissionType == Enums.PermissionType.CAMERA) {
                                ActivityCompat.RequestPermissions(MainActivity.activity, PermissionsCamera,
                                    1);
                            } else {
                                ActivityCompat.RequestPermissions(MainActivity.activity, PermissionsLocation,
                                    RequestLocationId);
                            }

                            // Exits right after the request. When the permission is held, or the
                            // device runs a version below Android 6, control skips ahead to the
                            // final return true.
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Shows the same toast as the rationale case, so the user sees this message both
                // when the check failed and when a prior denial is being explained. The method
                // then returns true.
                ShowToastAlert(MainActivity.activity, permissionType);
            }
            // Reached when the permission is held, when the API level is below the branch's
            // threshold (for example NOTIFICATIONS on API 32, or any type on API 22), or after the
            // catch has run.
            return true;
        }

        /// <summary>
        /// Looks up the drawable resource ID for an exact image name such as "benefit_02". Names
        /// must match in full and in case, so "Benefit_02" or "benefit_02 " miss, and every miss, a
        /// null name included, returns benefit_00. Each case ties a string to a field of the
        /// build-generated Resource.Drawable class, so a case compiles only while a drawable with
        /// that name exists in the project. A new image needs a new case here, or its name will
        /// resolve to benefit_00.
        /// </summary>
        public int FetchStateResource(string name, string type)
        {
            // Starts at benefit_00, the same value the default gives, so resourceId holds a valid
            // drawable ID on every path through the switch.
            int resourceId = Resource.Drawable.benefit_00;
            // A switch over a string compares by ordinal equality. A null name matches no case and
            // goes to default instead of throwing.
            switch (name) {
                // Listed explicitly, although default would return the same ID for this name.
                case "benefit_00":
                    resourceId = Resource.Drawable.benefit_00;
                    break;
                // The numbered list has gaps: there is no case for benefit_01, benefit_04 or
                // benefit_07, so those names return benefit_00.
                case "benefit_02":
                    resourceId = Resource.Drawable.benefit_02;
                    break;
                case "benefit_03":
                    resourceId = Resource.Drawable.benefit_03;
                    break;
                case "benefit_05":
                    resourceId = Resource.Drawable.benefit_05;
                    break;
                // A suffixed name is its own key and never falls back to its prefix.
                // "benefit_05_001" maps to its own drawable, but an unlisted "benefit_05_003"
                // returns benefit_00, not benefit_05.
                case "benefit_05_001":
                    resourceId = Resource.Drawable.benefit_05_001;
                    break;
                case "benefit_05_002":
                    resourceId = Resource.Drawable.benefit_05_002;
                    break;
                case "benefit_06":
                    resourceId = Resource.Drawable.benefit_06;
                    break;
                case "benefit_06_001":
                    resourceId = Resource.Drawable.benefit_06_001;
                    break;
                case "benefit_06_101":
                    resourceId = Resource.Drawable.benefit_06_101;
                    break;
                case "benefit_08":
                    resourceId = Resource.Drawable.benefit_08;
                    break;
                case "benefit_09":
                    resourceId = Resource.Drawable.benefit_09;
                    break;
                case "benefit_12":
                    resourceId = Resource.Drawable.benefit_12;
                    break;
                case "benefit_13":
                    resourceId = Resource.Drawable.benefit_13;
                    break;
                case "benefit_16":
                    resourceId = Resource.Drawable.benefit_16;
                    break;
                case "benefit_16_001":
                    resourceId = Resource.Drawable.benefit_16_001;
                    break;
                case "benefit_16_003":
                    resourceId = Resource.Drawable.benefit_16_003;
                    break;
                case "benefit_16_007":
                    resourceId = Resource.Drawable.benefit_16_007;
                    break;
                case "benefit_16_009":
                    resourceId = Resource.Drawable.benefit_16_009;
                    break;
                case "benefit_19":
                    resourceId = Resource.Drawable.benefit_19;
                    break;
                // The benefit_21 family exists only in suffixed form. A bare "benefit_21" has no
                // case and returns benefit_00.
                case "benefit_21_001":
                    resourceId = Resource.Drawable.benefit_21_001;
                    break;
                case "benefit_21_002":
                    resourceId = Resource.Drawable.benefit_21_002;
                    break;
                case "benefit_21_003":
                    resourceId = Resource.Drawable.benefit_21_003;
                    break;
                case "benefit_21_010":
                    resourceId = Resource.Drawable.benefit_21_010;
                    break;
                case "benefit_21_011":
                    resourceId = Resource.Drawable.benefit_21_011;
                    break;
                case "benefit_21_012":
                    resourceId = Resource.Drawable.benefit_21_012;
                    break;
                case "benefit_21_013":
                    resourceId = Resource.Drawable.benefit_21_013;
                    break;
                case "benefit_21_014":
                    resourceId = Resource.Drawable.benefit_21_014;
                    break;
                case "benefit_21_018":
                    resourceId = Resource.Drawable.benefit_21_018;
                    break;
                case "benefit_21_019":
                    resourceId = Resource.Drawable.benefit_21_019;
                    break;
                case "benefit_21_031":
                    resourceId = Resource.Drawable.benefit_21_031;
                    break;
                case "benefit_21_033":
                    resourceId = Resource.Drawable.benefit_21_033;
                    break;
                case "benefit_21_034":
                    resourceId = Resource.Drawable.benefit_21_034;
                    break;
                case "benefit_21_036":
                    resourceId = Resource.Drawable.benefit_21_036;
                    break;
                case "benefit_21_057":
                    resourceId = Resource.Drawable.benefit_21_057;
                    break;
                case "benefit_21_058":
                    resourceId = Resource.Drawable.benefit_21_058;
                    break;
                case "benefit_21_059":
                    resourceId = Resource.Drawable.benefit_21_059;
                    break;
                case "benefit_21_060":
                    resourceId = Resource.Drawable.benefit_21_060;
                    break;
                case "benefit_21_061":
                    resourceId = Resource.Drawable.benefit_21_061;
                    break;
                case "benefit_21_062":
                    resourceId = Resource.Drawable.benefit_21_062;
                    break;
                case "benefit_21_071":
                    resourceId = Resource.Drawable.benefit_21_071;
                    break;
                case "benefit_21_073":
                    resourceId = Resource.Drawable.benefit_21_073;
                    break;
                case "benefit_21_077":
                    resourceId = Resource.Drawable.benefit_21_077;
                    break;
                case "benefit_21_081":
                    resourceId = Resource.Drawable.benefit_21_081;
                    break;
                case "benefit_21_082":
                    resourceId = Resource.Drawable.benefit_21_082;
                    break;
                case "benefit_21_084":
                    resourceId = Resource.Drawable.benefit_21_084;
                    break;
                case "benefit_21_085":
                    resourceId = Resource.Drawable.benefit_21_085;
                    break;
                case "benefit_21_087":
                    resourceId = Resource.Drawable.benefit_21_087;
                    break;
                case "benefit_21_093":
                    resourceId = Resource.Drawable.benefit_21_093;
                    break;
                case "benefit_21_094":
                    resourceId = Resource.Drawable.benefit_21_094;
                    break;
                case "benefit_21_095":
                    resourceId = Resource.Drawable.benefit_21_095;
                    break;
                case "benefit_21_096":
                    resourceId = Resource.Drawable.benefit_21_096;
                    break;
                case "benefit_21_097":
                    resourceId = Resource.Drawable.benefit_21_097;
                    break;
                case "benefit_21_099":
                    resourceId = Resource.Drawable.benefit_21_099;
                    break;
                case "benefit_21_100":
                    resourceId = Resource.Drawable.benefit_21_100;
                    break;
                case "benefit_21_101":
                    resourceId = Resource.Drawable.benefit_21_101;
                    break;
                case "benefit_21_102":
                    resourceId = Resource.Drawable.benefit_21_102;
                    break;
                case "benefit_21_103":
                    resourceId = Resource.Drawable.benefit_21_103;
                    break;
                case "benefit_21_900":
                    resourceId = Resource.Drawable.benefit_21_900;
                    break;
                // The benefit_31 names likewise appear only with a three-digit suffix, and the
                // suffixes skip numbers, so check any given name against this list instead of
                // assuming it is present.
                case "benefit_31_002":
                    resourceId = Resource.Drawable.benefit_31_002;
                    break;
                case "benefit_31_003":
                    resourceId = Resource.Drawable.benefit_31_003;
                    break;
                case "benefit_31_004":
                    resourceId = Resource.Drawable.benefit_31_004;
                    break;
                case "benefit_31_007":
                    resourceId = Resource.Drawable.benefit_31_007;
                    break;
                case "benefit_31_008":
                    resourceId = Resource.Drawable.benefit_31_008;
                    break;
                case "benefit_31_009":
                    resourceId = Resource.Drawable.benefit_31_009;
                    break;
                case "benefit_31_010":
                    resourceId = Resource.Drawable.benefit_31_010;
                    break;
                case "benefit_31_011":
                    resourceId = Resource.Drawable.benefit_31_011;
                    break;
                case "benefit_31_013":
                    resourceId = Resource.Drawable.benefit_31_013;
                    break;
                case "benefit_31_015":
                    resourceId = Resource.Drawable.benefit_31_015;
                    break;
                case "benefit_31_016":
                    resourceId = Resource.Drawable.benefit_31_016;
                    break;
                case "benefit_31_017":
                    resourceId = Resource.Drawable.benefit_31_017;
                    break;
                case "benefit_31_018":
                    resourceId = Resource.Drawable.benefit_31_018;
                    break;
                case "benefit_31_019":
                    resourceId = Resource.Drawable.benefit_31_019;
                    break;
                case "benefit_31_020":
                    resourceId = Resource.Drawable.benefit_31_020;
                    break;
                case "benefit_31_021":
                    resourceId = Resource.Drawable.benefit_31_021;
                    break;
                case "benefit_31_023":
                    resourceId = Resource.Drawable.benefit_31_023;
                    break;
                case "benefit_31_024":
                    resourceId = Resource.Drawable.benefit_31_024;
                    break;
                case "benefit_31_025":
                    resourceId = Resource.Drawable.benefit_31_025;
                    break;
                case "benefit_31_026":
                    resourceId = Resource.Drawable.benefit_31_026;
                    break;
                case "benefit_31_027":
                    resourceId = Resource.Drawable.benefit_31_027;
                    break;
                case "benefit_31_028":
                    resourceId = Resource.Drawable.benefit_31_028;
                    break;
                case "benefit_31_029":
                    resourceId = Resource.Drawable.benefit_31_029;
                    break;
                case "benefit_31_030":
                    resourceId = Resource.Drawable.benefit_31_030;
                    break;
                case "benefit_31_031":
                    resourceId = Resource.Drawable.benefit_31_031;
                    break;
                case "benefit_31_032":
                    resourceId = Resource.Drawable.benefit_31_032;
                    break;
                case "benefit_31_034":
                    resourceId = Resource.Drawable.benefit_31_034;
                    break;
                case "benefit_31_036":
                    resourceId = Resource.Drawable.benefit_31_036;
                    break;
                case "benefit_31_038":
                    resourceId = Resource.Drawable.benefit_31_038;
                    break;
                case "benefit_31_040":
                    resourceId = Resource.Drawable.benefit_31_040;
                    break;
                case "benefit_31_041":
                    resourceId = Resource.Drawable.benefit_31_041;
                    break;
                case "benefit_31_042":
                    resourceId = Resource.Drawable.benefit_31_042;
                    break;
                case "benefit_31_043":
                    resourceId = Resource.Drawable.benefit_31_043;
                    break;
                case "benefit_31_044":
                    resourceId = Resource.Drawable.benefit_31_044;
                    break;
                case "benefit_31_045":
                    resourceId = Resource.Drawable.benefit_31_045;
                    break;
                case "benefit_31_046":
                    resourceId = Resource.Drawable.benefit_31_046;
                    break;
                case "benefit_31_047":
                    resourceId = Resource.Drawable.benefit_31_047;
                    break;
                case "benefit_31_050":
                    resourceId = Resource.Drawable.benefit_31_050;
                    break;
                case "benefit_31_051":
                    resourceId = Resource.Drawable.benefit_31_051;
                    break;
                case "benefit_31_053":
                    resourceId = Resource.Drawable.benefit_31_053;
                    break;
                case "benefit_31_059":
                    resourceId = Resource.Drawable.benefit_31_059;
                    break;
                case "benefit_31_060":
                    resourceId = Resource.Drawable.benefit_31_060;
                    break;
                case "benefit_31_061":
                    resourceId = Resource.Drawable.benefit_31_061;
                    break;
                case "benefit_31_062":
                    resourceId = Resource.Drawable.benefit_31_062;
                    break;
                case "benefit_31_063":
                    resourceId = Resource.Drawable.benefit_31_063;
                    break;
                case "benefit_31_064":
                    resourceId = Resource.Drawable.benefit_31_064;
                    break;
                case "benefit_31_065":
                    resourceId = Resource.Drawable.benefit_31_065;
                    break;
                case "benefit_31_066":
                    resourceId = Resource.Drawable.benefit_31_066;
                    break;
                case "benefit_31_067":
                    resourceId = Resource.Drawable.benefit_31_067;
                    break;
                case "benefit_31_069":
                    resourceId = Resource.Drawable.benefit_31_069;
                    break;
                case "benefit_31_070":
                    resourceId = Resource.Drawable.benefit_31_070;
                    break;
                case "benefit_31_072":
                    resourceId = Resource.Drawable.benefit_31_072;
                    break;
                case "benefit_31_073":
                    resourceId = Resource.Drawable.benefit_31_073;
                    break;
                case "benefit_31_074":
                    resourceId = Resource.Drawable.benefit_31_074;
                    break;
                case "benefit_31_075":
                    resourceId = Resource.Drawable.benefit_31_075;
                    break;
                case "benefit_31_079":
                    resourceId = Resource.Drawable.benefit_31_079;
                    break;
                case "benefit_31_080":
                    resourceId = Resource.Drawable.benefit_31_080;
                    break;
                case "benefit_31_081":
                    resourceId = Resource.Drawable.benefit_31_081;
                    break;
                case "benefit_31_083":
                    resourceId = Resource.Drawable.benefit_31_083;
                    break;
                case "benefit_31_085":
                    resourceId = Resource.Drawable.benefit_31_085;
                    break;
                case "benefit_31_086":
                    resourceId = Resource.Drawable.benefit_31_086;
                    break;
                case "benefit_31_087":
                    resourceId = Resource.Drawable.benefit_31_087;
                    break;
                case "benefit_31_088":
                    resourceId = Resource.Drawable.benefit_31_088;
                    break;
                case "benefit_31_089":
                    resourceId = Resource.Drawable.benefit_31_089;
                    break;
                case "benefit_31_090":
                    resourceId = Resource.Drawable.benefit_31_090;
                    break;
                case "benefit_31_091":
                    resourceId = Resource.Drawable.benefit_31_091;
                    break;
                case "benefit_31_092":
                    resourceId = Resource.Drawable.benefit_31_092;
                    break;
                case "benefit_31_093":
                    resourceId = Resource.Drawable.benefit_31_093;
                    break;
                case "benefit_31_094":
                    resourceId = Resource.Drawable.benefit_31_094;
                    break;
                case "benefit_31_097":
                    resourceId = Resource.Drawable.benefit_31_097;
                    break;
                case "benefit_31_098":
                    resourceId = Resource.Drawable.benefit_31_098;
                    break;
                case "benefit_31_100":
                    resourceId = Resource.Drawable.benefit_31_100;
                    break;
                case "benefit_31_102":
                    resourceId = Resource.Drawable.benefit_31_102;
                    break;
                case "benefit_31_103":
                    resourceId = Resource.Drawable.benefit_31_103;
                    break;
                case "benefit_31_105":
                    resourceId = Resource.Drawable.benefit_31_105;
                    break;
                case "benefit_31_500":
                    resourceId = Resource.Drawable.benefit_31_500;
                    break;
                // The benefit_41 family is the longest run and, like 21 and 31, has no bare entry.
                // The cases are in ascending order only for reading; matching does not depend on
                // their order.
                case "benefit_41_003":
                    resourceId = Resource.Drawable.benefit_41_003;
                    break;
                case "benefit_41_005":
                    resourceId = Resource.Drawable.benefit_41_005;
                    break;
                case "benefit_41_011":
                    resourceId = Resource.Drawable.benefit_41_011;
                    break;
                case "benefit_41_012":
                    resourceId = Resource.Drawable.benefit_41_012;
                    break;
                case "benefit_41_019":
                    resourceId = Resource.Drawable.benefit_41_019;
                    break;
                case "benefit_41_020":
                    resourceId = Resource.Drawable.benefit_41_020;
                    break;
                case "benefit_41_022":
                    resourceId = Resource.Drawable.benefit_41_022;
                    break;
                case "benefit_41_024":
                    resourceId = Resource.Drawable.benefit_41_024;
                    break;
                case "benefit_41_026":
                    resourceId = Resource.Drawable.benefit_41_026;
                    break;
                case "benefit_41_027":
                    resourceId = Resource.Drawable.benefit_41_027;
                    break;
                case "benefit_41_028":
                    resourceId = Resource.Drawable.benefit_41_028;
                    break;
                case "benefit_41_033":
                    resourceId = Resource.Drawable.benefit_41_033;
                    break;
                case "benefit_41_036":
                    resourceId = Resource.Drawable.benefit_41_036;
                    break;
                case "benefit_41_037":
                    resourceId = Resource.Drawable.benefit_41_037;
                    break;
                case "benefit_41_038":
                    resourceId = Resource.Drawable.benefit_41_038;
                    break;
                case "benefit_41_039":
                    resourceId = Resource.Drawable.benefit_41_039;
                    break;
                case "benefit_41_041":
                    resourceId = Resource.Drawable.benefit_41_041;
                    break;
                case "benefit_41_047":
                    resourceId = Resource.Drawable.benefit_41_047;
                    break;
                case "benefit_41_048":
                    resourceId = Resource.Drawable.benefit_41_048;
                    break;
                case "benefit_41_050":
                    resourceId = Resource.Drawable.benefit_41_050;
                    break;
                case "benefit_41_052":
                    resourceId = Resource.Drawable.benefit_41_052;
                    break;
                case "benefit_41_056":
                    resourceId = Resource.Drawable.benefit_41_056;
                    break;
                case "benefit_41_059":
                    resourceId = Resource.Drawable.benefit_41_059;
                    break;
                case "benefit_41_061":
                    resourceId = Resource.Drawable.benefit_41_061;
                    break;
                case "benefit_41_062":
                    resourceId = Resource.Drawable.benefit_41_062;
                    break;
                case "benefit_41_063":
                    resourceId = Resource.Drawable.benefit_41_063;
                    break;
                case "benefit_41_064":
                    resourceId = Resource.Drawable.benefit_41_064;
                    break;
                case "benefit_41_065":
                    resourceId = Resource.Drawable.benefit_41_065;
                    break;
                case "benefit_41_066":
                    resourceId = Resource.Drawable.benefit_41_066;
                    break;
                case "benefit_41_069":
                    resourceId = Resource.Drawable.benefit_41_069;
                    break;
                case "benefit_41_072":
                    resourceId = Resource.Drawable.benefit_41_072;
                    break;
                case "benefit_41_073":
                    resourceId = Resource.Drawable.benefit_41_073;
                    break;
                case "benefit_41_074":
                    resourceId = Resource.Drawable.benefit_41_074;
                    break;
                case "benefit_41_076":
                    resourceId = Resource.Drawable.benefit_41_076;
                    break;
                case "benefit_41_077":
                    resourceId = Resource.Drawable.benefit_41_077;
                    break;
                case "benefit_41_078":
                    resourceId = Resource.Drawable.benefit_41_078;
                    break;
                case "benefit_41_079":
                    resourceId = Resource.Drawable.benefit_41_079;
                    break;
                case "benefit_41_080":
                    resourceId = Resource.Drawable.benefit_41_080;
                    break;
                case "benefit_41_081":
                    resourceId = Resource.Drawable.benefit_41_081;
                    break;
                case "benefit_41_082":
                    resourceId = Resource.Drawable.benefit_41_082;
                    break;
                case "benefit_41_083":
                    resourceId = Resource.Drawable.benefit_41_083;
                    break;
                case "benefit_41_084":
                    resourceId = Resource.Drawable.benefit_41_084;
                    break;
                case "benefit_41_085":
                    resourceId = Resource.Drawable.benefit_41_085;
                    break;
                case "benefit_41_086":
                    resourceId = Resource.Drawable.benefit_41_086;
                    break;
                case "benefit_41_087":
                    resourceId = Resource.Drawable.benefit_41_087;
                    break;
                case "benefit_41_092":
                    resourceId = Resource.Drawable.benefit_41_092;
                    break;
                case "benefit_41_106":
                    resourceId = Resource.Drawable.benefit_41_106;
                    break;
                case "benefit_41_109":
                    resourceId = Resource.Drawable.benefit_41_109;
                    break;
                case "benefit_41_110":
                    resourceId = Resource.Drawable.benefit_41_110;
                    break;
                case "benefit_41_112":
                    resourceId = Resource.Drawable.benefit_41_112;
                    break;
                case "benefit_41_113":
                    resourceId = Resource.Drawable.benefit_41_113;
                    break;
                case "benefit_41_120":
                    resourceId = Resource.Drawable.benefit_41_120;
                    break;
                case "benefit_41_124":
                    resourceId = Resource.Drawable.benefit_41_124;
                    break;
                case "benefit_41_125":
                    resourceId = Resource.Drawable.benefit_41_125;
                    break;
                case "benefit_41_126":
                    resourceId = Resource.Drawable.benefit_41_126;
                    break;
                case "benefit_41_127":
                    resourceId = Resource.Drawable.benefit_41_127;
                    break;
                case "benefit_41_128":
                    resourceId = Resource.Drawable.benefit_41_128;
                    break;
                case "benefit_41_130":
                    resourceId = Resource.Drawable.benefit_41_130;
                    break;
                case "benefit_41_131":
                    resourceId = Resource.Drawable.benefit_41_131;
                    break;
                case "benefit_41_142":
                    resourceId = Resource.Drawable.benefit_41_142;
                    break;
                case "benefit_41_143":
                    resourceId = Resource.Drawable.benefit_41_143;
                    break;
                case "benefit_41_144":
                    resourceId = Resource.Drawable.benefit_41_144;
                    break;
                case "benefit_41_145":
                    resourceId = Resource.Drawable.benefit_41_145;
                    break;
                case "benefit_41_146":
                    resourceId = Resource.Drawable.benefit_41_146;
                    break;
                case "benefit_41_148":
                    resourceId = Resource.Drawable.benefit_41_148;
                    break;
                case "benefit_41_153":
                    resourceId = Resource.Drawable.benefit_41_153;
                    break;
                case "benefit_41_154":
                    resourceId = Resource.Drawable.benefit_41_154;
                    break;
                case "benefit_41_158":
                    resourceId = Resource.Drawable.benefit_41_158;
                    break;
                case "benefit_41_159":
                    resourceId = Resource.Drawable.benefit_41_159;
                    break;
                case "benefit_41_160":
                    resourceId = Resource.Drawable.benefit_41_160;
                    break;
                case "benefit_41_172":
                    resourceId = Resource.Drawable.benefit_41_172;
                    break;
                case "benefit_41_173":
                    resourceId = Resource.Drawable.benefit_41_173;
                    break;
                case "benefit_41_177":
                    resourceId = Resource.Drawable.benefit_41_177;
                    break;
                case "benefit_41_181":
                    resourceId = Resource.Drawable.benefit_41_181;
                    break;
                case "benefit_41_194":
                    resourceId = Resource.Drawable.benefit_41_194;
                    break;
                case "benefit_41_198":
                    resourceId = Resource.Drawable.benefit_41_198;
                    break;
                case "benefit_41_204":
                    resourceId = Resource.Drawable.benefit_41_204;
                    break;
                case "benefit_41_215":
                    resourceId = Resource.Drawable.benefit_41_215;
                    break;
                case "benefit_41_217":
                    resourceId = Resource.Drawable.benefit_41_217;
                    break;
                case "benefit_41_222":
                    resourceId = Resource.Drawable.benefit_41_222;
                    break;
                case "benefit_41_223":
                    resourceId = Resource.Drawable.benefit_41_223;
                    break;
                case "benefit_41_225":
                    resourceId = Resource.Drawable.benefit_41_225;
                    break;
                case "benefit_41_226":
                    resourceId = Resource.Drawable.benefit_41_226;
                    break;
                case "benefit_41_228":
                    resourceId = Resource.Drawable.benefit_41_228;
                    break;
                case "benefit_41_229":
                    resourceId = Resource.Drawable.benefit_41_229;
                    break;
                case "benefit_41_234":
                    resourceId = Resource.Drawable.benefit_41_234;
                    break;
                case "benefit_41_235":
                    resourceId = Resource.Drawable.benefit_41_235;
                    break;
                case "benefit_41_236":
                    resourceId = Resource.Drawable.benefit_41_236;
                    break;
                case "benefit_41_237":
                    resourceId = Resource.Drawable.benefit_41_237;
                    break;
                case "benefit_41_239":
                    resourceId = Resource.Drawable.benefit_41_239;
                    break;
                case "benefit_41_244":
                    resourceId = Resource.Drawable.benefit_41_244;
                    break;
                case "benefit_41_256":
                    resourceId = Resource.Drawable.benefit_41_256;
                    break;
                case "benefit_41_257":
                    resourceId = Resource.Drawable.benefit_41_257;
                    break;
                case "benefit_41_258":
                    resourceId = Resource.Drawable.benefit_41_258;
                    break;
                case "benefit_41_263":
                    resourceId = Resource.Drawable.benefit_41_263;
                    break;
                case "benefit_41_264":
                    resourceId = Resource.Drawable.benefit_41_264;
                    break;
                case "benefit_41_265":
                    resourceId = Resource.Drawable.benefit_41_265;
                    break;
                case "benefit_41_271":
                    resourceId = Resource.Drawable.benefit_41_271;
                    break;
                case "benefit_41_272":
                    resourceId = Resource.Drawable.benefit_41_272;
                    break;
                case "benefit_41_274":
                    resourceId = Resource.Drawable.benefit_41_274;
                    break;
                case "benefit_41_275":
                    resourceId = Resource.Drawable.benefit_41_275;
                    break;
                case "benefit_41_276":
                    resourceId = Resource.Drawable.benefit_41_276;
                    break;
                case "benefit_41_277":
                    resourceId = Resource.Drawable.benefit_41_277;
                    break;
                case "benefit_41_278":
                    resourceId = Resource.Drawable.benefit_41_278;
                    break;
                case "benefit_41_279":
                    resourceId = Resource.Drawable.benefit_41_279;
                    break;
                case "benefit_41_280":
                    resourceId = Resource.Drawable.benefit_41_280;
                    break;
                case "benefit_41_281":
                    resourceId = Resource.Drawable.benefit_41_281;
                    break;
                case "benefit_41_287":
                    resourceId = Resource.Drawable.benefit_41_287;
                    break;
                case "benefit_41_288":
                    resourceId = Resource.Drawable.benefit_41_288;
                    break;
                case "benefit_41_289":
                    resourceId = Resource.Drawable.benefit_41_289;
                    break;
                case "benefit_41_290":
                    resourceId = Resource.Drawable.benefit_41_290;
                    break;
                case "benefit_41_293":
                    resourceId = Resource.Drawable.benefit_41_293;
                    break;
                case "benefit_41_294":
                    resourceId = Resource.Drawable.benefit_41_294;
                    break;
                case "benefit_41_311":
                    resourceId = Resource.Drawable.benefit_41_311;
                    break;
                case "benefit_41_312":
                    resourceId = Resource.Drawable.benefit_41_312;
                    break;
                case "benefit_41_313":
                    resourceId = Resource.Drawable.benefit_41_313;
                    break;
                case "benefit_41_314":
                    resourceId = Resource.Drawable.benefit_41_314;
                    break;
                case "benefit_41_315":
                    resourceId = Resource.Drawable.benefit_41_315;
                    break;
                case "benefit_41_324":
                    resourceId = Resource.Drawable.benefit_41_324;
                    break;
                case "benefit_41_326":
                    resourceId = Resource.Drawable.benefit_41_326;
                    break;
                case "benefit_41_327":
                    resourceId = Resource.Drawable.benefit_41_327;
                    break;
                case "benefit_41_329":
                    resourceId = Resource.Drawable.benefit_41_329;
                    break;
                case "benefit_41_332":
                    resourceId = Resource.Drawable.benefit_41_332;
                    break;
                case "benefit_41_336":
                    resourceId = Resource.Drawable.benefit_41_336;
                    break;
                case "benefit_41_337":
                    resourceId = Resource.Drawable.benefit_41_337;
                    break;
                case "benefit_41_338":
                    resourceId = Resource.Drawable.benefit_41_338;
                    break;
                case "benefit_41_500":
                    resourceId = Resource.Drawable.benefit_41_500;
                    break;
                case "benefit_41_501":
                    resourceId = Resource.Drawable.benefit_41_501;
                    break;
                case "benefit_41_502":
                    resourceId = Resource.Drawable.benefit_41_502;
                    break;
                case "benefit_41_503":
                    resourceId = Resource.Drawable.benefit_41_503;
                    break;
                case "benefit_41_504":
                    resourceId = Resource.Drawable.benefit_41_504;
                    break;
                case "benefit_41_505":
                    resourceId = Resource.Drawable.benefit_41_505;
                    break;
                case "benefit_41_506":
                    resourceId = Resource.Drawable.benefit_41_506;
                    break;
                case "benefit_41_507":
                    resourceId = Resource.Drawable.benefit_41_507;
                    break;
                case "benefit_41_508":
                    resourceId = Resource.Drawable.benefit_41_508;
                    break;
                case "benefit_41_932":
                    resourceId = Resource.Drawable.benefit_41_932;
                    break;
                // benefit_50 appears only in bare form, with no suffixed variants.
                case "benefit_50":
                    resourceId = Resource.Drawable.benefit_50;
                    break;
                // benefit_51 has both a bare entry and suffixed ones, and each resolves to its own
                // drawable.
                case "benefit_51":
                    resourceId = Resource.Drawable.benefit_51;
                    break;
                case "benefit_51_003":
                    resourceId = Resource.Drawable.benefit_51_003;
                    break;
                case "benefit_51_006":
                    resourceId = Resource.Drawable.benefit_51_006;
                    break;
                case "benefit_51_009":
                    resourceId = Resource.Drawable.benefit_51_009;
                    break;
                case "benefit_51_011":
                    resourceId = Resource.Drawable.benefit_51_011;
                    break;
                case "benefit_51_013":
                    resourceId = Resource.Drawable.benefit_51_013;
                    break;
                case "benefit_51_101":
                    resourceId = Resource.Drawable.benefit_51_101;
                    break;
                case "benefit_51_103":
                    resourceId = Resource.Drawable.benefit_51_103;
                    break;
                // benefit_52 follows the same pattern as benefit_51: a bare name plus suffixed
                // names.
                case "benefit_52":
                    resourceId = Resource.Drawable.benefit_52;
                    break;
                case "benefit_52_003":
                    resourceId = Resource.Drawable.benefit_52_003;
                    break;
                case "benefit_52_004":
                    resourceId = Resource.Drawable.benefit_52_004;
                    break;
                case "benefit_52_006":
                    resourceId = Resource.Drawable.benefit_52_006;
                    break;
                case "benefit_52_009":
                    resourceId = Resource.Drawable.benefit_52_009;
                    break;
                case "benefit_52_011":
                    resourceId = Resource.Drawable.benefit_52_011;
                    break;
                case "benefit_52_012":
                    resourceId = Resource.Drawable.benefit_52_012;
                    break;
                case "benefit_52_014":
                    resourceId = Resource.Drawable.benefit_52_014;
                    break;
                case "benefit_52_016":
                    resourceId = Resource.Drawable.benefit_52_016;
                    break;
                case "benefit_52_019":
                    resourceId = Resource.Drawable.benefit_52_019;
                    break;
                case "benefit_52_022":
                    resourceId = Resource.Drawable.benefit_52_022;
                    break;
                case "benefit_52_025":
                    resourceId = Resource.Drawable.benefit_52_025;
                    break;
                case "benefit_52_029":
                    resourceId = Resource.Drawable.benefit_52_029;
                    break;
                case "benefit_52_102":
                    resourceId = Resource.Drawable.benefit_52_102;
                    break;
                case "benefit_52_104":
                    resourceId = Resource.Drawable.benefit_52_104;
                    break;
                case "benefit_52_106":
                    resourceId = Resource.Drawable.benefit_52_106;
                    break;
                case "benefit_52_119":
                    resourceId = Resource.Drawable.benefit_52_119;
                    break;
                // benefit_53 and benefit_54 close the numbered families, and only benefit_53 has a
                // suffixed variant.
                case "benefit_53":
                    resourceId = Resource.Drawable.benefit_53;
                    break;
                case "benefit_53_005":
                    resourceId = Resource.Drawable.benefit_53_005;
                    break;
                case "benefit_54":
                    resourceId = Resource.Drawable.benefit_54;
                    break;
                // These two entries use words instead of numbers and are matched the same way as
                // the numbered names.
                case "benefit_formula":
                    resourceId = Resource.Drawable.benefit_formula;
                    break;
                case "benefit_milk_soy":
                    resourceId = Resource.Drawable.benefit_milk_soy;
                    break;
                // Catches every name not listed above. Adding a second case for a name that is
                // already listed is a compile error, because C# rejects duplicate case labels.
                default:
                    resourceId = Resource.Drawable.benefit_00;
                    break;
            }

            // The returned integer is an Android resource ID generated at build time. Such IDs can
            // change from one build to the next, so callers should use it to load the image in the
            // running app and not store it.
            return resourceId;
        }

        /// <summary>
        /// Explicit interface member that forwards to the inherited CloseApp, so IAppHelper callers
        /// get the NativeAppHandler behaviour.
        /// </summary>
        void IAppHelper.CloseApp()
        {
            // Using base. sends the call to NativeAppHandler's method and never back into this
            // explicit member.
            base.CloseApp();
        }
        #endregion
    }
}
