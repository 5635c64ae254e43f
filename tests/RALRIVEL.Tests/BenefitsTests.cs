/*
 * Drives the benefits screens through the headless Android host against a local Agency server and
 * checks the printed screen text. Expected text is built from the same month arithmetic the page
 * is checked against. Month gives the first day of a month relative to today, Dates turns it into
 * a first-to-last-day range, and Header stacks the localized month name, the year and that range.
 * Open logs in and enters Benefits from the menu, and Reopen leaves the page and enters it again.
 * OnPage, Listeners and ServerUrl reach into the running app to call view models, count event
 * handlers or redirect the server URL.
 */
using System;
using System.Globalization;
using System.Reflection;
using AndroidHost;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using Texts = Config.BaseConfiguration;

namespace RALRIVEL.Tests
{
    public class BenefitsTests
    {
        /// <summary>
        /// Alert text the page shows when fetching benefits fails. It is matched as a substring, so
        /// the buttons after it are not checked.
        /// </summary>
        const string NoConnection = "[alert] Please ensure your device is connected to the internet";

        /// <summary>
        /// First day of the current month, moved by offset months. AddMonths carries across year
        /// ends, so an offset of 1 in the last month of a year gives the first month of the next
        /// year.
        /// </summary>
        static DateTime Month(int offset) => new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(offset);

        /// <summary>
        /// Runs from the first day of the offset month to the day before the first of the following
        /// month, which is its last day. For a 30-day month the range ends on day 30, and for
        /// February on day 28 or 29. Invariant culture keeps the separators from following the
        /// machine's locale.
        /// </summary>
        static string Dates(int offset, string format) => Month(offset).ToString(format, CultureInfo.InvariantCulture) + " - " + Month(offset + 1).AddDays(-1).ToString(format, CultureInfo.InvariantCulture);

        /// <summary>
        /// The full form is how the selected period appears on screen.
        /// </summary>
        static string Period(int offset) => Dates(offset, "MM/dd/yyyy");

        /// <summary>
        /// The short form is the label of a period that is not selected; tests also tap that period
        /// by this text.
        /// </summary>
        static string ShortPeriod(int offset) => Dates(offset, "MM/dd");

        /// <summary>The month and year header and the period of the month that many months from now.</summary>
        static string Header(int offset, int lang = 0) => Lines(Texts.MonthName[Month(offset).Month, lang], Month(offset).Year.ToString(), Period(offset));

        /// <summary>
        /// Joins with Environment.NewLine, which lets Contains match consecutive screen lines as
        /// one block.
        /// </summary>
        static string Lines(params string[] lines) => string.Join(Environment.NewLine, lines);

        /// <summary>
        /// Logs in with the given account (the defaults are the participant with current-month
        /// benefits), opens the menu, taps Benefits and returns the screen printed after the tap.
        /// </summary>
        static string Open(Host host, string user = "mlopez", string password = "Benefits2024")
        {
            host.LogIn(user, password);
            host.Run("menu");
            return host.Run("tap Benefits");
        }

        /// <summary>
        /// Going Home and then back to Benefits makes the page appear again, so its loading runs a
        /// second time; the tests use this to see whether stored data is reused.
        /// </summary>
        static string Reopen(Host host)
        {
            host.Run("menu");
            host.Run("tap Home");
            host.Run("menu");
            return host.Run("tap Benefits");
        }

        /// <summary>
        /// Posts the action to the headless platform and passes it the binding context of the page
        /// shown at that moment, so tests can call view-model methods directly.
        /// </summary>
        static void OnPage(Action<object> action) => HeadlessPlatform.Post(() => action(HeadlessPlatform.CurrentPage.BindingContext));

        /// <summary>The handlers of the view model's static list-change event.</summary>
        static int Listeners => ((Delegate)typeof(ViewModels.MyBenefitsPageViewModel).GetField("OnBenefitListChange", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).GetInvocationList().Length;

        /// <summary>
        /// Write-only. It replaces the base URL on the configuration service resolved through
        /// DependencyService, so later requests go to the new address.
        /// </summary>
        static string ServerUrl { set { DependencyService.Get<Interfaces.IConfiguration>().ApplicationBaseURL = value; } }

        /// <summary>
        /// Uses the default participant's current month. A remaining tile shows package size,
        /// quantity and description, and the Used section lists what was redeemed.
        /// </summary>
        [Fact]
        public void CurrentMonthShowsRemainingTilesUsedTilesAndFullyUsedItems()
        {
            using var agency = new Agency();
            var screen = Open(App.Start(agency.Url));

            Assert.StartsWith("== Benefits ==", screen);
            Assert.Contains(Header(0), screen);
            // Tiles: package size, quantity, description; cereal 36 with 12 redeemed.
            Assert.Contains(Lines("12 oz or more", "24", "Breakfast Cereal"), screen);
            // Used entries follow the "Used" heading in the same package, quantity and description
            // order as the tiles.
            Assert.Contains(Lines("Used", "1 dozen", "1", "Eggs, Large", "12 oz or more", "12", "Breakfast Cereal"), screen);
            // Zero-balance option: fully used milk is no tile, it is listed as used.
            Assert.DoesNotContain("Milk, Lowfat Or Nonfat", screen);
            // This fully used item appears with the quantity before the package size and with the
            // description in different casing from the tile form checked above.
            Assert.Contains(Lines("4", "1 gal", "Milk, lowfat or nonfat"), screen);
        }

        [Fact]
        public void FutureListsTwoPeriodsATappedDateShowsItsPeriodAndCurrentShowsTheMonthOnce()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);
            Open(host);

            // On Future the next month is selected. Its period appears in full, and the month
            // after it appears only as a short button label.
            var future = host.Run("tap Future");
            Assert.StartsWith("== Future Benefits ==", future);
            Assert.Contains(Lines(Header(1), Period(1), ShortPeriod(2)), future);
            Assert.Contains(Lines("64 oz", "2", "Juice, 100%"), future);

            // Tapping the short label switches the selection. The next month becomes the short
            // label, the later month is shown in full, and only the later month's items remain, so
            // the juice is gone.
            var second = host.Run("tap " + ShortPeriod(2));
            Assert.Contains(Lines(Header(2), ShortPeriod(1), Period(2)), second);
            Assert.Contains(Lines("16 oz", "1", "Cheese"), second);
            Assert.DoesNotContain("Juice", second);

            // The first tap on Current returns to the current month.
            Assert.Contains(Header(0), host.Run("tap Current"));
            var current = host.Run("tap Current");
            // Once as remaining and once as used: a second tap adds no tiles.
            Assert.Equal(2, current.Split("Eggs, Large").Length - 1);

            host.Run("tap Future");
            host.Run("menu");
            host.Run("tap Logout");
            host.Run("answer Yes");
            // The second participant has only one future period, so no label for a second period
            // appears.
            Open(host, "dnguyen", "Nguyen2024");
            Assert.DoesNotContain(ShortPeriod(2), host.Run("tap Future"));

            // The first list of this start is a future month: no current benefits.
            host = App.Start(agency.Url);
            // On a fresh start, a participant with only future benefits sees the empty text on
            // Current, while Future still lists the next month's items.
            Assert.Contains("No benefits are available", Open(host, "kpatel", "Patel2024"));
            future = host.Run("tap Future");
            Assert.Contains(Header(1), future);
            Assert.Contains(Lines("12.4 oz", "9", "Infant Formula, Powder"), future);
        }

        [Fact]
        public void ATileOpensItsApprovedBrandsAndBackReopensTheChosenPeriod()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);
            Open(host);

            // Tapping a tile by its description opens that item's brand list. It shows category,
            // subcategory, quantity, package size and the period the tile came from.
            var brands = host.Run("tap Eggs, Large");
            Assert.StartsWith("== Approved brands ==", brands);
            Assert.Contains(Lines("Eggs", "Eggs, large", "1", "1 dozen", Period(0)), brands);

            // Back returns to the current month the tile was opened from.
            Assert.Contains(Header(0), host.Run("back"));
            host.Run("tap Future");
            host.Run("tap " + ShortPeriod(2));
            // A tile from a later period carries that period's range onto the brand page.
            Assert.Contains(Lines("Cheese", "Cheese", "1", "16 oz", Period(2)), host.Run("tap Cheese"));
            // Back then restores that later period, not the current month.
            Assert.Contains(Lines(Header(2), ShortPeriod(1), Period(2)), host.Run("back"));

            host.Run("tap Cheese");
            // Calling the brand view model's navigation directly with the settings type lands on
            // Settings. The show command prints the screen without doing anything else.
            OnPage(vm => ((ViewModels.MyBenefitsAPLBrandPageViewModel)vm).WCCPush(Enums.NavigationType.SETTINGSNAVIGATION));
            Assert.StartsWith("== Settings ==", host.Run("show"));
        }

        [Fact]
        public void FutureBenefitsPageResolvesAndNavigatesAsItsPushSays()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);
            host.LogIn();

            // The page is opened by the name of its view model rather than through the menu.
            Assert.StartsWith("== Future Benefits ==", host.Run("open MyBenefitsFuturePageViewModel"));
            OnPage(vm => ((ViewModels.MyBenefitsFuturePageViewModel)vm).WCCPush(Enums.NavigationType.STORESNAVIGATION));
            Assert.StartsWith("== Stores ==", host.Run("show"));
        }

        [Fact]
        public void AReturnWithinTheRefreshTimeReusesTheDataAndAfterItFetchesAgain()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);
            Open(host);
            // Handler count while the Benefits page is shown; it is the baseline for the checks
            // below.
            var shown = Listeners;

            // From here every request fails, so any screen with data proves that the data was
            // stored earlier.
            ServerUrl = "http://127.0.0.1:1";
            host.Run("menu");
            host.Run("tap Home");
            // The page left holds no handler, and takes one again when it is back.
            Assert.Equal(shown - 1, Listeners);
            // Entering again within the refresh window still shows the cereal tile, even though
            // the server cannot be reached.
            Assert.Contains(Lines("12 oz or more", "24", "Breakfast Cereal"), Reopen(host));

            // Setting the next retrieve time one second in the past makes the stored data stale.
            // Entering again must then fetch, and the fetch fails against the redirected URL.
            DraviRia.Extensions.CurrentUserSingleton.Instance.CurrentUser.NextRetrieveDateTime = DateTime.Now.AddSeconds(-1);
            var again = Reopen(host);
            Assert.Contains(NoConnection, again);
            Assert.DoesNotContain("Breakfast Cereal", again);
        }

        [Fact]
        public void LostConnectionOffersTryAgainThatFetchesAgainAndAnEmptyAnswerSaysNoBenefits()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);
            host.LogIn();
            ServerUrl = "http://127.0.0.1:1";
            host.Run("menu");

            var lost = host.Run("tap Benefits");
            // The failure screen keeps the scan button, shows the connection message where the
            // tiles would be, and also shows the alert.
            Assert.Contains(Lines("<UPC Scan>", "Please ensure your device is connected to the internet"), lost);
            Assert.Contains(NoConnection, lost);
            ServerUrl = agency.Url;
            // Restoring the URL before answering Try again lets the retry fetch succeed and show
            // the current month.
            Assert.Contains(Header(0), host.Run("answer Try again"));

            host.Run("menu");
            host.Run("tap Logout");
            host.Run("answer Yes");
            // This participant's server answer holds no benefits. The page keeps its buttons and
            // empty text and shows no Used heading.
            var empty = Open(host, "dnguyen", "Nguyen2024");
            Assert.Contains(Lines("<Future>", "<UPC Scan>", "No benefits are available"), empty);
            Assert.DoesNotContain("Used", empty);
        }

        [Fact]
        public void AfterALanguageChangeThePageIsInSpanish()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);
            host.LogIn();
            host.Run("menu");
            // Setting the language number to 1 after login but before the page opens builds the
            // page in Spanish. Header's lang argument picks the matching month-name column.
            Texts.LangNum = 1;

            var screen = host.Run("tap Benefits");
            Assert.StartsWith("== Beneficios ==", screen);
            Assert.Contains(Lines("<Actual>", "<Futuro>", Header(0, 1), "<Escanear UPC>"), screen);
            Assert.Contains("Usado", screen);
        }

        [Fact]
        public void TheScanButtonStartsTheCameraCheck()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);
            Open(host);

            // The first scan tap asks for the camera permission, and denying it leaves the
            // Benefits page open.
            Assert.Contains("[device] requestPermissions android.permission.CAMERA", host.Run("tap UPC Scan"));
            Assert.StartsWith("== Benefits ==", host.Run("answer Deny"));
            // After the denial, the next tap shows a permission alert instead of asking again.
            Assert.Contains("[alert] Permission: Allow ", host.Run("tap UPC Scan"));
        }
    }
}
