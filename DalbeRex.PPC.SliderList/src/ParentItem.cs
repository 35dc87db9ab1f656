/*
 * Draws a list row with an optional thumbnail on the left, an optional show-more icon on the right
 * and the base item's text between them. Paint records where each icon lands so that Click can
 * hit-test the tap: a thumbnail hit raises OnThumbnailClicked, and a show-more hit slides the list
 * to the children.
 */
namespace DalbeRex.PPC.SliderList
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;

    using Microsoft.Drawing;

	public class ParentItem : TextItem
	{
		public event ThumbnailClicked OnThumbnailClicked;

        public Bitmap Thumbnail
        {
            get { return thumbnail; }
            set { thumbnail = value; }
        }

        public Bitmap IconShowMore
        {
            get { return iconShowMore; }
            set { iconShowMore = value; }
        }

        /// <summary>
        /// Kept at -1 until painted, so before the first paint Contains matches no point.
        /// </summary>
        protected Rectangle ChildRect = new Rectangle(-1, -1, -1, -1), ThumbRect = new Rectangle(-1, -1, -1, -1);

        private Bitmap thumbnail, iconShowMore;
        public ParentItem(SliderList SL) : base(SL) { }

        public override void Paint(Graphics G, int Top, int Width)
        {
            int halfVPadding = 3;
            int halfVPadding2 = 3;
            int w = 0;
            int w2 = 0;
            if (Thumbnail != null)
            {
                int iconHeight = Thumbnail.Height;
                w = Thumbnail.Width;
                halfVPadding = (base.height - iconHeight) / 2;
                ThumbRect = new Rectangle(halfVPadding, Top + halfVPadding, Thumbnail.Width, Thumbnail.Height);
            }

            if (iconShowMore != null)
            {
                int iconHeight = iconShowMore.Height;
                w2 = iconShowMore.Width;
                halfVPadding2 = (base.height - iconHeight) / 2;
                // Right-aligned, with the same gap on its right edge as above and below it.
                ChildRect = new Rectangle(Width - halfVPadding2 - iconShowMore.Width, Top + halfVPadding2, iconShowMore.Width, iconShowMore.Height);
            }

            // The text fills whatever both icon columns leave: Width 240, a 24-pixel thumbnail and
            // a 16-pixel arrow in a 40-pixel row give 240-40-40=160.
            this.textRect = new Rectangle(2 * halfVPadding + w,
                                            Top + 4,
                                            Width - (2 * halfVPadding + w) - (2*halfVPadding2 + w2),
                                            base.height - 9);

            base.Paint(G, Top, Width);

            if (Thumbnail != null) G.DrawImageTransparent(Thumbnail, ThumbRect);
            if (iconShowMore != null) G.DrawImageTransparent(iconShowMore, ChildRect);
        }

        public override void Click(Point Position)
        {
            base.Click(Position);
            
            // A thumbnail hit takes precedence; with no handler attached the click is dropped
            // rather than falling through to the show-more check.
            if (Thumbnail != null && ThumbRect.Contains(Position))
            {
                if (OnThumbnailClicked == null) { return; }
                OnThumbnailClicked(this);
            }
            else
                if (ChildRect.Contains(Position)) sliderList.SlideToChildren();
        }
	}
}
