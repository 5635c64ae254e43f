// Stand-in for Xamarin.Essentials (Launcher, DeviceInfo/DevicePlatform, SecureStorage, Platform): the real
// package's netstandard build throws for these on this platform.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;
using Plugins;
using Xamarin.Forms;

namespace Xamarin.Essentials
{
    public static class Launcher
    {
        /// <summary>
        /// Neither method reaches Android: any well-formed absolute URI counts as openable, and
        /// OpenAsync only logs it, where the real Launcher asks the system and starts the app that
        /// handles the URI.
        /// </summary>
        public static Task<bool> CanOpenAsync(string uri) => Task.FromResult(Uri.TryCreate(uri, UriKind.Absolute, out _));

        public static Task OpenAsync(string uri)
        {
            PluginLog.Add("Launcher.OpenAsync " + new Uri(uri).AbsoluteUri);
            return Task.CompletedTask;
        }
    }

    public static class DeviceInfo
    {
        public static DevicePlatform Platform => DevicePlatform.Create(Device.RuntimePlatform);
    }

    public readonly record struct DevicePlatform
    {
        readonly string name;
        DevicePlatform(string name) { this.name = name; }
        public static DevicePlatform Android { get; } = new DevicePlatform("Android");
        public static DevicePlatform iOS { get; } = new DevicePlatform("iOS");
        public static DevicePlatform Create(string devicePlatform) => new DevicePlatform(devicePlatform);
        public override string ToString() => name ?? "";
    }

    /// <summary>Values live in memory and, when FilePath is set, in that JSON file.</summary>
    public static class SecureStorage
    {
        /// <summary>
        /// The real SecureStorage has no such property and encrypts with the Android keystore; here
        /// values are kept as plain JSON.
        /// </summary>
        public static string FilePath { get; set; }

        static readonly object gate = new object();
        static Dictionary<string, string> values;
        static string loadedFrom;

        static Dictionary<string, string> Values()
        {
            if (values == null || loadedFrom != FilePath)
            {
                loadedFrom = FilePath;
                values = FilePath != null && File.Exists(FilePath)
                    ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
                    : new Dictionary<string, string>();
            }
            return values;
        }

        static void Save()
        {
            if (FilePath != null) File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
        }

        public static Task<string> GetAsync(string key)
        {
            lock (gate) return Task.FromResult(Values().TryGetValue(key, out var value) ? value : null);
        }

        public static Task SetAsync(string key, string value)
        {
            if (value == null) throw new ArgumentNullException(nameof(value));
            lock (gate) { Values()[key] = value; Save(); }
            return Task.CompletedTask;
        }

        public static bool Remove(string key)
        {
            lock (gate) { var removed = Values().Remove(key); Save(); return removed; }
        }

        public static void RemoveAll()
        {
            PluginLog.Add("SecureStorage.RemoveAll");
            lock (gate) { Values().Clear(); Save(); }
        }
    }

    /// <summary>The Android head passes Activity, Bundle and Permission[]; they are taken as object.</summary>
    public static class Platform
    {
        public static void Init(object activity, object bundle) => PluginLog.Add("Essentials.Platform.Init");

        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, object grantResults) =>
            PluginLog.Add($"Essentials.Platform.OnRequestPermissionsResult {requestCode} {string.Join(",", permissions)}");
    }
}
