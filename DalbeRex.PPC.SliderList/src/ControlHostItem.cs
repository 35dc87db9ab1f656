/*
 * Hosts a live control as a list row: setting Control reparents it into the slider list, and each
 * Paint positions and invalidates it instead of drawing.
 */
namespace DalbeRex.PPC.SliderList
{
	using System.Windows.Forms;
	using System.Drawing;
    
    using Microsoft.Drawing;

    public class ControlHostItem : BaseItem
	{
		private Control control;

		public Control Control
		{
			get { return this.control; }
			set 
			{
				// A control that is replaced leaves the list.
				if (this.control != null) this.control.Parent = null;
				this.control = value;
				if (this.control != null)
				{
					this.control.Parent = this.sliderList;
					this.control.BringToFront();
				}
			}
		}
		
		public ControlHostItem(SliderList SL) : base(SL) { }


		public override void Paint(Graphics G, int Top, int Width)
		{
			if (this.control == null) return;

			// The control is inset 2 pixels on the left, top and bottom, so a 30-pixel row yields
			// a 26-pixel-high control at Top+2.
			this.control.Left = 2;
			this.control.Width = Width - 2;
			this.control.Height = this.height - 4;
			this.control.Top = Top + 2;
		    this.control.Invalidate();
		}

	}
}
