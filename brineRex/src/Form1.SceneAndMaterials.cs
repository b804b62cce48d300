/*
 * Connects the editor form's scene, material, lighting, camera and file controls to the Editor
 * object and its ksGraphics renderer. Form1_Load must run first: it creates the editor, fills the
 * shader, weather and post-processing lists, and then starts the idle loop that drives rendering.
 * Scene selection runs from treeView1 through selectNode into the property grid, the material tree
 * and the 3D highlight. refreshMaterialVars rebuilds the material panel, and the shared react flag
 * keeps it from re-entering. Other handlers save KN5 and persistence files and edit track cameras,
 * the AI spline and animations.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using brineRex.Helpers;
using ksMathCore;
using norveRix;
using FileInfo = System.IO.FileInfo;
using Timer = System.Windows.Forms.Timer;

namespace brineRex
{
	public partial class Form1 : BeldelixSim.GameForm, IMaterialOptionListener
	{
		private void treeView1_DrawNode(object sender, DrawTreeNodeEventArgs e)
		{

			// The first child of the root node is drawn with a light green background. Every other
			// node is drawn in black, or in magenta while selected.
			Color textColor = Color.Black;
			bool isModel = false;
			if (treeView1.Nodes.Count > 0 && e.Node == treeView1.Nodes[0].FirstNode)
			{
				textColor = Color.Black;
				TextRenderer.DrawText(e.Graphics, e.Node.Text, e.Node.NodeFont, e.Bounds, textColor, Color.LightGreen, TextFormatFlags.VerticalCenter);
				isModel = true;
			}

			//Selected Node

			if (!isModel)
			{
				if ((e.State & TreeNodeStates.Selected) != 0)
				{
					textColor = Color.Magenta;
				}

				TextRenderer.DrawText(e.Graphics, e.Node.Text, e.Node.NodeFont, e.Bounds, textColor, Color.Empty, TextFormatFlags.VerticalCenter);
			}
		}

		private void panScene_MouseWheel(object sender, MouseEventArgs e)
		{
			// One wheel notch (delta 120) with the common 3 scroll lines sends 360 to the
			// renderer.
			editor.ksGraphics.onMouseWheel(e.Delta * SystemInformation.MouseWheelScrollLines);
			lblFOV.Text = "FOV: " + editor.ksGraphics.getCamera().FOV;
		}

		private void initColorCurves()
		{
		}

		private void Form1_Load(object sender, EventArgs e)
		{
			changeBackGroundColor();
			ToolStripMenuItem item = null;
			// Finds the layout menu item whose name ends with the saved layout digit. If none
			// matches, item is left as the last menu item scanned.
			foreach (ToolStripItem dropDownItem in layoutsToolStripMenuItem.DropDownItems)
			{
				if (dropDownItem is ToolStripMenuItem)
				{
					item = (ToolStripMenuItem)dropDownItem;
					if (item.Name.Substring(item.Name.Length - 1) ==
						brineRex.Properties.Settings.Default.CurrentLayout.ToString())
					{
						break;
					}
				}
			}

			item.CheckState = CheckState.Checked;
			// The layout is applied before the viewport is measured, so vpRatio captures the sizes
			// that layout produces.
			layoutToolStripMenuItem_Click(item, null);

			layViewPort.Width = layPnlViewPort.Width;
			layViewPort.Height = layPnlViewPort.Height;
			// vpRatio is taken once here; refreshViewPort keeps this aspect ratio on every later
			// resize.
			vpRatio = (float)layViewPort.Width / layViewPort.Height;


			// The editor must exist before any of the calls below, since they all reach through
			// editor.ksGraphics.
			editor = new Editor(panScene.Handle, this);
			editor.ksGraphics.onResize(panScene.Width, panScene.Height);
			lblFOV.Text = "FOV: " + editor.ksGraphics.getCamera().FOV;


			//Hide Shader filters
			string[] filtersFiles = System.IO.File.ReadAllLines("system/cfg/shader_filter_list.txt");
			// A shader is hidden when its name exactly matches a line of the filter file (the
			// match is case-sensitive). Shaders not listed are added to cmbShader in renderer
			// order.
			List<string> filtersShader = new List<string>(filtersFiles);
			List<string> shaderList = editor.ksGraphics.getShaderList();
			foreach (String shader in shaderList)
			{
				bool filter = false;
				for (int i = 0; i < filtersShader.Count; i++)
				{
					if (shader == filtersShader[i])
					{
						filter = true;
					}
				}

				if (!filter)
				{
					cmbShader.Items.Add(shader);
				}
			}

			refreshCameras();
			initColorCurves();
			startOnIdleHandler();

			// The illumination grid edits the renderer's live light settings object directly.
			pgIllumination.SelectedObject = editor.ksGraphics.getLightSettings();

			//load weathers
			DirectoryInfo di = new DirectoryInfo(@"content/weather");
			foreach (var dir in di.GetDirectories())
			{
				cmbWeather.Items.Add(dir.Name);
			}

			//Set Last Weather Selected
			if (cmbWeather.Items.Count > 0)
			{
				// Index 0 is the fallback, and the saved user index replaces it only when it is
				// still within the list. With no weather folders, both checks leave nothing
				// selected.
				cmbWeather.SelectedIndex = 0; //default
			}

			if (us.SelectedWeatherIndex < cmbWeather.Items.Count)
			{
				cmbWeather.SelectedIndex = us.SelectedWeatherIndex;
			}


			//ppFilters
			di = new DirectoryInfo(@"system/cfg/ppfilters");
			foreach (var file in di.GetFiles())
			{
				cmbPPfx.Items.Add(Path.GetFileNameWithoutExtension(file.Name));
			}

			if (cmbPPfx.Items.Count > 0)
			{
				cmbPPfx.SelectedIndex = 0; //default
			}

			// Same fallback rule as weather: the first filter file, unless the saved index is
			// still valid.
			if (us.SelectedPPfxIndex < cmbPPfx.Items.Count)
				cmbPPfx.SelectedIndex = us.SelectedPPfxIndex;

			formsTopMost(brineRex.Properties.Settings.Default.CurrentTopMostForm);
			if (brineRex.Properties.Settings.Default.CurrentTopMostForm)
			{
				topMostFormsToolStripMenuItem.Checked = brineRex.Properties.Settings.Default.CurrentTopMostForm;
			}

			// When a LOD restart is pending, the project is saved straight to KN5 and weather and
			// post-processing are not loaded.
			if (Program.nextLodToRestart != -1)
			{
				saveProjectAsKN5(carProjectModel.Kn5OutputPath);
			}
			else
			{
				loadWeather();
				loadPPfx();
			}
		}

		public void refreshViewPort()
		{
			// Fits layViewPort inside its panel at aspect vpRatio. With vpRatio 1.5, a 1000x400
			// panel (ratio 2.5) yields 600x400, and a 600x800 panel (ratio 0.75) also yields
			// 600x400.
			float ratio = (float)layPnlViewPort.Width / layPnlViewPort.Height;
			if (ratio >= vpRatio)
			{
				layViewPort.Height = layPnlViewPort.Height;
				layViewPort.Width = (int)(layPnlViewPort.Height * vpRatio);
			}
			else
			{
				layViewPort.Width = layPnlViewPort.Width;
				layViewPort.Height = (int)(layPnlViewPort.Width / vpRatio);
			}
		}

		public void refreshCameras()
		{
			// The list only ever holds the renderer's single current camera.
			lstCameras.Items.Clear();
			lstCameras.Items.Add(editor.ksGraphics.getCamera());
		}


		public override void onIdle()
		{
			// Passes null as the node when the property grid shows something that is not a kNode.
			editor.onIdle(controlsActive, propertyGrid1.SelectedObject as kNode);
		}

		public MaterialList getMaterialList()
		{
			return editor.ksGraphics.getMaterialList();
		}

		public void onMaterialResourceChanged()
		{
			// The selected node's key is saved before the tree is rebuilt and is then used to find
			// the same material again at any depth.
			string name = trMaterials.SelectedNode.Name;
			editor.refreshMaterialList(trMaterials);
			trMaterials.SelectedNode = trMaterials.Nodes.Find(name, true)[0];
		}

		private void fsw_Renamed(object sender, RenamedEventArgs e)
		{
			MessageBox.Show("fsw_Renamed " + e.FullPath);
		}

		private void fsw_Changed(object sender, FileSystemEventArgs e)
		{
			// Every change event reloads the texture at that full path in the renderer.
			editor.ksGraphics.reloadTexture(e.FullPath);
		}

		//#endregion
		//##################################################################################################

		//##################################################################################################
		//#region Material Wizard

		private Vector3 colorToVector3(Color c)
		{
			// Scales 0..255 byte channels to 0..1, so (255, 128, 0) becomes (1, 0.502, 0).
			return new Vector3(c.R / 255.0f, c.G / 255.0f, c.B / 255.0f);
		}

		private Vector4 colorToVector4(Color c, float mult)
		{
			// The fourth component is the mult argument, not the color's alpha.
			return new Vector4(c.R / 255.0f, c.G / 255.0f, c.B / 255.0f, mult);
		}

		public void applyIllumination()
		{
			float cloudOffset = editor.ksGraphics.getLightSettings().CloudOffset;
			// Each call adds 0.02 to the cloud offset, so 0.10 becomes 0.12 and the offset keeps
			// growing over repeated calls.
			editor.ksGraphics.getLightSettings().CloudOffset = cloudOffset + 0.02f; //force reloadShaders (only texture 2 are, btw)
			editor.ksGraphics.getLightSettings().Angle = trSunHeight.Value;
		}

		private void panScene_Resize(object sender, EventArgs e)
		{
			// Resize can fire before Form1_Load has created the editor.
			if (editor != null)
			{
				editor.ksGraphics.onResize(panScene.Width, panScene.Height);
			}
		}
		//#endregion

		//##################################################################################################
		//#region 3D Scene
		private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// Clears the last reloaded texture so that the next texture reload is not treated as a
			// repeat.
			lastReloadedTexture = string.Empty;
			propertyGrid1.SelectedObject = treeView1.SelectedNode.Tag;
			kMesh mesh = treeView1.SelectedNode.Tag as kMesh;
			if (mesh != null)
			{
				// Highlights the mesh in the scene, then syncs the grid, the material tree and the
				// tree selection through selectNode.
				editor.ksGraphics.setSelectedMesh(mesh);
				selectNode(mesh);
			}

			// modelIndex is the index of the top-level model that holds the selection, or -1 when the
			// root itself is selected.
			int modelIndex = getModelIndex(ref treeView1, treeView1.SelectedNode);
			if (modelIndex != -1)
			{
				Text = "brineRex - " + treeView1.Nodes[0].Nodes[modelIndex].Tag;
				if (carProjectModel != null)
				{
					Text += " - " + carProjectModel.Name + " Project";
				}
			}

			// Tree child x is paired with renderer root child x, so both must list the models in
			// the same order. Selecting the root gives -1, which makes every model inactive.
			if (us.SetUnselectedUnactive)
			{
				for (int x = 0; x < treeView1.Nodes[0].Nodes.Count; x++)
				{
					kNode node = editor.ksGraphics.getRoot().getChildNodeAt(x);
					node.IsActive = x == modelIndex;
				}
			}
		}

		/// <summary>
		/// Climbs parents until it reaches a direct child of the root and returns that child's
		/// index. A mesh nested anywhere under the second model gives 1. The root itself gives -1.
		/// </summary>
		private int getModelIndex(ref TreeView tv, TreeNode childNode)
		{
			TreeNode node = childNode;
			if (node.Equals(tv.Nodes[0]))
			{
				return -1;
			}

			node = childNode;
			while (node.Parent != tv.Nodes[0])
			{
				node = node.Parent;
			}

			return tv.Nodes[0].Nodes.IndexOf(node);
		}

		private void treeView1_DoubleSelection(object sender, EventArgs e)
		{
			moveToLookAt();
		}

		public void moveToLookAt()
		{
			kMesh mesh = treeView1.SelectedNode.Tag as kMesh;
			if (mesh != null)
			{
				kVector3f c = mesh.Center;
				// Meshes are framed at twice their bounding radius. Other nodes are approached at
				// their position with a distance of 1.
				editor.ksGraphics.moveToLookAt(c.X, c.Y, c.Z, c.Radius * 2.0f);
				selectNode(mesh);
			}
			else
			{
				// This branch expects every non-mesh tag to be a kNode.
				kNode node = treeView1.SelectedNode.Tag as kNode;
				editor.ksGraphics.moveToLookAt(node.Position.X, node.Position.Y, node.Position.Z, 1.0f);
				selectNode(node);
			}
		}
		//#endregion

		//##################################################################################################
		//#region Material Panel
		private void setShaderComboBox(string shader)
		{
			// Linear search by exact name; if the shader is not listed (for example a filtered
			// one), the combo keeps its current selection.
			int i = 0;
			foreach (string x in cmbShader.Items)
			{
				if (x == shader)
				{
					cmbShader.SelectedIndex = i;
					return;
				}

				i++;
			}
		}

		private void refreshMaterialVars(kMaterial mat)
		{
			// react stays false while the combo is set from code, so
			// cmbShader_SelectedIndexChanged does not write the shader back and rebuild again.
			react = false;
			setShaderComboBox(mat.Shader);
			lblSelectedMaterial.Text = mat.Name;
			panVars.Controls.Clear();
			// p is the running top offset. Controls are stacked vertically, variables first and
			// then resources, so two 30-pixel variables put the first resource at 60.
			int p = 0;

			//Vars
			int count = mat.getVarsCount();
			for (int x = 0; x < count; x++)
			{
				ksMaterialVar v = new ksMaterialVar(mat.getVar(x));
				panVars.Controls.Add(v);
				v.Left = 0;
				v.Top = p;
				p += v.Height;
			}

			//Resources
			count = mat.getResourcesCount();
			for (int x = 0; x < count; x++)
			{
				// Each resource control gets the folder of the model file that holds the current
				// tree selection, found through getModelIndex.
				ksMaterialResourceControl res = new ksMaterialResourceControl(mat.getResource(x), openFileDialog1, this,
					Path.GetDirectoryName(editor.ksGraphics.getModelFilename(getModelIndex(ref treeView1, treeView1.SelectedNode))));
				panVars.Controls.Add(res);
				res.Left = 0;
				res.Top = p;
				p += res.Height;
			}

			react = true;
		}

		private void addKsBrakeDiscNodes(TreeNode tn)
		{
			// Depth-first walk of the scene tree that records the names of meshes and skinned
			// meshes using the ksBrakeDisc shader.
			kNode node = tn.Tag as kNode;
			if (node is kMesh)
			{
				kMesh mesh = (node as kMesh);
				if (mesh.Material.Shader == "ksBrakeDisc")
				{
					matBrakesNames.Add(node.Name);
				}
			}

			if (node is kSkinnedMesh)
			{
				kSkinnedMesh sMesh = (node as kSkinnedMesh);
				if (sMesh.Material.Shader == "ksBrakeDisc")
				{
					matBrakesNames.Add(node.Name);
				}
			}

			foreach (TreeNode node2 in tn.Nodes)
			{
				addKsBrakeDiscNodes(node2);
			}
		}

		public List<string> getBrakesNames()
		{
			// Clears and refills the shared matBrakesNames field and returns that same list. A
			// list returned earlier changes on the next call.
			matBrakesNames.Clear();
			addKsBrakeDiscNodes(treeView1.Nodes[0]);
			return matBrakesNames;
		}

		private void selectMaterial(kMaterial mat)
		{
			// Searches the material tree by key at all depths and selects the first match; no
			// match leaves the selection alone.
			TreeNode[] nodes = trMaterials.Nodes.Find(mat.Name, true);
			if (nodes.Length > 0)
			{
				trMaterials.SelectedNode = nodes[0];
			}
		}

		public void selectNode(kNode node)
		{
			// Setting treeView1.SelectedNode raises AfterSelect, which calls selectNode again for
			// meshes. Comparing the text first stops that loop once the selected node already
			// shows the node's name.
			propertyGrid1.SelectedObject = node;
			if (node is kMesh)
			{
				kMesh mesh = node as kMesh;
				selectMaterial(mesh.Material);
				// A null selection is replaced with the root so the text comparison below has a
				// node to read.
				if (treeView1.SelectedNode == null)
				{
					treeView1.SelectedNode = treeView1.Nodes[0];
				}

				if (treeView1.SelectedNode.Text != mesh.Name)
				{
					selectNodeWithText(mesh.Name, treeView1.Nodes[0]);
				}
			}
			else if (node is kSkinnedMesh)
			{
				kSkinnedMesh sMesh = node as kSkinnedMesh;
				selectMaterial(sMesh.Material);
				if (treeView1.SelectedNode == null)
				{
					treeView1.SelectedNode = treeView1.Nodes[0];
				}

				if (treeView1.SelectedNode.Text != sMesh.Name)
				{
					selectNodeWithText(sMesh.Name, treeView1.Nodes[0]);
				}
			}
			else
			{
				if (treeView1.SelectedNode == null)
				{
					treeView1.SelectedNode = treeView1.Nodes[0];
				}

				if (treeView1.SelectedNode.Text != node.Name)
				{
					selectNodeWithText(node.Name, treeView1.Nodes[0]);
				}
			}
		}

		private void selectNodeWithText(string SearchText, TreeNode StartNode)
		{
			// Case-insensitive search over StartNode, its following siblings and all of their
			// descendants. It does not stop at the first hit, so the last match in that order ends
			// up selected.
			while (StartNode != null)
			{
				if (StartNode.Text.ToLower().Equals(SearchText.ToLower()))
				{
					treeView1.SelectedNode = StartNode;
				}

				if (StartNode.Nodes.Count != 0)
				{
					selectNodeWithText(SearchText, StartNode.Nodes[0]);
				} // Recursive Search 
				StartNode = StartNode.NextNode;
			}
		}
		//#endregion

		//##################################################################################################
		//#region File Menu
		private void openFBXToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Top-most forms are turned off while the dialog is open and restored from the saved
			// setting afterwards. Every dialog handler below does the same.
			formsTopMost(false);
			openFileDialog1.Filter = "FBX Files (*.fbx)|*.fbx";
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				loadFBXFile(openFileDialog1.FileName, true);
			}

			formsTopMost(brineRex.Properties.Settings.Default.CurrentTopMostForm);
		}

		private void loadFBXFile(string file, bool saveRecent)
		{
			// DoEvents lets the progress form paint before the blocking import starts.
			// onImportProgress relies on formProgress existing until it is closed below.
			formProgress = new FormProgress();
			formProgress.Show();
			formProgress.setMinMax(0, 100);
			Application.DoEvents();
			uint numMaterials = 0;

			//Start Importing
			onImportProgress(0.33f, "Loading FBX (" + file + ")");
			editor.loadFBX(file, out numMaterials);
			onImportProgress(0.66f, "Refresh Tree");
			// The scene tree is rebuilt before the material list, matching the progress steps
			// 0.33, 0.66 and 1.0.
			editor.refreshTree(treeView1);
			onImportProgress(1.00f, "Material List");
			editor.refreshMaterialList(trMaterials);
			//End Importing
			formProgress.Close();
			formProgress = null;

			int childNodeCount = treeView1.Nodes[0].Nodes.Count;
			if (childNodeCount > 0)
			{
				// Selects the last top-level model, which raises AfterSelect for it.
				treeView1.SelectedNode = treeView1.Nodes[0].Nodes[childNodeCount - 1];
			}

			if (saveRecent)
			{
				// Moves the file to the front of the recent list, dropping any earlier entry so
				// the list holds no duplicates.
				int previousIndex = brineRex.Properties.Settings.Default.OpenFBX.IndexOf(file);
				if (previousIndex != -1)
				{
					brineRex.Properties.Settings.Default.OpenFBX.RemoveAt(previousIndex);
				}

				brineRex.Properties.Settings.Default.OpenFBX.Insert(0, file);
				loadRecentMenu(false, true, false);
			}

			string pathFBX = Path.GetDirectoryName(file);
			checkNullDds(pathFBX);
			//load CSPs
			tabBottom.SelectedTab = tabBottom.TabPages[1];
			tabBottom.SelectedTab = tabBottom.TabPages[0];

			//update textures
			textureReviewToolStripMenuItem.Visible = true;
		}


		private void Form1_FormClosed(object sender, FormClosedEventArgs e)
		{
		}

		public void onImportProgress(float progress, string message)
		{
			// Valid only while loadFBXFile holds an open formProgress; elsewhere formProgress is
			// null.
			formProgress.onProgress(progress, message);
			Application.DoEvents();
		}
		//#endregion

		//##################################################################################################
		//#region Materials Wizard Tab
		private void butChangeTexture_Click(object sender, EventArgs e)
		{
		}
		//#endregion

		//##################################################################################################
		//#region Camera Tab
		private void lstCameras_SelectedIndexChanged(object sender, EventArgs e)
		{
			pgCamera.SelectedObject = lstCameras.SelectedItem;
		}
		//#endregion

		//##################################################################################################
		//#region Lighting Tab
		private void panSunColorL_Click(object sender, EventArgs e)
		{
			formsTopMost(false);
			// The clicked panel serves as both the source and the target of the color.
			Panel pan = sender as Panel;
			colorDialog1.Color = pan.BackColor;
			if (colorDialog1.ShowDialog() == DialogResult.OK)
			{
				pan.BackColor = colorDialog1.Color;
				applyIllumination();
			}

			formsTopMost(brineRex.Properties.Settings.Default.CurrentTopMostForm);
		}

		private void trSunRotation_ValueChanged(object sender, EventArgs e)
		{
			applyIllumination();
		}

		private void trSunHeight_ValueChanged(object sender, EventArgs e)
		{
			// The label shows the raw trackbar value.
			applyIllumination();
			lblSunAngle.Text = "angle:" + trSunHeight.Value;
		}

		private void butSaveColors_Click(object sender, EventArgs e)
		{
			editor.ksGraphics.getLightSettings().reloadSettings();
		}
		//#endregion

		//##################################################################################################
		//#region Save KN5

		private void saveKN5TextToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}
		//#endregion

		//##################################################################################################
		//#region Save Persistence

		private string savePersistance(int modelIndex, UInt32 key)
		{
			// Selecting the first model first moves focus onto that model in the tree.
			treeView1.SelectedNode = treeView1.Nodes[0].Nodes[0];
			String message = String.Empty;
			// A backup is attempted only when a backup folder is set and the model's .ini already
			// exists. Otherwise message stays empty and persistence is saved without a backup.
			if (!String.IsNullOrEmpty(us.BKup_Folder) && File.Exists(editor.ksGraphics.getModelFilename(modelIndex) + ".ini"))
			{
				message = BackUp.save(BackUp.SaveType.Persistance, us.BKup_Folder, editor.ksGraphics.getModelFilename(modelIndex) + ".ini",
					Path.GetFileName(editor.ksGraphics.getModelFilename(modelIndex)) + ".ini", false);
			}

			// A non-empty message means the backup failed, and persistence is then left unwritten.
			if (String.IsNullOrEmpty(message))
			{
				editor.ksGraphics.savePersistence(modelIndex, key);
				return PERSISTENCE_SAVED;
			}

			return "Has not been possible to save backup. \n\rPersistance not saved!\n\r" + message;
		}

		private void savePersistenceToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Car visuals are reset before saving, and then model 0 is saved with the key from the
			// DLC key box.
			checkCarButtonsStatus();
			MessageBox.Show(savePersistance(0, (uint)numDLC_Key.Value));
			// The signature is written whether or not persistence was saved.
			Models.SignatureModel.write(us.UserName, editor.ksGraphics.getModelFilename(0) + ".ini");
		}
		//#endregion

		private void pgMaterials_Click(object sender, EventArgs e)
		{
		}

		private void panScene_MouseDoubleClick(object sender, EventArgs ev)
		{
			MouseEventArgs e = ev as MouseEventArgs;

			// Only a right double-click picks. The mesh under the cursor is selected and the
			// camera turns to its center without moving.
			if (e.Button == MouseButtons.Right)
			{
				kMesh mesh = editor.ksGraphics.pickMesh(e.X, e.Y, panScene.Width, panScene.Height);
				if (mesh != null)
				{
					selectNode(mesh);
					kVector3f c = mesh.Center;
					editor.ksGraphics.lookAt(c.X, c.Y, c.Z);
				}
			}
		}

		private void tabPage7_Resize(object sender, EventArgs e)
		{
			// Stretches the variable panel to the bottom of the material tab.
			panVars.Height = tpMaterial.Height - panVars.Top;
		}

		private void cmbShader_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (react)
			{
				// Switching shaders rebuilds the panel, because the variables and resources are
				// read back from the material after the change.
				kMaterial mat = trMaterials.SelectedNode.Tag as kMaterial;
				mat.Shader = (cmbShader.SelectedItem as string);
				refreshMaterialVars(mat);
			}
		}

		private void butPlastic_Click(object sender, EventArgs e)
		{
			setMaterialWizard(1.0f, 1.0f, 0.5f, 50.0f, false);
		}

		private void setMaterialWizard(float a, float d, float s, float e, bool alphaBlend)
		{
		}

		private void butMetal_Click(object sender, EventArgs e)
		{
			setMaterialWizard(0.5f, 0.5f, 0.8f, 1.0f, false);
		}

		private void butCloth_Click(object sender, EventArgs e)
		{
			setMaterialWizard(1.0f, 1.0f, 0.05f, 1.0f, false);
		}

		private void butLeather_Click(object sender, EventArgs e)
		{
			setMaterialWizard(1.0f, 1.0f, 0.3f, 3f, false);
		}

		private void butGlass_Click(object sender, EventArgs e)
		{
			setMaterialWizard(1.0f, 1.0f, 1.0f, 60f, true);
		}


		private void butCarPaint_Click(object sender, EventArgs e)
		{
			setMaterialWizard(1.0f, 1.0f, 0.5f, 25.0f, false);
		}

		private void butCarbon_Click(object sender, EventArgs e)
		{
			setMaterialWizard(1.0f, 1.0f, 0.5f, 95.0f, false);
		}

		private void butTyres_Click(object sender, EventArgs e)
		{
			setMaterialWizard(1.0f, 1.0f, 0.1f, 5f, false);
		}

		private void butChromeMetal_Click(object sender, EventArgs e)
		{
			setMaterialWizard(1.0f, 1.0f, 0.8f, 3f, false);
		}

		private void butHideShadows_Click(object sender, EventArgs e)
		{
		}

		private void txtShadowBias_TextChanged(object sender, EventArgs e)
		{
			float bias0, bias1, bias2;
			// The renderer is updated only when all three boxes parse as floats under the current
			// culture; otherwise the last values remain.
			if (float.TryParse(txtShadowBias0.Text, out bias0) &&
				float.TryParse(txtShadowBias1.Text, out bias1) &&
				float.TryParse(txtShadowBias2.Text, out bias2))
			{
				editor.ksGraphics.setShadowMapBias(bias0, bias1, bias2);
			}
		}

		/// set cars visuals to standard state
		private void checkCarButtonsStatus()
		{
			// Only for car projects. Each handler is called with nulls when its visual differs
			// from standard: blurred rims shown, cockpit not HD, or broken glass shown.
			if (carProjectModel != null)
			{
				if (editor.ksGraphics.areBlurredRimsVisible())
				{
					btnBlurred_Click(null, null);
				}

				if (!editor.ksGraphics.isCockpitHD())
				{
					btnCockpitHr_Click(null, null);
				}

				if (areGlassesBrokenShowed)
				{
					btnDamage_Click(null, null);
				}


			}
		}

		private void selectFirstFBX()
		{
			if (treeView1.Nodes.Count > 0)
			{
				// Assumes the root has at least one model child.
				treeView1.SelectedNode = treeView1.Nodes[0].Nodes[0];
			}
		}

		private void saveCarToKN5(string file, bool showMessage, bool saveTextures,
			bool experimental)
		{
			selectFirstFBX();
			checkCarButtonsStatus();
			uint key = 0;
			// Car saves pass false and -1 where the track menus pass true. The key is always 0
			// here.
			editor.ksGraphics.saveKN5(file, false, -1, saveTextures, experimental, key);

			if (showMessage)
			{
				MessageBox.Show("KN5 " + file + " saved");
			}
		}


		private void carToolStripMenuItem_Click(object sender, EventArgs e)
		{
			formsTopMost(false);
			selectFirstFBX();
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.DefaultExt = "kn5";
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				saveCarToKN5(dialog.FileName, true, true, false);
			}

			formsTopMost(brineRex.Properties.Settings.Default.CurrentTopMostForm);
		}

		private void carNoTexturesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			formsTopMost(false);
			selectFirstFBX();
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.DefaultExt = "kn5";
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				saveCarToKN5(dialog.FileName, true, false, false);
			}

			formsTopMost(brineRex.Properties.Settings.Default.CurrentTopMostForm);
		}


		// KN5 Track V1 //

		private void trackToolStripMenuItem_Click(object sender, EventArgs e)
		{
			formsTopMost(false);
			selectFirstFBX();
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.DefaultExt = "kn5";
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				uint key = 0;
				// Track V1 passes -1 as the third argument, while Track V2 below passes 2.
				editor.ksGraphics.saveKN5(dialog.FileName, true, -1, true, false, key);
				MessageBox.Show("KN5 " + dialog.FileName + " saved");
			}

			formsTopMost(brineRex.Properties.Settings.Default.CurrentTopMostForm);
		}
		#region Track Cameras
		private void textBox3_TextChanged(object sender, EventArgs e)
		{
			applyIllumination();
		}

		private void pgIllumination_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			applyIllumination();
		}

		private void updateTrackCameraList()
		{
			int index = lstTrackCameras.SelectedIndex;
			// The grid is cleared before the list, so it never shows a camera from the old list.
			pgTrackCamera.SelectedObject = null;
			lstTrackCameras.Items.Clear();
			List<kACCamera> cameras = editor.ksGraphics.getTrackCameraList();
			foreach (var camera in cameras)
			{
				lstTrackCameras.Items.Add(camera);
			}

			// Restores the previous index while the reloaded list still has it; otherwise, as
			// with -1, nothing is selected.
			lstTrackCameras.SelectedIndex = index < lstTrackCameras.Items.Count ? index : -1;
		}

		private void butAddCamera_Click(object sender, EventArgs e)
		{
			editor.ksGraphics.addCameraHere();
			updateTrackCameraList();
		}

		private void lstTrackCameras_SelectedIndexChanged(object sender, EventArgs e)
		{
			pgTrackCamera.SelectedObject = lstTrackCameras.SelectedItem;
		}

		private void lstTrackCameras_DoubleClick(object sender, EventArgs e)
		{
			// The camera moved to is remembered as currentTrackCamera.
			editor.ksGraphics.moveToTrackCamera(lstTrackCameras.SelectedItem as kACCamera);
			currentTrackCamera = lstTrackCameras.SelectedItem as kACCamera;
		}

		private void saveTrackCamerasToolStripMenuItem_Click(object sender, EventArgs e)
		{
			formsTopMost(false);
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.DefaultExt = "ini";
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				editor.ksGraphics.saveTrackCameras(dialog.FileName);
			}

			formsTopMost(brineRex.Properties.Settings.Default.CurrentTopMostForm);
		}

		private void openTrackCamerasToolStripMenuItem_Click(object sender, EventArgs e)
		{
			formsTopMost(false);
			openFileDialog1.Filter = "Camera Track Files (*.ini)|*.ini";
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				editor.ksGraphics.loadTrackCameras(openFileDialog1.FileName);
				updateTrackCameraList();
			}

			formsTopMost(brineRex.Properties.Settings.Default.CurrentTopMostForm);
		}

		private void butRefreshTrackCameras_Click(object sender, EventArgs e)
		{
			updateTrackCameraList();
		}

		private void butSetFromHere_Click(object sender, EventArgs e)
		{
			if (pgTrackCamera.SelectedObject != null)
			{
				// A selected object that is not a kACCamera is passed as null.
				editor.ksGraphics.setCameraFromHere(pgTrackCamera.SelectedObject as kACCamera);
			}
		}
		#endregion

		public void onMaterialOptionChanged(kMaterial material)
		{
			refreshMaterialVars(material);
		}

		private void cmbShader_MouseClick(object sender, MouseEventArgs e)
		{
		}

		//////////KN5 Track V2 //////////
		private void trackV2ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			formsTopMost(false);
			selectFirstFBX();
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.DefaultExt = "kn5";
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				uint key = 0;
				editor.ksGraphics.saveKN5(dialog.FileName, true, 2, true, false, key);

				MessageBox.Show("KN5 " + dialog.FileName + " saved");
			}

			formsTopMost(brineRex.Properties.Settings.Default.CurrentTopMostForm);
		}

		private void button1_Click(object sender, EventArgs e)
		{
			kNode node = propertyGrid1.SelectedObject as kNode;
			if (node != null)
			{
				node.rotateY(5);
			}
		}

		private void button2_Click(object sender, EventArgs e)
		{
			kNode node = propertyGrid1.SelectedObject as kNode;
			if (node != null)
			{
				node.rotateY(-5);
			}
		}

		private void trMaterials_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// Accepts level-1 nodes under the first root and level-2 nodes under the second root;
			// other nodes, such as group headers, do not change the panel.
			if ((e.Node.Level == 1 && e.Node.Parent == trMaterials.Nodes[0]) ||
				(e.Node.Level == 2 && e.Node.Parent.Parent == trMaterials.Nodes[1]))
			{
				kMaterial mat = e.Node.Tag as kMaterial;
				if (mat != null)
				{
					pgMaterials.SelectedObject = mat;
					refreshMaterialVars(mat);
				}
			}
		}

		private void loadToolStripMenuItem_Click(object sender, EventArgs e)
		{
			formsTopMost(false);
			openFileDialog1.Filter = "AI Spline Files (*.ai)|*.ai";
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				editor.ksGraphics.loadAISpline(openFileDialog1.FileName);
				// The sampler box holds the sample distance times 10 as an integer, so 0.55 shows
				// as 5.
				numSampler.Value = (int)(editor.ksGraphics.getSplineSampleDistance() * 10.0f);
				lblNumberOfSamples.Text = editor.ksGraphics.getSplinePointsCount().ToString();
			}

			formsTopMost(brineRex.Properties.Settings.Default.CurrentTopMostForm);
		}

		private void butSetIn_Click(object sender, EventArgs e)
		{
			if (pgTrackCamera.SelectedObject != null)
			{
				kACCamera c = pgTrackCamera.SelectedObject as kACCamera;
				// The point is changed outside the grid, so the grid is refreshed and both points
				// are pushed to the renderer.
				c.InPoint = editor.ksGraphics.getCurrentSplinePos();
				pgTrackCamera.Refresh();
				editor.ksGraphics.setCameraInOutPoints(c.InPoint, c.OutPoint);
			}
		}

		private void pgTrackCamera_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			kACCamera c = pgTrackCamera.SelectedObject as kACCamera;
			if (c != null)
			{
				editor.ksGraphics.setCameraInOutPoints(c.InPoint, c.OutPoint);
			}
		}

		private void butSetOut_Click(object sender, EventArgs e)
		{
			if (pgTrackCamera.SelectedObject != null)
			{
				kACCamera c = pgTrackCamera.SelectedObject as kACCamera;
				c.OutPoint = editor.ksGraphics.getCurrentSplinePos();
				pgTrackCamera.Refresh();
				editor.ksGraphics.setCameraInOutPoints(c.InPoint, c.OutPoint);
			}
		}

		private void butSetCurrentPoint_Click(object sender, EventArgs e)
		{
			float v = 0.0f;
			// Text that does not parse moves to position 0, because TryParse sets v to 0 on
			// failure.
			float.TryParse(txtSetCurrent.Text, out v);
			editor.ksGraphics.setCurrentSplinePos(v);
			pgWaypoint.SelectedObject = editor.ksGraphics.getCurrentWaypointInfo();
		}

		private void txtSetCurrent_TextChanged(object sender, EventArgs e)
		{
			float v = 0.0f;
			float.TryParse(txtSetCurrent.Text, out v);
			// Same as the button, but this runs on every keystroke.
			editor.ksGraphics.setCurrentSplinePos(v);
			pgWaypoint.SelectedObject = editor.ksGraphics.getCurrentWaypointInfo();
		}

		private void openFBXAnimationToolStripMenuItem_Click(object sender, EventArgs e)
		{
			formsTopMost(false);
			openFileDialog1.Filter = "FBX Files (*.fbx)|*.fbx";
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				editor.ksGraphics.loadFBXAnimation(openFileDialog1.FileName);
				// Remove and then Insert moves the file to the front of the recent animations list
				// without leaving a duplicate.
				brineRex.Properties.Settings.Default.OpenFBX_Anim.Remove(openFileDialog1.FileName);
				brineRex.Properties.Settings.Default.OpenFBX_Anim.Insert(0, openFileDialog1.FileName);
				loadRecentMenu(false, false, true);
			}

			formsTopMost(brineRex.Properties.Settings.Default.CurrentTopMostForm);
		}

		private void txtAnimationSpeed_Scroll(object sender, EventArgs e)
		{
			// The trackbar value is scaled by 0.001, so 1000 gives a speed of 1.0.
			editor.ksGraphics.setAnimationSpeed(txtAnimationSpeed.Value * 0.001f);
		}
	}
}
