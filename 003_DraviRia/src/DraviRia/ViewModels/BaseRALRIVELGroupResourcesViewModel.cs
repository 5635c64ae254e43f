/*
 * A view model for a resource links page. It loads groups of links from a web service, lists each
 * group, and lets the user expand one group at a time. It also exposes localized help desk and
 * vendor texts, and commands to dial those numbers. Other code drives reloads and teardown through
 * the "Refresh" and "Cleanup" messages. Each reload goes through GetResourceLinks, which calls the
 * base ProcessWebServiceRequest, which in turn calls AppendPayLoad for the request parameters. The
 * first link of the sorted groups is stored in CurrentUserSingleton.selectedResourceLink, where
 * ExternalLinkCommand reads it. GroupResourceLinkItemList wraps a list of group view models in an
 * observable collection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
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
    public class BaseRALRIVELGroupResourcesPageViewModel : BaseViewModel
    {
        #region Declarations and properties

        public object GetViewModel()
        {
            return this;
        }

        public Action<ResourceLinksModel> _resourceClickHandler { get; set; }
        bool _isNotEmpty;
        GroupResourceLinkItemList _items;
        ObservableCollection<ResourceGroupViewModel> items;
        string _userToken;
        GridLength _listViewWidth;
        public bool isExpanded = false;


        public ObservableCollection<ResourceGroupViewModel> Items
        {
            get { return items; }
            set { SetProperty(ref items, value); }
        }

        /// <summary>
        /// Each localized text property is computed on every read, using the current
        /// BaseConfiguration.LangNum, and the configuration service is fetched again each time.
        /// That is why refresh raises PropertyChanged for them by name after a language change.
        /// </summary>
        public string TextClickHereToExpand => BaseConfiguration.TextClickHereToExpand[BaseConfiguration.LangNum];
        public string TexteRALRIVELCustomerService => DependencyService.Get<Interfaces.IConfiguration>().GetTexteRALRIVELCustomerService()[BaseConfiguration.LangNum];
        public string TextPelralixeRALRIVELServicesHelpdesk => DependencyService.Get<Interfaces.IConfiguration>().GetTextPelralixeRALRIVELServicesHelpdesk()[BaseConfiguration.LangNum];
        public string TextPhone => BaseConfiguration.TextPhone[BaseConfiguration.LangNum] + ": " + DependencyService.Get<Interfaces.IConfiguration>().GetHelpDeskPhone()[BaseConfiguration.LangNum];
        public string TextEmail => BaseConfiguration.TextEmail[BaseConfiguration.LangNum] + ": " + DependencyService.Get<Interfaces.IConfiguration>().GetHelpDeskEmail()[BaseConfiguration.LangNum];
        public string TextForeRALRIVELTransactionDisputes => BaseConfiguration.TextForeRALRIVELTransactionDisputes[BaseConfiguration.LangNum];
        public string Textcall => BaseConfiguration.TextCall[BaseConfiguration.LangNum] + " " + DependencyService.Get<Interfaces.IConfiguration>().GetHelpDeskPhone()[BaseConfiguration.LangNum];
        
        public string TextThisinstitutionisanequalopportunityprovider => DependencyService.Get<Interfaces.IConfiguration>().GetThisinstitutionisanequalopportunityprovider()[BaseConfiguration.LangNum];
        public string TextVendorPhone => BaseConfiguration.TextVendorPhone[BaseConfiguration.LangNum] + ": " + DependencyService.Get<Interfaces.IConfiguration>().GetVendorHotLine()[BaseConfiguration.LangNum];

        /// <summary>
        /// True when the text for the current language is not the empty string. The view uses it to
        /// hide the line when a language has no such text.
        /// </summary>
        public bool ShowThisinstitutionisanequalopportunityprovider => DependencyService.Get<Interfaces.IConfiguration>().GetThisinstitutionisanequalopportunityprovider()[BaseConfiguration.LangNum].Equals("")==false;

        public bool ShowVendorPhone => DependencyService.Get<Interfaces.IConfiguration>().GetVendorHotLine()[BaseConfiguration.LangNum].Equals("") == false;

        public bool IsNotEmpty
        {
            get => _isNotEmpty;
            set
            {
                _isNotEmpty = value;
                OnPropertyChanged(nameof(IsNotEmpty));
            }
        }

        public GroupResourceLinkItemList Items2
        {
            get => _items;
            set
            {
                _items = value;
                OnPropertyChanged(nameof(Items2));
            }
        }

        public string UserToken
        {
            get => _userToken;
            set
            {
                _userToken = value;
                OnPropertyChanged(nameof(UserToken));
            }
        }

        /// <summary>
        /// Set once in the constructor from the device width.
        /// </summary>
        public GridLength ListViewWidth
        {
            get => _listViewWidth;
            set
            {
                _listViewWidth = value;
                OnPropertyChanged(nameof(ListViewWidth));
            }
        }


        /// <summary>
        /// Starts as an empty string, and only the StateVendorMail setter changes it.
        /// </summary>
        private String _stateVendorMail = "";

        #endregion

        #region Construction and setup

        public BaseRALRIVELGroupResourcesPageViewModel(INavigator navigator, IService service, Interfaces.IDialogProvider dialogProvider, Factories.IViewFactory viewFactory, Interfaces.IThemeManager themeManager,WCCExtensions.Interfaces.IAnalyticsReport analyticsreport, Interfaces.IAppContext appContext)
            : base(navigator, service, dialogProvider, viewFactory, themeManager,analyticsreport,appContext)
        {
            Title = BaseConfiguration.TextRALRIVELResourceLinks[BaseConfiguration.LangNum];

            // Refresh requests arrive by message with the "RALRIVELGroupResourcesPage" argument; this
            // screen does not reload on its own after construction.
            MessagingCenter.Subscribe<string, string>("Refresh", "RALRIVELGroupResourcesPage", (sender, arg) =>
            {
                refresh();

            });

            // The handler calls this class's own cleanup, which hides the base method with new, so
            // only Items is cleared.
            MessagingCenter.Subscribe<string, string>("Cleanup", "RALRIVELGroupResourcesPageCleanup", (sender, arg) =>
            {
                cleanup();
            });

            // Integer division: a DeviceWidth of 400 gives (400 - 10) / 2 = 195, so the list is
            // 345 units wide; a width of 401 gives the same result.
            int width = (BaseConfiguration.DeviceWidth-10)/2;
            ListViewWidth =new GridLength( width+150);
            // The backing field is set first, then the property is set to a second empty
            // collection, so bindings are notified about the collection actually used.
            items = new ObservableCollection<ResourceGroupViewModel>();
            Items = new ObservableCollection<ResourceGroupViewModel>();

            // Bound with the tapped group as its parameter.
            RefreshItemsCommand = new Command<ResourceGroupViewModel>(item =>
            {
                ExecuteRefreshItemsCommand(item);
            });
            // Runs the same load as refresh, minus the text and title updates.
            LoadResourcesCommand = new Command(async () =>
            {
                ExecuteLoadResourcesItemsCommand();
            });

        }
        public Command<ResourceGroupViewModel> RefreshItemsCommand { get; set; }
        public Command LoadResourcesCommand { get; set; }

        /// <summary>
        /// The group last recorded as expanded; used to collapse it when another group is tapped.
        /// </summary>
        ResourceGroupViewModel _oldResourceGroup;

        /// <summary>
        /// Tapping the recorded group toggles it. Tapping any other group collapses the recorded
        /// one and expands the new one. Example: A is expanded and recorded; tapping B sets
        /// A.Expanded to false and B.Expanded to true; tapping B again collapses it.
        /// </summary>
        void ExecuteRefreshItemsCommand(ResourceGroupViewModel item)
        {
            if (_oldResourceGroup == item)
            {
                item.Expanded = !item.Expanded;
                Console.WriteLine($" This is selected item :-  {item}");
            }
            else
            {
                if (_oldResourceGroup != null)
                    _oldResourceGroup.Expanded = false;
                item.Expanded = true;
            }
            // The tapped group is recorded only while a selected resource link exists. If none
            // exists, _oldResourceGroup stays unchanged, so a repeated tap on the same group takes
            // the else branch and sets Expanded to true again instead of toggling it.
            if (!string.IsNullOrEmpty(CurrentUserSingleton.selectedResourceLink))
                _oldResourceGroup = item;
        }


        public String StateVendorMail
        {
            get => _stateVendorMail;
            set
            {
                _stateVendorMail = value;
                OnPropertyChanged(nameof(StateVendorMail));

            }
        }

        /// <summary>
        /// A new Command is built on every read of the property.
        /// </summary>
        public ICommand StateVendorMailCommand
        {
            get
            {
                return new Command(() =>
                {
                    SendMailToVendor();
                });
            }
        }

        /// <summary>
        /// Empty here; the method is virtual so a derived view model can supply the mail action.
        /// </summary>
        protected virtual void SendMailToVendor()
        {
            
        }

        /// <summary>
        /// Only the collection's contents are cleared; the collection object stays bound.
        /// </summary>
        protected new void cleanup()
        {
            Items.Clear();
        }
        public BaseRALRIVELGroupResourcesPageViewModel() { }

        // refresh on tab clicked or from menu refresh button
        public override void refresh()
        {
            // FaTitle always uses language index 0, whatever the current language is.
            FaTitle = BaseConfiguration.TextRALRIVELResourceLinks[0];

            base.refresh();

            // update titles with language
            Title = BaseConfiguration.TextRALRIVELResourceLinks[BaseConfiguration.LangNum];

            // These notifications make bindings read the computed texts again for the current
            // LangNum.
            OnPropertyChanged("TextClickHereToExpand");
            OnPropertyChanged("TexteRALRIVELCustomerService");
            OnPropertyChanged("TextPelralixeRALRIVELServicesHelpdesk");
            OnPropertyChanged("TextPhone");
            OnPropertyChanged("TextEmail");
            OnPropertyChanged("TextForeRALRIVELTransactionDisputes");
            OnPropertyChanged("Textcall");
            OnPropertyChanged("TextThisinstitutionisanequalopportunityprovider");
            OnPropertyChanged("ShowThisinstitutionisanequalopportunityprovider");
            OnPropertyChanged("TextVendorPhone");
            OnPropertyChanged("ShowVendorPhone");
            GetResourceLinks();


        }

        private void ExecuteLoadResourcesItemsCommand()
        {

            GetResourceLinks();

        }

        /// <summary>
        /// async void: callers cannot await the load. The IsBusy guard drops any call made while a
        /// load is already running.
        /// </summary>
        public override async void GetResourceLinks()
        {
            if (IsBusy)
                return;
            IsBusy = true;
            // Items is cleared before the request, so the list stays empty while the service call
            // is pending.
            Items.Clear();

            // A non-null result that is not a MobileGroupResourceLinkModel array throws
            // InvalidCastException on this direct cast.
            MobileGroupResourceLinkModel[] resourceLink = (MobileGroupResourceLinkModel[])await ProcessWebServiceRequest(WebServiceRequestType.RESOURCELINKS);

            if (resourceLink != null)
            {
                // Groups are ordered by SortOrder before the first link is chosen, so the selected
                // link is the first link of the lowest-sorted group that has any links.
                List<MobileGroupResourceLinkModel> GroupResourceLinks = resourceLink.OfType<MobileGroupResourceLinkModel>().ToList().OrderBy(x => x.SortOrder).ToList();

                // The first link of the first group is the selected link until another is chosen;
                // ExternalLinkCommand opens it.
                CurrentUserSingleton.selectedResourceLink = GroupResourceLinks.SelectMany(s => s.ResourceLinks).FirstOrDefault()?.Link;

                if (GroupResourceLinks != null && GroupResourceLinks.Count > 0)
                {
                    foreach (MobileGroupResourceLinkModel ResourceGroup in GroupResourceLinks)
                    {
                        Items.Add(new ResourceGroupViewModel(ResourceGroup, false));
                    }
                }
                // Set only when the service returned data; after a null result, IsNotEmpty keeps
                // its previous value.
                IsNotEmpty = GroupResourceLinks.Count > 0;
            }
            // IsBusy is reset on the null path too, so the next load is allowed.
            IsBusy = false;

        }

        /// <summary>
        /// Opens the link that GetResourceLinks stored, and does nothing while no link is set.
        /// </summary>
        public ICommand ExternalLinkCommand
        {
            get
            {
                return new Command(() =>
                {
                    if (!string.IsNullOrEmpty(CurrentUserSingleton.selectedResourceLink))
                        OpenLinkWithFallbackAsync(CurrentUserSingleton.selectedResourceLink);
                });
            }
        }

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
            // The event is logged under the first-language page title.
            _iAnalyticsReport.LogMethodEvent(BaseConfiguration.TextRALRIVELResourceLinks[0], "OnCallCommandPress");

            var _helper = DependencyService.Get<Interfaces.IHelper>();
            _helper?.Dial(phone);
        }



        public ICommand VendorCallCommand
        {
            get
            {
                return new Command(() =>
                {
                    var configurations = DependencyService.Get<Interfaces.IConfiguration>();
                    OnVendorCallCommandPress(configurations.GetVendorHotLine()[BaseConfiguration.LangNum]);
                });
            }
        }

        protected void OnVendorCallCommandPress(string phone)
        {

            var configurations = DependencyService.Get<Interfaces.IConfiguration>();

            // Unlike OnCallCommandPress, this logs the vendor hotline string for the current
            // language as the event's first argument.
            _iAnalyticsReport.LogMethodEvent(configurations.GetVendorHotLine()[BaseConfiguration.LangNum], "OnVendorCallCommandPress");

            var _helper = DependencyService.Get<Interfaces.IHelper>();
            _helper?.Dial(phone);
        }

        /// <summary>
        /// Supplies the parameters for the RESOURCELINKS request: an empty token, the language code
        /// for LangNum, and iOS or Android as the resource type, based on the runtime platform. Any
        /// other request type gets an empty parameter set.
        /// </summary>
        public override RequestParams AppendPayLoad(WebServiceRequestType requestType)
        {
            var result = new RequestParams();
            if (requestType == WebServiceRequestType.RESOURCELINKS)
            {
                result.Add("Token", string.Empty);
                result.Add("Language", BaseConfiguration.LangCodeList[BaseConfiguration.LangNum]);
                result.Add("ResourceType", Device.RuntimePlatform == Device.iOS ? DeviceType.IOS.Value.ToString() : DeviceType.ANDROID.Value.ToString());

            }
            return result;
        }



        #endregion

    }

    /// <summary>
    /// Wraps group view models in an observable collection and raises PropertyChanged when the
    /// whole collection is replaced.
    /// </summary>
    public class GroupResourceLinkItemList : INotifyPropertyChanged
    {
        public ObservableCollection<ResourceGroupViewModel> _items;

        public event PropertyChangedEventHandler PropertyChanged;

        public ObservableCollection<ResourceGroupViewModel> Items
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
        /// Copies the items of itemList in order into a new collection; a null itemList throws in
        /// the foreach.
        /// </summary>
        public GroupResourceLinkItemList(List<ResourceGroupViewModel> itemList)
        {
            Items = new ObservableCollection<ResourceGroupViewModel>();
            foreach (ResourceGroupViewModel rv in itemList)
            {
                Items.Add(rv);
            }
        }
    }
}
