// Stand-in for Xam.Plugin.FilePicker (Plugin.FilePicker, Plugin.FilePicker.Abstractions). The host names the
// real file the user picks in CrossFilePicker.FileToPick; null means the user cancels.
using System.IO;
using System.Threading.Tasks;
using Plugin.FilePicker.Abstractions;
using Plugins;

namespace Plugin.FilePicker.Abstractions
{
    public class FileData
    {
        public FileData(string filePath, string fileName, byte[] dataArray)
        {
            FilePath = filePath;
            FileName = fileName;
            DataArray = dataArray;
        }

        public string FilePath { get; }
        public string FileName { get; set; }
        public byte[] DataArray { get; }
        public Stream GetStream() => new MemoryStream(DataArray, false);
    }
}

namespace Plugin.FilePicker
{
    public static class CrossFilePicker
    {
        public static string FileToPick { get; set; }
        public static FilePickerImplementation Current { get; } = new FilePickerImplementation();
    }

    public class FilePickerImplementation
    {
        /// <summary>
        /// allowedTypes is ignored and no picker appears; the file named by the host is read whole,
        /// whatever its type.
        /// </summary>
        public Task<FileData> PickFile(string[] allowedTypes = null)
        {
            var path = CrossFilePicker.FileToPick;
            PluginLog.Add("FilePicker.PickFile " + (path ?? "(cancelled)"));
            return Task.FromResult(path == null ? null : new FileData(path, Path.GetFileName(path), File.ReadAllBytes(path)));
        }
    }
}
