namespace DalbeRex.PPC.SliderList
{
    /// <summary>
    /// Ein Element hat den Fokus erhalten
    /// </summary>
    public delegate void ItemFocused(IItem Item);

    /// <summary>
    /// Vor dem Wechsel zu den Children des fokussierten Elements; Cancel = true bricht ab
    /// </summary>
    public delegate void BeforeSlideToChildren(ref bool Cancel);

    /// <summary>
    /// Vor dem Wechsel zurück zur übergeordneten Liste; Cancel = true bricht ab
    /// </summary>
    public delegate void BeforeSlideToParent(ref bool Cancel);

    /// <summary>
    /// Nach dem Wechsel zu den Children
    /// </summary>
    public delegate void AfterSlideToChildren();

    /// <summary>
    /// Nach dem Wechsel zurück zur übergeordneten Liste
    /// </summary>
    public delegate void AfterSlideToParent();

    /// <summary>
    /// Virtueller Modus: liefert Anzahl, Gesamthöhe und Anzahl der sichtbaren Elemente
    /// </summary>
    public delegate void GetMaxHeight(ref int Count, ref int Height, ref int VisibleCount);

    /// <summary>
    /// Virtueller Modus: liefert das Element an der Position Index
    /// </summary>
    public delegate IItem GetItem(int Index);

    /// <summary>
    /// Virtueller Modus: liefert die Position eines Elements
    /// </summary>
    public delegate int GetIndexOf(IItem Item);

    /// <summary>
    /// Die Sichtbarkeit eines Elements hat sich verändert
    /// </summary>
    public delegate void VisibleChanged(IItem Item);

    /// <summary>
    /// Ein Element wurde an- oder abgehakt
    /// </summary>
    public delegate void ItemChecked(IItem Item, bool Checked);

    /// <summary>
    /// Das Thumbnailsymbol eines Elements wurde angeklickt
    /// </summary>
    public delegate void ThumbnailClicked(IItem Item);

    /// <summary>
    /// Bevor ein <see cref="GroupItem"/> ein- oder ausklappt; Cancel = true behält den Zustand
    /// </summary>
    public delegate void BeforeCollapseOrExpand(GroupItem Item, GroupItem.State NewState, ref bool Cancel);

    /// <summary>
    /// Nachdem ein <see cref="GroupItem"/> ein- oder ausgeklappt wurde
    /// </summary>
    public delegate void AfterCollapseOrExpand(GroupItem Item, GroupItem.State NewState);
}
