/*
 * Each test drives the main window on the UI thread through Ui.With or Ui.Run, finds its controls
 * by name, and raises their protected handlers through Ui.Call or clicks them with PerformClick.
 * It then checks the result in the editor's graphics, the light settings shown in the illumination
 * grid, the stored user settings or the clipboard. The private helpers reach these objects through
 * reflection. Tests that change files under content/weather or saved settings put them back in
 * finally blocks. The assembly attribute in Ui.cs disables parallel test runs, so these tests run
 * one at a time against the one UI thread.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using brineRex.Forms;
using brineRex.Utilities;
using norveRix;
using Xunit;

namespace brineRex.Tests
{
    public class ViewTests
    {
        /// <summary>
        /// Reads the window's private editor field through reflection. The window must have loaded
        /// first, as Ui.Start lets it; if the field is still null, reading ksGraphics throws.
        /// </summary>
        private static ksGraphics graphics(Form1 form)
        {
            return ((Editor)Ui.Field(form, "editor")).ksGraphics;
        }

        /// <summary>
        /// The light settings are whatever object the illumination property grid currently holds.
        /// If the grid shows another type, the cast throws.
        /// </summary>
        private static kLightSettings light(Form1 form)
        {
            return (kLightSettings)Ui.Find<PropertyGrid>(form, "pgIllumination").SelectedObject;
        }

        /// <summary>
        /// Passes an empty Message and the key combination straight to ProcessCmdKey, so a shortcut
        /// is handled as the window would handle a key press, with no real input.
        /// </summary>
        private static void key(Form1 form, Keys keys)
        {
            Ui.Call(form, "ProcessCmdKey", new Message(), keys);
        }

        /// <summary>
        /// Builds the text the position and direction boxes are expected to show, using the current
        /// culture. With a '.' decimal separator, vector(1, 2, 3) gives "1.000000; 2.000000;
        /// 3.000000".
        /// </summary>
        private static string vector(float x, float y, float z)
        {
            return string.Format("{0:F6}; {1:F6}; {2:F6}", x, y, z);
        }

        [Fact]
        public void TheCamerasTabShowsTheCameraItsFovNearPlaneAndPlace()
        {
            Ui.With(form =>
            {
                kCamera camera = graphics(form).getCamera();
                ListBox cameras = Ui.Find<ListBox>(form, "lstCameras");
                // Selecting a camera in the list puts that same list item into pgCamera;
                // Assert.Same checks that it is the very object, not a copy.
                cameras.SelectedIndex = 0;
                Assert.Same(cameras.Items[0], Ui.Find<PropertyGrid>(form, "pgCamera").SelectedObject);

                Panel scene = Ui.Find<Panel>(form, "panScene");
                Label fov = Ui.Find<Label>(form, "lblFOV");
                float before = camera.FOV;
                // OnMouseWheel is protected, so it is raised through reflection. A delta of +120
                // narrows the field of view.
                Ui.Call(scene, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120));
                Assert.True(camera.FOV < before);
                Assert.Equal("FOV: " + camera.FOV, fov.Text);
                // A delta of 120 * 100 goes far past the limits. The label then shows the clamped
                // lower end, 1, and the opposite delta shows the upper end, 120.
                Ui.Call(scene, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120 * 100));
                Assert.Equal("FOV: 1", fov.Text);
                Ui.Call(scene, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, -120 * 100));
                Assert.Equal("FOV: 120", fov.Text);

                // Assigning Value raises the trackbar's ValueChanged event, so no handler needs to
                // be called. The trackbar's Minimum must allow -1, or the assignment throws.
                Ui.Find<TrackBar>(form, "trkNearPlane").Value = -1;
                Assert.Equal(0.001f, camera.Near);

                TextBox position = Ui.Find<TextBox>(form, "tbPosition"), direction = Ui.Find<TextBox>(form, "tbDirection");
                // moveToLookAt moves the camera without any UI event. The position box therefore
                // only changes once the panel's hover handler refreshes it.
                graphics(form).moveToLookAt(1, 2, 3, 0);
                Ui.Call(scene, "OnMouseHover", EventArgs.Empty);
                Assert.Equal(vector(1, 2, 3), position.Text);
                graphics(form).moveToLookAt(4, 5, 6, 0);
                // The key-preview handler also refreshes both boxes; after this second move the
                // direction reads 0, 0, 1.
                Ui.Call(scene, "OnPreviewKeyDown", new PreviewKeyDownEventArgs(Keys.W));
                Assert.Equal(vector(4, 5, 6), position.Text);
                Assert.Equal(vector(0, 0, 1), direction.Text);
            });
        }

        [Fact]
        public void TheMouseSpeedSliderSetsTheStepItNamesWhateverCameBefore()
        {
            Ui.With(form =>
            {
                TrackBar slider = Ui.Find<TrackBar>(form, "trkMouseSpeed");
                float[] steps = new float[5];
                // Each slider value v stores its step at steps[-v], so the values 0 to -4 fill
                // indices 0 to 4. Setting 0 last means its step is read after a move from -4.
                foreach (int v in new[] { -1, -2, -3, -4, 0 })
                {
                    slider.Value = v;
                    // Takes the float at byte offset 4 of the 8-byte mouseControl block as the
                    // current step. For v = -2 it lands in steps[2], which is expected to be 0.5.
                    steps[-v] = BitConverter.ToSingle(TrackTests.block(graphics(form), "mouseControl", 8), 4);
                }
                Assert.Equal(new[] { 1f, 0.75f, 0.5f, 0.25f, 0.05f }, steps);
            });
        }

        [Fact]
        public void TheIlluminationTabSetsTheSunShadowsWeatherFilterGridAndAxis()
        {
            Ui.With(form =>
            {
                Ui.Find<TabControl>(form, "tabBottom").SelectedTab = Ui.Find<TabPage>(form, "tpB_Illumination");
                kLightSettings sun = light(form);
                // Keeps the settings' private lights object, which holds the shadow bias array and
                // the post-process filter checked below.
                object lights = Ui.Field(sun, "lights");
                Ui.Find<TrackBar>(form, "trSunHeight").Value = 30;
                Assert.Equal("angle:30", Ui.Find<Label>(form, "lblSunAngle").Text);
                Assert.Equal(30f, sun.Angle);

                // Start the heading at 90. One east button click plus one Ctrl+E gives 180, so
                // each east step adds 45, and Ctrl+W then takes 45 off, giving 135.
                sun.SunHeadingAngle = 90;
                Ui.Find<Button>(form, "btnSunE").PerformClick();
                key(form, Keys.Control | Keys.E);
                Assert.Equal(180f, sun.SunHeadingAngle);
                key(form, Keys.Control | Keys.W);
                Assert.Equal(135f, sun.SunHeadingAngle);

                TrackBar zenith = Ui.Find<TrackBar>(form, "tb_zenithAngle"), azimuth = Ui.Find<TrackBar>(form, "tb_azimuthAngle");
                zenith.Value = 120;
                // Setting Value does not raise Scroll, which only comes from user input, so
                // OnScroll is raised by hand. Zenith 120 is expected to give angle 30, and azimuth
                // 200 a heading of 20.
                Ui.Call(zenith, "OnScroll", EventArgs.Empty);
                azimuth.Value = 200;
                Ui.Call(azimuth, "OnScroll", EventArgs.Empty);
                Assert.Equal(30f, sun.Angle);
                Assert.Equal(20f, sun.SunHeadingAngle);

                // Each bias box writes its own element of shadowBias, in box order.
                Ui.Find<TextBox>(form, "txtShadowBias0").Text = "1";
                Ui.Find<TextBox>(form, "txtShadowBias1").Text = "2";
                Ui.Find<TextBox>(form, "txtShadowBias2").Text = "4";
                Assert.Equal(new[] { 1f, 2f, 4f }, (float[])Ui.Field(lights, "shadowBias"));

                // The expected values come from the selected weather's own ini files. The relative
                // path works because Ui sets the current directory to the test folder. Only the
                // first COLOR= and DISTANCE= lines are compared.
                string weather = Path.Combine("content/weather", Ui.Find<ComboBox>(form, "cmbWeather").Text);
                string sunColor = File.ReadLines(Path.Combine(weather, "colorCurves.ini")).First(l => l.StartsWith("COLOR="));
                string fogDistance = File.ReadLines(Path.Combine(weather, "weather.ini")).First(l => l.StartsWith("DISTANCE="));
                // Both values are set away from the file's before loading, so the assertions only
                // pass if loading overwrites them.
                sun.SunColor = Color.Black;
                sun.FogDistance = 1;
                Ui.Find<Button>(form, "btnLoadWeather").PerformClick();
                Assert.Equal(sunColor, "COLOR=" + sun.SunColor.R + "," + sun.SunColor.G + "," + sun.SunColor.B);
                Assert.Equal(fogDistance, "DISTANCE=" + sun.FogDistance);

                // The filter is cleared so that the load button must be what sets it to the
                // combo's text.
                lights.GetType().GetField("ppFilter").SetValue(lights, "");
                Ui.Find<Button>(form, "butPPLoadfx").PerformClick();
                Assert.Equal(Ui.Find<ComboBox>(form, "cmbPPfx").Text, Ui.Field(lights, "ppFilter"));

                // The grid button and Ctrl+G each toggle visibility, so two toggles return it to
                // where it started.
                bool grid = graphics(form).getGridVisibility();
                Ui.Find<Button>(form, "btnShowGrid").PerformClick();
                Assert.NotEqual(grid, graphics(form).getGridVisibility());
                key(form, Keys.Control | Keys.G);
                Assert.Equal(grid, graphics(form).getGridVisibility());

                Ui.Menu(form, "viewAxisMenuItem").PerformClick();
                Assert.True(Ui.Menu(form, "viewAxisMenuItem").Checked);
                // After the axis item is clicked, every panel's back colour must equal the stored
                // background colour.
                Assert.All(form.GetAll(form, typeof(Panel)), p => Assert.Equal(Form1.us.BackGroundColor, p.BackColor.ToArgb()));
            });
        }

        /// <summary>
        /// Save colors keeps the colours in the chosen weather's files, so a new window has them.
        /// </summary>
        [Fact]
        public void SavedColoursComeBackInANewWindow()
        {
            // Keeps the clear weather's files as they were and writes them back in the finally
            // block, because saving colours changes them on disk. The second window is expected to
            // load the clear weather for these files to matter.
            string[] files = { "content/weather/clear/colorCurves.ini", "content/weather/clear/weather.ini" };
            string[] texts = files.Select(File.ReadAllText).ToArray();
            try
            {
                Ui.With(form =>
                {
                    light(form).SkyColor = Color.FromArgb(10, 20, 30);
                    light(form).FogColor = Color.FromArgb(40, 50, 60);
                    Ui.Find<TabControl>(form, "tabBottom").SelectedTab = Ui.Find<TabPage>(form, "tpB_Illumination");
                    Ui.Find<Button>(form, "butSaveColors").PerformClick();
                    // Saving leaves the colour in memory unchanged.
                    Assert.Equal(Color.FromArgb(10, 20, 30), light(form).SkyColor);
                });
                // A second, new window only has these colours if they were written to the weather
                // files.
                Ui.With(form =>
                {
                    Assert.Equal(Color.FromArgb(10, 20, 30), light(form).SkyColor);
                    Assert.Equal(Color.FromArgb(40, 50, 60), light(form).FogColor);
                });
            }
            finally
            {
                for (int i = 0; i < files.Length; i++)
                    File.WriteAllText(files[i], texts[i]);
            }
        }

        [Fact]
        public void TheSunHeadingStepsFortyFiveDegreesWithTheCodesWrap()
        {
            Ui.With(form =>
            {
                kLightSettings sun = light(form);
                // Sets the heading, clicks the button and returns the heading that results.
                Func<string, float, float> step = (button, from) =>
                {
                    sun.SunHeadingAngle = from;
                    Ui.Find<Button>(form, button).PerformClick();
                    return sun.SunHeadingAngle;
                };
                // 20 - 45 = -25 wraps to 335, but 45 - 45 stays 0. Going east, 340 + 45 = 385
                // wraps to 25, while 315 + 45 stays 360. Only values past either end wrap.
                Assert.Equal(335f, step("btnSunW", 20));
                Assert.Equal(0f, step("btnSunW", 45));
                Assert.Equal(25f, step("btnSunE", 340));
                Assert.Equal(360f, step("btnSunE", 315));
            });
        }

        /// <summary>
        /// A saved layout (name, main window, floating panels, top-most) comes back in the next
        /// window; a floating panel goes back, shown, when its window closes.
        /// </summary>
        [Fact]
        public void ASavedLayoutComesBackInTheNextWindow()
        {
            // Ui.Run is used, not Ui.With, because this test opens and closes two windows in turn
            // on the UI thread.
            Ui.Run(() =>
            {
                Form1 form = Ui.Start();
                ToolStripMenuItem layout3 = Ui.Menu(form, "layoutToolStripMenuItem3");
                layout3.PerformClick();
                // Choosing layout 3 checks it and makes its first drop-down item available, while
                // layout 0 loses both.
                Assert.True(layout3.Checked && layout3.DropDownItems[0].Available);
                Assert.False(Ui.Menu(form, "layoutToolStripMenuItem0").Checked || Ui.Menu(form, "layoutToolStripMenuItem0").DropDownItems[0].Available);
                // Editing the first drop-down item's text renames the layout item itself.
                layout3.DropDownItems[0].Text = "Wide";
                Assert.Equal("Wide", layout3.Text);
                form.Location = new Point(40, 30);
                form.Size = new Size(1200, 760);
                // This moves the scene into its own sceneForm window; the main tab control must
                // still show a visible selected page.
                Ui.Menu(form, "sceneOnFormToolStripMenuItem").PerformClick();
                Assert.True(Ui.Find<TabControl>(form, "tabMain").SelectedTab.Visible);
                ExtForm scene = (ExtForm)Ui.Field(form, "sceneForm");
                scene.Location = new Point(900, 120);
                Ui.Menu(form, "toolsOnFormToolStripMenuItem").PerformClick();
                Ui.Menu(form, "topMostFormsToolStripMenuItem").PerformClick();
                // The layout is saved before every window is closed, so the next window can only
                // get it back from what was stored.
                Ui.Menu(form, "saveCurrentToolStripMenuItem").PerformClick();
                scene.Close();
                ((Form)Ui.Field(form, "toolsForm")).Close();
                form.Close();

                form = Ui.Start();
                try
                {
                    Assert.True(Ui.Menu(form, "layoutToolStripMenuItem3").Checked);
                    Assert.Equal("Wide", Ui.Menu(form, "layoutToolStripMenuItem3").Text);
                    Assert.Equal(new Point(40, 30), form.Location);
                    Assert.Equal(new Size(1200, 760), form.Size);
                    scene = (ExtForm)Ui.Field(form, "sceneForm");
                    Assert.Equal(new Point(900, 120), scene.Location);
                    Assert.True(scene.TopMost && Ui.Menu(form, "topMostFormsToolStripMenuItem").Checked);
                    Assert.True(Ui.Menu(form, "toolsOnFormToolStripMenuItem").Checked);
                    Assert.False(Ui.Menu(form, "materialOnFormToolStripMenuItem").Checked);

                    TabControl tabMain = Ui.Find<TabControl>(form, "tabMain");
                    // Closing the floating scene window unchecks its menu item and puts tpScene
                    // back into tabMain, leaving exactly one visible page.
                    scene.Close();
                    Assert.False(Ui.Menu(form, "sceneOnFormToolStripMenuItem").Checked);
                    Assert.Contains(Ui.Find<TabPage>(form, "tpScene"), tabMain.TabPages.Cast<TabPage>());
                    Assert.True(tabMain.SelectedTab.Visible);
                    Assert.Equal(1, tabMain.TabPages.Cast<TabPage>().Count(p => p.Visible));
                }
                finally
                {
                    // Turns top-most off and goes back to layout 0 before closing, so the saved
                    // layout state does not carry into other tests.
                    Ui.Menu(form, "topMostFormsToolStripMenuItem").PerformClick();
                    Ui.Menu(form, "layoutToolStripMenuItem0").PerformClick();
                    form.Close();
                }
            });
        }

        [Fact]
        public void EditorDataSavesTheSettingsAndTheEditorAppliesThem()
        {
            string folder = Ui.TempFolder();
            string[] weathers = null;
            try
            {
                Ui.With(form =>
                {
                    // The menu click below does not return until the EditorData window is done.
                    // This timer fills that window in and saves it meanwhile, so the assertions
                    // after the click see what was saved.
                    Timer t = new Timer() { Interval = 50 };
                    t.Tick += (s, e) =>
                    {
                        Form data = Application.OpenForms.OfType<EditorData>().FirstOrDefault(f => f.Visible);
                        if (data == null)
                            return;
                        t.Stop();
                        weathers = Ui.Find<ComboBox>(data, "cmbWeather").Items.Cast<string>().ToArray();
                        Ui.Find<TextBox>(data, "txtFBXFolder").Text = folder;
                        Ui.Find<TextBox>(data, "txtUserName").Text = "Tester";
                        // The colour is set on the button's BackColor directly, the value a colour
                        // pick would leave there.
                        Ui.Find<Button>(data, "btnBackGroundColor").BackColor = Color.FromArgb(90, 100, 110);
                        Ui.Find<NumericUpDown>(data, "numCameraSpeed").Value = 2.5m;
                        Ui.Find<NumericUpDown>(data, "numCameraPrecision").Value = 0.5m;
                        Ui.Find<CheckBox>(data, "cbSetUnselectedUnactive").Checked = true;
                        Ui.Find<Button>(data, "btnSave").PerformClick();
                    };
                    t.Start();
                    Ui.Menu(form, "editorDataToolStripMenuItem").PerformClick();

                    Assert.Equal(Ui.Find<ComboBox>(form, "cmbWeather").Items.Cast<string>(), weathers);
                    // Reload makes the following checks read back what btnSave stored, rather than
                    // values only held in memory.
                    Form1.us.Reload();
                    Assert.Equal(folder, Form1.us.FBX_Folder);
                    Assert.Equal("Tester", Form1.us.UserName);
                    Assert.True(Form1.us.SetUnselectedUnactive);
                    // The graphics fields are private and read by reflection; decimal 2.5 becomes
                    // float 2.5.
                    Assert.Equal(2.5f, (float)Ui.Field(graphics(form), "cameraSpeedMult"));
                    Assert.Equal(0.5f, (float)Ui.Field(graphics(form), "cameraPrecision"));
                    Assert.Equal(Color.FromArgb(90, 100, 110).ToArgb(), Ui.Find<Panel>(form, "panel1").BackColor.ToArgb());
                });
            }
            finally
            {
                // Runs whether or not the test passed.
                Form1.us.SetUnselectedUnactive = false;
                Form1.us.Save();
            }
        }

        private static void loadGauges(Form1 form)
        {
            // Loads a copy of the fixture in a fresh temp folder, so the file under data is never
            // the one loaded.
            string file = Path.Combine(Ui.TempFolder(), "gauges.fbx");
            File.Copy(Path.Combine(Ui.Folder, "data", "gauges.fbx"), file);
            Ui.Call(form, "loadFBXFile", file, false);
            Ui.Find<TabControl>(form, "tabBottom").SelectedTab = Ui.Find<TabPage>(form, "tpB_Scripts");
        }

        private static Control script(Form1 form, string name)
        {
            Ui.Find<ComboBox>(form, "cbDataScript").SelectedItem = name;
            // The selected script's control is expected to be the only child of the target panel;
            // Single throws if there are none or several.
            return Ui.Find<Panel>(form, "pnlDashboardTarget").Controls.Cast<Control>().Single();
        }

        private static void set(Control c, string name, decimal value)
        {
            Ui.Find<NumericUpDown>(c, name).Value = value;
        }

        /// <summary>
        /// The needle turns to zero + (value - minimum) * step degrees.
        /// </summary>
        [Fact]
        public void AGaugeTakesTheSelectedNodeAndItsTestValueTurnsThatNode()
        {
            Ui.With(form =>
            {
                loadGauges(form);
                TreeView tree = Ui.Find<TreeView>(form, "treeView1");
                // Nodes.Find with true searches every level of the tree; the first match is used.
                tree.SelectedNode = tree.Nodes.Find("NEEDLE_RPM", true)[0];
                kMesh needle = (kMesh)tree.SelectedNode.Tag;
                Control gauge = script(form, "Analogic - RPM");
                // This button copies the tree's selected node name into the gauge.
                Ui.Find<Button>(gauge, "btnNodeName").PerformClick();
                Assert.Equal("NEEDLE_RPM", Ui.Find<TextBox>(gauge, "txtNodeName").Text);
                set(gauge, "numZero", 10);
                set(gauge, "numMinValue", 20);
                set(gauge, "numStep", 2);
                set(gauge, "numTest", 50);
                // Zero 10, minimum 20, step 2 and test value 50 give 10 + (50 - 20) * 2 = 70
                // degrees. The angle is read from the needle's centre with Atan2, to three decimal
                // places.
                Assert.Equal(70, Math.Atan2(needle.Center.Y, needle.Center.X) * 180 / Math.PI, 3);

                // Calling the water-temperature update with these arguments must leave the RPM
                // needle where its test value put it.
                form.changeWaterTempAnalogic(" ", 0, 0, 1, 90);
                Assert.Equal(70, Math.Atan2(needle.Center.Y, needle.Center.X) * 180 / Math.PI, 3);
            });
        }

        [Fact]
        public void EachScriptControlCopiesItsText()
        {
            Ui.With(form =>
            {
                loadGauges(form);
                TreeView materials = Ui.Find<TreeView>(form, "trMaterials");
                // The brake disc material with the ksBrakeDisc shader is set up before the brakes
                // script is refreshed below.
                materials.SelectedNode = materials.Nodes[0].Nodes["brake_disc"];
                Ui.Find<ComboBox>(form, "cmbShader").SelectedItem = "ksBrakeDisc";
                Button copy = Ui.Find<Button>(form, "btnDashboardCopyToClipboard");
                // Picks a script, sets the fields every gauge shares, lets fill set the rest,
                // copies, and returns the clipboard text. Clipboard calls need an STA thread,
                // which Ui's thread is.
                Func<string, Action<Control>, string> copied = (name, fill) =>
                {
                    Control c = script(form, name);
                    Ui.Find<TextBox>(c, "txtNodeName").Text = "NEEDLE";
                    set(c, "numIndex", 1);
                    set(c, "numZero", -120);
                    set(c, "numStep", 0.025m);
                    fill(c);
                    copy.PerformClick();
                    return Clipboard.GetText();
                };
                string[] names = { "Water Temp", "Oil Temp", "Speed", "RPM", "Fuel" };
                string[] sections = { "WATER_TEMP", "OIL_TEMP", "SPEED", "RPM", "FUEL" };
                // MIN_VALUE stays 0 because the helper never sets numMinValue. Index 1 gives the
                // _1 in the section name, and lines end in CRLF.
                string gauge = "[ANALOG_INSTRUMENT_1]\r\nNAME={0}\r\nOBJECT_NAME=NEEDLE\r\nZERO=-120\r\nMIN_VALUE=0\r\nSTEP=0.025\r\n";
                for (int i = 0; i < names.Length; i++)
                    Assert.Equal(string.Format(gauge, sections[i]), copied("Analogic - " + names[i], c => { }));
                Assert.Equal(string.Format(gauge, "FUEL") + "LUT=fuel.lut\r\n", copied("Analogic - Fuel Lut", c => Ui.Find<TextBox>(c, "txtLut").Text = "fuel.lut"));
                Assert.Equal(string.Format(gauge, "TURBO") + "MAX_BOOST=1.5\r\n", copied("Analogic - Turbo", c => set(c, "numMaxBoost", 1.5m)));

                Control brakes = script(form, "Brakes");
                Ui.Find<Button>(brakes, "btnRefresh").PerformClick();
                CheckedListBox list = Ui.Find<CheckedListBox>(brakes, "clbBrakes");
                Assert.Equal(new[] { "DISC_LF" }, list.Items.Cast<string>());
                // With no brake checked, copying must leave the clipboard as it was; the marker
                // text shows that.
                Clipboard.SetText("before");
                copy.PerformClick();
                Assert.Equal("before", Clipboard.GetText());
                list.SetItemChecked(0, true);
                copy.PerformClick();
                // Checking the first brake gives its section, numbered from 0.
                Assert.Equal("[BRAKE_DISC_0]\r\nNAME=DISC_LF\r\n", Clipboard.GetText());
            });
        }
    }
}
