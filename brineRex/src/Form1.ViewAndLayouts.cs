/*
 * Handles the editor main window's view and layout actions: toolbar buttons that send function
 * keys to the render view, sun-heading rotation with shortcuts, scene-tree search, moving the
 * scene, materials and tools panels into their own windows, and saving or loading numbered
 * layouts. Scene search shares foundNodes and lastSearchedNodeIndex. Any change to the search
 * text, the type filters or the case toggle sets foundNodes to null, so the next Prev or Next
 * press rebuilds the match list from the tree root. Switching layout closes the detached windows,
 * stores the chosen index in settings, loads that layout and reopens the windows it marks as free.
 * Dashboard-script choices load a matching user control whose gauge edits reach the renderer
 * through the public change methods.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;

using System.IO.Compression;

using BeldelixSim;

using norveRix;

using brineRex.Models;

namespace brineRex {
    public partial class Form1 : GameForm, IMaterialOptionListener
    {
        /// <summary>
        /// Uses the fourth LOD entry (index 3). Its FBX name is resolved against the folder that
        /// holds the project file, so the project path must include a directory part.
        /// </summary>
        private void loadLod4ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (carProjectModel != null) {
                loadFBXFile(Path.Combine(Path.GetDirectoryName(carProjectModel.ProjectPathFilename), carProjectModel.Lods[3].FBXName), false);
            }
        }

        private void restartEditorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            restartEditor(Projects.Empty, -1);
        }
        /// <summary>
        /// SendKeys.Send posts F1 without waiting, and it goes to whichever control has focus.
        /// Nothing is sent while the scene tree has no nodes.
        /// </summary>
        private void btnBlurred_Click(object sender, EventArgs e)
        {
            if (treeView1.Nodes.Count==0)
                return;
            SendKeys.Send("{F1}");
        }

        private void btnCockpitHr_Click(object sender, EventArgs e)
        {
            if (treeView1.Nodes.Count == 0)
                return;            
            SendKeys.Send("{F3}");
        }

        /// <summary>
        /// The F4 key is sent, and handled before the state is read, to toggle the damage view.
        /// The glass state read back from the renderer then decides whether every material's
        /// damageZones variable gets 1 or 0 in all four components.
        /// </summary>
        private void btnDamage_Click(object sender, EventArgs e)
        {
            if (treeView1.Nodes.Count == 0)
                return;                        
            SendKeys.SendWait("{F4}");
            areGlassesBrokenShowed = editor.ksGraphics.areGlassesBrokenShowed();
            float value = areGlassesBrokenShowed ? 1.0f : 0.0f;

            MaterialList targetMaterialList = getMaterialList();
            foreach (kMaterial mat in targetMaterialList.materials)
            {
                // Walks every variable of every material by index, so every variable named
                // damageZones is set, not only the first one found.
                for (int j = 0; j < mat.getVarsCount(); j++)
                {
                    kMaterialVar mv = mat.getVar(j);
                    if (mv.getName() == "damageZones")
                        mv.setValue(value, value, value, value);
                }
            }
        }

        private void btnSunW_Click(object sender, EventArgs e)
        {
            // The cast needs the property grid to hold a kLightSettings. With nothing selected,
            // the member access throws a NullReferenceException.
            float angle = ((kLightSettings)pgIllumination.SelectedObject).SunHeadingAngle;
            angle += -45;
            // Subtracting 45 and wrapping negatives keeps the heading in range: 30 becomes -15,
            // then 345. A start of 45 gives exactly 0, which is kept.
            if (angle < 0)
                angle = 360.0f + angle;
            ((kLightSettings)pgIllumination.SelectedObject).SunHeadingAngle = angle;
            // The grid has to be refreshed to show the new heading, because it was changed through
            // the object and not through the grid.
            pgIllumination.Refresh();
        }

        private void btnSunE_Click(object sender, EventArgs e)
        {
            float angle = ((kLightSettings)pgIllumination.SelectedObject).SunHeadingAngle;
            angle += 45;
            // Only values above 360 wrap: 330 becomes 375, then 15. A start of 315 gives exactly
            // 360, which is kept as it is.
            if (angle > 360.0f)
                angle -= 360.0f;
            ((kLightSettings)pgIllumination.SelectedObject).SunHeadingAngle = angle;
            pgIllumination.Refresh();
        }
        /// <summary>
        /// ProcessCmdKey runs before the focused control sees the key, so Ctrl+W, Ctrl+E and Ctrl+G
        /// work anywhere in the form. Returning true consumes those keys. Any other key goes on to
        /// the base handler.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.W | Keys.Control:
                    btnSunW_Click(null, null);
                    return true;
                case Keys.E | Keys.Control:
                    btnSunE_Click(null, null);
                    return true;
                case Keys.G | Keys.Control:
                    btnShowGrid_Click(null, null);
                    return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
        private void btnShowGrid_Click(object sender, EventArgs e)
        {
            // Toggles the grid by reading the renderer's current visibility and writing back the
            // opposite.
            editor.ksGraphics.setGridVisibility(!editor.ksGraphics.getGridVisibility());
        }

        /// <summary>
        /// Walks the tree depth-first, parent before children. A node is added when its kNode name
        /// matches the search text and its image index matches a type filter whose PictureBox is
        /// switched on (FixedSingle border). Children are always searched, even under a node that
        /// did not match. Every node's Tag must be a kNode, or the cast throws. An empty search
        /// text matches every name, because Contains and IndexOf both accept an empty string, so
        /// the enabled type filters alone then decide.
        /// </summary>
        private void searchNodes(TreeNode node)
        {
            kNode knode = (kNode)node.Tag;

            // The label's border decides the comparison: FixedSingle means ordinal case-sensitive,
            // otherwise case is ignored.
            bool nameMatches = false;
            if (lblSearchCS.BorderStyle == BorderStyle.FixedSingle)
                nameMatches = knode.Name.Contains(txtSceneSearch.Text);
            else
                nameMatches = knode.Name.IndexOf(txtSceneSearch.Text, StringComparison.OrdinalIgnoreCase) >= 0;

            if (nameMatches)
            {
                if (picNull.BorderStyle == BorderStyle.FixedSingle && node.ImageIndex == NULL_NODE)
                {
                    foundNodes.Add(node);
                }
                if (picMeshParent.BorderStyle == BorderStyle.FixedSingle && node.ImageIndex == MESH_PARENT)
                {
                    foundNodes.Add(node);
                }
                if (picMesh.BorderStyle == BorderStyle.FixedSingle && node.ImageIndex == MESH_NODE)
                {
                    foundNodes.Add(node);
                }
                if (picSMeshParent.BorderStyle == BorderStyle.FixedSingle && node.ImageIndex == SKINNED_MESH_PARENT)
                {
                    foundNodes.Add(node);
                }
                if (picSMesh.BorderStyle == BorderStyle.FixedSingle && node.ImageIndex == SKINNED_MESH_NODE)
                {
                    foundNodes.Add(node);
                }
            }

            foreach (TreeNode n in node.Nodes)
                searchNodes(n);
        }


        /// <summary>
        /// The first press after a reset builds the list and selects match 0, the first match, not
        /// the last. Later presses step back and wrap from 0 to Count-1: with 3 matches the order
        /// is 0, 2, 1, 0.
        /// </summary>
        private void btnSearchPrev_Click(object sender, EventArgs e)
        {
            if (treeView1.Nodes.Count > 0)
            {
                if (foundNodes == null)
                {
                    lastSearchedNodeIndex = 0;
                    foundNodes = new List<TreeNode>();
                    searchNodes(treeView1.Nodes[0]);
                }
                else
                {
                    lastSearchedNodeIndex--;
                    if (lastSearchedNodeIndex < 0)
                        lastSearchedNodeIndex = foundNodes.Count - 1;
                }

                // With no matches the index can become -1 after the wrap, so this count check is
                // what stops the indexing.
                if (foundNodes.Count > 0)
                {
                    treeView1.SelectedNode = foundNodes[lastSearchedNodeIndex];
                }
            }
        }

        /// <summary>
        /// Mirrors the previous-match button. The first press selects match 0, and later presses go
        /// forward and wrap past the end: with 3 matches the order is 0, 1, 2, 0.
        /// </summary>
        private void btnSearchNext_Click(object sender, EventArgs e)
        {
            if (treeView1.Nodes.Count > 0)
            {
                if (foundNodes == null)
                {
                    lastSearchedNodeIndex = 0;
                    foundNodes = new List<TreeNode>();
                    searchNodes(treeView1.Nodes[0]);
                }
                else
                {
                    lastSearchedNodeIndex++;
                    if (lastSearchedNodeIndex >= foundNodes.Count)
                        lastSearchedNodeIndex = 0;
                }
                if (foundNodes.Count > 0)
                {
                    treeView1.SelectedNode = foundNodes[lastSearchedNodeIndex];
                }
            }
        }

        /// <summary>
        /// Turns a node-type filter on or off. searchNodes treats a FixedSingle border as on.
        /// Dropping foundNodes makes the next search use the new filter set.
        /// </summary>
        private void pic_Click(object sender, EventArgs e)
        {
            foundNodes = null;
            PictureBox pic = (PictureBox)sender;
            if (pic.BorderStyle == BorderStyle.None)
                pic.BorderStyle = BorderStyle.FixedSingle;
            else
                pic.BorderStyle = BorderStyle.None;
        }
        private void txtSceneSearch_TextChanged(object sender, EventArgs e)
        {
            foundNodes = null;
        }

        /// <summary>
        /// Calls the change handler directly so the results are dropped even if setting Text raised
        /// no change event.
        /// </summary>
        private void btnSearchClear_Click(object sender, EventArgs e)
        {
            txtSceneSearch.Text = string.Empty;
            txtSceneSearch_TextChanged(null, null);
        }

        /// <summary>
        /// Toggles case-sensitive search. A FixedSingle border means case-sensitive in searchNodes,
        /// and the green back colour shows that state to the user.
        /// </summary>
        private void lblSearchCS_Click(object sender, EventArgs e)
        {
            foundNodes = null;
            Label lbl = (Label)sender;
            if (lbl.BorderStyle == BorderStyle.None)
            {
                lbl.BorderStyle = BorderStyle.FixedSingle;
                lbl.BackColor = Color.LightGreen;
            }
            else
            {
                lbl.BorderStyle = BorderStyle.None;
                lbl.BackColor = Color.Transparent;
            }
        }
        /// <summary>
        /// Clears TopMost on the detached windows so the modal report is not covered by them, and
        /// restores the saved preference once the dialog closes.
        /// </summary>
        private void textureReviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            formsTopMost(false);
            Forms.TextureReport frm = null;
            // The material tree is refreshed first, because the report reads the children of its
            // second root node (Nodes[1]).
            editor.refreshMaterialList(trMaterials);
            if (carProjectModel != null)
            {
                frm = new Forms.TextureReport(trMaterials.Nodes[1].Nodes, carProjectModel);
            }
            // Only one branch can build the report, since they test carProjectModel in opposite
            // ways. Without a project, the report gets the model file of the model behind the
            // selected scene node.
            if (trMaterials.Nodes.Count > 0 && carProjectModel == null)
            {
                frm = new Forms.TextureReport(trMaterials.Nodes[1].Nodes,
                    editor.ksGraphics.getModelFilename(getModelIndex(ref treeView1, treeView1.SelectedNode)));
            }
            // The using block disposes the report once ShowDialog returns.
            if (frm != null)
                using (frm)
                    frm.ShowDialog();
            formsTopMost(Properties.Settings.Default.CurrentTopMostForm);
        }
        /// <summary>
        /// Switches to the layout whose menu item was clicked. The order of steps matters: detached
        /// windows are closed before the new layout loads, and the windows are rebuilt from that
        /// layout before the main window takes its saved state, size and location.
        /// </summary>
        private void layoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;

            updateLayoutMenu(tsmi);

            // The layout index is the last character of the item name, so only suffixes 0 to 9
            // work. For example, "layoutToolStripMenuItem3" gives 3. A non-digit last character
            // makes Convert.ToInt32 throw a FormatException.
            int index = Convert.ToInt32(tsmi.Name.Substring(tsmi.Name.Length - 1));

            closeForms();

            Properties.Settings.Default.CurrentLayout = (UInt16)index;
            Properties.Settings.Default.Save();

            layout.load(Properties.Settings.Default.CurrentLayout);

            setFormsByLayout();


            this.WindowState = layout.mainState;
            this.Size = layout.mainSize;
            this.Location = layout.mainLocation;
            tsmi.Visible = false;
            tsmi.Visible = true;

            Refresh();
            Application.DoEvents();
        }
        /// <summary>
        /// Keeps exactly one layout item checked with its name box (first drop-down entry) visible.
        /// When the clicked item was not checked yet, every layout item is first unchecked and its
        /// box hidden. Each layout item must have at least one drop-down item.
        /// </summary>
        private void updateLayoutMenu(ToolStripMenuItem menu)
        {
            if (menu.CheckState != CheckState.Checked)
            {
                // Set all layouts as unchecked
                foreach (ToolStripItem tsi in layoutsToolStripMenuItem.DropDownItems)
                {
                    if (tsi.Name.Contains("layoutToolStripMenuItem"))
                    {
                        ((ToolStripMenuItem)tsi).CheckState = CheckState.Unchecked;
                        ((ToolStripMenuItem)tsi).DropDownItems[0].Visible = false;
                    }
                }
            }
            menu.CheckState = CheckState.Checked;
            menu.DropDownItems[0].Visible = true;

        }
        /// <summary>
        /// Toggles the scene panel in its own window. Checking it creates the window at the
        /// position and size stored in the layout. Unchecking it closes the window.
        /// </summary>
        private void sceneOnFormToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;

            if (tsmi.CheckState != CheckState.Checked)
            {
                sceneForm = new Forms.ExtForm(this, tpScene,
                    LayoutModel.SCENE,
                    layout.forms[LayoutModel.SCENE].location,
                    layout.forms[LayoutModel.SCENE].size);
                sceneForm.Show();
                tsmi.CheckState = CheckState.Checked;
                // When tabMain has no tab pages left after the window is created, its column in
                // the grandparent TableLayoutPanel is set to width 0 and the viewport is refreshed
                // to use the space.
                if (tabMain.TabPages.Count == 0)
                {
                    TableLayoutPanel parent = (TableLayoutPanel)tabMain.Parent.Parent;
                    parent.ColumnStyles[0].Width = 0;
                    refreshViewPort();
                }
            }
            else
            {
                sceneForm.Close();
                tsmi.CheckState = CheckState.Unchecked;
            }
        }

        /// <summary>
        /// Same toggle pattern as the scene window, applied to tpMaterial and the MATERIALS layout
        /// entry.
        /// </summary>
        private void materialOnFormToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;

            if (tsmi.CheckState != CheckState.Checked)
            {
                materialsForm = new Forms.ExtForm(this, tpMaterial,
                    LayoutModel.MATERIALS,
                    layout.forms[LayoutModel.MATERIALS].location,
                    layout.forms[LayoutModel.MATERIALS].size);
                materialsForm.Show();
                tsmi.CheckState = CheckState.Checked;
                if (tabMain.TabPages.Count == 0)
                {
                    TableLayoutPanel parent = (TableLayoutPanel)tabMain.Parent.Parent;
                    parent.ColumnStyles[0].Width = 0;
                    refreshViewPort();
                }
            }
            else
            {
                materialsForm.Close();
                tsmi.CheckState = CheckState.Unchecked;
            }
        }

        /// <summary>
        /// The viewport is refreshed on every size change. Detached windows follow the main window:
        /// they minimize with it and leave the taskbar, and on any other size change they are set
        /// back to Normal and shown in the taskbar. A maximized detached window therefore becomes
        /// Normal whenever the main window is resized.
        /// </summary>
        private void Form1_SizeChanged(object sender, EventArgs e)
        {
            refreshViewPort();
            if (this.WindowState == FormWindowState.Minimized)
            {
                if (sceneForm != null)
                {
                    if (!sceneForm.IsDisposed)
                    {
                        sceneForm.WindowState = this.WindowState;
                    }
                    sceneForm.ShowInTaskbar = false;
                }
                if (materialsForm != null)
                {
                    if (!materialsForm.IsDisposed)
                    {
                        materialsForm.WindowState = this.WindowState;
                    }
                    materialsForm.ShowInTaskbar = false;
                }
                if (toolsForm != null)
                {
                    if (!toolsForm.IsDisposed)
                    {
                        toolsForm.WindowState = this.WindowState;
                    }
                    toolsForm.ShowInTaskbar = false;
                }
            }
            else
            {
                if (sceneForm != null)
                {
                    if (!sceneForm.IsDisposed)
                    {
                        sceneForm.WindowState = FormWindowState.Normal;
                    }
                    sceneForm.ShowInTaskbar = true;
                }
                if (materialsForm != null)
                {
                    if (!materialsForm.IsDisposed)
                    {
                        materialsForm.WindowState = FormWindowState.Normal;
                    }
                    materialsForm.ShowInTaskbar = true;
                }
                if (toolsForm != null)
                {
                    if (!toolsForm.IsDisposed)
                    {
                        toolsForm.WindowState = FormWindowState.Normal;
                    }
                    toolsForm.ShowInTaskbar = true;
                }
            }
        }
        private void Form1_Resize(object sender, EventArgs e)
        {

        }

        private void Form1_ResizeEnd(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Unlike the scene and materials toggles, this one takes tabBottom out of pnlBottom and
        /// sets row 1 of the main layout to height 0 before the tools window is created. Unchecking
        /// only closes the window; the row height is not changed here.
        /// </summary>
        private void toolsOnFormToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
            if (tsmi.CheckState != CheckState.Checked)
            {
                pnlBottom.Controls.Remove(tabBottom);

                layPnlMain.RowStyles[1].Height = 0;
                refreshViewPort();

                tsmi.CheckState = CheckState.Checked;
                toolsForm = new Forms.ToolsForm(this, tabBottom,
                    layout.forms[LayoutModel.TOOLS].location,
                    layout.forms[LayoutModel.TOOLS].size);
                toolsForm.Show();
            }
            else
            {
                toolsForm.Close();
                tsmi.CheckState = CheckState.Unchecked;
            }
        }

        /// <summary>
        /// Closes only windows that exist and are not disposed. The fields still hold their
        /// references afterwards.
        /// </summary>
        private void closeForms()
        {
            if ((sceneForm != null) && (!sceneForm.IsDisposed))
            {
                sceneForm.Close();
            }
            if ((materialsForm != null) && (!materialsForm.IsDisposed))
            {
                materialsForm.Close();
            }
            if ((toolsForm != null) && (!toolsForm.IsDisposed))
            {
                toolsForm.Close();
            }
        }

        /// <summary>
        /// Reopens each panel the loaded layout marks as free by calling its toggle handler with
        /// its menu item as sender. Because those handlers toggle, an item that is still checked
        /// would close its window instead of opening it.
        /// </summary>
        private void setFormsByLayout()
        {
            if (layout.forms[LayoutModel.SCENE].isFree)
            {
                sceneOnFormToolStripMenuItem_Click(sceneOnFormToolStripMenuItem, null);
            }
            if (layout.forms[LayoutModel.MATERIALS].isFree)
            {
                materialOnFormToolStripMenuItem_Click(materialOnFormToolStripMenuItem, null);
            }
            if (layout.forms[LayoutModel.TOOLS].isFree)
            {
                toolsOnFormToolStripMenuItem_Click(toolsOnFormToolStripMenuItem, null);
            }
        }
        public LayoutModel getLayout()
        {
            return layout;
        }
        /// <summary>
        /// Starts from setDefault and then records the main window's location, size and state, the
        /// name typed in the checked layout's box, and the bounds of each detached window. Panels
        /// that are not detached keep the values setDefault gave them. The result is saved under
        /// the current layout index.
        /// </summary>
        private void saveCurrentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            layout.setDefault();

            layout.mainLocation = this.Location;
            layout.mainSize = this.Size;
            layout.mainState = this.WindowState;

            foreach (ToolStripItem tsi in layoutsToolStripMenuItem.DropDownItems)
            {
                if (tsi.Name.Contains("layoutToolStripMenuItem") && tsi is ToolStripMenuItem)
                {
                    ToolStripMenuItem tmi = (ToolStripMenuItem)tsi;
                    if (tmi.CheckState == CheckState.Checked)
                    {
                        layout.name = tmi.DropDownItems[0].Text;
                    }
                }
            }

            if (toolsOnFormToolStripMenuItem.CheckState == CheckState.Checked)
            {
                layout.forms[LayoutModel.TOOLS].isFree = true;
                layout.forms[LayoutModel.TOOLS].size.Width = toolsForm.Width;
                layout.forms[LayoutModel.TOOLS].size.Height = toolsForm.Height;
                layout.forms[LayoutModel.TOOLS].location.X = toolsForm.Location.X;
                layout.forms[LayoutModel.TOOLS].location.Y = toolsForm.Location.Y;
            }
            if (sceneOnFormToolStripMenuItem.CheckState == CheckState.Checked)
            {
                layout.forms[LayoutModel.SCENE].isFree = true;
                layout.forms[LayoutModel.SCENE].size.Width = sceneForm.Width;
                layout.forms[LayoutModel.SCENE].size.Height = sceneForm.Height;
                layout.forms[LayoutModel.SCENE].location.X = sceneForm.Location.X;
                layout.forms[LayoutModel.SCENE].location.Y = sceneForm.Location.Y;
            }
            if (materialOnFormToolStripMenuItem.CheckState == CheckState.Checked)
            {
                layout.forms[LayoutModel.MATERIALS].isFree = true;
                layout.forms[LayoutModel.MATERIALS].size.Width = materialsForm.Width;
                layout.forms[LayoutModel.MATERIALS].size.Height = materialsForm.Height;
                layout.forms[LayoutModel.MATERIALS].location.X = materialsForm.Location.X;
                layout.forms[LayoutModel.MATERIALS].location.Y = materialsForm.Location.Y;
            }

            layout.save(Properties.Settings.Default.CurrentLayout);
        }

        /// <summary>
        /// Gives each layout menu item, and its name box if it has one, the name at the index taken
        /// from the item name's last digit. For example, "layoutToolStripMenuItem2" shows names[2].
        /// getLayouts must return an entry for every digit used.
        /// </summary>
        private void fillLayouts()
        {
            List<string> names = this.layout.getLayouts();
            int index;
            foreach (ToolStripItem tsi in layoutsToolStripMenuItem.DropDownItems)
            {
                if (tsi.Name.Contains("layoutToolStripMenuItem"))
                {
                    index = Convert.ToInt32(tsi.Name.Substring(tsi.Name.Length - 1));
                    tsi.Text = names[index];
                    if ((tsi is ToolStripMenuItem) && (((ToolStripMenuItem)tsi).DropDownItems.Count > 0))
                    {
                        ToolStripTextBox nameBox = (ToolStripTextBox)((ToolStripMenuItem)tsi).DropDownItems[0];
                        nameBox.Text = names[index];
                    }
                }
            }

        }

        /// <summary>
        /// Copies the typed name into the owning menu item's caption as it changes. It is only
        /// stored when the layout is saved, which reads the box's text.
        /// </summary>
        private void layoutStripTextBox_TextChanged(object sender, EventArgs e)
        {
            ToolStripTextBox tstb = (ToolStripTextBox)sender;
            tstb.OwnerItem.Text = tstb.Text;
        }

        /// <summary>
        /// Applies TopMost to each detached window whose field is set. Null fields are skipped.
        /// </summary>
        private void formsTopMost(bool value)
        {
            if (sceneForm != null)
            {
                sceneForm.TopMost = value;
            }
            if (materialsForm != null)
            {
                materialsForm.TopMost = value;
            }
            if (toolsForm != null)
            {
                toolsForm.TopMost = value;
            }
        }
        /// <summary>
        /// Scales 0–255 channels to 0–1 and then multiplies by hdr: (255, 128, 0) with hdr 2 gives
        /// (2, about 1.004, 0).
        /// </summary>
        private ksMathCore.Vector3 getColorFrom(ksMathCore.Vector3 vect, float hdr)
        {
            return new ksMathCore.Vector3((vect.X / 255.0f) * hdr, (vect.Y / 255.0f) * hdr, (vect.Z / 255.0f) * hdr);
        }

        /// <summary>
        /// Also multiplies each channel by W: (255, 0, 0, 0.5) with hdr 2 gives (1, 0, 0).
        /// </summary>
        private ksMathCore.Vector3 getColorFrom(ksMathCore.Vector4 vect, float hdr)
        {
            return new ksMathCore.Vector3((vect.X / 255.0f) * vect.W * hdr, (vect.Y / 255.0f) * vect.W * hdr, (vect.Z / 255.0f) * vect.W * hdr);
        }

        private void btnLoadWeather_Click(object sender, EventArgs e)
        {
            loadWeather();
        }
        /// <summary>
        /// Reads colorCurves.ini and weather.ini from content\weather\&lt;selected name&gt;, a path
        /// relative to the process working directory. The returned light settings become the grid
        /// object that the sun buttons cast and change. Nothing happens while editor is null.
        /// </summary>
        private void loadWeather()
        {
            if (editor != null)
            {
                editor.ksGraphics.loadLightingSettings(Path.Combine("content\\weather", cmbWeather.Text, "colorCurves.ini"));
                editor.ksGraphics.loadFogSettings(Path.Combine("content\\weather", cmbWeather.Text, "weather.ini"));
                kLightSettings light = editor.ksGraphics.getLightSettings();
                pgIllumination.SelectedObject = light;
                pgIllumination.Refresh();
            }
        }

        /// <summary>
        /// Flips the menu check, saves it as the TopMost preference and applies it to the detached
        /// windows at once.
        /// </summary>
        private void topMostFormsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            topMostFormsToolStripMenuItem.Checked = !topMostFormsToolStripMenuItem.Checked;
            Properties.Settings.Default.CurrentTopMostForm = topMostFormsToolStripMenuItem.Checked;
            Properties.Settings.Default.Save();
            formsTopMost(Properties.Settings.Default.CurrentTopMostForm);
        }

        private void butPPLoadfx_Click(object sender, EventArgs e)
        {
            loadPPfx();
        }
        private void loadPPfx()
        {
            // Passes the combo box text to the renderer as the post-processing filter name.
            editor.ksGraphics.setPPfilter(cmbPPfx.Text);
        }

        /// <summary>
        /// GetAll compares exact runtime types. That is why TableLayoutPanel and CheckedListBox
        /// need their own passes even though they derive from Panel and ListBox. The colour is
        /// stored as an ARGB integer in the user settings.
        /// </summary>
        private void changeBackGroundColor()
        {
            foreach (var c in GetAll(this, typeof(Panel)))
                ((Panel)c).BackColor = Color.FromArgb(us.BackGroundColor);

            foreach (var c in GetAll(this, typeof(TableLayoutPanel)))
                ((TableLayoutPanel)c).BackColor = Color.FromArgb(us.BackGroundColor);

            foreach (var c in GetAll(this, typeof(TreeView)))
                ((TreeView)c).BackColor = Color.FromArgb(us.BackGroundColor);

            foreach (var c in GetAll(this, typeof(MenuStrip)))
                ((MenuStrip)c).BackColor = Color.FromArgb(us.BackGroundColor);

            foreach (var c in GetAll(this, typeof(ListBox)))
                ((ListBox)c).BackColor = Color.FromArgb(us.BackGroundColor);

            foreach (var c in GetAll(this, typeof(TrackBar)))
                ((TrackBar)c).BackColor = Color.FromArgb(us.BackGroundColor);

            foreach (var c in GetAll(this, typeof(CheckedListBox)))
                ((CheckedListBox)c).BackColor = Color.FromArgb(us.BackGroundColor);
        }
        /// <summary>
        /// Recursively gathers descendants first and then direct children, keeping only controls
        /// whose runtime type equals type exactly. Subclasses are excluded, and the starting
        /// control itself is never returned.
        /// </summary>
        public IEnumerable<Control> GetAll(Control control, Type type)
        {
            var controls = control.Controls.Cast<Control>();

            return controls.SelectMany(ctrl => GetAll(ctrl, type))
                                      .Concat(controls)
                                      .Where(c => c.GetType() == type);
        }

        private void btnDashboardChange_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Needs a selected scene node; with none, reading Text throws a NullReferenceException.
        /// </summary>
        public string getNodeName() { return treeView1.SelectedNode.Text; }
        /// <summary>
        /// Each of these four gauge setters forwards to the renderer only when the name has a
        /// non-whitespace character. Blank names are ignored without error.
        /// </summary>
        public void changeWaterTempAnalogic(string name, float zero, float minvalue, float step, float temp)
        {
            if (!string.IsNullOrWhiteSpace(name))
                editor.ksGraphics.changeWaterTempAnalogic(name, zero, minvalue, step, temp);
        }

        public void changeOilTempAnalogic(string name, float zero, float minvalue, float step, float temp)
        {
            if (!string.IsNullOrWhiteSpace(name))
                editor.ksGraphics.changeOilTempAnalogic(name, zero, minvalue, step, temp);
        }

        public void changeSpeedAnalogic(string name, float zero, float minvalue, float step, float temp)
        {
            if (!string.IsNullOrWhiteSpace(name))
                editor.ksGraphics.changeSpeedAnalogic(name, zero, minvalue, step, temp);
        }

        public void changeRPMAnalogic(string name, float zero, float minvalue, float step, float temp)
        {
            if (!string.IsNullOrWhiteSpace(name))
                editor.ksGraphics.changeRPMAnalogic(name, zero, minvalue, step, temp);
        }

        /// <summary>
        /// Disposes the current dashboard controls before adding the new one. The ToList copy lets
        /// the loop keep going while disposal takes each control out of the panel. The combo box
        /// text picks the control by exact match. Unknown text leaves the panel empty, and each new
        /// control receives this form.
        /// </summary>
        private void cbDataScript_SelectedIndexChanged(object sender, EventArgs e)
        {
            foreach (Control c in pnlDashboardTarget.Controls.Cast<Control>().ToList())
                c.Dispose();
            pnlDashboardTarget.Controls.Clear();
            string name = cbDataScript.Text;
            if (name == "Analogic - Water Temp")
            {
                brineRex.UserControls.DashBoard_Water_Temp_Analogic wt = new brineRex.UserControls.DashBoard_Water_Temp_Analogic(this);
                wt.Dock = DockStyle.Fill;
                pnlDashboardTarget.Controls.Add(wt);
            }
            if (name == "Analogic - Oil Temp")
            {
                brineRex.UserControls.DashBoard_Oil_Temp_Analogic ot = new brineRex.UserControls.DashBoard_Oil_Temp_Analogic(this);
                ot.Dock = DockStyle.Fill;
                pnlDashboardTarget.Controls.Add(ot);
            }
            if (name == "Analogic - Speed")
            {
                brineRex.UserControls.DashBoard_Speed_Analogic sa = new brineRex.UserControls.DashBoard_Speed_Analogic(this);
                sa.Dock = DockStyle.Fill;
                pnlDashboardTarget.Controls.Add(sa);
            }
            if (name == "Analogic - RPM")
            {
                brineRex.UserControls.DashBoard_RPM_Analogic sr = new brineRex.UserControls.DashBoard_RPM_Analogic(this);
                sr.Dock = DockStyle.Fill;
                pnlDashboardTarget.Controls.Add(sr);
            }
            if (name == "Analogic - Fuel")
            {
                brineRex.UserControls.DashBoard_Fuel_Analogic fa = new brineRex.UserControls.DashBoard_Fuel_Analogic(this);
                fa.Dock = DockStyle.Fill;
                pnlDashboardTarget.Controls.Add(fa);
            }
            if (name == "Analogic - Fuel Lut")
            {
                brineRex.UserControls.DashBoard_Fuel_Lut_Analogic fla = new brineRex.UserControls.DashBoard_Fuel_Lut_Analogic(this);
                fla.Dock = DockStyle.Fill;
                pnlDashboardTarget.Controls.Add(fla);
            }
            if (name == "Analogic - Turbo")
            {
                brineRex.UserControls.DashBoard_Turbo_Analogic ta = new brineRex.UserControls.DashBoard_Turbo_Analogic(this);
                ta.Dock = DockStyle.Fill;
                pnlDashboardTarget.Controls.Add(ta);
            }
            if (name == "Brakes")
            {
                brineRex.UserControls.Brakes_Script bt = new brineRex.UserControls.Brakes_Script(this);
                bt.Dock = DockStyle.Fill;
                pnlDashboardTarget.Controls.Add(bt);
            }
        }

        /// <summary>
        /// Needs a dashboard control in the panel that implements IDashBoardObject. With an empty
        /// panel, Controls[0] throws.
        /// </summary>
        private void btnDashboardCopyToClipboard_Click(object sender, EventArgs e)
        {
            brineRex.UserControls.IDashBoardObject idb = (brineRex.UserControls.IDashBoardObject)pnlDashboardTarget.Controls[0];
            idb.copyToClipboard();
        }

        /// <summary>
        /// Trackbar values -1 to -4 map to 0.75, 0.5, 0.25 and 0.05. Zero and any other value keep
        /// 1.0. The Shift and Ctrl speed filters come from user settings, converted to float.
        /// </summary>
        private void trkMouseSpeed_ValueChanged(object sender, EventArgs e)
        {
            float v = 1.0f;
            switch (trkMouseSpeed.Value)
            {
                case -1: v = 0.75f; break;
                case -2: v = 0.5f; break;
                case -3: v = 0.25f; break;
                case -4: v = 0.05f; break;
            }
            editor.ksGraphics.setMoveSpeedSteps(v, Convert.ToSingle(us.CameraSpeedFilter_Shift), Convert.ToSingle(us.CameraSpeedFilter_Ctrl));
        }

        /// <summary>
        /// Values 1, 0 and -1 set the camera near plane to 0.1, 0.01 and 0.001. Any other value
        /// leaves it unchanged. The camera grid is refreshed either way.
        /// </summary>
        private void trkNearPlane_ValueChanged(object sender, EventArgs e)
        {
            switch (trkNearPlane.Value)
            {
                case 1: editor.ksGraphics.getCamera().Near = 0.1f; break;
                case 0: editor.ksGraphics.getCamera().Near = 0.01f; break;
                case -1: editor.ksGraphics.getCamera().Near = 0.001f; break;
            }
            pgCamera.Refresh();
        }

        private void cbSetHeadLights_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void cbSetBrakes_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void trkHeadlights_ValueChanged(object sender, EventArgs e)
        {
        }

        private void trkBrakes_ValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Focuses the scene panel and updates the camera direction and position boxes.
        /// </summary>
        public void panScene_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            panScene.Focus();

            updateCameraVectors();
        }

        private void updateCameraVectors()
        {
            ksMathCore.Vector3 d = editor.ksGraphics.getCameraDirection();
            // Six decimals per axis, separated by "; ", for example "0.000000; 1.500000;
            // -2.250000". No format provider is given, so the decimal separator follows the
            // current culture.
            tbDirection.Text = string.Format("{0:F6}", d.X) + "; " + string.Format("{0:F6}", d.Y) + "; " + string.Format("{0:F6}", d.Z);
            ksMathCore.Vector3 p = editor.ksGraphics.getCameraPosition();
            tbPosition.Text = string.Format("{0:F6}", p.X) + "; " + string.Format("{0:F6}", p.Y) + "; " + string.Format("{0:F6}", p.Z);
        }

        private void panScene_MouseHover(object sender, EventArgs e)
        {
            updateCameraVectors();
        }

        /// <summary>
        /// The name editor opens modeless, so the TopMost preference is restored as soon as Show
        /// returns, not when the editor closes. The editor gets the children of the scene tree's
        /// first root.
        /// </summary>
        private void nameEditorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (treeView1.Nodes.Count > 0)
            {
                formsTopMost(false);
                Forms.ObjectNames frm = new Forms.ObjectNames(this, treeView1.Nodes[0].Nodes);
                frm.Show();
                formsTopMost(Properties.Settings.Default.CurrentTopMostForm);
            }
        }

        /// <summary>
        /// Focusing the scene panel on mouse move sends later key presses to it, which triggers
        /// panScene_PreviewKeyDown and the camera readout update.
        /// </summary>
        private void panScene_MouseMove(object sender, MouseEventArgs e)
        {
            panScene.Focus();
        }

    }
}
