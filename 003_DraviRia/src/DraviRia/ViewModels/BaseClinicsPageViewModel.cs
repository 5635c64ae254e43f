using System.Collections.ObjectModel;
using System.Windows.Input;
using Config;
using Enums;
using Factories;
using Interfaces;
using Services;
using WCCExtensions.Interfaces;
using WCCMobileServiceAgent.Services;
using Xamarin.Forms;

namespace DraviRia.ViewModels
{
    /// <summary>
    /// The clinics map: the clinics as pins, a pin's details, and links to the stores and settings
    /// pages. No operation of the web service finds clinics, so the list stays as the app sets it.
    /// </summary>
    public class BaseClinicsPageViewModel : BaseViewModel
    {
        public BaseClinicsPageViewModel(INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsReport, IAppContext appContext)
            : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsReport, appContext)
        {
        }

        public BaseClinicsPageViewModel()
        {
        }

        public ICommand ShowDetailCommand => new Command<IMapModel>(place => _dialogProvider.DisplayAlert(place.Label, place.Address, BaseConfiguration.TextOK[BaseConfiguration.LangNum]));
        public ICommand BusyCommand => new Command(() => IsBusy = true);
        public ICommand NotBusyCommand => new Command(() => IsBusy = false);
        public ICommand StoresCommand => new Command(() => WCCPush(NavigationType.STORESNAVIGATION));
        public ICommand SettingsCommand => new Command(() => WCCPush(NavigationType.SETTINGSNAVIGATION));
        public ObservableCollection<IMapModel> MapClinics { get; set; } = new ObservableCollection<IMapModel>();
        public decimal SomeAccurateValue { get; set; }
    }
}
