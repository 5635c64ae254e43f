/*
 * Tests of the Appointments screen: a user with in-person appointments, one with none, and one
 * with a video appointment. The file also covers a failed load and the device actions behind
 * tapping the phone, the address and the video text. Each test starts its own Agency, logs in and
 * opens the screen from the menu. Some checks read the text Run returns, and others read
 * Android.Stub.Recorded.Events, whose last entry is the latest device event.
 */
using System.Linq;
using Xamarin.Forms;
using Xunit;

namespace RALRIVEL.Tests
{
    public class AppointmentsTests
    {
        /// <summary>
        /// Opens the side menu and taps Appointments, returning that screen's text.
        /// </summary>
        static string OpenAppointments(AndroidHost.Host host)
        {
            host.Run("menu");
            return host.Run("tap Appointments");
        }

        [Fact]
        public void AppointmentsShowTheNextOneTheDocumentsToBringAndEveryAppointmentMarked()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);
            host.LogIn();

            var screen = OpenAppointments(host);
            Assert.StartsWith("== Appointments ==", screen);
            // Removing carriage returns lets the multi-line expectation match whichever line
            // endings the screen text uses.
            Assert.Contains("Next Appointment\nNorthvale WIC Clinic - Downtown\n120 Main Street\nNorthvale, NV 20001\n(555) 010-2000", screen.Replace("\r", ""));
            Assert.Contains("In Person Appointment", screen);
            // Maria Lopez's heading appears twice, so the documents are listed in groups in the
            // screen's order rather than merged per person.
            Assert.Contains("Please remember to bring:\nFor Maria Lopez:\n• Photo ID\n• Proof of address\n• WIC folder for Maria Lopez\n"
                + "For Sofia Lopez:\n• Immunization record for Sofia Lopez\nFor Maria Lopez:\n• Proof of income", screen.Replace("\r", ""));
            // Each appointment is a row "| person | clinic | status", where the status tells
            // Upcoming from Past.
            Assert.Contains("| Sofia Lopez | Northvale WIC Clinic - Downtown | Upcoming", screen);
            Assert.Contains("| Maria Lopez | Northvale WIC Clinic - Downtown | Past", screen);
            Assert.DoesNotContain("You don't have any appointments available", screen);
        }

        [Fact]
        public void NoAppointmentsShowsTheirText()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);
            // dnguyen is expected to have no appointments, so neither the next-appointment block
            // nor the list shows.
            host.LogIn("dnguyen", "Nguyen2024");

            var screen = OpenAppointments(host);
            Assert.Contains("You don't have any appointments available", screen);
            Assert.DoesNotContain("Next Appointment", screen);
        }

        [Fact]
        public void AFailedLoadOffersTryAgainWhichLoadsTheAppointments()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);
            host.LogIn();
            var config = DependencyService.Get<Interfaces.IConfiguration>();
            // Nothing listens on loopback port 1, so loading the appointments fails and an alert
            // offers Try again and Cancel.
            config.ApplicationBaseURL = "http://127.0.0.1:1";

            Assert.Contains("[alert] Please ensure your device is connected to the internet:  [Try again] [Cancel]", OpenAppointments(host));
            // The real address is restored before answering Try again, so the retry loads the
            // appointments.
            config.ApplicationBaseURL = agency.Url;
            Assert.Contains("Northvale WIC Clinic - Downtown", host.Run("answer Try again"));
        }

        [Fact]
        public void TappingThePhoneDialsTheClinic()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);
            host.LogIn();
            OpenAppointments(host);

            host.Run("tap (555) 010-2000");
            // The dial intent must be the last recorded device event after the tap.
            Assert.Equal("startActivity Intent { act=android.intent.action.DIAL dat=tel:(555) 010-2000 }", Android.Stub.Recorded.Events.Last());
        }

        [Fact]
        public void TappingTheAddressOpensDirections()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);
            host.LogIn();
            OpenAppointments(host);

            // The address is opened as a geo: URI whose query is URL-encoded, with spaces as + and
            // the comma as %2C.
            Assert.Contains("[device] Launcher.OpenAsync geo:0,0?q=120+Main+Street+Northvale%2C+NV+20001", host.Run("tap 120 Main Street"));
        }

        [Fact]
        public void AVideoAppointmentsTextOpensTheServersPortal()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);
            host.LogIn("james.carter", "Carter2024x");

            Assert.Contains("Video Appointment", OpenAppointments(host));
            host.Run("tap Video Appointment");
            Assert.Equal("startActivity Intent { act=android.intent.action.VIEW dat=https://www.example.org/northvale/tele-appointments }", Android.Stub.Recorded.Events.Last());
        }

        [Fact]
        public void LeavingAndReopeningFromANotificationShowsTheAppointmentsOnce()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);
            host.LogIn();
            // Keeps only the text before the first "[device]" line, so device events do not enter
            // the comparison.
            var first = OpenAppointments(host).Split("[device]")[0];

            host.Run("menu");
            Assert.StartsWith("== Home ==", host.Run("tap Home"));
            // Delivers an intent as a notification would; the screen must equal the first showing,
            // with no appointment listed twice.
            Assert.Equal(first, host.Run("intent pushAction=appointment").Split("[device]")[0]);
        }
    }
}
