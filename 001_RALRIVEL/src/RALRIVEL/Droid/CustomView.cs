/*
 * Defines Android renderer types that each inherit everything from a renderer in the
 * WCCNativeDroid library and add no members of their own, so all drawing and event handling comes
 * from those base classes. Any change in behaviour belongs in the base renderers; these subclasses
 * only give a concrete type inside the RALRIVEL.Droid namespace. The constructors differ in one
 * way: the login page, entry and camera page renderers take an Android Context and pass it on to
 * the base, while the rest use parameterless constructors.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Content.Res;
using Android.App;
using WCCExtensions;
using WCCNativeDroid.Renderers;
using Rg.Plugins.Popup;
using Xamarin.Essentials;

namespace RALRIVEL.Droid
{
    /// <summary>
    /// The empty body means construction relies entirely on the base renderer's parameterless
    /// constructor.
    /// </summary>
    public class Menu : WCCNativeDroid.Renderers.NativeMenuGradientContentPageRenderer
    {
        #region Constructors
        public Menu()
        {
        }
        #endregion
    }

    /// <summary>
    /// Passes the Context unchanged to the base constructor, and the base type decides what to do
    /// with it.
    /// </summary>
    public class LoginGradientContentPageRenderer : WCCNativeDroid.Renderers.NativeLoginGradientContentPageRenderer
    {
        #region Constructors
        public LoginGradientContentPageRenderer(Context context) : base(context)
        {
        }
        #endregion
    }

    public class CustomListViewRenderer : WCCNativeDroid.Renderers.NativeListViewRenderer
    {
        #region Constructors
        public CustomListViewRenderer()
        {
        }
        #endregion
    }

    public class LabelRenderer : WCCNativeDroid.Renderers.NativeLabelRenderer
    {
        #region Constructors
        public LabelRenderer()
        {
        }
        #endregion
    }

    public class CustomEntryRenderer : WCCNativeDroid.Renderers.NativeCustomEntryRenderer
    {
        #region Constructors
        public CustomEntryRenderer(Context context) : base(context)
        {
        }
        #endregion
    }

    public class CustomButtonRenderer : WCCNativeDroid.Renderers.NativeButtonRenderer
    {
        #region Constructors
        public CustomButtonRenderer()
        {
        }
        #endregion
    }

    public class AccessibleButtonRenderer : NativeAccessibleButtonRenderer
    {
        #region Constructors
        public AccessibleButtonRenderer()
        {
        }
        #endregion
    }

    public class CustomDatePickerRenderer : WCCNativeDroid.Renderers.NativeCustomDatePickerRenderer
    {
        #region Constructors
        public CustomDatePickerRenderer()
        {
        }
        #endregion
    }

    public class BaseCameraGradientContentPageRenderer : NativeBaseCameraGradientContentPageRenderer
    {
        #region Constructors
        public BaseCameraGradientContentPageRenderer(Context context) : base(context)
        {
        }
        #endregion
    }
}
