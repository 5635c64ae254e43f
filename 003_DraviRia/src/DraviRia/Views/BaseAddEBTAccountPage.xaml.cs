/*
 * Code-behind for a gradient page that loads its XAML layout. Its back press pops the root
 * navigation stack when no user is signed in, otherwise returns to default menu navigation.
 */
using Bootstrapping;
using Config;
using Extensions;
using Factories;
using Interfaces;
using DraviRia.Extensions;
using DraviRia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static WCCMobileServiceAgent.Services.Service;

namespace DraviRia.Views
{
    public partial class BaseAddEBTAccountPage : ExtendedViews.BaseGradientContentPage
    {
        #region Constructor
        public BaseAddEBTAccountPage(IAppContext appContext) : base(appContext)
        {
            InitializeComponent();
        }

        protected override bool OnBackButtonPressed()
        {
            if (CurrentUserSingleton.Instance.CurrentUser == null)
                _iAppContext.RootNavigation.PopAsync();
            else
                DefaultMenuNavigation();
            // Returning true stops the platform's own back handling.
            return true;
        }
        #endregion

        /// <summary>
        /// Null when the binding context is not this view model type.
        /// </summary>
        public BaseAddEBTAccountPageViewModel ViewModel => BindingContext as BaseAddEBTAccountPageViewModel;
    }
}
