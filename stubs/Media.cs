// Stand-in for the media plugin's camera: a shot is a picture's path read from standard input.
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;
using Xamarin.Forms;

namespace Plugin.Media.Abstractions
{
    public enum CameraDevice { Rear }

    public class StoreCameraMediaOptions
    {
        public string Name { get; set; }
        public CameraDevice DefaultCamera { get; set; }
    }

    public class MediaFile
    {
        readonly string path;
        public MediaFile(string path) { this.path = path; }
        public Stream GetStream() => File.OpenRead(path);
    }
}

namespace Plugin.Media
{
    public class CrossMedia
    {
        public static CrossMedia Current { get; } = new CrossMedia();
        /// <summary>
        /// Fixed true here, unlike the real plugin, which checks the device.
        /// </summary>
        public bool IsCameraAvailable => true;
        public bool IsTakePhotoSupported => true;
        public Task<bool> Initialize() => Task.FromResult(true);

        public async Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options)
        {
            Console.WriteLine("Camera: a picture's path (empty line cancels):");
            var line = await Task.Run(Console.ReadLine);
            // End of input quits the app and leaves this task pending forever, which the real
            // plugin never does.
            if (line == null)
            {
                Application.Current.Quit();
                await Task.Delay(Timeout.Infinite);
            }
            if (line.Length == 0) return null;
            var copy = Path.Combine(Path.GetTempPath(), options.Name + Path.GetExtension(line));
            File.Copy(line, copy);
            return new MediaFile(copy);
        }
    }
}
