/*
 * Tests of the sign-up, change-password and forgot-password screens, each run against its own
 * Agency server and an app freshly reset by App.Start. Each test drives the app with Host.Run text
 * commands: it types into a labelled field, selects a date, taps a button, answers an alert or
 * opens the menu. It then checks the text that Run returns, which starts with the screen's "==
 * title ==" line and shows alerts as "[alert] title: message [buttons]". Each alert is answered
 * before the next input.
 */
using System;
using Xunit;

namespace RALRIVEL.Tests
{
    public class AccountsTests
    {
        /// <summary>
        /// Fills every sign-up field except the birth date and taps Sign up, returning the screen
        /// that follows. User ID and Email are always the same, and the Sign up screen must already
        /// be showing.
        /// </summary>
        static string SignUp(AndroidHost.Host host, string card, string lastName, string password, string confirm)
        {
            host.Run("type EBT Card Number=" + card);
            host.Run("type Last Name=" + lastName);
            host.Run("type User ID=areyes");
            host.Run("type Email=ana.reyes@example.org");
            host.Run("type Password=" + password);
            host.Run("type Confirm Password=" + confirm);
            return host.Run("tap Sign up");
        }

        [Fact]
        public void SignUpCreatesALoginThatLogsIn()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);
            // This first tap only opens the form from the login screen; the tap inside SignUp
            // submits it.
            Assert.StartsWith("== Sign up ==", host.Run("tap Sign up"));

            var screen = SignUp(host, "5077123456780003", "Reyes", "Reyes2024x", "Reyes2024x");
            Assert.StartsWith("== Log in ==", screen);
            Assert.Contains("[alert] Success: Your account was created. You can log in now. [OK]", screen);
            host.Run("answer OK");
            // The name ANA REYES is in none of the typed fields, yet it shows after logging in
            // with the new user ID and password.
            Assert.Contains("ANA REYES", host.LogIn("areyes", "Reyes2024x"));
        }

        [Fact]
        public void SignUpShowsEachCheckAndARejection()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);
            host.Run("tap Sign up");

            // A birth date one day after today, written MM/dd/yyyy with the invariant culture so
            // the text does not depend on the machine's locale; it must make the first submit
            // fail.
            host.Run("select Birth Date=" + DateTime.Today.AddDays(1).ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture));
            Assert.Contains("[alert] Error: Birth date cannot be future date [OK]", SignUp(host, "5077123456780003", "Reyes", "Reyes2024x", "Reyes2024x"));
            host.Run("answer OK");
            // A past birth date, so the later submits get past the date check and reach the
            // password checks.
            host.Run("select Birth Date=05/01/1990");
            Assert.Contains("[alert] Error: Password and Confirm Passwords did not match [OK]", SignUp(host, "5077123456780003", "Reyes", "Reyes2024x", "Reyes2024y"));
            host.Run("answer OK");
            // "reyes2024x" differs from the accepted "Reyes2024x" only by its missing capital
            // letter, which is enough for the password rules to reject it.
            Assert.Contains("[alert] Error: Your password must:", SignUp(host, "5077123456780003", "Reyes", "reyes2024x", "reyes2024x"));
            host.Run("answer OK");
            // The form passes every check of the app, but the agency refuses this card and last
            // name, so the screen stays on Sign up with the server's rejection.
            var screen = SignUp(host, "5077123456780001", "Lopez", "Reyes2024x", "Reyes2024x");
            Assert.StartsWith("== Sign up ==", screen);
            Assert.Contains("[alert] Registration Failed: Failed to register [OK]", screen);
        }

        [Fact]
        public void ChangePasswordThenOnlyTheNewOneLogsIn()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);
            // Logs in with the default user mlopez and password Benefits2024.
            host.LogIn();
            host.Run("menu");
            Assert.StartsWith("== Change Password ==", host.Run("tap Change Password"));

            host.Run("type Current Password=Benefits2024");
            host.Run("type New Password=Benefits2025");
            host.Run("type Confirm Password=Benefits2025");
            Assert.Contains("[alert] Success: Your password was changed [OK]", host.Run("tap Change Password"));
            host.Run("answer OK");
            host.Run("menu");
            host.Run("tap Logout");
            // Confirms the logout question, which returns to the login screen.
            host.Run("answer Yes");
            // The old default password no longer works once it has been changed.
            Assert.Contains("Invalid login credentials", host.LogIn());
            host.Run("answer OK");
            Assert.StartsWith("== Home ==", host.LogIn(password: "Benefits2025"));
        }

        [Fact]
        public void ChangePasswordShowsEachCheckAndAWrongCurrentPassword()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);
            host.LogIn();
            host.Run("menu");
            host.Run("tap Change Password");

            host.Run("type Current Password=Benefits2024");
            host.Run("type New Password=Benefits2025");
            host.Run("type Confirm Password=Benefits2026");
            Assert.Contains("[alert] Error: New password and confirm password didn't match [OK]", host.Run("tap Change Password"));
            host.Run("answer OK");
            // "Benefits" has no digit, so the password rules reject it before any request is sent.
            host.Run("type New Password=Benefits");
            host.Run("type Confirm Password=Benefits");
            Assert.Contains("[alert] Error: Your password must:", host.Run("tap Change Password"));
            host.Run("answer OK");
            // The new passwords now pass every local check, so only the agency can refuse the
            // wrong current password.
            host.Run("type Current Password=Wrong2024x");
            host.Run("type New Password=Benefits2025");
            host.Run("type Confirm Password=Benefits2025");
            Assert.Contains("[alert] Change password is unsuccessful:", host.Run("tap Change Password"));
        }

        [Fact]
        public void ForgotPasswordShowsTheRulesAndTheHelpDeskAndCallsIt()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);

            var screen = host.Run("tap Forgot password?");
            Assert.StartsWith("== Forgot password? ==", screen);
            Assert.Contains("Your password must:", screen);
            Assert.Contains("Card Services Helpdesk\nPhone: 1-800-555-0100\nEmail: help@example.org\n<Call 1-800-555-0100>", screen);
            // The host echoes device actions as "[device]" lines, and tapping the number starts a
            // DIAL intent with a tel: URI.
            Assert.Contains("[device] startActivity Intent { act=android.intent.action.DIAL dat=tel:1-800-555-0100 }", host.Run("tap Call 1-800-555-0100"));
        }
    }
}
