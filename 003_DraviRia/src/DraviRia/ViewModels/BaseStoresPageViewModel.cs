using System.Collections.ObjectModel;
using Factories;
using Interfaces;
using Services;
using WCCExtensions.Interfaces;
using WCCMobileServiceAgent.Services;

namespace DraviRia.ViewModels
{
    /// <summary>
    /// The stores map. No operation of the web service finds stores, so the list stays as the app
    /// sets it.
    /// </summary>
    public class BaseStoresPageViewModel : BaseViewModel
    {
        public BaseStoresPageViewModel(INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsReport, IAppContext appContext)
            : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsReport, appContext)
        {
        }

        public BaseStoresPageViewModel()
        {
        }

        public ObservableCollection<IMapModel> MapStores { get; set; } = new ObservableCollection<IMapModel>();
    }
}
