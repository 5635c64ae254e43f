/*
 * Declares a navigator and implements it. A push resolves a page for the view model type through
 * the view factory and pushes it; pops act on the navigation stack of the page that a supplied
 * function returns.
 */
using System;
using System.Threading.Tasks;
using Factories;
using Xamarin.Forms;

namespace Services
{
    public interface INavigator
    {
        Task<TViewModel> PushAsync<TViewModel>(Action<TViewModel> setStateAction = null) where TViewModel : class;
        Task PopAsync();
        Task PopModalAsync();
    }

    /// <summary>
    /// Pushes the page of a view model onto the navigation of the page now shown.
    /// </summary>
    public class Navigator : INavigator
    {
        readonly Func<Page> _currentPage;
        readonly IViewFactory _viewFactory;

        public Navigator(Func<Page> currentPage, IViewFactory viewFactory)
        {
            _currentPage = currentPage;
            _viewFactory = viewFactory;
        }

        /// <summary>
        /// Re-evaluated on every access, so each push or pop uses the page shown at call time.
        /// </summary>
        INavigation Navigation => _currentPage().Navigation;

        public async Task<TViewModel> PushAsync<TViewModel>(Action<TViewModel> setStateAction = null) where TViewModel : class
        {
            // The factory fills viewModel through the out parameter and receives setStateAction;
            // the view model is returned only after the push completes.
            var view = _viewFactory.Resolve(out TViewModel viewModel, setStateAction);
            await Navigation.PushAsync(view);
            return viewModel;
        }

        public async Task PopAsync()
        {
            await Navigation.PopAsync();
        }

        public async Task PopModalAsync()
        {
            await Navigation.PopModalAsync();
        }
    }
}
