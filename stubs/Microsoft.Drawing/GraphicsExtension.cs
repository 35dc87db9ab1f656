// Stand-in for Microsoft.Drawing.GraphicsExtension, which no package serves: only the one call the
// slider list makes, written from its callers.
namespace Microsoft.Drawing
{
    using System.Drawing;
    using System.Drawing.Imaging;

    /// <summary>
    /// Zeichenfunktionen, die <see cref="Graphics"/> fehlen
    /// </summary>
    public static class GraphicsExtension
    {
        /// <summary>
        /// Draws the image scaled into Rect. The colour of the image's top-left pixel is made
        /// transparent, so a bitmap in a single colour draws nothing.
        /// </summary>
        public static void DrawImageTransparent(this Graphics G, Image Image, Rectangle Rect)
        {
            using (ImageAttributes attributes = new ImageAttributes())
            {
                Color key = ((Bitmap)Image).GetPixel(0, 0);
                attributes.SetColorKey(key, key);
                G.DrawImage(Image, Rect, 0, 0, Image.Width, Image.Height, GraphicsUnit.Pixel, attributes);
            }
        }
    }
}
