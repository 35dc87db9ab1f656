/*
 * Lists the device's data connections, found as subkeys of a registry key under
 * HKEY_LOCAL_MACHINE, as toggles in a slider list, and writes each toggle's state back to that
 * connection's "Enabled" value. The constructor builds the controls, then InitItems reads the
 * registry once and fills the list with a header row, one check item per connection, a blank
 * spacer and a note. Toggling an item calls checkItem_OnItemChecked, which rebuilds the key path
 * and sets Enabled to 1 or 0. The menu's Done item closes the form and About opens a separate
 * form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using DalbeRex.PPC.SliderList;
namespace DataController
{
	public class Form1 : System.Windows.Forms.Form
	{
		private DalbeRex.PPC.SliderList.SliderList sliderList1;
		private List<IItem> items = new List<IItem>();
		/// <summary>
		/// Registry path relative to HKEY_LOCAL_MACHINE whose subkeys are the connections; both
		/// reading and writing append a backslash and a subkey name to it.
		/// </summary>
		private string ProvidersClass = @"Comm\ConnMgr\Providers\{7C4B7A38-5FF7-4bc1-80F6-5DA7870BB1AA}\Connections";
		private System.ComponentModel.IContainer components;
		private MainMenu mainMenu1;
		private MenuItem menuItem1;
		private MenuItem menuItem2;
		private Panel panel1;
		private IItem lastSelected;

		public Form1()
		{
			this.InitializeComponent();


			// scrollbar is not in the designer because I copy it from resource cause its easier to handle it that way in .net compact
			this.sliderList1.IndicatorBitmap = Resource1.Scrollbar;
			// Set after InitializeComponent, since sliderList1 only exists once that has run.
			this.sliderList1.ShowIndicator = false;
			InitItems();

			
		}
		
		private void InitItems()
		{
			Bitmap thumb = Resource1.Thumb;
			Bitmap toggleOn = Resource1.ToggleOn;
			Bitmap toggleOff = Resource1.ToggleOff;
			Bitmap checkOn = Resource1.CheckOn;
			Bitmap checkOff = Resource1.CheckOff;
			Bitmap item = Resource1.Item;
			Bitmap group = Resource1.Group;
			Bitmap radioOn = Resource1.RadioOn;
			Bitmap radioOff = Resource1.RadioOff;
			Bitmap expand = Resource1.Expand;
			Bitmap collapse = Resource1.Collapse;
			Bitmap hasChildren = Resource1.HasChildren;

			// All AddItem calls sit between BeginUpdate and EndUpdate; EndUpdate is still reached
			// after a registry failure because the catch below handles the exception.
			sliderList1.BeginUpdate();
			
			DalbeRex.PPC.SliderList.TextItem BoldItem;
			
			BoldItem = new DalbeRex.PPC.SliderList.TextItem(sliderList1);
			BoldItem.Background = item;
			BoldItem.Font = this.Font;
			BoldItem.Text = "Data Controller" + '\n' + "Controll your data connections by touch";
			BoldItem.TextColor = Color.Black;
			sliderList1.AddItem(BoldItem);

			// If the key is missing, OpenSubKey returns null and GetSubKeyNames throws; the
			// message is shown, items already added stay, and the spacer and note rows are still
			// appended.
			try
			{
				string[] registry;
				using (RegistryKey providers = Registry.LocalMachine.OpenSubKey(ProvidersClass)) registry = providers.GetSubKeyNames();
				string connstr;
				bool connstate;
				foreach (string s in registry)
				{
					connstr = ProvidersClass + @"\" + s;
					// Convert.ToBoolean turns a DWORD 0 into false and any other number into true;
					// an absent value comes back as null, which converts to false.
					using (RegistryKey connection = Registry.LocalMachine.OpenSubKey(connstr)) connstate = Convert.ToBoolean(connection.GetValue("Enabled"));
					
					DalbeRex.PPC.SliderList.CheckItem ChkItem;
					
					ChkItem = new DalbeRex.PPC.SliderList.CheckItem(sliderList1);
					ChkItem.Background = item;
					ChkItem.Font = this.Font;
					ChkItem.Text = s;
					ChkItem.TextColor = Color.Black;
					ChkItem.IconChecked = toggleOn;
					ChkItem.IconUnchecked = toggleOff;
					// Checked is set before the handler is attached on the next line, so filling
					// in the initial state never reaches checkItem_OnItemChecked.
					ChkItem.Checked = connstate;
					ChkItem.OnItemChecked += new DalbeRex.PPC.SliderList.ItemChecked(checkItem_OnItemChecked);
					sliderList1.AddItem(ChkItem);
				}

			}
			catch (Exception e)
			{
				MessageBox.Show("Can't load data connections" + '\n' + e.Message);
			}



			DalbeRex.PPC.SliderList.TextItem BoldItem2;
			BoldItem2 = new DalbeRex.PPC.SliderList.TextItem(sliderList1);
			BoldItem2.Background = item;
			BoldItem2.Font = this.Font;
			BoldItem2.Text = " ";
			BoldItem2.TextColor = Color.Black;
			sliderList1.AddItem(BoldItem2);



            DalbeRex.PPC.SliderList.TextItem BoldItem3;
            BoldItem3 = new DalbeRex.PPC.SliderList.TextItem(sliderList1);
            BoldItem3.Background = item;
            BoldItem3.Font = this.Font;
            BoldItem3.Text = "You'll need to manually disconnect if the data connection is currently active";
            BoldItem3.TextColor = Color.DarkBlue;
            sliderList1.AddItem(BoldItem3);
            sliderList1.EndUpdate();
			

		}

		private void checkItem_OnItemChecked(IItem Item, bool Checked)
		{
			DalbeRex.PPC.SliderList.CheckItem TI;
			TI = (DalbeRex.PPC.SliderList.CheckItem)Item;


			// The subkey is found by appending the item's ToString result to ProvidersClass;
			// opening with true asks for write access, which SetValue requires.
			string connstr = ProvidersClass + @"\" + TI.ToString();
			if (Checked == true)
			{
				// Stored as an integer, 1 for on and 0 for off, the same values the read in
				// InitItems turns back into a bool.
				using (RegistryKey connection = Registry.LocalMachine.OpenSubKey(connstr, true)) connection.SetValue("Enabled", 1);
				

			}
			else
			{
				using (RegistryKey connection = Registry.LocalMachine.OpenSubKey(connstr, true)) connection.SetValue("Enabled", 0);
			}

		}
		
		private void sliderList1_OnItemFocused(IItem Item)
		{
			DalbeRex.PPC.SliderList.CheckItem ChkItem;
			ChkItem = (DalbeRex.PPC.SliderList.CheckItem)Item;
			if (lastSelected != null)
			{
				lastSelected.Selected = false;
			}
			Item.Selected = true;
		}
		
		private void menuItem1_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void menuItem2_Click(object sender, EventArgs e)
		{
			MessageBox.Show("Data controller " + '\n' + "by Jordan Miller");
		}

		private void menuItem2_Click_1(object sender, EventArgs e)
		{
			About A = new About();
			A.Show();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// The list is docked to fill the form, and the menu wires Done to menuItem1_Click and
		/// About to menuItem2_Click_1.
		/// </summary>
		private void InitializeComponent()
		{
			this.sliderList1 = new DalbeRex.PPC.SliderList.SliderList();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.panel1 = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// sliderList1
			// 
			this.sliderList1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(222)), ((System.Byte)(223)), ((System.Byte)(222)));
			this.sliderList1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.sliderList1.IndicatorColor = System.Drawing.SystemColors.WindowFrame;
			this.sliderList1.Location = new System.Drawing.Point(0, 200);
			this.sliderList1.Name = "sliderList1";
			this.sliderList1.Size = new System.Drawing.Size(240, 68);
			this.sliderList1.TabIndex = 2;
			this.sliderList1.TopIndex = 0;
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItem1);
			this.mainMenu1.MenuItems.Add(this.menuItem2);
			// 
			// menuItem1
			// 
			this.menuItem1.Text = "Done";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Text = "About";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click_1);
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.sliderList1);
			this.Menu = this.mainMenu1;
			this.Name = "Form1";
			this.Text = "Data Controller";
			this.ResumeLayout(false);

		}
	}
}
