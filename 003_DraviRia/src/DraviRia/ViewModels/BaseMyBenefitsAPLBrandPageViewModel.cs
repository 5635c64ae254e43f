/*
 * Shows the benefit the participant picked. Each "MyBenefitsAPLBrandPage" message sets the
 * localized title and runs the base refresh. It then copies the current user's
 * selectedMobileBenefit into Benefit, whose setter also updates the bound period text.
 */
using Config;
using Core;
using DraviRia.Extensions;
using Factories;
using Interfaces;
using Services;
using WCCExtensions.Interfaces;
using WCCMobileServiceAgent.Services;
using Xamarin.Forms;

namespace DraviRia.ViewModels
{
    /// <summary>
    /// Approved brands of the benefit tapped on the benefits page (CurrentUser.selectedMobileBenefit).
    /// </summary>
    public class BaseMyBenefitsAPLBrandPageViewModel : BaseViewModel
    {
        public BaseMyBenefitsAPLBrandPageViewModel(INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsReport, IAppContext appContext)
            : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsReport, appContext)
        {
            MessagingCenter.Subscribe<string, string>("Refresh", "MyBenefitsAPLBrandPage", (sender, arg) => refresh());
        }

        public BaseMyBenefitsAPLBrandPageViewModel()
        {
        }

        MobileBenefit _benefit;

        public MobileBenefit Benefit
        {
            get { return _benefit; }
            // BenefitsPeriod is computed from Benefit and has no notice of its own, so it is
            // raised here too.
            set { _benefit = value; OnPropertyChanged("Benefit"); OnPropertyChanged("BenefitsPeriod"); }
        }

        /// <summary>
        /// Empty when no benefit is selected. Otherwise it is the start and end date in their
        /// default string form, joined by " - ".
        /// </summary>
        public string BenefitsPeriod => Benefit == null ? "" : $"{Benefit.BenefitStartDate} - {Benefit.BenefitEndDate}";

        public override void refresh()
        {
            Title = BaseConfiguration.TextApprovedBrands[BaseConfiguration.LangNum];
            base.refresh();
            Benefit = CurrentUserSingleton.Instance.CurrentUser?.selectedMobileBenefit;
        }
    }
}
