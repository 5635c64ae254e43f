/*
 * Registers the app's services, pages and view models in an Autofac module that the bootstrapper
 * adds to its container. Services and most pages and view models are single instances shared for
 * the app's life. A few pages are registered without SingleInstance, so Autofac builds a new page
 * on each resolve while its view model stays shared. The last registration supplies a Func<Page>
 * that finds the page currently on screen.
 */
using System;
using Autofac;
using Config;
using WCCMobileServiceAgent.Services;
using DraviRia.ViewModels;
using Xamarin.Forms;

using Interfaces;
using Services;
using DraviRia.Views;
using DraviRia.Views.Login;
using ExtendedViews;
using DraviRia.Views.FB;

namespace DraviRia
{
    public class BaseAppModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Each service is exposed only through its interface and created once, so the
            // IAppContext object, for example, is the same object for every page and view model
            // that receives it.
            builder.RegisterType<Service>().As<IService>().SingleInstance();
            builder.RegisterType<DialogService>().As<IDialogProvider>().SingleInstance();
            builder.RegisterType<Services.Navigator>().As<INavigator>().SingleInstance();
            builder.RegisterType<BaseAppContext>().As<IAppContext>().SingleInstance();

            builder.RegisterType<BaseMenu>().As<IMenu>().SingleInstance();

            builder.RegisterType<BaseBroadcastMessagesPage>().SingleInstance();
            builder.RegisterType<BaseBroadcastMessagesPageViewModel>().SingleInstance();

            builder.RegisterType<BaseChangePasswordPage>().SingleInstance();
            builder.RegisterType<BaseChangePasswordPageViewModel>().SingleInstance();

            // No SingleInstance here, so each resolve yields a new clinics page. Every such page
            // is still paired with the one shared BaseClinicsPageViewModel registered next, so
            // view model state carries over between visits.
            builder.RegisterType<BaseClinicsPage>();
            builder.RegisterType<BaseClinicsPageViewModel>().SingleInstance();

            builder.RegisterType<BaseFacebookNonAuthPage>().SingleInstance();
            builder.RegisterType<BaseFacebookNonAuthPageViewModel>().SingleInstance();

            builder.RegisterType<BaseForgotPasswordPage>().SingleInstance();
            builder.RegisterType<BaseForgotPasswordPageViewModel>().SingleInstance();

            builder.RegisterType<BaseHomePage>().SingleInstance();
            builder.RegisterType<BaseHomePageViewModel>().SingleInstance();

            builder.RegisterType<BaseLoginGradientContentPage>();

            builder.RegisterType<BaseLoginPage>();
            builder.RegisterType<BaseLoginPageViewModel>().SingleInstance();

            builder.RegisterType<BaseRegisterPage>().SingleInstance();
            builder.RegisterType<BaseRegisterPageViewModel>().SingleInstance();

            builder.RegisterType<BaseRootPage>().SingleInstance();
            builder.RegisterType<BaseRootPageViewModel>().SingleInstance();

            builder.RegisterType<BaseMenuPage>().SingleInstance();
            builder.RegisterType<BaseMenuPageViewModel>().SingleInstance();

            builder.RegisterType<BaseMyAppointmentsPage>().SingleInstance();
            builder.RegisterType<BaseMyAppointmentsPageViewModel>().SingleInstance();

            builder.RegisterType<BaseMyBenefitsAPLBrandPage>();
            builder.RegisterType<BaseMyBenefitsAPLBrandPageViewModel>().SingleInstance();

            builder.RegisterType<BaseMyBenefitsFuturePage>();
            builder.RegisterType<BaseMyBenefitsFuturePageViewModel>().SingleInstance();

            // The benefits page comes from the RALRIVEL.Views namespace rather than a Base page
            // type; the bootstrapper pairs it with BaseMyBenefitsPageViewModel.
            builder.RegisterType<RALRIVEL.Views.MyBenefitsPage>().SingleInstance();
            builder.RegisterType<BaseMyBenefitsPageViewModel>().SingleInstance();

            builder.RegisterType<BaseSettingsPage>().SingleInstance();
            builder.RegisterType<BaseSettingsPageViewModel>().SingleInstance();

            builder.RegisterType<BaseStoresPage>();
            builder.RegisterType<BaseStoresPageViewModel>().SingleInstance();

            builder.RegisterType<BaseUPCScanPage>();
            builder.RegisterType<BaseUPCScanPageViewModel>().SingleInstance();

            builder.RegisterType<BaseRALRIVELResourcesPage>().SingleInstance();
            builder.RegisterType<BaseRALRIVELResourcesPageViewModel>().SingleInstance();

            builder.RegisterType<BaseSubmitUPCPageViewModel>().SingleInstance();

            builder.RegisterType<BaseUploadDocumentPage>().SingleInstance();
            builder.RegisterType<BaseUploadDocumentsPageViewModel>().SingleInstance();

            builder.RegisterType<BaseSubmitDocument>().SingleInstance();
            builder.RegisterType<BaseSubmitDocumentPageViewModel>().SingleInstance();

            // The lambda runs on each call, not at registration, so it reports the page visible at
            // that moment. Example: MainPage is a MasterDetailPage whose Detail is a
            // NavigationPage with two pages pushed; that NavigationPage is an
            // IPageContainer<Page>, so its top page is returned. If MainPage is a plain page, that
            // page itself is returned.
            builder.RegisterInstance<Func<Page>>(() =>
            {
                var mainPage = Application.Current.MainPage;
                var detailPage = mainPage is MasterDetailPage masterDetailPage ? masterDetailPage.Detail : mainPage;
                if (detailPage is IPageContainer<Page> detailPageContainer)
                {
                    return detailPageContainer.CurrentPage;
                }
                else
                {
                    return detailPage;
                }
            });
        }
    }
}
