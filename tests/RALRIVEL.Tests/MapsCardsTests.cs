using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using AndroidHost;
using Autofac;
using DraviRia.Extensions;
using DraviRia.ViewModels;
using DraviRia.Views;
using Factories;
using Interfaces;
using WCCExtensions.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace RALRIVEL.Tests
{
    public class MapsCardsTests
    {
        class Place : IMapModel
        {
            public Position Position { get; set; }
            public string Label { get; set; }
            public string Address { get; set; }
        }

        static readonly Position DefaultLocation = new Position(39.301935, -76.621234);

        static IViewFactory Views => (IViewFactory)typeof(Bootstrapper).GetField("_viewFactory", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);

        static Map ShownMap => ((StackLayout)((ContentPage)HeadlessPlatform.CurrentPage).Content).Children.OfType<Map>().Single();

        /// <summary>The add-card page and its view model with the app's services; no route of the app opens it.</summary>
        static string OpenAddCard(Host host)
        {
            var services = (IComponentContext)typeof(ViewFactory).GetField("_componentContext", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Views);
            var viewModel = new BaseAddEBTAccountPageViewModel(services.Resolve<Services.INavigator>(), services.Resolve<WCCMobileServiceAgent.Services.IService>(), services.Resolve<IDialogProvider>(),
                Views, services.Resolve<IThemeManager>(), services.Resolve<IAnalyticsReport>(), services.Resolve<IAppContext>());
            HeadlessPlatform.CurrentPage.Navigation.PushAsync(new BaseAddEBTAccountPage(services.Resolve<IAppContext>()) { BindingContext = viewModel });
            return host.Run("show");
        }

        static string AddCard(Host host, string card, string nickName, string code)
        {
            host.Run("type EBT Card Number=" + card);
            host.Run("type Nickname=" + nickName);
            host.Run("tap Add EBT card");
            host.Run("answer OK");
            host.Run("type Verification code=" + code);
            return host.Run("tap Verify code");
        }

        [Fact]
        public void ClinicsFromTheMenuShowTheMapAtTheDefaultLocationWithTheEmptyText()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);
            host.LogIn();
            host.Run("menu");

            var screen = host.Run("tap Clinics");
            Assert.StartsWith("== Clinics ==", screen);
            Assert.Contains("No clinics available", screen);
            Assert.Equal(DefaultLocation, ShownMap.VisibleRegion.Center);
        }

        [Fact]
        public void StoresFromANotificationShowTheMapWithTheEmptyText()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);
            host.LogIn();

            var screen = host.Run("intent pushAction=stores");
            Assert.StartsWith("== Stores ==", screen);
            Assert.Contains("No stores available", screen);
            Assert.Equal(DefaultLocation, ShownMap.VisibleRegion.Center);
        }

        [Fact]
        public void ClinicsBeforeLoginLinkToStoresAndSettings()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);

            host.Run("tap Clinics");
            Assert.Equal(DefaultLocation, ShownMap.VisibleRegion.Center);
            Assert.StartsWith("== Stores ==", host.Run("tap Stores"));
            host.Run("back");
            Assert.StartsWith("== Settings ==", host.Run("tap Settings"));
        }

        [Fact]
        public void ClinicsTheAppSetsShowAsPinsWithTheirDetails()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);
            host.Run("tap Clinics");
            var clinics = (IClinicsPageViewModel)HeadlessPlatform.CurrentPage.BindingContext;
            var place = new Place { Position = DefaultLocation, Label = "Downtown WIC Clinic", Address = "120 Main Street" };
            clinics.MapClinics = new ObservableCollection<IMapModel> { place };
            host.Run("tap Stores");

            var screen = host.Run("back");
            Assert.Contains("(pin) Downtown WIC Clinic 120 Main Street", screen);
            Assert.DoesNotContain("No clinics available", screen);
            clinics.ShowDetailCommand.Execute(place);
            Assert.Contains("[alert] Downtown WIC Clinic: 120 Main Street [OK]", host.Run("show"));
        }

        [Fact]
        public void FacebookKeepsTheProfileOfTheTokenShowsAWrongTokensErrorAndWithoutATokenLogsOut()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);
            host.LogIn();
            Assert.StartsWith("== Log in with Facebook ==", host.Run("open FacebookNonAuthPageViewModel"));

            host.Run("type Access token=EAAB-unknown");
            Assert.Contains("[alert] Invalid OAuth access token.", host.Run("tap Log in with Facebook"));
            host.Run("answer Cancel");
            host.Run("type Access token=EAAB-jcarter");
            host.Run("tap Log in with Facebook");
            Assert.Equal(Enums.UserLoginType.FACEBOOK, CurrentUserSingleton.CurrentLoginType);
            Assert.Equal("James Carter james.carter@example.org", $"{CurrentUserSingleton.firstName} {CurrentUserSingleton.lastName} {CurrentUserSingleton.email}");

            host.Run("type Access token=");
            Assert.StartsWith("== Log in ==", host.Run("tap Log in with Facebook"));
        }

        [Fact]
        public void AWrongCodeGetsItsErrorAndTheRightOneAddsTheCardThatAllAccountsLists()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);
            host.LogIn();
            Assert.Contains("- Maria | 5077123456780001", OpenAddCard(host));

            var screen = AddCard(host, "5077123456780003", "Ana", "111111");
            Assert.Contains("[alert] Verifying Account / EBT card is Failed: The verification code is not valid [OK]", screen);
            host.Run("answer OK");
            host.Run("type Verification code=246810");
            Assert.Contains("[alert] Info: The card was added [OK]", host.Run("tap Verify code"));
            screen = host.Run("answer OK");
            Assert.Contains("- Ana | 5077123456780003", screen);
            Assert.DoesNotContain("<Verify code>", screen);
        }

        [Fact]
        public void TappingACardMakesItTheCardInUseAndRenameRenamesIt()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);
            host.LogIn();
            OpenAddCard(host);
            AddCard(host, "5077123456780003", "Ana", "246810");
            host.Run("answer OK");

            Assert.Contains("Ana(************0003)", host.Run("tap Ana"));
            host.Run("type Nickname=Reyes");
            var screen = host.Run("tap Rename card");
            Assert.Contains("- Reyes | 5077123456780003", screen);
            Assert.Contains("Reyes(************0003)", screen);
        }

        [Fact]
        public void WithoutASignedInUserThePageVerifiesTheUserIdAndCardNumber()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);
            Assert.DoesNotContain("<Add EBT card>", OpenAddCard(host));

            host.Run("type User ID=mlopez");
            host.Run("type EBT Card Number=5077123456780002");
            Assert.Contains("[alert] The user name and card number do not match our records:  [Try again] [Cancel]", host.Run("tap Verify account"));
            host.Run("answer Cancel");
            host.Run("type EBT Card Number=5077123456780001");
            Assert.Contains("[alert] Success: Your account is verified [OK]", host.Run("tap Verify account"));
        }
    }
}
