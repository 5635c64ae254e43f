using System;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using ExtendedViews;
using Xamarin.Forms;
using static Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page;

using ZXing.Net.Mobile.Forms;

namespace DraviRia.Views
{
    public partial class BaseCustomUPCOverlayPage : BaseGradientContentPage2
    {
        /// <summary>
        /// Recreated by SetupScanner on every appearance. IsScanning drives the camera preview, and
        /// IsAnalyzing acts as the switch that decides whether a decoded result is accepted.
        /// </summary>
        private ZXingScannerView zxing;
        /// <summary>
        /// Set while the invalid-code alert is open and cleared one second after it closes, so a
        /// burst of bad results shows only one alert.
        /// </summary>
        private bool isShownAlert = false;
        private ZXingDefaultOverlay overlay;
        /// <summary>
        /// Full-screen white button that hides the camera while the animation plays. At setup it is
        /// visible only when the animation flag is off, and the intro timer or Handle_OnFinish
        /// hides it again.
        /// </summary>
        Button whiteCover;

        /// <summary>
        /// Starts hidden. AnimationView_OnPlay shows it when playback begins and Handle_OnFinish
        /// hides it at the end.
        /// </summary>
        Lottie.Forms.AnimationView animationView;

        /// <summary>
        /// The tap-to-scan image. Its Source switches between the presstoscan and scanning3 assets
        /// to show whether decoding is idle or armed.
        /// </summary>
        Image _scanImage;

        protected Interfaces.IDialogProvider _dialogProvider;
        protected Interfaces.IAppContext _AppContext;

        /// <summary>
        /// Kept as fields so that OnDisappearing can unhook their Tapped handlers.
        /// </summary>
        TapGestureRecognizer canceltapGestureRecognizer;
        TapGestureRecognizer scantapGestureRecognizer;
        TapGestureRecognizer helptapGestureRecognizer;

        public BaseCustomUPCOverlayPage(Interfaces.IAppContext iAppContext, Interfaces.IDialogProvider dialogueprovider)
            : base(iAppContext)
        {
            _dialogProvider = dialogueprovider;
            _AppContext = iAppContext;

            // Turns off the iOS safe area so the camera layout reaches the screen edges.
            this.On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(false);

            // Both gradient ends are black, so the area behind the scanner shows as solid black.
            BaseGradientContentPage2.StartColor = Color.Black;

            BaseGradientContentPage2.EndColor = Color.Black;

            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);

            // Forcing the flag on for Android makes SetupScanner hide the white cover at once and
            // never schedule the intro animation.
            if (Device.RuntimePlatform == "Android")
            {
                DependencyService.Get<Interfaces.IConfiguration>().DisableUPCScanAnimation = true;
            }
        }

        private void AnimationView_OnPlay(object sender, EventArgs e)
        {
            // The view becomes visible only once playback starts, so it does not show a still
            // frame before it runs.
            animationView.IsVisible = true;
        }

        void CancelTapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Relies on the BindingContext being a BaseCustomUPCOverlayPageViewModel, because
            // ViewModel returns null for any other context.
            ViewModel.CancelCommand.Execute(null);
        }

        void ScanTapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // The sender is the scan image, the only view this recognizer is attached to.
            AnimateScanImage((Image)sender);
        }

        void HelpTapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // On Android the help tap only keeps the flag on and returns, so no animation plays
            // there.
            if (Device.RuntimePlatform == "Android")
            {
                DependencyService.Get<Interfaces.IConfiguration>().DisableUPCScanAnimation = true;

                return;
            }

            // Clearing the flag marks the animation as in progress; Handle_OnFinish sets it back
            // when playback ends.
            DependencyService.Get<Interfaces.IConfiguration>().DisableUPCScanAnimation = false;

            // Covers the camera, stops decoding and resets the scan image to its idle asset, so
            // nothing is scanned during help and the user must tap to scan again afterwards.
            this.whiteCover.IsVisible = true;
            this.zxing.IsAnalyzing = false;
            this._scanImage.Source = string.Format("presstoscan{0}.png", Config.BaseConfiguration.LangNum == 1 ? "_es" : "");

            animationView.PlayAnimation();


        }

        /// <summary>
        /// Arms decoding after a tap. If analysis is already on it returns, so repeated taps don't
        /// restart the sequence. The image turns to 180° while shrinking to half size, swaps to the
        /// scanning asset, then completes the turn to 360° at full size. Each step awaits whichever
        /// of its two 300 ms animations ends first.
        /// </summary>
        public async void AnimateScanImage(Image sender)
        {
            if (this.zxing.IsAnalyzing)
            {
                return;
            }

            // Without this reset, a second tap would start from the 360° left by the last run, and
            // RotateTo(180) would spin backwards.
            sender.Rotation = 0;

            await Task.WhenAny(
                sender.RotateTo(180, 300),
                sender.ScaleTo(0.5, 300)); //Twirl

            // LangNum 1 picks the _es asset and any other value the plain one; every image and the
            // animation file follow this pattern.
            sender.Source = string.Format("scanning3{0}.png", Config.BaseConfiguration.LangNum == 1 ? "_es" : "");

            await Task.WhenAny(
                sender.RotateTo(360, 300),
                sender.ScaleTo(1.0, 300)); //Twirl

            // One-shot timer, since the callback returns false. It turns decoding on one second
            // after the twirl and posts the work to the main thread because it changes the view.
            Device.StartTimer(new TimeSpan(0, 0, 0, 1, 0), () =>
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    this.zxing.IsAnalyzing = true;
                    this.zxing.AutoFocus();
                });

                return false;
            });

        }

        private void Zxing_AutoFocusRequested(int arg1, int arg2)
        {
            
        }

        /// <summary>
        /// Typed view of BindingContext. It is null when the context is any other type, which the
        /// binding-change handler checks for.
        /// </summary>
        public ViewModels.BaseCustomUPCOverlayPageViewModel ViewModel { get { return this.BindingContext as ViewModels.BaseCustomUPCOverlayPageViewModel; } }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Must come first, because it creates zxing, overlay and _scanImage, which the lines
            // below use.
            this.SetupScanner();

            // The camera previews while decoding stays off until the scan image is tapped.
            this.zxing.IsScanning = true;

            this.zxing.IsAnalyzing = false;

            this._scanImage.Source = string.Format("presstoscan{0}.png", Config.BaseConfiguration.LangNum == 1 ? "_es" : "");

            this.zxing.OnScanResult += OnScanResult;

            this.BindingContextChanged += BaseCustomUPCOverlayPage_BindingContextChanged;

            this.overlay.FlashButtonClicked += Overlay_FlashButtonClicked;
        }

        /// <summary>
        /// Builds the whole page in code and replaces Content, so each call produces fresh views
        /// and fresh gesture recognizers.
        /// </summary>
        private void SetupScanner()
        {
            this.zxing = new ZXingScannerView()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                AutomationId = "zxingScannerView",
            };

            this.zxing.IsAnalyzing = false;
            // PureBarcode and TryHarder are ZXing decoding hints. Autofocus stays enabled so the
            // AutoFocus calls made after arming can take effect.
            this.zxing.Options = new ZXing.Mobile.MobileBarcodeScanningOptions{ PureBarcode = true , TryHarder = true, DisableAutofocus = false };

            this.overlay = new ZXingDefaultOverlay
            {
                TopText = Config.BaseConfiguration.TextScannerTop[Config.BaseConfiguration.LangNum],
                Padding = new Thickness(0, 32, 0, 0),
                ShowFlashButton = true,
                AutomationId = "zxingDefaultOverlay",
            };

            // Points the overlay's bindings at the overlay itself rather than letting it inherit
            // the page's BindingContext.
            this.overlay.BindingContext = this.overlay;

            // Columns are 50, remaining width, 50. Rows are 30, 50, remaining height, and a bottom
            // row of 100 when DeviceHeight is 480 or 120 otherwise.
            Grid grid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0, 0, 0, 0),
                
                ColumnDefinitions = {
                    new ColumnDefinition { Width = new GridLength (50) },
                    new ColumnDefinition { Width = new GridLength (1, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength (50) },
                },
                RowDefinitions = {
                    new RowDefinition { Height = new GridLength(30) },
                    new RowDefinition { Height = new GridLength(50) },
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                    new RowDefinition { Height = new GridLength(Config.BaseConfiguration.DeviceHeight == 480? 100:120) }
                }
            };

            Grid g = new Grid
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent
            };

            Image cancelImage = new Image
            {
                Source = "LeftArrow_White.png",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Aspect = Aspect.AspectFit,
                Margin = new Thickness(20,5,5,5),
            };

            Button menu = new Button
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Black,
                FontSize = Int32.Parse(DependencyService.Get<Interfaces.IThemeManager>().FontTitleSize),
                Margin = new Thickness(-5, -2, -5, -2),
                Opacity = 0.7
            };

            _scanImage = new Image
            {
                Source = string.Format("presstoscan{0}.png", Config.BaseConfiguration.LangNum == 1 ? "_es" : ""),
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Aspect = Aspect.AspectFit,
                Margin = new Thickness(5, 5, 5, 20)
            };

            Button background = new Button
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Red,
                Opacity = 1
            };

            Button background3 = new Button
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Green,
                Opacity = 1
            };

            whiteCover = new Button
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.White,
                Opacity = 1,
                IsVisible = !DependencyService.Get<Interfaces.IConfiguration>().DisableUPCScanAnimation
            };

            Button background2 = new Button
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Blue,
                Opacity = 1
            };

            Image help = new Image
            {
                Source = "help.png",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Aspect = Aspect.AspectFit,
                Margin = new Thickness(0, 0, 10, 10)
            };

            // Children.Add(view, left, top) takes the column first, then the row. Views added
            // later draw above earlier ones, so the order of these calls sets the stacking.
            grid.Children.Add(zxing, 0, 0);
            Grid.SetRowSpan(zxing, 4);
            Grid.SetColumnSpan(zxing, 3);

            grid.Children.Add(overlay, 0, 0);
            Grid.SetRowSpan(overlay, 4);
            Grid.SetColumnSpan(overlay, 3);

            // A translucent black bar across all three columns of the 30-unit top row.
            grid.Children.Add(menu, 0, 0);
            Grid.SetRowSpan(menu, 1);
            Grid.SetColumnSpan(menu, 3);

            grid.Children.Add(cancelImage, 0, 1);
            Grid.SetRowSpan(cancelImage, 1);
            Grid.SetColumnSpan(cancelImage, 1);

            // The scan image goes in the middle column of the bottom row, and help goes in the
            // right column of the same row.
            grid.Children.Add(_scanImage, 1, 3);
            Grid.SetRowSpan(_scanImage, 1);
            Grid.SetColumnSpan(_scanImage, 1);

            grid.Children.Add(help, 2, 3);
            Grid.SetRowSpan(help, 1);
            Grid.SetColumnSpan(help, 1);

            // whiteCover is a full-screen white cover placed above the camera, the overlay and
            // the tap targets. The animation view is added after it, so the animation draws on top
            // of the cover.
            grid.Children.Add(whiteCover, 0, 0);
            Grid.SetRowSpan(whiteCover, 4);
            Grid.SetColumnSpan(whiteCover, 3);

            animationView = new Lottie.Forms.AnimationView()
            {
                AutoPlay = false,
                RepeatCount = 0,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Animation = string.Format("upcscan{0}.json",Config.BaseConfiguration.LangNum == 1 ? "_es" : ""),
                Speed = 1f,
                IsVisible = false
            };

            // Removing each handler before adding it keeps exactly one handler attached per event.
            animationView.OnFinishedAnimation -= Handle_OnFinish;
            animationView.OnFinishedAnimation += Handle_OnFinish;
            animationView.OnPlayAnimation -= AnimationView_OnPlay;
            animationView.OnPlayAnimation += AnimationView_OnPlay;

            //Setup Image Tap Gesture Handler
            canceltapGestureRecognizer = new TapGestureRecognizer();
            canceltapGestureRecognizer.NumberOfTapsRequired = 1;
            canceltapGestureRecognizer.Tapped += CancelTapGestureRecognizer_Tapped;

            // Clears any existing recognizers so each image carries only its single tap handler.
            cancelImage.GestureRecognizers.Clear();
            cancelImage.GestureRecognizers.Add(canceltapGestureRecognizer);

            scantapGestureRecognizer = new TapGestureRecognizer();
            scantapGestureRecognizer.NumberOfTapsRequired = 1;
            scantapGestureRecognizer.Tapped += ScanTapGestureRecognizer_Tapped;

            _scanImage.GestureRecognizers.Clear();
            _scanImage.GestureRecognizers.Add(scantapGestureRecognizer);

            helptapGestureRecognizer = new TapGestureRecognizer();
            helptapGestureRecognizer.NumberOfTapsRequired = 1;
            helptapGestureRecognizer.Tapped += HelpTapGestureRecognizer_Tapped;

            help.GestureRecognizers.Clear();
            help.GestureRecognizers.Add(helptapGestureRecognizer);

            // Added last so that it draws above the white cover.
            grid.Children.Add(animationView, 0, 0);
            Grid.SetRowSpan(animationView, 4);
            Grid.SetColumnSpan(animationView, 3);

            this.Content = grid;

            // When the flag is off, a one-shot timer waits one second and plays the animation if
            // the camera is running and the flag is still off. In every other case it hides the
            // cover so the camera shows. With the flag on, the cover is hidden at once.
            if (!DependencyService.Get<Interfaces.IConfiguration>().DisableUPCScanAnimation)
            {
                Device.StartTimer(new TimeSpan(0, 0, 0, 1, 0), () =>
                {
                    if (zxing.IsScanning) {
                        if (!DependencyService.Get<Interfaces.IConfiguration>().DisableUPCScanAnimation)
                        {
                            animationView.PlayAnimation();
                        }
                        else
                        {
                            whiteCover.IsVisible = false;
                        }
                    }
                    else
                    {
                        whiteCover.IsVisible = false;
                    }
                    return false;
                });
            }
            else
            {
                whiteCover.IsVisible = false;
            }
        }

        private void Overlay_FlashButtonClicked(object sender, EventArgs e)
        {
            // Flips the torch each time the overlay's flash button is pressed.
            this.zxing.IsTorchOn = !this.zxing.IsTorchOn;
        }

        private void BaseCustomUPCOverlayPage_BindingContextChanged(object sender, EventArgs e)
        {
            // Refreshes the overlay heading for the current LangNum once a view model is bound.
            if (this.BindingContext != null && this.ViewModel != null)
            {
                this.overlay.TopText = Config.BaseConfiguration.TextScannerTop[Config.BaseConfiguration.LangNum];
            }
        }
        
        private void OnScanResult(ZXing.Result result)
        {
            // All handling is posted to the main thread because it changes views. IsAnalyzing is
            // checked there, so results that arrive after decoding was turned off are dropped.
            Device.BeginInvokeOnMainThread(async () =>
            {
                Interfaces.IConfiguration config = DependencyService.Get<Interfaces.IConfiguration>();
              
                    if (!zxing.IsAnalyzing)
                    {
                        return;
                    }

                    // The pattern allows zero digits, so empty text passes this test and is then
                    // ignored by the IsNullOrEmpty check below. Any non-digit character takes the
                    // error path.
                    if (!Regex.IsMatch(result.Text.ToString(), "^[0-9]*$"))
                    {
                        // Decoding stops before the alert opens, so no further results are
                        // accepted while it is shown.
                        this.zxing.IsAnalyzing = false;

                    this._scanImage.Source = string.Format("presstoscan{0}.png", Config.BaseConfiguration.LangNum == 1 ? "_es" : "");

                        if (!this.isShownAlert)
                        {
                            this.isShownAlert = true;

                            var answer = await this._dialogProvider.DisplayAlert(
                                Config.BaseConfiguration.TextError[Config.BaseConfiguration.LangNum],
                                Config.BaseConfiguration.TextInvalidUPC[Config.BaseConfiguration.LangNum],
                                Config.BaseConfiguration.TextTryAgain[Config.BaseConfiguration.LangNum],
                                Config.BaseConfiguration.TextCancel[Config.BaseConfiguration.LangNum]);

                            // A true answer switches the image to the scanning asset and turns
                            // decoding back on one second later. A false answer leaves decoding
                            // off until the scan image is tapped again.
                            if (answer) {
                                this._scanImage.Source = string.Format("scanning3{0}.png", Config.BaseConfiguration.LangNum == 1 ? "_es" : "");
                            }

                            Device.StartTimer(new TimeSpan(0, 0, 0, 1, 0), () =>
                            {
                                Device.BeginInvokeOnMainThread(() =>
                                {
                                    // The guard is cleared only after the one-second delay, so
                                    // results within that second still find it set.
                                    this.isShownAlert = false;

                                    if (answer)
                                    {
                                        this.zxing.IsAnalyzing = true;

                                        this.zxing.AutoFocus();
                                    }
                                });

                                return false;
                            });
                        }
                    }
                    else if (!string.IsNullOrEmpty(result.Text))
                    {
                        string upc = result.Text;

                        // A 13-digit code with a leading zero is cut to its last 12 digits; for
                        // example, 0012345678905 becomes 012345678905. Codes of any other length
                        // are kept unchanged.
                        if (upc.Length == 13 && upc.StartsWith("0"))
                            upc = upc.Substring(1);

                        this.isShownAlert = false;
                        this.zxing.IsAnalyzing = false;
                        // Stops both decoding and the camera, so no second result is processed
                        // before the completion command runs.
                        this.zxing.IsScanning = false;

                    this._scanImage.Source = string.Format("presstoscan{0}.png", Config.BaseConfiguration.LangNum == 1 ? "_es" : "");

                        // The code is stored on the current user when someone is logged in, and in
                        // a configuration field otherwise.
                        if (_AppContext.IsLoggedIn)
                        {
                            Extensions.CurrentUserSingleton.Instance.CurrentUser.scannedUPCCode = upc;
                        }
                        else
                        {
                            Config.BaseConfiguration.PreLoginScannedUPCCode = upc;
                        }

                        this.ViewModel.ScanCompletedCommand.Execute(null);
                    }
                
            });
        }
        protected override void OnDisappearing()
        {
            // Mirrors OnAppearing. Each appearance subscribes these handlers again, so removing
            // them here keeps only one subscription per appearance.
            this.zxing.IsScanning = false;

            this.zxing.IsAnalyzing = false;

            this._scanImage.Source = string.Format("presstoscan{0}.png", Config.BaseConfiguration.LangNum == 1 ? "_es" : "");

            this.zxing.OnScanResult -= OnScanResult;

            this.BindingContextChanged -= BaseCustomUPCOverlayPage_BindingContextChanged;

            this.overlay.FlashButtonClicked -= Overlay_FlashButtonClicked;

            // The recognizers belong to views that SetupScanner replaces, but their handlers are
            // detached here as well.
            this.canceltapGestureRecognizer.Tapped -= CancelTapGestureRecognizer_Tapped;

            this.scantapGestureRecognizer.Tapped -= ScanTapGestureRecognizer_Tapped;

            this.helptapGestureRecognizer.Tapped -= HelpTapGestureRecognizer_Tapped;

            base.OnDisappearing();
        }

        /// <summary>
        /// Returning true means the page itself handles the back button. It pops the navigation
        /// when no one is logged in (the root page outlives a logout) or when the menu before the
        /// camera was LOGOUT. Otherwise it goes to the default menu.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (!_iAppContext.IsLoggedIn || Extensions.CurrentUserSingleton.Instance.CurrentUser.MenuTypePriorToCamera == Enums.MenuType.LOGOUT)
            {
                _iAppContext.RootNavigation.PopAsync();
            }
            else
            {
                DefaultMenuNavigation();
            }

            return true;
        }

        private void Handle_OnFinish(object sender, EventArgs e)
        {
            // Ends the help or intro animation by hiding it and the cover and moving its progress
            // back to 0.01. Setting the flag stops SetupScanner from playing the intro on later
            // appearances.
            animationView.IsVisible = false;
            whiteCover.IsVisible = false;
            animationView.Progress = 0.01f;
            DependencyService.Get<Interfaces.IConfiguration>().DisableUPCScanAnimation = true;
        }
    }
}
