namespace DalbeRex.PPC.SliderList
{
    using System.Collections.Generic;

    /// <summary>
    /// <see cref="GroupItem"/> Element, welches einen Radiobutton wie Zweck aufweist (= es können nur <see cref="Enabled"/> 
    /// <see cref="RadioItem"/> Elemente klicken sein
    /// </summary>
    public class RadioGroupItem : GroupItem
    {
        /// <summary>
        /// Erzeugt eine neue Instanz eines <see cref="RadioGroupItem"/> Elements
        /// </summary>
        /// <param name="SL">Das umgebende / hostende <see cref="SliderList"/>-Objekt</param>
        /// <param name="ParentList">Die Liste, welches dieses Element enthält</param>
        public RadioGroupItem(SliderList SL, List <IItem> ParentList) : base(SL, ParentList)
        {
        }

        /// <summary>
        /// Fügt ein weiteres Element als Child-Element hinzu
        /// </summary>
        /// <param name="SubItem">Neues Element</param>
        public override void AddSubItem(IItem SubItem)
        {
            base.AddSubItem(SubItem);
            // Only RadioItem children take part in the single choice; other items are added but
            // not tracked. A child that is already checked when added becomes the current choice.
            if (SubItem is RadioItem)
            {
                ((RadioItem)SubItem).OnItemChecked += new ItemChecked(RadioGroupItem_OnItemChecked);
                if (((RadioItem)SubItem).Checked) radio = (RadioItem)SubItem;
            }
        }

        /// <summary>
        /// Aktuell ausgewähltes Element
        /// </summary>
        private RadioItem radio = null;

        /// <summary>
        /// Objektvariable, welche gelockt wird, um zwischen Thread-Kollisionen zu vermeiden.
        /// </summary>
        private object synchObject = new object();

        /// <summary>
        /// Löst das Check-ereignis für ein Item innerhalb dieser Gruppe aus
        /// </summary>
        /// <param name="Item">Element welches geklickt wurde</param>
        /// <param name="Checked">Neuer Zustand dieses Elements</param>
        protected void RadioGroupItem_OnItemChecked(IItem Item, bool Checked) 
        { 
            // Handlers from different items run one at a time through this lock.
            lock (synchObject)
            {
                if (Checked) 
                { 
                    // Only a check clears the previous item. Setting Checked raises no event, so
                    // this handler does not run again for the old item. Checking the current item
                    // again leaves it in place.
                    if (radio != null && radio != Item) radio.Checked = false; 
                    radio = (RadioItem)Item; 
                    sliderList.Invalidate();
                }
            }
        }

    }
}
