/*
 * Code-behind for a gradient page shown without a navigation bar. Its back press pops the root
 * navigation when no user is signed in, otherwise goes to default menu navigation, and it always
 * reports the press handled.
 */
using DraviRia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Config;
using Extensions;
using static WCCMobileServiceAgent.Services.Service;
using DraviRia.Extensions;
using Interfaces;
using Enums;
using System.Dynamic;
using Factories;
using Autofac;

namespace DraviRia.Views
{
    public partial class BaseAppVersionTrackingDetailsPage : ExtendedViews.BaseGradientContentPage
    {
        public BaseAppVersionTrackingDetailsPage(IAppContext iAppContext) : base(iAppContext)
        {
            InitializeComponent();

            // Hides the bar of any NavigationPage this page is pushed onto.
            NavigationPage.SetHasNavigationBar(this, false);
        }

        protected override bool OnBackButtonPressed()
        {
            if (CurrentUserSingleton.Instance.CurrentUser == null)
                _iAppContext.RootNavigation.PopAsync();
            else
                DefaultMenuNavigation();
            return true;
        }


    }
}
