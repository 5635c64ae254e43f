// Stand-in for the maker's WCCNativeDroid.Renderers (not in the repository): plain renderer bases with the constructors
// the head's renderers call; they draw nothing on the headless platform.
using Android.Content;
using Xamarin.Forms.Platform.Android;

namespace WCCNativeDroid.Renderers
{
    public class NativeMenuGradientContentPageRenderer : PageRenderer
    {
        public NativeMenuGradientContentPageRenderer() { }
    }

    public class NativeLoginGradientContentPageRenderer : PageRenderer
    {
        public NativeLoginGradientContentPageRenderer(Context context) : base(context) { }
    }

    public class NativeBaseCameraGradientContentPageRenderer : PageRenderer
    {
        public NativeBaseCameraGradientContentPageRenderer(Context context) : base(context) { }
    }

    public class NativeListViewRenderer : ListViewRenderer
    {
        public NativeListViewRenderer() { }
    }

    public class NativeLabelRenderer : LabelRenderer
    {
        public NativeLabelRenderer() { }
    }

    public class NativeCustomEntryRenderer : EntryRenderer
    {
        public NativeCustomEntryRenderer(Context context) : base(context) { }
    }

    public class NativeButtonRenderer : ButtonRenderer
    {
        public NativeButtonRenderer() { }
    }

    public class NativeAccessibleButtonRenderer : ButtonRenderer
    {
        public NativeAccessibleButtonRenderer() { }
    }

    public class NativeCustomDatePickerRenderer : DatePickerRenderer
    {
        public NativeCustomDatePickerRenderer() { }
    }
}
