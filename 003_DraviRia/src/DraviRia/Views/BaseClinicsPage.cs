using System.Collections.Generic;
using Config;
using DraviRia.Extensions;
using DraviRia.ViewModels;
using ExtendedViews;
using Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace DraviRia.Views
{
    /// <summary>
    /// Clinics: the map with a pin per clinic, or the no-clinics text, and links to stores and
    /// settings.
    /// </summary>
    public class BaseClinicsPage : BaseGradientContentPage
    {
        readonly Map _map = new Map();
        readonly Label _empty = new Label { HorizontalTextAlignment = TextAlignment.Center };
        readonly Button _stores = new Button();
        readonly Button _settings = new Button();

        public BaseClinicsPage(IAppContext appContext) : base(appContext)
        {
            _stores.SetBinding(Button.CommandProperty, "StoresCommand");
            _settings.SetBinding(Button.CommandProperty, "SettingsCommand");
            Content = new StackLayout { Padding = 20, Children = { _empty, _map, _stores, _settings } };
        }

        protected override void OnAppearing()
        {
            int lang = BaseConfiguration.LangNum;
            Title = BaseConfiguration.TextClinics[lang];
            _stores.Text = BaseConfiguration.TextStores[lang];
            _settings.Text = BaseConfiguration.TextSettings[lang];
            ShowPlaces(_map, _empty, ((BaseClinicsPageViewModel)BindingContext).MapClinics, BaseMessages.TextNoClinicsAvailable);
            base.OnAppearing();
        }

        /// <summary>
        /// Centres the map on the user's location, puts a pin on it for each place, and shows the
        /// empty text when there is none.
        /// </summary>
        internal static void ShowPlaces(Map map, Label empty, IEnumerable<IMapModel> places, string[] emptyText)
        {
            map.MoveToRegion(MapSpan.FromCenterAndRadius(CurrentUserSingleton.CurrentLocation, Distance.FromMiles(5)));
            map.Pins.Clear();
            foreach (var place in places)
                map.Pins.Add(new Pin { Position = place.Position, Label = place.Label, Address = place.Address });
            empty.Text = map.Pins.Count == 0 ? emptyText[BaseConfiguration.LangNum] : null;
        }
    }
}
