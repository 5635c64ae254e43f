/*
 * Backs the home page with the shared base view model. It replaces the base greeting with the
 * uppercased name over a masked card number, and replaces the base profile lookup with a method
 * that does nothing.
 */
using System;
using Bootstrapping;
using Enums;
using Plugin.FirebasePushNotification;
using Interfaces;
using WCCMobileServiceAgent.Services;
using Services;
using RALRIVEL.Views;
using Factories;
using WCCExtensions.Interfaces;
using DraviRia.ViewModels;
using ViewModels;
using DraviRia.Extensions;

namespace RALRIVEL.ViewModels
{
    public class HomePageViewModel : DraviRia.ViewModels.BaseHomePageViewModel, WCCExtensions.Interfaces.IHomePageViewModel
    {
        int loginCountTemp;
        bool didRequestReview;

        public object GetViewModel()
        {
            return this;
        }

        public HomePageViewModel(INavigator navigator, IService service, IDialogProvider dialogProvider, IViewFactory viewFactory, IThemeManager themeManager, IAnalyticsReport analyticsreport, IAppContext appContext) : base(navigator, service, dialogProvider, viewFactory, themeManager, analyticsreport, appContext)
        {
        }

        public HomePageViewModel() : base()
        {
        }

        protected override void CustomGreeting(string FirstName, string LastName)
        {
            // Keeps the characters from index 12 on, so the 16-character number 1234567812345678
            // gives ( **** **** **** 5678 ). With no current user, the ?. yields null and the
            // brackets enclose only spaces.
            var cardNo = "( **** **** **** " + CurrentUserSingleton.Instance.CurrentUser?.EBTCardNumber.Substring(12) + " )";

            var First = FirstName?.ToUpper();
            var Last = LastName?.ToUpper();

            try
            {
                Greeting = $"\n{First} {Last}" + $"\n{cardNo}";
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The empty override stops the base version from running.
        /// </summary>
        public override void GetProfileInfo()
        {
        }
    }
}
