/*
 * Shows benefits as list rows and as square tiles that are rebuilt in code whenever the view model
 * raises its static benefit-list event. The constructor gives the three list views identical
 * BenefitCell templates and subscribes the page to the view model's static OnListChanged and
 * OnBenefitListChange events. OnAppearing re-subscribes both events, and OnDisappearing removes
 * them and empties the tile areas. OnBenefitListChanged runs on the main thread and, depending on
 * the view model's StackLayoutVisibleCurrent flag, either fills BaseLayoutB and BaseLayoutR with
 * remaining and redeemed tiles from one list or fills BaseLayoutF with future tiles. Tapping a
 * remaining or future tile runs BenefitSelectedWithParameterCommand with that benefit, and
 * TapGestureRecognizer_Tapped highlights a future period and publishes its start date through
 * MessagingCenter.
 */
using Config;
using Core;
using ExtendedViews;
using Interfaces;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using RALRIVEL.ViewModels;
using DraviRia.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using TapGestureRecognizer = Xamarin.Forms.TapGestureRecognizer;
using Xamarin.Forms.Internals;

namespace RALRIVEL.Views
{
    public partial class MyBenefitsPage : BaseGradientContentPage
    {
        #region Properties
        /// <summary>
        /// Hold the scroll views built most recently by OnBenefitListChanged for the remaining (B),
        /// redeemed (R) and future (F) sections. They are replaced on every rebuild.
        /// </summary>
        ScrollView scrollViewB;
        ScrollView scrollViewR;
        ScrollView scrollViewF;

        ///<summary>
        /// ViewModel
        ///</summary>
        MyBenefitsPageViewModel ViewModel
        {
            // Returns null whenever BindingContext is unset or of another type; most code below
            // reads ViewModel without a null check, so a MyBenefitsPageViewModel must be the
            // binding context before tiles are built or tapped.
            get => BindingContext as MyBenefitsPageViewModel;
        }

        #endregion Properties
        ///<summary>
        /// Represents the content page
        ///</summary>
        public MyBenefitsPage(IAppContext iAppContext) : base(iAppContext)
        {
            // Must run before the template assignments below, because benefitsBListView,
            // benefitsRListView and benefitsFListView are created by the XAML loaded here and
            // would still be null otherwise.
            InitializeComponent();

            // The factory runs once for each cell the list view creates; each BenefitCell gets
            // three numbered groups of bindings, where group N binds category, quantity, unit and
            // description to the item properties with suffix N, plus Tag1 to Tag3; the paths are
            // plain strings, so renaming an item property means changing these strings as well.
            benefitsBListView.ItemTemplate = new DataTemplate(() =>
            {
                BenefitCell _cell = new BenefitCell();
                _cell.SetBinding(BenefitCell.BenefitCategoryProperty1, "BenefitCategory1");
                _cell.SetBinding(BenefitCell.BenefitQuantityProperty1, "BenefitQuantity1");
                _cell.SetBinding(BenefitCell.BenefitUnitProperty1, "BenefitUnit1");
                _cell.SetBinding(BenefitCell.BenefitDescriptionProperty1, "BenefitDescription1");
                _cell.SetBinding(BenefitCell.BenefitCategoryProperty2, "BenefitCategory2");
                _cell.SetBinding(BenefitCell.BenefitQuantityProperty2, "BenefitQuantity2");
                _cell.SetBinding(BenefitCell.BenefitUnitProperty2, "BenefitUnit2");
                _cell.SetBinding(BenefitCell.BenefitDescriptionProperty2, "BenefitDescription2");
                _cell.SetBinding(BenefitCell.BenefitCategoryProperty3, "BenefitCategory3");
                _cell.SetBinding(BenefitCell.BenefitQuantityProperty3, "BenefitQuantity3");
                _cell.SetBinding(BenefitCell.BenefitUnitProperty3, "BenefitUnit3");
                _cell.SetBinding(BenefitCell.BenefitDescriptionProperty3, "BenefitDescription3");
                _cell.SetBinding(BenefitCell.Tag1Property, "Tag1");
                _cell.SetBinding(BenefitCell.Tag2Property, "Tag2");
                _cell.SetBinding(BenefitCell.Tag3Property, "Tag3");
                return _cell;
            });


            // Same bindings as the remaining list template; the three templates are kept
            // identical, so a binding added or renamed in one must be repeated in the other two.
            benefitsRListView.ItemTemplate = new DataTemplate(() =>
            {
                BenefitCell _cell = new BenefitCell();
                _cell.SetBinding(BenefitCell.BenefitCategoryProperty1, "BenefitCategory1");
                _cell.SetBinding(BenefitCell.BenefitQuantityProperty1, "BenefitQuantity1");
                _cell.SetBinding(BenefitCell.BenefitUnitProperty1, "BenefitUnit1");
                _cell.SetBinding(BenefitCell.BenefitDescriptionProperty1, "BenefitDescription1");
                _cell.SetBinding(BenefitCell.BenefitCategoryProperty2, "BenefitCategory2");
                _cell.SetBinding(BenefitCell.BenefitQuantityProperty2, "BenefitQuantity2");
                _cell.SetBinding(BenefitCell.BenefitUnitProperty2, "BenefitUnit2");
                _cell.SetBinding(BenefitCell.BenefitDescriptionProperty2, "BenefitDescription2");
                _cell.SetBinding(BenefitCell.BenefitCategoryProperty3, "BenefitCategory3");
                _cell.SetBinding(BenefitCell.BenefitQuantityProperty3, "BenefitQuantity3");
                _cell.SetBinding(BenefitCell.BenefitUnitProperty3, "BenefitUnit3");
                _cell.SetBinding(BenefitCell.BenefitDescriptionProperty3, "BenefitDescription3");
                _cell.SetBinding(BenefitCell.Tag1Property, "Tag1");
                _cell.SetBinding(BenefitCell.Tag2Property, "Tag2");
                _cell.SetBinding(BenefitCell.Tag3Property, "Tag3");
                return _cell;
            });

            // Future list template, identical to the two above; each list view gets its own
            // DataTemplate instance built by the same steps.
            benefitsFListView.ItemTemplate = new DataTemplate(() =>
            {
                BenefitCell _cell = new BenefitCell();
                _cell.SetBinding(BenefitCell.BenefitCategoryProperty1, "BenefitCategory1");
                _cell.SetBinding(BenefitCell.BenefitQuantityProperty1, "BenefitQuantity1");
                _cell.SetBinding(BenefitCell.BenefitUnitProperty1, "BenefitUnit1");
                _cell.SetBinding(BenefitCell.BenefitDescriptionProperty1, "BenefitDescription1");
                _cell.SetBinding(BenefitCell.BenefitCategoryProperty2, "BenefitCategory2");
                _cell.SetBinding(BenefitCell.BenefitQuantityProperty2, "BenefitQuantity2");
                _cell.SetBinding(BenefitCell.BenefitUnitProperty2, "BenefitUnit2");
                _cell.SetBinding(BenefitCell.BenefitDescriptionProperty2, "BenefitDescription2");
                _cell.SetBinding(BenefitCell.BenefitCategoryProperty3, "BenefitCategory3");
                _cell.SetBinding(BenefitCell.BenefitQuantityProperty3, "BenefitQuantity3");
                _cell.SetBinding(BenefitCell.BenefitUnitProperty3, "BenefitUnit3");
                _cell.SetBinding(BenefitCell.BenefitDescriptionProperty3, "BenefitDescription3");
                _cell.SetBinding(BenefitCell.Tag1Property, "Tag1");
                _cell.SetBinding(BenefitCell.Tag2Property, "Tag2");
                _cell.SetBinding(BenefitCell.Tag3Property, "Tag3");
                return _cell;
            });
                
                // OnListChanged is a static event on the view model type. This subscription is
                // made in the constructor and again each time the page appears; leaving removes it.
                MyBenefitsPageViewModel.OnListChanged += OnListChanged;
            // Removing before adding keeps at most one OnBenefitListChanged entry for this page in
            // the static event, even when the binding context changes several times; when the
            // context becomes null nothing is changed, so an existing subscription stays in place.
            this.BindingContextChanged += (sender, e) =>
            {
                if (BindingContext != null)
                {
                    MyBenefitsPageViewModel.OnBenefitListChange -= OnBenefitListChanged;
                    MyBenefitsPageViewModel.OnBenefitListChange += OnBenefitListChanged;
                }
            };


        }

        /// <summary>
        /// Async void handler for the static OnListChanged event; it returns once the callback
        /// queued by BeginInvokeOnMainThreadAsync has run on the main thread.
        /// </summary>
        private async void OnListChanged(ObservableCollection<MobileBenefitGroup> benefits)
        {
            await BeginInvokeOnMainThreadAsync(benefits);
        }

        public Task BeginInvokeOnMainThreadAsync(ObservableCollection<MobileBenefitGroup> benefits)
        {
            // Bridges the callback-style Device.BeginInvokeOnMainThread to an awaitable Task: the
            // TaskCompletionSource is completed from inside the queued action, so the returned
            // task finishes only after the main thread has run it, and an exception thrown there
            // is stored in the task and surfaces at the caller's await instead of on the UI
            // thread.
            var tcs = new TaskCompletionSource<object>();
            Device.BeginInvokeOnMainThread(() =>
            {
                try
                {

                    tcs.SetResult(null);
                }
                catch (Exception ex)
                {
                    tcs.SetException(ex);
                }
            });
            return tcs.Task;

        }


        /// <summary>
        /// Date Select
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Handles a tap on a future period: the sender must be a Grid whose binding context is
            // a MobileBenefitList and whose first gesture recognizer is a TapGestureRecognizer
            // carrying the period text as its CommandParameter. Any exception from these casts or
            // the parsing is caught below and ignored, so once a step fails the remaining steps
            // are skipped and no message is sent.
            try
            {
                // Every future period is first reset to the unselected colours; doing this before
                // highlighting the tapped one means the tapped period, when it is in
                // Futurebenefits, ends up as the only highlighted item.
                foreach (var item in ViewModel.Futurebenefits)
                {
                    item.BackgroundColorFrame = ViewModel.LightBorderColor;
                    item.BorderColorFrame = ViewModel.PlaceholderTextColor;
                }

                // An as cast yields null when sender is not a Grid or its binding context is not a
                // MobileBenefitList; the next assignment then throws and the catch ends the
                // handler, after all periods have already been reset.
                var tappedPeriod = (sender as Grid).BindingContext as MobileBenefitList;

                tappedPeriod.BackgroundColorFrame = ViewModel.EntryColorBackground;
                tappedPeriod.BorderColorFrame = ViewModel.NavigationBarBackground;

                // Takes the text before the first hyphen of the recognizer's CommandParameter, for
                // example "abc-def" gives "abc", while a parameter with no hyphen is passed whole;
                // a null parameter makes ToString throw, which the catch absorbs.
                var startDate = ((sender as Grid).GestureRecognizers[0] as Xamarin.Forms.TapGestureRecognizer).CommandParameter.ToString().Split(new string[] { "-" }, StringSplitOptions.None)[0];

                // Published with the string "FutureDateSelect" as sender and "DateSelected" as
                // message, so only subscribers registered through Subscribe<string, string> for
                // that message name receive the start date.
                MessagingCenter.Send<string, string>("FutureDateSelect", "DateSelected", startDate);
            }
            catch (Exception)
            {
            }

        }

        #region Fields

        /// <summary>
        /// The cell selected.
        /// </summary>
        string _cellSelected;
        /// <summary>
        /// The benefit selected.
        /// </summary>
        MobileAppointment _benefitSelected;

        /// <summary>
        /// The alert message.
        /// </summary>
        string _alertMessage;

        #endregion Fields
        #region Properties

        /// <summary>
        /// Gets or sets the cell selected.
        /// </summary>
        /// <value>The cell selected.</value>
        public string CellSelected
        {
            get
            {
                return _cellSelected;
            }
            set
            {
                // Notifies only on an actual change; string != compares values ordinally, so
                // assigning equal text again raises no PropertyChanged.
                if (_cellSelected != value)
                {
                    _cellSelected = value;
                    OnPropertyChanged("CellSelected");
                }
            }
        }

        /// <summary>
        /// Gets or sets the benefit selected.
        /// </summary>
        /// <value>The benefit selected.</value>
        public MobileAppointment BenefitSelected
        {
            get
            {
                return _benefitSelected;
            }
            set
            {
                // Compared with MobileAppointment's != operator, which is reference inequality
                // unless that type overloads it, so assigning the same object again raises no
                // PropertyChanged.
                if (_benefitSelected != value)
                {
                    _benefitSelected = value;
                    OnPropertyChanged("BenefitSelected");
                }
            }
        }

        /// <summary>
        /// Gets or sets the alert message.
        /// </summary>
        /// <value>The alert message.</value>
        public string AlertMessage
        {
            get
            {
                return _alertMessage;
            }
            set
            {
                // Unlike the two setters above there is no change check: each assignment, even
                // with the same text, raises PropertyChanged and opens an alert.
                _alertMessage = value;
                OnPropertyChanged("AlertMessage");
                // DisplayAlert's Task is not awaited, so the setter returns while the alert is
                // still open; title and button text come from the localized arrays at index
                // LangNum, which must be a valid index for both TextInfo and TextOK.
                DisplayAlert(BaseConfiguration.TextInfo[BaseConfiguration.LangNum], _alertMessage, BaseConfiguration.TextOK[BaseConfiguration.LangNum]);
            }
        }

        /// <summary>
        /// Bindable property backing the alert message string
        /// </summary>
        public static readonly BindableProperty ViewModelStringProperty =
                BindableProperty.Create("ViewModelString", typeof(string), typeof(MyBenefitsPage), "",
                    defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// Message string shown in an alert when set
        /// </summary>
        public string ViewModelString
        {
            // Reads the bindable value; the property's default binding mode is TwoWay, so a bound
            // source both feeds and receives this value.
            get => (string)GetValue(ViewModelStringProperty);
            set
            {
                // A binding updates ViewModelStringProperty through SetValue directly, without
                // calling this CLR setter, so the alert below appears only when code assigns
                // ViewModelString itself.
                SetValue(ViewModelStringProperty, value);
                // Reads the value back through the getter after storing it, so the alert shows
                // what the bindable property now holds; as with AlertMessage, every assignment
                // shows an alert and the returned Task is not awaited.
                DisplayAlert(BaseConfiguration.TextInfo[BaseConfiguration.LangNum], ViewModelString, BaseConfiguration.TextOK[BaseConfiguration.LangNum]);
            }
        }

        ///<summary>
        /// Gets or sets background color property
        ///</summary>
        public Color ButtonBackgroundColor { get; set; }

        protected void Invoke(VisualElement visual)
        {
            // Acts only on Button instances, and any other VisualElement passes through unchanged;
            // the button takes ButtonBackgroundColor as it is at the moment of the call, with
            // Transparent applied explicitly.
            if (visual is Button)
            {
                var visibleTemplate = visual as Button;

                if (ButtonBackgroundColor == Color.Transparent)
                {
                    visibleTemplate.BackgroundColor = Color.Transparent;
                }
                else
                {
                    visibleTemplate.BackgroundColor = ButtonBackgroundColor;
                }
            }
        }

        #endregion Properties
        #region Overriden Methods

        /// <summary>
        /// Raises the back button pressed event.
        /// </summary>
        /// <returns><c>true</c>, if back button pressed was oned, <c>false</c> otherwise.</returns>
        protected override bool OnBackButtonPressed()
        {
            // Returning true tells Xamarin.Forms that the back press is handled, so the platform
            // does not pop the page itself and navigation goes only through the base class's
            // DefaultMenuNavigation.
            base.DefaultMenuNavigation();
            return true;
        }

        protected override void OnAppearing()
        {
            // The static events hold the page only while it is shown; the list change that the
            // refresh raises rebuilds the tiles.
            MyBenefitsPageViewModel.OnListChanged -= OnListChanged;
            MyBenefitsPageViewModel.OnListChanged += OnListChanged;
            MyBenefitsPageViewModel.OnBenefitListChange -= OnBenefitListChanged;
            MyBenefitsPageViewModel.OnBenefitListChange += OnBenefitListChanged;
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            // Both static events are detached before the page leaves view, so the view model type
            // no longer holds this page through its delegates, and list changes raised while the
            // page is hidden build no tiles.
            MyBenefitsPageViewModel.OnListChanged -= OnListChanged;
            MyBenefitsPageViewModel.OnBenefitListChange -= OnBenefitListChanged;
            base.OnDisappearing();
            // Tiles are dropped on leaving; they come back only when OnBenefitListChange is raised
            // again after the page reappears.
            this.BaseLayoutB.Children.Clear();
            this.BaseLayoutR.Children.Clear();
            this.BaseLayoutF.Children.Clear();
        }

        #endregion Overriden Methods

        #region Methods

        /// <summary>
        /// Rebuilds the tile sections from one list. The whole body is queued to the main thread
        /// because it creates views and attaches them to the page. A null list leaves the current
        /// tiles in place and an empty list clears all three sections. Any other list builds either
        /// the current sections or the future section, depending on StackLayoutVisibleCurrent at
        /// the time the callback runs.
        /// </summary>
        private async void OnBenefitListChanged(ObservableCollection<MobileBenefit> benefits)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {

                // The configuration is looked up as the global instance once per rebuild; its
                // EnableCircleImage and EnableZeroRemainingBenefitBalence flags are read for every
                // tile without a null check, so an IConfiguration must be registered with
                // DependencyService.
                var config = DependencyService.Get<IConfiguration>(DependencyFetchTarget.GlobalInstance);

                if (benefits != null)
                {
                    // Clearing all three base layouts here leaves the page blank rather than
                    // showing tiles from an earlier list.
                    if (benefits.Count == 0)
                    {
                        this.BaseLayoutB.Children.Clear();
                        this.BaseLayoutR.Children.Clear();
                        this.BaseLayoutF.Children.Clear();
                        return;
                }
                }
                else
                {
                    return;
                }




                // When the flag is set, the same list is drawn twice, once as remaining tiles into
                // BaseLayoutB and once as redeemed tiles into BaseLayoutR; otherwise it is drawn
                // once as future tiles into BaseLayoutF.
                if (ViewModel.StackLayoutVisibleCurrent)
                {


                    // Device.OnPlatform returns the same 0 for iOS, Android and Windows Phone, so
                    // the top padding is 0 on every platform; the wrap layout flows the 120 by 120
                    // tiles into rows with 10 units between them.
                    WrapLayoutLatest layoutB = new WrapLayoutLatest()
                    {
                        Padding = new Thickness(5, Device.OnPlatform<int>(0, 0, 0), 5, 10),
                        HorizontalOptions = LayoutOptions.Center,
                        VerticalOptions = LayoutOptions.Center,
                        RowSpacing = 10,
                        ColumnSpacing = 10,
                    };


                    WrapLayoutLatest layoutR = new WrapLayoutLatest()
                    {
                        Padding = new Thickness(5, Device.OnPlatform<int>(0, 0, 0), 5, 10),
                        HorizontalOptions = LayoutOptions.Center,
                        VerticalOptions = LayoutOptions.Center,
                        RowSpacing = 10,
                        ColumnSpacing = 10,
                    };

                    // ToList takes a snapshot, so the loop walks a fixed copy even if the
                    // ObservableCollection is changed while the rebuild awaits.
                    foreach (var benefit in benefits.ToList())
                    {
                        // Description label, placed in the bottom row across both columns. The
                        // text is lower-cased and then title-cased with the current thread's
                        // culture, for example "WHOLE MILK" becomes "Whole Milk". FoodDescription
                        // must not be null, because ToLower on null throws inside the main-thread
                        // callback. MaxLines 2 and tail truncation cut longer text.
                        var _textLink = new Label
                        {
                            TextColor = ViewModel.EntryTextColor,
                            VerticalOptions = LayoutOptions.EndAndExpand,
                            HorizontalOptions = LayoutOptions.CenterAndExpand,
                            LineBreakMode = LineBreakMode.TailTruncation,
                            FontSize = 14,
                            FontFamily = ViewModel.FontFamily,
                            Text = System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase((benefit.FoodDescription).ToLower()),
                            VerticalTextAlignment = TextAlignment.End,
                            MaxLines = 2,
                            Margin = new Thickness(5, 0, 5, 5),
                        };

                        // Package size label, in the right column of the middle row and
                        // top-aligned, so it sits under the quantity.
                        var labelStackText = new Label
                        {
                            TextColor = BaseThemeManager.BenefitQtyUOMColor,
                            VerticalOptions = LayoutOptions.StartAndExpand,
                            VerticalTextAlignment = TextAlignment.Start,
                            HorizontalOptions = LayoutOptions.CenterAndExpand,
                            LineBreakMode = LineBreakMode.WordWrap,
                            FontSize = ViewModel.FontSize,
                            FontFamily = ViewModel.FontFamilyMedium,
                            Margin = new Thickness(5, 5, 5, 0),
                            Text = benefit.FoodPackageSize
                        };


                        // Remaining quantity text, in the right column of the top row.
                        var labelQtyText = new Label
                        {
                            TextColor = BaseThemeManager.BenefitQtyUOMColor,
                            VerticalOptions = LayoutOptions.EndAndExpand,
                            HorizontalOptions = LayoutOptions.CenterAndExpand,
                            LineBreakMode = LineBreakMode.WordWrap,
                            FontSize = ViewModel.FontSizeMedium,
                            FontFamily = ViewModel.FontFamilyMedium,
                            Text = benefit.RemainingQuantityString,
                            Padding = new Thickness(5, 0, 5, 0),
                            VerticalTextAlignment = TextAlignment.Center
                        };

                        // Benefit icon, in the left column spanning the top two rows; it shares
                        // that cell with imageCheck.
                        var cachedImage = new Xamarin.Forms.Image
                        {
                            HorizontalOptions = LayoutOptions.CenterAndExpand,
                            VerticalOptions = LayoutOptions.CenterAndExpand,
                            Aspect = Aspect.AspectFit,
                            Margin = new Thickness(15, 10, 10, 10),
                            Source = benefit.IconImage
                        };

                        // Circle image placed in the same cell as the icon and added to the grid
                        // before it; it gets the circle picture only when EnableCircleImage is
                        // set.
                        var imageCheck = new Xamarin.Forms.Image
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            Aspect = Aspect.AspectFit,
                            WidthRequest = 80,
                            HeightRequest = 80,
                            Margin = new Thickness(5, 0, 0, 0),
                            Source = config.EnableCircleImage ? "circle_white.png" : "",


                        };

                        Button button = new Button
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            BackgroundColor = Color.White,
                            Margin = new Thickness(0, 0, 0, -4),
                            Opacity = 1,
                            CornerRadius = (int)BaseThemeManager.Size10D,


                        };

                        // Outer tile frame of 120 by 120 with a one-unit border in the navigation
                        // bar colour and corners rounded by BaseThemeManager.Size10D; it holds the
                        // grid below.
                        RoundedCornerView roundedCornerView = new RoundedCornerView
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            BorderWidth = 1,
                            BackGroundColor = ViewModel.FrameBackgroundColor,
                            RoundedCornerRadius = BaseThemeManager.Size10D,
                            WidthRequest = 120,
                            HeightRequest = 120,
                            BorderColor = ViewModel.NavigationBarBackground,
                        };


                        // Two columns and three rows: the first column takes the remaining width
                        // and the second is sized to its content, while the first two rows share
                        // the height equally and the last is sized to the description.
                        Grid grid = new Grid
                        {
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            RowSpacing = 5,
                            ColumnSpacing = 5,
                            BackgroundColor = ViewModel.BenefitCellColor,
                            ColumnDefinitions = {
                            new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                            new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) },
                        },

                            RowDefinitions = {
                            new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                            new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                            new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) },
                        },
                        };


                        // Children are added in the order circle, icon, description, package size,
                        // quantity; in a Grid later children draw over earlier ones, so the icon
                        // covers the circle where they overlap. Children.Add takes the column
                        // first and then the row, and every span is set explicitly.
                        roundedCornerView.Children.Add(grid);
                        grid.Children.Add(imageCheck, 0, 0);
                        Grid.SetRowSpan(imageCheck, 2);
                        Grid.SetColumnSpan(imageCheck, 1);
                        grid.Children.Add(cachedImage, 0, 0);
                        Grid.SetRowSpan(cachedImage, 2);
                        Grid.SetColumnSpan(cachedImage, 1);
                        grid.Children.Add(_textLink, 0, 2);
                        Grid.SetRowSpan(_textLink, 1);
                        Grid.SetColumnSpan(_textLink, 2);
                        grid.Children.Add(labelStackText, 1, 1);
                        Grid.SetRowSpan(labelStackText, 1);
                        Grid.SetColumnSpan(labelStackText, 1);
                        grid.Children.Add(labelQtyText, 1, 0);
                        Grid.SetRowSpan(labelQtyText, 1);
                        Grid.SetColumnSpan(labelQtyText, 1);

                        button.IsEnabled = false;

                        // Posted to the main thread again, so it runs after the current callback
                        // has handed control back. On Android only, the icon is moved to the back
                        // of the grid's children, below the circle image, and the description to
                        // the front; other platforms keep the insertion order.
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            if (Device.RuntimePlatform == Device.Android)
                            {
                                grid.LowerChild(cachedImage);
                                grid.RaiseChild(_textLink);
                            }
                        });

                        // Wrapper of the same 120 by 120 size around the frame; the tap recognizer
                        // and the dimming are applied to this wrapper, so they cover the whole
                        // tile.
                        var stackL = new StackLayout
                        {
                            WidthRequest = 120,
                            HeightRequest = 120,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            Padding = new Thickness(0, 0),
                            Spacing = 0,
                        };


                        stackL.Children.Add(roundedCornerView);

                        var tapGestureRecognizer = new TapGestureRecognizer();
                        // The benefit travels as the recognizer's CommandParameter and comes back
                        // as TappedEventArgs.Parameter in the handler, so each tile reports its
                        // own benefit without the handler capturing the loop variable.
                        tapGestureRecognizer.CommandParameter = benefit;



                        tapGestureRecognizer.Tapped += (sender, e) =>
                        {
                            var tappedBenefit = (MobileBenefit)((TappedEventArgs)e).Parameter;

                            // ViewModel is read at tap time, so the command that runs belongs to
                            // the binding context current when the tile is tapped, not the one
                            // current when the tile was built.
                            ViewModel.BenefitSelectedWithParameterCommand.Execute(tappedBenefit);
                        };


                        // With the setting on, a tile whose remaining quantity equals 0 is drawn
                        // at 30 percent opacity; it keeps its tap recognizer, so it can still be
                        // selected.
                        if (config.EnableZeroRemainingBenefitBalence)
                        {

                            if (benefit.RemainingQuantity.Equals(0))
                            {
                                stackL.Opacity = 0.3;
                            }
                        }

                        stackL.GestureRecognizers.Add(tapGestureRecognizer);


                        layoutB.Children.Add(stackL);

                        if ((layoutB.Children.Count != 0) && (benefits.Count == layoutB.Children.Count))
                        {
                            await Task.Factory.StartNew(() =>
                            {

                            });

                        }
                    }

                    // Second pass over the same list for the redeemed section. Each tile repeats
                    // the layout above but shows the redeemed quantity, uses no row spacing and
                    // gets no tap recognizer, so redeemed tiles do not respond to taps.
                    foreach (var benefit in benefits.ToList())
                    {
                        var _textLink = new Label
                        {
                            TextColor = ViewModel.EntryTextColor,
                            VerticalOptions = LayoutOptions.EndAndExpand,
                            HorizontalOptions = LayoutOptions.CenterAndExpand,
                            LineBreakMode = LineBreakMode.TailTruncation,
                            FontSize = 14,
                            FontFamily = ViewModel.FontFamily,
                            Text = System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase((benefit.FoodDescription).ToLower()),
                            VerticalTextAlignment = TextAlignment.End,
                            MaxLines = 2,
                            Margin = new Thickness(5, 0, 5, 5),
                        };

                        var labelStackText = new Label
                        {
                            TextColor = BaseThemeManager.BenefitQtyUOMColor,
                            VerticalOptions = LayoutOptions.StartAndExpand,
                            VerticalTextAlignment = TextAlignment.Start,
                            HorizontalOptions = LayoutOptions.CenterAndExpand,
                            LineBreakMode = LineBreakMode.WordWrap,
                            FontSize = ViewModel.FontSize,
                            FontFamily = ViewModel.FontFamilyMedium,
                            Margin = new Thickness(5, 5, 5, 0),
                            Text = benefit.FoodPackageSize
                        };


                        // Redeemed quantity in the top right, where the remaining section shows
                        // the remaining quantity.
                        var labelQtyText = new Label
                        {
                            TextColor = BaseThemeManager.BenefitQtyUOMColor,
                            VerticalOptions = LayoutOptions.EndAndExpand,
                            HorizontalOptions = LayoutOptions.CenterAndExpand,
                            LineBreakMode = LineBreakMode.WordWrap,
                            FontSize = ViewModel.FontSizeMedium,
                            FontFamily = ViewModel.FontFamilyMedium,
                            Text = benefit.RedeemedQuantityString,
                            Padding = new Thickness(5, 0, 5, 0),
                            VerticalTextAlignment = TextAlignment.Center
                        };

                        var cachedImage = new Xamarin.Forms.Image
                        {
                            HorizontalOptions = LayoutOptions.CenterAndExpand,
                            VerticalOptions = LayoutOptions.CenterAndExpand,
                            Aspect = Aspect.AspectFit,
                            Margin = new Thickness(15, 10, 10, 10),
                            Source = benefit.IconImage
                        };

                        var imageCheck = new Xamarin.Forms.Image
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            Aspect = Aspect.AspectFit,
                            WidthRequest = 80,
                            HeightRequest = 80,
                            Margin = new Thickness(5, 0, 0, 0),
                            Source = config.EnableCircleImage ? "circle_white.png" : "",


                        };

                        RoundedCornerView roundedCornerView = new RoundedCornerView
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            BorderWidth = 1,
                            BackGroundColor = ViewModel.FrameBackgroundColor,
                            RoundedCornerRadius = BaseThemeManager.Size10D,
                            WidthRequest = 120,
                            HeightRequest = 120,
                            BorderColor = ViewModel.NavigationBarBackground,
                        };


                        // RowSpacing is 0 here, while the remaining and future tiles use 5.
                        Grid grid = new Grid
                        {
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            RowSpacing = 0,
                            ColumnSpacing = 5,
                            BackgroundColor = ViewModel.BenefitCellColor,
                            ColumnDefinitions = {
                            new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                            new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) },
                        },

                            RowDefinitions = {
                            new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                            new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                            new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) },
                        },
                        };


                        roundedCornerView.Children.Add(grid);
                        grid.Children.Add(imageCheck, 0, 0);
                        Grid.SetRowSpan(imageCheck, 2);
                        Grid.SetColumnSpan(imageCheck, 1);
                        grid.Children.Add(cachedImage, 0, 0);
                        Grid.SetRowSpan(cachedImage, 2);
                        Grid.SetColumnSpan(cachedImage, 1);
                        grid.Children.Add(_textLink, 0, 2);
                        Grid.SetRowSpan(_textLink, 1);
                        Grid.SetColumnSpan(_textLink, 2);
                        grid.Children.Add(labelStackText, 1, 1);
                        Grid.SetRowSpan(labelStackText, 1);
                        Grid.SetColumnSpan(labelStackText, 1);
                        grid.Children.Add(labelQtyText, 1, 0);
                        Grid.SetRowSpan(labelQtyText, 1);
                        Grid.SetColumnSpan(labelQtyText, 1);

                        // Same Android-only reordering as in the remaining tiles.
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            if (Device.RuntimePlatform == Device.Android)
                            {
                                grid.LowerChild(cachedImage);
                                grid.RaiseChild(_textLink);
                            }
                        });

                        var stackR = new StackLayout
                        {
                            WidthRequest = 120,
                            HeightRequest = 120,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            Padding = new Thickness(0, 0),
                            Spacing = 0,
                        };


                        stackR.Children.Add(roundedCornerView);

                        // Every redeemed tile is drawn at 70 percent opacity whatever its
                        // quantity; the zero-balance setting is not read in this pass.
                        stackR.Opacity = .70;
                        layoutR.Children.Add(stackR);

                        if ((layoutR.Children.Count != 0) && (benefits.Count == layoutR.Children.Count))
                        {
                            await Task.Factory.StartNew(() =>
                            {

                            });

                        }

                    }

                    // New scroll views are created on every rebuild and replace the earlier ones
                    // in the base layouts below.
                    this.scrollViewB = new ScrollView
                    {
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Content = layoutB,
                        Margin = ViewModel.StackLayoutVisibleCurrent ? new Thickness(0, Device.OnPlatform<int>(0, 0, 0), 0, 0) : new Thickness(0, Device.OnPlatform<int>(4, 4, 4), 0, 0),
                    };

                    // This branch runs only with StackLayoutVisibleCurrent set, so unless the flag
                    // changes during the rebuild the first margin applies: top -7 on iOS and
                    // Android and 0 elsewhere. The requested height is 30 percent of
                    // BaseConfiguration.DeviceHeight, for example 240 for a height of 800, so the
                    // redeemed tiles scroll inside that band.
                    this.scrollViewR = new ScrollView
                    {
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Content = layoutR,
                        Margin = ViewModel.StackLayoutVisibleCurrent ? new Thickness(0, Device.OnPlatform<int>(-7, -7, 0), 0, 0) : new Thickness(0, Device.OnPlatform<int>(4, 4, 4), 0, 0),
                        HeightRequest = BaseConfiguration.DeviceHeight * 0.30
                    };



                    // Both busy flags are cleared once the tiles exist, in this branch and in the
                    // future branch alike, just before the new scroll views are attached.
                    if (ViewModel != null)
                    {
                        ViewModel.IsCurrentMonthsBusy = false;
                        ViewModel.IsFutureBenefitsBusy = false;
                    }

                    scrollViewB.Content = layoutB;

                    scrollViewR.Content = layoutR;

                    // Clearing before adding leaves BaseLayoutB and BaseLayoutR each holding only
                    // the new scroll view; BaseLayoutF is not touched in this branch.
                    this.BaseLayoutB.Children.Clear();
                    this.BaseLayoutR.Children.Clear();
                    this.BaseLayoutB.Children.Add(scrollViewB);
                    this.BaseLayoutR.Children.Add(scrollViewR);
                }
                else
                {
                    // Future section: one wrap layout with the same padding and spacing as the
                    // current sections, filled with the same kind of tile.
                    WrapLayoutLatest layoutF = new WrapLayoutLatest()
                    {
                        Padding = new Thickness(5, Device.OnPlatform<int>(0, 0, 0), 5, 10),
                        HorizontalOptions = LayoutOptions.Center,
                        VerticalOptions = LayoutOptions.Center,
                        RowSpacing = 10,
                        ColumnSpacing = 10,
                    };

                    // Works on a snapshot of the list, as in the current branch; future tiles show
                    // the remaining quantity and can be tapped.
                    foreach (var benefit in benefits.ToList())
                    {
                        // Same title-casing as in the other sections; FoodDescription must not be
                        // null here either.
                        var _textLink = new Label
                        {
                            TextColor = ViewModel.EntryTextColor,
                            VerticalOptions = LayoutOptions.EndAndExpand,
                            HorizontalOptions = LayoutOptions.CenterAndExpand,
                            LineBreakMode = LineBreakMode.TailTruncation,
                            FontSize = 14,
                            FontFamily = ViewModel.FontFamily,
                            Text = System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase((benefit.FoodDescription).ToLower()),
                            MaxLines = 2,
                            VerticalTextAlignment = TextAlignment.End,
                            Margin = new Thickness(5, 0, 5, 5),
                        };

                        var labelStackText = new Label
                        {
                            TextColor = BaseThemeManager.BenefitQtyUOMColor,
                            VerticalOptions = LayoutOptions.StartAndExpand,
                            VerticalTextAlignment = TextAlignment.Start,
                            HorizontalOptions = LayoutOptions.CenterAndExpand,
                            LineBreakMode = LineBreakMode.WordWrap,
                            FontSize = ViewModel.FontSize,
                            FontFamily = ViewModel.FontFamilyMedium,
                            Margin = new Thickness(5, 5, 5, 0),
                            Text = benefit.FoodPackageSize
                        };


                        // Future tiles display RemainingQuantityString, the same text the
                        // remaining section shows.
                        var labelQtyText = new Label
                        {
                            TextColor = BaseThemeManager.BenefitQtyUOMColor,
                            VerticalOptions = LayoutOptions.EndAndExpand,
                            HorizontalOptions = LayoutOptions.CenterAndExpand,
                            LineBreakMode = LineBreakMode.WordWrap,
                            FontSize = ViewModel.FontSizeMedium,
                            FontFamily = ViewModel.FontFamilyMedium,
                            Text = benefit.RemainingQuantityString,
                            Padding = new Thickness(5, 0, 5, 0),
                            VerticalTextAlignment = TextAlignment.Center
                        };

                        var cachedImage = new Xamarin.Forms.Image
                        {
                            HorizontalOptions = LayoutOptions.CenterAndExpand,
                            VerticalOptions = LayoutOptions.CenterAndExpand,
                            Aspect = Aspect.AspectFit,
                            Margin = new Thickness(15, 10, 10, 10),
                            Source = benefit.IconImage
                        };

                        var imageCheck = new Xamarin.Forms.Image
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            Aspect = Aspect.AspectFit,
                            WidthRequest = 80,
                            HeightRequest = 80,
                            Margin = new Thickness(5, 0, 0, 0),
                            Source = config.EnableCircleImage ? "circle_white.png" : "",


                        };

                        Button button = new Button
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            BackgroundColor = Color.White,
                            Margin = new Thickness(0, 0, 0, -4),
                            Opacity = 1,
                            CornerRadius = (int)BaseThemeManager.Size10D,


                        };

                        RoundedCornerView roundedCornerView = new RoundedCornerView
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            BorderWidth = 1,
                            BackGroundColor = ViewModel.FrameBackgroundColor,
                            RoundedCornerRadius = BaseThemeManager.Size10D,
                            WidthRequest = 120,
                            HeightRequest = 120,
                            BorderColor = ViewModel.NavigationBarBackground,
                        };


                        Grid grid = new Grid
                        {
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            RowSpacing = 5,
                            ColumnSpacing = 5,
                            BackgroundColor = ViewModel.BenefitCellColor,
                            ColumnDefinitions = {
                            new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                            new ColumnDefinition { Width = new GridLength(1, GridUnitType.Auto) },
                        },

                            RowDefinitions = {
                            new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                            new RowDefinition { Height = new GridLength(1, GridUnitType.Star) },
                            new RowDefinition { Height = new GridLength(1, GridUnitType.Auto) },
                        },
                        };


                        roundedCornerView.Children.Add(grid);
                        grid.Children.Add(imageCheck, 0, 0);
                        Grid.SetRowSpan(imageCheck, 2);
                        Grid.SetColumnSpan(imageCheck, 1);
                        grid.Children.Add(cachedImage, 0, 0);
                        Grid.SetRowSpan(cachedImage, 2);
                        Grid.SetColumnSpan(cachedImage, 1);
                        grid.Children.Add(_textLink, 0, 2);
                        Grid.SetRowSpan(_textLink, 1);
                        Grid.SetColumnSpan(_textLink, 2);
                        grid.Children.Add(labelStackText, 1, 1);
                        Grid.SetRowSpan(labelStackText, 1);
                        Grid.SetColumnSpan(labelStackText, 1);
                        grid.Children.Add(labelQtyText, 1, 0);
                        Grid.SetRowSpan(labelQtyText, 1);
                        Grid.SetColumnSpan(labelQtyText, 1);

                        button.IsEnabled = false;

                        // Same Android-only reordering as in the current sections.
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            if (Device.RuntimePlatform == Device.Android)
                            {
                                grid.LowerChild(cachedImage);
                                grid.RaiseChild(_textLink);
                            }
                        });

                        var stackL = new StackLayout
                        {
                            WidthRequest = 120,
                            HeightRequest = 120,
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            Padding = new Thickness(0, 0),
                            Spacing = 0,
                        };


                        stackL.Children.Add(roundedCornerView);

                        var tapGestureRecognizer = new TapGestureRecognizer();
                        tapGestureRecognizer.CommandParameter = benefit;
                        // Same tap handling as the remaining tiles: the benefit carried by the
                        // tapped tile's parameter is passed to BenefitSelectedWithParameterCommand
                        // of the ViewModel current at tap time.
                        tapGestureRecognizer.Tapped += (sender, e) =>
                        {
                            var tappedBenefit = (MobileBenefit)((TappedEventArgs)e).Parameter;
                            ViewModel.BenefitSelectedWithParameterCommand.Execute(tappedBenefit);
                        };


                        // Same zero-balance dimming as in the remaining section; dimmed future
                        // tiles stay tappable.
                        if (config.EnableZeroRemainingBenefitBalence)
                        {

                            if (benefit.RemainingQuantity.Equals(0))
                            {
                                stackL.Opacity = 0.3;
                            }
                        }

                        stackL.GestureRecognizers.Add(tapGestureRecognizer);


                        layoutF.Children.Add(stackL);

                        if ((layoutF.Children.Count != 0) && (benefits.Count == layoutF.Children.Count))
                        {
                            await Task.Factory.StartNew(() =>
                            {

                            });

                        }
                    }

                    // Reached only with StackLayoutVisibleCurrent unset, so unless the flag
                    // changes during the rebuild the second margin applies, which is a top margin
                    // of 4 on every platform.
                    this.scrollViewF = new ScrollView
                    {
                        VerticalOptions = LayoutOptions.FillAndExpand,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Content = layoutF,
                        Margin = ViewModel.StackLayoutVisibleCurrent ? new Thickness(0, Device.OnPlatform<int>(-7, -7, 0), 0, 0) : new Thickness(0, Device.OnPlatform<int>(4, 4, 4), 0, 0),
                    };


                    if (ViewModel != null)
                    {
                        ViewModel.IsCurrentMonthsBusy = false;
                        ViewModel.IsFutureBenefitsBusy = false;
                    }

                    scrollViewF.Content = layoutF;

                    // Attaches the new future scroll view to BaseLayoutF.
                    this.BaseLayoutF.Children.Add(scrollViewF);
                }
            });
        }


        #endregion Methods
    }


}
