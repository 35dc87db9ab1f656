/*
 * Drives a real Form1 over a seeded TestRegistry and checks the rows its slider list shows and the
 * values it writes back. Private fields such as sliderList1 and the menu items are read by
 * reflection. Tests that tap or drag show the form and refresh the list first, so it has been
 * painted before Touch aims at its rows.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DalbeRex.PPC.SliderList;
using DataController;
using Xunit;

namespace Tests
{
    /// <summary>The program's jobs, through Form1 as Program starts it.</summary>
    public class DataControllerTests
    {
        /// <summary>
        /// Reads a private instance field of Form1 by name; with a wrong name GetField returns null
        /// and the GetValue call throws.
        /// </summary>
        static T Field<T>(Form1 form, string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        static DalbeRex.PPC.SliderList.SliderList ListOf(Form1 form)
        {
            return Field<DalbeRex.PPC.SliderList.SliderList>(form, "sliderList1");
        }

        [Fact]
        public void StartShowsHeaderOneToggleEachConnectionAndTheNote()
        {
            using (TestRegistry registry = new TestRegistry())
            {
                // Three connections: 1 reads as checked, while both 0 and a missing value read as
                // unchecked.
                registry.Seed("on", 1);
                registry.Seed("off", 0);
                registry.Seed("unset", null);
                using (Form1 form = new Form1())
                {
                    var items = ListOf(form).Items;
                    // Six rows in all: the header, three toggles, a spacer and the note.
                    Assert.Equal(6, items.Count);
                    Assert.Equal("Data Controller\nControll your data connections by touch", items[0].ToString());
                    // The toggles are keyed by their text, so the check does not depend on the
                    // order the connections come back in.
                    var toggles = items.Skip(1).Take(3).Cast<CheckItem>().ToDictionary(i => i.Text, i => i.Checked);
                    Assert.True(toggles["on"]);
                    Assert.False(toggles["off"]);
                    Assert.False(toggles["unset"]);
                    Assert.Equal(" ", items[4].ToString());
                    Assert.StartsWith("You'll need to manually disconnect", items[5].ToString());
                }
            }
        }

        [Fact]
        public void TapOnAToggleSwitchesItAndWritesEnabledAtOnce()
        {
            using (TestRegistry registry = new TestRegistry())
            {
                registry.Seed("gprs", 0);
                using (Form1 form = new Form1())
                {
                    form.Show();
                    var list = ListOf(form);
                    list.Refresh();
                    CheckItem toggle = (CheckItem)list.Items[1];
                    // The 48x24 toggle sits 12 pixels in from the right edge of the second 48 high row.
                    int x = list.Width - 1 - 12 - 24, y = 48 + 24;
                    Touch.Tap(list, x, y);
                    Assert.True(toggle.Checked);
                    Assert.Equal(1, registry.Enabled("gprs"));
                    list.Refresh();
                    // A second tap at the same point switches the toggle off and writes 0.
                    Touch.Tap(list, x, y);
                    Assert.False(toggle.Checked);
                    Assert.Equal(0, registry.Enabled("gprs"));
                }
            }
        }

        [Fact]
        public void WithoutTheKeyAMessageSaysSoAndHeaderAndNoteStay()
        {
            // Nothing is seeded, so there are no connections to load.
            using (new TestRegistry())
            {
                string message = null;
                // The message box is modal: a timer running inside its loop reads and closes it.
                Timer closer = new Timer { Interval = 100 };
                closer.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        // The box's text is read from its private field by name before the box is
                        // closed.
                        message = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                        box.Close();
                    }
                };
                closer.Start();
                using (Form1 form = new Form1())
                {
                    // The constructor only returns after the box has closed, so the message is
                    // already captured and the timer can go.
                    closer.Dispose();
                    Assert.StartsWith("Can't load data connections\n", message);
                    // Only the three rows that don't come from connections remain.
                    Assert.Equal(3, ListOf(form).Items.Count);
                }
            }
        }

        [Fact]
        public void AboutOpensItsFormAndDoneCloses()
        {
            using (TestRegistry registry = new TestRegistry())
            {
                registry.Seed("gprs", 1);
                // Not in a using block, because the Done item disposes the form, which IsDisposed
                // then confirms.
                Form1 form = new Form1();
                form.Show();
                // PerformClick raises the menu item's Click, and the About form is then found
                // among the open forms.
                Field<MenuItem>(form, "menuItem2").PerformClick();
                About about = Application.OpenForms.OfType<About>().Single();
                Assert.Equal("Data controller \nby Jordan Miller", about.Controls[0].Text);
                about.Close();
                Field<MenuItem>(form, "menuItem1").PerformClick();
                Assert.True(form.IsDisposed);
            }
        }

        [Fact]
        public void DraggingUpScrollsTheNoteIntoReach()
        {
            using (TestRegistry registry = new TestRegistry())
            {
                // Five connections make the list taller than the form, so the note starts below
                // the bottom edge.
                for (int i = 0; i < 5; i++) registry.Seed("connection" + i, 1);
                using (Form1 form = new Form1())
                {
                    form.Show();
                    var list = ListOf(form);
                    list.Refresh();
                    IItem note = list.Items[list.Items.Count - 1];
                    // Before scrolling, a tap near the bottom edge lands on some other row.
                    Touch.Tap(list, 20, list.Height - 24);
                    Assert.NotSame(note, list.FocusedItem);
                    // Dragging from bottom to top scrolls the content up, which raises TopIndex
                    // above 0.
                    Touch.Drag(list, 20, list.Height - 10, 20, 10);
                    Assert.True(list.TopIndex > 0);
                    Touch.Tap(list, 20, list.Height - 24);
                    Assert.Same(note, list.FocusedItem);
                }
            }
        }
    }
}
