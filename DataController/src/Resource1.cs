using System.Drawing;
namespace DataController
{
	/// <summary>
	/// The bitmaps Form1 uses, embedded from src/Resources. The art is missing, so each one is a
	/// blank placeholder of the size the list needs.
	/// </summary>
	internal static class Resource1
	{
		internal static Bitmap Scrollbar { get { return Load("Scrollbar"); } }
		internal static Bitmap Thumb { get { return Load("Thumb"); } }
		internal static Bitmap ToggleOn { get { return Load("ToggleOn"); } }
		internal static Bitmap ToggleOff { get { return Load("ToggleOff"); } }
		internal static Bitmap CheckOn { get { return Load("CheckOn"); } }
		internal static Bitmap CheckOff { get { return Load("CheckOff"); } }
		internal static Bitmap Item { get { return Load("Item"); } }
		internal static Bitmap Group { get { return Load("Group"); } }
		internal static Bitmap RadioOn { get { return Load("RadioOn"); } }
		internal static Bitmap RadioOff { get { return Load("RadioOff"); } }
		internal static Bitmap Expand { get { return Load("Expand"); } }
		internal static Bitmap Collapse { get { return Load("Collapse"); } }
		internal static Bitmap HasChildren { get { return Load("HasChildren"); } }

		private static Bitmap Load(string name)
		{
			return new Bitmap(typeof(Resource1), name + ".png");
		}
	}
}
