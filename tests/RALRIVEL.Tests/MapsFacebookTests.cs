/*
 * Checks the clinics map and the access-token login page. With no clinics from the server, the map
 * centres on a fixed default position and shows the empty text. Before login, the clinics page
 * links to Stores and Settings. The login page is tried with unknown, known and empty access
 * tokens.
 */
using System.Linq;
using DraviRia.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace RALRIVEL.Tests
{
    public class MapsFacebookTests
    {
        /// <summary>
        /// Centre the map is expected to show when it has no clinics.
        /// </summary>
        static readonly Position DefaultLocation = new Position(39.301935, -76.621234);

        /// <summary>
        /// Finds the one Map among the direct children of the page's StackLayout content; the casts
        /// fail if the page is laid out differently.
        /// </summary>
        static Map ShownMap => ((StackLayout)((ContentPage)HeadlessPlatform.CurrentPage).Content).Children.OfType<Map>().Single();

        [Fact]
        public void ClinicsFromTheMenuShowTheMapAtTheDefaultLocationWithTheEmptyText()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);
            host.LogIn();
            host.Run("menu");

            var screen = host.Run("tap Clinics");
            Assert.StartsWith("== Clinics ==", screen);
            Assert.Contains("No clinics available", screen);
            Assert.Equal(DefaultLocation, ShownMap.VisibleRegion.Center);
        }

        [Fact]
        public void ClinicsBeforeLoginLinkToStoresAndSettings()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);

            host.Run("tap Clinics");
            Assert.Equal(DefaultLocation, ShownMap.VisibleRegion.Center);
            Assert.StartsWith("== Stores ==", host.Run("tap Stores"));
            host.Run("back");
            Assert.StartsWith("== Settings ==", host.Run("tap Settings"));
        }

        [Fact]
        public void FacebookKeepsTheProfileOfTheTokenShowsAWrongTokensErrorAndWithoutATokenLogsOut()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);
            host.LogIn();
            Assert.StartsWith("== Log in with Facebook ==", host.Run("open FacebookNonAuthPageViewModel"));

            host.Run("type Access token=EAAB-unknown");
            // An unknown token shows the error alert, and Cancel dismisses it while staying on the
            // page.
            Assert.Contains("[alert] Invalid OAuth access token.", host.Run("tap Log in with Facebook"));
            host.Run("answer Cancel");
            host.Run("type Access token=EAAB-jcarter");
            host.Run("tap Log in with Facebook");
            // A known token switches the login type and fills the stored profile from that token's
            // account.
            Assert.Equal(Enums.UserLoginType.FACEBOOK, CurrentUserSingleton.CurrentLoginType);
            Assert.Equal("James Carter james.carter@example.org", $"{CurrentUserSingleton.firstName} {CurrentUserSingleton.lastName} {CurrentUserSingleton.email}");

            // An empty token logs the user out to the Log in page.
            host.Run("type Access token=");
            Assert.StartsWith("== Log in ==", host.Run("tap Log in with Facebook"));
        }
    }
}
