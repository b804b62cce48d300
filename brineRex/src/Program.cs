/*
 * Starts the application: it sends errors to a log file, reads the -f=, -p= and -l= arguments into
 * static fields, then runs Form1 with the file and the project kind. When the window closes, a
 * restart flag set to true makes the program relaunch itself. The relaunch rebuilds the same
 * arguments from the fields and runs them through a batch file written next to the executable. The
 * fields are public and are read again after Application.Run returns, so any change made to them
 * while the window is open shapes the relaunch.
 */
using brineRex.Forms;
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;

namespace brineRex
{
    static class Program
    {
        public static bool restart = false;
        public static string filename = string.Empty;
        public static Form1.Projects proj = Form1.Projects.Empty;
        /// <summary>
        /// A value of -1 means no -l= argument was given; any other value is passed on as -l= when
        /// relaunching.
        /// </summary>
        public static int nextLodToRestart = -1;
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] arguments)
        {
            // The path is relative, so errors.log is created in the current working directory.
            // AutoFlush writes each line at once, so the log survives an abrupt exit.
            Trace.Listeners.Add(new TextWriterTraceListener("errors.log"));
            Trace.AutoFlush = true;
            try
            {
                // Fixes formatting to en-US, whatever the machine's regional settings are.
                Application.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                for (int i = 0; i < arguments.Length; i++)
                {
                    // Each prefix must start the argument, and a later argument with the same
                    // prefix overwrites the earlier value.
                    if (arguments[i].IndexOf("-f=") == 0)
                    {
                        string f = arguments[i].Substring("-f=".Length);
                        if (!String.IsNullOrWhiteSpace(f))
                        {
                            FileInfo file = new FileInfo(f);
                            // A named file that does not exist ends the program silently, before
                            // any window is shown.
                            if (!file.Exists)
                            {
                                return;
                            }
                            Program.filename = file.FullName;
                        }
                    }
                    if (arguments[i].IndexOf("-p=") == 0)
                    {
                        string p = arguments[i].Substring("-p=".Length);
                        if (!String.IsNullOrWhiteSpace(p))
                        {
                            // The value must match an enum name exactly, for example -p=Car; an
                            // unmatched value leaves proj as it was.
                            if (p== Form1.Projects.Empty.ToString())
                            {
                                proj = Form1.Projects.Empty;
                            }
                            if (p == Form1.Projects.Car.ToString())
                            {
                                proj = Form1.Projects.Car;
                            }
                            if (p == Form1.Projects.Track.ToString())
                            {
                                proj = Form1.Projects.Track;
                            }
                        }
                    }
                    if (arguments[i].IndexOf("-l=") == 0)
                    {
                        // A value that is not a number throws, and the catch below logs it.
                        string l = arguments[i].Substring("-l=".Length);
                        if (!String.IsNullOrWhiteSpace(l))
                        {
                            Program.nextLodToRestart = Convert.ToInt32(l);
                        }
                    }
                }

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Form1 f1 = new Form1(Program.filename,Program.proj);
                Application.Run(f1);
                if (Program.restart == true)
                {
                    FileInfo fi = new FileInfo(Assembly.GetExecutingAssembly().Location);

                    Process newP = new Process();
                    newP.EnableRaisingEvents = true;

                    newP.StartInfo = new ProcessStartInfo();
                    newP.StartInfo.Arguments = "";
                    string args = string.Empty;
                    // With no project kind, nothing is passed on, not even a file or a LOD.
                    // Example: filename a.cproj, proj Car and LOD 2 give ` -f="a.cproj" -p="Car"
                    // -l=2`.
                    if (Program.proj != Form1.Projects.Empty)
                    {
                        if (!String.IsNullOrWhiteSpace(Program.filename))
                        {
                            args = " -f=\"" + Program.filename + "\" -p=\"" + Program.proj.ToString() + "\"";
                        }
                        if(Program.nextLodToRestart!=-1)
                        {
                            args+=" -l=" + Program.nextLodToRestart;
                        }
                    }
                    newP.StartInfo.CreateNoWindow = false;
                    newP.StartInfo.ErrorDialog = false;
                    // The relaunch goes through a batch file next to the exe, named after it, for
                    // example "brineRex.bat". The batch file waits one second, so this process can
                    // exit first.
                    string batchFileName = Path.GetFileNameWithoutExtension(fi.Name) + ".bat";
                    // The false argument overwrites any earlier batch file instead of appending to
                    // it.
                    StreamWriter sw = new StreamWriter(Path.Combine( fi.Directory.FullName,batchFileName),false);
                    sw.WriteLine("TIMEOUT /T 1 /NOBREAK >nul");
                    string exeName = Path.Combine(fi.Directory.FullName, Path.GetFileNameWithoutExtension(fi.Name) + ".exe");
                    // Doubling % keeps cmd from reading percent signs in paths as variables. The
                    // empty "" is the window title that start expects before a quoted program
                    // path.
                    sw.WriteLine(("start \"\" \"" + exeName + "\"" + args).Replace("%", "%%"));
                    sw.Close();
                    newP.StartInfo.FileName= Path.Combine(fi.Directory.FullName, batchFileName);
                    newP.StartInfo.UseShellExecute = true;
                    newP.StartInfo.WorkingDirectory = fi.Directory.FullName ;
                    // Main returns right after starting the batch file and does not wait for the
                    // new instance.
                    newP.Start();
                }

            }
            catch (Exception ex)
            {
                // Any exception that reaches Main, from startup or from the form's run, is logged
                // here with its stack trace instead of being shown.
                Trace.WriteLine(ex.Message);
                Trace.WriteLine(ex.StackTrace);
            }
        }
    }
}
