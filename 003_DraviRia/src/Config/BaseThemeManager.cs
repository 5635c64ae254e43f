/*
 * Holds the app's shared sizes as mutable static fields: font and text sizes, control heights,
 * corner radii, border widths, spacing steps and one colour. SFSAndroid rewrites only the font and
 * text sizes. It multiplies each fixed base size by BaseConfiguration.ScaleHeight and truncates
 * the result to int. Every height, radius, width and SizeND value keeps its initial number. Code
 * that reads a font size before SFSAndroid runs gets the unscaled default, and code that copied a
 * size earlier keeps the old number.
 */
using Xamarin.Forms;

namespace Config
{
    /// <summary>
    /// Font sizes and dimensions in device-independent units; SFSAndroid scales the fonts to the screen.
    /// </summary>
    public static class BaseThemeManager
    {
        /// <summary>
        /// These are unscaled defaults. Each one is repeated as a literal in SFSAndroid, so
        /// changing a default here without changing it there makes the scaled size come from a
        /// different base.
        /// </summary>
        public static int FontNormalD = 14;
        public static int FontXSmallD = 10;
        public static int FontSmallD = 12;
        public static int FontMediumD = 16;
        public static int FontLargeD = 18;
        public static int FontXLargeD = 22;
        public static int FontXXLargeD = 26;
        public static int FontRLargexD = 20;
        public static int FontRLargeD = 18;
        public static int FontRCaptionD = 12;
        public static int FontRMediumD = 16;
        public static int FontRSmallD = 13;
        public static int FontSmall1D = 11;
        public static int FontTitleD = 20;
        public static int FontCardD = 15;
        public static int FontButtonD = 16;
        /// <summary>
        /// Control dimensions that SFSAndroid never scales.
        /// </summary>
        public static int ButtonHeightD = 44;
        public static int ButtonCornerRadiusD = 8;
        public static int TextFieldHeightD = 44;
        public static int EntryFieldHeightD = 40;
        public static int EntryFieldCornerRadiusD = 6;
        public static int BenefitCornerRadiusD = 10;
        public static int GridHeight = 60;
        /// <summary>
        /// Text sizes scaled alongside the fonts; TextSize2 to TextSize4 start at 16, 18 and 20.
        /// </summary>
        public static int TextSize = 14;
        public static int TextSize2 = 16;
        public static int TextSize3 = 18;
        public static int TextSize4 = 20;
        public static int TextSize26 = 26;
        public static int TextSize30 = 30;
        public static double DeviceNavHeightD = 56;
        public static double DeviceNavHeight1D = 48;
        public static double DeviceNavHeight2D = 64;
        public static double DeviceStatusNavHeightD = 24;
        public static double LoginLogoImage = 120;
        public static double ButtonRowHeightD = 50;
        public static double ImageHeightD = 60;
        public static double DeviceEntryBoxHeight = 44;
        public static double BorderWidthOfEntry = 1;
        public static double BorderWidthOfBox = 1;
        public static double BorderWidthOfEntry1 = 2;
        /// <summary>
        /// Fixed spacing steps whose number is their value, e.g. Size45D is 45; none is scaled.
        /// </summary>
        public static double Size2D = 2;
        public static double Size4D = 4;
        public static double Size5D = 5;
        public static double Size6D = 6;
        public static double Size8D = 8;
        public static double Size10D = 10;
        public static double Size13D = 13;
        public static double Size15D = 15;
        public static double Size17D = 17;
        public static double Size20D = 20;
        public static double Size25D = 25;
        public static double Size30D = 30;
        public static double Size40D = 40;
        public static double Size45D = 45;
        public static double Size48D = 48;
        public static double Size50D = 50;
        public static double Size60D = 60;
        public static double Size70D = 70;
        public static double Size80D = 80;
        public static double Size90D = 90;
        public static double Size100D = 100;
        public static double Size110D = 110;
        public static double Size120D = 120;
        public static double Size130D = 130;
        public static double Size150D = 150;
        public static double Size200D = 200;
        public static double Size250D = 250;
        /// <summary>
        /// Parsed from hex once, when the class is first initialized.
        /// </summary>
        public static Color BenefitQtyUOMColor = Color.FromHex("#1B5E20");

        /// <summary>
        /// Scales the font sizes by the screen's height factor (BaseConfiguration.ScaleHeight).
        /// </summary>
        public static void SFSAndroid()
        {
            // Read once, so all the sizes below use the same factor.
            float scale = BaseConfiguration.ScaleHeight;
            // Each size is computed from its literal base, not from the current field, so calling
            // SFSAndroid again with the same factor gives the same numbers instead of compounding.
            // The cast truncates: with a factor of 1.15, 14 becomes about 16.1 and then 16, and 10
            // becomes about 11.5 and then 11.
            FontNormalD = (int)(14 * scale);
            FontXSmallD = (int)(10 * scale);
            FontSmallD = (int)(12 * scale);
            FontMediumD = (int)(16 * scale);
            FontLargeD = (int)(18 * scale);
            FontXLargeD = (int)(22 * scale);
            FontXXLargeD = (int)(26 * scale);
            FontRLargexD = (int)(20 * scale);
            FontRLargeD = (int)(18 * scale);
            FontRCaptionD = (int)(12 * scale);
            FontRMediumD = (int)(16 * scale);
            FontRSmallD = (int)(13 * scale);
            FontSmall1D = (int)(11 * scale);
            FontTitleD = (int)(20 * scale);
            FontCardD = (int)(15 * scale);
            FontButtonD = (int)(16 * scale);
            TextSize = (int)(14 * scale);
            TextSize2 = (int)(16 * scale);
            TextSize3 = (int)(18 * scale);
            TextSize4 = (int)(20 * scale);
            TextSize26 = (int)(26 * scale);
            TextSize30 = (int)(30 * scale);
        }
    }
}
