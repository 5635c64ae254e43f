/*
 * Checks the side menu and notification intents. It covers the menu's entries, the page type each
 * entry opens inside the root page's detail navigation, where Back leads from those pages, and how
 * pushAction intents pick a section before and after login. Detail reads the page on top of that
 * detail navigation stack.
 */
using System;
using DraviRia;
using DraviRia.Views;
using Xamarin.Forms;
using Xunit;

namespace RALRIVEL.Tests
{
    public class HomeTests
    {
        static Page Detail => ((NavigationPage)((BaseRootPage)Application.Current.MainPage).Detail).CurrentPage;

        [Fact]
        public void TheMenuOpensEverySectionAndGoesBackHome()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);
            host.LogIn();

            var menu = host.Run("menu");
            // Carriage returns are removed so the menu lines match whatever newline the host
            // prints.
            Assert.Contains("- Home\n- Appointments\n- Benefits\n- Notifications\n- Clinics\n- Stores\n- Change Password\n- Logout", menu.Replace("\r", ""));
            host.Run("menu");
            // Each entry must put a page of the expected type on top of the detail stack and hide
            // the menu panel.
            foreach (var (entry, page) in new (string, Type)[] { ("Appointments", typeof(BaseMyAppointmentsPage)), ("Benefits", typeof(RALRIVEL.Views.MyBenefitsPage)),
                ("Notifications", typeof(BaseBroadcastMessagesPage)), ("Clinics", typeof(BaseClinicsPage)), ("Stores", typeof(BaseStoresPage)),
                ("Change Password", typeof(BaseChangePasswordPage)), ("Home", typeof(BaseHomePage)) })
            {
                host.Run("menu");
                host.Run("tap " + entry);
                Assert.IsType(page, Detail);
                Assert.False(((BaseRootPage)Application.Current.MainPage).Master.IsVisible);
            }

            foreach (var entry in new[] { "Benefits", "Appointments" })
            {
                host.Run("menu");
                host.Run("tap " + entry);
                // From a section opened through the menu, Back goes to Home rather than to the
                // section opened before it.
                Assert.StartsWith("== Home ==", host.Run("back"));
            }
            // Back on Home finishes the main activity.
            Assert.Contains("[device] finish MainActivity", host.Run("back"));
        }

        [Fact]
        public void ANotificationTapOpensItsSectionNowOrAfterLogin()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);
            // An intent sent before login is held and opens its section once login completes.
            host.Run("intent pushAction=appointment");
            host.LogIn();
            Assert.IsType<BaseMyAppointmentsPage>(Detail);

            host.Run("intent pushAction=benefit");
            Assert.IsType<RALRIVEL.Views.MyBenefitsPage>(Detail);
            // An unrecognised action falls back to Home.
            host.Run("intent pushAction=unknown");
            Assert.IsType<BaseHomePage>(Detail);
        }

        [Fact]
        public void AFacebookLoginGetsNoChangePasswordEntry()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);
            host.LogIn();
            host.Run("menu");
            host.Run("tap Logout");
            host.Run("answer Yes");
            // Logging in with this account gives a menu that keeps its other entries but omits
            // Change Password.
            host.LogIn("james.carter", "Carter2024x");

            var menu = host.Run("menu");
            Assert.Contains("- Stores", menu);
            Assert.DoesNotContain("Change Password", menu);
        }
    }
}
