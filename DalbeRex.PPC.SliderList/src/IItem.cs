namespace DalbeRex.PPC.SliderList
{
    using System.Drawing;
    using System.Collections.Generic;

    /// <summary>
    /// Ein Element, welches in einer <see cref="SliderList"/> angezeigt wird
    /// </summary>
    public interface IItem
    {
        /// <summary>
        /// Das Element ist sichtbar
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        /// Die Höhe des Elements
        /// </summary>
        int Height { get; }

        /// <summary>
        /// Das Element ist ausgewählt
        /// </summary>
        bool Selected { get; set; }

        /// <summary>
        /// Liste mit Children dieses Elements
        /// </summary>
        List<IItem> ChildItems { get; }

        /// <summary>
        /// Zeichnet dieses Element auf einem <see cref="Graphics"/>-Objekt
        /// </summary>
        /// <param name="G"><see cref="Graphics"/>-Objekt auf dem gezeichnet werden soll</param>
        /// <param name="Top">Position der oberen Kannte des Elements auf dem <see cref="Graphics"/>-Objekt</param>
        /// <param name="Width">Breite des Elements</param>
        void Paint(Graphics G, int Top, int Width);

        /// <summary>
        /// Das Element wurde angeklickt
        /// </summary>
        /// <param name="Position">Position des Klicks</param>
        void Click(Point Position);

        /// <summary>
        /// Wird aufgerufen, wenn sich die Sichtbarkeit dieses Elements verändert hat
        /// </summary>
        event VisibleChanged OnVisibleChanged;
    }
}
