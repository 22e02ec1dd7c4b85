using System;
using System.Reflection;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;

using System.ComponentModel;

namespace DOSBOXBATLauncher
{
	class Program
    {
        //Assembly path
        public static string assembPath = new Uri(Assembly.GetExecutingAssembly().CodeBase).AbsolutePath;
        //game folder path
        public static string gamePath = Uri.UnescapeDataString(Path.GetDirectoryName(assembPath));
        //dosbox launch command batch path
        public static string batPath = gamePath + "\\DOSBOX.BAT";
		//Main method
		static void Main(string[] args)
		{
            // If the batch file is missing, nothing is started and only a message box is shown;
            // the error log is written only when starting fails.
            if (File.Exists(batPath))
            {
                Process p = new Process();
                //the launcher will do its job of passing of our 'parameters', i.e, Dosbox command to the Windows command interpreter cmd.exe
                try { p.StartInfo.FileName = batPath; p.StartInfo.UseShellExecute = false; p.StartInfo.CreateNoWindow = true; p.Start(); p.WaitForExit(); }
                catch (Win32Exception e)
                {
                    // The log is opened in append mode, so each failure adds one timestamped line
                    // after earlier ones.
                    using (StreamWriter sw = new StreamWriter(gamePath + "\\error.log", true))
                    {
                        sw.WriteLine("Error: " + DateTime.Now.ToString("MM/dd/yyyy, h:mm:ss tt") + " " + e.Message);

                    }
                }
            }
            else
            {
                MessageBox.Show("DOSBOX.BAT not found. Please reinstall.");
            }
        }
	}
}
