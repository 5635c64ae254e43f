using Xunit;

namespace RALRIVEL.Tests
{
    public class LoginTests
    {
        [Fact]
        public void LogInShowsHomeWithTheGreetingAndLogOutReturnsToLogin()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);

            var home = host.LogIn();
            Assert.StartsWith("== Home ==", home);
            Assert.Contains("MARIA LOPEZ", home);
            Assert.Contains("( **** **** **** 0001 )", home);

            host.Run("menu");
            host.Run("tap Logout");
            Assert.Contains("[alert] Confirm: Would you like to logout? [Yes] [No]", host.Screen());
            Assert.StartsWith("== Log in ==", host.Run("answer Yes"));
            Assert.StartsWith("== Home ==", host.LogIn());
        }

        [Fact]
        public void WrongPasswordAndEmptyFieldShowTheirAlerts()
        {
            using var agency = new Agency();
            var host = App.Start(agency.Url);

            Assert.Contains("[alert] Error: Invalid login credentials [OK]", host.LogIn(password: "wrong"));
            host.Run("answer OK");
            Assert.Contains("Please enter valid user details", host.LogIn(password: ""));
        }
    }
}
