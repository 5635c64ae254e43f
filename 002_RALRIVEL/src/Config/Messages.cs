/*
 * Registers the app's messages with the DependencyService; every text is inherited from
 * BaseMessages.
 */
[assembly: Xamarin.Forms.Dependency(typeof(RALRIVEL.Config.Messages))]
namespace RALRIVEL.Config
{
    public class Messages : global::Config.BaseMessages, WCCExtensions.Interfaces.IMessages
    {
    }
}
