/*
 * A fixed-size dialog whose one label fills it and shows two centred lines of credits.
 */
using System.Windows.Forms;
namespace DataController
{
	/// <summary>
	/// The form the About menu opens.
	/// </summary>
	public class About : System.Windows.Forms.Form
	{
		private Label label1;

		public About()
		{
			this.InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label1.Name = "label1";
			this.label1.Text = "Data controller " + '\n' + "by Jordan Miller";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// About
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.label1);
			this.Name = "About";
			this.Text = "About";
			this.ResumeLayout(false);

		}
	}
}
