using System.Windows.Input;
using Config;
using Core;
using DraviRia.Extensions;
using Enums;
using Factories;
using Interfaces;
using Services;
using WCCExtensions.Interfaces;
using WCCMobileServiceAgent.Models;
using WCCMobileServiceAgent.Services;
using Xamarin.Forms;

namespace DraviRia.ViewModels
{
    /// <summary>
    /// The UPC result: looks up the scanned code (UPCSTATUS) and shows whether the product is
    /// eligible; offers a rescan and, for a product that is not, the submit-for-review steps.
    /// </summary>
    public class BaseUPCScanPageViewModel : BaseViewModel
    {
        MobileUPC _product;

        public BaseUPCScanPageViewModel(INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsReport, IAppContext appContext)
            : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsReport, appContext)
        {
            MessagingCenter.Subscribe<string, string>("Refresh", "UPCScanPage", (sender, arg) => UPCLookUp());
        }

        public BaseUPCScanPageViewModel()
        {
        }

        /// <summary>1 shows the submit info in place of the result, 0 the result again.</summary>
        public static event StoresSliderHandler OnToggleValueChange;

        /// <summary>The code the scanner stored for the participant, or before login.</summary>
        string ScannedUPCCode => _iAppContext.IsLoggedIn ? CurrentUserSingleton.Instance.CurrentUser.scannedUPCCode : BaseConfiguration.PreLoginScannedUPCCode;

        public MobileUPC Product
        {
            get { return _product; }
            set
            {
                _product = value;
                foreach (var name in new[] { "Product", "IsEligible", "IsNotEligible", "CanSubmit", "ReviewStatus" })
                    OnPropertyChanged(name);
            }
        }

        public bool IsEligible => _product?.IsEligible == true;
        public bool IsNotEligible => _product?.IsEligible == false;
        public bool CanSubmit => IsNotEligible && _iAppContext.IsLoggedIn;
        public string ReviewStatus => _product?.Status == null ? null : $"{BaseConfiguration.TextUPCReviewStatus[BaseConfiguration.LangNum]}: {_product.Status}";

        public string TextEligible => BaseConfiguration.TextEligibleImage[BaseConfiguration.LangNum];
        public string TextNotEligible => BaseConfiguration.TextNotEligibleImage[BaseConfiguration.LangNum];
        public string TextRescan => BaseConfiguration.TextRescan[BaseConfiguration.LangNum];
        public string TextSubmitUPC => BaseConfiguration.TextSubmitUPC[BaseConfiguration.LangNum];
        public string TextOK => BaseConfiguration.TextOK[BaseConfiguration.LangNum];
        public string TextCancel => BaseConfiguration.TextCancel[BaseConfiguration.LangNum];

        public ICommand ScanCommand => new Command(scanUPC);
        public ICommand ToggleInfoCommand => new Command<string>(value => OnToggleValueChange?.Invoke(int.Parse(value)));
        public ICommand SubmitCommand => new Command(() => WCCPush(NavigationType.SUBMITUPCNAVIGATION));

        public void scanUPC()
        {
            WCCPush(NavigationType.CUSTOMZXINGUPCSCANNAVIGATION);
        }

        public override RequestParams AppendPayLoad(WebServiceRequestType requestType)
        {
            var param = base.AppendPayLoad(requestType);
            if (_iAppContext.IsLoggedIn)
                param.Add("Token", CurrentUserSingleton.Instance.CurrentUser.UserToken);
            param.Add("UPCCode", ScannedUPCCode);
            return param;
        }

        /// <summary>
        /// A code shorter than a UPC-A (12 digits) was only partly read: the partial-scan alert
        /// offers a rescan. No answer means a product the agency does not know: not eligible.
        /// </summary>
        public override async void UPCLookUp()
        {
            Title = BaseConfiguration.TextUPCScan[BaseConfiguration.LangNum];
            OnToggleValueChange?.Invoke(0);
            Product = null;
            if ((ScannedUPCCode ?? "").Length < 12)
            {
                ShowPartialScanAlertAsync();
                return;
            }
            _error = null;
            var products = (MobileUPC[])await ProcessWebServiceRequest(WebServiceRequestType.UPCSTATUS);
            if (_error == null)
                Product = products?[0] ?? new MobileUPC { UPCCode = ScannedUPCCode };
        }
    }
}
