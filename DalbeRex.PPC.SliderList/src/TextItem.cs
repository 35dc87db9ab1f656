namespace DalbeRex.PPC.SliderList
{
    using System.Drawing;

    /// <summary>
    /// Element, welches ein Text anzeigt
    /// </summary>
    public class TextItem : BaseItem
    {
        /// <summary>
        /// Erzeugt eine neue Instanz eines <see cref="TextItem"/> Elements
        /// </summary>
        /// <param name="SL">Das umgebende / hostende <see cref="SliderList"/>-Objekt</param>
        public TextItem(SliderList SL) : base(SL)
        {
        }

        /// <summary>
        /// Liefert eine string Repräsentation dieses Objekts
        /// </summary>
        /// <returns>Liefert die string Repräsentation dieses Objekts</returns>
        public override string ToString()
        {
            return Text;
        }

        /// <summary>
        /// Der Text, des Elements
        /// </summary>
        private string text = null;

        /// <summary>
        /// Schrifftart des Elements
        /// </summary>
        private Font font = null;

        /// <summary>
        /// Textfarbe des Elements
        /// </summary>
        private Color textColor;
        
        /// <summary>
        /// Rechteck, worin der Text eingefügt wird
        /// </summary>
        protected Rectangle textRect = new Rectangle(-1, -1, -1, -1);

        /// <summary>
        /// Das text, des Elements
        /// </summary>
        public string Text { get { return text; } set { text = value; } }

        /// <summary>
        /// Die Schrifftart des Elements
        /// </summary>
        public Font Font { get { return font; } set { font = value; } }

        /// <summary>
        /// Die Textfarbe des Elements
        /// </summary>
        public Color TextColor { get { return textColor; } set { textColor = value; } }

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
                // The background is drawn first so that the text lies on top of it.
                base.Paint(G, Top, Width);
                // Without text the row height becomes 0, so the row takes no space.
                if (!string.IsNullOrEmpty(Text))
                {
                    Size extend = MeasureStringEx(G, Text, Font, new Rectangle(3, 4, Width - 6, 0));
                    SizeF oneLine = G.MeasureString("X", Font);

                    int mwidth = Width;

                    bool fix = false;
                    // X other than -1 means a subclass set textRect before calling this method.
                    // Its width and height are then used as given, and the row height is not
                    // recomputed from the text.
                    if (textRect.X != -1)
                    {
                        fix = true; // fixierte größe wurde angegeben
                        mwidth = textRect.Width;
                        extend = MeasureStringEx(G, Text, Font, new Rectangle(3, 4, mwidth - 6, 0));
                    }

                    if (!fix)
                    {
                        if (Background == null)
                            height = extend.Height + 9;
                        textRect = new Rectangle(3, Top + 4, Width - 6, height - 9);
                    }

                    Brush B = new SolidBrush(TextColor);
                    int textLines = (int)(extend.Height / oneLine.Height);
                    int rectLines = (int)(textRect.Height / oneLine.Height);
                    if (rectLines > textLines)
                    {
                        int diff = rectLines - textLines;
                        textRect.Y += (int)(diff * oneLine.Height / 2);
                        textRect.Height -= (int)(diff * oneLine.Height / 2);
                    }

                    G.DrawString(Text, Font, B, textRect);
                    B.Dispose();

                    if (fix) return;
                   // Resetting X to -1 makes the next paint compute the rectangle again from the
                   // current width and text.
                   textRect.X = -1;
                }
                else height = 0;
            }
        }
    }
}
