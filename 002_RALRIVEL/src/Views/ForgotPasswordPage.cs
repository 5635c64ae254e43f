/*
 * Gives the app its forgot-password page, which passes the app context to the base page.
 */
using Interfaces;

namespace RALRIVEL.Views
{
    public class ForgotPasswordPage : DraviRia.Views.BaseForgotPasswordPage
    {
        public ForgotPasswordPage(IAppContext appContext) : base(appContext)
        {
        }
    }
}
