namespace DalbeRex.PPC.SliderList
{
    using System;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using Microsoft.Drawing;

    /// <summary>
    /// <see cref="TextItem"/> Element mit einem an und -ausklappbaren Icon, und schaltbarem zweiten Symbol
    /// </summary>
    public class HeadlineCheckItem : TextItem
    {
        /// <summary>
        /// Erzeugt eine neue Instanz eines <see cref="HeadlineCheckItem"/> Elements
        /// </summary>
        /// <param name="SL">Das umgebende / hostende <see cref="SliderList"/>-Objekt</param>
        public HeadlineCheckItem(SliderList SL) : base(SL)
        {
        }

        /// <summary>
        /// Ein Ereignis, welches aufgerufen wird, falls der Benutzer eines der Symboele anklickt
        /// </summary>
        private ItemChecked onItemChecked;
        /// <summary>
        /// Ein Ereignis, welches aufgerufen wird, falls der Benutzer eines der Symboele anklickt
        /// </summary>
        public event ItemChecked OnItemChecked { [MethodImpl(MethodImplOptions.Synchronized)] add { onItemChecked += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { onItemChecked -= value; } }
        
        /// <summary>
        /// Ein Ereignis, welches aufgerufen wird, falls der Benutzer das zusätzliche Thumbnailsymbol anklickt
        /// </summary>
        private ThumbnailClicked onThumbnailClicked;
        /// <summary>
        /// Ein Ereignis, welches aufgerufen wird, falls der Benutzer das zusätzliche Thumbnailsymbol anklickt
        /// </summary>
        public event ThumbnailClicked OnThumbnailClicked { [MethodImpl(MethodImplOptions.Synchronized)] add { onThumbnailClicked += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { onThumbnailClicked -= value; } }

        /// <summary>
        /// Zusätzliches Thumbnailsymbol
        /// </summary>
        private Bitmap thumbnail = null;

        /// <summary>
        /// Zusätzliches Thumbnailsymbol
        /// </summary>
        public Bitmap Thumbnail { get { return thumbnail; } set { thumbnail = value; } }

        /// <summary>
        /// Symbol, welches dargestellt wird falls das Element nicht augewählt wurde
        /// </summary>
        private Bitmap iconUnchecked = null;

        /// <summary>
        /// Symbol, welches dargestellt wird falls das Element nicht augewählt wurde
        /// </summary>
        public Bitmap IconUnchecked { get { return iconUnchecked; } set { iconUnchecked = value; } }

        /// <summary>
        /// Symbol, welches dargestellt wird falls das Element augewählt wurde
        /// </summary>
        private Bitmap iconChecked = null;

        /// <summary>
        /// Symbol, welches dargestellt wird falls das Element augewählt wurde
        /// </summary>
        public Bitmap IconChecked { get { return iconChecked; } set { iconChecked = value; } }

        /// <summary>
        /// Ist das Element augewählt?
        /// </summary>
        private bool isChecked;

        /// <summary>
        /// Ist das Element augewählt?
        /// </summary>
        public bool Checked { get { return isChecked; } set { isChecked = value; } }

        /// <summary>
        /// Lößt nur ein Spezialklickereignis aus, falls der Nutzer das Element anklickt
        /// </summary>
        private bool checkOnCompleteItem;

        /// <summary>
        /// Lößt nur ein Spezialklickereignis aus, falls der Nutzer das Element anklickt
        /// </summary>
        public bool CheckOnCompleteItem { get { return checkOnCompleteItem; } set { checkOnCompleteItem = value; } }

        /// <summary>
        /// Überschriftentext
        /// </summary>
        private string headlineText = string.Empty;
        
        /// <summary>
        /// Überschriftsschrifftart
        /// </summary>
        private Font headlineFont = null;
        
        /// <summary>
        /// Überschriftenfarbe
        /// </summary>
        private Color headlineColor = Color.Empty;

        /// <summary>
        /// Überschriftsschrifftart
        /// </summary>
        public Font HeadlineFont { get { return headlineFont; } set { headlineFont = value; } }
        
        /// <summary>
        /// Überschriftentext
        /// </summary>
        public string HeadlineText { get { return headlineText; } set { headlineText = value; } }
        
        /// <summary>
        /// Überschriftenfarbe
        /// </summary>
        public Color HeadlineColor { get { return headlineColor; } set { headlineColor = value; } }

        /// <summary>
        /// Rechteck, an der ein Bild in das Element eingefügt wird
        /// </summary>
        protected Rectangle ThumbRect = new Rectangle(-1, -1, -1, -1);

        /// <summary>
        /// Rechteck, an der ein Bild in das Element eingefügt wird
        /// </summary>
        protected Rectangle CheckRect = new Rectangle(-1, -1, -1, -1);

        /// <summary>
        /// Zeichnet dieses Element auf einem <see cref="Graphics"/>-Objekt
        /// </summary>
        /// <param name="G"><see cref="Graphics"/>-Objekt auf dem gezeichnet werden soll</param>
        /// <param name="Top">Position der oberen Kannte des Elements auf dem <see cref="Graphics"/>-Objekt</param>
        /// <param name="Width">Breite des Elements</param>
        public override void Paint(System.Drawing.Graphics G, int Top, int Width)
        {
            if (!isVisible) return; // Item unsichtbar

            int LeftMargin = 3;
            int Thumbwidth = 0;

            if (Thumbnail != null)
            {
                int thumbheight = Thumbnail.Height;
                Thumbwidth = Thumbnail.Width;
                // The thumbnail is centered vertically, and the same gap is used on the left.
                // Example: row 60 and thumbnail 40 give a gap of 10.
                LeftMargin = (height - thumbheight) / 2;
                ThumbRect = new Rectangle(LeftMargin, Top + LeftMargin, Thumbnail.Width, Thumbnail.Height);
            }

            // Definition des Check-Symbols rechts auf der Zeile
            int RightMargin = 3;
            int CheckWidth = 0;
            Bitmap myIcon = null;

            if (IconUnchecked != null && IconChecked != null)
            {
                myIcon = IconChecked;
                if (!Checked) myIcon = IconUnchecked; // Checkedbild falls bedingung erfüllt
                int iconHeight = myIcon.Height;
                CheckWidth = myIcon.Width;
                // The check icon's gap to the right edge equals its gap to the top. Example: row
                // 60 and icon 24 give 18.
                RightMargin = (height - iconHeight) / 2;
                // (Breite der SliderList ...) - (RandBreite x2)
                CheckRect = new Rectangle(Width - RightMargin - myIcon.Width, Top + RightMargin, myIcon.Width, myIcon.Height);
            }

            // An empty rectangle marks that no headline is drawn.
            RectangleF headlineRect = RectangleF.Empty;
            // The headline is drawn only when both its font and its color are set. Otherwise the
            // text keeps the usual layout starting at Top + 4.
            if (HeadlineFont != null && HeadlineColor != Color.Empty)
            {
                string h = headlineText;
                // An empty headline is measured as one character so that the text is still moved
                // below a one-line headline area.
                if (h == string.Empty) h = "H";
                SizeF oneLineHeadline = G.MeasureString(h, headlineFont);
                // The headline sits 2 pixels below the row top and uses the same left edge and
                // width as the text.
                headlineRect = new RectangleF(2 * LeftMargin + Thumbwidth, Top + 2, Width - 2 * LeftMargin - Thumbwidth - 2 * RightMargin - CheckWidth, oneLineHeadline.Height);
               
                // The text starts at Top plus the headline height minus 3. Example: a headline 18
                // high puts the text at Top + 15 instead of Top + 4.
                textRect = new Rectangle(2 * LeftMargin + Thumbwidth, Top + (int)oneLineHeadline.Height - 3, Width - 2 * LeftMargin - Thumbwidth - 2 * RightMargin - CheckWidth, height - 9);
            }
            else 
                textRect = new Rectangle(2 * LeftMargin + Thumbwidth, Top + 4, Width - 2 * LeftMargin - Thumbwidth - 2 * RightMargin - CheckWidth, height - 9);

            // textRect is set first so that TextItem treats it as fixed and keeps the row height.
            base.Paint(G, Top, Width);

            if (headlineRect != RectangleF.Empty)
            {
                using (Brush B = new SolidBrush(headlineColor))
                {
                    // The headline is drawn after base.Paint, over the background and the text.
                    // The thumbnail and the check icon are drawn after it.
                    G.DrawString(headlineText, HeadlineFont, B, headlineRect);
                }
            }

            if (Thumbnail != null) G.DrawImageTransparent(Thumbnail, ThumbRect);
            if (IconUnchecked != null && IconChecked != null) G.DrawImageTransparent(myIcon, CheckRect);
        }

        /// <summary>
        /// Löst die entsprechenden Klickereiginsse aus
        /// </summary>
        /// <param name="Position">
        /// Position des Klicks. ( Seltener verwendet, außer das überschriebene Element von BaseItem
        /// wird nochmals Click aufgerufen UND Verwendung eines eigenen Click-Ereignisses.
        /// </param>
        public override void Click(Point Position)
        {
            base.Click(Position);
            // A hit on the thumbnail takes precedence over the check area. Both rectangles start
            // with width -1, so Contains is false until a paint has set them. With
            // CheckOnCompleteItem set, a tap anywhere else toggles; the toggle invalidates and
            // then raises OnItemChecked with the new value.
            if (Thumbnail != null && ThumbRect.Contains(Position)) { if (onThumbnailClicked != null) onThumbnailClicked(this); }
            else if (CheckOnCompleteItem || CheckRect.Contains(Position)) { Checked = !Checked; if (sliderList != null) sliderList.Invalidate(); if (onItemChecked != null) onItemChecked(this, Checked); }
        }
    }
}
