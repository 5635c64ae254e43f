/*
 * Tests the service client directly against a local Agency. A login returns a user token that the
 * next call reuses. A rejected password change and an ended session each raise their own exception
 * type. When no base URL is configured, the URL saved in the application properties is used, and
 * an unreachable configured URL raises the internet exception.
 */
using System;
using System.Threading.Tasks;
using Core;
using WCCMobileServiceAgent.Exceptions;
using WCCMobileServiceAgent.Models;
using WCCMobileServiceAgent.Services;
using Xamarin.Forms;
using Xunit;

namespace RALRIVEL.Tests
{
    public class ServiceTests
    {
        // Off the UI loop, as the client's awaits would otherwise wait for the loop this thread runs.
        static T Call<T>(Func<Task<T>> call) => Task.Run(call).GetAwaiter().GetResult();

        [Fact]
        public void TheClientThrowsTheExceptionsTheViewModelsCatchAndFallsBackToTheSavedUrl()
        {
            using var agency = new Agency();
            App.Start(agency.Url);
            var service = new Service();

            // The result is cast to an array, and the token of its first user is sent with the
            // password-change call below.
            var users = (MobileUser[])Call(() => service.ValidateUser(new RequestParams { { "UserName", "mlopez" }, { "Password", "Benefits2024" } }, "ValidateUser"));
            string token = users[0].UserToken;
            // The new password "short" is expected to be rejected, and that rejection surfaces as
            // an invalid-response exception rather than a session error.
            Assert.Throws<WCCInvalidResponseException>(() => Call(() => service.ChangePassword(new RequestParams { { "Token", token }, { "OldPassword", "Benefits2024" }, { "NewPassword", "short" } }, "ChangePassword")));
            Assert.Throws<WCCSessionException>(() => Call(() => service.GetCurrentMonthBenefits(new RequestParams { { "Token", "ended" } }, "GetCurrentBenefits")));

            // The URL that Settings saved is used when none is configured.
            var config = DependencyService.Get<Interfaces.IConfiguration>();
            config.ApplicationBaseURL = "";
            Application.Current.Properties["ApplicationBaseURL"] = agency.Url;
            Assert.NotNull(Call(() => service.GetAppVersion(null, "GetAppVersion")));

            // The saved property still holds the Agency URL here, so this failure shows that a
            // non-empty configured URL takes precedence over it.
            config.ApplicationBaseURL = "http://127.0.0.1:9";
            Assert.Throws<WCCInternetException>(() => Call(() => service.GetBroadcastMessages(null, "GetBroadcastMsgs")));
        }
    }
}
