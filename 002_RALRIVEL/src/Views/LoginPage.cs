/*
 * Gives the app its login page, which passes the app context to the base.
 */
using Interfaces;

namespace RALRIVEL.Views
{
    public class LoginPage : DraviRia.Views.Login.BaseLoginPage
    {
        public LoginPage(IAppContext appContext) : base(appContext)
        {
        }
    }
}
