namespace DalbeRex.PPC.SliderList
{
    using System;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using Microsoft.Drawing;

    /// <summary>
    /// <see cref="TextItem"/> Element mit einem an und -ausklappbaren Icon, und schaltbarem zweiten Symbol
    /// </summary>
    public class CheckItem : TextItem
    {
        /// <summary>
        /// Erzeugt eine neue Instanz eines <see cref="CheckItem"/> Elements
        /// </summary>
        /// <param name="SL">Das umgebende / hostende <see cref="SliderList"/>-Objekt</param>
        public CheckItem(SliderList SL) : base(SL)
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
                // The check icon is centered vertically, and its gap to the right edge equals its
                // gap to the top. Example: row 60 and icon 24 give 18.
                RightMargin = (height - iconHeight) / 2;
                // (Breite der SliderList ...) - (RandBreite x2)
                CheckRect = new Rectangle(Width - RightMargin - myIcon.Width, Top + RightMargin, myIcon.Width, myIcon.Height);
            }

            // The text fills the space between the two images. Example: width 240, thumbnail 40
            // with gap 10 and check 24 with gap 18 give X 60 and width 240-20-40-36-24 = 120.
            textRect = new Rectangle(2 * LeftMargin + Thumbwidth, Top + 4, Width - 2 * LeftMargin - Thumbwidth - 2 * RightMargin - CheckWidth, height - 9);
            // textRect is set first so that TextItem treats it as fixed and keeps the row height.
            base.Paint(G, Top, Width);

            // The images are drawn after base.Paint so they lie over the background and the text.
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
            // A hit on the thumbnail takes precedence over the check area. ThumbRect and CheckRect
            // start with width -1, so Contains is false until a paint with that image has set
            // them. With CheckOnCompleteItem set, a tap anywhere else on the row toggles. The
            // Checked setter does not redraw, so the toggle calls Invalidate before raising
            // OnItemChecked with the new value.
            if (Thumbnail != null && ThumbRect.Contains(Position)) { if (onThumbnailClicked != null) onThumbnailClicked(this); }
            else if (CheckOnCompleteItem || CheckRect.Contains(Position)) { Checked = !Checked; if (sliderList != null) sliderList.Invalidate(); if (onItemChecked != null) onItemChecked(this, Checked); }
        }
    }
}
