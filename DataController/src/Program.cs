using System;
using System.Windows.Forms;
namespace DataController
{
	static class Program
	{
		/// <summary>
		/// The program starts here and runs Form1 until it is closed.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new Form1());
		}
	}
}
