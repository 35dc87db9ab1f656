namespace DalbeRex.PPC.SliderList
{
    using System;
    using System.Drawing;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using Microsoft.Drawing;

    /// <summary>
    /// <see cref="TextItem"/> Element, welche Children haben kann, einklappbar ist und mit Icon dargestellt wird
    /// </summary>
    public class GroupItem : TextItem
    {
        /// <summary>
        /// Erzeugt eine neue Instanz eines <see cref="GroupItem"/> Elements
        /// </summary>
        /// <param name="SL">Das umgebende / hostende <see cref="SliderList"/>-Objekt</param>
        /// <param name="ParentList">Die Liste, welches dieses Element enthält</param>
        public GroupItem(SliderList SL, List<IItem> ParentList) : base(SL)
        {
            // Child rows are inserted into this list directly after the group, so it has to be the
            // list that holds the group.
            parentList = ParentList;
        }

        /// <summary>
        /// Das Ereignis, welches aufgerufen wird, bevor das Element ein und-/ oder ausklappen möchte
        /// </summary>
        private BeforeCollapseOrExpand onBeforeCollapseOrExpand;

        /// <summary>
        /// Das Ereignis, welches aufgerufen wird, nach dem das Element ein und-/ oder ausgeklappt wurde
        /// </summary>
        private AfterCollapseOrExpand onAfterCollapseOrExpand;

        /// <summary>
        /// Das Ereignis, welches aufgerufen wird, bevor das Element ein und-/ oder ausklappen möchte
        /// </summary>
        public event BeforeCollapseOrExpand OnBeforeCollapseOrExpand { [MethodImpl(MethodImplOptions.Synchronized)] add { onBeforeCollapseOrExpand += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { onBeforeCollapseOrExpand -= value; } }

        /// <summary>
        /// Das Ereignis, welches aufgerufen wird, nach dem das Element ein und-/ oder ausgeklappt wurde
        /// </summary>
        public event AfterCollapseOrExpand OnAfterCollapseOrExpand { [MethodImpl(MethodImplOptions.Synchronized)] add { onAfterCollapseOrExpand += value; } [MethodImpl(MethodImplOptions.Synchronized)] remove { onAfterCollapseOrExpand -= value; } }

        /// <summary>
        /// Die Children des Elements
        /// </summary>
        private List<IItem> subItems = new List<IItem>();

        /// <summary>
        /// Die Children des Elements
        /// </summary>
        public List<IItem> SubItems { get { return subItems; } }

        /// <summary>
        /// Symbol, welches dargestellt wird, falls das Element ausgeklappt ist
        /// </summary>
        private Bitmap iconExpanded = null;

        /// <summary>
        /// Symbol, welches dargestellt wird, falls das Element ausgeklappt ist
        /// </summary>
        public Bitmap IconExpanded { get { return iconExpanded; } set { iconExpanded = value; } }

        /// <summary>
        /// Symbol, welches dargestellt wird, falls das Element eingeklappt ist
        /// </summary>
        private Bitmap iconCollapsed = null;

        /// <summary>
        /// Symbol, welches dargestellt wird, falls das Element eingeklappt ist
        /// </summary>
        public Bitmap IconCollapsed { get { return iconCollapsed; } set { iconCollapsed = value; } }

        /// <summary>
        /// Ist das Element ausgeklappt
        /// </summary>
        private bool isExpanded = true;

        /// <summary>
        /// Ist das Element ausgeklappt
        /// </summary>
        public bool Expanded { get { return isExpanded; } set { if (isExpanded != value) { isExpanded = value; InsertDeleteItems(); } } }

        /// <summary>
        /// Der Zähler der derzeit Sichtbaren Unterelemente
        /// </summary>
        protected int visibleSubItemsCount = 0;

        /// <summary>
        /// Die Liste, welches dieses Element enthält
        /// </summary>
        protected List<IItem> parentList = null;

        /// <summary>
        /// Rechteck, an der ein Symbol in das Element eingefügt wird
        /// </summary>
        protected Rectangle IconRect = new Rectangle(-1, -1, -1, -1);

        /// <summary>
        /// This value is passed to the before and after handlers to name the target state.
        /// </summary>
        public enum State : int { Collapsed = 0, Expanded = 1 };

        /// <summary>
        /// Fügt ein weiteres Element als Child-Element hinzu
        /// </summary>
        /// <param name="SubItem">Neues Element</param>
        public virtual void AddSubItem(IItem SubItem)
        {
            subItems.Add(SubItem);
            // This handler keeps visibleSubItemsCount current while children hide and show.
            SubItem.OnVisibleChanged += new VisibleChanged(SubItem_OnVisibleChanged);

            // Adding only counts the child; it never shows or hides the group itself.
            if (SubItem.Visible) visibleSubItemsCount++;

            if (isExpanded)
            {
                // Count already includes the new item, so it lands after the existing children.
                // Example: a group at index 2 with children at 3 and 4 gets its third child at 5.
                // The group must already be in parentList.
                parentList.Insert(parentList.IndexOf(this) + subItems.Count, SubItem);
                sliderList.Recalculate();
            }
        }
        
        /// <summary>
        /// Entfernt ein weiteres Element als Child-Item hinzu
        /// </summary>
        /// <param name="SubItem">Element welches gelöscht werden soll</param>
        public virtual void RemoveSubItem(IItem SubItem)
        {
            if (subItems.Remove(SubItem))
            {
                // This also runs while the group is collapsed, when the child is not in the list;
                // List.Remove then simply returns false.
                parentList.Remove(SubItem);
                sliderList.Recalculate();
                // A new delegate for the same method and target equals the one added, so this
                // removes the earlier subscription.
                SubItem.OnVisibleChanged -= new VisibleChanged(SubItem_OnVisibleChanged);

                if (SubItem.Visible)
                {
                    visibleSubItemsCount--;
                    CheckVisibility();
                }
            }
        }

        private void CheckVisibility()
        {
            // The group is shown only while at least one child is visible.
            if (visibleSubItemsCount == 0)
            {
                Visible = false;
                if (sliderList != null) sliderList.Invalidate();
            }
            else 
            {
                Visible = true;
                if (sliderList != null) sliderList.Invalidate();
            }
        }

        /// <summary>
        /// Unterelement hat seinen sichtbarkeitszustand geändert
        /// </summary>
        /// <param name="Item">Unterelement hat Sichtbarkeit geändert</param>
        protected void SubItem_OnVisibleChanged(IItem Item)
        {
            // The count follows the child, and CheckVisibility then hides the group when no child
            // is visible and shows it again when one is.
            if (Item.Visible) visibleSubItemsCount++;
            else 
            { 
                visibleSubItemsCount--; 
            }
            CheckVisibility();
        }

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

            // Both icons are required. If either is missing, no icon is drawn, the text starts at
            // 6 and Click does nothing.
            if (IconExpanded != null && IconCollapsed != null)
            {
                myIcon = IconCollapsed;
                // While expanded, IconExpanded is drawn; while collapsed, IconCollapsed.
                if (Expanded) myIcon = IconExpanded;
                int iconHeight = myIcon.Height;
                IconWidth = myIcon.Width;
                // The icon is centered vertically, and the same gap is used on the left. Example:
                // row 60 and icon 32 give a gap of 14 and text from 2*14+32 = 60.
                LeftMargin = (height - iconHeight) / 2;
                IconRect = new Rectangle(LeftMargin, Top + LeftMargin, myIcon.Width, myIcon.Height);
            }

            // textRect is set before base.Paint so that TextItem treats it as fixed and keeps the
            // group's height.
            textRect = new Rectangle(2 * LeftMargin + IconWidth, Top + 4, Width - 2 * LeftMargin - IconWidth - 3, height - 9);
            base.Paint(G, Top, Width);

            if (myIcon != null) G.DrawImageTransparent(myIcon, IconRect);
        }

        /// <summary>
        /// Das Element wurde geklickt
        /// </summary>
        /// <param name="Position">Klickposition</param>
        public override void Click(Point Position)
        {
            // The tap position is not checked, so a tap anywhere on the row toggles the group.
            if (IconExpanded != null && IconCollapsed != null)
            {
                bool Cancel = false;
                // newState is the state after the toggle, not the current one.
                State newState = isExpanded ? State.Collapsed : State.Expanded;
                // A handler may set Cancel to keep the current state; then nothing changes and no
                // after handler runs.
                if (onBeforeCollapseOrExpand != null) onBeforeCollapseOrExpand(this, newState, ref Cancel);

                if (!Cancel)
                {
                    // The after handlers run only once the child rows have been inserted or
                    // removed.
                    isExpanded = !isExpanded;
                    InsertDeleteItems();
                    if (onAfterCollapseOrExpand != null) onAfterCollapseOrExpand(this, newState);
                }
            }
        }

        /// <summary>
        /// Die Unterelemente in der <see cref="SliderList"/> Liste einfügen oder löschen, falls das Element ein oder ausgeklappt wird.
        /// </summary>
        protected void InsertDeleteItems()
        {
            // All removals or insertions happen between BeginUpdate and EndUpdate.
            sliderList.BeginUpdate();

            if (!isExpanded)
                foreach (IItem i in subItems) sliderList.RemoveItem(i);
            else
            {
                int index = sliderList.IndexOf(this); // Index dieses items ermitteln
                // The offset i + 1 places the children in order directly below the group. This
                // needs the group to be in the list.
                for (int i = 0; i < subItems.Count; i++) sliderList.InsertItem(index + i + 1, subItems[i]); // In nach dem Item einfügen
            }
            sliderList.EndUpdate();
        }
    }
}
