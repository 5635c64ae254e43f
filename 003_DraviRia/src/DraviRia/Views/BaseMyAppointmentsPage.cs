/*
 * Builds the appointments page in code from two helpers: Bound makes a label bound to one path,
 * and Tappable makes an icon row that runs a bound command when tapped. One scroll view holds two
 * blocks. The no-appointments label shows when ShowDefaultMessage is true, and the
 * next-appointment block shows when IsNotEmpty is true; the view model sets both flags. The list
 * rows come from Row. While the page is visible it listens to the view model's static OnLoadPage
 * event and scrolls back to the top on each load.
 */
using Config;
using DraviRia.ViewModels;
using ExtendedViews;
using Interfaces;
using Xamarin.Forms;

namespace DraviRia.Views
{
    /// <summary>
    /// Appointments: the next appointment's clinic, address (tap for directions), phone (tap to
    /// call), date and method (a video appointment's text opens the portal), the documents to
    /// bring, and every appointment marked past or upcoming; or the no-appointments text.
    /// </summary>
    public class BaseMyAppointmentsPage : BaseGradientContentPage
    {
        readonly ScrollView _scroll = new ScrollView();

        public BaseMyAppointmentsPage(IAppContext appContext) : base(appContext)
        {
            this.SetBinding(TitleProperty, "Title");
            var method = Tappable("TeleVideoCallCommand", "AppointmentMethodIcon", Bound("AppointmentMethodText"));
            // Children[1] is the method text label, because Tappable always puts the icon at index
            // 0 and appends the passed views after it.
            method.Children[1].SetBinding(Label.TextColorProperty, "AppointmentMethodTextColor");
            method.SetBinding(IsVisibleProperty, "IsAppointMethodVisible");
            var docs = new StackLayout { Children = { Bound("TextPleaseRememberToBring"), Bound("DocsToBring") } };
            docs.SetBinding(IsVisibleProperty, "EnableWhatToBrindDocsInfo");
            // HasUnevenRows lets each cell take the height of its four stacked labels instead of
            // one fixed row height.
            var list = new ListView { HasUnevenRows = true, ItemTemplate = new DataTemplate(Row) };
            // The nested path means the list follows the Items collection inside FutureItems, not
            // FutureItems itself.
            list.SetBinding(ListView.ItemsSourceProperty, "FutureItems.Items");
            var next = new StackLayout
            {
                Children =
                {
                    Bound("TextNextAppointment"), Bound("ClinicName"),
                    Tappable("MapCommand", "MapIcon", Bound("ClinicAddress1"), Bound("ClinicAddress2")),
                    Tappable("CallCommand", "CallIcon", Bound("ClinicPhoneNumber")),
                    Bound("AppointmentDate"), method, docs, list
                }
            };
            next.SetBinding(IsVisibleProperty, "IsNotEmpty");
            var none = Bound("TextYouDontHaveAnyAppointmentsAvailable");
            none.SetBinding(IsVisibleProperty, "ShowDefaultMessage");
            _scroll.Content = new StackLayout { Padding = 20, Children = { none, next } };
            Content = _scroll;
        }

        static Label Bound(string path)
        {
            var label = new Label();
            label.SetBinding(Label.TextProperty, path);
            return label;
        }

        /// <summary>
        /// The row holds the image first and then the views in the order given. The tap recognizer
        /// sits on the whole row, so tapping the icon or any of its text runs the command. The
        /// command path resolves against the row's inherited binding context.
        /// </summary>
        static StackLayout Tappable(string command, string icon, params View[] views)
        {
            var image = new Image { HeightRequest = 24 };
            image.SetBinding(Image.SourceProperty, icon);
            var row = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { image } };
            foreach (var view in views)
                row.Children.Add(view);
            var tap = new TapGestureRecognizer();
            tap.SetBinding(TapGestureRecognizer.CommandProperty, command);
            row.GestureRecognizers.Add(tap);
            return row;
        }

        /// <summary>
        /// DataTemplate calls this once for each cell. The marker starts with the upcoming text,
        /// and the trigger switches it to the past text only when PastApp equals "P"; any other
        /// value, null included, keeps upcoming. The language is read when the cell is made.
        /// </summary>
        static Cell Row()
        {
            int lang = BaseConfiguration.LangNum;
            var marker = new Label { Text = BaseConfiguration.TextUpcomingAppointment[lang] };
            marker.Triggers.Add(new DataTrigger(typeof(Label))
            {
                Binding = new Binding("PastApp"),
                Value = "P",
                Setters = { new Setter { Property = Label.TextProperty, Value = BaseConfiguration.TextPastAppointment[lang] } }
            });
            return new ViewCell { View = new StackLayout { Children = { Bound("AppointmentDate"), Bound("ClientName"), Bound("Clinic"), marker } } };
        }

        /// <summary>
        /// Each load of the appointments starts at the top of the page.
        /// </summary>
        void OnLoadPage(bool isRALRIVEL)
        {
            _scroll.ScrollToAsync(0, 0, false);
        }

        protected override void OnAppearing()
        {
            // Removing before adding keeps exactly one subscription, even if OnAppearing runs
            // twice with no OnDisappearing between. The event is static, so each extra handler
            // would also keep a reference to this page.
            BaseMyAppointmentsPageViewModel.OnLoadPage -= OnLoadPage;
            BaseMyAppointmentsPageViewModel.OnLoadPage += OnLoadPage;
            base.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            // Detaching here stops a hidden page from scrolling and lets the static event release
            // it.
            BaseMyAppointmentsPageViewModel.OnLoadPage -= OnLoadPage;
            base.OnDisappearing();
        }
    }
}
