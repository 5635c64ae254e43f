// Stand-in for Xam.Plugin.Media (Plugin.Media, Plugin.Media.Abstractions). The host names the real image file
// the camera takes or the gallery gives in CrossMedia.PhotoFile; null means the user cancels.
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;
using Plugins;

namespace Plugin.Media.Abstractions
{
    public enum PhotoSize { Small, Medium, Large, Full, Custom, MaxWidthHeight }

    public class StoreCameraMediaOptions
    {
        public string Directory { get; set; }
        public string Name { get; set; }
        public PhotoSize PhotoSize { get; set; } = PhotoSize.Full;
        public int CompressionQuality { get; set; } = 100;
    }

    public class PickMediaOptions
    {
        public PhotoSize PhotoSize { get; set; } = PhotoSize.Full;
        public int CompressionQuality { get; set; } = 100;
    }

    public class MediaFile : IDisposable
    {
        public MediaFile(string path) { Path = path; }
        public string Path { get; }
        public Stream GetStream() => File.OpenRead(Path);
        public void Dispose() { }
    }
}

namespace Plugin.Media
{
    public static class CrossMedia
    {
        public static string PhotoFile { get; set; }
        public static MediaImplementation Current { get; } = new MediaImplementation();
    }

    public class MediaImplementation
    {
        public bool IsCameraAvailable { get; private set; }

        /// <summary>
        /// Reports a camera without checking any hardware.
        /// </summary>
        public Task<bool> Initialize()
        {
            PluginLog.Add("CrossMedia.Initialize");
            IsCameraAvailable = true;
            return Task.FromResult(true);
        }

        public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options, CancellationToken token = default) => Photo("TakePhotoAsync");

        public Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null, CancellationToken token = default) => Photo("PickPhotoAsync");

        /// <summary>
        /// Options and token are ignored: the named file comes back as is, not resized, compressed
        /// or saved under Directory and Name.
        /// </summary>
        Task<MediaFile> Photo(string call)
        {
            var path = CrossMedia.PhotoFile;
            PluginLog.Add("CrossMedia." + call + " " + (path ?? "(cancelled)"));
            return Task.FromResult(path == null ? null : new MediaFile(path));
        }
    }
}
