/*
 * Drives the UPC scanner and its result page through the host's text commands, both from Benefits
 * after login and from the login page. The helpers tap images by file name, arm the scanner, and
 * open it from Benefits after granting camera permission. The tests cover rejected and partial
 * codes, leading-zero trimming, eligibility that depends on the participant, the enlarged item
 * popup, submitting a UPC for review, and where Cancel and back lead.
 */
using System.Linq;
using AndroidHost;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xunit;

namespace RALRIVEL.Tests
{
    public class UpcTests
    {
        static string TapImage(Host host, string file) => host.Run("tap " + file);

        /// <summary>
        /// The scanner ignores codes until the scan image is tapped, so each scan first taps it.
        /// </summary>
        static string Scan(Host host, string code)
        {
            TapImage(host, "presstoscan.png");
            return host.Run("scan " + code);
        }

        /// <summary>
        /// After login, the first tap on UPC Scan only asks for permission. Once "Allow" is
        /// answered, a second tap opens the scanner frame.
        /// </summary>
        static Host OpenScannerFromBenefits(Agency agency)
        {
            var host = App.Start(agency.Url);
            host.LogIn();
            host.Run("menu");
            host.Run("tap Benefits");
            Assert.Contains("[alert] Permission: Allow ", host.Run("tap UPC Scan"));
            host.Run("answer Allow");
            Assert.Contains("Place the barcode inside the frame", host.Run("tap UPC Scan"));
            return host;
        }

        [Fact]
        public void BenefitsScanReadsOnlyAfterTheTapAndTrimsALeadingZero()
        {
            using var agency = new Agency();
            var host = OpenScannerFromBenefits(agency);

            // A code sent before the scan image is tapped is refused.
            Assert.StartsWith("! the scanner is not scanning", host.Run("scan 041220576463"));
            // A 13-digit code with a leading zero, 0041220576463, is shown as the 12-digit
            // 041220576463.
            var result = Scan(host, "0041220576463");
            Assert.StartsWith("== UPC Scan ==", result);
            Assert.Contains("UPC: 041220576463\nLowfat milk, 1 gal\n<Eligible>", result.Replace("\r", ""));
        }

        [Fact]
        public void LettersGiveTheInvalidUpcAlertAndTryAgainReadsTheNextCode()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);
            // Before login this test reaches the scanner without answering a permission prompt.
            host.Run("tap UPC Scan");

            Assert.Contains("[alert] Error: Invalid UPC [Try again] [Cancel]", Scan(host, "04122A576463"));
            host.Run("answer Try again");
            // "Try again" leaves the scanner reading, so a bare scan works here without tapping
            // the scan image first.
            Assert.Contains("UPC: 041220576463", host.Run("scan 041220576463"));
        }

        [Fact]
        public void CancelReturnsToBenefitsAndBackGoesHome()
        {
            using var agency = new Agency();
            var host = OpenScannerFromBenefits(agency);

            // The left-arrow image acts as Cancel and returns to Benefits. Back from the reopened
            // scanner skips Benefits and goes Home.
            Assert.StartsWith("== Benefits ==", TapImage(host, "LeftArrow_White.png"));
            host.Run("tap UPC Scan");
            Assert.StartsWith("== Home ==", host.Run("back"));
        }

        [Fact]
        public void LookUpUsesTheParticipantsBenefitsAndTheItemImageEnlarges()
        {
            using var agency = new Agency();
            var host = OpenScannerFromBenefits(agency);

            Assert.Contains("<Eligible>", Scan(host, "041220576463"));
            TapImage(host, "milk.png");
            // The enlarged image is the only popup on the stack, and a second tap on it removes
            // it.
            Assert.Equal("milk.png", ((FileImageSource)((Image)PopupNavigation.Instance.PopupStack.Single().Content).Source).File);
            TapImage(host, "milk.png");
            Assert.Empty(PopupNavigation.Instance.PopupStack);

            host.Run("tap Rescan");
            var result = Scan(host, "051500255162");
            // Before login this same code is eligible, so its eligibility here comes from the
            // logged-in participant's benefits.
            Assert.Contains("Creamy peanut butter, 16 oz\n<Not eligible>", result.Replace("\r", ""));
            Assert.DoesNotContain("<Eligible>", result);
        }

        [Fact]
        public void APartialScanOffersRescanWhichOpensTheScanner()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);
            host.Run("tap UPC Scan");

            // A five-digit code counts as a partial read, and "Rescan" reopens the scanner.
            Assert.Contains("[alert] Info: The barcode was only partly read. Please scan it again. [Rescan] [Cancel]", Scan(host, "12345"));
            Assert.Contains("Place the barcode inside the frame", host.Run("answer Rescan"));
        }

        [Fact]
        public void SubmitNeedsADescriptionAndTheServerThenHoldsTheCode()
        {
            using var agency = new Agency();
            var host = OpenScannerFromBenefits(agency);
            Assert.Contains("<Not eligible>", Scan(host, "099999999993"));
            // The first tap shows the review instructions. Submitting without a description then
            // fails, and only after a description is typed is the code accepted and shown as
            // Submitted.
            Assert.Contains("To submit a UPC review", host.Run("tap Submit UPC"));
            Assert.Contains("UPC: 099999999993", host.Run("tap OK"));

            Assert.Contains("[alert] Failure: Failed to submit [OK]", host.Run("tap Submit UPC"));
            host.Run("answer OK");
            host.Run("type Enter a description=Store brand yogurt");
            Assert.Contains("[alert] Success: The UPC was sent for review [OK]", host.Run("tap Submit UPC"));
            Assert.Contains("Store brand yogurt\n<Not eligible>\nReview status: Submitted", host.Run("answer OK").Replace("\r", ""));
        }

        [Fact]
        public void BeforeLoginTheScanLooksUpWithoutAParticipantAndBackReturnsToLogin()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);
            host.Run("tap UPC Scan");

            var result = Scan(host, "051500255162");
            Assert.Contains("<Eligible>", result);
            // Without a participant the result offers no Submit UPC button.
            Assert.DoesNotContain("<Submit UPC>", result);
            Assert.StartsWith("== Log in ==", host.Run("back"));

            host.LogIn();
            host.Run("menu");
            // After logout, back from the scanner returns to the login page again, as it did
            // before the first login.
            host.Run("tap Logout");
            host.Run("answer Yes");
            host.Run("tap UPC Scan");
            Assert.StartsWith("== Log in ==", host.Run("back"));
        }
    }
}
