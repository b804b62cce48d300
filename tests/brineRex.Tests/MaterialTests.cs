/*
 * Drives the editor form's material and batch-editing UI end to end, on fresh temporary copies of
 * one small FBX model. Every test goes through edit, which starts the form, opens the model if one
 * is given, and closes every open form afterwards. Helpers select tree entries, bring tab pages
 * forward, click buttons, type into variable boxes, and read back materials, meshes and the saved
 * .ini lines. Dialogs need no user: review reads the texture report from a timer, and pump spins
 * the message loop until an effect appears. Tests set Ui.Answer before a confirmation and check
 * Ui.Messages afterwards.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using brineRex.Forms;
using norveRix;
using Xunit;

namespace brineRex.Tests
{
    /// <summary>
    /// On data/material/car.fbx: CAR > front_glass_back (glass: glass.png), front_bumper (paint:
    /// body.png), rear > rear_light_back (light: body.png). Only body.png is on disk.
    /// </summary>
    public class MaterialTests
    {
        /// <summary>A copy of the model with texture/body.png beside it.</summary>
        private static string model(string folder = null)
        {
            // A caller can pass a folder to place the model beneath a project, as the texture
            // review test does; otherwise Ui.TempFolder supplies one.
            folder = folder ?? Ui.TempFolder();
            Directory.CreateDirectory(Path.Combine(folder, "texture"));
            // A zero-byte file is enough, since the tests only need it to exist and the texture
            // review then reports it as found.
            File.WriteAllBytes(Path.Combine(folder, "texture", "body.png"), new byte[0]);
            // File.Copy without overwrite throws IOException if the folder already holds car.fbx,
            // so each folder takes only one copy.
            File.Copy(Path.Combine(Ui.Folder, "data", "material", "car.fbx"), Path.Combine(folder, "car.fbx"));
            return Path.Combine(folder, "car.fbx");
        }

        /// <summary>Starts the editor, opens the model as File > Open FBX does after its dialog, runs the body.</summary>
        private static void edit(string file, Action<Form1> body)
        {
            Ui.Run(() =>
            {
                Form1 form = Ui.Start();
                try
                {
                    // With null the form starts empty, for tests that open the model through the
                    // menu or through a project.
                    if (file != null)
                        Ui.Call(form, "loadFBXFile", file, true);
                    body(form);
                }
                finally
                {
                    // ToList takes a snapshot first, because closing a form removes it from
                    // Application.OpenForms and enumerating the live collection while it changes
                    // would throw. Running this in finally also closes dialogs that a failed
                    // assertion left open.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                        f.Close();
                }
            });
        }

        /// <summary>Brings the control's tab page to the front first, as a user does.</summary>
        private static T show<T>(T control) where T : Control
        {
            // Walks through every ancestor so that nested tab pages are all selected. A button on
            // an unselected page is not visible, and PerformClick does nothing for a control that
            // cannot be selected.
            for (Control c = control; c != null; c = c.Parent)
                if (c is TabPage)
                    ((TabControl)c.Parent).SelectedTab = (TabPage)c;
            return control;
        }

        private static TreeNode select(Form1 form, string tree, string name)
        {
            TreeView t = show(Ui.Find<TreeView>(form, tree));
            // Nodes.Find matches TreeNode.Name rather than Text and searches all levels. The first
            // match wins, so with two models loaded the first model's node is picked, and an
            // unknown name throws IndexOutOfRangeException. Setting SelectedNode raises the tree's
            // selection handlers as a click would.
            return t.SelectedNode = t.Nodes.Find(name, true)[0];
        }

        private static void click(Form1 form, params string[] buttons)
        {
            foreach (string b in buttons)
                show(Ui.Find<Button>(form, b)).PerformClick();
        }

        private static void set(Control form, string box, string text)
        {
            Ui.Find<TextBox>(form, box).Text = text;
        }

        private static void menu(Form1 form, string item)
        {
            Ui.Menu(form, item + "ToolStripMenuItem").PerformClick();
        }

        private static T[] editors<T>(Form1 form) where T : Control
        {
            // Only direct children of panVars are searched; variable editors and texture resource
            // controls both sit there, and OfType separates them.
            return Ui.Find<Panel>(form, "panVars").Controls.OfType<T>().ToArray();
        }

        private static ksMaterialVar var(Form1 form, string name)
        {
            // Single throws when no editor, or more than one, carries the name, so a missing
            // variable fails the test at this point.
            return editors<ksMaterialVar>(form).Single(v => v.getName() == name);
        }

        /// <summary>Types the text in the variable's box and leaves it.</summary>
        private static void type(ksMaterialVar v, string text)
        {
            set(v, "txtValue", text);
            // The box never receives focus in a test, so its Leave handler is raised directly; the
            // tests read the material only after this call.
            Ui.Call(Ui.Find<TextBox>(v, "txtValue"), "OnLeave", EventArgs.Empty);
        }

        private static float[] value(kMaterial m, string name)
        {
            // Finds the variable by name across every getVar index and returns its raw floats, so
            // assertions check the material itself rather than what an editor displays.
            return Enumerable.Range(0, m.getVarsCount()).Select(m.getVar).Single(v => v.getName() == name).getValue();
        }

        private static string shown(Form1 form)
        {
            // For example, with paint selected under ksPerPixel this returns "paint ksPerPixel".
            return Ui.Find<Label>(form, "lblSelectedMaterial").Text + " " + Ui.Find<ComboBox>(form, "cmbShader").Text;
        }

        /// <summary>The meshes of that name, of every model loaded.</summary>
        private static kMesh[] meshes(Form1 form, string name)
        {
            // Each found node's Tag is cast to kMesh, so a name whose node Tag is not a kMesh
            // throws InvalidCastException; with two models loaded there is one entry per model, in
            // tree order.
            return Ui.Find<TreeView>(form, "treeView1").Nodes.Find(name, true).Select(n => (kMesh)n.Tag).ToArray();
        }

        private static string[] texts(TreeNode node)
        {
            return node.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        /// <summary>The model's persistence file, its lines joined by '|'.</summary>
        private static string saved(string file)
        {
            // Joining with '|' lets a test demand consecutive whole lines:
            // "|NAME=glass|SHADER=ksPerPixelMultiMap|" matches only if the SHADER line directly
            // follows the NAME line.
            return string.Join("|", File.ReadAllLines(file + ".ini"));
        }

        /// <summary>Runs the menu item; the texture review dialog it opens is read, then closed.</summary>
        private static string[][] review(Form1 form)
        {
            string[][] rows = null;
            // The timer must be started before the menu call, because its ticks can only run while
            // the menu handler is still pumping messages, as a modal dialog's loop does. If no
            // visible report has appeared by the time menu returns, rows stays null.
            Timer timer = new Timer() { Interval = 20 };
            timer.Tick += (s, e) =>
            {
                TextureReport f = Application.OpenForms.OfType<TextureReport>().FirstOrDefault(x => x.Visible);
                if (f == null)
                    return;
                // Disposing at the first tick that finds the report means the rows are read, and
                // the report closed, only once.
                timer.Dispose();
                // Each row holds the subitem texts in column order: texture entry, its materials
                // and the found flag, for example {"txDiffuse::body.png", "light, paint", "yes"}.
                rows = Ui.Find<ListView>(f, "lvTextures").Items.Cast<ListViewItem>().Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(c => c.Text).ToArray()).ToArray();
                f.Close();
            };
            timer.Start();
            menu(form, "textureReview");
            return rows;
        }

        /// <summary>Runs the message loop until the condition holds, or the time is up.</summary>
        private static bool pump(Func<bool> until, int milliseconds = 3000)
        {
            Stopwatch clock = Stopwatch.StartNew();
            // Queued messages and timer ticks are handled between checks. The result is the
            // condition evaluated once more after the loop, so a change that lands right at the
            // timeout still counts, and false means the condition never held.
            while (!until() && clock.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            return until();
        }

        [Fact]
        public void TheMaterialListShowsMaterialsAndTexturesAndSelectingOneFillsItsEditors()
        {
            edit(model(), form =>
            {
                TreeView list = Ui.Find<TreeView>(form, "trMaterials");
                // Root 0 lists the materials and root 1 the textures in slot::file form; the
                // body.png entry has light and paint beneath it because both materials use it.
                Assert.Equal(new[] { "glass", "light", "paint" }, texts(list.Nodes[0]));
                Assert.Equal(new[] { "txDiffuse::glass.png", "txDiffuse::body.png" }, texts(list.Nodes[1]));
                Assert.Equal(new[] { "light", "paint" }, texts(list.Nodes[1].Nodes[1]));
                // The tree node's Tag is the material object itself, so Assert.Same shows the
                // property grid receives that same instance.
                kMaterial paint = (kMaterial)select(form, "trMaterials", "paint").Tag;
                Assert.Same(paint, Ui.Find<PropertyGrid>(form, "pgMaterials").SelectedObject);
                Assert.Equal("paint ksPerPixel", shown(form));
                Assert.Equal(new[] { "ksAmbient", "ksDiffuse", "ksSpecular", "ksSpecularEXP", "ksEmissive" }, editors<ksMaterialVar>(form).Select(v => v.getName()));
                Assert.Equal("0.6, 0.6, 0.6, 0.6", var(form, "ksDiffuse").getValue());
                Assert.Equal("body.png", Ui.Find<TextBox>(editors<ksMaterialResourceControl>(form).Single(), "txtTexture").Text);
            });
        }

        [Fact]
        public void ShaderVariableAndTextureEditsChangeTheMaterial()
        {
            string file = model();
            edit(file, form =>
            {
                kMaterial glass = (kMaterial)select(form, "trMaterials", "glass").Tag;
                // Setting SelectedItem raises the combo's change handler as a user's pick would.
                // The new shader brings extra variables after ksEmissive and two more texture
                // slots, which start empty while glass.png stays in the first.
                Ui.Find<ComboBox>(form, "cmbShader").SelectedItem = "ksPerPixelMultiMap";
                Assert.Equal("ksPerPixelMultiMap", glass.Shader);
                Assert.Equal(new[] { "ksEmissive", "fresnelC", "fresnelEXP", "fresnelMaxLevel", "damageZones" }, editors<ksMaterialVar>(form).Skip(4).Select(v => v.getName()));
                Assert.Equal(new[] { "glass.png", "", "" }, editors<ksMaterialResourceControl>(form).Select(r => Ui.Find<TextBox>(r, "txtTexture").Text));

                type(var(form, "ksDiffuse"), "0.25, 0.5, 0.75, 1");
                Assert.Equal(new[] { 0.25f, 0.5f, 0.75f, 1f }, value(glass, "ksDiffuse"));
                // Switching to paint and back makes the editors show glass again, so the typed
                // value has to come from the material rather than linger in the old editor.
                select(form, "trMaterials", "paint");
                select(form, "trMaterials", "glass");
                Assert.Equal("0.25, 0.5, 0.75, 1", var(form, "ksDiffuse").getValue());

                // setTexture is called directly instead of through a file dialog, with a path to a
                // file that was never created. Only the file name shows in the list, and the new
                // shader's empty slots appear as slot::.
                Ui.Call(editors<ksMaterialResourceControl>(form)[0], "setTexture", Path.Combine(Path.GetDirectoryName(file), "texture", "glass2.png"));
                TreeView list = Ui.Find<TreeView>(form, "trMaterials");
                Assert.Equal(new[] { "txDiffuse::glass2.png", "txNormal::", "txMaps::", "txDiffuse::body.png" }, texts(list.Nodes[1]));
                Assert.Same(list.Nodes[0].Nodes["glass"], list.SelectedNode);

                menu(form, "savePersistence");
                Assert.Contains("|NAME=glass|SHADER=ksPerPixelMultiMap|", saved(file));
                // Indices count from zero in editor order: ksDiffuse, the second variable after
                // ksAmbient, is VAR_1, and the diffuse slot is RES_0.
                Assert.Contains("|VAR_1=ksDiffuse,0.25,0.5,0.75,1|", saved(file));
                Assert.Contains("|RES_0=txDiffuse,glass2.png|", saved(file));
            });
        }

        [Fact]
        public void PasteMaterialCarriesTheCopiedValuesOnlyWhenConfirmed()
        {
            edit(model(), form =>
            {
                select(form, "trMaterials", "paint");
                type(var(form, "ksSpecular"), "0.1, 0.2, 0.3, 0.4");
                // With no entry selected the values shown are copied all the same.
                Ui.Find<TreeView>(form, "trMaterials").SelectedNode = null;
                menu(form, "copyMaterial");
                kMaterial light = (kMaterial)select(form, "trMaterials", "light").Tag;
                // Cleared so that the count below sees only the two paste confirmations.
                Ui.Messages.Clear();
                try
                {
                    Ui.Answer = DialogResult.No;
                    menu(form, "pasteMaterial");
                    // Answering No leaves light's own value of 0.9 in every component, not the
                    // copied 0.1 to 0.4.
                    Assert.Equal(new[] { 0.9f, 0.9f, 0.9f, 0.9f }, value(light, "ksSpecular"));
                    Ui.Answer = DialogResult.Yes;
                    menu(form, "pasteMaterial");
                }
                finally
                {
                    // Restored in finally so that a failed assertion does not leave No or Yes as
                    // the answer for later prompts.
                    Ui.Answer = DialogResult.OK;
                }
                Assert.Equal(2, Ui.Messages.Count(m => m == "Do you really want to paste the material values"));
                Assert.Equal(new[] { 0.1f, 0.2f, 0.3f, 0.4f }, value(light, "ksSpecular"));
                Assert.Equal("0.1, 0.2, 0.3, 0.4", var(form, "ksSpecular").getValue());
            });
        }

        [Fact]
        public void MaterialShadowAndTransparencyButtonsSetTheMeshesOfTheMaterialOrOfAll()
        {
            edit(model(), form =>
            {
                // Indices 0, 1 and 2 are the glass, paint and light meshes, each the first mesh
                // found by that name.
                kMesh[] all = new[] { "front_glass_back", "front_bumper", "rear_light_back" }.Select(n => meshes(form, n)[0]).ToArray();
                select(form, "trMaterials", "light");
                click(form, "butMatCastShwOFF", "butMatTransON");
                // Only the light mesh, the sole mesh using the light material, changes: it stops
                // casting shadows and turns transparent, while glass and paint keep their
                // defaults.
                Assert.Equal(new[] { true, true, false }, all.Select(m => m.CastShadow));
                Assert.Equal(new[] { false, false, true }, all.Select(m => m.IsTransparent));
                click(form, "butMatCastShwON", "button8");
                Assert.Equal(new[] { true, false }, new[] { all[2].CastShadow, all[2].IsTransparent });

                // Glass and bumper are made transparent first, so the clearing below is shown to
                // reach meshes of materials other than the selected one.
                all[0].IsTransparent = all[1].IsTransparent = true;
                click(form, "button11", "button10");
                Assert.Empty(all.Where(m => m.CastShadow || m.IsTransparent));
            });
        }

        [Fact]
        public void ShaderHelpShowsThePageOfTheChosenShader()
        {
            edit(model(), form =>
            {
                Ui.Messages.Clear();
                click(form, "shaderHelpButton");
                Assert.Equal(new[] { "No shaders selected" }, Ui.Messages);

                select(form, "trMaterials", "glass");
                click(form, "shaderHelpButton");
                // Single fails if the first click, made with nothing selected, had also opened a
                // help form.
                HelpForm help = Application.OpenForms.OfType<HelpForm>().Single();
                Assert.Equal("ksPerPixel", help.Text);
                Assert.Contains("txDiffuse: the colour map.", Ui.Find<TextBox>(help, "txtHelp").Text);
                Assert.DoesNotContain("<", Ui.Find<TextBox>(help, "txtHelp").Text);
            });
        }

        [Fact]
        public void BatchButtonsSetTheFlagsOfTheFilteredNodes()
        {
            string file = model();
            edit(file, form =>
            {
                // Starting from CAR, the filter covers the whole model: "front" matches the glass
                // and bumper meshes but not rear_light_back.
                select(form, "treeView1", "CAR");
                set(form, "txtFilter", "front");
                click(form, "butFilter");
                Assert.Equal(new[] { "front_glass_back", "front_bumper" }, Ui.Find<ListBox>(form, "lstSelectedNodes").Items.Cast<kNode>().Select(n => n.Name));
                set(form, "txtSetLodIN", "10");
                set(form, "txtSetLodOUT", "500");
                set(form, "txtSetPriority", "3");
                // These buttons act on every node in the filtered list, not on the tree selection,
                // and read the LOD and priority values from the boxes at click time.
                click(form, "butCastOff", "butSetLOD", "butSetPriority", "butActiveOff", "butTransparentOn", "butRenderableOff");

                select(form, "treeView1", "front_bumper");
                kMesh bumper = (kMesh)Ui.Find<PropertyGrid>(form, "propertyGrid1").SelectedObject, light = meshes(form, "rear_light_back")[0];
                Func<kMesh, object[]> flags = m => new object[] { m.Name, m.CastShadow, m.LodIN, m.LodOUT, m.Priority, m.IsActive, m.IsTransparent, m.IsRenderable };
                Assert.Equal(new object[] { "front_bumper", false, 10, 500, 3, false, true, false }, flags(bumper));
                // rear_light_back, outside the filtered list, keeps its defaults: it casts
                // shadows, has zero LODs and priority, and stays active and renderable.
                Assert.Equal(new object[] { "rear_light_back", true, 0, 0, 0, true, false, true }, flags(light));
                menu(form, "savePersistence");
                // The flags are saved as 0 or 1 and the LOD values as typed, each on its own line
                // in this order after NAME.
                Assert.Contains("|NAME=front_bumper|ACTIVE=0|PRIORITY=3|CAST_SHADOWS=0|TRANSPARENT=1|RENDERABLE=0|LOD_IN=10|LOD_OUT=500|", saved(file));

                // button3 and button4 are checked only by their effect: afterwards the bumper
                // casts shadows and is active again, while LOD and priority stay as set.
                click(form, "button3", "button4", "butTransparentOff", "butRenderableOn");
                Assert.Equal(new object[] { "front_bumper", true, 10, 500, 3, true, false, true }, flags(bumper));

                // A non-number throws out of the handler: LOD in is set on the first mesh before LOD out fails.
                set(form, "txtSetLodIN", "20");
                set(form, "txtSetLodOUT", "far");
                Assert.Throws<FormatException>(() => click(form, "butSetLOD"));
                Assert.Equal(new[] { 20, 10 }, new[] { meshes(form, "front_glass_back")[0].LodIN, bumper.LodIN });
                set(form, "txtSetPriority", "");
                // An empty priority box also throws FormatException, and the bumper keeps priority
                // 3 from before.
                Assert.Throws<FormatException>(() => click(form, "butSetPriority"));
                Assert.Equal(3, bumper.Priority);
            });
        }

        /// <summary>SendKeys sends to the window X calls active: the window manager makes the new form so.</summary>
        private static bool active(Form form)
        {
            // XplatUI's GetActive is non-public, so it is reached by reflection; it returns the
            // active window's handle, which is compared with the form's handle.
            MethodInfo getActive = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("GetActive", BindingFlags.Static | BindingFlags.NonPublic);
            return pump(() => (IntPtr)getActive.Invoke(null, null) == form.Handle);
        }

        [Fact]
        public void CarViewButtonsReachTheEngineThroughTheScenePanelKeys()
        {
            edit(null, form =>
            {
                // editor is a private field of the form, read through Ui.Field to reach the engine
                // wrapper.
                ksGraphics g = ((Editor)Ui.Field(form, "editor")).ksGraphics;
                Assert.True(active(form));
                bool rims = g.areBlurredRimsVisible();
                click(form, "btnBlurred");
                // With only the empty form open, a btnBlurred press leaves the rims state
                // unchanged for the whole 500 ms, even though the form is active.
                Assert.False(pump(() => g.areBlurredRimsVisible() != rims, 500));
            });
            // Opened through File > Open FBX with the pointer over the form, as a user's is: the window
            // manager makes the form active again when the dialog, or a message box, closes.
            edit(null, form =>
            {
                // Ui.Pick is handed the model before the menu item that opens the file dialog is
                // run.
                Ui.Pick(model());
                Cursor.Position = form.PointToScreen(new System.Drawing.Point(form.ClientSize.Width / 2, form.ClientSize.Height / 2));
                menu(form, "openFBX");
                ksGraphics g = ((Editor)Ui.Field(form, "editor")).ksGraphics;
                Assert.True(active(form));
                bool rims = g.areBlurredRimsVisible(), hd = g.isCockpitHD();
                click(form, "btnBlurred");
                // Read through pump, which gives the change up to 3 s to appear.
                Assert.True(pump(() => g.areBlurredRimsVisible() != rims));
                click(form, "btnCockpitHr");
                Assert.True(pump(() => g.isCockpitHD() != hd));

                // The wrapper tells the engine's glass state, which the key has toggled before the
                // handler reads it: broken glass shown gives damageZones 1.
                FieldInfo engine = typeof(ksGraphics).Assembly.GetType("b.ThisModule").GetField("areBrokenGlassShowed", BindingFlags.NonPublic | BindingFlags.Static);
                kMaterial glass = (kMaterial)select(form, "trMaterials", "glass").Tag;
                // ksWindscreen is picked so that glass has the damageZones variable the damage key
                // sets.
                Ui.Find<ComboBox>(form, "cmbShader").SelectedItem = "ksWindscreen";
                bool broken = g.areGlassesBrokenShowed();
                Assert.Equal(engine.GetValue(null), broken);
                // Traced both ways: if glass was not shown broken, on is 1, so the first press
                // gives damageZones 1,1,1,1 and the second 0,0,0,0; if it was, the order is 0 then
                // 1.
                float on = broken ? 0f : 1f;
                click(form, "btnDamage");
                Assert.NotEqual(broken, g.areGlassesBrokenShowed());
                Assert.Equal(new[] { on, on, on, on }, value(glass, "damageZones"));
                menu(form, "savePersistence");
                // Checked again after the save, so the second btnDamage press still goes to the
                // form.
                Assert.True(active(form));
                click(form, "btnDamage");
                Assert.Equal(broken, g.areGlassesBrokenShowed());
                Assert.Equal(new[] { 1 - on, 1 - on, 1 - on, 1 - on }, value(glass, "damageZones"));
            });
        }

        [Fact]
        public void TextureReviewListsEachTextureWithItsMaterialsAndWhetherItIsFound()
        {
            // Rows follow the texture entry order, and one texture's materials are joined with ",
            // "; glass.png is not on disk, so its row says no.
            string[][] expected = { new[] { "txDiffuse::glass.png", "glass", "no" }, new[] { "txDiffuse::body.png", "light, paint", "yes" } };
            edit(model(), form => Assert.Equal(expected, review(form)));

            // A project looks beside its own file: body.png there, the model in a folder without it.
            string folder = Ui.TempFolder(), project = Path.Combine(folder, "car.kscp");
            File.WriteAllBytes(Path.Combine(folder, "body.png"), new byte[0]);
            // model() puts the copy in folder/model with its own texture/body.png, which is
            // deleted here, so the only body.png left is the one beside the project.
            File.Delete(Path.Combine(Path.GetDirectoryName(model(Path.Combine(folder, "model"))), "texture", "body.png"));
            // FBX_NAME is relative to the project's folder, which is where the model copy sits.
            File.WriteAllText(project, "[MAIN]\r\nNAME=Review\r\n[SEC_LOD_1]\r\nFBX_NAME=model/car.fbx\r\nKN5_NAME=car.kn5\r\n");
            edit(null, form =>
            {
                Ui.Call(form, "openCarProject", project, true);
                menu(form, "loadLod1");
                Assert.Equal(expected, review(form));
            });
        }

        [Fact]
        public void TheNameEditorSelectsAndRenamesNodes()
        {
            edit(model(), form =>
            {
                menu(form, "nameEditor");
                ObjectNames names = Application.OpenForms.OfType<ObjectNames>().Single();
                ListBox list = Ui.Find<ListBox>(names, "lstNames");
                // Names appear in tree order, each node before its children, including the CAR and
                // rear nodes.
                Assert.Equal(new[] { "CAR", "front_glass_back", "front_bumper", "rear", "rear_light_back" }, list.Items.Cast<string>());
                TreeView tree = Ui.Find<TreeView>(form, "treeView1");
                // Picking a name selects that node in the tree, and for a mesh also its material:
                // index 2 is front_bumper, whose material is paint.
                list.SelectedIndex = 2;
                Assert.Equal("front_bumper", tree.SelectedNode.Text);
                Assert.Equal("paint", Ui.Find<TreeView>(form, "trMaterials").SelectedNode.Text);
                list.SelectedIndex = 3;
                Assert.Equal("rear", tree.SelectedNode.Text);

                set(names, "txtName", "back");
                // A rename changes the list entry, the tree text and the node's Name together.
                Ui.Find<Button>(names, "butRename").PerformClick();
                Assert.Equal(new[] { "back", "back", "back" }, new[] { (string)list.Items[3], tree.SelectedNode.Text, ((kNode)tree.SelectedNode.Tag).Name });
                set(names, "txtName", "");
                // An empty name is refused, and the list keeps back.
                Ui.Find<Button>(names, "butRename").PerformClick();
                Assert.Equal("back", list.Items[3]);
            });
        }

        /// <summary>
        /// Plain text: names containing it (case-sensitive) from the selected node down, itself included;
        /// "a*b": starting with a and ending with b; more than one '*': only the text before the first
        /// counts; an empty filter leaves the list.
        /// </summary>
        [Fact]
        public void TheBatchFilterMatchesTextOrFrontAndBackFromTheSelectedNode()
        {
            edit(model(), form =>
            {
                // Each call resets the tree selection and the filter text, so a result depends on
                // the previous call only when the filter is empty.
                Func<string, string, string[]> filter = (from, text) =>
                {
                    select(form, "treeView1", from);
                    set(form, "txtFilter", text);
                    click(form, "butFilter");
                    return Ui.Find<ListBox>(form, "lstSelectedNodes").Items.Cast<kNode>().Select(n => n.Name).ToArray();
                };
                string[] front = { "front_glass_back", "front_bumper" }, back = { "front_glass_back", "rear_light_back" };
                // back occurs in front_glass_back and rear_light_back but not in the rear node
                // itself.
                Assert.Equal(back, filter("CAR", "back"));
                Assert.Equal(new[] { "rear_light_back" }, filter("rear", "back"));
                Assert.Equal(new[] { "rear", "rear_light_back" }, filter("rear", "rear"));
                Assert.Empty(filter("CAR", "BACK"));
                // front*back needs both ends: front_glass_back matches, front_bumper does not end
                // in back, and rear_light_back does not start with front.
                Assert.Equal(new[] { "front_glass_back" }, filter("CAR", "front*back"));
                Assert.Equal(front, filter("CAR", "front*"));
                Assert.Equal(back, filter("CAR", "*back"));
                // Only front counts here, so this acts like front* and yields both front meshes.
                Assert.Equal(front, filter("CAR", "front*light*back"));
                // The empty filter keeps the list from the previous call, front*light*back, which
                // is why front is expected again.
                Assert.Equal(front, filter("CAR", ""));
            });
        }

        /// <summary>
        /// One "slot::file" entry per slot and file, its materials beneath; an empty slot gives "slot::",
        /// which the review does not look for. A material is picked from the first root or from beneath
        /// an entry, not by the entry itself.
        /// </summary>
        [Fact]
        public void TextureEntriesAreSlotAndFileWithTheirMaterialsBeneath()
        {
            edit(model(), form =>
            {
                TreeView list = Ui.Find<TreeView>(form, "trMaterials");
                foreach (string m in new[] { "paint", "light" })
                {
                    select(form, "trMaterials", m);
                    // paint and light both move to a shader with a normal slot, which is left
                    // empty.
                    Ui.Find<ComboBox>(form, "cmbShader").SelectedItem = "ksPerPixelNM";
                }
                // There are now three rows: glass.png no, body.png yes, and the empty txNormal::
                // entry no.
                Assert.Equal(new[] { "no", "yes", "no" }, review(form).Select(r => r[2]));
                Assert.Equal(new[] { "txDiffuse::glass.png", "txDiffuse::body.png", "txNormal::" }, texts(list.Nodes[1]));
                Assert.Equal(new[] { "light", "paint" }, texts(list.Nodes[1].Nodes[2]));

                // Nodes[1].Nodes[1].Nodes[0] is light under body.png, so light is shown; selecting
                // the glass.png entry itself then keeps light, and glass beneath that entry
                // switches to glass.
                list.SelectedNode = list.Nodes[1].Nodes[1].Nodes[0];
                Assert.Equal("light ksPerPixelNM", shown(form));
                list.SelectedNode = list.Nodes[1].Nodes[0];
                Assert.Equal("light ksPerPixelNM", shown(form));
                list.SelectedNode = list.Nodes[1].Nodes[0].Nodes[0];
                Assert.Equal("glass ksPerPixel", shown(form));
            });
        }

        /// <summary>
        /// A material: the meshes of that very material, not of a same-named one of another model; null:
        /// every mesh of every model. With no material selected the material buttons do nothing.
        /// </summary>
        [Fact]
        public void MeshPropertyByMaterialTakesThatMaterialsMeshesOrEveryMeshForNull()
        {
            edit(model(), form =>
            {
                // A second copy is loaded, giving two models whose materials and meshes share
                // names.
                Ui.Call(form, "loadFBXFile", model(), false);
                kMesh[] bumpers = meshes(form, "front_bumper"), others = meshes(form, "front_glass_back").Concat(meshes(form, "rear_light_back")).ToArray();
                TreeView list = Ui.Find<TreeView>(form, "trMaterials");
                // Each model keeps its own three materials, so the root lists six.
                Assert.Equal(6, list.Nodes[0].Nodes.Count);

                // This is a texture entry, not a material, so the shadow button changes nothing,
                // and neither does the transparency button with nothing selected.
                list.SelectedNode = list.Nodes[1].Nodes[1];
                click(form, "butMatCastShwOFF");
                list.SelectedNode = null;
                click(form, "butMatTransON");
                Assert.Empty(bumpers.Where(m => !m.CastShadow || m.IsTransparent));

                // The sixth material belongs to the second model: only that model's bumper turns
                // transparent, while the first model's bumper and every other mesh stay opaque.
                list.SelectedNode = list.Nodes[0].Nodes[5];
                click(form, "butMatTransON");
                Assert.Equal(new[] { false, true }, bumpers.Select(m => m.IsTransparent));
                Assert.Empty(others.Where(m => m.IsTransparent));
                // button11 stops shadows on every mesh of both models, not only on the selected
                // material's meshes.
                click(form, "button11");
                Assert.Empty(bumpers.Concat(others).Where(m => m.CastShadow));
            });
        }
    }
}
