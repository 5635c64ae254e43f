/*
 * Checks the Resource Links page and the grouped resources page, both reachable before login,
 * against the app's settings. Listed links open through the launcher, phone buttons dial, groups
 * expand one at a time, and empty settings hide their lines. WithSettings edits the live settings
 * object for one test and then writes the old values back.
 */
using System;
using System.Reflection;
using Newtonsoft.Json.Linq;
using Xunit;

namespace RALRIVEL.Tests
{
    public class ResourcesTests
    {
        /// <summary>Runs with the app's settings file changed, then puts it back.</summary>
        internal static void WithSettings(Action<JObject> change, Action run)
        {
            // Reads the private static JObject by reflection, so edits are made to that same
            // object, not to a copy.
            var settings = (JObject)typeof(RALRIVEL.Config.Configuration).GetField("settings", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            // The deep copy is the snapshot the restore reads from; a plain reference would change
            // along with the settings.
            var saved = (JObject)settings.DeepClone();
            change(settings);
            // The finally block writes each top-level property of the snapshot back, replacing
            // every subtree the change touched. A top-level property that the change adds would
            // stay.
            try { run(); }
            finally { foreach (var property in saved.Properties()) settings[property.Name] = property.Value; }
        }

        [Fact]
        public void ResourceLinksShowTheHelpDeskAndOpenTheTappedLink()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);

            // Resource Links opens from the login page, before login.
            var screen = host.Run("tap Resource Links");
            Assert.StartsWith("== Resource Links ==\n- Program information\n- Find a clinic\n- Healthy recipes\nCustomer Service\nCard Services Helpdesk\n" +
                "Phone: 1-800-555-0100\nEmail: help@example.org\nFor transaction disputes\n<Call 1-800-555-0100>\nThis institution is an equal opportunity provider.", screen.Replace("\r", ""));
            // A tapped link opens through the launcher, and Back returns to Log in.
            Assert.Contains("[device] Launcher.OpenAsync http://127.0.0.1:5080/resources/clinics", host.Run("tap Find a clinic"));
            Assert.StartsWith("== Log in ==", host.Run("back"));

            host.LogIn();
            // After login the resources intent opens the page, and Back then goes Home.
            Assert.StartsWith("== Resource Links ==", host.Run("intent pushAction=resources"));
            Assert.StartsWith("== Home ==", host.Run("back"));
        }

        [Fact]
        public void CallsDialTheHelpDeskAndTheVendorHotline()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);
            host.Run("tap Resource Links");
            // The call button starts a dial intent for the helpdesk number, and the vendor line on
            // the group page dials the hotline.
            Assert.Contains("[device] startActivity Intent { act=android.intent.action.DIAL dat=tel:1-800-555-0100 }", host.Run("tap Call 1-800-555-0100"));
            OpenGroups(host);
            Assert.Contains("[device] startActivity Intent { act=android.intent.action.DIAL dat=tel:1-800-555-0199 }", host.Run("tap Vendor Phone: 1-800-555-0199"));
        }

        [Fact]
        public void ServerGroupsOpenOneAtATimeAndOpenTheTappedLink()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);

            // All groups start closed.
            Assert.Contains("<Your benefits>\n<Nutrition>\n<Other help>\n", OpenGroups(host).Replace("\r", ""));
            // Tapping a group shows its links below it.
            Assert.Contains("<Your benefits>\n<Approved food list>\n<Report a lost card>\n<Nutrition>\n<Other help>\n", host.Run("tap Your benefits").Replace("\r", ""));
            // Opening another group closes the first one.
            Assert.Contains("<Your benefits>\n<Nutrition>\n<Healthy recipes>\n<Breastfeeding support>\n<Other help>\n", host.Run("tap Nutrition").Replace("\r", ""));
            Assert.Contains("[device] Launcher.OpenAsync https://www.example.org/northvale/breastfeeding", host.Run("tap Breastfeeding support"));
            // Tapping the open group again closes it.
            Assert.Contains("<Your benefits>\n<Nutrition>\n<Other help>\n", host.Run("tap Nutrition").Replace("\r", ""));
        }

        [Fact]
        public void EmptySettingsHideTheirLineAndAnEmptyLinkIsNotOpened()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);
            WithSettings(settings =>
            {
                // Blanks one value in each of three settings. The checks below show that the first
                // link then opens nothing and that the equal-opportunity and vendor lines
                // disappear.
                settings["ResourcesLinks"][0][0] = "";
                settings["EqualOpportunity"][0] = "";
                settings["VendorHotLine"][0] = "";
            }, () =>
            {
                host.Run("tap Resource Links");
                var screen = host.Run("tap Program information");
                // No device event means the emptied link was not opened.
                Assert.DoesNotContain("[device]", screen);
                Assert.DoesNotContain("equal opportunity", screen);
                Assert.DoesNotContain("Vendor Phone", OpenGroups(host));
            });
        }

        /// <summary>No route reaches the group page: it is resolved through its view model.</summary>
        static string OpenGroups(AndroidHost.Host host) => host.Run("open RALRIVELGroupResourcesPageViewModel");
    }
}
