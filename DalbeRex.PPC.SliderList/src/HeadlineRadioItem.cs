/*
 * Draws a selectable list row with a check icon on the left, an optional headline and the base
 * item's text beneath it. Paint works out the icon, headline and text rectangles from the row
 * height and icon size. It then lets the base class paint before drawing the headline and icon
 * over it. Click marks the item checked, repaints the list and raises OnItemChecked.
 */
namespace DalbeRex.PPC.SliderList
{
	using System;
	using System.Drawing;
    
    using Microsoft.Drawing;

	public class HeadlineRadioItem : TextItem
	{
		public event ItemChecked OnItemChecked;

        public Bitmap IconUnchecked
        {
            get { return iconUnchecked; }
            set { iconUnchecked = value; }
        }

        public Bitmap IconChecked
        {
            get { return iconChecked; }
            set { iconChecked = value; }
        }

        public bool Checked
        {
            get { return _checked; }
            set { _checked = value; }      
        }

        public Font HeadlineFont
        {
            get { return headlineFont; }
            set { headlineFont = value; }
        }

        public string HeadlineText
        {
            get { return headlineText; }
            set { headlineText = value; }
        }

        public Color HeadlineColor
        {
            get { return headlineColor; }
            set { this.headlineColor = value; }
        }

        /// <summary>
        /// Stays at -1 until an icon pair is painted, and is then recomputed on every paint.
        /// </summary>
        protected Rectangle CheckRect = new Rectangle(-1, -1, -1, -1);

        private string headlineText = String.Empty;
        private Bitmap iconUnchecked, iconChecked;
        private bool _checked;
        private Font headlineFont;
        private Color headlineColor = Color.Empty;
        public HeadlineRadioItem(SliderList SL) : base(SL) { }

        public override void Paint(Graphics G, int Top, int Width)
        {
            int halfVPadding = 3;

            int w = 0;
            Bitmap img = null;
            // The icon column is used only when both bitmaps are set; otherwise w stays 0 and the
            // default padding of 3 applies.
            if ((iconUnchecked != null) && (iconChecked != null))
            {
                img = iconChecked;
                if (!Checked) img = iconUnchecked;
                int iconHeight = img.Height;
                w = img.Width;
                // Centres the icon vertically and reuses the same gap horizontally: a 40-pixel row
                // with a 24-pixel icon gives 8, placing the icon at x=8 and the text at
                // x=2*8+24=40.
                halfVPadding = (base.height - iconHeight) / 2;
                CheckRect = new Rectangle(halfVPadding, Top + halfVPadding, img.Width, img.Height);
            }

            RectangleF hlTextRect = RectangleF.Empty;
            if ((headlineFont != null) && (this.HeadlineColor != Color.Empty))
            {
                string sHeadline = headlineText;
                // An empty headline is measured as a placeholder, so the body text is still pushed
                // down by one line height.
                if (sHeadline == String.Empty) sHeadline = "(null)";

                SizeF headSize = G.MeasureString(sHeadline, this.headlineFont);

                hlTextRect = new RectangleF(2 * halfVPadding + w,
                                                      Top + 2,
                                                      Width - 2 * halfVPadding - w - 3,
                                                      height - 9);

                this.textRect = new Rectangle(2 * halfVPadding + w,
                                                Top + (int)headSize.Height - 3,
                                                Width - 2 * halfVPadding - w - 3,
                                                base.height - 9);
            }
            else
            {
                this.textRect = new Rectangle(2 * halfVPadding + w,
                                                Top + 4,
                                                Width - 2 * halfVPadding - w - 3,
                                                base.height - 9);
            }

            base.Paint(G, Top, Width);

            if (hlTextRect != RectangleF.Empty)
            {
                using (Brush b = new SolidBrush(HeadlineColor))
                {
                    G.DrawString(headlineText, headlineFont, b, hlTextRect);
                }
            }
            
            // Drawn last, so the icon sits over whatever the base paint and the headline put in
            // the row.
            if ((iconUnchecked != null) && (iconChecked != null)) G.DrawImageTransparent(img, CheckRect);
        }

        /// <summary>
        /// Clicking only ever sets Checked to true and this method never clears it, so the event
        /// argument is always true.
        /// </summary>
        public override void Click(Point Position)
        {
            base.Click(Position);
            Checked = true;

            if (sliderList != null) sliderList.Invalidate();

            if (OnItemChecked != null) OnItemChecked(this, Checked);
        }
	}
}
