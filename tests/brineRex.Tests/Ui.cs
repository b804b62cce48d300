using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using brineRex;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace brineRex.Tests
{
    /// <summary>
    /// Runs the tests' window work on one UI thread, answers message boxes so none hangs a test,
    /// and drives the main window by control name.
    /// </summary>
    public static class Ui
    {
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        /// <summary>The texts of the message boxes shown, in order.</summary>
        public static readonly List<string> Messages = new List<string>();

        /// <summary>How the next message boxes are answered.</summary>
        public static DialogResult Answer = DialogResult.OK;

        public static readonly string Folder = Path.GetDirectoryName(typeof(Ui).Assembly.Location);

        static Ui()
        {
            Environment.CurrentDirectory = Folder;
            Thread t = new Thread(() =>
            {
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer() { Interval = 50 };
                timer.Tick += (s, e) => answerMessageBoxes();
                timer.Start();
                foreach (Action a in work.GetConsumingEnumerable())
                    a();
            });
            t.SetApartmentState(ApartmentState.STA);
            t.IsBackground = true;
            t.Start();
        }

        public static void Run(Action action)
        {
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                work.Add(() =>
                {
                    try { action(); }
                    catch (Exception ex) { error = ex; }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            error = error ?? tickError;
            tickError = null;
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        private static Exception tickError;

        /// <summary>
        /// Runs act on the first visible window that which accepts, once it shows; what act throws
        /// closes that window and is thrown by Run. Disposing the timer returned stops the wait.
        /// </summary>
        public static IDisposable WhenShown(Func<Form, bool> which, Action<Form> act)
        {
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer() { Interval = 50 };
            t.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && which(x));
                if (f == null)
                    return;
                t.Dispose();
                try { act(f); }
                catch (Exception ex) { tickError = ex; f.Close(); }
            };
            t.Start();
            return t;
        }

        /// <summary>
        /// Runs Program.Main as the start command does; act works on the window it shows once
        /// loaded (its editor made), which is then closed if still open (a window that closes
        /// itself needs no act). Program's static fields are reset after.
        /// </summary>
        public static void Main(Action<Form1> act, params string[] args)
        {
            Type program = typeof(Form1).Assembly.GetType("brineRex.Program");
            Run(() =>
            {
                using (act == null ? null : WhenShown(f => f is Form1 && Field(f, "editor") != null, f => { act((Form1)f); if (f.Visible) f.Close(); }))
                    program.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
            });
            program.GetField("filename").SetValue(null, "");
            program.GetField("proj").SetValue(null, Form1.Projects.Empty);
            program.GetField("nextLodToRestart").SetValue(null, -1);
            program.GetField("restart").SetValue(null, false);
        }

        /// <summary>Opens the main window, runs the body on the UI thread, and closes it.</summary>
        public static void With(Action<Form1> body)
        {
            Run(() =>
            {
                Form1 form = Start();
                try { body(form); }
                finally { form.Close(); }
            });
        }

        public static T Run<T>(Func<T> f)
        {
            T result = default(T);
            Run(() => { result = f(); });
            return result;
        }

        private static string pick;

        /// <summary>The next file or folder dialog is answered with the path, as a user picks it.</summary>
        public static void Pick(string path)
        {
            pick = path;
        }

        private static void answerMessageBoxes()
        {
            BindingFlags all = BindingFlags.NonPublic | BindingFlags.Instance;
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.Visible).ToList())
            {
                object dialog = f.GetType().GetField("owner", all)?.GetValue(f);
                if (f.GetType().Name == "MessageBoxForm")
                {
                    FieldInfo text = f.GetType().GetField("msgbox_text", all);
                    Messages.Add(text == null ? f.Text : (string)text.GetValue(f));
                    f.DialogResult = Answer;
                }
                else if (pick != null && dialog is FileDialog)
                {
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", all).GetValue(dialog)).Text = pick;
                    pick = null;
                    ((Button)typeof(FileDialog).GetField("openSaveButton", all).GetValue(dialog)).PerformClick();
                }
                else if (pick != null && dialog is FolderBrowserDialog)
                {
                    typeof(FolderBrowserDialog).GetField("selectedPath", all).SetValue(dialog, pick);
                    pick = null;
                    f.DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>Opens the main window as Program.Main does and lets it load.</summary>
        public static Form1 Start(string file = "", Form1.Projects project = Form1.Projects.Empty)
        {
            Form1 form = new Form1(file, project);
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        public static ToolStripMenuItem Menu(Form1 form, string name)
        {
            MenuStrip strip = Find<MenuStrip>(form, "menuStrip1");
            return all(strip.Items).OfType<ToolStripMenuItem>().Single(i => i.Name == name);
        }

        private static IEnumerable<ToolStripItem> all(ToolStripItemCollection items)
        {
            foreach (ToolStripItem i in items)
            {
                yield return i;
                if (i is ToolStripDropDownItem)
                    foreach (ToolStripItem c in all(((ToolStripDropDownItem)i).DropDownItems))
                        yield return c;
            }
        }

        /// <summary>Calls a private method of the main window, as its menu would after a dialog.</summary>
        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);
        }

        public static object Field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);
        }

        public static string TempFolder()
        {
            string d = Path.Combine(Path.GetTempPath(), "brineRexTest_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }
    }
}
