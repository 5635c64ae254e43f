/*
 * Covers logging in and out through the host: the Home greeting, the logout confirmation,
 * credential alerts, session expiry and the password hint. It also checks the start-up version
 * behaviour against the installed package version that the Android stub exposes.
 */
using Xunit;

namespace RALRIVEL.Tests
{
    public class LoginTests
    {
        [Fact]
        public void LogInShowsHomeWithTheGreetingAndLogOutReturnsToLogin()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);

            var home = host.LogIn();
            Assert.StartsWith("== Home ==", home);
            // Home shows the participant's name in capitals and the card number masked down to its
            // last four digits.
            Assert.Contains("MARIA LOPEZ", home);
            Assert.Contains("( **** **** **** 0001 )", home);

            host.Run("menu");
            host.Run("tap Logout");
            // Screen prints the current screen without running a command, so the confirmation can
            // be checked before it is answered.
            Assert.Contains("[alert] Confirm: Would you like to logout? [Yes] [No]", host.Screen());
            Assert.StartsWith("== Log in ==", host.Run("answer Yes"));
            Assert.StartsWith("== Home ==", host.LogIn());
            host.Run("menu");
            // After a second login the logout confirmation appears the same way.
            Assert.Contains("[alert] Confirm: Would you like to logout?", host.Run("tap Logout"));
        }

        [Fact]
        public void WrongPasswordAndEmptyFieldShowTheirAlerts()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);

            Assert.Contains("[alert] Error: Invalid login credentials [OK]", host.LogIn(password: "wrong"));
            host.Run("answer OK");
            // An empty password gets a different message from wrong credentials.
            Assert.Contains("Please enter valid user details", host.LogIn(password: ""));
        }
    
        [Fact]
        public void AnExpiredSessionShowsTheErrorOnceAndLogsOut()
        {
            // A token lifetime of zero minutes makes the session expire before the first data
            // request.
            using var agency = new Agency(tokenMinutes: 0);
            var host = App.Start(agency.Url);
            host.LogIn();
            host.Run("menu");

            var screen = host.Run("tap Benefits");
            // Exactly one dialog is open, so the expiry error does not appear more than once.
            Assert.Single(Xamarin.Forms.Platform.Android.HeadlessPlatform.Dialogs);
            Assert.Contains("[alert] Error: Your Session is expired. Please Try again [OK]", screen);
            Assert.StartsWith("== Log in ==", host.Run("answer OK"));
        }

        [Fact]
        public void PasswordHintShowsThePasswordRules()
        {
            using var agency = new Agency();
            var screen = App.Start(agency.Url).Run("tap ?");

            Assert.Contains("[alert] Info: Your password must:", screen);
        }

        [Fact]
        public void AfterAnUpgradeWhatsNewShowsOnceAndAnOlderVersionGetsTheUpdatePrompt()
        {
            using var agency = new Agency();
            // This version name makes the app show What's New on start, where the version restored
            // in finally does not.
            Android.Content.PM.PackageManager.Installed.VersionName = "2.0";
            try
            {
                var host = App.Start(agency.Url);
                var whatsNew = host.Screen();
                Assert.Contains("- Scan a product | Scan a barcode", whatsNew);
                // The What's New list includes the scan item but not the upload item.
                Assert.DoesNotContain("Upload documents", whatsNew);
                Assert.StartsWith("== Log in ==", host.Run("tap OK"));
                // Resetting the app and starting a new host with the same version goes straight to
                // Login, so What's New shows only once for a version.
                App.Reset();
                host = new AndroidHost.Host();
                Assert.StartsWith("== Log in ==", host.Start());
                Assert.StartsWith("== Home ==", host.LogIn());

                // With this older version name, login shows the update prompt. Answering Update
                // opens the store page through the launcher, which appears in the host log.
                Android.Content.PM.PackageManager.Installed.VersionName = "1.6";
                host = App.Start(agency.Url);
                Assert.Contains("[alert] New version available: There is a new version of the app available. [Remind me later] [Update]", host.LogIn());
                host.Run("answer Update");
                Assert.Contains("Launcher.OpenAsync https://play.google.com/store/apps/details?id=com.sigma.ralrivel", host.Run("log"));
            }
            finally
            {
                // The installed version is stub state shared by the whole process, so it is set
                // back for the other tests.
                Android.Content.PM.PackageManager.Installed.VersionName = "1.7";
            }
        }
    }
}
