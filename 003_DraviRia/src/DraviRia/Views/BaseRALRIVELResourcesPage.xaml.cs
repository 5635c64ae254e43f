/*
 * Code-behind for a resources page that lists link items with a custom cell, sends taps to the
 * bound view model and handles the back button itself. Each row binds message, tag, link and a
 * hyperlink colour. A selection is cleared at once. Back pops the root navigation when no user is
 * signed in and opens the default menu page otherwise.
 */
using Extensions;
using Interfaces;
using Lottie.Forms;
using ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using DraviRia.Extensions;
using RALRIVEL.ViewModels;
using ExtendedViews;

namespace DraviRia.Views
{
    public partial class BaseRALRIVELResourcesPage : BaseGradientContentPage
    {
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        public BaseRALRIVELResourcesPage(IAppContext iAppContext)
            : base(iAppContext)
        {
            InitializeComponent();
            resourcelist.ItemTemplate = new DataTemplate(() =>
            {
                var cell = new RALRIVELResourceCell();

                cell.SetBinding(RALRIVELResourceCell.TextProperty, "Message");
                cell.SetBinding(RALRIVELResourceCell.DetailProperty, "Tag");
                cell.SetBinding(RALRIVELResourceCell.DetailProperty2,"Link");
                cell.SetBinding(RALRIVELResourceCell.ColorProperty, "ThemeManager.HyperLinkColor");

                return cell;
            });

            resourcelist.HasUnevenRows = true;

            resourcelist.ItemSelected += (sender, e) =>
            {
                // Setting SelectedItem to null raises ItemSelected again, and the null check stops
                // that second call from looping. Clearing the selection leaves the row
                // unhighlighted, so it can be chosen again.
                if (resourcelist.SelectedItem != null)
                {
                    resourcelist.SelectedItem = null;
                }
            };
        }

        // A tapped row goes to the view model's link handler, which stores and opens its link.
        void OnResourceTapped(object sender, ItemTappedEventArgs e)
        {
            ViewModel._resourceClickHandler((RALRIVELResourcesLinkModel)e.Item);
        }

        /// <summary>
        /// Null when the binding context is not this view model type.
        /// </summary>
        public RALRIVELResourcesPageViewModel ViewModel
        {
            get { return BindingContext as RALRIVELResourcesPageViewModel; }
        }

        protected override bool OnBackButtonPressed()
        {
            if (CurrentUserSingleton.Instance.CurrentUser == null)
            {
                _iAppContext.RootNavigation.PopAsync();
            }
            else
            {
                _iAppContext.RootPage.NavigateToMenuPageAsync(_iAppContext.DefaultMenuType);
            }
            // Returning true suppresses the platform's default back action.
            return true;
        }
    }
}
