// Stand-in for Xamarin.Forms.Platform.Android (Xamarin.Forms 5 for MonoAndroid): FormsAppCompatActivity,
// Forms.Init / Forms.Context, PlatformEffect and the renderer bases. Forms.Init installs the headless platform.
using System;
using Android.Content;
using Android.OS;

namespace Xamarin.Forms
{
    public static class Forms
    {
        [Obsolete("Context is obsolete as of version 2.5. Please use a local context instead.")]
        public static Context Context { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            Platform.Android.HeadlessPlatform.Init(activity);
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>
    /// Derives from plain Activity here, unlike Xamarin.Forms, where it derives from
    /// AppCompatActivity.
    /// </summary>
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        public static int TabLayoutResource { get; set; }
        public static int ToolbarResource { get; set; }

        protected FormsAppCompatActivity()
        {
        }

        /// <summary>
        /// Unlike Xamarin.Forms, which builds the platform and sets the activity's content here,
        /// this stub creates no views and only queues SendStart.
        /// </summary>
        protected void LoadApplication(Application application)
        {
            if (application == null)
                throw new ArgumentNullException(nameof(application));
            // Android calls OnStart after OnCreate returns; Forms then starts the application.
            HeadlessPlatform.Post(application.SendStart);
        }

        /// <summary>The top modal page, else the main page, handles back; a modal page that does not is popped; otherwise the activity finishes.</summary>
        public override void OnBackPressed()
        {
            var main = Application.Current?.MainPage;
            if (main != null)
            {
                var modals = main.Navigation.ModalStack;
                if (modals.Count > 0)
                {
                    if (!modals[modals.Count - 1].SendBackButtonPressed())
                        main.Navigation.PopModalAsync();
                    return;
                }
                if (main.SendBackButtonPressed())
                    return;
            }
            base.OnBackPressed();
        }
    }

    public abstract class PlatformEffect : PlatformEffect<global::Android.Views.ViewGroup, global::Android.Views.View>
    {
    }

    /// <summary>
    /// Not generic and draws nothing, unlike the Forms renderer bases; it only keeps the context.
    /// </summary>
    public class VisualElementRenderer : global::Android.Views.ViewGroup
    {
        protected VisualElementRenderer(Context context)
        {
            Context = context;
        }

        public Context Context { get; }
    }

    public class PageRenderer : VisualElementRenderer
    {
        [Obsolete]
        public PageRenderer() : base(Forms.Context) { }
        public PageRenderer(Context context) : base(context) { }
    }

    public class ListViewRenderer : VisualElementRenderer
    {
        [Obsolete]
        public ListViewRenderer() : base(Forms.Context) { }
    }

    public class LabelRenderer : VisualElementRenderer
    {
        [Obsolete]
        public LabelRenderer() : base(Forms.Context) { }
    }

    public class EntryRenderer : VisualElementRenderer
    {
        public EntryRenderer(Context context) : base(context) { }
    }

    public class ButtonRenderer : VisualElementRenderer
    {
        [Obsolete]
        public ButtonRenderer() : base(Forms.Context) { }
    }

    public class DatePickerRenderer : VisualElementRenderer
    {
        [Obsolete]
        public DatePickerRenderer() : base(Forms.Context) { }
    }
}
