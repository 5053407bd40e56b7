// Stand-in for Encore's media controller, which writes to a patient's SD card, a device layer
// that can't be had here: it writes the file into the folder that the descriptor names.
using System.IO;

namespace Encore.MediaController.Common
{
    public class MediaDescriptor
    {
        /// <summary>
        /// The card's folder
        /// </summary>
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
