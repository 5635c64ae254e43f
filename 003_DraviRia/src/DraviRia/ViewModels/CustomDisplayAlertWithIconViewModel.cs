/*
 * View model for a popup alert with a title, a message, an optional icon and an optional action
 * button. The constructor maps the action key to a MenuType through
 * CurrentUserSingleton.pushActions, fixes the visibility flags and resolves the theme manager. The
 * long run of properties only passes theme colours, fonts and sizes through for binding, most of
 * them from the static BaseThemeManager. ActionCommand closes the popup and broadcasts the chosen
 * menu target through MessagingCenter, while CancelCommand only closes it.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Rg.Plugins.Popup.Services;
using ViewModels;
using Enums;
using Config;
using DraviRia.Extensions;

namespace DraviRia.ViewModels
{
    public class CustomDisplayAlertWithIconViewModel : CoreViewModel
    {
        /// <summary>
        /// Resolved once in the constructor. Every colour and font-family getter below reads it on
        /// each call instead of caching, so a new value in the manager shows up on the next read.
        /// </summary>
        protected Interfaces.IThemeManager _themeManager;
        /// <summary>
        /// These are auto-properties filled from the constructor arguments, and they raise no
        /// change notification when set later.
        /// </summary>
        public string title { get; set; }
        public string message { get; set; }
        public string icon { get; set; }
        /// <summary>
        /// Holds the mapped menu target, or HOME when the key was not found. OnActionClicked sends
        /// this value.
        /// </summary>
        public MenuType action { get; set; }
        public ICommand ActionCommand { get; private set; }
        public ICommand CancelCommand { get; private set; }
        /// <summary>
        /// Both flags have private setters and are fixed by the constructor.
        /// </summary>
        public bool IsAction { get; private set; }
        public bool IsIcon { get; private set; }
        /// <summary>
        /// Each colour getter passes a manager value through unchanged, though the names can
        /// differ, such as NavigationBarBackground reading NavigationBarBackgroundColor.
        /// </summary>
        public Color NavigationBarBackground { get { return _themeManager.NavigationBarBackgroundColor; } }
        public Color NavigationBarTextColor { get { return _themeManager.NavigationBarTextColor; } }
        public Color GreetingTextColor { get { return _themeManager.GreetingTextColor; } }
        public Color GradientColorTop { get { return _themeManager.GradientTopColor; } }
        public Color GradientColorBottom { get { return _themeManager.GradientBottomColor; } }
        public Color MenuGradientColorTop { get { return _themeManager.GradientMenuTopColor; } }
        /// <summary>
        /// Reads the same manager value as GradientColorBottom.
        /// </summary>
        public Color MenuGradientColorBottom { get { return _themeManager.GradientBottomColor; } }
        public Color MenuButtonColorBackground { get { return _themeManager.MenuButtonBackgroundColor; } }
        public Color MenuButtonColorBorder { get { return _themeManager.MenuButtonBorderColor; } }
        public Color MenuButtonColorText { get { return _themeManager.MenuButtonTextColor; } }
        public Color EntryColorBackground { get { return _themeManager.TextFieldEntryBackgroundColor; } }
        public Color EntryTextColor { get { return _themeManager.TextFieldEntryTextColor; } }
        public Color PlaceholderTextColor { get { return _themeManager.PlaceholderTextColor; } }
        public Color BorderColor { get { return _themeManager.BorderColor; } }
        public Color LightBorderColor { get { return _themeManager.LightBorderColor; } }
        public Color FrameBorderColor { get { return _themeManager.FrameBorderColor; } }
        public Color FrameTextColor { get { return _themeManager.FrameTextColor; } }
        public Color FrameBackgroundColor { get { return _themeManager.FrameBackgroundColor; } }
        public Color RendererBorderColor { get { return _themeManager.RendererBorderColor; } }
        public string FontFamily { get { return _themeManager.FontFamily; } }
        public string FontFamilyMedium { get { return _themeManager.FontFamilyMedium; } }
        public string FontFamilyBold { get { return _themeManager.FontFamilyBold; } }
        public Color ButtonBackgroundColorDisabled { get { return _themeManager.ButtonDisabledBackgroundColor; } }
        public Color DarkButtonBackgroundColorEnabled { get { return _themeManager.DarkButtonEnabledBackgroundColor; } }
        public Color LightButtonBackgroundColorEnabled { get { return _themeManager.LightButtonEnabledBackgroundColor; } }
        public Color DarkButtonTextColor { get { return _themeManager.DarkButtonTextColor; } }
        public Color LightButtonTextColor { get { return _themeManager.LightButtonTextColor; } }
        public Color BodyMenuItemsBackgroundColor { get { return _themeManager.BodyMenuItemsBackgroundColor; } }
        public Color HyperLinkColor { get { return _themeManager.HyperLinkColor; } }
        public Color NonHyperLinkColor { get { return _themeManager.NonHyperLinkColor; } }
        public Color SocialNetworkAuthenticateColor { get { return _themeManager.SocialNetworkAuthenticateColor; } }
        public Color DisclaimerColor { get { return _themeManager.DisclaimerColor; } }
        public Color UIColors_Link_Label_Text { get { return _themeManager.UIColors_Link_Label_Text; } }
        public Color BenefitCellColor { get { return _themeManager.BenefitCellColor; } }
        /// <summary>
        /// Two above the normal font size: with FontNormalD at 14, this gives 16.
        /// </summary>
        public int FontSizeTextField { get { return BaseThemeManager.FontNormalD + 2; } }
        /// <summary>
        /// From here on, the font, height and size getters read static BaseThemeManager values and
        /// do not use _themeManager.
        /// </summary>
        public int FontSize { get { return BaseThemeManager.FontNormalD; } }
        public int FontSizeXSmall { get { return BaseThemeManager.FontXSmallD; } }
        public int FontSizeSmall { get { return BaseThemeManager.FontSmallD; } }
        public int FontSizeMedium { get { return BaseThemeManager.FontMediumD; } }
        public int FontSizeLarge { get { return BaseThemeManager.FontLargeD; } }
        public int FontSizeXLarge { get { return BaseThemeManager.FontXLargeD; } }
        public int FontSizeXXLarge { get { return BaseThemeManager.FontXXLargeD; } }
        public int FontSizeLargexR { get { return BaseThemeManager.FontRLargexD; } }
        public int FontSizeLargeR { get { return BaseThemeManager.FontRLargeD; } }
        public int FontSizeCaptionR { get { return BaseThemeManager.FontRCaptionD; } }
        public int FontSizeMediumR { get { return BaseThemeManager.FontRMediumD; } }
        public int FontSizeSmallR { get { return BaseThemeManager.FontRSmallD; } }
        public int FontSizeSmall1R { get { return BaseThemeManager.FontSmall1D; } }
        public int FontSizeTitle { get { return BaseThemeManager.FontTitleD; } }
        public int FontSizeCard { get { return BaseThemeManager.FontCardD; } }
        public int FontSizeButton { get { return BaseThemeManager.FontButtonD; } }
        public int ButtonHeight { get { return BaseThemeManager.ButtonHeightD; } }
        /// <summary>
        /// Reads TextFieldHeightD, the same value that TextFieldHeight returns.
        /// </summary>
        public int ButtonHeight1 { get { return BaseThemeManager.TextFieldHeightD; } }
        public double DeviceNavHeight { get { return BaseThemeManager.DeviceNavHeightD; } }
        public double DeviceNavHeight1 { get { return BaseThemeManager.DeviceNavHeight1D; } }
        public double DeviceNavHeight2 { get { return BaseThemeManager.DeviceNavHeight2D; } }
        public double DeviceStatusNavHeight { get { return BaseThemeManager.DeviceStatusNavHeightD; } }
        public double ButtonRowHeight { get { return BaseThemeManager.ButtonRowHeightD; } }
        public double ImageHeightD { get { return BaseThemeManager.ImageHeightD; } }
        public int TextFieldHeight { get { return BaseThemeManager.TextFieldHeightD; } }
        public int EntryFieldHeight { get { return BaseThemeManager.EntryFieldHeightD; } }
        /// <summary>
        /// The cast to int drops any fraction, so a Size5D of 5.6 gives a radius of 5.
        /// </summary>
        public int RoundedCornerView5Radius { get { return (int)BaseThemeManager.Size5D; } }
        public int RoundedCornerView10Radius { get { return (int)BaseThemeManager.Size10D; } }
        public int RoundedCornerView15Radius { get { return (int)BaseThemeManager.Size15D; } }
        public int RoundedCornerView20Radius { get { return (int)BaseThemeManager.Size20D; } }
        /// <summary>
        /// Border widths stay double and are passed through without rounding, unlike the corner
        /// radii above.
        /// </summary>
        public double BorderWidthOfEntry { get { return BaseThemeManager.BorderWidthOfEntry; } }
        public double BorderWidthOfBox { get { return BaseThemeManager.BorderWidthOfBox; } }
        public double BorderWidthOfEntry1 { get { return BaseThemeManager.BorderWidthOfEntry1; } }
        public int GridHeight { get { return BaseThemeManager.GridHeight; } }

        /// <summary>
        /// The SizeND values come from BaseThemeManager, while the SizeNF values below are fixed
        /// numbers equal to their names and never change with the theme.
        /// </summary>
        public double Size2D { get { return BaseThemeManager.Size2D; } }
        public double Size4D { get { return BaseThemeManager.Size4D; } }
        public double Size5D { get { return BaseThemeManager.Size5D; } }
        public double Size6D { get { return BaseThemeManager.Size6D; } }
        public double Size8D { get { return BaseThemeManager.Size8D; } }
        public double Size10D { get { return BaseThemeManager.Size10D; } }
        public double Size13D { get { return BaseThemeManager.Size13D; } }
        public double Size15D { get { return BaseThemeManager.Size15D; } }
        public double Size17D { get { return BaseThemeManager.Size17D; } }
        public double Size20D { get { return BaseThemeManager.Size20D; } }
        public double Size25D { get { return BaseThemeManager.Size25D; } }
        public double Size30D { get { return BaseThemeManager.Size30D; } }
        public double Size40D { get { return BaseThemeManager.Size40D; } }
        public double Size45D { get { return BaseThemeManager.Size45D; } }
        public double Size48D { get { return BaseThemeManager.Size48D; } }
        public double Size50D { get { return BaseThemeManager.Size50D; } }
        public double Size60D { get { return BaseThemeManager.Size60D; } }
        public double Size70D { get { return BaseThemeManager.Size70D; } }
        public double Size80D { get { return BaseThemeManager.Size80D; } }
        public double Size90D { get { return BaseThemeManager.Size90D; } }
        public double Size100D { get { return BaseThemeManager.Size100D; } }
        public double Size110D { get { return BaseThemeManager.Size110D; } }
        public double Size120D { get { return BaseThemeManager.Size120D; } }
        public double Size130D { get { return BaseThemeManager.Size130D; } }
        public double Size150D { get { return BaseThemeManager.Size150D; } }
        public double Size200D { get { return BaseThemeManager.Size200D; } }
        public double Size250D { get { return BaseThemeManager.Size250D; } }
        public double Size1F => 1;
        public double Size2F => 2;
        public double Size3F => 3;
        public double Size4F => 4;
        public double Size5F => 5;
        public double Size6F => 6;
        public double Size8F => 8;
        public double Size10F => 10;
        public double Size12F => 12;
        public double Size13F => 13;
        public double Size14F => 14;
        public double Size15F => 15;
        public double Size16F => 16;
        public double Size17F => 17;
        public double Size18F => 18;
        public double Size20F => 20;
        public double Size25F => 25;
        public double Size30F => 30;
        public double Size35F => 35;
        public double Size40F => 40;
        public double Size45F => 45;
        public double Size48F => 48;
        public double Size50F => 50;
        public double Size60F => 60;
        public double Size70F => 70;
        public double Size80F => 80;
        public double Size90F => 90;
        public double Size100F => 100;
        public double Size110F => 110;
        public double Size120F => 120;
        public double Size130F => 130;
        public double Size135F => 135;
        public double Size140F => 140;
        public double Size145F => 145;
        public double Size150F => 150;
        public double Size155F => 155;
        public double Size160F => 160;
        public double Size165F => 165;
        public double Size170F => 170;
        public double Size175F => 175;
        public double Size200F => 200;
        public double Size250F => 250;

        /// <summary>
        /// action is the key looked up in pushActions. It must not be null, because
        /// Dictionary.TryGetValue throws ArgumentNullException on a null key.
        /// </summary>
        public CustomDisplayAlertWithIconViewModel(string title, string message, string icon, bool showAction, string action)
        {
            this.title = title;
            this.message = message;
            this.icon = icon;
            MenuType pushAction;
            // A known key such as "clinics" maps to CLINICS. Any other string, including one that
            // differs only in case, falls back to HOME.
            if (CurrentUserSingleton.pushActions.TryGetValue(action, out pushAction))
            {
                this.action = pushAction;
            }
            else
            {
                this.action = MenuType.HOME;
            }
            // A null or empty icon hides the icon. Any other string, even whitespace, counts as an
            // icon.
            if (string.IsNullOrEmpty(icon))
            {
                IsIcon = false;
            }
            else
            {
                IsIcon = true;
            }
            // IsAction comes straight from showAction and does not depend on whether the key
            // matched.
            IsAction = showAction;
            // set color themes
            _themeManager = DependencyService.Get<Interfaces.IThemeManager>();

            // Neither command has a can-execute check, so both can run whenever the view invokes
            // them.
            ActionCommand = new Command(OnActionClicked);
            CancelCommand = new Command(OnCancelCommand);
        }

        /// <summary>
        /// Starts closing the top popup with animation, without awaiting it, then sends the
        /// MenuType at once, so subscribers may run while the popup is still closing. To receive
        /// the message, listeners must subscribe with sender type string, argument type MenuType
        /// and message "PushAction".
        /// </summary>
        void OnActionClicked()
        {
            PopupNavigation.Instance.PopAsync(true);
            MessagingCenter.Send<string, MenuType>("PushAction", "PushAction", action);
        }

        /// <summary>
        /// Only closes the top popup. No message is sent, so no navigation follows.
        /// </summary>
        void OnCancelCommand()
        {
            PopupNavigation.Instance.PopAsync(true);
        }
    }
}
