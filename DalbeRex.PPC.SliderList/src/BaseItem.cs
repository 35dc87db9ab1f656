namespace DalbeRex.PPC.SliderList
{
    using System;
    using System.Drawing;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Microsoft.Drawing;

    /// <summary>
    /// Die Basision (Ziel) eines Objektes mit abstrakten und virtuellen Methoden und Eigenschaften
    /// </summary>
    public class BaseItem : IItem
    {
        /// <summary>
        /// Enthält die Objektvariable, welche aufgerufen werden soll, wenn dieses Elements sichtbarkeit verändert hat
        /// </summary>
        private VisibleChanged onVisibleChanged;
        /// <summary>
        /// Implementation des Ereignises, welches bei verändung der Sichtbarkeit diese Baseitems aufegrufen wird
        /// </summary>
        public event VisibleChanged OnVisibleChanged
        {
            // Synchronized on an instance accessor locks this item for the duration of add and
            // remove.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { onVisibleChanged += value; } // Objektvariable hinzufügen
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { onVisibleChanged -= value; } // Objektvariable entfernen
        }

        [DllImport("coredll")]
        public static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);

        [DllImport("coredll")]
        public static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// This matches the Win32 RECT layout: four ints in left, top, right, bottom order.
        /// DrawText writes through this struct by reference, so the field order must not change.
        /// </summary>
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        [DllImport("coredll.dll")]
        public static extern int DrawText(IntPtr hdc, string lpStr, int nCount, ref RECT lpRect, int wFormat);
        /// <summary>
        /// These are Win32 DrawText flags. DT_CALCRECT only measures, and DT_WORDBREAK wraps at
        /// word boundaries.
        /// </summary>
        public static int DT_CALCRECT = 0x00000400;
        public static int DT_WORDBREAK = 0x00000010;

        /// <summary>
        /// Measures how large text becomes when word-wrapped to the width of rect. The height in
        /// rect does not matter, because the measuring call replaces the bottom edge.
        /// </summary>
        public static Size MeasureStringEx(Graphics gr, string text, Font font, System.Drawing.Rectangle rect)
        {
           bool CompactFrameWork = true;
           RECT r = new RECT();

           IntPtr fnt = IntPtr.Zero;
           IntPtr hdc = IntPtr.Zero;

           if (CompactFrameWork)
           {
              r = new RECT();
              r.left = rect.Left;
              r.right = rect.Right;
              r.bottom = rect.Bottom;
              r.top = rect.Top;
              fnt = font.ToHfont();
              hdc = gr.GetHdc();
           }
      
         // The font has to be selected into the device context before DrawText runs, or the size
         // is measured with the context's current font instead.
         IntPtr oldobj = SelectObject(hdc, fnt);
         int iFlags = DT_CALCRECT | DT_WORDBREAK;
         // With DT_CALCRECT, DrawText draws nothing. It fits r to the wrapped text, keeping left
         // and top and setting right and bottom.
         DrawText(hdc, text, text.Length, ref r, iFlags);
         // The previously selected object is put back before the device context goes back to
         // Graphics.
         SelectObject(hdc, oldobj);
         // ToHfont creates a new native font on every call, so it is deleted once deselected.
         DeleteObject(fnt);
         
         // GetHdc holds the Graphics until this call, so nothing may be drawn through gr between
         // the two calls.
         gr.ReleaseHdc(hdc);
         // Example: rect (3, 4, 237, 0) with text that wraps to two 16-pixel lines returns a
         // height of 32.
         return new Size(r.right - r.left, r.bottom - r.top);
          
        }

        /// <summary>
        /// Das <see cref="Bitmap"/>-Objekt welches als Hintergrund des Objektes dient.
        /// </summary>
        private Bitmap background = null;
        /// <summary>
        /// Das <see cref="Bitmap"/>-Objekt welches als Hintergrund des Objektes dient.
        /// </summary>
        public Bitmap Background { get { return background; } set { background = value; if (background != null) height = Background.Height; } }

        /// <summary>
        /// Das Benutzere Objekt
        /// </summary>
        private object tag = null;

        /// <summary>
        /// Setzt / Liefert das benutzer Objekt
        /// </summary>
        public object Tag { get { return tag; } set { tag = value; } }

        /// <summary>
        /// Höhe dieses Elements
        /// </summary>
        protected int height = 60;

        /// <summary>
        /// Ist dieses Objekt ausgewählt?
        /// </summary>
        protected bool isSelected = false;

        /// <summary>
        /// Ist dieses Object aktiviert?
        /// </summary>
        protected bool isEnabled = true;

        /// <summary>
        /// Ist dieses Objekt sichtbar?
        /// </summary>
        protected bool isVisible = true;

        /// <summary>
        /// Liste mit Chidlren dieses Elements
        /// </summary>
        protected List<IItem> childItems = null;

        /// <summary>
        /// Das umgebende / hostende <see cref="SliderList"/>-Objekt
        /// </summary>
        protected SliderList sliderList = null;

        /// <summary>
        /// Erstellt eine neue Instanz einer Elements
        /// </summary>
        /// <param name="Parent">Das umgebende / hostende <see cref="SliderList"/>-Objekt</param>
        public BaseItem(SliderList Parent)
        {
            sliderList = Parent;
            if (Background != null) height = Background.Height;
        }

        /// <summary>
        /// Erstellt eine neue Instanz einer Elements
        /// </summary>
        /// <param name="Parent">Das umgebende / hostende <see cref="SliderList"/>-Objekt</param>
        /// <param name="Height">Höhe dieses Elements</param>
        public BaseItem(SliderList Parent, int Height)
        {
            sliderList = Parent;
            height = Height;
            // A background bitmap takes precedence over the Height argument. The Height setter
            // also ignores writes while a background is set, so the row always stays as tall as
            // the bitmap.
            if (Background != null) height = Background.Height;
        }

        /// <summary>
        /// Zeichnet dieses Element auf einem <see cref="Graphics"/>-Objekt
        /// </summary>
        /// <param name="G"><see cref="Graphics"/>-Objekt auf dem gezeichnet werden soll</param>
        /// <param name="Top">Position der oberen Kannte des Elements auf dem <see cref="Graphics"/>-Objekt</param>
        /// <param name="Width">Breite des Elements</param>
        public virtual void Paint(Graphics G, int Top, int Width)
        {
            // The background is stretched to the full row width at the current row height.
            if (Background != null)
                G.DrawImageTransparent(Background, new Rectangle(0, Top, Width, height));
        }

        /// <summary>
        /// Die Höhe des Elements
        /// </summary>
        public int Height { get { return height; } set { if (background == null) height = value; } }

        /// <summary>
        /// Das Element ist ausgewählt
        /// </summary>
        public bool Selected { get { return isSelected; } set { if (isSelected != value) { isSelected = value; sliderList.Invalidate(); } } }

        /// <summary>
        /// Das Element ist sichtbar
        /// </summary>
        public bool Visible
        {
            get { return isVisible; } 
            set 
            { 
                // The list is redrawn and handlers are called only on a real change, so assigning
                // the same value again raises nothing.
                if (isVisible != value) 
                { 
                    isVisible = value; 
                    sliderList.Invalidate(); 
                    // Handlers run after the new value is stored and the list is invalidated.
                    // GroupItem reads Visible in its handler to count its visible children.
                    if (onVisibleChanged != null) onVisibleChanged(this); 
                } 
            } 
        }

        /// <summary>
        /// Das Elmeent ist aktiviert
        /// </summary>
        public bool Enabled { get { return isEnabled; } set { if (isEnabled != value) { isEnabled = value; sliderList.Invalidate(); } } }

        /// <summary>
        /// Liste mit Chidlren dieses Elements
        /// </summary>
        public List<IItem> ChildItems { get { return childItems; } set { childItems = value; } }

        /// <summary>
        /// Das Element wurde angeklickt
        /// </summary>
        /// <param name="Position">Position des Klicks</param>
        public virtual void Click(Point Position)
        {
        }
    }
}
