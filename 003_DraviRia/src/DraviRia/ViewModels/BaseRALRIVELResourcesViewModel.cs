/*
 * A view model for a resource links page whose titles and links come from local configuration, not
 * from a web service. PopulateResourceLinks takes one title and link per row for the current
 * language and wraps them in a ResourceLinkItemList bound as Items2. Tapping a link goes through
 * _resourceClickHandler, which records the link and title in CurrentUserSingleton and opens the
 * link. Loading starts only when a "Refresh" message arrives, and a "Cleanup" message empties the
 * list. The help desk texts and the call command work as on the grouped resources page.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Input;
using Extensions;
using Newtonsoft.Json;
using Config;
using Enums;
using DraviRia.Extensions;
using Services;
using WCCMobileServiceAgent.Models;
using WCCMobileServiceAgent.Services;
using Xamarin.Forms;

namespace DraviRia.ViewModels
{
    public class BaseRALRIVELResourcesPageViewModel : BaseViewModel
    {
        #region Declarations and properties

        /// <summary>
        /// Set in the constructor to OnResourceLinkCommand; this is the path by which a tapped link
        /// reaches the view model.
        /// </summary>
        public Action<RALRIVELResourcesLinkModel> _resourceClickHandler { get; set; }
        bool _isNotEmpty;
        ResourceLinkItemList _items;

        public string TexteRALRIVELCustomerService => DependencyService.Get<Interfaces.IConfiguration>().GetTexteRALRIVELCustomerService()[BaseConfiguration.LangNum];
        public string TextPelralixeRALRIVELServicesHelpdesk => DependencyService.Get<Interfaces.IConfiguration>().GetTextPelralixeRALRIVELServicesHelpdesk()[BaseConfiguration.LangNum];
        public string TextPhone => BaseConfiguration.TextPhone[BaseConfiguration.LangNum] + ": " + DependencyService.Get<Interfaces.IConfiguration>().GetHelpDeskPhone()[BaseConfiguration.LangNum];
        public string TextEmail => BaseConfiguration.TextEmail[BaseConfiguration.LangNum] + ": " + DependencyService.Get<Interfaces.IConfiguration>().GetHelpDeskEmail()[BaseConfiguration.LangNum];
        public string TextForeRALRIVELTransactionDisputes => BaseConfiguration.TextForeRALRIVELTransactionDisputes[BaseConfiguration.LangNum];
        public string Textcall => BaseConfiguration.TextCall[BaseConfiguration.LangNum] + " " + DependencyService.Get<Interfaces.IConfiguration>().GetHelpDeskPhone()[BaseConfiguration.LangNum];

        public string TextThisinstitutionisanequalopportunityprovider => DependencyService.Get<Interfaces.IConfiguration>().GetThisinstitutionisanequalopportunityprovider()[BaseConfiguration.LangNum];
        
        public bool ShowThisinstitutionisanequalopportunityprovider => DependencyService.Get<Interfaces.IConfiguration>().GetThisinstitutionisanequalopportunityprovider()[BaseConfiguration.LangNum].Equals("") == false;

        public bool IsNotEmpty
        {
            get => _isNotEmpty;
            set
            {
                _isNotEmpty = value;
                OnPropertyChanged(nameof(IsNotEmpty));
            }
        }

        public ResourceLinkItemList Items2
        {
            get => _items;
            set
            {
                _items = value;
                OnPropertyChanged(nameof(Items2));
            }
        }

        #endregion

        #region Construction and setup

        public BaseRALRIVELResourcesPageViewModel(INavigator navigator, IService service,Interfaces.IDialogProvider dialogProvider, Factories.IViewFactory viewFactory, Interfaces.IThemeManager themeManager, WCCExtensions.Interfaces.IAnalyticsReport analyticsreport, Interfaces.IAppContext appContext)
            : base(navigator, service, dialogProvider, viewFactory, themeManager,analyticsreport,appContext)
        {
            // IsBusy stays true after construction until a refresh runs PopulateResourceLinks,
            // which sets it back to false.
            IsBusy = true;
            Title = BaseConfiguration.TextRALRIVELResourceLinks[BaseConfiguration.LangNum];

            _resourceClickHandler = OnResourceLinkCommand;
            MessagingCenter.Subscribe<string, string>("Refresh", "RALRIVELResourcesPage", (sender, arg) =>
            {
                refresh();

            });

            MessagingCenter.Subscribe<string, string>("Cleanup", "RALRIVELResourcesPageCleanup", (sender, arg) =>
            {
                cleanup();
            });
        }

        /// <summary>
        /// Hides the base cleanup with new, and the cleanup message handler calls this version. It
        /// empties the collection and then sets Items2.Items to null; Items2 itself stays set until
        /// the next PopulateResourceLinks replaces it.
        /// </summary>
        protected new void cleanup()
        {
            if (Items2 != null && Items2.Items!=null)
            {
                Items2.Items.Clear();
                Items2.Items = null;
            }
        }
        public BaseRALRIVELResourcesPageViewModel() { }

        // refresh on tab clicked or from menu refresh button
        public override void refresh()
        {
            FaTitle = BaseConfiguration.TextRALRIVELResourceLinks[0];

            base.refresh();

            // update titles with language
            Title = BaseConfiguration.TextRALRIVELResourceLinks[BaseConfiguration.LangNum];

            // Set before the synchronous load; PopulateResourceLinks clears it at its end.
            IsBusy = true;

            OnPropertyChanged("TexteRALRIVELCustomerService");
            OnPropertyChanged("TextPelralixeRALRIVELServicesHelpdesk");
            OnPropertyChanged("TextPhone");
            OnPropertyChanged("TextEmail");
            OnPropertyChanged("TextForeRALRIVELTransactionDisputes");
            OnPropertyChanged("Textcall");
            OnPropertyChanged("TextThisinstitutionisanequalopportunityprovider");
            OnPropertyChanged("ShowThisinstitutionisanequalopportunityprovider");

            PopulateResourceLinks();

        }

        /// <summary>
        /// Stores the link and title in CurrentUserSingleton before opening the link, so other code
        /// can read the selection. An empty or null link is stored but not opened.
        /// </summary>
        private async void OnResourceLinkCommand(RALRIVELResourcesLinkModel ralriVelResourcesLinkModel)
        {
            _iAnalyticsReport.LogMethodEvent(BaseConfiguration.TextRALRIVELResourceLinks[0], "OnResourceLinkCommand");

            CurrentUserSingleton.selectedResourceLink = ralriVelResourcesLinkModel.Link;
            CurrentUserSingleton.selectedResourceTitle = ralriVelResourcesLinkModel.Message;

            var configurations = DependencyService.Get<Interfaces.IConfiguration>();

            if (string.IsNullOrEmpty(ralriVelResourcesLinkModel.Link) == false)
            {
                // The link is passed unchanged to OpenLinkWithFallbackAsync whether or not it
                // contains "//".
                if (!Regex.IsMatch(ralriVelResourcesLinkModel.Link.ToLower(), "//"))
                {
                    var _helper = DependencyService.Get<Interfaces.IHelper>();
                    await OpenLinkWithFallbackAsync(ralriVelResourcesLinkModel.Link);
                }
                else
                {
                    await OpenLinkWithFallbackAsync(ralriVelResourcesLinkModel.Link);
                }

            }

        }

        /// <summary>
        /// Builds a new list on every call, replacing Items2 instead of clearing the old list.
        /// </summary>
        public void PopulateResourceLinks()
        {
            var configurations = DependencyService.Get<Interfaces.IConfiguration>();

            // Get one link per title, based on language setting
            int length = configurations.GetResourcesTitles().Length / BaseConfiguration.LangList.Length;
            // Each row i of the two-dimensional title and link tables becomes one model, with i as
            // its second constructor argument. Example: a 6-by-2 title table has Length 12; with 2
            // languages, length = 12 / 2 = 6 models.
            RALRIVELResourcesLinkModel[] resourceLinks = new RALRIVELResourcesLinkModel[length];
            for (int i = 0; i < length; i++)
            {
                resourceLinks[i] = new RALRIVELResourcesLinkModel(configurations.GetResourcesTitles()[i, BaseConfiguration.LangNum], i.ToString(), configurations.GetResourcesLinks()[i, BaseConfiguration.LangNum]);

            }


            if (resourceLinks != null)
            {
                var resourceLinkList = resourceLinks.OfType<RALRIVELResourcesLinkModel>().ToList();


                Items2 = new ResourceLinkItemList(resourceLinkList);
                // IsNotEmpty is only ever set to true here; when there are no rows, it keeps its
                // previous value.
                if (Items2.Items.Count > 0)
                    IsNotEmpty = true;
            }
            IsBusy = false;

        }
        /// <summary>
        /// Shows the base _error message once with retry and cancel buttons, then clears it, so the
        /// same error is not shown twice.
        /// </summary>
        async void ShowError()
        {
            // Dismiss if no error to show
            if (_error == null)
                return;

            await _dialogProvider.DisplayAlert(_error.Message, "", BaseConfiguration.TextTryAgain[BaseConfiguration.LangNum], BaseConfiguration.TextCancel[BaseConfiguration.LangNum]);
            _error = null;
        }

        #endregion

        public ICommand CallCommand
        {
            get
            {
                return new Command(() =>
                {
                    var configurations = DependencyService.Get<Interfaces.IConfiguration>();
                    OnCallCommandPress(configurations.GetHelpDeskPhone()[BaseConfiguration.LangNum]);
                });
            }
        }

        protected void OnCallCommandPress(string phone)
        {
            _iAnalyticsReport.LogMethodEvent(BaseConfiguration.TextRALRIVELResourceLinks[0], "OnCallCommandPress");

            var _helper = DependencyService.Get<Interfaces.IHelper>();
            _helper?.Dial(phone);
        }

        /// <summary>
        /// Only sets IsBusy to true; nothing in this command clears it.
        /// </summary>
        public ICommand ActivityCommand
        {
            get
            {
                return new Command( () =>
                {
                    IsBusy = true;
                   
                });
            }
        }
    }

    /// <summary>
    /// Holds link models in an observable collection and raises PropertyChanged when Items is
    /// replaced, including when cleanup sets it to null.
    /// </summary>
    public class ResourceLinkItemList : INotifyPropertyChanged
    {
        public ObservableCollection<RALRIVELResourcesLinkModel> _items;

        public event PropertyChangedEventHandler PropertyChanged;

        public ObservableCollection<RALRIVELResourcesLinkModel> Items
        {
            get => _items;
            set
            {
                _items = value;
                OnPropertyChanged(nameof(Items));
            }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged == null)
                return;

            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Copies itemList in order; a null itemList throws in the foreach.
        /// </summary>
        public ResourceLinkItemList(List<RALRIVELResourcesLinkModel> itemList)
        {
            Items = new ObservableCollection<RALRIVELResourcesLinkModel>();
            foreach (RALRIVELResourcesLinkModel rv in itemList)
                Items.Add(rv);
        }
    }
}
