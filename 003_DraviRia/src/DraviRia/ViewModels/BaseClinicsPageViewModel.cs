using System.Collections.ObjectModel;
using System.Windows.Input;
using Factories;
using Interfaces;
using Services;
using WCCExtensions.Interfaces;
using WCCMobileServiceAgent.Services;
using Xamarin.Forms;

namespace DraviRia.ViewModels
{
    public class BaseClinicsPageViewModel : BaseViewModel
    {
        public BaseClinicsPageViewModel(INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsReport, IAppContext appContext)
            : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsReport, appContext)
        {
        }

        public BaseClinicsPageViewModel()
        {
        }

        public ICommand ShowDetailCommand { get; }
        public ICommand BusyCommand => new Command(() => IsBusy = true);
        public ICommand NotBusyCommand => new Command(() => IsBusy = false);
        public ObservableCollection<IMapModel> MapClinics { get; set; } = new ObservableCollection<IMapModel>();
        public decimal SomeAccurateValue { get; set; }
    }
}
