/*
 * Looks up an image by name in the Images resources.
 */
using System.Resources;

namespace ZalneVio.Controls
{
    public static class ResouceHelper
    {
        //初始化资源管理器
        public static System.Drawing.Image GetImage(string imageName)
        {
            // Builds a new ResourceManager per call; the cast fails for non-image resources.
            ResourceManager rm = new ResourceManager(typeof(Images));
            System.Drawing.Image image = (System.Drawing.Image)rm.GetObject(imageName);
            return image;
        }
    }
}
