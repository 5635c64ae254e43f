/*
 * Shows the UPC scan screen and swaps its content between the scroll view from XAML and a newly
 * built submit-UPC info view, driven by a static event on BaseUPCScanPageViewModel. The
 * app-context constructor hides the eligibility buttons from the accessibility tree and gives the
 * images labels from per-language text arrays indexed by BaseConfiguration.LangNum. Tapping the
 * benefit image opens its picture in a popup, and the hardware back button never pops this page
 * itself.
 */
using System;
using ExtendedViews;
using Config;
using Interfaces;
using DraviRia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DraviRia.Views;
using Rg.Plugins.Popup.Services;

namespace DraviRia.Views
{
    public partial class BaseUPCScanPage : BaseGradientContentPage
    {
        ContentView contentView;
        public BaseUPCScanPage()
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, "s");
            NavigationPage.SetHasNavigationBar(this, true);
        }

        public BaseUPCScanPage(IAppContext iAppContext) : base(iAppContext)
        {
            InitializeComponent();
            AccessibilityEffect.SetInAccessibleTree(EligibleButton, false);
            AccessibilityEffect.SetInAccessibleTree(NotEligibleButton, false);
            AccessibilityEffect.SetAccessibilityLabel(NotEligibleImage, BaseConfiguration.TextNotEligibleImage[BaseConfiguration.LangNum]);
            AccessibilityEffect.SetAccessibilityLabel(EligibleImage, BaseConfiguration.TextEligibleImage[BaseConfiguration.LangNum]);
            AccessibilityEffect.SetAccessibilityLabel(BenefitItemImage, BaseConfiguration.TextBenefitImage[BaseConfiguration.LangNum]);

            // The handler is removed before it is added, so repeated binding context changes leave
            // only one subscription on the static event.
            BindingContextChanged += (sender, e) =>
            {
                if (BindingContext != null)
                {
                    BaseUPCScanPageViewModel.OnToggleValueChange -= OnToggleInfoScreen;
                    BaseUPCScanPageViewModel.OnToggleValueChange += OnToggleInfoScreen;
                }
            };
        }

        /// <summary>
        /// A value of 1 builds a new info view on each call; 0 puts back the original scroll view;
        /// any other value leaves the content unchanged.
        /// </summary>
        void OnToggleInfoScreen(int value)
        {
            if (value == 1)
            {
                contentView = new BaseSubmitUPCInfoContentView();
                Content = contentView;
            }
            else if (value == 0)
            {
                Content = srollview;
            }
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true consumes the hardware back press, so the page never pops itself:
            // before login it returns to the login page, otherwise it takes the default menu route.
            if (_iAppContext.IsLoggedIn) DefaultMenuNavigation(); else _iAppContext.RootNavigation.PopToRootAsync();
            return true;
        }

        async void BenefitItemImage_Tapped(System.Object sender, System.EventArgs e)
        {
            // The popup gets the same image source the page shows, so it needs no separate image
            // loading.
            PopupImagePage popupPage = new PopupImagePage(BenefitItemImage.Source);
            await PopupNavigation.Instance.PushAsync(popupPage);
        }

    }
}
