namespace DalbeRex.PPC.SliderList
{
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using Microsoft.Drawing;

    /// <summary>
    /// <see cref="TextItem"/> Element, welches einen Radiobutton wie Zweck aufweist (= es können nur <see cref="Enabled"/> 
    /// <see cref="RadioItem"/> Elemente klicken sein
    /// </summary>
    public class RadioItem : TextItem
    {
        /// <summary>
        /// Erzeugt eine neue Instanz eines <see cref="RadioItem"/> Elements
        /// </summary>
        /// <param name="SL">Das umgebende / hostende <see cref="SliderList"/>-Objekt</param>
        public RadioItem(SliderList SL) : base(SL)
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
            int IconWidth = 0;
            Bitmap myIcon = null;

            if (IconUnchecked != null && IconChecked != null)
            {
                myIcon = IconChecked;
                if (!Checked) myIcon = IconUnchecked;
                int iconHeight = myIcon.Height;
                IconWidth = myIcon.Width;
                // The icon is centered vertically, and the gap on the left equals the gap at the
                // top. Example: row 60 and icon 20 give 20.
                LeftMargin = (height - iconHeight) / 2;
                CheckRect = new Rectangle(LeftMargin, Top + LeftMargin, myIcon.Width, myIcon.Height);
            }

            // The text starts after the icon and its gaps and ends 3 before the right edge. Setting
            // textRect before base.Paint makes TextItem keep the row height.
            textRect = new Rectangle(2 * LeftMargin + IconWidth, Top + 4, Width - 2 * LeftMargin - IconWidth - 3, height - 9);
            base.Paint(G, Top, Width);

            // The icon is drawn last so that it lies over the background and the text.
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
            // A tap always checks and never unchecks. Unchecking comes only from the group or from
            // code that sets Checked. The event fires on every tap, even when the item was already
            // checked.
            Checked = true;
            // The Checked setter does not redraw, so the list is invalidated here.
            if (sliderList != null) sliderList.Invalidate();
            if (onItemChecked != null) onItemChecked(this, Checked);
        }
    }
}
