/*
 * Sets up the app's Autofac container by adding BaseAppModule to the base bootstrapper's
 * registrations, tells the view factory which page belongs to each view model, and then picks the
 * main page from the login flag. When logged out, the login page sits at the root of a
 * NavigationPage that is kept in a static field and reused on later starts; when logged in, the
 * root master-detail page is shown. StartApplication relies on RegisterViews having stored
 * _viewFactory and on a constructor having set _application.
 */
using System.Drawing;
using Autofac;
using Bootstrapping;
using Config;
using Extensions;
using Factories;
using Interfaces;
using DraviRia.ViewModels;
using Xamarin.Forms;
using Color = Xamarin.Forms.Color;
using Device = Xamarin.Forms.Device;
using DraviRia.Views.FB;
using DraviRia.Views;
using DraviRia.Views.Login;

namespace DraviRia
{
    public class BaseBootstrapper : AutofacBootstrapper
    {
        #region Fields

        /// <summary>
        /// Set only by the two-argument constructor while no shared instance exists, so the first
        /// application passed in is the one kept.
        /// </summary>
        public static TELMEVOApplication _application;
        protected static BaseBootstrapper _instance;
        protected static IViewFactory _viewFactory;

        /// <summary>
        /// Per object, not static; StartApplication reads it to choose between the login stack and
        /// the root page.
        /// </summary>
        public bool _IsLoggedIn;

        /// <summary>
        /// Created on the first logged-out start and reused afterwards, so each later logout
        /// returns to the same stack.
        /// </summary>
        public static NavigationPage rootNavigation;

        #endregion

        #region Constructor(s)   

        public BaseBootstrapper()
        {
        }

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <returns>The instance.</returns>
        internal static BaseBootstrapper Instance()
        {
            // Lazily builds the shared instance from the stored application, flagged as logged
            // out.
            if (_instance == null)
            {
                _instance = new BaseBootstrapper(_application, false);
            }
            return _instance;
        }

        public BaseBootstrapper(TELMEVOApplication application)
        {
            // Builds a separate logged-out bootstrapper as the shared instance if none exists yet;
            // the object under construction itself keeps default field values.
            if (_instance == null)
            {
                _instance = new BaseBootstrapper(application, false);
            }
        }

        public BaseBootstrapper(TELMEVOApplication application, bool IsLoggedIn)
        {
            var crypt = DependencyService.Get<IEncrypt>();

            // Encryption is set up only when the platform registers an IEncrypt service and the
            // configured API key is non-empty; all six settings come from BaseConfiguration.
            if (crypt != null && !string.IsNullOrEmpty(DependencyService.Get<IConfiguration>().WebServiceAPIKey))
            {
                crypt.EncryptInitialization(BaseConfiguration.WebServiceAPIPassPhrase,
                    BaseConfiguration.WebServiceAPISaltValue,
                    BaseConfiguration.WebServiceAPIHashAlgorithm,
                    BaseConfiguration.WebServiceAPIPasswordIterations,
                    BaseConfiguration.WebServiceAPIInitVector,
                    BaseConfiguration.WebServiceAPIKeySize
                    );
            }

            if (_instance == null)
            {
                _application = application;
                _IsLoggedIn = IsLoggedIn;
            }
            else
            {
                _IsLoggedIn = IsLoggedIn;
            }
        }

        #endregion

        protected override void ConfigureContainer(ContainerBuilder builder)
        {
            // Base registrations go in first, then this app's module.
            base.ConfigureContainer(builder);

 
            builder.RegisterModule<BaseAppModule>();
        }

        #region AutofacBootstrapper Abstract Methods to Implement

        protected override void RegisterViews(IViewFactory viewFactory)
        {
            // Kept statically because StartApplication resolves pages through it later. Each
            // Register call pairs a view model with its page, so Resolve on the view model returns
            // the page.
            _viewFactory = viewFactory;
            viewFactory.Register<BaseRegisterPageViewModel, BaseRegisterPage>();
            viewFactory.Register<BaseLoginPageViewModel, BaseLoginPage>();
            viewFactory.Register<BaseFacebookNonAuthPageViewModel, BaseFacebookNonAuthPage>();
            viewFactory.Register<BaseHomePageViewModel, BaseHomePage>();
            viewFactory.Register<BaseRootPageViewModel, BaseRootPage>();
            viewFactory.Register<BaseMenuPageViewModel, BaseMenuPage>();
            viewFactory.Register<BaseForgotPasswordPageViewModel, BaseForgotPasswordPage>();
            viewFactory.Register<BaseMyAppointmentsPageViewModel, BaseMyAppointmentsPage>();

            viewFactory.Register<BaseMyBenefitsPageViewModel, RALRIVEL.Views.MyBenefitsPage>();
            viewFactory.Register<BaseMyBenefitsAPLBrandPageViewModel, BaseMyBenefitsAPLBrandPage>();
            viewFactory.Register<BaseMyBenefitsFuturePageViewModel, BaseMyBenefitsFuturePage>();

            viewFactory.Register<BaseClinicsPageViewModel, BaseClinicsPage>();
            viewFactory.Register<BaseStoresPageViewModel, BaseStoresPage>();
            viewFactory.Register<BaseUPCScanPageViewModel, BaseUPCScanPage>();
            viewFactory.Register<BaseRALRIVELResourcesPageViewModel, BaseRALRIVELResourcesPage>();
            viewFactory.Register<BaseBroadcastMessagesPageViewModel, BaseBroadcastMessagesPage>();
            viewFactory.Register<BaseChangePasswordPageViewModel, BaseChangePasswordPage>();
            viewFactory.Register<BaseSettingsPageViewModel, BaseSettingsPage>();
            viewFactory.Register<BaseUploadDocumentsPageViewModel, BaseUploadDocumentPage>();
            viewFactory.Register<BaseSubmitDocumentPageViewModel, BaseSubmitDocument>();
        }

        #endregion

        /// <summary>
        /// Rebase the application.
        /// </summary>
        public override async void RebaseApplication(bool IsLoggedIn)
        {
            // Stores the new flag, then reruns the start so MainPage is swapped; passing false
            // after a logout, for example, shows the login stack again.
            _IsLoggedIn = IsLoggedIn;
            StartApplication(false);
        }

        protected override void StartApplication()
        {
            StartApplication(false);
        }

        /// <summary>
        /// Determines if the user has logged out then show navigation page or if the user is already logged in going to root page
        /// </summary>
        /// <param name="isWhatsNEW">If set to <c>true</c> is whats new.</param>
        protected override async void StartApplication(bool isWhatsNEW)
        {
         
            if (!_IsLoggedIn)
            {
                var thememanager = DependencyService.Get<IThemeManager>();
                var loginpage =
                        _viewFactory.Resolve<BaseLoginPageViewModel>();

                // A later logged-out start pops the existing stack back to its root login page
                // instead of building a new one, dropping any pages pushed since.
                if (rootNavigation == null)
                    rootNavigation = new NavigationPage(loginpage);
                else
                    await rootNavigation.PopToRootAsync();

                var tintColor = thememanager.NavigationBarBackgroundColor;
                var ThemeTextColor = thememanager.NavigationBarTextColor;

                rootNavigation.BarBackgroundColor = tintColor;
                rootNavigation.BarTextColor = ThemeTextColor;
                rootNavigation.BackgroundColor = thememanager.GradientTopColor;
                // The same NavigationPage is exposed as RootNavigation, which pages such as the
                // EBT account page pop when no user is signed in.
                _application.RootNavigation = rootNavigation;
                _application.MainPage = rootNavigation;
            }
            else
            {
                // The root page is resolved through its view model and asked to set up its menu
                // and first detail page before it becomes MainPage.
                var rootpage =
                        _viewFactory.Resolve<BaseRootPageViewModel>();

                ((BaseRootPage)rootpage).ConfigureDetailPageAsync();

                _application.MainPage = rootpage;
            }
        }
    }
}
