/*
 * Acts as the signed-in shell: a master-detail page whose master is the menu page and whose detail
 * is a NavigationPage wrapping the page for the chosen menu entry. ConfigureDetailPageAsync
 * resolves the menu, routes its selections to NavigateToMenuPageAsync and opens the home page.
 * That method either runs the logout confirmation or swaps the detail, then rebuilds the menu and
 * hides it after a delay. State is shared through IAppContext (RootPage, IsLoggedIn, IsAlertShown)
 * and CurrentUserSingleton.
 */
using System;
using System.Threading.Tasks;
using Enums;
using Extensions;
using Factories;
using Interfaces;
using Config;
using DraviRia.Extensions;
using DraviRia.ViewModels;
using DraviRia.Views;
using Xamarin.Forms;
using Color = Xamarin.Forms.Color;

namespace DraviRia
{
    public class BaseRootPage : MasterDetailPage, IRootPage
    {
        protected IViewFactory _viewFactory;
        protected IDialogProvider _dialogProvider;
        protected IAppContext _AppContext;

        public BaseRootPage(
            IViewFactory viewFactory,
            IDialogProvider dialogueprovider,
            IAppContext appContext)
        {
            _viewFactory = viewFactory;
            _dialogProvider = dialogueprovider;
            _AppContext = appContext;

            
            // Registers this page on the shared app context so other code can reach the root page.
            _AppContext.RootPage = this;

            // On iOS the bar is hidden; on other platforms it stays visible but without a back
            // button.
            if (Device.RuntimePlatform == "iOS")
            {
                 NavigationPage.SetHasNavigationBar(this, false);
            }
            else
            {
                NavigationPage.SetHasNavigationBar(this, true);
                NavigationPage.SetHasBackButton(this, false);
            }
            IsPresented = false;
            // Casts Master to BaseMenuPage, which ConfigureDetailPageAsync sets. Opening shows the
            // menu at once; closing hides it only through DelayMenuHide, one second later.
            IsPresentedChanged += (sender, e) =>
            {
                var menuView = (BaseMenuPage)Master;

                if (!IsPresented)
                {
                    DelayMenuHide();
                }
                else
                {
                    menuView.IsVisible = IsPresented;
                }
                
            };
        }

        /// <summary>
        /// Configure and assign a Detail page to a <see cref="MasterDetailPage"/>
        /// The Detail page is initialized to the dashboard
        /// </summary>
        public async void ConfigureDetailPageAsync()
        {
            Master = _viewFactory.Resolve<BaseMenuPageViewModel>();
            var ThemeManager = DependencyService.Get<IThemeManager>();

            ((BaseMenuPage) Master).Menu.ItemSelected += async (sender, e) =>
            {               
                // Setting SelectedItem to null, as NavigateToMenuPageAsync does, raises
                // ItemSelected with a null item; returning here keeps that from starting another
                // navigation.
                if (e.SelectedItem == null)
                    return;

                var menu = (MenuModel)e.SelectedItem;                
                await NavigateToMenuPageAsync(menu.Type);
            };

            await NavigateToMenuPageAsync(MenuType.HOME);
        }

        public void OnToggleMenu()
        {
            // Flipping IsPresented fires the IsPresentedChanged handler set up in the constructor,
            // which shows the menu or hides it after a delay.
            IsPresented = !IsPresented;
        }

        /// <summary>
        /// Navigates to menu page async.
        /// </summary>
        /// <returns>The to menu page async.</returns>
        /// <param name="menuType">Menu type.</param>
        public async Task NavigateToMenuPageAsync(MenuType menuType)
        {
            GC.Collect();
            var thememanager = DependencyService.Get<IThemeManager>();
            var backgroundColor = thememanager.NavigationBarBackgroundColor;
            var textColor = thememanager.NavigationBarTextColor;
            if (menuType == null)
                return;
            // Runs for every menu type, logout included.
            if (CurrentUserSingleton.Instance.CurrentUser != null)
                CurrentUserSingleton.Instance.CurrentUser.isSetCurrentBenefitDate = false;
            if (menuType == MenuType.LOGOUT)
            {
                IsPresented = false;

                ((BaseMenuPage) Master).Menu.SelectedItem = null;

                // IsAlertShown stops a second logout dialog while one is open. Trace: the user is
                // logged in, the flag is false, and the user taps Yes; IsLoggedIn becomes false,
                // the flag stays true, the detail becomes the home page and the user is cleared.
                if (_AppContext.IsLoggedIn)
                {
                    if (!_AppContext.IsAlertShown)
                    {
                        _AppContext.IsAlertShown = true;
                        var result = await _dialogProvider.DisplayAlert(BaseConfiguration.TextConfirm[BaseConfiguration.LangNum], BaseConfiguration.TextWouldYouLikeToLogout[BaseConfiguration.LangNum], BaseConfiguration.TextYes[BaseConfiguration.LangNum], BaseConfiguration.TextNo[BaseConfiguration.LangNum]);

                        if (result)
                        {
                            _AppContext.IsLoggedIn = false;
                            _AppContext.IsAlertShown = true;
                        }
                        else
                        {
                            _AppContext.IsAlertShown = false;
                            // Tapping No resets the flag and returns before the detail swap and
                            // the user reset below.
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    // When already logged out, no dialog is shown and the flow continues straight
                    // to the reset.
                    _AppContext.IsAlertShown = true;
                }
                // On either logout path that reaches here, the detail becomes a fresh
                // NavigationPage on the home page; each branch below then clears the current user,
                // whatever its login type.
                var navPage = _viewFactory.Resolve<BaseHomePageViewModel>();
                var navigationPage = new NavigationPage(navPage) { BarBackgroundColor = backgroundColor, BarTextColor = textColor };
                navigationPage.BackgroundColor = backgroundColor;
                Detail = navigationPage;

                if (CurrentUserSingleton.Instance.CurrentUser?.UserLoginType == UserLoginType.FACEBOOK)
                {
                    CurrentUserSingleton.Instance.CurrentUser = null;
                }
                else if (CurrentUserSingleton.Instance.CurrentUser?.UserLoginType == UserLoginType.GOOGLE)
                {
                    CurrentUserSingleton.Instance.CurrentUser = null;
                }
                else if (CurrentUserSingleton.Instance.CurrentUser?.UserLoginType == UserLoginType.TWITTER)
                {
                    CurrentUserSingleton.Instance.CurrentUser = null;
                }
                else
                {
                    CurrentUserSingleton.Instance.CurrentUser = null;
                }
            }
            else
            {
                // Each menu type maps to a view model; resolving it yields the paired page,
                // wrapped in a new NavigationPage with the theme's bar colours so the detail gets
                // its own back stack. The previous detail stack is replaced, not kept.
                if (menuType == MenuType.MYAPPOINTMENTS)
                {
                    var myAppointmentsPage = _viewFactory.Resolve<BaseMyAppointmentsPageViewModel>();
                    var navigationPage = new NavigationPage(myAppointmentsPage) { BarBackgroundColor = backgroundColor, BarTextColor = textColor };
                    navigationPage.BackgroundColor = backgroundColor;
                    Detail = navigationPage;
                }
                else if (menuType == MenuType.MYBENEFITS)
                {
                    if (CurrentUserSingleton.Instance.CurrentUser != null)
                    {
                        // Both benefit date flags are cleared before the benefits page is
                        // resolved.
                        CurrentUserSingleton.Instance.CurrentUser.isSetCurrentBenefitDate = false;
                        CurrentUserSingleton.Instance.CurrentUser.isFutureDateSelect = false;
                    }
                    var myBenefitsPage = _viewFactory.Resolve<BaseMyBenefitsPageViewModel>();
                    var navigationPage = new NavigationPage(myBenefitsPage) { BarBackgroundColor = backgroundColor, BarTextColor = textColor };
                    navigationPage.BackgroundColor = backgroundColor;
                    Detail = navigationPage;
                }
                else if (menuType == MenuType.CLINICS)
                {
                    var navPage = _viewFactory.Resolve<BaseClinicsPageViewModel>();
                    var navigationPage = new NavigationPage(navPage) { BarBackgroundColor = backgroundColor, BarTextColor = textColor };
                    navigationPage.BackgroundColor = backgroundColor;

                    Detail = navigationPage;
                }
                else if (menuType == MenuType.NOTIFICATIONS)
                {
                    var navPage = _viewFactory.Resolve<BaseBroadcastMessagesPageViewModel>();
                    var navigationPage = new NavigationPage(navPage) { BarBackgroundColor = backgroundColor, BarTextColor = textColor };
                    navigationPage.BackgroundColor = backgroundColor;
                    Detail = navigationPage;
                }
                else if (menuType == MenuType.CHANGEPASSWORD)
                {
                    var navPage = _viewFactory.Resolve<BaseChangePasswordPageViewModel>();
                    var navigationPage = new NavigationPage(navPage) { BarBackgroundColor = backgroundColor, BarTextColor = textColor };
                    navigationPage.BackgroundColor = backgroundColor;
                    Detail = navigationPage;
                }
                else if (menuType == MenuType.STORES)
                {
                    var navPage = _viewFactory.Resolve<BaseStoresPageViewModel>();
                    var navigationPage = new NavigationPage(navPage) { BarBackgroundColor = backgroundColor, BarTextColor = textColor };
                    navigationPage.BackgroundColor = backgroundColor;
                    Detail = navigationPage;
                }
                else if (menuType == MenuType.UPC)
                {
                    var navPage = _viewFactory.Resolve<BaseUPCScanPageViewModel>();
                    var navigationPage = new NavigationPage(navPage) { BarBackgroundColor = backgroundColor, BarTextColor = textColor };
                    navigationPage.BackgroundColor = backgroundColor;
                    Detail = navigationPage;
                }
                else if (menuType == MenuType.UPCCamera)
                {
                    var page = _viewFactory.Resolve<BaseCustomUPCOverlayPageViewModel>();
                    var navigationPage = new NavigationPage(page){ BarBackgroundColor = backgroundColor, BarTextColor = textColor };
                    navigationPage.BackgroundColor = backgroundColor;
                    Detail = navigationPage;
                }
                else if (menuType == MenuType.WICRESOURCES)
                {
                    var page = _viewFactory.Resolve<BaseRALRIVELResourcesPageViewModel>();
                    var navigationPage = new NavigationPage(page){ BarBackgroundColor = backgroundColor, BarTextColor = textColor };
                    navigationPage.BackgroundColor = backgroundColor;
                    Detail = navigationPage;
                }
                else
                {
                    // Any other type, HOME included, lands on the home page.
                    var homepage = _viewFactory.Resolve<BaseHomePageViewModel>();
                    var navigationPage = new NavigationPage(homepage) { BarBackgroundColor = backgroundColor, BarTextColor = textColor };
                    navigationPage.BackgroundColor = backgroundColor;
                    Detail = navigationPage;
                }
                // After the swap the menu is closed and resolved again, and its selection is
                // cleared so picking the same entry next time raises ItemSelected again.
                IsPresented = false;
                Master = _viewFactory.Resolve<BaseMenuPageViewModel>();
                ((BaseMenuPage)Master).Menu.SelectedItem = null;

                // Called directly as well, because when IsPresented was already false the
                // assignment above raises no change event and the handler would not hide the
                // master.
                DelayMenuHide();
            }
        }

        /// <summary>
        /// Waits one second and hides the master only if the menu is still closed. Example: the
        /// menu closes at 0 s and reopens at 0.5 s, so at 1 s IsPresented is true and the menu
        /// stays visible.
        /// </summary>
        protected async void DelayMenuHide()
        {
            await Task.Delay(1000);

            if (!IsPresented)
            {             
                Master.IsVisible = false;
            }
        }
    }
}
