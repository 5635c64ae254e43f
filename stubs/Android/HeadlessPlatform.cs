// Stand-in for the Forms Android platform services (Xamarin.Forms 5 for MonoAndroid), without a screen:
// Device.PlatformServices, Device.Info, the system styles, Application.Properties in a file, one UI loop
// (main-thread work, timers, the continuations of async void handlers) and the open alerts and action sheets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public static class HeadlessPlatform
    {
        class Timer
        {
            public DateTime Due;
            public TimeSpan Interval;
            public Func<bool> Callback;
        }

        static readonly object Gate = new object();
        static readonly Queue<Action> Work = new Queue<Action>();
        static readonly List<Timer> Timers = new List<Timer>();
        static readonly object Subscriber = new object();
        static LoopContext context = new LoopContext();
        static Thread uiThread;
        static Page visible;

        internal static Context Activity;

        /// <summary>The file that keeps Application.Properties.</summary>
        public static string PropertiesPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "PropertyStore.forms");

        /// <summary>The open alerts (AlertArguments) and action sheets (ActionSheetArguments), newest last.</summary>
        public static readonly List<object> Dialogs = new List<object>();

        /// <summary>Checks by other stand-ins that say the app now waits for the user (an open popup, a scanner ...).</summary>
        public static readonly List<Func<bool>> UserWaits = new List<Func<bool>>();

        internal static bool IsInvokeRequired => Thread.CurrentThread != uiThread;

        /// <summary>Installs the platform for the calling thread, which becomes the UI thread; pending work of an earlier start is dropped.</summary>
        internal static void Init(Context activity)
        {
            Activity = activity;
            uiThread = Thread.CurrentThread;
            context = new LoopContext();
            SynchronizationContext.SetSynchronizationContext(context);
            lock (Gate)
            {
                Work.Clear();
                Timers.Clear();
            }
            lock (Dialogs)
                Dialogs.Clear();
            visible = null;

            Device.PlatformServices = new PlatformServices();
            Device.Info = new HeadlessDeviceInfo();
            // Always Phone here, whatever the screen size, unlike Xamarin.Forms, which can choose
            // Tablet from the screen width.
            Device.SetIdiom(TargetIdiom.Phone);
            Ticker.SetDefault(null);
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            DependencyService.Register<IDeserializer, PropertiesDeserializer>();
            // An empty attribute list means no ExportRenderer or other export attributes are
            // scanned for, unlike Xamarin.Forms, which registers the ones it finds in the app's
            // assemblies.
            Registrar.RegisterAll(new Type[0]);

            MessagingCenter.Unsubscribe<Page, AlertArguments>(Subscriber, Page.AlertSignalName);
            MessagingCenter.Unsubscribe<Page, ActionSheetArguments>(Subscriber, Page.ActionSheetSignalName);
            // Alerts and action sheets are never shown here: each is only kept in Dialogs, and the
            // page's DisplayAlert or DisplayActionSheet task completes only when Answer or
            // AnswerAlert sets its result.
            MessagingCenter.Subscribe<Page, AlertArguments>(Subscriber, Page.AlertSignalName, (page, args) => Open(args));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(Subscriber, Page.ActionSheetSignalName, (page, args) => Open(args));
        }

        /// <summary>Queues an action on the UI loop, from any thread.</summary>
        public static void Post(Action action)
        {
            lock (Gate)
            {
                Work.Enqueue(action);
                Monitor.PulseAll(Gate);
            }
        }

        internal static void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            lock (Gate)
            {
                Timers.Add(new Timer { Due = DateTime.UtcNow + interval, Interval = interval, Callback = callback });
                Monitor.PulseAll(Gate);
            }
        }

        internal static void Wake()
        {
            lock (Gate)
                Monitor.PulseAll(Gate);
        }

        /// <summary>
        /// Runs the UI loop on the calling thread (it becomes the UI thread) until nothing is pending: no queued work, no timer, and no
        /// async void handler still running, unless the app waits for the user (an open dialog or a UserWaits check). Work from other
        /// threads (e.g. HTTP answers) is waited for. Returns false when the timeout comes first. An exception of the app comes out here.
        /// </summary>
        public static bool RunUntilIdle(TimeSpan timeout)
        {
            uiThread = Thread.CurrentThread;
            SynchronizationContext.SetSynchronizationContext(context);
            var deadline = DateTime.UtcNow + timeout;
            while (true)
            {
                var next = Next();
                if (next != null)
                {
                    next();
                    continue;
                }
                if (UpdatePages())
                    continue;
                lock (Gate)
                {
                    if (Work.Count > 0)
                        continue;
                    if (Timers.Count == 0 && (context.Operations == 0 || WaitsForUser()))
                        return true;
                    var now = DateTime.UtcNow;
                    if (now >= deadline)
                        return false;
                    var wait = deadline - now;
                    foreach (var timer in Timers)
                        if (timer.Due - now < wait)
                            wait = timer.Due - now;
                    if (wait > TimeSpan.Zero)
                        Monitor.Wait(Gate, wait);
                }
            }
        }

        static Action Next()
        {
            lock (Gate)
            {
                if (Work.Count > 0)
                    return Work.Dequeue();
                var now = DateTime.UtcNow;
                var timer = Timers.Where(t => t.Due <= now).OrderBy(t => t.Due).FirstOrDefault();
                if (timer == null)
                    return null;
                Timers.Remove(timer);
                return () =>
                {
                    if (timer.Callback())
                        StartTimer(timer.Interval, timer.Callback);
                };
            }
        }

        static bool WaitsForUser()
        {
            lock (Dialogs)
                if (Dialogs.Count > 0)
                    return true;
            return UserWaits.Any(wait => wait());
        }

        /// <summary>The page the user sees: the top modal page, else the main page, down through navigation, tabs and the flyout's detail.</summary>
        public static Page CurrentPage
        {
            get
            {
                var page = Application.Current?.MainPage;
                if (page == null)
                    return null;
                var modals = page.Navigation.ModalStack;
                if (modals.Count > 0)
                    page = modals[modals.Count - 1];
                while (true)
                {
                    if (page is FlyoutPage flyout)
                        page = flyout.Detail;
                    else if (page is IPageContainer<Page> container && container.CurrentPage != null)
                        page = container.CurrentPage;
                    else
                        return page;
                }
            }
        }

        // Like the renderers on Android: every page shown gets its platform (so its alerts are sent), and a change of
        // the page the user sees sends Disappearing to the old one and Appearing to the new one.
        static bool UpdatePages()
        {
            var main = Application.Current?.MainPage;
            if (main != null)
            {
                Enable(main);
                foreach (var modal in main.Navigation.ModalStack)
                    Enable(modal);
            }
            var page = CurrentPage;
            if (page == visible)
                return false;
            var old = visible;
            visible = page;
            if (old != null)
                ((IPageController)old).SendDisappearing();
            if (page != null)
                ((IPageController)page).SendAppearing();
            return true;
        }

        static void Enable(Page page)
        {
            page.IsPlatformEnabled = true;
            foreach (var child in ((IElementController)page).LogicalChildren.OfType<Page>())
                Enable(child);
        }

        internal static void Open(object dialog)
        {
            lock (Dialogs)
                Dialogs.Add(dialog);
        }

        /// <summary>Answers the newest dialog with one of its button texts (an alert's accept or cancel, an action sheet's button, cancel or destruction).</summary>
        public static bool Answer(string button)
        {
            object top;
            lock (Dialogs)
                top = Dialogs.LastOrDefault();
            if (top is AlertArguments alert && button != null && (button == alert.Accept || button == alert.Cancel))
                return AnswerAlert(button == alert.Accept);
            if (top is ActionSheetArguments sheet && button != null && (button == sheet.Cancel || button == sheet.Destruction || sheet.Buttons.Contains(button)))
            {
                lock (Dialogs)
                    Dialogs.Remove(sheet);
                sheet.SetResult(button);
                return true;
            }
            return false;
        }

        /// <summary>Accepts or cancels the newest dialog if it is an alert.</summary>
        public static bool AnswerAlert(bool accept)
        {
            AlertArguments alert;
            lock (Dialogs)
            {
                alert = Dialogs.LastOrDefault() as AlertArguments;
                if (alert == null)
                    return false;
                Dialogs.Remove(alert);
            }
            alert.SetResult(accept);
            return true;
        }
    }

    class LoopContext : SynchronizationContext
    {
        public int Operations;

        public override void Post(SendOrPostCallback d, object state)
        {
            HeadlessPlatform.Post(() => d(state));
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (!HeadlessPlatform.IsInvokeRequired)
            {
                d(state);
                return;
            }
            using (var done = new ManualResetEventSlim())
            {
                HeadlessPlatform.Post(() =>
                {
                    try { d(state); }
                    finally { done.Set(); }
                });
                done.Wait();
            }
        }

        public override SynchronizationContext CreateCopy()
        {
            return this;
        }

        public override void OperationStarted()
        {
            Interlocked.Increment(ref Operations);
        }

        public override void OperationCompleted()
        {
            Interlocked.Decrement(ref Operations);
            HeadlessPlatform.Wake();
        }
    }

    class LoopTicker : Ticker
    {
        int generation;

        protected override void EnableTimer()
        {
            var current = ++generation;
            // Frames come from a 16 ms timer on the UI loop rather than from Android's animator;
            // raising generation in DisableTimer or in a later EnableTimer makes an older callback
            // skip its signal and return false, which drops that timer.
            HeadlessPlatform.StartTimer(TimeSpan.FromMilliseconds(16), () =>
            {
                if (current == generation)
                    SendSignals();
                return current == generation;
            });
        }

        protected override void DisableTimer()
        {
            generation++;
        }
    }

    class PlatformServices : IPlatformServices
    {
        static readonly HttpClient Http = new HttpClient();

        public bool IsInvokeRequired => HeadlessPlatform.IsInvokeRequired;

        /// <summary>
        /// Always Light, where Xamarin.Forms reads the theme from the Android configuration.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action)
        {
            HeadlessPlatform.Post(action);
        }

        public Ticker CreateTicker()
        {
            return new LoopTicker();
        }

        public Assembly[] GetAssemblies()
        {
            // Android loads the app's assemblies at start; here they are loaded when Forms first looks for them.
            foreach (var name in HeadlessPlatform.Activity.GetType().Assembly.GetReferencedAssemblies())
                Assembly.Load(name);
            return AppDomain.CurrentDomain.GetAssemblies();
        }

        public string GetHash(string input)
        {
            return GetMD5Hash(input);
        }

        public string GetMD5Hash(string input)
        {
            return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();
        }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Caption: return 12;
                case NamedSize.Header: return 96;
                case NamedSize.Title: return 24;
                case NamedSize.Subtitle: return 16;
                default: return typeof(InputView).IsAssignableFrom(targetElementType) ? 18 : 14;
            }
        }

        public Color GetNamedColor(string name)
        {
            return Color.Default;
        }

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            return Http.GetStreamAsync(uri, cancellationToken);
        }

        /// <summary>
        /// Throws here, where Xamarin.Forms returns the app's isolated storage.
        /// </summary>
        public IIsolatedStorageFile GetUserStoreForApplication()
        {
            throw new NotSupportedException("No isolated storage on the headless platform.");
        }

        public void OpenUriAction(Uri uri)
        {
            HeadlessPlatform.Activity.StartActivity(new Intent(Intent.ActionView, global::Android.Net.Uri.Parse(uri.ToString())));
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            HeadlessPlatform.StartTimer(interval, callback);
        }

        public void QuitApplication()
        {
            (HeadlessPlatform.Activity as global::Android.App.Activity)?.Finish();
        }

        /// <summary>
        /// Every element measures as zero by zero here, where Xamarin.Forms measures its native
        /// view.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            // There are no native views to measure.
            return new SizeRequest(Size.Zero);
        }
    }

    class HeadlessDeviceInfo : DeviceInfo
    {
        static global::Android.Util.DisplayMetrics Metrics => global::Android.Content.Res.Resources.System.DisplayMetrics;

        public override Size PixelScreenSize => new Size(Metrics.WidthPixels, Metrics.HeightPixels);

        public override Size ScaledScreenSize => new Size(Metrics.WidthPixels / Metrics.Density, Metrics.HeightPixels / Metrics.Density);

        public override double ScalingFactor => Metrics.Density;
    }

    class SystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            return new ResourceDictionary
            {
                [Device.Styles.TitleStyleKey] = LabelStyle(NamedSize.Title),
                [Device.Styles.SubtitleStyleKey] = LabelStyle(NamedSize.Subtitle),
                [Device.Styles.BodyStyleKey] = LabelStyle(NamedSize.Body),
                [Device.Styles.CaptionStyleKey] = LabelStyle(NamedSize.Caption),
                [Device.Styles.ListItemTextStyleKey] = LabelStyle(NamedSize.Medium),
                [Device.Styles.ListItemDetailTextStyleKey] = LabelStyle(NamedSize.Small)
            };
        }

        static Style LabelStyle(NamedSize size)
        {
            var style = new Style(typeof(Label));
            style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = Device.GetNamedSize(size, typeof(Label)) });
            return style;
        }
    }

    class PropertiesDeserializer : IDeserializer
    {
        static readonly DataContractSerializer Serializer = new DataContractSerializer(typeof(Dictionary<string, object>));

        /// <summary>
        /// Reads a plain file at PropertiesPath synchronously, where Xamarin.Forms uses the
        /// PropertyStore.forms file in isolated storage.
        /// </summary>
        public Task<IDictionary<string, object>> DeserializePropertiesAsync()
        {
            var path = HeadlessPlatform.PropertiesPath;
            if (!File.Exists(path))
                return Task.FromResult<IDictionary<string, object>>(null);
            using (var stream = File.OpenRead(path))
                return Task.FromResult((IDictionary<string, object>)Serializer.ReadObject(stream));
        }

        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            var path = HeadlessPlatform.PropertiesPath;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            using (var stream = File.Create(path))
                Serializer.WriteObject(stream, new Dictionary<string, object>(properties));
            return Task.CompletedTask;
        }
    }
}
