/*
 * Maps view model types to page types and builds pages from the Autofac container. Register
 * records each pair. Resolve picks the mapped key, resolves the view model and the page, runs the
 * optional state action, and then binds the page to the view model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Xamarin.Forms;

namespace Factories
{
    public interface IViewFactory
    {
        void Register<TViewModel, TView>() where TViewModel : class where TView : Page;
        Page Resolve<TViewModel>(Action<TViewModel> setStateAction = null) where TViewModel : class;
        Page Resolve<TViewModel>(out TViewModel viewModel, Action<TViewModel> setStateAction = null) where TViewModel : class;
    }

    /// <summary>
    /// Maps view models to pages. A view model type with no mapping of its own resolves through the
    /// mapped view model that derives from it, so the app's view models serve the base types.
    /// </summary>
    public class ViewFactory : IViewFactory
    {
        readonly IDictionary<Type, Type> _map = new Dictionary<Type, Type>();
        readonly IComponentContext _componentContext;

        public ViewFactory(IComponentContext componentContext)
        {
            _componentContext = componentContext;
        }

        public void Register<TViewModel, TView>() where TViewModel : class where TView : Page
        {
            // Registering the same view model type again replaces its page type.
            _map[typeof(TViewModel)] = typeof(TView);
        }

        public Page Resolve<TViewModel>(Action<TViewModel> setStateAction = null) where TViewModel : class
        {
            return Resolve(out TViewModel viewModel, setStateAction);
        }

        public Page Resolve<TViewModel>(out TViewModel viewModel, Action<TViewModel> setStateAction = null) where TViewModel : class
        {
            // If no key is assignable to the requested type, First throws
            // InvalidOperationException. If several are assignable, the dictionary's enumeration
            // order decides which one is used.
            var viewModelType = _map.ContainsKey(typeof(TViewModel)) ? typeof(TViewModel)
                : _map.Keys.First(type => typeof(TViewModel).IsAssignableFrom(type));
            viewModel = (TViewModel)_componentContext.Resolve(viewModelType);
            var view = (Page)_componentContext.Resolve(_map[viewModelType]);
            // The state action runs before the binding context is set, so the page's bindings
            // already see that state.
            setStateAction?.Invoke(viewModel);
            view.BindingContext = viewModel;
            return view;
        }
    }
}
