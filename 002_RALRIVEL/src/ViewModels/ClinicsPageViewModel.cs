/*
 * Backs the clinics page with the shared base view model. It exposes the base's commands, map
 * items and value through explicit implementations of the extension interface, and each one
 * forwards to the base member of the same name. Its push override maps three navigation types to
 * page pushes by base view model type, with IsBusy raised around the await.
 */
using System;
using Enums;
using DraviRia.Extensions;
using Bootstrapping;
using WCCMobileServiceAgent.Services;
using Interfaces;
using Factories;
using Services;
using ViewModels;
using DraviRia.ViewModels;
using System.Collections.ObjectModel;
using WCCExtensions.Interfaces;
using System.Windows.Input;
using Xamarin.Forms;
using Plugin.FirebasePushNotification;

namespace RALRIVEL.ViewModels
{
    public class ClinicsPageViewModel : DraviRia.ViewModels.BaseClinicsPageViewModel, WCCExtensions.Interfaces.IClinicsPageViewModel
    {
        public object GetViewModel()
        {
            return this;
        }

        public ClinicsPageViewModel(INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsreport, IAppContext appContext) : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsreport, appContext)
        {
        }

        public ClinicsPageViewModel() : base()
        {
        }

        public override async void WCCPush(NavigationType type)
        {
            IsBusy = true;

            // Types are matched by comparing their Value fields rather than the instances. A type
            // that matches none of the three pushes nothing and only toggles IsBusy.
            if (type.Value == NavigationType.CLINICSNAVIGATION.Value)
            {
                // Pushes the base clinics view model type, not this subclass.
                await this._navigation.PushAsync<DraviRia.ViewModels.BaseClinicsPageViewModel>();
            }
            else if (type.Value == NavigationType.STORESNAVIGATION.Value)
            {
                await this._navigation.PushAsync<DraviRia.ViewModels.BaseStoresPageViewModel>();
            }
            else if (type.Value == NavigationType.SETTINGSNAVIGATION.Value)
            {
                await this._navigation.PushAsync<DraviRia.ViewModels.BaseSettingsPageViewModel>();
            }

            IsBusy = false;
        }

        /// <summary>
        /// Explicit implementations are reached only through the interface. Each getter and setter
        /// below reads or writes the base member, so both paths share one value.
        /// </summary>
        ICommand WCCExtensions.Interfaces.IClinicsPageViewModel.ShowDetailCommand
        {
            get
            {
                return base.ShowDetailCommand;
            }
        }

        ICommand WCCExtensions.Interfaces.IClinicsPageViewModel.BusyCommand
        {
            get
            {
                return base.BusyCommand;
            }
        }

        ICommand WCCExtensions.Interfaces.IClinicsPageViewModel.NotBusyCommand
        {
            get
            {
                return base.NotBusyCommand;
            }
        }

        ObservableCollection<IMapModel> WCCExtensions.Interfaces.IClinicsPageViewModel.MapClinics
        {
            get
            {
                return base.MapClinics;
            }

            // The setter writes through to the base, so an assignment made through the interface
            // replaces the base collection.
            set
            {
                base.MapClinics = value;
            }
        }

        decimal WCCExtensions.Interfaces.IClinicsPageViewModel.SomeAccurateValue
        {
            get
            {
                return base.SomeAccurateValue;
            }

            set
            {
                base.SomeAccurateValue = value;
            }
        }
    }
}
