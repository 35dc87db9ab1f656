/*
 * Exercises SliderList through a Host form and Row items that record what happens to them. Items
 * are added, the list is painted by invoking its OnPaint onto a bitmap, and Touch sends taps and
 * drags. Row notes every Top it is painted at and the Width it is given, so tests read the layout
 * from Tops, which Host.Paint clears first. Pixel checks use Host.Filled bitmaps, whose white
 * corner is the transparent key, so only the fill colour is drawn.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DalbeRex.PPC.SliderList;
using Xunit;

namespace Tests
{
    using SliderList = DalbeRex.PPC.SliderList.SliderList;

    /// <summary>A form hosting one 240x300 SliderList, as a caller hosts it.</summary>
    sealed class Host : IDisposable
    {
        public readonly Form Form = new Form();
        public readonly SliderList List = new SliderList();

        /// <summary>
        /// Showing the form gives the docked list its 240x300 size before any item is added;
        /// IndicatorColor is blue so pixel checks can find the bar.
        /// </summary>
        public Host(bool indicator = false)
        {
            List.ShowIndicator = indicator;
            List.IndicatorColor = Color.Blue;
            List.Dock = DockStyle.Fill;
            Form.ClientSize = new Size(240, 300);
            Form.Controls.Add(List);
            Form.Show();
        }

        /// <summary>
        /// Adds one Row per height in the order given and returns them, so tests can reach each row
        /// by its position.
        /// </summary>
        public Row[] Rows(params int[] heights)
        {
            return heights.Select(h => Add(new Row(List, h))).ToArray();
        }

        /// <summary>
        /// Returns the item so that building, labelling and adding fit in one expression.
        /// </summary>
        public T Add<T>(T item) where T : IItem
        {
            List.AddItem(item);
            return item;
        }

        /// <summary>
        /// Returns the item as its own type, so members of the subclass stay reachable after
        /// labelling.
        /// </summary>
        public T Label<T>(T item, string text) where T : TextItem
        {
            item.Text = text;
            item.Font = Form.Font;
            item.TextColor = Color.Black;
            return item;
        }

        /// <summary>Paints the list as a paint message does and returns the picture.</summary>
        public Bitmap Paint()
        {
            // Clears every Row's tops first, so afterwards Tops holds only this paint's positions;
            // items that are not Rows are skipped.
            foreach (Row row in List.Items.OfType<Row>()) row.Tops.Clear();
            // The picture is the list's own size, so a pixel's coordinates are the list's
            // coordinates.
            Bitmap picture = new Bitmap(List.Width, List.Height);
            // OnPaint is protected on Control, so it is invoked by reflection with a
            // PaintEventArgs covering the whole client rectangle.
            using (Graphics g = Graphics.FromImage(picture))
                typeof(Control).GetMethod("OnPaint", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(List, new object[] { new PaintEventArgs(g, List.ClientRectangle) });
            return picture;
        }

        public void Dispose()
        {
            // Disposing the form also disposes the list it contains, which the buffer test relies
            // on.
            Form.Dispose();
        }

        public static Rectangle TextRect(TextItem item)
        {
            // Unboxes TextItem's private textRect, the rectangle its text was laid out in.
            return (Rectangle)typeof(TextItem).GetField("textRect", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(item);
        }

        /// <summary>A bitmap in one colour but its top-left pixel, the transparent colour.</summary>
        public static Bitmap Filled(Color color, int width, int height)
        {
            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bitmap)) g.Clear(color);
            // DrawImageTransparent keys on pixel (0,0), so white becomes transparent and the fill
            // still draws; a bitmap all in one colour would draw nothing.
            bitmap.SetPixel(0, 0, Color.White);
            return bitmap;
        }
    }

    /// <summary>A row that records where it is painted and where it is clicked.</summary>
    class Row : BaseItem
    {
        /// <summary>
        /// One entry per Paint call; more than one entry means the row was painted more than once
        /// since the last clear.
        /// </summary>
        public readonly List<int> Tops = new List<int>();
        /// <summary>
        /// The width from the last Paint, narrowed when the indicator takes space.
        /// </summary>
        public int PaintedWidth;
        /// <summary>
        /// Stays null until Click is called; the position arrives in list coordinates, so a tap at
        /// 50,130 records 50,130.
        /// </summary>
        public Point? Clicked;

        public Row(SliderList list, int height) : base(list, height) { }

        /// <summary>
        /// Draws nothing, so pixel checks see only the list's image and indicator.
        /// </summary>
        public override void Paint(Graphics G, int Top, int Width)
        {
            Tops.Add(Top);
            PaintedWidth = Width;
        }

        public override void Click(Point Position)
        {
            Clicked = Position;
        }
    }

    public class SliderListTests
    {
        /// <summary>
        /// A horizontal drag at y 100; its direction decides between parent and children.
        /// </summary>
        static void Swipe(SliderList list, int fromX, int toX)
        {
            Touch.Drag(list, fromX, 100, toX, 100);
        }

        [Fact]
        public void ListChangesAndNestedUpdatesHoldPaintingUntilTheOutermostEnd()
        {
            using (Host host = new Host())
            {
                SliderList list = host.List;
                Row a = new Row(list, 40), b = new Row(list, 40), c = new Row(list, 40);
                list.AddItem(a);
                list.AddItem(c);
                // Inserting at 1 places b between a and c.
                list.InsertItem(1, b);
                Assert.Equal(new IItem[] { a, b, c }, list.Items);
                Assert.Equal(2, list.IndexOf(c));
                list.RemoveItem(b);
                Assert.Equal(new IItem[] { a, c }, list.Items);

                // Two nested BeginUpdate calls need two EndUpdate calls; after only one, painting
                // still draws no row.
                list.BeginUpdate();
                list.BeginUpdate();
                list.EndUpdate();
                host.Paint();
                Assert.Empty(a.Tops);
                list.EndUpdate();
                // After the outer EndUpdate the rows paint again: a at 0, and c right below it at
                // 40.
                host.Paint();
                Assert.Equal(new[] { 0 }, a.Tops);
                Assert.Equal(new[] { 40 }, c.Tops);

                // Removing the top row moves the top to the last row left.
                list.TopIndex = 1;
                list.RemoveItem(c);
                host.Paint();
                Assert.Equal(new[] { 0 }, a.Tops);

                // Clear empties Items completely.
                list.Clear();
                Assert.Empty(list.Items);
            }
        }

        [Fact]
        public void PaintsFromTopIndexOverTheImageBesideTheIndicator()
        {
            using (Host host = new Host(indicator: true))
            {
                // A red image lies behind the rows, and Row draws nothing, so red shows wherever
                // the bar does not.
                host.List.Image = Host.Filled(Color.Red, 240, 300);
                // Six 100 high rows give 600 of content in the 300 high list.
                Row[] rows = host.Rows(100, 100, 100, 100, 100, 100);
                // From TopIndex 2, rows 2 to 4 fill 0 to 300, so rows 1 and 5 are never painted.
                host.List.TopIndex = 2;
                Bitmap picture = host.Paint();
                Assert.Empty(rows[1].Tops);
                Assert.Equal(new[] { 0 }, rows[2].Tops);
                Assert.Equal(new[] { 200 }, rows[4].Tops);
                Assert.Empty(rows[5].Tops);
                // The bar takes a fifteenth of the width and stands a third of the way down.
                Assert.Equal(240 - 16 - 1, rows[2].PaintedWidth);
                Assert.Equal(Color.Red.ToArgb(), picture.GetPixel(100, 150).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), picture.GetPixel(232, 95).ToArgb());
                // A sixth of the height for each of the six rows, however often it is painted.
                picture = host.Paint();
                // Each row's share of the bar is 300 / 6 = 50 pixels; the second paint must leave
                // the bar where the first put it, blue at y 130 and clear of y 5.
                Assert.Equal(Color.Blue.ToArgb(), picture.GetPixel(232, 130).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), picture.GetPixel(232, 5).ToArgb());

                // An IndicatorBitmap replaces the coloured bar and sets its width, so the rows
                // widen to 240 - 8 - 1 = 231.
                host.List.IndicatorBitmap = Host.Filled(Color.Green, 8, 40);
                picture = host.Paint();
                Assert.Equal(240 - 8 - 1, rows[2].PaintedWidth);
                // x 236 lies inside the 8 columns, 232 to 239, that the bitmap takes.
                Assert.Equal(Color.Green.ToArgb(), picture.GetPixel(236, 100).ToArgb());
            }
        }

        [Fact]
        public void DragScrollsOnWithMomentumAndSpringsBackAtTheEnd()
        {
            using (Host host = new Host())
            {
                // Ten 60 high rows give 600 of content in 300.
                Row[] rows = host.Rows(Enumerable.Repeat(60, 10).ToArray());
                host.Paint();
                // A 50 pixel upward drag from y 200 to 150, then released.
                Touch.Drag(host.List, 100, 200, 100, 150);
                host.Paint();
                // A 50 pixel drag carries on to the end of the 600 high list, and the last row is
                // pulled back down to the bottom edge.
                Assert.InRange(rows[9].Tops.Single() + 60, 295, 300);
            }
        }

        [Fact]
        public void DragPastAHiddenRowKeepsTheRowsBelowInPlace()
        {
            using (Host host = new Host())
            {
                // Row 2, the only 100 high row, is hidden, so the visible content is 7 × 60 = 420
                // high.
                Row[] rows = host.Rows(60, 60, 100, 60, 60, 60, 60, 60);
                rows[2].Visible = false;
                // Without row 2, row 4 stands at 60 + 60 + 60 = 180, and a 200 pixel upward drag
                // moves it to -20; counting the hidden row would put it at 80.
                Touch.Drag(host.List, 100, 250, 100, 50, hold: true);
                host.Paint();
                Assert.Equal(new[] { -20 }, rows[4].Tops);
                // Dragging 150 back down leaves a net 50 upward: row 1 at 60 - 50 = 10 and row 3
                // right below it at 70, with no gap where row 2 was.
                Touch.Drag(host.List, 100, 50, 100, 200, hold: true);
                host.Paint();
                Assert.Equal(new[] { 10 }, rows[1].Tops);
                Assert.Equal(new[] { 70 }, rows[3].Tops);
            }
        }

        [Fact]
        public void DisposingTheListReleasesItsBuffers()
        {
            Host host = new Host();
            // The list's private buffer bitmap, fetched before disposal.
            Bitmap buffer = (Bitmap)typeof(SliderList).GetField("_CompleteImage", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(host.List);
            host.Dispose();
            // A disposed Bitmap throws ArgumentException when Width is read, which shows the list
            // released it along with the form.
            Assert.Throws<ArgumentException>(() => buffer.Width);
        }

        [Fact]
        public void DraggingTheIndicatorScrollsInProportionToTheContent()
        {
            using (Host host = new Host(indicator: true))
            {
                Row[] rows = host.Rows(Enumerable.Repeat(60, 10).ToArray());
                host.Paint();
                // 30 pixels down the bar of a 300 high list over 600 of rows scroll one 60 high row.
                Touch.Drag(host.List, 232, 5, 232, 35);
                host.Paint();
                // Row 1 now painted at the top means the drag moved TopIndex from 0 to 1.
                Assert.Equal(new[] { 0 }, rows[1].Tops);
            }
        }

        [Fact]
        public void TapFocusesAndClicksTheRowAndFocusingScrollsItIntoView()
        {
            using (Host host = new Host())
            {
                Row[] rows = host.Rows(Enumerable.Repeat(60, 10).ToArray());
                List<IItem> focused = new List<IItem>();
                // The method group records every focused item, null included.
                host.List.OnItemFocused += focused.Add;
                host.Paint();
                // y 130 falls inside row 2, which spans 120 to 180.
                Touch.Tap(host.List, 50, 130);
                Assert.Same(rows[2], host.List.FocusedItem);
                Assert.Equal(new Point(50, 130), rows[2].Clicked);
                // Setting FocusedItem to row 7 scrolls until row 7 is the top row.
                host.List.FocusedItem = rows[7];
                Assert.Equal(7, host.List.TopIndex);
                // Clearing the focus keeps the scroll position but still raises OnItemFocused,
                // with null.
                host.List.FocusedItem = null;
                Assert.Equal(7, host.List.TopIndex);
                // The tap and both assignments each raised the event exactly once.
                Assert.Equal(new IItem[] { rows[2], rows[7], null }, focused);
            }
        }

        [Fact]
        public void TapHitTestAddsUpRowsOfDifferentHeightsFromTheScrollPositionAndSkipsHiddenRows()
        {
            using (Host host = new Host())
            {
                SliderList list = host.List;
                // The rows span 0–30, 30–110, 110–130, 130–180 and 180–220.
                Row[] rows = host.Rows(30, 80, 20, 50, 40);
                host.Paint();
                // y 100 lies in row 1, which spans 30 to 110.
                Touch.Tap(list, 10, 100);
                Assert.Same(rows[1], list.FocusedItem);
                Touch.Tap(list, 10, 115);
                Assert.Same(rows[2], list.FocusedItem);
                // y 110 is row 2's first pixel, so a row's top edge belongs to that row.
                Touch.Tap(list, 10, 110);
                Assert.Same(rows[2], list.FocusedItem);
                // y 140 lies in row 3, which spans 130 to 180.
                Touch.Tap(list, 10, 140);
                Assert.Same(rows[3], list.FocusedItem);
                // Hiding row 2 closes its 20 pixels, so row 3 now spans 110 to 160 and y 115 hits
                // it.
                rows[2].Visible = false;
                Touch.Tap(list, 10, 115);
                Assert.Same(rows[3], list.FocusedItem);
                // From TopIndex 1, row 1 spans 0–80 and row 3 spans 80–130, so y 85 hits row 3; y
                // 290, below the last row, still lands on row 4.
                list.TopIndex = 1;
                Touch.Tap(list, 10, 85);
                Assert.Same(rows[3], list.FocusedItem);
                Touch.Tap(list, 10, 290);
                Assert.Same(rows[4], list.FocusedItem);
            }
        }

        [Fact]
        public void ShowMoreIconAndSwipesMoveBetweenParentAndChildren()
        {
            using (Host host = new Host())
            {
                SliderList list = host.List;
                // Six 60 high rows, which put the parent at 360 in content.
                host.Rows(60, 60, 60, 60, 60, 60);
                List<IItem> parents = list.Items;
                ParentItem parent = host.Add(host.Label(new ParentItem(list), "More"));
                parent.IconShowMore = new Bitmap(16, 16);
                parent.ChildItems = new List<IItem> { new Row(list, 60), new Row(list, 60) };
                int after = 0;
                list.OnAfterSlideToChildren += delegate { after++; };
                list.OnAfterSlideToParent += delegate { after += 10; };
                // TopIndex 3 paints row 3 at 0, so the parent at index 6 is painted at 180.
                list.TopIndex = 3;
                host.Paint();

                // The show-more icon, 16 wide, stands 22 pixels in from the right of the row at 180.
                Touch.Tap(list, 239 - 22 - 8, 180 + 30);
                // The icon tap slides to the children: Items becomes the child list itself,
                // scrolled to the top and with nothing focused.
                Assert.Same(parent.ChildItems, list.Items);
                Assert.Equal(0, list.TopIndex);
                Assert.Null(list.FocusedItem);
                // A swipe to the right returns to the parent list, restores TopIndex 3 and focuses
                // the parent again.
                Swipe(list, 20, 200);
                Assert.Same(parents, list.Items);
                Assert.Equal(3, list.TopIndex);
                Assert.Same(parent, list.FocusedItem);
                // A swipe to the left reopens the focused parent's children without a tap on the
                // icon.
                Swipe(list, 200, 20);
                Assert.Same(parent.ChildItems, list.Items);
                // Two slides to the children add 1 each and one slide to the parent adds 10,
                // giving 12.
                Assert.Equal(12, after);
            }
        }

        [Fact]
        public void BeforeHandlersCancelSlidesAndGroupToggles()
        {
            using (Host host = new Host())
            {
                SliderList list = host.List;
                Row child = new Row(list, 60);
                ParentItem parent = host.Add(host.Label(new ParentItem(list), "More"));
                parent.ChildItems = new List<IItem> { child };
                GroupItem group = host.Add(host.Label(new GroupItem(list, list.Items), "Group"));
                group.IconExpanded = group.IconCollapsed = new Bitmap(16, 16);
                group.AddSubItem(new Row(list, 60));
                bool cancel = true;
                int after = 0;
                list.OnBeforeSlideToChildren += delegate (ref bool Cancel) { Cancel = cancel; };
                list.OnBeforeSlideToParent += delegate (ref bool Cancel) { Cancel = cancel; };
                list.OnAfterSlideToChildren += delegate { after++; };
                list.OnAfterSlideToParent += delegate { after++; };
                group.OnBeforeCollapseOrExpand += delegate (GroupItem item, GroupItem.State state, ref bool Cancel) { Cancel = cancel; };
                group.OnAfterCollapseOrExpand += delegate { after++; };
                host.Paint();

                // Tapping the group would collapse it, but the handler cancels, so it stays
                // expanded with its sub item still in the list.
                Touch.Tap(list, 100, 90);
                Assert.True(group.Expanded);
                Assert.Equal(3, list.Items.Count);
                // A slide to the children acts on the focused item, so the parent is focused
                // first.
                list.FocusedItem = parent;
                // Cancelled, so the parent list stays.
                Swipe(list, 200, 20);
                Assert.Same(parent, list.Items[0]);
                cancel = false;
                // Allowed this time, so the child list is shown.
                Swipe(list, 200, 20);
                Assert.Same(child, list.Items[0]);
                cancel = true;
                // Cancelled again, so the child list stays.
                Swipe(list, 20, 200);
                Assert.Same(child, list.Items[0]);
                // Only the one allowed slide raised an After event; the cancelled slides and the
                // cancelled toggle raised none.
                Assert.Equal(1, after);
            }
        }

        [Fact]
        public void VirtualModeTakesItsRowsFromTheCallbacks()
        {
            using (Host host = new Host())
            {
                SliderList list = host.List;
                Row[] rows = Enumerable.Range(0, 100).Select(i => new Row(list, 50)).ToArray();
                // Virtual mode takes its sizes from OnGetMaxHeight: 100 rows, 5000 high, all of
                // them visible.
                list.OnGetMaxHeight += delegate (ref int Count, ref int Height, ref int VisibleCount) { Count = 100; Height = 5000; VisibleCount = 100; };
                list.OnGetItem += i => rows[i];
                list.OnGetIndexOf += item => Array.IndexOf(rows, item);
                list.StartVirtualMode();
                host.Paint();
                // These rows are not in Items, so Host.Paint never clears their Tops and Last
                // reads the newest entry: row 5 at 250 is the last one painted, and row 6 at 300
                // is not.
                Assert.Equal(250, rows[5].Tops.Last());
                Assert.Empty(rows[6].Tops);
                // y 120 lies in row 2, which spans 100 to 150.
                Touch.Tap(list, 10, 120);
                Assert.Same(rows[2], list.FocusedItem);
            }
        }

        [Fact]
        public void VirtualModeNeedsAllThreeCallbacksAndThenRefusesListChanges()
        {
            using (Host host = new Host())
            {
                SliderList list = host.List;
                Row row = new Row(list, 50);
                list.OnGetMaxHeight += delegate (ref int Count, ref int Height, ref int VisibleCount) { Count = 1; Height = 50; VisibleCount = 1; };
                list.OnGetItem += i => row;
                // Without OnGetIndexOf, StartVirtualMode throws NotImplementedException.
                Assert.Throws<NotImplementedException>(() => list.StartVirtualMode());
                // AddItem still works while virtual mode has not started.
                list.AddItem(row);
                list.OnGetIndexOf += item => 0;
                list.StartVirtualMode();
                // Once started, every list change and IndexOf throws a plain Exception;
                // Assert.Throws requires exactly that type.
                Assert.Throws<Exception>(() => list.AddItem(row));
                Assert.Throws<Exception>(() => list.InsertItem(0, row));
                Assert.Throws<Exception>(() => list.RemoveItem(row));
                Assert.Throws<Exception>(() => list.IndexOf(row));
                Assert.Throws<Exception>(() => list.Clear());
            }
        }

        [Fact]
        public void TextItemTakesItsHeightFromTheWrappedTextUnlessABackgroundIsSet()
        {
            using (Host host = new Host())
            {
                // Twenty copies of the phrase make a text that wraps over several lines.
                string words = string.Join(" ", Enumerable.Repeat("many words", 20));
                TextItem line = host.Add(host.Label(new TextItem(host.List), "One line"));
                TextItem wrapped = host.Add(host.Label(new TextItem(host.List), words));
                TextItem background = host.Add(host.Label(new TextItem(host.List), words));
                background.Background = new Bitmap(240, 40);
                host.Paint();
                // Less 9 pixels that the test treats as fixed padding, the wrapped item must be at
                // least four single lines tall.
                Assert.True(wrapped.Height - 9 >= 4 * (line.Height - 9), wrapped.Height + " against " + line.Height);
                // With a Background set, the height is the bitmap's 40, whatever the text.
                Assert.Equal(40, background.Height);
            }
        }

        [Theory]
        [InlineData(typeof(CheckItem))]
        [InlineData(typeof(HeadlineCheckItem))]
        public void CheckItemsToggleOnTheIconOrAnywhereWhenSetAndReportThumbnailTaps(Type kind)
        {
            using (Host host = new Host())
            {
                // dynamic lets one body set members both item kinds have; Activator builds each
                // kind with the list as its constructor argument.
                dynamic item = host.Add(host.Label((TextItem)Activator.CreateInstance(kind, host.List), "Check"));
                item.IconChecked = new Bitmap(24, 24);
                item.IconUnchecked = new Bitmap(24, 24);
                item.Thumbnail = new Bitmap(40, 40);
                List<bool> checks = new List<bool>();
                int thumbnails = 0;
                item.OnItemChecked += new ItemChecked((i, c) => checks.Add(c));
                item.OnThumbnailClicked += new ThumbnailClicked(i => thumbnails++);
                host.Paint();

                // In the 60 high row the thumbnail sits 10 in from the left, the icon 18 from the right.
                Touch.Tap(host.List, 239 - 18 - 12, 30);
                // A tap on the icon checks the item.
                Assert.True(item.Checked);
                // x 30 lands on the 40 wide thumbnail that starts at 10, which raises
                // OnThumbnailClicked and leaves the check alone.
                Touch.Tap(host.List, 30, 30);
                Assert.Equal(1, thumbnails);
                // A tap elsewhere in the row changes nothing while CheckOnCompleteItem is off.
                Touch.Tap(host.List, 120, 30);
                Assert.True(item.Checked);
                item.CheckOnCompleteItem = true;
                // With it on, the same tap unchecks the item, and checks holds just the two real
                // changes.
                Touch.Tap(host.List, 120, 30);
                Assert.Equal(new[] { true, false }, checks);
            }
        }

        [Fact]
        public void RadioGroupKeepsOneRadioItemChecked()
        {
            using (Host host = new Host())
            {
                RadioGroupItem group = host.Add(host.Label(new RadioGroupItem(host.List, host.List.Items), "Choose"));
                RadioItem[] radios = Enumerable.Range(0, 3).Select(i => host.Label(new RadioItem(host.List), "Choice " + i)).ToArray();
                radios[0].Checked = true;
                radios[0].IconChecked = radios[0].IconUnchecked = new Bitmap(24, 24);
                foreach (RadioItem radio in radios) group.AddSubItem(radio);
                host.Paint();
                // The text after the icon still ends inside the row.
                Assert.Equal(236, Host.TextRect(radios[0]).Right);
                // With 60 high rows and the group first, y 210 falls in radio 2's row (180 to 240)
                // and y 150 in radio 1's (120 to 180).
                Touch.Tap(host.List, 120, 210);
                Assert.Equal(new[] { false, false, true }, radios.Select(r => r.Checked));
                Touch.Tap(host.List, 120, 150);
                Assert.Equal(new[] { false, true, false }, radios.Select(r => r.Checked));
            }
        }

        [Fact]
        public void HeadlineRadioItemChecksOnTapAndLaysAnEmptyHeadlineOutAsOneLine()
        {
            using (Host host = new Host())
            {
                HeadlineRadioItem[] items = new[] { "", "Headline" }.Select(text =>
                {
                    HeadlineRadioItem item = host.Add(host.Label(new HeadlineRadioItem(host.List), "Body"));
                    item.HeadlineText = text;
                    item.HeadlineFont = host.Form.Font;
                    item.HeadlineColor = Color.Navy;
                    return item;
                }).ToArray();
                List<bool> checks = new List<bool>();
                items[0].OnItemChecked += (i, c) => checks.Add(c);
                host.Paint();
                // The empty headline is laid out like a real one: the two body rectangles differ
                // only by the 60 between the rows.
                Assert.Equal(Host.TextRect(items[1]).Y - 60, Host.TextRect(items[0]).Y);
                // A tap anywhere in the row checks the radio item and raises OnItemChecked exactly
                // once.
                Touch.Tap(host.List, 120, 30);
                Assert.True(items[0].Checked);
                Assert.Equal(new[] { true }, checks);
            }
        }

        [Fact]
        public void GroupTapCollapsesAndExpandsItsSubItemsAndShowsTheMatchingIcon()
        {
            using (Host host = new Host())
            {
                SliderList list = host.List;
                Row first = host.Rows(60)[0];
                GroupItem group = host.Add(host.Label(new GroupItem(list, list.Items), "Group"));
                Row last = host.Rows(60)[0];
                group.IconExpanded = Host.Filled(Color.Green, 16, 16);
                group.IconCollapsed = Host.Filled(Color.Red, 16, 16);
                Row[] subs = { new Row(list, 60), new Row(list, 60) };
                foreach (Row sub in subs) group.AddSubItem(sub);
                List<GroupItem.State> states = new List<GroupItem.State>();
                group.OnAfterCollapseOrExpand += (item, state) => states.Add(state);
                // AddSubItem inserts the sub items right after the group, so last ends up after
                // them.
                Assert.Equal(new IItem[] { first, group, subs[0], subs[1], last }, list.Items);
                // The 16 pixel icon is centred 22 pixels into the group's 60 high row.
                Assert.Equal(Color.Green.ToArgb(), host.Paint().GetPixel(30, 90).ToArgb());

                // The tap collapses the group: its sub items leave Items and the red collapsed
                // icon is drawn.
                Touch.Tap(list, 120, 90);
                Assert.Equal(new IItem[] { first, group, last }, list.Items);
                Assert.Equal(Color.Red.ToArgb(), host.Paint().GetPixel(30, 90).ToArgb());
                // A second tap puts the sub items back in their first order.
                Touch.Tap(list, 120, 90);
                Assert.Equal(new IItem[] { first, group, subs[0], subs[1], last }, list.Items);
                // One After event per toggle, in the order they happened.
                Assert.Equal("Collapsed Expanded", string.Join(" ", states));
            }
        }

        [Fact]
        public void GroupHidesWhenAllSubItemsHideAndShowsWhenOneReturns()
        {
            using (Host host = new Host())
            {
                GroupItem group = host.Add(host.Label(new GroupItem(host.List, host.List.Items), "Group"));
                Row[] subs = { new Row(host.List, 60), new Row(host.List, 60) };
                foreach (Row sub in subs) group.AddSubItem(sub);
                // The group stays visible as long as any of its sub items is visible.
                subs[0].Visible = false;
                Assert.True(group.Visible);
                subs[1].Visible = false;
                // The group hides once its last visible sub item hides, and shows again when one
                // returns.
                Assert.False(group.Visible);
                subs[0].Visible = true;
                Assert.True(group.Visible);
            }
        }

        [Fact]
        public void ImageItemCentresANarrowPictureAndScalesAWideOneToTheRow()
        {
            using (Host host = new Host())
            {
                ImageItem narrow = host.Add(new ImageItem(host.List));
                // A narrow picture keeps its own 50 height and is centred in the 239 wide row,
                // starting near x 70, so x 75 is blue and x 65 is not.
                narrow.Picture = Host.Filled(Color.Blue, 100, 50);
                ImageItem wide = host.Add(new ImageItem(host.List));
                // 478 is twice the 239 wide row, so the picture is halved and its 200 height
                // becomes 100.
                wide.Picture = new Bitmap(478, 200);
                Bitmap picture = host.Paint();
                Assert.Equal(50, narrow.Height);
                Assert.Equal(Color.Blue.ToArgb(), picture.GetPixel(75, 25).ToArgb());
                Assert.NotEqual(Color.Blue.ToArgb(), picture.GetPixel(65, 25).ToArgb());
                Assert.Equal(100, wide.Height);
            }
        }

        [Fact]
        public void ControlHostItemLaysItsControlOverItsRowAndFollowsTheScroll()
        {
            using (Host host = new Host())
            {
                // Two 60 high rows put the host item's row at 120.
                host.Rows(60, 60);
                ControlHostItem item = host.Add(new ControlHostItem(host.List));
                item.Height = 40;
                TextBox box = new TextBox { Multiline = true };
                item.Control = box;
                host.Paint();
                Assert.Same(host.List, box.Parent);
                // The control sits 2 in from the row's left and top edges, 239 - 2 = 237 wide and
                // 40 - 4 = 36 high.
                Assert.Equal(new Rectangle(2, 122, 237, 36), box.Bounds);
                // TopIndex 1 moves the row up 60, from 120 to 60, and the control follows at the
                // next paint.
                host.List.TopIndex = 1;
                host.Paint();
                Assert.Equal(62, box.Top);
            }
        }
    }
}
