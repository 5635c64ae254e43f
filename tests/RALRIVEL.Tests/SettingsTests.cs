/*
 * Drives the Settings screen through the host's text commands and checks what the rendered screen
 * and the stored application properties show. The rendered text marks pickers with braces, entries
 * with brackets, buttons with angle brackets and alerts with an "[alert]" prefix. A restart helper
 * starts a new host in the same process, so the tests can check which saved choices survive.
 */
using Xamarin.Forms;
using Xunit;

namespace RALRIVEL.Tests
{
    public class SettingsTests
    {
        /// <summary>A new start of the host in the same process, keeping the app's stored properties.</summary>
        static AndroidHost.Host Restart(string serverUrl)
        {
            // The app is reset before a new host starts, so the restarted app begins from a fresh
            // start rather than the current page stack.
            App.Reset();
            var host = new AndroidHost.Host();
            host.Start();
            // This runs after Start, so the restarted host points at the same test server as the
            // first one.
            DependencyService.Get<Interfaces.IConfiguration>().ApplicationBaseURL = serverUrl;
            return host;
        }

        [Fact]
        public void SettingsShowsTheLanguageEnvironmentCodeAndVersion()
        {
            using var agency = new Agency();
            var screen = App.Start(agency.Url).Run("tap Settings");

            // Carriage returns are stripped so the expected text can use plain newlines on every
            // platform.
            Assert.StartsWith("== Settings ==\nLanguage\n{Select Language: Device}\n{Select Environment: QA (http://127.0.0.1:5080)}\n" +
                "[Effective Date Code: 0]\nVersion: v 1.7 ( Build 1 )\n<Save>", screen.Replace("\r", ""));
        }

        [Fact]
        public void SpanishSavedInSettingsIsSpokenOnLoginAndHomeAndAfterARestart()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);
            host.Run("tap Settings");

            Assert.Contains("{Seleccione idioma: Español}", host.Run("select Select Language=Español"));
            Assert.StartsWith("== Iniciar sesión ==", host.Run("tap Guardar"));
            host.Run("type Usuario=mlopez");
            host.Run("type Contraseña=Benefits2024");
            Assert.StartsWith("== Inicio ==", host.Run("tap Iniciar sesión"));

            // After the restart the login page is still in Spanish, which shows the language
            // choice is kept while the logged-in session is not.
            Assert.StartsWith("== Iniciar sesión ==", Restart(agency.Url).Screen());
        }

        [Fact]
        public void TheSavedEnvironmentRowIsStoredAndKeptAfterARestart()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);
            host.Run("tap Settings");
            host.Run("select Select Environment=BETA (http://127.0.0.1:5080)");
            host.Run("tap Save");
            // Saving an environment row writes both its key and its URL into the application
            // properties, and the restart below reads them back.
            Assert.Equal("beta-key", Application.Current.Properties["WebServiceKey"]);
            Assert.Equal("http://127.0.0.1:5080", Application.Current.Properties["ApplicationBaseURL"]);

            Assert.Contains("{Select Environment: BETA (http://127.0.0.1:5080)}", Restart(agency.Url).Run("tap Settings"));
        }

        [Fact]
        public void AnEmptyUrlRowAndAnEmptyEffectiveDateCodeShowTheirMessages()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);
            host.Run("tap Settings");
            host.Run("type Effective Date Code=");
            var screen = host.Run("tap Save");
            Assert.StartsWith("== Settings ==", screen);
            Assert.Contains("[alert] Error: Please enter Effective Date Code [OK]", screen);
            // The error alert must be dismissed before Save can be tapped again.
            host.Run("answer OK");

            // The settings change lasts only for the callback, and clearing the first cell of
            // environment row 1 makes Save report the missing URL.
            ResourcesTests.WithSettings(settings => settings["Environments"][1][0] = "", () =>
                Assert.Contains("[alert] Error: Please enter URL [OK]", host.Run("tap Save")));
        }
    }
}
