/*
 * Exposes the library's accessibility effect under this app's namespace and adds nothing to it.
 */
using Android.App;
using Xamarin.Forms;

namespace RALRIVEL.Droid.Extensions
{
    public class AddAccessibilityEffect : WCCNativeDroid.Extensions.NativeAddAccessibilityEffect
    {
    }
}
