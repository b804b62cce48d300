/*
 * Holds the main editor form's handlers for node tools, AI and camera splines, scene mouse input,
 * cube maps, sun direction and car projects. Most handlers read a form control and pass the value
 * to editor.ksGraphics. butFilter_Click fills lstSelectedNodes with nodes from the scene tree, and
 * the bulk buttons then change only the nodes in that list. Dialogs are opened between
 * formsTopMost(false) and formsTopMost(Settings.Default.CurrentTopMostForm). The car project
 * export handles one LOD per form instance: saveProjectAsKN5 exports
 * Lods[Program.nextLodToRestart], and restartEditor stores the next index in Program's static
 * fields, sets Program.restart and closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using brineRex.Models;
using ksMathCore;
using norveRix;
using brineRex.Forms;
using brineRex.Properties;
using BeldelixSim;

namespace brineRex
{
    public partial class Form1 : GameForm, IMaterialOptionListener
    {
        /// <summary>
        /// Searches the subtree under the selected tree node and replaces lstSelectedNodes with the
        /// matches. A filter without '*' matches any part of a name. "WHEEL*LF" splits into "WHEEL"
        /// and "LF" and matches names that start with the first part and end with the second. If
        /// the filter has more than one '*', only the first part is used, as a prefix. A lone "*"
        /// gives two empty parts, so every node in the subtree matches. If the filter is empty or
        /// no tree node is selected, nothing happens and the current list stays.
        /// </summary>
        private void butFilter_Click(object sender, EventArgs e)
        {
            if (txtFilter.Text != "" && treeView1.SelectedNode != null)
            {
                var selectedNodes = new List<kNode>();

                if (txtFilter.Text.IndexOf("*") == -1)
                {
                    selectNodes(treeView1.SelectedNode.Tag as kNode, selectedNodes, txtFilter.Text);
                }
                else
                {
                    var splitted = txtFilter.Text.Split('*');

                    if (splitted.Count() == 2)
                        selectNodesInterval(treeView1.SelectedNode.Tag as kNode, selectedNodes, splitted[0], splitted[1]);
                    else
                        selectNodesInterval(treeView1.SelectedNode.Tag as kNode, selectedNodes, splitted[0], "");
                }

                // Earlier results are dropped. The new items appear in the depth-first order that
                // the recursion visits them, with each parent before its children.
                lstSelectedNodes.Items.Clear();

                foreach (kNode k in selectedNodes)
                {
                    lstSelectedNodes.Items.Add(k);
                }
            }
        }

        /// <summary>
        /// Walks the kNode hierarchy in pre-order and adds every node whose Name contains text,
        /// compared case-sensitively. A parent is added before it recurses into its children.
        /// </summary>
        private void selectNodes(kNode n, List<kNode> l, string text)
        {
            if (n.Name.IndexOf(text) != -1)
            {
                l.Add(n);
            }

            for (int i = 0; i < n.getChildNodesCount(); i++)
            {
                selectNodes(n.getChildNodeAt(i), l, text);
            }

        }

        /// <summary>
        /// A node matches when its name starts at index 0 with textFront and also ends with
        /// textBack, or textBack is empty. The prefix and suffix may overlap: "AB" matches front
        /// "AB" and back "B".
        /// </summary>
        private void selectNodesInterval(kNode n, List<kNode> l, string textFront, string textBack)
        {
            if (n.Name.IndexOf(textFront) == 0)
            {
                if (n.Name.EndsWith(textBack) || textBack == "")
                {
                    l.Add(n);
                }
            }

            for (int i = 0; i < n.getChildNodesCount(); i++)
            {
                selectNodesInterval(n.getChildNodeAt(i), l, textFront, textBack);
            }

        }

        /// <summary>
        /// Only the list items that are kMesh are changed. Other kNode entries from the filter are
        /// skipped.
        /// </summary>
        private void butCastOff_Click(object sender, EventArgs e)
        {
            foreach (object o in lstSelectedNodes.Items)
            {
                if (o is kMesh)
                {
                    var mesh = o as kMesh;
                    mesh.CastShadow = false;
                }
            }
        }

        /// <summary>
        /// Turns shadow casting back on for the kMesh items in the list and leaves non-mesh nodes
        /// untouched.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {

            foreach (object o in lstSelectedNodes.Items)
            {
                if (o is kMesh)
                {
                    var mesh = o as kMesh;
                    mesh.CastShadow = true;
                }
            }
        }

        /// <summary>
        /// Both text boxes are parsed again for each mesh. If LodIN is not a number, the first mesh
        /// throws before any change. If only LodOUT is bad, the first mesh keeps its new LodIN.
        /// </summary>
        private void butSetLOD_Click(object sender, EventArgs e)
        {

            foreach (object o in lstSelectedNodes.Items)
            {
                if (o is kMesh)
                {
                    var mesh = o as kMesh;
                    mesh.LodIN = int.Parse(txtSetLodIN.Text);
                    mesh.LodOUT = int.Parse(txtSetLodOUT.Text);
                }
            }
        }

        /// <summary>
        /// The foreach casts every item to kNode, and the priority text is parsed for each node.
        /// The materials property grid is then redrawn so it reflects the new values.
        /// </summary>
        private void butSetPriority_Click(object sender, EventArgs e)
        {
            foreach (kNode n in lstSelectedNodes.Items)
                n.Priority = int.Parse(txtSetPriority.Text);

            pgMaterials.Refresh();
        }

        /// <summary>
        /// Sets IsActive on every listed node, meshes and non-meshes alike.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            foreach (object o in lstSelectedNodes.Items)
            {
                var node = o as kNode;
                node.IsActive = true;
            }
        }

        /// <summary>
        /// Deactivates every node in the list. Unlike the mesh-only buttons, this one does not
        /// filter by type.
        /// </summary>
        private void butActiveOff_Click(object sender, EventArgs e)
        {
            foreach (object o in lstSelectedNodes.Items)
            {
                var node = o as kNode;
                node.IsActive = false;
            }
        }

        /// <summary>
        /// Marks the listed meshes as transparent. Non-mesh nodes are skipped.
        /// </summary>
        private void butTransparentOn_Click(object sender, EventArgs e)
        {
            foreach (object o in lstSelectedNodes.Items)
            {
                if (o is kMesh)
                {
                    var mesh = o as kMesh;
                    mesh.IsTransparent = true;
                }
            }
        }

        private void butTransparentOff_Click(object sender, EventArgs e)
        {
            foreach (object o in lstSelectedNodes.Items)
            {
                if (o is kMesh)
                {
                    var mesh = o as kMesh;
                    mesh.IsTransparent = false;
                }
            }
        }

        /// <summary>
        /// Steps the current AI point forward by one and rebinds the waypoint grid to the waypoint
        /// now current. The other three buttons do the same with +10, -1 and -10.
        /// </summary>
        private void butAIForward1_Click(object sender, EventArgs e)
        {
            editor.ksGraphics.moveCurrentAIPoint(1);

            pgWaypoint.SelectedObject = editor.ksGraphics.getCurrentWaypointInfo();
        }

        private void butAIForward2_Click(object sender, EventArgs e)
        {
            editor.ksGraphics.moveCurrentAIPoint(10);
            pgWaypoint.SelectedObject = editor.ksGraphics.getCurrentWaypointInfo();
        }

        private void butAIBack1_Click(object sender, EventArgs e)
        {
            editor.ksGraphics.moveCurrentAIPoint(-1);
            pgWaypoint.SelectedObject = editor.ksGraphics.getCurrentWaypointInfo();
        }

        private void butAIBack2_Click(object sender, EventArgs e)
        {
            editor.ksGraphics.moveCurrentAIPoint(-10);
            pgWaypoint.SelectedObject = editor.ksGraphics.getCurrentWaypointInfo();
        }

        /// <summary>
        /// The numeric control's decimal value is cast to int, which truncates toward zero, e.g.
        /// 12.9 becomes 12.
        /// </summary>
        private void butCalcRadius_Click(object sender, EventArgs e)
        {
            editor.ksGraphics.calculateAIRadius((int)numRadius.Value);
        }

        /// <summary>
        /// The form's top-most state is cleared so the modal dialog is not hidden, then restored
        /// from the saved setting. DefaultExt adds ".ai" when the user types a name without an
        /// extension.
        /// </summary>
        private void saveToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            formsTopMost(false);
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            saveFileDialog1.DefaultExt = "ai";

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                editor.ksGraphics.saveAISpline(saveFileDialog1.FileName);
                MessageBox.Show("AI Spline " + saveFileDialog1.FileName + " saved");
            }

            formsTopMost(Settings.Default.CurrentTopMostForm);
        }

        private void butRenderableOn_Click(object sender, EventArgs e)
        {

            foreach (object o in lstSelectedNodes.Items)
            {
                if (o is kMesh)
                {
                    var mesh = o as kMesh;
                    mesh.IsRenderable = true;
                }
            }
        }

        private void butRenderableOff_Click(object sender, EventArgs e)
        {
            foreach (object o in lstSelectedNodes.Items)
            {
                if (o is kMesh)
                {
                    var mesh = o as kMesh;
                    mesh.IsRenderable = false;
                }
            }
        }

        /// <summary>
        /// The menu item writes through saveDriverBasePos, with ".knh" added to names typed without
        /// an extension.
        /// </summary>
        private void saveHierarchyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formsTopMost(false);
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            saveFileDialog1.DefaultExt = "knh";

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                editor.ksGraphics.saveDriverBasePos(saveFileDialog1.FileName);
                MessageBox.Show("Hierarchy Saved " + saveFileDialog1.FileName + " saved");
            }

            formsTopMost(Settings.Default.CurrentTopMostForm);
        }

        /// <summary>
        /// Uses the shared openFileDialog1 field. The filter set here stays on that dialog for any
        /// later use of it.
        /// </summary>
        private void loadDriverBasePosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formsTopMost(false);
            openFileDialog1.Filter = "Hierarchies (*.ksh)|*.knh";

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                editor.ksGraphics.loadDriverBasePos(openFileDialog1.FileName);
            }

            formsTopMost(Settings.Default.CurrentTopMostForm);
        }

        /// <summary>
        /// The tree view is rebuilt after the reorder so its nodes match the new order in the
        /// scene.
        /// </summary>
        private void butReorder_Click(object sender, EventArgs e)
        {
            editor.ksGraphics.reorderNodes();
            editor.refreshTree(treeView1);
        }

        /// <summary>
        /// Passes the chosen folder path to loadCarAnimations. Nothing happens if the dialog is
        /// cancelled.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            formsTopMost(false);
            FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();

            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                editor.ksGraphics.loadCarAnimations(folderBrowserDialog1.SelectedPath);
            }

            formsTopMost(Settings.Default.CurrentTopMostForm);
        }

        /// <summary>
        /// Each suspension slider value v becomes v / 10 · 0.5 + 0.5. For example, 0 gives 0.5, 10
        /// gives 1.0 and -10 gives 0.0. The steering value is passed as it is, and all five values
        /// are sent on every change.
        /// </summary>
        private void carAnimationSliders_ValueChanged(object sender, EventArgs e)
        {
            editor.ksGraphics.setSuspensionAnimationPosition((trSusLF.Value / 10.0f) * 0.5f + 0.5f, (trSusRF.Value / 10.0f) * 0.5f + 0.5f, (trSusLR.Value / 10.0f) * 0.5f + 0.5f, (trSusRR.Value / 10.0f) * 0.5f + 0.5f, trSteer.Value);
        }

        private void trSteer_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The slider value is scaled by 0.1, so 25 becomes a wheel speed of 2.5.
        /// </summary>
        private void trWheelSpeed_ValueChanged(object sender, EventArgs e)
        {
            editor.ksGraphics.setWheelSpeed(trWheelSpeed.Value * 0.1f);
        }

        /// <summary>
        /// The menu check state is toggled first, and the new state selects axis mode 3 (checked)
        /// or 0 (unchecked).
        /// </summary>
        private void viewAxisMenuItem_Click(object sender, EventArgs e)
        {
            viewAxisMenuItem.Checked = !viewAxisMenuItem.Checked;

            if (viewAxisMenuItem.Checked)
            {
                editor.ksGraphics.setRenderAxisMode(3);
            }
            else
            {
                editor.ksGraphics.setRenderAxisMode(0);
            }
        }

        /// <summary>
        /// Needs a loaded tree and a selected node. It collapses that node's kNode in the scene,
        /// then rebuilds the tree view.
        /// </summary>
        private void collapseButton_Click(object sender, EventArgs e)
        {
            if (treeView1.Nodes.Count > 0 && treeView1.SelectedNode != null)
            {
                var n = treeView1.SelectedNode.Tag as kNode;
                editor.ksGraphics.collapseNode(n);
                editor.refreshTree(treeView1);
            }
        }

        /// <summary>
        /// The stream from OpenFile is only opened and disposed around the load, and
        /// loadCameraSpline is given the file name. An exception from either is caught and shown,
        /// and the label changes only on a valid or invalid result.
        /// </summary>
        private void but_browseSplineFile_Click(object sender, EventArgs e)
        {
            formsTopMost(false);
            Stream myStream = null;
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            openFileDialog1.InitialDirectory = Path.GetDirectoryName(Application.ExecutablePath);
            openFileDialog1.Filter = "Spline Files (*.spl) |*.spl";
            openFileDialog1.FilterIndex = 2;
            openFileDialog1.RestoreDirectory = true;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    if ((myStream = openFileDialog1.OpenFile()) != null)
                    {
                        using (myStream)
                        {
                            bool success = editor.ksGraphics.loadCameraSpline(openFileDialog1.FileName);

                            if (success)
                            {
                                lab_cameraSplineCurrentlySelectedFile.Text = "Valid Spline : " + openFileDialog1.FileName;
                            }
                            else
                            {
                                MessageBox.Show("Error: Invalid Spline.");
                                lab_cameraSplineCurrentlySelectedFile.Text = "Invalid Spline specified";
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: Could not read file from disk. Original error: " + ex.Message);
                }
            }

            formsTopMost(Settings.Default.CurrentTopMostForm);
        }

        /// <summary>
        /// The slider fraction Value / Maximum maps to 0.5 to 100 and is truncated to two decimals.
        /// For example, 1 of 100 gives 0.5 + 0.01 · 99.5 = 1.495, then 149.5 truncated to 149 gives
        /// 1.49, and 50 of 100 gives 50.25. trackbar_speed_Scroll uses the same formula and must
        /// stay in step with it. The look-ahead slider value is passed unscaled.
        /// </summary>
        private void but_playSpline_Click(object sender, EventArgs e)
        {
            float currentValue = trackbar_speed.Value;
            float maxValue = trackbar_speed.Maximum;
            float scaleBetween01 = currentValue / maxValue;
            float scaleBetween = 0.5f + scaleBetween01 * 99.5f;
            float scaleBetween2 = (float)(Math.Truncate(100f * scaleBetween) / 100.0);

            float lookAhead = track_lookAhead.Value;

            editor.ksGraphics.playCameraSpline(scaleBetween2, lookAhead);
        }

        private void but_stopSpline_Click(object sender, EventArgs e)
        {
            editor.ksGraphics.stopCameraSpline();
        }

        private void but_pauseSpline_Click(object sender, EventArgs e)
        {
            editor.ksGraphics.pauseCameraSpline();
        }

        /// <summary>
        /// Recomputes the same 0.5 to 100 speed as the play button. It shows the speed in the label
        /// and applies it as a multiplier to the spline being played.
        /// </summary>
        private void trackbar_speed_Scroll(object sender, EventArgs e)
        {
            float currentValue = trackbar_speed.Value;
            float maxValue = trackbar_speed.Maximum;
            float scaleBetween01 = currentValue / maxValue;
            float scaleBetween = 0.5f + scaleBetween01 * 99.5f;
            float scaleBetween2 = (float)(Math.Truncate(100f * scaleBetween) / 100.0);

            lab_speedms.Text = scaleBetween2.ToString() + " m/s";

            editor.ksGraphics.setCameraSplineSpeedMult(scaleBetween2);
        }

        /// <summary>
        /// The slider value is used directly as the look-ahead, labelled in metres.
        /// </summary>
        private void track_lookAhead_Scroll(object sender, EventArgs e)
        {
            float currentValue = track_lookAhead.Value;
            editor.ksGraphics.setCameraSplineLookahead(currentValue);
            lab_lookahead.Text = currentValue.ToString() + " m";
        }

        /// <summary>
        /// Sends the position as a fraction of the track bar, e.g. 25 of 100 gives 0.25.
        /// </summary>
        private void tb_splinePosition_Scroll(object sender, EventArgs e)
        {
            float currentValue = tb_splinePosition.Value;
            float maxValue = tb_splinePosition.Maximum;
            float scaleBetween01 = currentValue / maxValue;

            editor.ksGraphics.setCurrentCameraSplinePosition(scaleBetween01);
        }

        /// <summary>
        /// Applies the same fraction on mouse press, so the camera follows the thumb's current
        /// position before any scroll event.
        /// </summary>
        private void tb_cameraSplinePositionMouseDown(object sender, MouseEventArgs e)
        {
            float currentValue = tb_splinePosition.Value;
            float maxValue = tb_splinePosition.Maximum;
            float scaleBetween01 = currentValue / maxValue;

            editor.ksGraphics.setCurrentCameraSplinePosition(scaleBetween01);
	    }

        /// <summary>
        /// Focusing the panel sends keyboard input to the scene. controlsActive is true only while
        /// the pointer is over the panel.
        /// </summary>
        private void panScene_MouseEnter(object sender, EventArgs e)
        {
            panScene.Focus();
            controlsActive = true;
        }

        private void panScene_MouseLeave(object sender, EventArgs e)
        {
            controlsActive = false;
        }

        /// <summary>
        /// Only a right click picks. The click point and panel size go to pickMesh, and a hit mesh
        /// becomes the selected node. The waypoint grid is refreshed only when a spline is loaded.
        /// </summary>
        private void panScene_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                kMesh m = editor.ksGraphics.pickMesh(e.X, e.Y, panScene.Width, panScene.Height);

                if (m != null)
                {
                    selectNode(m);

                    if (editor.ksGraphics.isSplineLoaded())
                    {
                        pgWaypoint.SelectedObject = editor.ksGraphics.getCurrentWaypointInfo();
                    }
                }
            }
        }

        /// <summary>
        /// The help page path is relative to the working directory, e.g. shader "X" gives
        /// system/shaders/html/X/X.html. If that file does not exist, nothing is shown. If no
        /// shader is chosen, a message is shown instead.
        /// </summary>
        private void shaderHelpButton_Click(object sender, EventArgs e)
        {

            if (cmbShader.Text != "")
            {
                var htmlfilename = "system/shaders/html/" + cmbShader.Text + "/" + cmbShader.Text + ".html";

                if (File.Exists(htmlfilename))
                {
                    HelpForm f = new HelpForm(htmlfilename);
                    f.Show();
                    f.TopMost = true;
                }
            }
            else
            {
                MessageBox.Show("No shaders selected");
            }
        }

        /// <summary>
        /// Camera vectors are updated on every mouse press over the scene, whatever the button.
        /// </summary>
        private void panScene_MouseDown(object sender, MouseEventArgs e)
        {
            updateCameraVectors();
        }

        private void trSunHeight_Scroll(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Refuses to run while the tree is empty. The selected node's text names the model the
        /// persistence file is applied to. On success, the returned key is shown in numDLC_Key.
        /// </summary>
        private void loadPersistenceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formsTopMost(false);

            if (treeView1.GetNodeCount(true) == 0)
            {
                MessageBox.Show("Load a .FBX model first");
                formsTopMost(Settings.Default.CurrentTopMostForm);
                return;
            }

            oFileDialogPersistence.Filter = "ini Files (.ini)|*.ini";

            if (oFileDialogPersistence.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    string filename = oFileDialogPersistence.FileName;
                    // SelectedNode can be null here. The resulting exception is caught below and
                    // reported as a missing model selection; any other error is shown as it is.
                    string nodeName = treeView1.SelectedNode.Text;
                    uint DLCKey = 0;

                    if (editor.loadPersistence(filename, nodeName, out DLCKey))
                    {
                        numDLC_Key.Value = DLCKey;
                    }
                    else
                    {
                        MessageBox.Show("Persistence load failed, check if you selected the right node in the TreeView");
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(treeView1.SelectedNode == null ? "You must select a model in the TreeView first" : ex.Message);
                }
            }

            formsTopMost(Settings.Default.CurrentTopMostForm);
        }

        /// <summary>
        /// Rebuilds the cube map list from the first top-level tree node named SCENE_ROOT. The list
        /// holds that node and its direct children only. Without such a node, the list is left
        /// empty.
        /// </summary>
        private void btnCubeMapListRefresh_Click(object sender, EventArgs e)
        {
            clbCubeMap.Items.Clear();

            var rootNodes = treeView1.Nodes.Cast<TreeNode>().Where(r => r.Text == "SCENE_ROOT").ToArray();

            if (rootNodes.Count() > 0)
            {
                var rootNode = rootNodes[0];

                clbCubeMap.Items.Add(rootNode.Text);

                for (int i = 0; i < rootNode.Nodes.Count; i++)
                {
                    clbCubeMap.Items.Add(rootNode.Nodes[i].Text);
                }
            }
        }

        /// <summary>
        /// The renderer is cleared first. Then only the first checked entry is added, and the
        /// ItemCheck handler keeps at most one checked.
        /// </summary>
        private void refreshCubeMapRenderer_Click(object sender, EventArgs e)
        {
            editor.ksGraphics.clearCubeMapRenderer();

            if (clbCubeMap.CheckedItems.Count > 0)
                editor.ksGraphics.addCubeMapNode(clbCubeMap.CheckedItems[0].ToString());
        }

        /// <summary>
        /// ItemCheck fires before the new state applies. Checking one item unchecks all the others,
        /// so the list acts as a single choice. The nested ItemCheck events those calls raise carry
        /// Unchecked and do nothing.
        /// </summary>
        private void clbCubeMap_ItemCheckedChanged(object sender, ItemCheckEventArgs e)
        {
            if (e.NewValue == CheckState.Checked)
            {
                for (int i = 0; i < clbCubeMap.Items.Count; i++)
                {
                    if (e.Index != i)
                        clbCubeMap.SetItemChecked(i, false);
                }
            }
        }

        /// <summary>
        /// Both sun sliders send both angles, offset by -90 and -180. For example, zenith 90 and
        /// azimuth 180 give 0 and 0.
        /// </summary>
        private void tb_zenithAngle_Scroll(object sender, EventArgs e)
        {
            editor.ksGraphics.setSunDirection(tb_zenithAngle.Value - 90.0f, tb_azimuthAngle.Value - 180.0f);
        }

        private void tb_azimuthAngle_Scroll(object sender, EventArgs e)
        {
            editor.ksGraphics.setSunDirection(tb_zenithAngle.Value - 90.0f, tb_azimuthAngle.Value - 180.0f);
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs on mouse down, before the box toggles, so !Checked is the state the box is about to
        /// take. The next three handlers use the same pattern.
        /// </summary>
        private void cbSplineLeft_MouseDown(object sender, MouseEventArgs e)
        {
            editor.ksGraphics.showSideSpline(0, !cbSplineLeft.Checked);
        }

        private void cbSplineRight_MouseDown(object sender, MouseEventArgs e)
        {
            editor.ksGraphics.showSideSpline(1, !cbSplineRight.Checked);
        }

        private void cbCamber_MouseDown(object sender, MouseEventArgs e)
        {
            editor.ksGraphics.showCamberOnSpline(!cbCamber.Checked);
        }

        private void cbUnlockSplineEditClicked(object sender, MouseEventArgs e)
        {
            editor.ksGraphics.allowSplineEdit(!cbAllowSplineEdit.Checked);
        }

        private void butRefreshSplines_Click(object sender, EventArgs e)
        {
            editor.ksGraphics.refreshSplines();
        }

        /// <summary>
        /// The sample value comes from numSampler. The label then shows the point count after
        /// resampling.
        /// </summary>
        private void btResample_Click(object sender, EventArgs e)
        {
            editor.ksGraphics.resampleSpline((float)numSampler.Value);
            lblNumberOfSamples.Text = editor.ksGraphics.getSplinePointsCount().ToString();
        }

        private void cbShowInterpolation_MouseDown(object sender, MouseEventArgs e)
        {
            editor.ksGraphics.setShowInterpolation(!cbShowInterpolation.Checked);
        }

        /// <summary>
        /// isEditingSpline picks which call this button makes. The first click starts editing and
        /// relabels the button. The next click finishes editing and restores the label.
        /// </summary>
        private void btEditSpline_Click(object sender, EventArgs e)
        {
            if (isEditingSpline)
            {
                btEditSpline.Text = "edit spline";
                isEditingSpline = false;
                editor.ksGraphics.finishEditingSpline();
            }
            else
            {
                editor.ksGraphics.startEditingSpline();
                isEditingSpline = true;
                btEditSpline.Text = "finish editing";
            }
        }

        /// <summary>
        /// Cancels editing and clears the flag, so the next btEditSpline click starts a new edit.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            isEditingSpline = false;
            editor.ksGraphics.cancelEditingSpline();
        }

        /// <summary>
        /// Sends the edited waypoint, a 0 argument and the object from the add grid to
        /// setWaypointInfo. It then rebinds the grid to the current waypoint.
        /// </summary>
        private void btCommitWaypointInfo_Click(object sender, EventArgs e)
        {
            var waypoint = pgWaypoint.SelectedObject as ksWaypoinInfo;
            var waypointToAdd = pgWaypointAdd.SelectedObject as ksWaypoinInfo;

            editor.ksGraphics.setWaypointInfo(waypoint, 0, waypointToAdd);

            pgWaypoint.SelectedObject = editor.ksGraphics.getCurrentWaypointInfo();
        }

        private void btResetToDefault_Click(object sender, EventArgs e)
        {
            editor.ksGraphics.setSplineCurrentIndicesToDefault();
        }

        private void btInvertCamber_Click(object sender, EventArgs e)
        {
            editor.ksGraphics.invertCamberOnSplineSelectedIndices();
        }

        private void carExperimentalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show("NOT SUPPORTED");
        }

        /// <summary>
        /// Acts only when the selected material tree node holds a kMaterial. It sets IS_TRANSPARENT
        /// to 1.0 on meshes through that material.
        /// </summary>
        private void butMatTransON_Click(object sender, EventArgs e)
        {
            if (trMaterials.SelectedNode != null)
            {
                if (trMaterials.SelectedNode.Tag is kMaterial)
                    editor.ksGraphics.setMeshPropertyByMaterial(trMaterials.SelectedNode.Tag as kMaterial, kMeshProperty.IS_TRANSPARENT, 1.0f);
            }
        }

        /// <summary>
        /// Same check as the ON button, but writes 0.0 to IS_TRANSPARENT.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            if (trMaterials.SelectedNode != null)
            {
                if (trMaterials.SelectedNode.Tag is kMaterial)
                    editor.ksGraphics.setMeshPropertyByMaterial(trMaterials.SelectedNode.Tag as kMaterial, kMeshProperty.IS_TRANSPARENT, 0.0f);
            }
        }

        /// <summary>
        /// Passes a null material with IS_TRANSPARENT 0.0. How null is applied is decided inside
        /// setMeshPropertyByMaterial.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            editor.ksGraphics.setMeshPropertyByMaterial(null, kMeshProperty.IS_TRANSPARENT, 0.0f);
        }

        private void pgWaypoint_SelectedObjectsChanged(object sender, EventArgs e)
        {
            evalProjSpeed();
        }

        /// <summary>
        /// The projected speed from evalProjSpeed is truncated toward zero by the int cast before
        /// it is shown.
        /// </summary>
        private void evalProjSpeed()
        {
            var waypoint = pgWaypoint.SelectedObject as ksWaypoinInfo;
            float grip;
            // Camber is converted from degrees to radians. With no waypoint in the grid, or a grip
            // text that is no number, no projected speed is shown.
            if (waypoint != null && float.TryParse(txtCarGrip.Text, out grip))
                labProjSpeed.Text = ((int)editor.ksGraphics.evalProjSpeed(waypoint.radius, grip, MathHelper.ToRadians(waypoint.camber))).ToString();
            else
                labProjSpeed.Text = String.Empty;
        }

        /// <summary>
        /// After the dialog closes, mouse steps, camera precision and camera speed are applied
        /// again only if an editor exists. The background colour is always refreshed.
        /// </summary>
        private void editorDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formsTopMost(false);
            var form = new brineRex.Forms.EditorData( cmbWeather.Items, cmbPPfx.Items);
            form.ShowDialog();

            if (editor != null)
            {
                editor.setMouseSpeedSteps();
                editor.setCameraPrecision();
                editor.setCameraSpeed();
            }
            formsTopMost(Settings.Default.CurrentTopMostForm);
            changeBackGroundColor();
        }

        /// <summary>
        /// CarProjectForm takes carProjectModel by ref, so it can replace the field's object. The
        /// menu is rebuilt from whatever the field holds afterwards.
        /// </summary>
        private void editProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formsTopMost(false);
            var form = new brineRex.Forms.CarProjectForm(ref carProjectModel);
            form.ShowDialog();
            refreshProjectMenu();
            formsTopMost(Settings.Default.CurrentTopMostForm);
        }

        /// <summary>
        /// Replaces the current project with one read from filename and updates its menus. With
        /// saveRecent, the file moves to the front of the recent list without duplicates. For
        /// example, [B, A] becomes [A, B] when A is opened.
        /// </summary>
        private void openCarProject(string filename, bool saveRecent)
        {
            carProjectModel = new CarProjectModel();
            carProjectModel.read(filename);
            refreshProjectMenu();

            if (saveRecent)
            {
                int previousIndex = Settings.Default.OpenProject.IndexOf(filename);

                if (previousIndex != -1)
                    Settings.Default.OpenProject.RemoveAt(previousIndex);

                Settings.Default.OpenProject.Insert(0, filename);
                loadRecentMenu(true, false, false);
            }

            saveProjectAsKN5ToolStripMenuItem.Visible = true;
            textureReviewToolStripMenuItem.Visible = true;
        }

        /// <summary>
        /// Sets the window title from the project name, then hides the four LOD load items before
        /// showing the ones that apply.
        /// </summary>
        private void refreshProjectMenu()
        {
            if (carProjectModel != null)
            {
                Text = $"brineRex - {carProjectModel.Name} Project ";
                loadLod1ToolStripMenuItem.Visible = loadLod2ToolStripMenuItem.Visible = loadLod3ToolStripMenuItem.Visible = loadLod4ToolStripMenuItem.Visible = false;

                if (carProjectModel.Lods.Count > 0)
                {
                    // Menu item i loads Lods[i-1], so i advances for every LOD and only the items
                    // of LODs that have an FBX name are shown. Items of a project opened before
                    // are hidden above, and LODs past the fourth get no menu item.
                    int i = 1;
                    foreach (var lod in carProjectModel.Lods)
                    {
                        if (!String.IsNullOrWhiteSpace(lod.FBXName))
                        {
                            switch (i)
                            {
                                case 1: loadLod1ToolStripMenuItem.Visible = true; break;
                                case 2: loadLod2ToolStripMenuItem.Visible = true; break;
                                case 3: loadLod3ToolStripMenuItem.Visible = true; break;
                                case 4: loadLod4ToolStripMenuItem.Visible = true; break;
                            }
                        }

                        i++;
                    }
                }
            }
        }

        /// <summary>
        /// The dialog starts in us.FBX_Folder and shows only project files. Any result other than
        /// Cancel opens the chosen file and records it in the recent list.
        /// </summary>
        private void openProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formsTopMost(false);
            var dialog = new OpenFileDialog();
            dialog.DefaultExt = CarProjectModel.CPROJ_EXT;
            dialog.Filter = $"Car Project Files ({CarProjectModel.CPROJ_EXT})|*.{CarProjectModel.CPROJ_EXT}";
            dialog.Multiselect = false;
            dialog.InitialDirectory = us.FBX_Folder;

            var result = dialog.ShowDialog();

            if (result != DialogResult.Cancel)
            {
                if (dialog.CheckFileExists)
                {
                    openCarProject(dialog.FileName, true);
                }
            }
            formsTopMost(Settings.Default.CurrentTopMostForm);
        }

        /// <summary>
        /// Refuses to run while any node is in the tree, since the export creates its own Editor
        /// and loads each LOD's FBX. Without an existing Kn5OutputPath, it shows a message and
        /// exports nothing. Otherwise it starts at LOD index 0.
        /// </summary>
        private void saveProjectAsKN5ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formsTopMost(false);

            if (treeView1.Nodes.Count > 0)
            {
                MessageBox.Show(this, "Can't run this function. Some FBX are open in the editor.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                formsTopMost(Settings.Default.CurrentTopMostForm);
                return;
            }

            string folder = String.Empty;

            if (carProjectModel != null && !String.IsNullOrWhiteSpace(carProjectModel.Kn5OutputPath) && Directory.Exists(carProjectModel.Kn5OutputPath))
                folder = carProjectModel.Kn5OutputPath;


            if (String.IsNullOrWhiteSpace(folder))
            {
                MessageBox.Show("Add Path to Project");
            }

            if (!String.IsNullOrEmpty(folder) && Directory.Exists(folder))
            {
                Program.nextLodToRestart = 0;
                saveProjectAsKN5(folder);
            }

            formsTopMost(Settings.Default.CurrentTopMostForm);
        }

        /// <summary>
        /// Exports the single LOD at Program.nextLodToRestart, then restarts the form with the next
        /// index or with -1 after the last. The warning scan numbers LODs from 1 in its message.
        /// Its break ends only the scan, and the export below still runs.
        /// </summary>
        public void saveProjectAsKN5(string folder)
        {
            formsTopMost(false);
            uint numMaterials = 0;

            if (carProjectModel != null)
            {
                int ind = 0;
                bool noWarnings = true;
                foreach (var lod in carProjectModel.Lods)
                {
                    ind++;
                    if (lod.Warning)
                    {
                        noWarnings = false;

                        // The warning message and the early stop fire when the export starts, from
                        // the menu (index 0). A relaunch for a later LOD only clears noWarnings,
                        // which skips the persistence step below but still exports the KN5.
                        if (Program.nextLodToRestart <= 0)
                        {
                            StringBuilder sb = new StringBuilder();
                            sb.AppendLine($"Can't save persistences, as Lod #{ind} has a warning.");
                            sb.AppendLine($"Notes says:");
                            sb.AppendLine(lod.Notes.Replace("||", "\r\n"));
                            MessageBox.Show(this, sb.ToString(), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                            break;
                        }
                    }
                }

                // The progress window is shown before the work starts. DoEvents lets it paint
                // while the UI thread stays busy with the export.
                formProgress = new FormProgress();
                formProgress.Show();
                formProgress.setMinMax(0, 100);
                Application.DoEvents();

                float totalProgress = 1f, currentProgress = 0f;
                // lodNumber is the 1-based label of the LOD being exported, and it is also the
                // 0-based index of the next LOD.
                var lodNumber = Program.nextLodToRestart + 1;

                StringBuilder sbb = new StringBuilder();
                {
                    // Only the LOD at the restart index is handled. If its FBX or KN5 name is
                    // blank, it is skipped and the restart logic below still moves on.
                    Models.CarProjectModel.Lod lod = carProjectModel.Lods[Program.nextLodToRestart];
                    if (!String.IsNullOrWhiteSpace(lod.FBXName) && !String.IsNullOrWhiteSpace(lod.KN5Name))
                    {
                        currentProgress += totalProgress / 2f;
                        onImportProgress(currentProgress, $"Loading LOD #{lodNumber} FBX");
                        Application.DoEvents();

                        // A new Editor bound to the scene panel replaces any earlier one for this
                        // LOD.
                        editor = new Editor(panScene.Handle, this);

                        // The FBX name is resolved against the folder of the project file.
                        editor.loadFBX(Path.Combine(Path.GetDirectoryName(carProjectModel.ProjectPathFilename), lod.FBXName), out numMaterials);

                        editor.refreshTree(treeView1);
                        editor.refreshMaterialList(trMaterials);
                        selectFirstFBX();

                        // Later LODs reuse the persistence file of the first LOD, e.g. "car.fbx"
                        // gives "car.fbx.ini". This step is skipped when any LOD has a warning.
                        // loadPersistence's out value overwrites numMaterials before
                        // savePersistance receives it.
                        if (noWarnings && (lodNumber != 1))
                        {
                            string path_FBX_ini = Path.Combine(Path.GetDirectoryName(carProjectModel.ProjectPathFilename), carProjectModel.Lods[0].FBXName + ".ini");
                            editor.loadPersistence(path_FBX_ini, treeView1.SelectedNode.Text, out numMaterials);
                            sbb.AppendLine($"Lod #{lodNumber} {savePersistance(0, numMaterials)}");
                            // Writes a signature with the user name to the model file name plus
                            // ".ini".
                            SignatureModel.write(us.UserName, editor.ksGraphics.getModelFilename(0) + ".ini");
                        }

                        currentProgress += totalProgress / 2f;
                        onImportProgress(currentProgress, $"Saving LOD #{lodNumber} KN5");
                        Application.DoEvents();

                        // The KN5 is written to the output folder under the LOD's KN5 name.
                        // Textures are included unless the LOD is marked NoTexture.
                        saveCarToKN5(Path.Combine(folder, lod.KN5Name), false, !lod.NoTexture, lod.Experimental);

                        sbb.AppendLine($"Lod #{lodNumber} Kn5 saved");
                    }
                }


                formProgress.Close();
                formProgress = null;

                // With 3 LODs, index 0 gives lodNumber 1 and a restart for index 1. Index 2 gives
                // lodNumber 3, which is at least 3, so the completion message is shown and the
                // restart gets -1.
                if (lodNumber >= carProjectModel.Lods.Count)
                {
                    MessageBox.Show(this, "KN5 saved!", "Completed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    restartEditor(Projects.Car, -1);
                }
                else
                {
                    restartEditor(Projects.Car, lodNumber);
                }
            }

            formsTopMost(Settings.Default.CurrentTopMostForm);
        }

        /// <summary>
        /// Program's restart fields are cleared first. They are filled only when a project is open,
        /// so a restart without a project starts with no file and project type Empty. Closing the
        /// form with Program.restart set leaves the relaunch to Program.
        /// </summary>
        private void restartEditor(Projects proj, int nextLodToLoad)
        {
            Program.filename = String.Empty;
            Program.proj = Projects.Empty;

            if (carProjectModel != null)
            {
                Program.filename = carProjectModel.ProjectPathFilename;
                Program.proj = proj;
                Program.nextLodToRestart = nextLodToLoad;
            }
            Program.restart = true;
            Close();
            editor = null;

        }

        /// <summary>
        /// Loads the first LOD's FBX from the project folder. The LOD 2 and LOD 3 items do the same
        /// with Lods[1] and Lods[2].
        /// </summary>
        private void loadLod1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (carProjectModel != null)
                loadFBXFile(Path.Combine(Path.GetDirectoryName(carProjectModel.ProjectPathFilename), carProjectModel.Lods[0].FBXName), false);
        }

        private void loadLod2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (carProjectModel != null)
                loadFBXFile(Path.Combine(Path.GetDirectoryName(carProjectModel.ProjectPathFilename), carProjectModel.Lods[1].FBXName), false);
        }

        private void loadLod3ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (carProjectModel != null)
                loadFBXFile(Path.Combine(Path.GetDirectoryName(carProjectModel.ProjectPathFilename), carProjectModel.Lods[2].FBXName), false);
        }
    }
}
