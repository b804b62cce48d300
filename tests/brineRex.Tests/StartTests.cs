/*
 * Starts the editor in several ways and checks what comes up. It checks the main window's title,
 * menus and tabs, and compares the shader, weather and filter lists with the files on disk. It
 * also covers the project and LOD command-line arguments, the idle hook and File > Exit. The
 * Ui.Main callbacks only copy values out of the form into locals, and the assertions run on those
 * locals after the call returns. Car projects are small kscp files that project() writes into a
 * temporary folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace brineRex.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartOpensTheMainWindowWithItsMenusTabsAndLists()
        {
            string errors = Path.Combine(Ui.Folder, "errors.log");
            // Records the size of errors.log before start, so the comparison at the end shows
            // startup appended nothing. A missing log counts as length 0 both times.
            long log = File.Exists(errors) ? new FileInfo(errors).Length : 0;
            string title = null, fov = null, fovLabel = null;
            bool fileMenu = false, layout0 = false;
            string[] pages = null, shaders = null, engineShaders = null, weathers = null, filters = null;
            Ui.Main(form =>
            {
                title = form.Text;
                fileMenu = Ui.Menu(form, "fileToolStripMenuItem").Visible;
                layout0 = Ui.Menu(form, "layoutToolStripMenuItem0").Checked;
                pages = Ui.Find<TabControl>(form, "tabBottom").TabPages.Cast<TabPage>().Select(p => p.Name).ToArray();
                Editor editor = (Editor)Ui.Field(form, "editor");
                engineShaders = editor.ksGraphics.getShaderList().ToArray();
                fov = "FOV: " + editor.ksGraphics.getCamera().FOV;
                fovLabel = Ui.Find<Label>(form, "lblFOV").Text;
                shaders = Ui.Find<ComboBox>(form, "cmbShader").Items.Cast<string>().ToArray();
                weathers = Ui.Find<ComboBox>(form, "cmbWeather").Items.Cast<string>().ToArray();
                filters = Ui.Find<ComboBox>(form, "cmbPPfx").Items.Cast<string>().ToArray();
            });
            Assert.Equal("brineRex Public", title);
            Assert.True(fileMenu);
            Assert.True(layout0);
            Assert.Equal(13, pages.Length);
            Assert.DoesNotContain("tpB_DLC", pages);
            // The first line of the filter list must be a real engine shader, or the filtered
            // comparison below would pass without removing anything. The shader combo must be the
            // engine list in order, with every listed name dropped.
            string[] hidden = File.ReadAllLines("system/cfg/shader_filter_list.txt");
            Assert.Contains(hidden[0], engineShaders);
            Assert.Equal(engineShaders.Where(s => !hidden.Contains(s)), shaders);
            // Weathers are the folder names under content/weather, and filters are the ppfilters
            // file names without extension, both in the order the directory calls return them.
            Assert.Equal(Directory.GetDirectories("content/weather").Select(Path.GetFileName), weathers);
            Assert.Equal(Directory.GetFiles("system/cfg/ppfilters").Select(Path.GetFileNameWithoutExtension), filters);
            Assert.Equal(fov, fovLabel);
            Assert.Equal(log, File.Exists(errors) ? new FileInfo(errors).Length : 0);
        }

        /// <summary>
        /// Form1 subclass, built with an empty title and Projects.Empty, that counts onIdle calls
        /// and still runs the base handler.
        /// </summary>
        private class IdleProbe : Form1
        {
            public int calls;

            public IdleProbe() : base("", Projects.Empty) { }

            public override void onIdle()
            {
                calls++;
                base.onIdle();
            }
        }

        [Fact]
        public void TheIdleLoopCallsOnIdle()
        {
            Ui.Run(() =>
            {
                IdleProbe form = new IdleProbe();
                form.Show();
                // DoEvents lets the shown form handle its pending messages before RaiseIdle fires
                // Application.Idle by hand.
                Application.DoEvents();
                Application.RaiseIdle(EventArgs.Empty);
                Assert.True(form.calls > 0);
                form.Close();
            });
        }

        /// <summary>
        /// Writes car.kscp with a MAIN section naming Test Car and one SEC_LOD_n section per FBX
        /// name, numbered from 1. Two names give SEC_LOD_1 and SEC_LOD_2, which the argument test
        /// expects to make LOD 2, but not LOD 3, available in the menu.
        /// </summary>
        private static string project(string folder, params string[] lods)
        {
            string file = Path.Combine(folder, "car.kscp");
            string text = "[MAIN]\r\nNAME=Test Car\r\nKN5_OUTPUT_FOLDER=" + folder + "\r\n";
            for (int i = 0; i < lods.Length; i++)
                text += "[SEC_LOD_" + (i + 1) + "]\r\nFBX_NAME=" + lods[i] + "\r\nKN5_NAME=\r\nNOTES=\r\nSCALE_MULT=1\r\n";
            File.WriteAllText(file, text);
            return file;
        }

        [Fact]
        public void ACarProjectArgumentOpensThatProject()
        {
            string file = project(Ui.TempFolder(), "lod_a.fbx", "lod_b.fbx");
            string title = null;
            bool lod2 = false, lod3 = true;
            Ui.Main(f =>
            {
                title = f.Text;
                lod2 = Ui.Menu(f, "loadLod2ToolStripMenuItem").Available;
                lod3 = Ui.Menu(f, "loadLod3ToolStripMenuItem").Available;
            }, "-p=Car", "-f=" + file);
            Assert.Contains("Test Car Project", title);
            Assert.True(lod2);
            Assert.False(lod3);
        }

        [Fact]
        public void AMissingFileEndsTheProgramBeforeAnyWindow()
        {
            bool opened = false;
            // A project path that does not exist must stop the program before the callback ever
            // receives a form.
            Ui.Main(f => opened = true, "-p=Car", "-f=" + Path.Combine(Ui.TempFolder(), "none.kscp"));
            Assert.False(opened);
        }

        /// <summary>
        /// -l=1 resumes the export at the second LOD; that is the last one, so the export ends and
        /// the editor relaunches itself with the project and no LOD.
        /// </summary>
        [Fact]
        public void TheLodArgumentResumesTheProjectExport()
        {
            string file = project(Ui.TempFolder(), "lod_a.fbx", "lod_b.fbx");
            string bat = Path.Combine(Ui.Folder, "brineRex.bat");
            // Deleting the batch file first means the line read below can only come from this run.
            // Its second line is the relaunch command, with -f and -p but no -l.
            File.Delete(bat);
            Ui.Messages.Clear();
            Ui.Main(null, "-p=Car", "-f=" + file, "-l=1");
            Assert.Contains("KN5 saved!", Ui.Messages);
            string start = File.ReadAllLines(bat)[1];
            Assert.EndsWith("brineRex.exe\" -f=\"" + file + "\" -p=\"Car\"", start);
        }

        [Fact]
        public void FileExitClosesTheEditor()
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.Start();
                Ui.Menu(form, "exitToolStripMenuItem").PerformClick();
                Application.DoEvents();
                // Either outcome counts as closed: the form may be disposed or only hidden.
                Assert.True(form.IsDisposed || !form.Visible);
            });
        }
    }
}
