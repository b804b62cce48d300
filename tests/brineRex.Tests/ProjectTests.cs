/*
 * Drives the editor's persistence and car project features end to end. The tests copy the car.fbx
 * fixture into fresh temporary folders and build any .kscp project with project(). They then work
 * Form1 or CarProjectForm through menu items, fields and private methods reached by the Ui helper,
 * and check the files written and the messages collected in Ui.Messages. A project export runs the
 * program once per LOD through Ui.Main; each run writes brineRex.bat, whose relaunch line
 * relaunch() turns into the arguments for the next run and then deletes. Ui.Messages and Form1.us
 * are shared, so tests that check messages clear them first and set the settings they rely on.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using brineRex.Forms;
using brineRex.Models;
using brineRex.UserControls;
using norveRix;
using Xunit;

namespace brineRex.Tests
{
    /// <summary>
    /// Persistence (save, load, backup) and car projects (edit, open, LODs, the KN5 export that
    /// relaunches the editor, restart), on data/project/car.fbx: meshes body and glass, materials
    /// paint and glass.
    /// </summary>
    public class ProjectTests
    {
        /// <summary>
        /// The batch file the editor writes to relaunch itself; relaunch() reads its second line,
        /// and tests that need a freshly written relaunch line delete it before acting.
        /// </summary>
        private static readonly string bat = Path.Combine(Ui.Folder, "brineRex.bat");

        /// <summary>
        /// Copies the shared car.fbx fixture into folder under name and returns the new path;
        /// File.Copy does not overwrite, so the same name twice in one folder throws.
        /// </summary>
        private static string model(string folder, string name)
        {
            string file = Path.Combine(folder, name);
            File.Copy(Path.Combine(Ui.Folder, "data", "project", "car.fbx"), file);
            return file;
        }

        /// <summary>
        /// A LOD row as the project file stores it, with empty notes and a scale multiplier of 1;
        /// warning sets the flag that makes the project export skip that LOD's persistence.
        /// </summary>
        private static CarProjectModel.Lod lod(string fbx, string kn5, bool warning = false)
        {
            return new CarProjectModel.Lod() { FBXName = fbx, KN5Name = kn5, Notes = "", Warning = warning, ScaleMult = "1" };
        }

        /// <summary>Writes folder/car.kscp with its LODs' FBX files beside it.</summary>
        private static string project(string folder, string output, params CarProjectModel.Lod[] lods)
        {
            // Returns ProjectPathFilename as the model reports it after write, which callers pass
            // on as the -f= argument or to openCarProject.
            CarProjectModel p = new CarProjectModel() { Name = "Demo Car", Kn5OutputPath = output };
            foreach (CarProjectModel.Lod l in lods)
            {
                // Each LOD gets its own copy of the fixture under its FBX name, so two LODs
                // sharing an FBX name would make model() throw.
                model(folder, l.FBXName);
                p.Lods.Add(l);
            }
            p.write(Path.Combine(folder, "car.kscp"));
            return p.ProjectPathFilename;
        }

        /// <summary>
        /// The arguments of the relaunch line in brineRex.bat, read as stubs/shell/cmd.sh reads them;
        /// the file is removed after.
        /// </summary>
        private static string[] relaunch()
        {
            // The relaunch command is the file's second line; in a batch file cmd turns %% back
            // into %, so undoing the doubling gives the paths as the relaunched program receives
            // them.
            string start = File.ReadAllLines(bat)[1].Replace("%%", "%");
            File.Delete(bat);
            // Splits on spaces but keeps quoted runs whole, then drops the quotes: start ""
            // "X\brineRex.exe" -f="a b.kscp" gives start, an empty title, X\brineRex.exe and -f=a
            // b.kscp.
            string[] words = Regex.Matches(start, "(?:\"[^\"]*\"|[^ ])+").Cast<Match>().Select(m => m.Value.Replace("\"", "")).ToArray();
            // The line must start the editor's own exe with an empty window title; only the words
            // after those three are returned.
            Assert.Equal(new[] { "start", "", Path.Combine(Ui.Folder, "brineRex.exe") }, words.Take(3));
            return words.Skip(3).ToArray();
        }

        [Fact]
        public void SavePersistenceBacksUpTheOldIniThenWritesTheModelAndSignsIt()
        {
            string fbx = model(Ui.TempFolder(), "car.fbx"), backup = Ui.TempFolder();
            // An existing ini with key 1: the save must copy it, unchanged, into the backup folder
            // before overwriting it with key 7.
            File.WriteAllText(fbx + ".ini", "[HEADER]\r\nDLC_KEY=1\r\n");
            Ui.Messages.Clear();
            Ui.Run(() =>
            {
                Form1 form = Ui.Start();
                Form1.us.BKup_Folder = backup;
                Form1.us.UserName = "Tester";
                Ui.Call(form, "loadFBXFile", fbx, false);
                ((NumericUpDown)Ui.Field(form, "numDLC_Key")).Value = 7;
                Ui.Menu(form, "savePersistenceToolStripMenuItem").PerformClick();
                form.Close();
            });
            Assert.Equal(new[] { "Persistence saved" }, Ui.Messages);
            // Exactly one backup exists, named with a _Persistance_car.fbx.ini suffix, and it
            // holds the old text.
            Assert.Equal("[HEADER]\r\nDLC_KEY=1\r\n", File.ReadAllText(Directory.GetFiles(backup, "*_Persistance_car.fbx.ini").Single()));
            string[] ini = File.ReadAllLines(fbx + ".ini");
            // The new ini carries the header key, the paint material's shader, variable and
            // texture slot, each node's flags and the saving user's name.
            foreach (string line in new[] { "DLC_KEY=7", "NAME=paint", "SHADER=ksPerPixel", "VAR_1=ksDiffuse,0.6,0.6,0.6,0.6", "RES_0=txDiffuse,",
                "NAME=body", "CAST_SHADOWS=1", "TRANSPARENT=0", "NAME=glass", "USER=Tester" })
                Assert.Contains(line, ini);
        }

        [Fact]
        public void ABackupFailureStopsThePersistenceSaveButNoBackupFolderNeedsNone()
        {
            string fbx = model(Ui.TempFolder(), "car.fbx");
            Ui.Messages.Clear();
            string saved = null;
            Ui.Run(() =>
            {
                Form1 form = Ui.Start();
                // An empty backup folder means no backup is taken, and the save goes ahead.
                Form1.us.BKup_Folder = "";
                Ui.Call(form, "loadFBXFile", fbx, false);
                // The ini is reset to a bare header before each save, so a [NODE_0] section
                // afterwards shows whether that save wrote the file.
                File.WriteAllText(fbx + ".ini", "[HEADER]\r\n");
                Ui.Menu(form, "savePersistenceToolStripMenuItem").PerformClick();
                saved = File.ReadAllText(fbx + ".ini");
                // A backup folder that does not exist makes the backup fail, and the save must
                // then leave the ini as it was.
                Form1.us.BKup_Folder = Path.Combine(Ui.TempFolder(), "missing");
                File.WriteAllText(fbx + ".ini", "[HEADER]\r\n");
                Ui.Menu(form, "savePersistenceToolStripMenuItem").PerformClick();
                form.Close();
            });
            Assert.Equal("Persistence saved", Ui.Messages[0]);
            Assert.Contains("[NODE_0]", saved);
            Assert.StartsWith("Has not been possible to save backup. \n\rPersistance not saved!\n\rBackup folder not found: ", Ui.Messages[1]);
            Assert.DoesNotContain("[NODE_0]", File.ReadAllText(fbx + ".ini"));
        }

        [Fact]
        public void LoadPersistenceRestoresWhatWasSavedOnTheSelectedModel()
        {
            string fbx = model(Ui.TempFolder(), "car.fbx");
            Ui.Messages.Clear();
            string shader = null, texture = null;
            float[] diffuse = null;
            bool transparent = false;
            decimal key = 0;
            Ui.Run(() =>
            {
                Form1 form = Ui.Start();
                Form1.us.BKup_Folder = "";
                ToolStripMenuItem load = Ui.Menu(form, "loadPersistenceToolStripMenuItem");
                // Loading before any model is open only shows a message, the first one checked.
                load.PerformClick();
                Ui.Call(form, "loadFBXFile", fbx, false);
                TreeView tree = Ui.Find<TreeView>(form, "treeView1");
                NumericUpDown dlc = ((NumericUpDown)Ui.Field(form, "numDLC_Key"));
                // The body mesh and paint material are the scene objects themselves, so their
                // values can be read back after the load.
                kMesh body = (kMesh)tree.Nodes.Find("body", true).Single().Tag;
                kMaterial paint = ((Editor)Ui.Field(form, "editor")).ksGraphics.getMaterialList().materials.Single(m => m.Name == "paint");
                // Sets every value the persistence round trip covers: shader, diffuse variable 1,
                // texture slot 0, transparency and the DLC key.
                Action<string, float, string, bool, int> set = (s, d, t, tr, k) =>
                {
                    paint.Shader = s;
                    paint.getVar(1).setValue(d, d, d, 1);
                    paint.getResource(0).setTexture(t);
                    body.IsTransparent = tr;
                    dlc.Value = k;
                };
                set("ksPerPixelNM", 0.25f, "paint.png", true, 9);
                Ui.Menu(form, "savePersistenceToolStripMenuItem").PerformClick();
                set("ksPerPixel", 0.5f, "", false, 0);
                Ui.Pick(fbx + ".ini");
                load.PerformClick();
                shader = paint.Shader;
                diffuse = paint.getVar(1).getValue();
                texture = paint.getResource(0).getTexture();
                transparent = body.IsTransparent;
                key = dlc.Value;
                // With the tree's root node selected instead of the model, the same load fails,
                // giving the last message checked.
                tree.SelectedNode = tree.Nodes[0];
                Ui.Pick(fbx + ".ini");
                load.PerformClick();
                form.Close();
            });
            Assert.Equal("Load a .FBX model first", Ui.Messages[0]);
            Assert.Equal("ksPerPixelNM", shader);
            // setValue(d, d, d, 1) with d 0.25 gives 0.25 for the three colour parts and 1 for the
            // fourth.
            Assert.Equal(new[] { 0.25f, 0.25f, 0.25f, 1f }, diffuse);
            Assert.Equal("paint.png", texture);
            Assert.True(transparent);
            Assert.Equal(9, key);
            Assert.Equal("Persistence load failed, check if you selected the right node in the TreeView", Ui.Messages.Last());
        }

        /// <summary>
        /// Fills the FBX, KN5 and notes boxes on the LOD tab numbered n, found by its tpLod name.
        /// </summary>
        private static void setLod(CarProjectForm form, int n, string fbx, string kn5, string notes)
        {
            TabPage page = Ui.Find<TabPage>(form, "tpLod" + n);
            Ui.Find<TextBox>(page, "txtLodFBX").Text = fbx;
            Ui.Find<TextBox>(page, "txtLodKN5").Text = kn5;
            Ui.Find<TextBox>(page, "txtNotes").Text = notes;
        }

        /// <summary>
        /// Names of the LOD 1 to 4 load items that are Available, which follows the LODs of the
        /// open project.
        /// </summary>
        private static string[] available(Form1 form) => Enumerable.Range(1, 4).Where(i => Ui.Menu(form, "loadLod" + i + "ToolStripMenuItem").Available).Select(i => "LOD " + i).ToArray();

        [Fact]
        public void EditProjectSavesAProjectThatOpensWithItsLodsAndIsRemembered()
        {
            string folder = Ui.TempFolder(), file = Path.Combine(folder, "demo.kscp"), other = project(Ui.TempFolder(), "");
            model(folder, "lod_a.fbx");
            model(folder, "lod_b.fbx");
            string title = null;
            string[] lods = null, tree = null;
            Ui.Run(() =>
            {
                Form1 form = Ui.Start();
                Form1.us.UserName = "Tester";
                // The handler runs when the editor shows its project form: it fills two LODs,
                // picks demo.kscp for the save dialog and saves.
                Ui.WhenShown(f => f is CarProjectForm, f =>
                {
                    Ui.Find<TextBox>(f, "txtName").Text = "My Car";
                    Ui.Find<TextBox>(f, "txtKN5Folder").Text = folder;
                    setLod((CarProjectForm)f, 1, "lod_a.fbx", "car.kn5", "first" + Environment.NewLine + "second");
                    setLod((CarProjectForm)f, 2, "lod_b.fbx", "car_b.kn5", "");
                    Ui.Pick(file);
                    Ui.Find<Button>(f, "btnSave").PerformClick();
                    f.Close();
                });
                Ui.Menu(form, "editProjectToolStripMenuItem").PerformClick();
                Ui.Pick(file);
                Ui.Menu(form, "openProjectToolStripMenuItem").PerformClick();
                // other is a project with no LODs, so opening it hides all four LOD items.
                Ui.Call(form, "openCarProject", other, true);
                Assert.Empty(available(form));
                // The recent projects menu lists demo.kscp by its full path, and clicking it
                // reopens that project with its two LODs.
                Ui.Menu(form, "recentProjectsToolStripMenuItem").DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == file).PerformClick();
                title = form.Text;
                lods = available(form);
                Ui.Menu(form, "loadLod2ToolStripMenuItem").PerformClick();

                // Edited with no FBX for LOD 2 and lod_b for LOD 3, each menu item loads its own LOD.
                Ui.WhenShown(f => f is CarProjectForm, f =>
                {
                    setLod((CarProjectForm)f, 2, "", "", "");
                    setLod((CarProjectForm)f, 3, "lod_b.fbx", "car_b.kn5", "");
                    Ui.Pick(Path.Combine(folder, "edited.kscp"));
                    Ui.Find<Button>(f, "btnSave").PerformClick();
                    f.Close();
                });
                Ui.Menu(form, "editProjectToolStripMenuItem").PerformClick();
                // LOD 2 with no FBX hides its item, while LOD 3 now shows.
                Assert.Equal(new[] { "LOD 1", "LOD 3" }, available(form));
                Ui.Menu(form, "loadLod3ToolStripMenuItem").PerformClick();
                tree = Ui.Find<TreeView>(form, "treeView1").Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
                form.Close();
            });
            // demo.kscp keeps the first save, as the edit went to edited.kscp; the line break in
            // its notes is written as ||.
            string[] kscp = File.ReadAllLines(file);
            foreach (string line in new[] { "NAME=My Car", "KN5_OUTPUT_FOLDER=" + folder, "FBX_NAME=lod_b.fbx", "KN5_NAME=car_b.kn5", "NOTES=first||second", "USER=Tester" })
                Assert.Contains(line, kscp);
            // The title ends in a space after Project.
            Assert.Equal("brineRex - My Car Project ", title);
            Assert.Equal(new[] { "LOD 1", "LOD 2" }, lods);
            // lod_b.fbx appears twice: once from LOD 2 of the first project and once from LOD 3 of
            // the edited one.
            Assert.Equal(new[] { "lod_b.fbx", "lod_b.fbx" }, tree);
        }

        [Fact]
        public void AProjectReadsBackAsWrittenWithItsNotesAndItsFlagsReadAsOneOnly()
        {
            string file = Path.Combine(Ui.TempFolder(), "car.kscp");
            string notes = "first" + Environment.NewLine + "|| second";
            CarProjectModel read = new CarProjectModel();
            CheckState[] flags = null;
            string shownNotes = null;
            Ui.Run(() =>
            {
                // A LOD panel on its own, outside any form, is enough to build a LOD with getLod
                // and to show one with setLod.
                LodProjectPanel panel = new LodProjectPanel(1);
                Ui.Find<TextBox>(panel, "txtLodFBX").Text = "car.fbx";
                Ui.Find<TextBox>(panel, "txtNotes").Text = notes;
                foreach (string box in new[] { "cbIgnoreTextures", "cbExperimental", "cbWarning" })
                    Ui.Find<CheckBox>(panel, box).Checked = true;
                CarProjectModel written = new CarProjectModel() { Name = "Car", Kn5OutputPath = "/out" };
                written.Lods.Add(panel.getLod());
                // Written first with a second LOD: its section goes when the file is written again without it.
                written.Lods.Add(panel.getLod());
                written.write(file);
                written.Lods.RemoveAt(1);
                written.write(file);
                // Only 1 reads as set: EXPERIMENTAL=2 and WARNING=true both come back unchecked,
                // while the untouched ignore textures flag stays checked.
                File.WriteAllText(file, File.ReadAllText(file).Replace("EXPERIMENTAL=1", "EXPERIMENTAL=2").Replace("WARNING=1", "WARNING=true"));
                read.read(file);
                panel = new LodProjectPanel(1);
                panel.setLod(read.Lods[0]);
                shownNotes = Ui.Find<TextBox>(panel, "txtNotes").Text;
                flags = new[] { "cbIgnoreTextures", "cbExperimental", "cbWarning" }.Select(b => Ui.Find<CheckBox>(panel, b).CheckState).ToArray();
            });
            // The line break is written as ||, and the || already in the text is written as it
            // was, giving four bars in a row.
            Assert.Contains("NOTES=first|||| second", File.ReadAllLines(file));
            Assert.Equal(("Car", "/out", "car.fbx", "1"), (read.Name, read.Kn5OutputPath, read.Lods.Single().FBXName, read.Lods[0].ScaleMult));
            // On reading, each || becomes a line break, so the notes come back as first, an empty
            // line and " second".
            Assert.Equal("first" + Environment.NewLine + Environment.NewLine + " second", shownNotes);
            Assert.Equal(new[] { CheckState.Checked, CheckState.Unchecked, CheckState.Unchecked }, flags);
        }

        [Fact]
        public void SaveProjectAsKN5ExportsEachLodInARelaunchedEditor()
        {
            string folder = Ui.TempFolder(), output = Ui.TempFolder();
            string file = project(folder, output, lod("lod_a.fbx", "car.kn5"), lod("lod_b.fbx", "car_b.kn5"));
            // lod_a's persistence sets key 5 and a transparent body; the export must copy it to
            // lod_b.
            File.WriteAllText(Path.Combine(folder, "lod_a.fbx.ini"), "[HEADER]\r\nDLC_KEY=5\r\n[NODE_0]\r\nNAME=body\r\nTRANSPARENT=1\r\n");
            // Deleted so that the relaunch line read afterwards is the one this export writes.
            File.Delete(bat);
            Ui.Messages.Clear();
            // The first run exports only the first LOD (car.kn5) and writes a relaunch with -l=1,
            // which selects the second LOD.
            Ui.Main(f => Ui.Menu(f, "saveProjectAsKN5ToolStripMenuItem").PerformClick(), "-p=Car", "-f=" + file);
            string[] next = relaunch();
            Assert.Equal(new[] { "-f=" + file, "-p=Car", "-l=1" }, next);
            Assert.Equal(new[] { "car.kn5" }, Directory.GetFiles(output).Select(Path.GetFileName));
            // Running with those arguments exports car_b.kn5 and relaunches with no -l, which ends
            // the chain.
            Ui.Main(null, next);
            Assert.Equal(new[] { "-f=" + file, "-p=Car" }, relaunch());
            Assert.Equal(new[] { "car.kn5", "car_b.kn5" }, Directory.GetFiles(output).Select(Path.GetFileName).OrderBy(n => n));
            string[] ini = File.ReadAllLines(Path.Combine(folder, "lod_b.fbx.ini"));
            Assert.Contains("DLC_KEY=5", ini);
            Assert.Equal("TRANSPARENT=1", ini.SkipWhile(l => l != "NAME=body").First(l => l.StartsWith("TRANSPARENT=")));
            // Only one KN5 saved! message shows across both runs.
            Assert.Equal(new[] { "KN5 saved!" }, Ui.Messages);
        }

        [Fact]
        public void SaveProjectAsKN5RefusesAnOpenFbxOrAMissingFolderAndSkipsPersistenceOnAWarning()
        {
            string folder = Ui.TempFolder(), output = Ui.TempFolder();
            // LOD 2 carries the warning flag.
            string file = project(folder, output, lod("lod_a.fbx", "car.kn5"), lod("lod_b.fbx", "car_b.kn5", true));
            // noFolder's output folder does not exist; noIni has no ini beside its lod_a.
            string noFolder = project(Ui.TempFolder(), Path.Combine(output, "missing"), lod("lod_a.fbx", "car.kn5"));
            string noIni = project(Ui.TempFolder(), output, lod("lod_a.fbx", "car.kn5"), lod("lod_b.fbx", "car_c.kn5"));
            File.WriteAllText(Path.Combine(folder, "lod_a.fbx.ini"), "[HEADER]\r\nDLC_KEY=5\r\n");
            Ui.Messages.Clear();
            Ui.Run(() =>
            {
                Form1 form = Ui.Start(file, Form1.Projects.Car);
                // With a LOD loaded in the editor, the export refuses to run.
                Ui.Menu(form, "loadLod1ToolStripMenuItem").PerformClick();
                Ui.Menu(form, "saveProjectAsKN5ToolStripMenuItem").PerformClick();
                form.Close();
                form = Ui.Start(noFolder, Form1.Projects.Car);
                Ui.Menu(form, "saveProjectAsKN5ToolStripMenuItem").PerformClick();
                form.Close();
            });
            Assert.Equal(new[] { "Can't run this function. Some FBX are open in the editor.", "Add Path to Project" }, Ui.Messages);
            Assert.Empty(Directory.GetFiles(output));
            // Starting straight at -l=1 exports the second LOD of each project.
            Ui.Main(null, "-p=Car", "-f=" + file, "-l=1");
            Ui.Main(null, "-p=Car", "-f=" + noIni, "-l=1");
            Assert.Equal(new[] { "car_b.kn5", "car_c.kn5" }, Directory.GetFiles(output).Select(Path.GetFileName).OrderBy(n => n));
            // The warned LOD gets no persistence copied; noIni's lod_b still gets an ini, with key
            // 0, though lod_a has none.
            Assert.False(File.Exists(Path.Combine(folder, "lod_b.fbx.ini")));
            Assert.Contains("DLC_KEY=0", File.ReadAllLines(Path.Combine(Path.GetDirectoryName(noIni), "lod_b.fbx.ini")));
            Ui.Messages.Clear();
            // The full export shows the warning message for LOD #2 and still writes LOD 1's file.
            Ui.Main(f => Ui.Menu(f, "saveProjectAsKN5ToolStripMenuItem").PerformClick(), "-p=Car", "-f=" + file);
            Assert.StartsWith("Can't save persistences, as Lod #2 has a warning.", Ui.Messages[0]);
            Assert.True(File.Exists(Path.Combine(output, "car.kn5")));
        }

        [Fact]
        public void RestartEditorRelaunchesAnEmptyEditor()
        {
            string file = project(Ui.TempFolder(), "", lod("lod_a.fbx", "car.kn5"));
            // Restart writes a relaunch line with nothing after the exe, even with a project open.
            Ui.Main(f => Ui.Menu(f, "restartEditorToolStripMenuItem").PerformClick(), "-p=Car", "-f=" + file);
            Assert.Empty(relaunch());
        }

        [Fact]
        public void TheRelaunchLineQuotesTheProjectAndDoublesPercentSigns()
        {
            // The % in the folder name has to be doubled in the batch line and turned back by
            // relaunch().
            string folder = Path.Combine(Ui.TempFolder(), "100% car");
            Directory.CreateDirectory(folder);
            string file = project(folder, "", lod("lod_a.fbx", "car.kn5"));
            Ui.Main(f => Ui.Call(f, "restartEditor", Form1.Projects.Car, 2), "-p=Car", "-f=" + file);
            // Each argument value is quoted, in the order -f, -p, -l.
            Assert.Equal("start \"\" \"" + Path.Combine(Ui.Folder, "brineRex.exe") + "\" -f=\"" + file.Replace("%", "%%") + "\" -p=\"Car\" -l=2", File.ReadAllLines(bat)[1]);
            Assert.Equal(new[] { "-f=" + file, "-p=Car", "-l=2" }, relaunch());
        }
    }
}
