/*
 * Supplies the app's colours and font names through IThemeManager, which the assembly attribute
 * registers with the DependencyService. Every member is a fixed expression-bodied value. Each read
 * therefore builds a new Color from its hex string instead of caching it.
 */
using Interfaces;
using Xamarin.Forms;

[assembly: Dependency(typeof(RALRIVEL.Config.ThemeManager))]
namespace RALRIVEL.Config
{
    /// <summary>
    /// The app's colours and fonts.
    /// </summary>
    public class ThemeManager : IThemeManager
    {
        /// <summary>
        /// This hex value recurs in several borders, dark buttons and menu texts below. Changing
        /// the scheme means changing each occurrence.
        /// </summary>
        public Color NavigationBarBackgroundColor => Color.FromHex("#00539B");
        public Color NavigationBarTextColor => Color.White;
        public Color GreetingTextColor => Color.FromHex("#00539B");
        public Color GradientTopColor => Color.FromHex("#E8F1FA");
        public Color GradientBottomColor => Color.White;
        public Color GradientMenuTopColor => Color.FromHex("#00539B");
        public Color MenuButtonBackgroundColor => Color.White;
        public Color MenuButtonBorderColor => Color.FromHex("#00539B");
        public Color MenuButtonTextColor => Color.FromHex("#00539B");
        public Color TextFieldEntryBackgroundColor => Color.White;
        public Color TextFieldEntryTextColor => Color.Black;
        public Color PlaceholderTextColor => Color.Gray;
        public Color BorderColor => Color.FromHex("#00539B");
        public Color LightBorderColor => Color.FromHex("#D6E4F0");
        public Color FrameBorderColor => Color.FromHex("#00539B");
        public Color FrameTextColor => Color.Black;
        public Color FrameBackgroundColor => Color.White;
        public Color RendererBorderColor => Color.FromHex("#00539B");
        public Color ButtonDisabledBackgroundColor => Color.LightGray;
        public Color DarkButtonEnabledBackgroundColor => Color.FromHex("#00539B");
        public Color LightButtonEnabledBackgroundColor => Color.White;
        public Color DarkButtonTextColor => Color.White;
        public Color LightButtonTextColor => Color.FromHex("#00539B");
        public Color BodyMenuItemsBackgroundColor => Color.White;
        /// <summary>
        /// The same hex value as UIColors_Link_Label_Text further down, so the two must be changed
        /// together.
        /// </summary>
        public Color HyperLinkColor => Color.FromHex("#0066CC");
        public Color NonHyperLinkColor => Color.Black;
        public Color SocialNetworkAuthenticateColor => Color.FromHex("#3B5998");
        public Color DisclaimerColor => Color.Gray;
        public Color UIColors_Link_Label_Text => Color.FromHex("#0066CC");
        public Color BenefitCellColor => Color.FromHex("#F5F9FC");
        /// <summary>
        /// Fonts are named by family strings. FontTitleSize is also a string rather than a number.
        /// </summary>
        public string FontFamily => "sans-serif";
        public string FontFamilyMedium => "sans-serif-medium";
        public string FontFamilyBold => "sans-serif-bold";
        public string FontTitleSize => "20";
    }
}
