/*
 * Builds the app's Autofac container and chooses its first screen. AppModule registers services,
 * view models and pages, mostly as single instances, and adds a factory that finds the page
 * currently on screen. Bootstrapper hooks that module into the base container setup, maps each
 * view model to its page in the view factory, and keeps itself and the application in static
 * fields. StartApplication then uses the static view factory to set the application's main page to
 * the What's New stack, the login stack or the root page, depending on the flag it receives and
 * the stored login flag.
 */
using System;
using System.Reflection;
using Autofac;
using Bootstrapping;
using Config;
using Factories;
using Interfaces;
using RALRIVEL.ViewModels;
using DraviRia.Views;
using DraviRia.Views.FB;
using Xamarin.Forms;
using DraviRia;
using WCCMobileServiceAgent.Services;
using WCCExtensions.Interfaces;


namespace RALRIVEL
{
    /// <summary>
    /// Only Autofac registrations live here; Bootstrapper.ConfigureContainer adds this module to
    /// the container.
    /// </summary>
    public class AppModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Every line ending in SingleInstance makes Autofac hand out one shared object for the
            // container's lifetime; lines without it get a new object on each resolve.
            builder.RegisterType<WCCMobileServiceAgent.Services.Service>().As<WCCMobileServiceAgent.Services.IService>().SingleInstance();
            builder.RegisterType<Services.DialogService>().As<IDialogProvider>().SingleInstance();
            builder.RegisterType<Services.Navigator>().As<Services.INavigator>().SingleInstance();
            builder.RegisterType<RALRIVEL.MobileAppContext>().As<Interfaces.IAppContext>().SingleInstance();

            builder.RegisterType<global::Config.BaseAnalyticsReport>().As<IAnalyticsReport>().SingleInstance();
            builder.RegisterType<RALRIVEL.Config.ThemeManager>().As<Interfaces.IThemeManager>().SingleInstance();
            builder.RegisterType<RALRIVEL.Config.Configuration>().As<Interfaces.IConfiguration>().SingleInstance();
            builder.RegisterType<RALRIVEL.Config.SecureStorage>().As<Interfaces.ISecureStorage>().SingleInstance();
            builder.RegisterType<RALRIVEL.Config.Menu>().As<Interfaces.IMenu>().SingleInstance();
                     
            // The login view model is shared, but the login page has no SingleInstance, so each
            // resolve builds a new page around the same view model.
            builder.RegisterType<RALRIVEL.ViewModels.LoginPageViewModel>().SingleInstance();
            builder.RegisterType<RALRIVEL.Views.LoginPage>();
            builder.RegisterType<ExtendedViews.BaseLoginGradientContentPage>();

            builder.RegisterType<BaseFacebookNonAuthPage>().SingleInstance();
            builder.RegisterType<RALRIVEL.ViewModels.FacebookNonAuthPageViewModel>().SingleInstance();
            
            builder.RegisterType<BaseRegisterPage>().SingleInstance();
            builder.RegisterType<RALRIVEL.ViewModels.RegisterPageViewModel>().SingleInstance();

            builder.RegisterType<BaseForgotPasswordPage>().SingleInstance();
            builder.RegisterType<RALRIVEL.Views.ForgotPasswordPage>().SingleInstance();
            builder.RegisterType<RALRIVEL.ViewModels.ForgotPasswordPageViewModel>().SingleInstance();
            
            builder.RegisterType<RootPage>().SingleInstance();
            builder.RegisterType<RALRIVEL.ViewModels.RootPageViewModel>().SingleInstance();

            builder.RegisterType<BaseHomePage>().SingleInstance();
            builder.RegisterType<HomePageViewModel>().SingleInstance();

            builder.RegisterType<BaseMenuPage>().SingleInstance();
            builder.RegisterType<MenuPageViewModel>().SingleInstance();

            builder.RegisterType<BaseBroadcastMessagesPage>().SingleInstance();
            builder.RegisterType<BroadcastMessagesPageViewModel>().SingleInstance();
          
            builder.RegisterType<BaseMyAppointmentsPage>().SingleInstance();
            builder.RegisterType<RALRIVEL.ViewModels.MyAppointmentsPageViewModel>().SingleInstance();
            
            // These benefit and scan pages get a fresh instance per resolve, while their view
            // models stay shared, so state kept in the view model outlives any single page.
            builder.RegisterType<BaseMyBenefitsAPLBrandPage>();
            builder.RegisterType<MyBenefitsAPLBrandPageViewModel>().SingleInstance();
            
            builder.RegisterType<BaseMyBenefitsFuturePage>();
            builder.RegisterType<MyBenefitsFuturePageViewModel>().SingleInstance();
           
            builder.RegisterType<RALRIVEL.Views.MyBenefitsPage>().SingleInstance();
            builder.RegisterType<MyBenefitsPageViewModel>().SingleInstance();
            
            builder.RegisterType<BaseUPCScanPage>();
            builder.RegisterType<RALRIVEL.ViewModels.UPCScanPageViewModel>().SingleInstance();
            
            builder.RegisterType<BaseClinicsPage>();
            builder.RegisterType<RALRIVEL.ViewModels.ClinicsPageViewModel>().SingleInstance();
            
            builder.RegisterType<BaseStoresPage>();
            builder.RegisterType<StoresPageViewModel>().SingleInstance();

            builder.RegisterType<BaseRALRIVELResourcesPage>();
            builder.RegisterType<RALRIVEL.ViewModels.RALRIVELResourcesPageViewModel>().SingleInstance();
         
            builder.RegisterType<BaseRALRIVELGroupResourcesPage>();
            builder.RegisterType<RALRIVEL.ViewModels.RALRIVELGroupResourcesPageViewModel>().SingleInstance();

            builder.RegisterType<BaseChangePasswordPage>().SingleInstance();
            builder.RegisterType<RALRIVEL.ViewModels.ChangePasswordPageViewModel>().SingleInstance();

            builder.RegisterType<BaseSettingsPage>().SingleInstance();
            builder.RegisterType<RALRIVEL.ViewModels.SettingsPageViewModel>().SingleInstance();
            
            builder.RegisterType<BaseSubmitUPCPage>();          
            builder.RegisterType<RALRIVEL.ViewModels.SubmitUPCPageViewModel>().SingleInstance();

            builder.RegisterType<BaseCustomUPCOverlayPage>();
            builder.RegisterType<RALRIVEL.ViewModels.CustomUPCOverlayPageViewModel>().SingleInstance();

            builder.RegisterType<BaseUploadDocumentPage>().SingleInstance();
            builder.RegisterType<RALRIVEL.ViewModels.UploadDocumentsPageViewModel>().SingleInstance();

            builder.RegisterType<BaseSubmitDocument>().SingleInstance();
            builder.RegisterType<RALRIVEL.ViewModels.SubmitDocumentPageViewModel>().SingleInstance();
            
            builder.RegisterType<RALRIVEL.ViewModels.AppVersionTrackingDetailsPageViewModel>().SingleInstance();
            builder.RegisterType<BaseAppVersionTrackingDetailsPage>();
            
            // The delegate is registered as a ready-made instance, but its body runs on each call,
            // so it reads the screen at that moment rather than at registration time.
            builder.RegisterInstance<Func<Page>>(() =>
            {
                // With a MasterDetailPage as the main page, the lookup starts from its Detail;
                // otherwise it starts from the main page itself.
                Page page = Application.Current.MainPage is MasterDetailPage masterDetailPage ? masterDetailPage.Detail : Application.Current.MainPage;
                // A container such as a NavigationPage yields its CurrentPage. Example: a
                // MasterDetailPage whose Detail is a NavigationPage showing a home page returns
                // that home page.
                return page is IPageContainer<Page> container ? container.CurrentPage : page;
            });
        }
    }

    /// <summary>
    /// Instances share static state: the application, the singleton, the view factory and both
    /// navigation stacks.
    /// </summary>
    public class Bootstrapper : BaseBootstrapper, IBootStrapper
    {
        /// <summary>
        /// Set only by the constructor that first fills _instance; Instance() and StartApplication
        /// read it.
        /// </summary>
        public static Application _application;
        protected static Bootstrapper _instance;
        protected static IViewFactory _viewFactory;
        /// <summary>
        /// Read by StartApplication to choose between the login stack and the root page when What's
        /// New is not requested.
        /// </summary>
        public bool _IsLoggedIn = false;
        /// <summary>
        /// Static, so the RootNavigation property of any Bootstrapper reads and writes the same
        /// stack.
        /// </summary>
        public static NavigationPage rootNavigation;
        /// <summary>
        /// Kept apart from rootNavigation so the What's New stack and the login stack are reused
        /// separately.
        /// </summary>
        public static NavigationPage whatsNewNavigation; // AppVersionTrackingDetailsPage (What's New)
        private Page rootPage;

        public NavigationPage RootNavigation
        {
            get { return rootNavigation; }
            set { rootNavigation = value; }
        }

        public Page RootPage
        {
            get { return rootPage; }
            set { rootPage = value; }
        }

        public Bootstrapper() : base() { }
        /// <summary>
        /// Creates the singleton on first use through the two-argument constructor; that
        /// constructor also stores itself in _instance, and the same object is returned.
        /// </summary>
        internal static Bootstrapper Instance()
        {
            if (_instance == null)
            {
                _instance = new Bootstrapper(_application, false);
            }
            return _instance;
        }
        
        /// <summary>
        /// The object built here does not become the singleton; when none exists, a second
        /// Bootstrapper is created, and its constructor records the application.
        /// </summary>
        public Bootstrapper(Application application) : base()
        {
            if (_instance == null)
            {
                _instance = new Bootstrapper(application, false);
            }
        }

        public Bootstrapper(Application application, bool IsLoggedIn)
        {
            // Dependency services are looked up before the singleton check, so the API key setup
            // and font sizing run each time this constructor runs.
            var _encrypt = DependencyService.Get<Interfaces.IEncrypt>();

            if (_encrypt != null)
            {
                var _config = DependencyService.Get<Interfaces.IConfiguration>();

                if (!String.IsNullOrEmpty(_config.WebServiceAPIKey))
                {
                    // The encryptor is first set up with the BaseConfiguration passphrase, salt,
                    // hash algorithm, iterations, init vector and key size; CipherText is called
                    // only after that.
                    _encrypt.EncryptInitialization(BaseConfiguration.WebServiceAPIPassPhrase,
                                                              BaseConfiguration.WebServiceAPISaltValue,
                                                              BaseConfiguration.WebServiceAPIHashAlgorithm,
                                                              BaseConfiguration.WebServiceAPIPasswordIterations,
                                                              BaseConfiguration.WebServiceAPIInitVector,
                                                              BaseConfiguration.WebServiceAPIKeySize);

                    //decrypt API Key
                    string _decipherText = _encrypt.CipherText(_config.WebServiceAPIKey);
                    // The configured key is replaced in place, so anything that reads
                    // WebServiceAPIKey later gets the CipherText output instead of the stored
                    // value.
                    _config.WebServiceAPIKey = _decipherText;
                    string _dec1 = _encrypt.CipherText("<APP_USER_NAME>");
                    string _dec2 = _encrypt.CipherText("<APP_PASSWORD>");
                    
                }

            }

            var helper = DependencyService.Get<Interfaces.IHelper>();

            if (helper != null)
            {
                helper.SetFontSize();
            }

            // The first instance records the application and becomes the singleton. A later
            // instance only sets its own login flag; the existing singleton keeps its flag.
            if (_instance == null)
            {
                _application = application;
                _IsLoggedIn = IsLoggedIn;
                _instance = this;
            }
            else
            {
                _IsLoggedIn = IsLoggedIn;
            }
        }

        /// <summary>
        /// AppModule is registered after the base registrations. Under Autofac's default, the last
        /// registration of a service wins, so AppModule's types replace any base type for the same
        /// service.
        /// </summary>
        protected override void ConfigureContainer(ContainerBuilder builder)
        {
            base.ConfigureContainer(builder);
            builder.RegisterModule<AppModule>();
        }

        /// <summary>
        /// The factory is stored statically because StartApplication resolves pages through it.
        /// Each pair lets Resolve of the view model return the matching page type.
        /// </summary>
        protected override void RegisterViews(IViewFactory viewFactory)
        {
            _viewFactory = viewFactory;
            viewFactory.Register<RegisterPageViewModel, DraviRia.Views.BaseRegisterPage>();
            viewFactory.Register<LoginPageViewModel, RALRIVEL.Views.LoginPage>();
            viewFactory.Register<FacebookNonAuthPageViewModel, DraviRia.Views.FB.BaseFacebookNonAuthPage>();
            viewFactory.Register<HomePageViewModel, BaseHomePage>();
            viewFactory.Register<RootPageViewModel, RootPage>();
            viewFactory.Register<MenuPageViewModel, BaseMenuPage>();
            viewFactory.Register<ForgotPasswordPageViewModel, BaseForgotPasswordPage>();
            viewFactory.Register<MyAppointmentsPageViewModel, BaseMyAppointmentsPage>();
            viewFactory.Register<MyBenefitsPageViewModel, Views.MyBenefitsPage>();
            viewFactory.Register<MyBenefitsAPLBrandPageViewModel, BaseMyBenefitsAPLBrandPage>();
            viewFactory.Register<MyBenefitsFuturePageViewModel, BaseMyBenefitsFuturePage>();
            viewFactory.Register<ClinicsPageViewModel, BaseClinicsPage>();
            viewFactory.Register<StoresPageViewModel, BaseStoresPage>();
            viewFactory.Register<RALRIVEL.ViewModels.UPCScanPageViewModel, BaseUPCScanPage>();
            viewFactory.Register<RALRIVELResourcesPageViewModel, BaseRALRIVELResourcesPage>();
            viewFactory.Register<RALRIVELGroupResourcesPageViewModel, BaseRALRIVELGroupResourcesPage>();
            viewFactory.Register<BroadcastMessagesPageViewModel, BaseBroadcastMessagesPage>();
            viewFactory.Register<ChangePasswordPageViewModel, BaseChangePasswordPage>();
            viewFactory.Register<RALRIVEL.ViewModels.SubmitUPCPageViewModel, BaseSubmitUPCPage>();
            viewFactory.Register<RALRIVEL.ViewModels.SettingsPageViewModel, BaseSettingsPage>();
            viewFactory.Register<RALRIVEL.ViewModels.CustomUPCOverlayPageViewModel, BaseCustomUPCOverlayPage>();
            viewFactory.Register<RALRIVEL.ViewModels.UploadDocumentsPageViewModel, BaseUploadDocumentPage>();
            viewFactory.Register<RALRIVEL.ViewModels.SubmitDocumentPageViewModel, BaseSubmitDocument>();
            viewFactory.Register<RALRIVEL.ViewModels.AppVersionTrackingDetailsPageViewModel, BaseAppVersionTrackingDetailsPage>();         
        }

        /// <summary>
        /// Always takes the non-What's-New path; the stored login flag then decides between the
        /// login stack and the root page.
        /// </summary>
        public async override void RebaseApplication(bool IsLoggedIn)
        {
            _IsLoggedIn = IsLoggedIn;
            StartApplication(false);
        }
        
        protected override void StartApplication()
        {
            StartApplication(false);
        }
        
        /// <summary>
        /// Because the method is async void, its caller regains control at the first await, and the
        /// main page is set only after any pop completes.
        /// </summary>
        protected async override void StartApplication(bool isWhatsNew)
        {
            if (isWhatsNew)
            {
                IThemeManager themeManager = DependencyService.Get<IThemeManager>();

                // The page is resolved before the existing-stack check. An existing stack keeps
                // its own first page, and this page is used only when a new stack is created.
                var page = _viewFactory.Resolve<RALRIVEL.ViewModels.AppVersionTrackingDetailsPageViewModel>();

                if (whatsNewNavigation == null)
                {
                    whatsNewNavigation = new NavigationPage(page);
                }
                else
                {
                    // Reusing the stack and popping back to its first page keeps one What's New
                    // NavigationPage for the app's lifetime.
                    await whatsNewNavigation.PopToRootAsync();
                }

                Color barBackgroundColor = themeManager.NavigationBarBackgroundColor;
                Color barTextColor = themeManager.NavigationBarTextColor;

                whatsNewNavigation.BarBackgroundColor = barBackgroundColor;
                whatsNewNavigation.BarTextColor = barTextColor;
                // The page background takes the bar colour, so the area behind the pages matches
                // the navigation bar.
                whatsNewNavigation.BackgroundColor = barBackgroundColor;

                // MobileAppContext is pointed at the new stack before it becomes the main page, so
                // navigation through the app context targets the visible stack.
                RALRIVEL.MobileAppContext._rootNavigation = whatsNewNavigation;
                _application.MainPage = whatsNewNavigation;
            }
            else if (!_IsLoggedIn)
            {
                // Same build, reuse, theme and assign steps as the What's New branch, but with the
                // login page and the static rootNavigation stack.
                IThemeManager themeManager = DependencyService.Get<IThemeManager>();

                var page = _viewFactory.Resolve<RALRIVEL.ViewModels.LoginPageViewModel>();

                if (rootNavigation == null)
                {
                    rootNavigation = new NavigationPage(page);
                }
                else
                {
                    await rootNavigation.PopToRootAsync();
                }

                Color barBackgroundColor = themeManager.NavigationBarBackgroundColor;
                Color barTextColor = themeManager.NavigationBarTextColor;

                rootNavigation.BarBackgroundColor = barBackgroundColor;
                rootNavigation.BarTextColor = barTextColor;
                rootNavigation.BackgroundColor = barBackgroundColor;

                RALRIVEL.MobileAppContext._rootNavigation = rootNavigation;
                _application.MainPage = rootNavigation;
            }
            else
            {
                // The cast relies on RegisterViews mapping RootPageViewModel to RootPage. The
                // detail page is configured before the root page becomes the main page.
                var page = _viewFactory.Resolve<RootPageViewModel>();                
                ((RootPage)page).ConfigureDetailPageAsync();
                _application.MainPage = page;
            }
        }    
          
        /// <summary>
        /// Unlike the one-argument overload, the caller chooses whether the What's New stack is
        /// shown.
        /// </summary>
        public void RebaseApplication(bool IsLoggedIn,bool isWhatsNew)
        {
            _IsLoggedIn = IsLoggedIn;
            StartApplication(isWhatsNew);
        }
    }
}
