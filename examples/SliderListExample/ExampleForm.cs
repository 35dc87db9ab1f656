/*
 * Builds a form docked full of one SliderList that holds one item of each of these kinds, and runs
 * it as a program of its own. The constructor adds every item between BeginUpdate and EndUpdate,
 * so painting waits until the whole list is in place. The group and the radio group are given the
 * list's own Items, and their sub items land in that same list right after them. The parent item
 * keeps a separate child list, which the SliderList only switches to on a swipe or a tap on its
 * icon.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DalbeRex.PPC.SliderList;
namespace SliderListExample
{
	/// <summary>
	/// One SliderList with the item kinds the Data Controller does not use. Tap the group to fold
	/// it, a choice to pick it, the right end of "More" (or swipe left after tapping it) to open its
	/// children, and swipe right to come back. The icons are blank bitmaps.
	/// </summary>
	public class ExampleForm : System.Windows.Forms.Form
	{
		private DalbeRex.PPC.SliderList.SliderList sliderList1 = new DalbeRex.PPC.SliderList.SliderList();

		public ExampleForm()
		{
			this.sliderList1.BackColor = Color.White;
			this.sliderList1.ShowIndicator = true;
			this.sliderList1.Dock = DockStyle.Fill;
			this.ClientSize = new Size(240, 320);
			this.Controls.Add(this.sliderList1);
			this.Text = "SliderList example";

			sliderList1.BeginUpdate();
			// The host item makes a 30 high row, and the TextBox is laid over it; the
			// ControlHostItem test shows such a control parented to the list and moved with the
			// scroll.
			ControlHostItem host = new ControlHostItem(sliderList1);
			host.Height = 30;
			host.Control = new TextBox();
			sliderList1.AddItem(host);
			// The group is added before its sub items, because AddSubItem inserts them directly
			// after the group in the same Items list.
			GroupItem group = Label(new GroupItem(sliderList1, sliderList1.Items), "Group");
			group.IconExpanded = new Bitmap(16, 16);
			group.IconCollapsed = new Bitmap(16, 16);
			sliderList1.AddItem(group);
			group.AddSubItem(Label(new TextItem(sliderList1), "Sub item 1"));
			group.AddSubItem(Label(new TextItem(sliderList1), "Sub item 2"));

			RadioGroupItem radios = Label(new RadioGroupItem(sliderList1, sliderList1.Items), "Choose one");
			// The radio group reuses the group's fold bitmaps rather than making its own.
			radios.IconExpanded = group.IconExpanded;
			radios.IconCollapsed = group.IconCollapsed;
			sliderList1.AddItem(radios);
			for (int i = 1; i <= 3; i++)
			{
				RadioItem radio = Label(new RadioItem(sliderList1), "Choice " + i);
				radio.IconChecked = new Bitmap(24, 24);
				radio.IconUnchecked = new Bitmap(24, 24);
				// Only the first choice starts checked, and the radio group then moves that single
				// check to whichever choice is tapped.
				radio.Checked = i == 1;
				radios.AddSubItem(radio);
			}

			HeadlineCheckItem check = Label(new HeadlineCheckItem(sliderList1), "A check item with a headline");
			check.HeadlineText = "Headline";
			check.HeadlineFont = new Font(this.Font, FontStyle.Bold);
			check.HeadlineColor = Color.Navy;
			check.IconChecked = new Bitmap(24, 24);
			check.IconUnchecked = new Bitmap(24, 24);
			sliderList1.AddItem(check);

			HeadlineRadioItem headlineRadio = Label(new HeadlineRadioItem(sliderList1), "A radio item with a headline");
			headlineRadio.HeadlineText = "Headline";
			// Shares the check item's bold headline font; this radio item gets no icon bitmaps.
			headlineRadio.HeadlineFont = check.HeadlineFont;
			headlineRadio.HeadlineColor = Color.Navy;
			sliderList1.AddItem(headlineRadio);

			ImageItem image = new ImageItem(sliderList1);
			image.Picture = new Bitmap(100, 50);
			sliderList1.AddItem(image);

			ParentItem parent = Label(new ParentItem(sliderList1), "More");
			parent.IconShowMore = new Bitmap(16, 16);
			// ChildItems is given a fresh list here, and the children are then added to it one by
			// one.
			parent.ChildItems = new List<IItem>();
			parent.ChildItems.Add(Label(new TextItem(sliderList1), "Child 1"));
			parent.ChildItems.Add(Label(new TextItem(sliderList1), "Child 2"));
			sliderList1.AddItem(parent);

			sliderList1.EndUpdate();
		}

		/// <summary>
		/// Sets text, font and colour and returns the item as its own type, so the result can go
		/// straight into AddItem or be set up further.
		/// </summary>
		private T Label<T>(T item, string text) where T : TextItem
		{
			item.Text = text;
			item.Font = this.Font;
			item.TextColor = Color.Black;
			return item;
		}

		/// <summary>
		/// Lets the example run without the Data Controller's Program.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new ExampleForm());
		}
	}
}
