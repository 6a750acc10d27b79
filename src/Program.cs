/*
 * Starts the viewer. It echoes each command-line argument to the console, fixes the UI thread
 * culture to en-US, and then runs the main window with the same arguments.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;



namespace SaveViewer
{
    static class Program
	{
		[STAThread]
		static void Main(string[] args)
        {
			foreach (var item in args)
			{
                Console.WriteLine("- Main.arg: "+ item);
			}
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
			Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
			Application.Run(new SaveViewer(args));
        }
	}
}
