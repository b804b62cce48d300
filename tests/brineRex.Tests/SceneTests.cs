/*
 * Drives the editor's scene handling through Form1 on the data/scene fixtures: opening FBX and KN5
 * files, the scene tree and its tools, search, the recent files list and KN5 export. Each test
 * copies the fixtures into a fresh folder with inputs(), works the form inside Ui.Run, and
 * compares trees as strings built by describe(). Exports are checked by reopening the file in a
 * new editor with reopen() and comparing its snapshot() with the one taken before saving.
 * snapshot() leaves out the model nodes, so a .fbx and a .kn5 of the same scene compare equal.
 * Form1.us is static, so the scene tree test resets the flag it sets in a finally block.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using norveRix;
using Xunit;

namespace brineRex.Tests
{
    /// <summary>
    /// The scene jobs on data/scene: car.fbx (BODY_GROUP, a null at 0,1,0 holding the mesh BODY,
    /// which holds WINDOW at 0,0.6,0.5 turned 30 degrees about X; the mesh WHEEL_LF at 1.5,0.3,1.6;
    /// materials body and glass with body.png and glass.png) and driver.fbx (DRIVER holding the
    /// joint HIP and the skinned mesh DRIVER_BODY, with an untextured DefaultMaterial).
    /// </summary>
    public class SceneTests
    {
        /// <summary>
        /// The car model's tree in describe() form: the name, the tree image index in brackets,
        /// then the children in parentheses.
        /// </summary>
        private const string CAR = "car.fbx[3](BODY_GROUP[3](BODY[1](WINDOW[1])),WHEEL_LF[1])";
        /// <summary>
        /// The driver model's tree, with the joint HIP and the skinned mesh under DRIVER.
        /// </summary>
        private const string DRIVER = "driver.fbx[0](DRIVER[2](HIP[0],DRIVER_BODY[4]))";
        /// <summary>
        /// The material tree: each texture shows slot::file and, in parentheses, the material using
        /// it.
        /// </summary>
        private const string MATERIALS = "Materials(body,glass),Textures(txDiffuse::body.png(body),txDiffuse::glass.png(glass))";

        [Fact]
        public void OpenFbxShowsTheTreeTheMaterialsAndTheRecentList()
        {
            string d = inputs();
            Ui.Run(() =>
            {
                Form1 form = Ui.Start();
                // The progress window shows while the file loads, and goes.
                bool progress = false;
                // A 1 ms timer polls on the UI thread while the load runs and records whether a
                // progress window was visible at any tick.
                Timer t = new Timer() { Interval = 1 };
                t.Tick += (s, e) => progress |= Application.OpenForms.OfType<FormProgress>().Any(p => p.Visible);
                t.Start();
                Ui.Pick(Path.Combine(d, "car.fbx"));
                Ui.Menu(form, "openFBXToolStripMenuItem").PerformClick();
                t.Stop();
                Assert.True(progress);
                Assert.Empty(Application.OpenForms.OfType<FormProgress>());
                Assert.Equal("SCENE_ROOT[0](" + CAR + ")", describe(tree(form).Nodes[0], false));
                Assert.Equal(MATERIALS, materialList(form, false));
                // Opening also writes NULL.dds into the textures' folder.
                Assert.True(File.Exists(Path.Combine(d, "texture", "NULL.dds")));

                Ui.Pick(Path.Combine(d, "driver.fbx"));
                Ui.Menu(form, "openFBXToolStripMenuItem").PerformClick();
                Assert.Equal("SCENE_ROOT[0](" + CAR + "," + DRIVER + ")", describe(tree(form).Nodes[0], false));
                // The second file's materials join the list after the first file's.
                Assert.Equal("body,glass,DefaultMaterial", string.Join(",", materials(form).Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text)));
                // The newest file leads the recent list.
                Assert.Equal(new[] { Path.Combine(d, "driver.fbx"), Path.Combine(d, "car.fbx") }, recent(form).Take(2));

                // The recent entry opens its file again and comes first.
                Ui.Menu(form, "recentFBXFilesToolStripMenuItem").DropDownItems[1].PerformClick();
                Assert.Equal("car.fbx", tree(form).SelectedNode.Text);
                // Reopening adds car.fbx as a third model rather than replacing the first.
                Assert.Equal(3, tree(form).Nodes[0].Nodes.Count);
                form.Close();

                // Reload drops the in-memory settings for the stored ones, so the new editor's
                // list shows what was saved.
                settings().Reload();
                form = Ui.Start();
                Assert.Equal(new[] { Path.Combine(d, "car.fbx"), Path.Combine(d, "driver.fbx") }, recent(form).Take(2));
                form.Close();
            });
        }

        [Fact]
        public void TheSceneTreeSelectsFramesPicksTurnsCollapsesReordersSearchesAndDeactivates()
        {
            string d = inputs();
            Ui.Run(() =>
            {
                Form1 form = start(d, "car.fbx");
                try
                {
                    TreeView tv = tree(form);
                    PropertyGrid grid = Ui.Find<PropertyGrid>(form, "propertyGrid1");
                    Panel scene = Ui.Find<Panel>(form, "panScene");
                    // The graphics object gives the camera and the root's models.
                    ksGraphics g = ((Editor)Ui.Field(form, "editor")).ksGraphics;

                    // Selecting a node shows its mesh in the grid, selects its material and names
                    // the file in the title.
                    tv.SelectedNode = find(form, "WINDOW");
                    Assert.Equal("WINDOW", ((kMesh)grid.SelectedObject).Name);
                    Assert.Equal("glass", materials(form).SelectedNode.Text);
                    Assert.Equal("brineRex - car.fbx", form.Text);

                    // A double right-click picks the mesh under the cursor and looks at it.
                    Ui.Call(form, "panScene_MouseDoubleClick", scene, new MouseEventArgs(MouseButtons.Right, 2, scene.Width / 2, scene.Height / 2, 0));
                    Assert.Equal("BODY", tv.SelectedNode.Text);
                    // The direction is unit length: 0.1² + 0.995² is 1.000025, which is 1 after
                    // rounding.
                    Assert.Equal("0 -0.1 0.995", vector(g.getCameraDirection().X, g.getCameraDirection().Y, g.getCameraDirection().Z));

                    // A double-click frames the selected mesh; a right-click then picks it.
                    tv.SelectedNode = find(form, "WHEEL_LF");
                    kMesh wheel = (kMesh)grid.SelectedObject;
                    Ui.Call(form, "treeView1_DoubleSelection", tv, EventArgs.Empty);
                    // Framing puts the centre two radii ahead of the camera along its direction,
                    // which the sum below checks.
                    float distance = 2 * wheel.Center.Radius;
                    Assert.Equal(vector(wheel.Center.X, wheel.Center.Y, wheel.Center.Z), vector(g.getCameraPosition().X + g.getCameraDirection().X * distance,
                        g.getCameraPosition().Y + g.getCameraDirection().Y * distance, g.getCameraPosition().Z + g.getCameraDirection().Z * distance));
                    tv.SelectedNode = find(form, "BODY");
                    // A right-click at the panel centre now hits the framed wheel.
                    Ui.Call(form, "panScene_MouseClick", scene, new MouseEventArgs(MouseButtons.Right, 1, scene.Width / 2, scene.Height / 2, 0));
                    Assert.Equal("WHEEL_LF", tv.SelectedNode.Text);

                    // WHEEL_LF's mesh lies 0.2 along its own X axis, so turning it moves its centre.
                    Ui.Find<Button>(form, "button1").PerformClick();
                    // x moves from 1.7 to 1.699 and z from 1.6 to 1.583.
                    Assert.Equal("1.699 0.3 1.583", centre(wheel));
                    Ui.Find<Button>(form, "button2").PerformClick();
                    Ui.Find<Button>(form, "button2").PerformClick();
                    // Two clicks of the other button leave z the same distance on the other side
                    // of 1.6, at 1.617.
                    Assert.Equal("1.699 0.3 1.617", centre(wheel));

                    kMesh window = (kMesh)find(form, "WINDOW").Tag;
                    string windowCentre = centre(window);
                    // With no node selected collapse does nothing.
                    tv.SelectedNode = null;
                    Ui.Find<Button>(form, "collapseButton").PerformClick();
                    tv.SelectedNode = find(form, "car.fbx");
                    Ui.Find<Button>(form, "collapseButton").PerformClick();
                    // Collapse drops BODY_GROUP and puts every mesh straight under the model, and
                    // WINDOW's centre does not move.
                    Assert.Equal("SCENE_ROOT[0](car.fbx[3](BODY[1],WINDOW[1],WHEEL_LF[1]))", describe(tv.Nodes[0], false));
                    Assert.Equal(windowCentre, centre((kMesh)find(form, "WINDOW").Tag));
                    Ui.Find<Button>(form, "butReorder").PerformClick();
                    // Reorder gives the meshes in name order.
                    Assert.Equal("SCENE_ROOT[0](car.fbx[3](BODY[1],WHEEL_LF[1],WINDOW[1]))", describe(tv.Nodes[0], false));

                    Ui.Find<TextBox>(form, "txtSceneSearch").Text = "w";
                    // A lowercase w finds WHEEL_LF, then WINDOW, so the search ignores case here.
                    Ui.Find<Button>(form, "btnSearchNext").PerformClick();
                    Assert.Equal("WHEEL_LF", tv.SelectedNode.Text);
                    Ui.Find<Button>(form, "btnSearchNext").PerformClick();
                    Assert.Equal("WINDOW", tv.SelectedNode.Text);

                    Ui.Call(form, "loadFBXFile", Path.Combine(d, "driver.fbx"), false);
                    // With the flag set, selecting a node deactivates the models that do not hold
                    // it: HIP leaves only the driver active, BODY only the car.
                    Form1.us.SetUnselectedUnactive = true;
                    tv.SelectedNode = find(form, "HIP");
                    Assert.Equal("False True", active(g));
                    tv.SelectedNode = find(form, "BODY");
                    Assert.Equal("True False", active(g));
                }
                finally
                {
                    // Reset even if an assertion fails, as later tests share Form1.us.
                    Form1.us.SetUnselectedUnactive = false;
                    form.Close();
                }
            });
        }

        [Fact]
        public void OpenKn5ShowsTheTreeAndMaterialsOfTheFile()
        {
            string d = inputs();
            string file = Path.Combine(d, "out", "car.kn5");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            Ui.Run(() =>
            {
                Form1 form = start(d, "car.fbx");
                Ui.Pick(file);
                // The KN5 to open is first written from car.fbx with the track save.
                Ui.Menu(form, "trackToolStripMenuItem").PerformClick();
                form.Close();

                form = Ui.Start();
                Ui.Pick(file);
                Ui.Menu(form, "openKN5ToolStripMenuItem").PerformClick();
                // The KN5 gives the same tree, named after the .kn5 file, and the same materials.
                Assert.Equal("SCENE_ROOT[0](" + CAR.Replace("car.fbx", "car.kn5") + ")", describe(tree(form).Nodes[0], false));
                Assert.Equal(MATERIALS, materialList(form, false));
                // isKN5 is set after opening a KN5.
                Assert.True((bool)Ui.Field(form, "isKN5"));
                form.Close();
            });
        }

        [Fact]
        public void SaveKn5WritesTheCarWithAndWithoutTexturesAndTheTrack()
        {
            string d = inputs();
            string[] files = new[] { "car.kn5", "bare.kn5", "track.kn5" }.Select(f => Path.Combine(d, "out", f)).ToArray();
            Directory.CreateDirectory(Path.Combine(d, "out"));
            string[] items = { "carToolStripMenuItem", "carNoTexturesToolStripMenuItem", "trackToolStripMenuItem" };
            string saved = null;
            Ui.Messages.Clear();
            Ui.Run(() =>
            {
                Form1 form = start(d, "car.fbx");
                // Taken before saving, to compare with each file once reopened.
                saved = snapshot(form);
                for (int i = 0; i < 3; i++)
                {
                    Ui.Pick(files[i]);
                    Ui.Menu(form, items[i]).PerformClick();
                }
                // The experimental car save only shows NOT SUPPORTED.
                Ui.Menu(form, "carExperimentalToolStripMenuItem").PerformClick();
                form.Close();
            });
            Assert.Equal(files.Select(f => "KN5 " + f + " saved").Concat(new[] { "NOT SUPPORTED" }), Ui.Messages);
            byte[] body = File.ReadAllBytes(Path.Combine(d, "texture", "body.png")), glass = File.ReadAllBytes(Path.Combine(d, "texture", "glass.png"));
            // The car and track files hold the bytes of both PNGs; the bare file does not hold
            // both.
            Assert.Equal(new[] { true, false, true }, files.Select(f => contains(File.ReadAllBytes(f), body) && contains(File.ReadAllBytes(f), glass)));
            foreach (string f in files)
                Assert.Equal(saved, reopen(f));
        }

        [Fact]
        public void TheHierarchyAndTransformsComeFromTheFbxConnections()
        {
            string d = inputs();
            Ui.Run(() =>
            {
                Form1 form = start(d, "car.fbx", "driver.fbx");
                // Local transforms compose up the connected parents: WINDOW's mesh, 0.2 up its own
                // Y axis, turns 30 degrees about X, then moves by WINDOW, BODY and BODY_GROUP.
                Assert.Equal("0 1.773 0.6|0 1 0|1.7 0.3 1.6", string.Join("|", new[] { "WINDOW", "BODY", "WHEEL_LF" }.Select(n => centre((kMesh)find(form, n).Tag))));
                Assert.Equal("1.342 0.548 0.436", string.Join(" ", new[] { "BODY", "WINDOW", "WHEEL_LF" }.Select(n => f(((kMesh)find(form, n).Tag).Center.Radius))));
                // Position is the node's own offset from its parent, not the composed one: WINDOW
                // shows 0,0.6,0.5.
                Assert.Equal("0 1 0|0 0.6 0.5|0 0.5 0", string.Join("|", new[] { "BODY_GROUP", "WINDOW", "HIP" }.Select(n => position((kNode)find(form, n).Tag))));
                // The skinned mesh becomes a kSkinnedMesh and takes the untextured
                // DefaultMaterial.
                Assert.IsType<kSkinnedMesh>(find(form, "DRIVER_BODY").Tag);
                Assert.Equal("DefaultMaterial", ((kSkinnedMesh)find(form, "DRIVER_BODY").Tag).Material.Name);
                form.Close();
            });
        }

        [Fact]
        public void AKn5ReadsBackTheSameNodesMeshesAndMaterials()
        {
            string d = inputs();
            string file = Path.Combine(d, "out", "all.kn5"), saved = null;
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            Ui.Run(() =>
            {
                Form1 form = start(d, "car.fbx", "driver.fbx");
                // glass is the second material of the first model in the material tree.
                kMaterial glass = (kMaterial)materials(form).Nodes[0].Nodes[1].Tag;
                glass.Shader = "ksPerPixelNM";
                glass.getVar(1).setValue(0.25f, 0.5f, 0.75f, 1f);
                ((kNode)find(form, "WHEEL_LF").Tag).IsActive = false;
                ((Editor)Ui.Field(form, "editor")).refreshMaterialList(materials(form));
                // Both models go into one file, their transforms baked into what lies below.
                saved = snapshot(form);
                Ui.Call(form, "saveCarToKN5", file, false, true, false);
                form.Close();
            });
            Assert.Equal(saved, reopen(file));
            // The wheel keeps its centre and radius and comes back inactive.
            Assert.Contains("WHEEL_LF[1]{1.7 0.3 1.6 0.436}off,DRIVER[2](HIP[0],DRIVER_BODY[4])", saved);
            // The shader change and variable 1 survive, while variable 0 keeps its value.
            Assert.Contains("glass{ksPerPixelNM ksAmbient=0.6,0.6,0.6,0.6 ksDiffuse=0.25,0.5,0.75,1 ", saved);
            // With the {...} details removed, the texture list ends with glass's empty txNormal
            // slot and DefaultMaterial's empty diffuse slot.
            Assert.EndsWith("Textures(txDiffuse::body.png(body),txDiffuse::glass.png(glass),txNormal::(glass),txDiffuse::(DefaultMaterial))", Regex.Replace(saved, "{[^}]*}", ""));
        }

        [Fact]
        public void TheRecentListKeepsTheExistingFilesOfItsFirstTenEntriesNewestFirst()
        {
            string d = inputs();
            string[] files = Enumerable.Range(1, 12).Select(i => Path.Combine(d, "f" + i + ".fbx")).ToArray();
            foreach (string f in files)
                File.WriteAllText(f, "");
            File.Copy(Path.Combine(d, "car.fbx"), Path.Combine(d, "car2.fbx"));
            StringCollection list = new StringCollection();
            // Fourteen entries: f1 to f4, a blank, a missing file, then f5 to f12.
            list.AddRange(files.Take(4).Concat(new[] { " ", Path.Combine(d, "gone.fbx") }).Concat(files.Skip(4)).ToArray());
            Ui.Run(() =>
            {
                settings()["OpenFBX"] = list;
                Form1 form = Ui.Start();
                // The blank and missing entries go, and so do those past the tenth entry.
                Assert.Equal(files.Take(8), recent(form));
                foreach (string f in new[] { "car.fbx", "driver.fbx", "car.fbx", "car2.fbx" })
                    Ui.Call(form, "loadFBXFile", Path.Combine(d, f), true);
                // Three new entries push out f8, keeping ten in all.
                Assert.Equal(new[] { "car2.fbx", "car.fbx", "driver.fbx" }.Select(f => Path.Combine(d, f)).Concat(files.Take(7)), recent(form));
                form.Close();

                settings()["OpenFBX"] = new StringCollection { Path.Combine(d, "gone.fbx"), "" };
                form = Ui.Start();
                // With no existing entry, the recent menu is hidden.
                Assert.False(Ui.Menu(form, "recentFBXFilesToolStripMenuItem").Available);
                form.Close();
            });
        }

        [Fact]
        public void SearchWrapsBothWaysAndFollowsTheCaseAndKindFilters()
        {
            string d = inputs();
            Ui.Run(() =>
            {
                Form1 form = start(d, "car.fbx", "driver.fbx");
                TextBox text = Ui.Find<TextBox>(form, "txtSceneSearch");
                // Each character presses a button, > next, < previous and anything else clear, and
                // records the selected node after it.
                Func<string, string> press = buttons => string.Join(",", buttons.Select(b =>
                {
                    Ui.Find<Button>(form, b == '>' ? "btnSearchNext" : b == '<' ? "btnSearchPrev" : "btnSearchClear").PerformClick();
                    return tree(form).SelectedNode.Text;
                }));
                text.Text = "body";
                // Next wraps from DRIVER_BODY back to BODY_GROUP, and previous wraps from
                // BODY_GROUP to DRIVER_BODY.
                Assert.Equal("BODY_GROUP,BODY,DRIVER_BODY,BODY_GROUP,DRIVER_BODY", press(">>>><"));
                text.Text = "BODY";
                Assert.Equal("BODY_GROUP,DRIVER_BODY,BODY", press("<<<"));

                // The picture clicks toggle which kinds of node the search visits: after picMesh
                // BODY is skipped, and after picMeshParent and picMesh again BODY_GROUP is skipped
                // instead.
                Ui.Call(form, "pic_Click", Ui.Find<PictureBox>(form, "picMesh"), EventArgs.Empty);
                Assert.Equal("BODY_GROUP,DRIVER_BODY,BODY_GROUP", press(">>>"));
                Ui.Call(form, "pic_Click", Ui.Find<PictureBox>(form, "picMeshParent"), EventArgs.Empty);
                Ui.Call(form, "pic_Click", Ui.Find<PictureBox>(form, "picMesh"), EventArgs.Empty);
                Assert.Equal("BODY,DRIVER_BODY,BODY", press(">>>"));

                Label cs = Ui.Find<Label>(form, "lblSearchCS");
                // The label switches to case-sensitive search: Body then matches nothing and the
                // selection stays on BODY.
                Ui.Call(form, "lblSearchCS_Click", cs, EventArgs.Empty);
                text.Text = "Body";
                Assert.Equal("BODY,BODY", press("><"));
                text.Text = "HIP";
                Assert.Equal("HIP", press(">"));
                Ui.Call(form, "lblSearchCS_Click", cs, EventArgs.Empty);
                // After switching back and clearing, the selection stays on HIP, then the search
                // goes to SCENE_ROOT and BODY.
                Assert.Equal("HIP,SCENE_ROOT,BODY", press("x>>"));
                form.Close();
            });
        }

        // ---- helpers ----

        /// <summary>The scene inputs copied to a fresh folder: loading writes beside them.</summary>
        private static string inputs()
        {
            // The textures go in the "texture" folder: Mono's file dialog can hang on closing
            // while it draws thumbnails of the images in the folder it shows.
            string d = Ui.TempFolder();
            Directory.CreateDirectory(Path.Combine(d, "texture"));
            foreach (string f in Directory.GetFiles(Path.Combine(Ui.Folder, "data", "scene")))
                File.Copy(f, Path.Combine(d, f.EndsWith(".png") ? "texture" : "", Path.GetFileName(f)));
            return d;
        }

        /// <summary>Starts the editor and opens the folder's FBX files.</summary>
        private static Form1 start(string folder, params string[] fbx)
        {
            Form1 form = Ui.Start();
            foreach (string f in fbx)
                Ui.Call(form, "loadFBXFile", Path.Combine(folder, f), false);
            return form;
        }

        private static ApplicationSettingsBase settings()
        {
            // Settings.Default, found by name through reflection; its OpenFBX entry holds the
            // recent FBX list.
            return (ApplicationSettingsBase)typeof(Form1).Assembly.GetType("brineRex.Properties.Settings").GetProperty("Default").GetValue(null);
        }

        private static TreeView tree(Form1 form) => Ui.Find<TreeView>(form, "treeView1");

        private static TreeView materials(Form1 form) => Ui.Find<TreeView>(form, "trMaterials");

        /// <summary>
        /// Searches the whole tree by the nodes' Name key and takes the first match, so a name
        /// found in two models resolves to the first loaded.
        /// </summary>
        private static TreeNode find(Form1 form, string name) => tree(form).Nodes.Find(name, true).First();

        private static string[] recent(Form1 form) =>
            Ui.Menu(form, "recentFBXFilesToolStripMenuItem").DropDownItems.Cast<ToolStripItem>().Select(i => i.Text).ToArray();

        /// <summary>
        /// One IsActive value per model under the scene root, in load order.
        /// </summary>
        private static string active(ksGraphics g) =>
            string.Join(" ", Enumerable.Range(0, g.getRoot().getChildNodesCount()).Select(i => g.getRoot().getChildNodeAt(i).IsActive));

        /// <summary>
        /// Rounds to three places; adding 0.0 turns -0 into 0, so a rounded -0.0004 prints as 0.
        /// </summary>
        private static string f(float v) => (Math.Round(v, 3) + 0.0).ToString(CultureInfo.InvariantCulture);

        private static string vector(float x, float y, float z) => f(x) + " " + f(y) + " " + f(z);

        private static string centre(kMesh m) => vector(m.Center.X, m.Center.Y, m.Center.Z);

        private static string position(kNode n) => vector(n.Position.X, n.Position.Y, n.Position.Z);

        /// <summary>
        /// A tree as name[icon](children); in detail, meshes add their centre and radius and
        /// "off" when inactive, materials their shader and variables.
        /// </summary>
        private static string describe(TreeNode n, bool detail)
        {
            // A negative image index is left out.
            string s = n.Text + (n.ImageIndex < 0 ? "" : "[" + n.ImageIndex + "]");
            if (detail && n.Tag is kMesh m)
                s += "{" + centre(m) + " " + f(m.Center.Radius) + "}" + (m.IsActive ? "" : "off");
            if (detail && n.Tag is kMaterial mat)
                s += "{" + mat.Shader + string.Concat(Enumerable.Range(0, mat.getVarsCount()).Select(i => " " + mat.getVar(i).getName() + "=" + string.Join(",", mat.getVar(i).getValue().Select(f)))) + "}";
            if (n.Nodes.Count > 0)
                s += "(" + string.Join(",", n.Nodes.Cast<TreeNode>().Select(c => describe(c, detail))) + ")";
            return s;
        }

        /// <summary>The nodes of all models and the material list, in detail.</summary>
        private static string snapshot(Form1 form) =>
            string.Join(",", tree(form).Nodes[0].Nodes.Cast<TreeNode>().SelectMany(m => m.Nodes.Cast<TreeNode>()).Select(n => describe(n, true)))
            + " " + materialList(form, true);

        private static string materialList(Form1 form, bool detail) => string.Join(",", materials(form).Nodes.Cast<TreeNode>().Select(n => describe(n, detail)));

        /// <summary>Opens the file with File > Open KN5 in a new editor and gives its snapshot.</summary>
        private static string reopen(string file)
        {
            // A separate Ui.Run with its own editor, so the snapshot comes only from the file.
            return Ui.Run(() =>
            {
                Form1 form = Ui.Start();
                Ui.Pick(file);
                Ui.Menu(form, "openKN5ToolStripMenuItem").PerformClick();
                string s = snapshot(form);
                form.Close();
                return s;
            });
        }

        private static bool contains(byte[] data, byte[] part) =>
            Enumerable.Range(0, data.Length - part.Length + 1).Any(i => data.Skip(i).Take(part.Length).SequenceEqual(part));
    }
}
