using System;
using System.IO;
using System.Threading.Tasks;

namespace Jalreza.XNA
{
    /// <summary>
    /// Reads and writes the app's files in a per-user folder (LocalApplicationData/&lt;app name&gt;).
    /// There is no cloud copy on this platform, so Read and ReadLocal read the same file.
    /// </summary>
    public class FileService
    {
        private readonly string _directory;
        private readonly object _lock = new object();
        private Task _last = Task.CompletedTask;

        public FileService(string appName)
        {
            _directory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), appName);
        }

        /// <summary>
        /// Faults with FileNotFoundException when the file does not exist.
        /// </summary>
        public Task Read(string name, Action<Stream> action)
        {
            return Queue(() =>
            {
                using (var stream = File.OpenRead(Path.Combine(_directory, name)))
                {
                    action(stream);
                }
            });
        }

        public Task ReadLocal(string name, Action<Stream> action)
        {
            return Read(name, action);
        }

        /// <summary>
        /// The action writes the whole file; the stream is closed by this service.
        /// </summary>
        public Task Write(string name, Action<Stream> action)
        {
            return Queue(() =>
            {
                Directory.CreateDirectory(_directory);
                using (var stream = File.Create(Path.Combine(_directory, name)))
                {
                    action(stream);
                }
            });
        }

        public Task Delete(string name)
        {
            return Queue(() => File.Delete(Path.Combine(_directory, name)));
        }

        /// <summary>
        /// File work runs one at a time in the order it is asked for, so the last write asked for is
        /// the one left on disk.
        /// </summary>
        private Task Queue(Action work)
        {
            lock (_lock)
            {
                _last = _last.ContinueWith(_ => work(), TaskScheduler.Default);
                return _last;
            }
        }

        /// <summary>
        /// Opens the address through an Android VIEW intent.
        /// </summary>
        public void OpenUrl(string url)
        {
            Microsoft.Xna.Framework.Game.Activity.StartActivity(new Android.Content.Intent(Android.Content.Intent.ActionView, Android.Net.Uri.Parse(url)));
        }
    }
}
