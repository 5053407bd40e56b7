// Stand-in for Encore's media controller, an SD card device layer: it writes into the folder MediaPath.
using System.IO;

namespace Encore.MediaController.Common
{
    public class MediaDescriptor
    {
        public string MediaPath { get; set; }
    }

    public enum MediaControllerStatus
    {
        Success,
        MediaNotFound
    }

    public static class MediaController
    {
        public static MediaControllerStatus WriteFile(MediaDescriptor mediaDescriptor, string fileName, string content)
        {
            if (!Directory.Exists(mediaDescriptor.MediaPath))
            {
                return MediaControllerStatus.MediaNotFound;
            }

            File.WriteAllText(Path.Combine(mediaDescriptor.MediaPath, fileName), content);
            return MediaControllerStatus.Success;
        }
    }
}
