/*
 * Backs the Facebook non-auth page with the shared base view model. It exposes the base's access
 * token and profile request command through explicit implementations of the extension interface
 * that forward to the base members.
 */
using System.Windows.Input;
using Bootstrapping;
using Enums;
using Interfaces;
using Services;
using RALRIVEL.Views;
using WCCMobileServiceAgent.Services;
using WCCExtensions.Interfaces;
using Xamarin.Forms;
using DraviRia.ViewModels;
using ViewModels;
using Factories;

namespace RALRIVEL.ViewModels
{
    public class FacebookNonAuthPageViewModel : DraviRia.ViewModels.BaseFacebookNonAuthPageViewModel, WCCExtensions.Interfaces.IFacebookNonAuthPageViewModel
    {
        public object GetViewModel()
        {
            return this;
        }

        public FacebookNonAuthPageViewModel(INavigator navigator, IService service, IDialogProvider dialogProvider,
            IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsreport,
            IAppContext appContext)
            : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsreport, appContext)
        {
        }

        public FacebookNonAuthPageViewModel() : base()
        {
        }

        /// <summary>
        /// Reading or writing AccessToken through the interface goes straight to the base property,
        /// so both paths read and write one stored value.
        /// </summary>
        string WCCExtensions.Interfaces.IFacebookNonAuthPageViewModel.AccessToken
        {
            get
            {
                return base.AccessToken;
            }

            set
            {
                base.AccessToken = value;
            }
        }

        /// <summary>
        /// Only a getter is exposed, so the interface cannot replace the base command.
        /// </summary>
        ICommand WCCExtensions.Interfaces.IFacebookNonAuthPageViewModel.FacebookProfileRequestCommand
        {
            get
            {
                return base.FacebookProfileRequestCommand;
            }
        }
    }
}
