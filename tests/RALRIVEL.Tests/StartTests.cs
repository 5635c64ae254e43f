/*
 * Checks that a fresh start shows the login page inside a navigation page with the themed bar
 * colour, and that the notification channel is created.
 */
using Xunit;

namespace RALRIVEL.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainActivityShowsTheLoginPageInTheThemedNavigationPage()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);
            var screen = host.Screen();

            Assert.StartsWith("== Log in ==", screen);
            Assert.Contains("[User ID: ]", screen);
            // The "log" command returns the host's log, where the start is expected to record the
            // notification channel.
            Assert.Contains("notificationChannel SC_notification_channel", host.Run("log"));
            var navigation = (Xamarin.Forms.NavigationPage)Xamarin.Forms.Application.Current.MainPage;
            Assert.IsType<RALRIVEL.Views.LoginPage>(navigation.CurrentPage);
            Assert.Equal(Xamarin.Forms.Color.FromHex("#00539B"), navigation.BarBackgroundColor);
        }
    }
}
