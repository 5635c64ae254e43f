using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.Collections.Generic;
using AndroidHost;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RALRIVEL.Tests
{
    /// <summary>The agency's stand-in server on a free loopback port.</summary>
    public sealed class Agency : IDisposable
    {
        readonly Process process;

        public string Url { get; }

        public Agency(int tokenMinutes = 30)
        {
            // Binding to port 0 makes the OS pick a free port; the listener is stopped at once so
            // the server process can bind that port.
            var listener = new TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            Url = "http://127.0.0.1:" + ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // Runs AgencyServer.dll from the test output folder; tokenMinutes is passed on
            // unchanged as --token-minutes.
            process = Process.Start(new ProcessStartInfo("dotnet", $"AgencyServer.dll --urls {Url} --token-minutes {tokenMinutes}")
            {
                WorkingDirectory = AppContext.BaseDirectory,
                RedirectStandardOutput = true,
                UseShellExecute = false
            });
            // Tries a TCP connect every 100 ms. The filter swallows a SocketException only before
            // the 30-second deadline, so a later failure propagates and the constructor throws.
            for (var deadline = DateTime.Now.AddSeconds(30); ; System.Threading.Thread.Sleep(100))
            {
                try
                {
                    using (new TcpClient("127.0.0.1", new Uri(Url).Port))
                        break;
                }
                catch (SocketException) when (DateTime.Now < deadline)
                {
                }
            }
        }

        public void Dispose()
        {
            // Killing and waiting for exit ends the server before the next test starts its own.
            process.Kill();
            process.WaitForExit();
        }
    }

    /// <summary>Starts the app the way the host example does, against a given server.</summary>
    public static class App
    {
        public static Host Start(string serverUrl)
        {
            // Resets the statics before any files are written, so nothing from an earlier start in
            // this process carries over.
            Reset();
            // Each start gets its own folder, named by a GUID in 32 hex digits without dashes, so
            // properties and secure storage start empty.
            var dir = Path.Combine(Path.GetTempPath(), "ralrivel-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            HeadlessPlatform.PropertiesPath = Path.Combine(dir, "properties");
            Xamarin.Essentials.SecureStorage.FilePath = Path.Combine(dir, "securestorage.json");
            // The server's address as Settings saves it, for the requests of the first screen.
            using (var file = File.Create(HeadlessPlatform.PropertiesPath))
                new DataContractSerializer(typeof(Dictionary<string, object>)).WriteObject(file, new Dictionary<string, object> { ["ApplicationBaseURL"] = serverUrl });
            var host = new Host();
            host.Start();
            // Also sets the address on the running configuration service, which tests change later
            // to point requests elsewhere.
            DependencyService.Get<Interfaces.IConfiguration>().ApplicationBaseURL = serverUrl;
            return host;
        }

        /// <summary>The app keeps its state in statics, as one process on a phone does; a new start in the same process begins clean.</summary>
        public static void Reset()
        {
            // Calls MessagingCenter's non-public static ClearSubscribers by reflection so
            // subscriptions from earlier pages do not receive messages.
            typeof(MessagingCenter).GetMethod("ClearSubscribers", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            // Every static field of these four types is set back to its type's default: value
            // types get a new zero instance and reference types get null.
            foreach (var type in new[] { typeof(RALRIVEL.Bootstrapper), typeof(DraviRia.BaseBootstrapper), typeof(RALRIVEL.MobileAppContext), typeof(DraviRia.BaseAppContext) })
                foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
            Android.Content.Context.GrantedPermissions.Clear();
            Android.App.Activity.DeniedPermissions.Clear();
            Set(typeof(DraviRia.Extensions.CurrentUserSingleton), "instance", null);
            // These fields are set to fixed starting values, not to type defaults.
            DraviRia.Extensions.CurrentUserSingleton.DefaultNavigationAfterLogin = Enums.MenuType.HOME;
            Set(typeof(RALRIVEL.Config.Configuration), "_isShowingWhatsNEW", false);
            Set(typeof(RALRIVEL.Config.Configuration), "_lastCheckedApplicationVersionDate", DateTime.MinValue);
            global::Config.BaseConfiguration._langNum = -1;
            global::Config.BaseConfiguration.EffDateCode = "0";
            global::Config.BaseConfiguration.Current_Environment = global::Config.BaseConfiguration._default_Environment;
        }

        /// <summary>
        /// Only finds non-public static fields; if the name is missing, GetField returns null and
        /// the call throws.
        /// </summary>
        static void Set(Type type, string field, object value)
        {
            type.GetField(field, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, value);
        }

        /// <summary>
        /// Types the user ID and password into the login form and returns the screen shown after
        /// tapping Log in; by default it uses the user mlopez.
        /// </summary>
        public static string LogIn(this Host host, string user = "mlopez", string password = "Benefits2024")
        {
            host.Run("type User ID=" + user);
            host.Run("type Password=" + password);
            return host.Run("tap Log in");
        }
    }
}
