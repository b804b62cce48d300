/*
 * Drives the track tools through the main form's controls and private handlers, then checks the
 * results in ksGraphics. The checks go through its public getters, through private fields read by
 * name, or through raw engine blocks that block() copies out of unmanaged memory. Each test runs
 * inside with(), which hands the body the form and the ksGraphics of the form's editor field.
 * Inputs come from data/track: loop.ai has 40 points whose indices wrap around, and its point 15
 * sits on an arc of radius 20. Saved files go to a temporary folder and are read back after the
 * body finishes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using norveRix;
using Xunit;

namespace brineRex.Tests
{
    /// <summary>
    /// The track and animation tools: AI spline, track cameras, camera spline, cube map, hierarchy
    /// and animations, on the inputs in data/track.
    /// </summary>
    public class TrackTests
    {
        private static string data(string name) => Path.Combine(Ui.Folder, "data", "track", name);

        private static void with(Action<Form1, ksGraphics> body) => Ui.With(form => body(form, ((Editor)Ui.Field(form, "editor")).ksGraphics));

        /// <summary>
        /// The first bytes of an engine block the wrapper holds, or null if it holds none (Mono's
        /// reflection cannot read a pointer field, so a small method loads it).
        /// </summary>
        internal static byte[] block(ksGraphics g, string field, int size)
        {
            // Owner TrackTests with skipVisibility true lets the emitted method read the private
            // field. The IL only loads the argument, loads the field and returns, so the field's
            // pointer comes back as an IntPtr.
            DynamicMethod load = new DynamicMethod("", typeof(IntPtr), new[] { typeof(ksGraphics) }, typeof(TrackTests), true);
            ILGenerator il = load.GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldfld, typeof(ksGraphics).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance));
            il.Emit(OpCodes.Ret);
            IntPtr p = (IntPtr)load.Invoke(null, new object[] { g });
            // A zero pointer means the engine block does not exist, and several tests use the null
            // result to check that something is absent.
            if (p == IntPtr.Zero)
                return null;
            byte[] b = new byte[size];
            // size must stay within the block, since Marshal.Copy reads raw memory starting at the
            // pointer.
            Marshal.Copy(p, b, 0, size);
            return b;
        }

        /// <summary>
        /// Reads a float at a byte offset, so float index i lives at offset i * 4.
        /// </summary>
        private static float at(byte[] b, int offset) => BitConverter.ToSingle(b, offset);

        private static void tab(Form1 form, string page)
        {
            Ui.Find<TabControl>(form, "tabBottom").SelectedTab = Ui.Find<TabPage>(form, page);
        }

        private static void click(Form1 form, string button) => Ui.Find<Button>(form, button).PerformClick();

        private static string text(Form1 form, string control) => Ui.Find<Control>(form, control).Text;

        private static void slide(Form1 form, string bar, int value) => Ui.Find<TrackBar>(form, bar).Value = value;

        private static ksWaypoinInfo waypoint(Form1 form, string grid = "pgWaypoint") => (ksWaypoinInfo)Ui.Find<PropertyGrid>(form, grid).SelectedObject;

        /// <summary>Point i of the 40 in loop.ai, made current through the set-current box.</summary>
        private static ksWaypoinInfo point(Form1 form, int i)
        {
            // The spline position is the index over 40, so point 15 is 0.375. The click handler is
            // called directly with a null sender.
            Ui.Find<TextBox>(form, "txtSetCurrent").Text = (i / 40f).ToString();
            Ui.Call(form, "butSetCurrentPoint_Click", null, EventArgs.Empty);
            return waypoint(form);
        }

        private static void loadAi(Form1 form)
        {
            Ui.Pick(data("loop.ai"));
            Ui.Menu(form, "loadToolStripMenuItem").PerformClick();
            tab(form, "tpB_AI");
        }

        private static void loadCar(Form1 form) => Ui.Call(form, "loadFBXFile", data("car.fbx"), false);

        /// <summary>
        /// Takes the first node with that name found anywhere in the tree and returns its kNode
        /// tag. A missing name throws at the [0] index.
        /// </summary>
        private static kNode node(Form1 form, string name) => (kNode)Ui.Find<TreeView>(form, "treeView1").Nodes.Find(name, true)[0].Tag;

        private static string position(kNode n) => n.Position.ToString();
        private static float[] xyz(ksMathCore.Vector3 v) => new[] { v.X, v.Y, v.Z };

        [Fact]
        public void AiSplineLoadsMovesCalculatesRadiusShowsTheProjectedSpeedAndSaves()
        {
            string saved = Path.Combine(Ui.TempFolder(), "saved.ai");
            Ui.Messages.Clear();
            with((form, g) =>
            {
                loadAi(form);
                Assert.Equal(40, Ui.Find<NumericUpDown>(form, "numSampler").Value);
                Assert.Equal("40", text(form, "lblNumberOfSamples"));

                // Forward 1 from point 0 lands on point 1, with camber 2. Two steps back wrap from
                // 1 past 0 to 39, with camber -2.
                click(form, "butAIForward1");
                Assert.Equal(1 / 40f, g.getCurrentSplinePos());
                Assert.Equal(2f, waypoint(form).camber);
                click(form, "butAIBack1");
                click(form, "butAIBack1");
                Assert.Equal(39 / 40f, g.getCurrentSplinePos());
                Assert.Equal(-2f, waypoint(form).camber);
                // Forward 2 and Back 2 move ten points: 39 + 10 wraps to 9, and 9 - 10 wraps back
                // to 39.
                click(form, "butAIForward2");
                Assert.Equal(9 / 40f, g.getCurrentSplinePos());
                click(form, "butAIBack2");
                Assert.Equal(39 / 40f, g.getCurrentSplinePos());

                // Radius 20 on the arc, camber 2 degrees, grip 1: sqrt(20 * 9.81 * (1 + tan 2)) m/s.
                Ui.Find<NumericUpDown>(form, "numRadius").Value = 2;
                // Worked through: 20 * 9.81 * 1.0349 is 203.05, whose square root of 14.25 m/s
                // times 3.6 rounds to the 51 shown for point 15's radius of 20.
                click(form, "butCalcRadius");
                Assert.Equal(20f, point(form, 15).radius, 2);
                Assert.Equal("51", text(form, "labProjSpeed"));
                // A grip that is no number gives no projected speed.
                Ui.Find<TextBox>(form, "txtCarGrip").Text = "grip";
                click(form, "butAIForward1");
                Assert.Equal("", text(form, "labProjSpeed"));
                Ui.Find<TextBox>(form, "txtCarGrip").Text = "1";

                Ui.Pick(saved);
                Ui.Menu(form, "saveToolStripMenuItem1").PerformClick();
            });
            Assert.Contains("AI Spline " + saved + " saved", Ui.Messages);
            using (BinaryReader r = new BinaryReader(File.OpenRead(saved)))
            {
                Assert.Equal("brAI", new string(r.ReadChars(4)));
                Assert.Equal(1, r.ReadInt32());
                Assert.Equal(4f, r.ReadSingle());
                Assert.Equal(40, r.ReadInt32());
                // The header is the tag, int 1, float 4 and the count 40. Each point then takes
                // seven floats, so skipping 15 * 7 * 4 = 420 bytes reaches point 15. Its position
                // is (40, 0, 0), the far side of the arc centred on (20, 0, 0), followed by its
                // radius of 20.
                r.BaseStream.Position += 15 * 7 * 4;
                Assert.Equal(new[] { 40f, 0, 0, 20 }, new[] { r.ReadSingle(), r.ReadSingle(), r.ReadSingle(), (float)Math.Round(r.ReadSingle(), 3) });
            }
        }

        [Fact]
        public void AiSplineEditsCommitsResetsInvertsCancelsAndShowsItsSides()
        {
            with((form, g) =>
            {
                loadAi(form);
                point(form, 0);
                // Editing starts at point 0, and the two forward steps stretch the edit over
                // points 0 to 2, which the loop below checks.
                click(form, "btEditSpline");
                Assert.Equal("finish editing", text(form, "btEditSpline"));
                click(form, "butAIForward1");
                click(form, "butAIForward1");
                waypoint(form).radius = 50;
                // pgWaypointAdd holds an amount added on commit, so camber 2 plus 1 becomes 3. The
                // radius set in pgWaypoint replaces the old value instead.
                waypoint(form, "pgWaypointAdd").camber = 1;
                Assert.Equal("Commit waypoint", text(form, "button7"));
                click(form, "button7");
                Assert.Equal(3f, waypoint(form).camber);
                // Inverting while editing flips camber on the edited points only, so points 0 to 2
                // end at -3 and point 3 keeps 2.
                click(form, "btInvertCamber");
                click(form, "btEditSpline");
                Assert.Equal("edit spline", text(form, "btEditSpline"));
                for (int i = 0; i < 3; i++)
                {
                    Assert.Equal(50f, point(form, i).radius);
                    Assert.Equal(-3f, waypoint(form).camber);
                }
                Assert.Equal(2f, point(form, 3).camber);

                // Not editing, only the current point goes back to the values it was loaded with.
                point(form, 1);
                Assert.Equal("Reset to default", text(form, "button9"));
                click(form, "button9");
                Assert.Equal(0f, point(form, 1).radius);
                Assert.Equal(2f, waypoint(form).camber);
                Assert.Equal(50f, point(form, 2).radius);

                // Cancel puts back what the points were when editing started.
                click(form, "btEditSpline");
                click(form, "btInvertCamber");
                Assert.Equal(3f, point(form, 2).camber);
                click(form, "button6");
                Assert.Equal(-3f, point(form, 2).camber);

                // The side, camber and edit boxes set the spline editor's display flags.
                MouseEventArgs press = new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0);
                foreach (string handler in new[] { "cbSplineLeft_MouseDown", "cbSplineRight_MouseDown", "cbCamber_MouseDown", "cbUnlockSplineEditClicked" })
                    Ui.Call(form, handler, null, press);
                // Each of the four handlers sets one byte flag, and bytes 88 to 91 of the spline
                // editor block hold them.
                Assert.Equal(new byte[] { 1, 1, 1, 1 }, block(g, "splineEditor", 92).Skip(88));
                click(form, "butRefreshSplines");
                // 40 points leave 39 gaps, so refreshing gives 198.89 / 39, about 5.1 m, as the
                // sample distance.
                Assert.Equal(198.89f / 39, g.getSplineSampleDistance(), 2);
            });
        }

        [Fact]
        public void TrackCamerasOpenAddSetInOutMoveAndSaveAndReopenTheSame()
        {
            string saved = Path.Combine(Ui.TempFolder(), "cameras.ini");
            string[] before = null, after = null;
            with((form, g) =>
            {
                ListBox list = Ui.Find<ListBox>(form, "lstTrackCameras");
                // Each camera is compared as text: its name, in point and out point.
                Func<string[]> cameras = () => list.Items.Cast<kACCamera>().Select(c => c + " " + c.InPoint + " " + c.OutPoint).ToArray();
                Ui.Pick(data("cameras.ini"));
                Ui.Menu(form, "openToolStripMenuItem").PerformClick();
                Assert.Equal(new[] { "Start straight 0 0.25", "Hairpin 0.25 0.6", "Back 0.6 1" }, cameras());

                loadAi(form);
                tab(form, "tpB_TrackCameras");
                list.SelectedIndex = 1;
                point(form, 10);
                // Point 10 is 0.25 and point 30 is 0.75, so of Hairpin's two points only the out
                // point changes.
                click(form, "butSetIn");
                point(form, 30);
                click(form, "butSetOut");
                Assert.Equal("Hairpin 0.25 0.75", cameras()[1]);

                // Editing the points in the grid sends them to the spline editor too.
                ((kACCamera)list.SelectedItem).InPoint = 0.3f;
                // The change handler sends the grid's values on. Afterwards, the floats at bytes
                // 12 and 16 of the spline editor block hold the in point 0.3 and the out point
                // 0.75.
                Ui.Call(form, "pgTrackCamera_PropertyValueChanged", null, null);
                byte[] editor = block(g, "splineEditor", 20);
                Assert.Equal(new[] { 0.3f, 0.75f }, new[] { at(editor, 12), at(editor, 16) });

                Ui.Call(form, "lstTrackCameras_DoubleClick", list, EventArgs.Empty);
                // Double-clicking Hairpin moves the view to its stored position (0, 4, 25) and FOV
                // 30. Set from here and Add camera then copy this view.
                Assert.Equal(new[] { 0f, 4f, 25f }, xyz(g.getCameraPosition()));
                Assert.Equal(30f, g.getCamera().FOV);
                list.SelectedIndex = 0;
                click(form, "butSetFromHere");
                click(form, "butAddCamera");
                Assert.Equal("Camera 3 0 0", cameras()[3]);

                Ui.Pick(saved);
                Ui.Menu(form, "saveToolStripMenuItem").PerformClick();
                before = cameras();
                Ui.Pick(saved);
                Ui.Menu(form, "openToolStripMenuItem").PerformClick();
                after = cameras();

                // Reopening a file of fewer cameras leaves none selected.
                list.SelectedIndex = 3;
                Ui.Pick(data("cameras.ini"));
                Ui.Menu(form, "openToolStripMenuItem").PerformClick();
                // Index 3 cannot stay selected in a list of three, so the selection comes back as
                // -1.
                Assert.Equal(-1, list.SelectedIndex);
            });
            Assert.Equal(before, after);
            string[] ini = File.ReadAllLines(saved);
            // Set from here and the added camera both took the camera where the double-click put it.
            Assert.Equal(3, ini.Count(l => l == "POSITION=0,4,25"));
            // The three cameras are Hairpin itself, camera 0 after Set from here, and the added
            // Camera 3, each with FOV 30.
            Assert.Equal(3, ini.Count(l => l == "FOV=30"));
            Assert.Contains("FORWARD=0,0,-1", ini);
        }

        [Fact]
        public void CameraSplineBrowsesPlaysPausesAndStops()
        {
            string bad = data("bad.spl"), good = data("camera.spl");
            Ui.Messages.Clear();
            with((form, g) =>
            {
                tab(form, "tpB_CameraSpline");
                Ui.Pick(bad);
                // The bad file sets the invalid label and adds the single error message checked
                // after the body.
                click(form, "but_browseSplineFile");
                Assert.Equal("Invalid Spline specified", text(form, "lab_cameraSplineCurrentlySelectedFile"));
                Ui.Pick(good);
                click(form, "but_browseSplineFile");
                Assert.Equal("Valid Spline : " + good, text(form, "lab_cameraSplineCurrentlySelectedFile"));
                // Loading a valid spline puts the camera on its first point, (0, 2, 0).
                Assert.Equal(new[] { 0f, 2f, 0f }, xyz(g.getCameraPosition()));

                // A quarter of the 10 + 11.18 + 11.18 + 10 metres is 0.59 m into the second stretch.
                slide(form, "tb_splinePosition", 250);
                Ui.Call(form, "tb_splinePosition_Scroll", null, EventArgs.Empty);
                // 250 on the slider is a quarter: 42.36 / 4 = 10.59 m, which is 0.59 m past the
                // first 10 m stretch and gives X 10.53.
                Assert.Equal(10.53f, g.getCameraPosition().X, 2);

                click(form, "but_playSpline");
                g.update(1f);
                float played = (float)Ui.Field(g, "currentCameraSplinePosition");
                // One second of play at 0.5 m/s adds 0.5 / 42.36 of the spline to the quarter
                // already set.
                Assert.Equal(0.25f + 0.5f / 42.36f, played, 3);
                click(form, "but_pauseSpline");
                g.update(1f);
                // While paused, an update leaves the position unchanged. Stop then sets both the
                // position and the camera's X back to 0.
                Assert.Equal(played, (float)Ui.Field(g, "currentCameraSplinePosition"));
                click(form, "but_playSpline");
                click(form, "but_stopSpline");
                g.update(1f);
                Assert.Equal(0f, (float)Ui.Field(g, "currentCameraSplinePosition"));
                Assert.Equal(0f, g.getCameraPosition().X);
            });
            Assert.Equal(new[] { "Error: Invalid Spline." }, Ui.Messages);
        }

        [Fact]
        public void CubeMapListsTheSceneRootAndItsChildrenAndSendsTheOneChecked()
        {
            with((form, g) =>
            {
                loadCar(form);
                Ui.Call(form, "loadFBXFile", data("animations/suspension.fbx"), false);
                tab(form, "tpB_CubeMapRender");
                click(form, "btnCubeMapListRefresh");
                CheckedListBox list = Ui.Find<CheckedListBox>(form, "clbCubeMap");
                Assert.Equal(new[] { "SCENE_ROOT", "car.fbx", "suspension.fbx" }, list.Items.Cast<string>());
                list.SetItemChecked(0, true);
                list.SetItemChecked(2, true);
                // Checking item 2 clears item 0, so at most one item stays checked.
                Assert.Equal(new[] { 2 }, list.CheckedIndices.Cast<int>());
                click(form, "refreshCubeMapRenderer");
                // The block holds a 32-bit node handle, and wrapping it in kNode gives the checked
                // node's name. With nothing checked the pointer is zero, so block returns null.
                Assert.Equal("suspension.fbx", new kNode(BitConverter.ToInt32(block(g, "cubeMapParent", 4), 0)).Name);
                list.SetItemChecked(2, false);
                click(form, "refreshCubeMapRenderer");
                Assert.Null(block(g, "cubeMapParent", 4));
            });
        }

        /// <summary>
        /// driver.knh holds WHEEL_RR under other parents than in car.fbx, beside names the car lacks.
        /// </summary>
        [Fact]
        public void HierarchySavesTransformsAndDriverBasePosAppliesThemByName()
        {
            string saved = Path.Combine(Ui.TempFolder(), "car.knh");
            Ui.Messages.Clear();
            with((form, g) =>
            {
                loadCar(form);
                Ui.Pick(saved);
                Ui.Menu(form, "saveHierarchyToolStripMenuItem").PerformClick();
                Ui.Pick(data("driver.knh"));
                Ui.Menu(form, "loadDriverBasePosToolStripMenuItem").PerformClick();
                // WHEEL_RR takes the driver file's transform by name even under different parents.
                // Loading the saved car hierarchy afterwards puts it back at 0.8, 0.3, -1.3.
                Assert.Equal("1; 0.5; -2", position(node(form, "WHEEL_RR")));
                Assert.Equal("-0.8; 0.3; 1.3", position(node(form, "WHEEL_LF")));
                Ui.Pick(saved);
                Ui.Menu(form, "loadDriverBasePosToolStripMenuItem").PerformClick();
                Assert.Equal("0.8; 0.3; -1.3", position(node(form, "WHEEL_RR")));
            });
            Assert.Contains("Hierarchy Saved " + saved + " saved", Ui.Messages);
        }

        [Fact]
        public void FbxAnimationOpensAndJoinsItsRecentList()
        {
            string file = data("animations/suspension.fbx");
            List<string> stacks = (List<string>)typeof(ksGraphics).Assembly.GetType("b.ThisModule").GetField("animations", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // Counts the suspension stacks already loaded, so earlier tests do not matter. The two
            // opens and the recent-list click then add three.
            int loaded = stacks.Count(x => x == "suspension");
            with((form, g) =>
            {
                Ui.Pick(file);
                Ui.Menu(form, "openFBXAnimationToolStripMenuItem").PerformClick();
                Ui.Pick(file);
                Ui.Menu(form, "openFBXAnimationToolStripMenuItem").PerformClick();
                ToolStripMenuItem recent = Ui.Menu(form, "recentFBXAnimFilesToolStripMenuItem");
                // Opening the same file twice leaves a single entry in the recent list.
                Assert.Equal(new[] { file }, recent.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
                recent.DropDownItems[0].PerformClick();
            });
            Assert.Equal(loaded + 3, stacks.Count(x => x == "suspension"));
        }

        [Fact]
        public void CarAnimationsFolderCreatesTheSuspensionAnimatorThatTheSlidersDrive()
        {
            with((form, g) =>
            {
                loadCar(form);
                tab(form, "tpB_CarAnimation");
                slide(form, "trSusRR", 5);
                // The animator block does not exist yet, so the RR slider value set here does not
                // reach it. After loading, the float at byte 92 holds 0.5, the middle of the
                // range, and not the 0.75 that a slider at 5 maps to.
                Assert.Null(block(g, "suspAnimator", 100));
                Ui.Pick(data("animations"));
                click(form, "button5");
                Assert.Equal(0.5f, at(block(g, "suspAnimator", 100), 92));
                slide(form, "trSusLF", 10);
                // Raising idle lets the animator move the nodes: WHEEL_LF at slider 10 rises to
                // 0.8, while WHEEL_RF keeps 0.3.
                Application.RaiseIdle(EventArgs.Empty);
                Assert.Equal("-0.8; 0.8; 1.3", position(node(form, "WHEEL_LF")));
                Assert.Equal("0.8; 0.55; -1.3", position(node(form, "WHEEL_RR")));
                Assert.Equal("0.8; 0.3; 1.3", position(node(form, "WHEEL_RF")));
            });
        }

        /// <summary>
        /// loop.ai runs 198.89 m from its first point to its last: a point every step from the
        /// first, the spacing becoming the sample distance.
        /// </summary>
        [Fact]
        public void ResamplingPutsAPointEveryStepAlongTheSpline()
        {
            with((form, g) =>
            {
                // The sampler value divided by 10 is the step in metres. A 2.5 m step gives points
                // from 0 to 197.5, 80 in all; 1 m gives 199 points, 0.1 m gives 1989, and 100 m
                // gives only 0 and 100, so 2.
                foreach (var step in new[] { Tuple.Create(25, "80"), Tuple.Create(10, "199"), Tuple.Create(1, "1989"), Tuple.Create(1000, "2") })
                {
                    // Reloading for each step makes every resample start from the original 40
                    // points.
                    loadAi(form);
                    Ui.Find<NumericUpDown>(form, "numSampler").Value = step.Item1;
                    click(form, "btResample");
                    Assert.Equal(step.Item2, text(form, "lblNumberOfSamples"));
                    Assert.Equal(step.Item1 / 10f, g.getSplineSampleDistance(), 4);
                }
            });
        }

        /// <summary>
        /// Point 15 of loop.ai is the middle of an arc of radius 20 centred on (20, 0, 0), point 5
        /// the middle of a straight; ten points either side of point 15 lie on the straights' ends.
        /// </summary>
        [Fact]
        public void TheRadiusIsThatOfTheCircleThroughThePointsTheRangeApart()
        {
            with((form, g) =>
            {
                loadAi(form);
                // Range n uses the points n either side. Range 1 at point 15 takes points 14 and
                // 16 on the arc, giving 20. Range 10 takes the ends of the straights, giving 25.
                // Range 2 around point 5 lies on a straight, and three points in a line are
                // expected to give 10000.
                foreach (var range in new[] { Tuple.Create(1, 20f, 15), Tuple.Create(10, 25f, 15), Tuple.Create(2, 10000f, 5) })
                {
                    Ui.Find<NumericUpDown>(form, "numRadius").Value = range.Item1;
                    click(form, "butCalcRadius");
                    Assert.Equal(range.Item2, point(form, range.Item3).radius, 2);
                }
            });
        }

        [Fact]
        public void TheSlidersMapTheirValuesOntoTheEngine()
        {
            with((form, g) =>
            {
                tab(form, "tpB_CameraSpline");
                // Slider 0 maps to 0.5, not 0, and 100 maps to 100. The label and
                // cameraSplineSpeedMult show the same text.
                foreach (var speed in new[] { Tuple.Create(0, "0.5"), Tuple.Create(37, "37.31"), Tuple.Create(100, "100") })
                {
                    slide(form, "trackbar_speed", speed.Item1);
                    Ui.Call(form, "trackbar_speed_Scroll", null, EventArgs.Empty);
                    Assert.Equal(speed.Item2 + " m/s", text(form, "lab_speedms"));
                    Assert.Equal(speed.Item2, ((float)Ui.Field(g, "cameraSplineSpeedMult")).ToString());
                }
                slide(form, "track_lookAhead", 12);
                Ui.Call(form, "track_lookAhead_Scroll", null, EventArgs.Empty);
                Assert.Equal("12 m", text(form, "lab_lookahead"));
                Assert.Equal(12f, Ui.Field(g, "cameraSplineLookahead"));
                slide(form, "txtAnimationSpeed", 1500);
                Ui.Call(form, "txtAnimationSpeed_Scroll", null, EventArgs.Empty);
                // The animation slider counts in thousandths, so 1500 gives 1.5.
                Assert.Equal(1.5f, (float)Ui.Field(g, "animationSpeed"), 4);

                // Suspension -10..10 becomes 0..1, steer degrees radians, wheel speed tenths.
                Ui.Pick(data("animations"));
                Ui.Call(form, "button5_Click", null, EventArgs.Empty);
                slide(form, "trSusLF", -10);
                slide(form, "trSusRF", 10);
                slide(form, "trSusLR", 4);
                slide(form, "trSteer", -45);
                slide(form, "trWheelSpeed", 25);
                byte[] animator = block(g, "suspAnimator", 100);
                // Floats 16 to 24 of the animator hold three groups. First come four wheel speeds
                // of 25 tenths, each 2.5. Next comes suspension LF, RF, LR and RR at (value + 10)
                // / 20, so -10, 10, 4 and an untouched 0 give 0, 1, 0.7 and 0.5. Last comes the
                // steer of -45 degrees as -0.7854 radians.
                Assert.Equal(new[] { 2.5f, 2.5f, 2.5f, 2.5f, 0f, 1f, 0.7f, 0.5f, -0.7854f }, Enumerable.Range(16, 9).Select(i => (float)Math.Round(at(animator, i * 4), 4)));
            });
        }
    }
}
