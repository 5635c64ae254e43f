using System.Windows.Input;
using DraviRia.Extensions;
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
    /// The scanner: a stored code opens the UPC result, cancel leaves the scanner.
    /// </summary>
    public class BaseCustomUPCOverlayPageViewModel : BaseViewModel
    {
        public BaseCustomUPCOverlayPageViewModel(INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsReport, IAppContext appContext)
            : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsReport, appContext)
        {
        }

        public BaseCustomUPCOverlayPageViewModel()
        {
        }

        /// <summary>
        /// Before login the scanner was pushed on the login navigation and is popped; otherwise the
        /// section the scanner was opened from (CurrentUser.MenuTypePriorToCamera) is shown again.
        /// </summary>
        public ICommand CancelCommand => new Command(async () =>
        {
            if (_iAppContext.IsLoggedIn)
                await _iAppContext.RootPage.NavigateToMenuPageAsync(CurrentUserSingleton.Instance.CurrentUser.MenuTypePriorToCamera);
            else
                await _navigation.PopAsync();
        });

        public ICommand ScanCompletedCommand => new Command(() => WCCPush(NavigationType.UPCSCANNAVIGATION));
    }
}
