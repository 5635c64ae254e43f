/*
 * Checks the Notifications page. It covers the messages a participant sees from the menu and from
 * notification intents, the empty text for a participant with none, and the Try again path after a
 * failed fetch. The two constants hold the title and text of expected messages, each ending in the
 * separator that comes before the date.
 */
using Xamarin.Forms;
using Xunit;

namespace RALRIVEL.Tests
{
    public class MessagesTests
    {
        /// <summary>
        /// On screen this is followed by the message date, three days before today in MM/dd/yyyy.
        /// </summary>
        const string ClinicHours = "- Clinic hours | The Downtown clinic is open Saturdays from 9 AM to 1 PM this month. | ";
        const string NewFoods = "- New foods | Whole wheat tortillas can now be bought with your whole grains benefit. | ";

        [Fact]
        public void TheMenuAndANotificationTapShowTheParticipantsMessages()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);
            host.LogIn();

            host.Run("menu");
            var screen = host.Run("tap Notifications");
            Assert.StartsWith("== Notifications ==", screen);
            Assert.Contains(ClinicHours + System.DateTime.Today.AddDays(-3).ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture), screen);
            Assert.Contains(NewFoods, screen);
            // Two other messages from the server are not shown to this participant.
            Assert.DoesNotContain("Holiday closing", screen);
            Assert.DoesNotContain("Card renewal", screen);

            host.Run("menu");
            host.Run("tap Home");
            // A notification intent opens Notifications from Home.
            Assert.Contains(ClinicHours, host.Run("intent pushAction=notification"));
            host.Run("menu");
            host.Run("tap Home");
            // An empty action value also ends on Notifications.
            Assert.Contains(NewFoods, host.Run("intent pushAction="));
        }

        [Fact]
        public void AParticipantWithoutMessagesSeesTheEmptyText()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);
            host.LogIn("dnguyen", "Nguyen2024");

            host.Run("menu");
            Assert.Contains("You don't have any messages", host.Run("tap Notifications"));
        }

        [Fact]
        public void AFailedFetchOffersTryAgainWhichFetchesAgain()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);
            host.LogIn();
            var config = DependencyService.Get<Interfaces.IConfiguration>();
            // The alert has an empty message after the colon, followed by its two buttons.
            const string retry = "[alert] Please ensure your device is connected to the internet:  [Try again] [Cancel]";

            config.ApplicationBaseURL = "http://127.0.0.1:1";
            host.Run("menu");
            var screen = host.Run("tap Notifications");
            // The failed fetch shows no messages until Try again is answered with the URL
            // restored.
            Assert.Contains(retry, screen);
            Assert.DoesNotContain(ClinicHours, screen);
            config.ApplicationBaseURL = agency.Url;
            Assert.Contains(ClinicHours, host.Run("answer Try again"));
        }
    }
}
