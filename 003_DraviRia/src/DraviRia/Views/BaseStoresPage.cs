/*
 * Stores page: a map and an empty-message label built once. On each appearing the page sets its
 * localized title and hands both controls, the view model's MapStores and the no-stores message to
 * BaseClinicsPage.ShowPlaces.
 */
using Config;
using DraviRia.ViewModels;
using ExtendedViews;
using Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace DraviRia.Views
{
    /// <summary>
    /// Stores: the map with a pin per store, or the no-stores text.
    /// </summary>
    public class BaseStoresPage : BaseGradientContentPage
    {
        readonly Map _map = new Map();
        readonly Label _empty = new Label { HorizontalTextAlignment = TextAlignment.Center };

        public BaseStoresPage(IAppContext appContext) : base(appContext)
        {
            Content = new StackLayout { Padding = 20, Children = { _empty, _map } };
        }

        protected override void OnAppearing()
        {
            Title = BaseConfiguration.TextStores[BaseConfiguration.LangNum];
            // The store list is read again on every appearing, so changes between visits show. The
            // cast needs the binding context to be a BaseStoresPageViewModel.
            BaseClinicsPage.ShowPlaces(_map, _empty, ((BaseStoresPageViewModel)BindingContext).MapStores, BaseMessages.TextNoStoresAvailable);
            base.OnAppearing();
        }
    }
}
