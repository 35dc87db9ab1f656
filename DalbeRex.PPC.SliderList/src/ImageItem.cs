namespace DalbeRex.PPC.SliderList
{
    using System.Drawing;

    /// <summary>
    /// <see cref="BaseItem"/> Element, welches ein <see cref="Bitmap"/>-Objekt Element anzeigt
    /// </summary>
    public class ImageItem : BaseItem
    {
        /// <summary>
        /// Das <see cref="Bitmap"/>-Element welches angezeigt wird
        /// </summary>
        public Bitmap Picture { get { return picture; } set { picture = value; } }

        /// <summary>
        /// Das <see cref="Bitmap"/>-Element welches angezeigt wird
        /// </summary>
        private Bitmap picture = null;
        
        /// <summary>
        /// Erzeugt eine neue Instanz eines <see cref="ImageItem"/> Elements
        /// </summary>
        /// <param name="SL">Das umgebende / hostende <see cref="SliderList"/>-Objekt</param>
        public ImageItem(SliderList SL) : base(SL)
        {
        }

        /// <summary>
        /// Zeichnet dieses Element auf einem <see cref="Graphics"/>-Objekt
        /// </summary>
        /// <param name="G"><see cref="Graphics"/>-Objekt auf dem gezeichnet werden soll</param>
        /// <param name="Top">Position der oberen Kannte des Elements auf dem <see cref="Graphics"/>-Objekt</param>
        /// <param name="Width">Breite des Elements</param>
        public override void Paint(System.Drawing.Graphics G, int Top, int Width)
        {
            if (isVisible)
            {
                int Left = 0;
                int mheight = Picture != null ? Picture.Height : 0;

                if (Picture != null)
                {
                    // A picture narrower than the row keeps its size and is centered. A wider or
                    // equally wide picture is scaled to the row width with its aspect ratio kept.
                    // Example: 100x50 in width 240 gives Left 70; 480x200 gives height 100.
                    if (Picture.Width < Width)
                        Left = (Width - Picture.Width) / 2;
                    else
                        mheight = (int)(Picture.Height * ((float)Width / Picture.Width));

                    G.DrawImage(picture, new Rectangle(Left, Top, Width - (2 * Left), mheight), new Rectangle(0, 0, Picture.Width, Picture.Height), GraphicsUnit.Pixel);

                    // The row height is known only after the first paint and stays at the default
                    // 60 until then. Without a picture it is never changed.
                    height = mheight;
                }
            }
        }
    }
}
