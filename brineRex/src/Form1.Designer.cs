using BeldelixSim;

using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

namespace brineRex
{
    public partial class Form1 : BeldelixSim.GameForm, IMaterialOptionListener
    {
        public enum Projects { Empty, Car, Track }

        // Scene tree image indices, in the order the constructor adds the icons.
        public const int NULL_NODE = 0;
        public const int MESH_NODE = 1;
        public const int SKINNED_MESH_PARENT = 2;
        public const int MESH_PARENT = 3;
        public const int SKINNED_MESH_NODE = 4;

        private string lastReloadedTexture = string.Empty;
        
        void exportTexturesFromKN5ToolStripMenuItem_Click(object sender, EventArgs e)
		{
            if (isKN5) {
                FolderBrowserDialog fbd = new FolderBrowserDialog();
                if (fbd.ShowDialog()==DialogResult.OK)
                {
                    foreach (TreeNode tNode in trMaterials.Nodes[1].Nodes)
                    {
                        string[] texNames = tNode.Text.Split(new string[]{"::"},StringSplitOptions.None);
                        FileInfo texFile = new FileInfo(Path.Combine(fbd.SelectedPath, texNames[1]));
                        if (texFile.Exists)
                        {
                            texFile.Delete();
                        }
                        this.editor.ksGraphics.saveTexture(texNames[1],fbd.SelectedPath);
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                    }
                    MessageBox.Show("Textures saved");
                }
            }
		}
		
		private void copyMaterialToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.clipMatVars = new List<KeyValuePair<string, string>>();
			foreach (Control c in this.panVars.Controls) {
				if (c is ksMaterialVar) {
                    ksMaterialVar mVar = (ksMaterialVar)c;
                    KeyValuePair<string, string> varPair = new KeyValuePair<string, string>(mVar.getName(), mVar.getValue());
					
					this.clipMatVars.Add(varPair);
				}
			}
		}
		
		void pasteMaterialToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(this, "Do you really want to paste the material values","Warning",MessageBoxButtons.YesNo,MessageBoxIcon.Hand) == System.Windows.Forms.DialogResult.No) {
				return;
			}
			foreach (KeyValuePair<string,string> kvp in clipMatVars) {
				foreach (Control c in this.panVars.Controls) {
                                    if (c is ksMaterialVar) {
                                        ksMaterialVar mVar = (ksMaterialVar)c;
                                        if (mVar.getName() == kvp.Key)
                                        {
                                            mVar.setValue(kvp.Value);
                                        }
					}
				}
			}
		}
		
		private void carPipelineToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Process.Start("https://drive.google.com/open?id=DOCUMENT_ID");
		}
		
		void button11_Click(object sender, EventArgs e)
		{
			editor.ksGraphics.setMeshPropertyByMaterial(null, norveRix.kMeshProperty.PROPERTY_CASTS_SHADOWS,0);
		}
		
		void butMatCastShwON_Click(object sender, EventArgs e)
		{
			if (this.trMaterials.SelectedNode!=null) {
                            if(this.trMaterials.SelectedNode.Tag is norveRix.kMaterial)
                            editor.ksGraphics.setMeshPropertyByMaterial(this.trMaterials.SelectedNode.Tag as norveRix.kMaterial,norveRix.kMeshProperty.PROPERTY_CASTS_SHADOWS,1);
			}
		}
		
		void butMatCastShwOFF_Click(object sender, EventArgs e)
		{
			if (this.trMaterials.SelectedNode!=null) {
                          if(  this.trMaterials.SelectedNode.Tag is norveRix.kMaterial)
				editor.ksGraphics.setMeshPropertyByMaterial(this.trMaterials.SelectedNode.Tag as norveRix.kMaterial,norveRix.kMeshProperty.PROPERTY_CASTS_SHADOWS,0);
			}
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private ImageList sceneIconList;
        private ToolStripMenuItem openKN5ToolStripMenuItem;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.sceneIconList = new ImageList(this.components);
            this.panTreeViews = new Panel();
            this.menuStrip1 = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.exitToolStripMenuItem = new ToolStripMenuItem();
            this.openFileDialog1 = new OpenFileDialog();
            this.panScene = new Panel();
            this.tabBottom = new TabControl();
            this.tpB_Object = new TabPage();
            this.tpB_Materials = new TabPage();
            this.openFBXToolStripMenuItem = new ToolStripMenuItem();
            this.tpB_Cameras = new TabPage();
            this.pgCamera = new PropertyGrid();
            this.lstCameras = new ListBox();
            this.tpB_Illumination = new TabPage();
            this.pgIllumination = new PropertyGrid();
            this.colorDialog1 = new ColorDialog();
            this.label2 = new Label();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.propertyGrid2 = new PropertyGrid();
            this.trSunHeight = new TrackBar();
            this.butSaveColors = new Button();
            this.saveKN5TextToolStripMenuItem = new ToolStripMenuItem();
            this.savePersistenceToolStripMenuItem = new ToolStripMenuItem();
            this.tabMain = new TabControl();
            this.tpScene = new TabPage();
            this.treeView1 = new TreeView();
            this.tpMaterial = new TabPage();
            this.cmbShader = new ComboBox();
            this.panVars = new Panel();
            this.lblSelectedMaterial = new Label();
            this.pgMaterials = new PropertyGrid();
            this.propertyGrid1 = new PropertyGrid();
            this.tpB_Track = new TabPage();
            this.lstStartPoints = new ListBox();
            this.lblSunAngle = new Label();
            this.txtShadowBias2 = new TextBox();
            this.txtShadowBias1 = new TextBox();
            this.txtShadowBias0 = new TextBox();
            this.carToolStripMenuItem = new ToolStripMenuItem();
            this.trackToolStripMenuItem = new ToolStripMenuItem();
            this.tpB_TrackCameras = new TabPage();
            this.pgTrackCamera = new PropertyGrid();
            this.butAddCamera = new Button();
            this.lstTrackCameras = new ListBox();
            this.butRefreshTrackCameras = new Button();
            this.butSetFromHere = new Button();
            this.trackCamerasToolStripMenuItem = new ToolStripMenuItem();
            this.openToolStripMenuItem = new ToolStripMenuItem();
            this.saveToolStripMenuItem = new ToolStripMenuItem();
            this.mergeToolStripMenuItem = new ToolStripMenuItem();
            this.trackV2ToolStripMenuItem = new ToolStripMenuItem();
            this.button1 = new Button();
            this.button2 = new Button();
            this.trMaterials = new TreeView();
            this.splineToolStripMenuItem = new ToolStripMenuItem();
            this.loadToolStripMenuItem = new ToolStripMenuItem();
            this.butSetOut = new Button();
            this.butSetIn = new Button();
            this.butSetCurrentPoint = new Button();
            this.txtSetCurrent = new TextBox();
            this.openFBXAnimationToolStripMenuItem = new ToolStripMenuItem();
            this.tpB_Animation = new TabPage();
            this.txtAnimationSpeed = new TrackBar();
            this.tpB_Batch = new TabPage();
            this.lstSelectedNodes = new ListBox();
            this.butFilter = new Button();
            this.txtFilter = new TextBox();
            this.butCastOff = new Button();
            this.button3 = new Button();
            this.txtSetLodOUT = new TextBox();
            this.txtSetLodIN = new TextBox();
            this.butSetLOD = new Button();
            this.button4 = new Button();
            this.butActiveOff = new Button();
            this.butTransparentOff = new Button();
            this.butTransparentOn = new Button();
            this.tpB_AI = new TabPage();
            this.pgWaypoint = new PropertyGrid();
            this.butAIBack1 = new Button();
            this.butAIBack2 = new Button();
            this.butAIForward2 = new Button();
            this.butAIForward1 = new Button();
            this.butCalcRadius = new Button();
            this.numRadius = new NumericUpDown();
            this.saveToolStripMenuItem1 = new ToolStripMenuItem();
            this.butRenderableOn = new Button();
            this.butRenderableOff = new Button();
            this.saveHierarchyToolStripMenuItem = new ToolStripMenuItem();
            this.loadDriverBasePosToolStripMenuItem = new ToolStripMenuItem();
            this.butReorder = new Button();
            this.carNoTexturesToolStripMenuItem = new ToolStripMenuItem();
            this.viewToolStripMenuItem = new ToolStripMenuItem();
            this.viewAxisMenuItem = new ToolStripMenuItem();
            this.tpB_CarAnimation = new TabPage();
            this.button5 = new Button();
            this.groupBox1 = new GroupBox();
            this.trSusRR = new TrackBar();
            this.trSusLR = new TrackBar();
            this.trSusRF = new TrackBar();
            this.trSusLF = new TrackBar();
            this.trSteer = new TrackBar();
            this.label5 = new Label();
            this.trWheelSpeed = new TrackBar();
            this.label4 = new Label();
            this.collapseButton = new Button();
            this.tpB_CameraSpline = new TabPage();
            this.but_browseSplineFile = new Button();
            this.trackbar_speed = new TrackBar();
            this.but_stopSpline = new Button();
            this.but_playSpline = new Button();
            this.lab_cameraSplineCurrentlySelectedFile = new Label();
            this.label7 = new Label();
            this.track_lookAhead = new TrackBar();
            this.label6 = new Label();
            this.lab_lookahead = new Label();
            this.tb_splinePosition = new TrackBar();
            this.label8 = new Label();
            this.lab_speedms = new Label();
            this.shaderHelpButton = new Button();
            this.loadPersistenceToolStripMenuItem = new ToolStripMenuItem();
            this.oFileDialogPersistence = new OpenFileDialog();
            this.tpB_CubeMapRender = new TabPage();
            this.clbCubeMap = new CheckedListBox();
            this.btnCubeMapListRefresh = new Button();
            this.refreshCubeMapRenderer = new Button();
            this.tb_azimuthAngle = new TrackBar();
            this.tb_zenithAngle = new TrackBar();
            this.label3 = new Label();
            this.label1 = new Label();
            this.but_pauseSpline = new Button();
            this.cbCamber = new CheckBox();
            this.cbSplineRight = new CheckBox();
            this.cbSplineLeft = new CheckBox();
            this.cbAllowSplineEdit = new CheckBox();
            this.butRefreshSplines = new Button();
            this.label9 = new Label();
            this.btResample = new Button();
            this.numSampler = new NumericUpDown();
            this.lblNumberOfSamples = new Label();
            this.label10 = new Label();
            this.cbShowInterpolation = new CheckBox();
            this.btEditSpline = new Button();
            this.button6 = new Button();
            this.button7 = new Button();
            this.btInvertCamber = new Button();
            this.button9 = new Button();
            this.label13 = new Label();
            this.pgWaypointAdd = new PropertyGrid();
            this.label11 = new Label();
            this.carExperimentalToolStripMenuItem = new ToolStripMenuItem();
            this.tpB_DLC = new TabPage();
            this.numDLC_Key = new NumericUpDown();
            this.butMatTransON = new Button();
            this.button8 = new Button();
            this.button10 = new Button();
            this.label12 = new Label();
            this.label14 = new Label();
            this.txtCarGrip = new TextBox();
            this.labProjSpeed = new Label();
            this.utilitiesToolStripMenuItem = new ToolStripMenuItem();
            this.editorDataToolStripMenuItem = new ToolStripMenuItem();
            this.editProjectToolStripMenuItem = new ToolStripMenuItem();
            this.openCarProjectToolStripMenuItem = new ToolStripMenuItem();
            this.openProjectToolStripMenuItem = new ToolStripMenuItem();
            this.saveProjectAsKN5ToolStripMenuItem = new ToolStripMenuItem();
            this.recentProjectsToolStripMenuItem = new ToolStripMenuItem();
            this.recentFBXFilesToolStripMenuItem = new ToolStripMenuItem();
            this.recentFBXAnimFilesToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolStripSeparator5 = new ToolStripSeparator();
            this.toolStripSeparator6 = new ToolStripSeparator();
            this.loadLod1ToolStripMenuItem = new ToolStripMenuItem();
            this.loadLod2ToolStripMenuItem = new ToolStripMenuItem();
            this.loadLod3ToolStripMenuItem = new ToolStripMenuItem();
            this.loadLod4ToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator7 = new ToolStripSeparator();
            this.restartEditorToolStripMenuItem = new ToolStripMenuItem();
            this.layViewPort = new TableLayoutPanel();
            this.btnCockpitHr = new Button();
            this.layPnlViewPort = new TableLayoutPanel();
            this.pnlButtons = new Panel();
            this.btnDamage = new Button();
            this.btnBlurred = new Button();
            this.btnSunE = new Button();
            this.btnSunW = new Button();
            this.btnShowGrid = new Button();
            this.label17 = new Label();
            this.label16 = new Label();
            this.label15 = new Label();
            this.layPnlScene = new TableLayoutPanel();
            this.pnlSearch = new Panel();
            this.txtSceneSearch = new TextBox();
            this.btnSearchPrev = new Button();
            this.btnSearchNext = new Button();
            this.picMeshParent = new PictureBox();
            this.picSMeshParent = new PictureBox();
            this.picNull = new PictureBox();
            this.picMesh = new PictureBox();
            this.btnSearchClear = new Button();
            this.lblSearchCS = new Label();
            this.picSMesh = new PictureBox();
            this.textureReviewToolStripMenuItem = new ToolStripMenuItem();
            this.sceneOnFormToolStripMenuItem = new ToolStripMenuItem();
            this.materialOnFormToolStripMenuItem = new ToolStripMenuItem();
            this.layPnlMaterial = new TableLayoutPanel();
            this.layPnlMain = new TableLayoutPanel();
            this.pnlBottom = new Panel();
            this.panel3 = new Panel();
            this.panel4 = new Panel();
            this.layB_Object = new TableLayoutPanel();
            this.panel5 = new Panel();
            this.layB_Materials = new TableLayoutPanel();
            this.panel6 = new Panel();
            this.layB_Cameras = new TableLayoutPanel();
            this.layB_Illumination = new TableLayoutPanel();
            this.panel7 = new Panel();
            this.layB_Track = new TableLayoutPanel();
            this.layB_TrackCameras = new TableLayoutPanel();
            this.panel8 = new Panel();
            this.layB_Animation = new TableLayoutPanel();
            this.layB_Batch = new TableLayoutPanel();
            this.panel10 = new Panel();
            this.panel9 = new Panel();
            this.layB_AI = new TableLayoutPanel();
            this.panel11 = new Panel();
            this.panel12 = new Panel();
            this.layB_CarAnimation = new TableLayoutPanel();
            this.panel13 = new Panel();
            this.panel14 = new Panel();
            this.layB_CameraSpline = new TableLayoutPanel();
            this.panel15 = new Panel();
            this.panel16 = new Panel();
            this.layB_CubeMapRender = new TableLayoutPanel();
            this.panel17 = new Panel();
            this.layB_DLC = new TableLayoutPanel();
            this.panel18 = new Panel();
            this.toolsOnFormToolStripMenuItem = new ToolStripMenuItem();
            this.layoutsToolStripMenuItem = new ToolStripMenuItem();
            this.layoutStripTextBox0 = new ToolStripTextBox();
            this.layoutToolStripMenuItem0 = new ToolStripMenuItem();
            this.layoutStripTextBox1 = new ToolStripTextBox();
            this.layoutToolStripMenuItem2 = new ToolStripMenuItem();
            this.layoutStripTextBox2 = new ToolStripTextBox();
            this.layoutToolStripMenuItem3 = new ToolStripMenuItem();
            this.layoutStripTextBox3 = new ToolStripTextBox();
            this.layoutToolStripMenuItem4 = new ToolStripMenuItem();
            this.layoutStripTextBox4 = new ToolStripTextBox();
            this.toolStripSeparator8 = new ToolStripSeparator();
            this.saveCurrentToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator9 = new ToolStripSeparator();
            this.layoutToolStripMenuItem5 = new ToolStripMenuItem();
            this.layoutStripTextBox5 = new ToolStripTextBox();
            this.layoutToolStripMenuItem6 = new ToolStripMenuItem();
            this.layoutStripTextBox6 = new ToolStripTextBox();
            this.layoutToolStripMenuItem7 = new ToolStripMenuItem();
            this.layoutStripTextBox7 = new ToolStripTextBox();
            this.layoutToolStripMenuItem8 = new ToolStripMenuItem();
            this.layoutStripTextBox8 = new ToolStripTextBox();
            this.layoutToolStripMenuItem9 = new ToolStripMenuItem();
            this.layoutStripTextBox9 = new ToolStripTextBox();
            this.layoutToolStripMenuItem1 = new ToolStripMenuItem();
            this.label18 = new Label();
            this.cmbWeather = new ComboBox();
            this.btnLoadWeather = new Button();
            this.toolStripSeparator10 = new ToolStripSeparator();
            this.topMostFormsToolStripMenuItem = new ToolStripMenuItem();
            this.cmbPPfx = new ComboBox();
            this.butPPLoadfx = new Button();
            this.label19 = new Label();
            this.butSetPriority = new Button();
            this.txtSetPriority = new TextBox();
            this.tpB_Scripts = new TabPage();
            this.layB_Dashboard = new TableLayoutPanel();
            this.pnlDashboardTarget = new Panel();
            this.pnlDashboardControls = new Panel();
            this.cbDataScript = new ComboBox();
            this.btnDashboardCopyToClipboard = new Button();
            this.panel19 = new Panel();
            this.lblFOV = new Label();
            this.label20 = new Label();
            this.trkNearPlane = new TrackBar();
            this.label21 = new Label();
            this.trkMouseSpeed = new TrackBar();
            this.label24 = new Label();
            this.tbDirection = new TextBox();
            this.tbPosition = new TextBox();
            this.label22 = new Label();
            this.nameEditorToolStripMenuItem = new ToolStripMenuItem();
            this.exportTexturesFromKN5ToolStripMenuItem = new ToolStripMenuItem();
            this.materialToolsToolStripMenuItem = new ToolStripMenuItem();
            this.copyMaterialToolStripMenuItem = new ToolStripMenuItem();
            this.pasteMaterialToolStripMenuItem = new ToolStripMenuItem();
            this.carPipelineToolStripMenuItem = new ToolStripMenuItem();
            this.button11 = new Button();
            this.butMatCastShwON = new Button();
            this.butMatCastShwOFF = new Button();
            this.openKN5ToolStripMenuItem = new ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.tabBottom.SuspendLayout();
            this.layViewPort.SuspendLayout();
            this.layPnlViewPort.SuspendLayout();
            this.layPnlScene.SuspendLayout();
            this.layPnlMaterial.SuspendLayout();
            this.layPnlMain.SuspendLayout();
            this.layB_Object.SuspendLayout();
            this.layB_Materials.SuspendLayout();
            this.layB_Cameras.SuspendLayout();
            this.layB_Illumination.SuspendLayout();
            this.layB_Track.SuspendLayout();
            this.layB_TrackCameras.SuspendLayout();
            this.layB_Animation.SuspendLayout();
            this.layB_Batch.SuspendLayout();
            this.layB_AI.SuspendLayout();
            this.layB_CarAnimation.SuspendLayout();
            this.layB_CameraSpline.SuspendLayout();
            this.layB_CubeMapRender.SuspendLayout();
            this.layB_DLC.SuspendLayout();
            this.layB_Dashboard.SuspendLayout();
            this.SuspendLayout();
            // sceneIconList
            this.sceneIconList.ColorDepth = ColorDepth.Depth32Bit;
            // menuStrip1
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.openCarProjectToolStripMenuItem,
            this.trackCamerasToolStripMenuItem,
            this.splineToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.layoutsToolStripMenuItem,
            this.utilitiesToolStripMenuItem});
            this.menuStrip1.Name = "menuStrip1";
            // fileToolStripMenuItem
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.openFBXToolStripMenuItem,
            this.openKN5ToolStripMenuItem,
            this.recentFBXFilesToolStripMenuItem,
            this.toolStripSeparator1,
            this.openFBXAnimationToolStripMenuItem,
            this.recentFBXAnimFilesToolStripMenuItem,
            this.toolStripSeparator2,
            this.saveKN5TextToolStripMenuItem,
            this.savePersistenceToolStripMenuItem,
            this.loadPersistenceToolStripMenuItem,
            this.toolStripSeparator3,
            this.saveHierarchyToolStripMenuItem,
            this.loadDriverBasePosToolStripMenuItem,
            this.toolStripSeparator4,
            this.restartEditorToolStripMenuItem,
            this.toolStripSeparator10,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "File";
            this.openFBXToolStripMenuItem.Name = "openFBXToolStripMenuItem";
            this.openFBXToolStripMenuItem.Text = "Open FBX";
            this.openFBXToolStripMenuItem.Click += this.openFBXToolStripMenuItem_Click;
            this.openKN5ToolStripMenuItem.Name = "openKN5ToolStripMenuItem";
            this.openKN5ToolStripMenuItem.Text = "Open KN5";
            this.openKN5ToolStripMenuItem.Click += this.openKN5ToolStripMenuItem_Click;
            this.recentFBXFilesToolStripMenuItem.Name = "recentFBXFilesToolStripMenuItem";
            this.recentFBXFilesToolStripMenuItem.Text = "Recent FBX files";
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.openFBXAnimationToolStripMenuItem.Name = "openFBXAnimationToolStripMenuItem";
            this.openFBXAnimationToolStripMenuItem.Text = "Open FBX animation";
            this.openFBXAnimationToolStripMenuItem.Click += this.openFBXAnimationToolStripMenuItem_Click;
            this.recentFBXAnimFilesToolStripMenuItem.Name = "recentFBXAnimFilesToolStripMenuItem";
            this.recentFBXAnimFilesToolStripMenuItem.Text = "Recent FBX animation files";
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // saveKN5TextToolStripMenuItem
            this.saveKN5TextToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.carToolStripMenuItem,
            this.carNoTexturesToolStripMenuItem,
            this.carExperimentalToolStripMenuItem,
            this.trackToolStripMenuItem,
            this.trackV2ToolStripMenuItem});
            this.saveKN5TextToolStripMenuItem.Name = "saveKN5TextToolStripMenuItem";
            this.saveKN5TextToolStripMenuItem.Text = "Save KN5";
            this.saveKN5TextToolStripMenuItem.Click += this.saveKN5TextToolStripMenuItem_Click;
            this.carToolStripMenuItem.Name = "carToolStripMenuItem";
            this.carToolStripMenuItem.Text = "Car";
            this.carToolStripMenuItem.Click += this.carToolStripMenuItem_Click;
            this.carNoTexturesToolStripMenuItem.Name = "carNoTexturesToolStripMenuItem";
            this.carNoTexturesToolStripMenuItem.Text = "Car (no textures)";
            this.carNoTexturesToolStripMenuItem.Click += this.carNoTexturesToolStripMenuItem_Click;
            this.carExperimentalToolStripMenuItem.Name = "carExperimentalToolStripMenuItem";
            this.carExperimentalToolStripMenuItem.Text = "Car (experimental)";
            this.carExperimentalToolStripMenuItem.Click += this.carExperimentalToolStripMenuItem_Click;
            this.trackToolStripMenuItem.Name = "trackToolStripMenuItem";
            this.trackToolStripMenuItem.Text = "Track";
            this.trackToolStripMenuItem.Click += this.trackToolStripMenuItem_Click;
            this.trackV2ToolStripMenuItem.Name = "trackV2ToolStripMenuItem";
            this.trackV2ToolStripMenuItem.Text = "Track V2";
            this.trackV2ToolStripMenuItem.Click += this.trackV2ToolStripMenuItem_Click;
            this.savePersistenceToolStripMenuItem.Name = "savePersistenceToolStripMenuItem";
            this.savePersistenceToolStripMenuItem.Text = "Save persistence";
            this.savePersistenceToolStripMenuItem.Click += this.savePersistenceToolStripMenuItem_Click;
            this.loadPersistenceToolStripMenuItem.Name = "loadPersistenceToolStripMenuItem";
            this.loadPersistenceToolStripMenuItem.Text = "Load persistence";
            this.loadPersistenceToolStripMenuItem.Click += this.loadPersistenceToolStripMenuItem_Click;
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.saveHierarchyToolStripMenuItem.Name = "saveHierarchyToolStripMenuItem";
            this.saveHierarchyToolStripMenuItem.Text = "Save hierarchy";
            this.saveHierarchyToolStripMenuItem.Click += this.saveHierarchyToolStripMenuItem_Click;
            this.loadDriverBasePosToolStripMenuItem.Name = "loadDriverBasePosToolStripMenuItem";
            this.loadDriverBasePosToolStripMenuItem.Text = "Load driver base pos";
            this.loadDriverBasePosToolStripMenuItem.Click += this.loadDriverBasePosToolStripMenuItem_Click;
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.restartEditorToolStripMenuItem.Name = "restartEditorToolStripMenuItem";
            this.restartEditorToolStripMenuItem.Text = "Restart editor";
            this.restartEditorToolStripMenuItem.Click += this.restartEditorToolStripMenuItem_Click;
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += this.exitToolStripMenuItem_Click;
            // openCarProjectToolStripMenuItem
            this.openCarProjectToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.openProjectToolStripMenuItem,
            this.recentProjectsToolStripMenuItem,
            this.editProjectToolStripMenuItem,
            this.toolStripSeparator5,
            this.saveProjectAsKN5ToolStripMenuItem,
            this.loadLod1ToolStripMenuItem,
            this.loadLod2ToolStripMenuItem,
            this.loadLod3ToolStripMenuItem,
            this.loadLod4ToolStripMenuItem});
            this.openCarProjectToolStripMenuItem.Name = "openCarProjectToolStripMenuItem";
            this.openCarProjectToolStripMenuItem.Text = "Car Project";
            this.openProjectToolStripMenuItem.Name = "openProjectToolStripMenuItem";
            this.openProjectToolStripMenuItem.Text = "Open project";
            this.openProjectToolStripMenuItem.Click += this.openProjectToolStripMenuItem_Click;
            this.recentProjectsToolStripMenuItem.Name = "recentProjectsToolStripMenuItem";
            this.recentProjectsToolStripMenuItem.Text = "Recent projects";
            this.editProjectToolStripMenuItem.Name = "editProjectToolStripMenuItem";
            this.editProjectToolStripMenuItem.Text = "Edit project";
            this.editProjectToolStripMenuItem.Click += this.editProjectToolStripMenuItem_Click;
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.saveProjectAsKN5ToolStripMenuItem.Name = "saveProjectAsKN5ToolStripMenuItem";
            this.saveProjectAsKN5ToolStripMenuItem.Text = "Save project as KN5";
            this.saveProjectAsKN5ToolStripMenuItem.Visible = false;
            this.saveProjectAsKN5ToolStripMenuItem.Click += this.saveProjectAsKN5ToolStripMenuItem_Click;
            this.loadLod1ToolStripMenuItem.Name = "loadLod1ToolStripMenuItem";
            this.loadLod1ToolStripMenuItem.Text = "Load LOD 1";
            this.loadLod1ToolStripMenuItem.Visible = false;
            this.loadLod1ToolStripMenuItem.Click += this.loadLod1ToolStripMenuItem_Click;
            this.loadLod2ToolStripMenuItem.Name = "loadLod2ToolStripMenuItem";
            this.loadLod2ToolStripMenuItem.Text = "Load LOD 2";
            this.loadLod2ToolStripMenuItem.Visible = false;
            this.loadLod2ToolStripMenuItem.Click += this.loadLod2ToolStripMenuItem_Click;
            this.loadLod3ToolStripMenuItem.Name = "loadLod3ToolStripMenuItem";
            this.loadLod3ToolStripMenuItem.Text = "Load LOD 3";
            this.loadLod3ToolStripMenuItem.Visible = false;
            this.loadLod3ToolStripMenuItem.Click += this.loadLod3ToolStripMenuItem_Click;
            this.loadLod4ToolStripMenuItem.Name = "loadLod4ToolStripMenuItem";
            this.loadLod4ToolStripMenuItem.Text = "Load LOD 4";
            this.loadLod4ToolStripMenuItem.Visible = false;
            this.loadLod4ToolStripMenuItem.Click += this.loadLod4ToolStripMenuItem_Click;
            // trackCamerasToolStripMenuItem
            this.trackCamerasToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.mergeToolStripMenuItem});
            this.trackCamerasToolStripMenuItem.Name = "trackCamerasToolStripMenuItem";
            this.trackCamerasToolStripMenuItem.Text = "Track Cameras";
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Text = "Open";
            this.openToolStripMenuItem.Click += this.openTrackCamerasToolStripMenuItem_Click;
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Text = "Save";
            this.saveToolStripMenuItem.Click += this.saveTrackCamerasToolStripMenuItem_Click;
            this.mergeToolStripMenuItem.Name = "mergeToolStripMenuItem";
            this.mergeToolStripMenuItem.Text = "Merge";
            // splineToolStripMenuItem
            this.splineToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.loadToolStripMenuItem,
            this.saveToolStripMenuItem1});
            this.splineToolStripMenuItem.Name = "splineToolStripMenuItem";
            this.splineToolStripMenuItem.Text = "AI Spline";
            this.loadToolStripMenuItem.Name = "loadToolStripMenuItem";
            this.loadToolStripMenuItem.Text = "Load";
            this.loadToolStripMenuItem.Click += this.loadToolStripMenuItem_Click;
            this.saveToolStripMenuItem1.Name = "saveToolStripMenuItem1";
            this.saveToolStripMenuItem1.Text = "Save";
            this.saveToolStripMenuItem1.Click += this.saveToolStripMenuItem1_Click;
            // viewToolStripMenuItem
            this.viewToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.viewAxisMenuItem,
            this.toolStripSeparator6,
            this.sceneOnFormToolStripMenuItem,
            this.materialOnFormToolStripMenuItem,
            this.toolsOnFormToolStripMenuItem,
            this.toolStripSeparator7,
            this.topMostFormsToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Text = "View";
            this.viewAxisMenuItem.Name = "viewAxisMenuItem";
            this.viewAxisMenuItem.Text = "Axis";
            this.viewAxisMenuItem.Click += this.viewAxisMenuItem_Click;
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.sceneOnFormToolStripMenuItem.Name = "sceneOnFormToolStripMenuItem";
            this.sceneOnFormToolStripMenuItem.Text = "Scene on form";
            this.sceneOnFormToolStripMenuItem.Click += this.sceneOnFormToolStripMenuItem_Click;
            this.materialOnFormToolStripMenuItem.Name = "materialOnFormToolStripMenuItem";
            this.materialOnFormToolStripMenuItem.Text = "Materials on form";
            this.materialOnFormToolStripMenuItem.Click += this.materialOnFormToolStripMenuItem_Click;
            this.toolsOnFormToolStripMenuItem.Name = "toolsOnFormToolStripMenuItem";
            this.toolsOnFormToolStripMenuItem.Text = "Tools on form";
            this.toolsOnFormToolStripMenuItem.Click += this.toolsOnFormToolStripMenuItem_Click;
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.topMostFormsToolStripMenuItem.Name = "topMostFormsToolStripMenuItem";
            this.topMostFormsToolStripMenuItem.Text = "Top-most forms";
            this.topMostFormsToolStripMenuItem.Click += this.topMostFormsToolStripMenuItem_Click;
            // layoutsToolStripMenuItem
            this.layoutsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.layoutToolStripMenuItem0,
            this.layoutToolStripMenuItem1,
            this.layoutToolStripMenuItem2,
            this.layoutToolStripMenuItem3,
            this.layoutToolStripMenuItem4,
            this.layoutToolStripMenuItem5,
            this.layoutToolStripMenuItem6,
            this.layoutToolStripMenuItem7,
            this.layoutToolStripMenuItem8,
            this.layoutToolStripMenuItem9,
            this.toolStripSeparator8,
            this.saveCurrentToolStripMenuItem});
            this.layoutsToolStripMenuItem.Name = "layoutsToolStripMenuItem";
            this.layoutsToolStripMenuItem.Text = "Layouts";
            this.layoutToolStripMenuItem0.DropDownItems.Add(this.layoutStripTextBox0);
            this.layoutToolStripMenuItem0.Name = "layoutToolStripMenuItem0";
            this.layoutToolStripMenuItem0.Click += this.layoutToolStripMenuItem_Click;
            this.layoutStripTextBox0.Name = "layoutStripTextBox0";
            this.components.Add(this.layoutStripTextBox0);
            this.layoutStripTextBox0.TextChanged += this.layoutStripTextBox_TextChanged;
            this.layoutToolStripMenuItem1.DropDownItems.Add(this.layoutStripTextBox1);
            this.layoutToolStripMenuItem1.Name = "layoutToolStripMenuItem1";
            this.layoutToolStripMenuItem1.Click += this.layoutToolStripMenuItem_Click;
            this.layoutStripTextBox1.Name = "layoutStripTextBox1";
            this.components.Add(this.layoutStripTextBox1);
            this.layoutStripTextBox1.TextChanged += this.layoutStripTextBox_TextChanged;
            this.layoutToolStripMenuItem2.DropDownItems.Add(this.layoutStripTextBox2);
            this.layoutToolStripMenuItem2.Name = "layoutToolStripMenuItem2";
            this.layoutToolStripMenuItem2.Click += this.layoutToolStripMenuItem_Click;
            this.layoutStripTextBox2.Name = "layoutStripTextBox2";
            this.components.Add(this.layoutStripTextBox2);
            this.layoutStripTextBox2.TextChanged += this.layoutStripTextBox_TextChanged;
            this.layoutToolStripMenuItem3.DropDownItems.Add(this.layoutStripTextBox3);
            this.layoutToolStripMenuItem3.Name = "layoutToolStripMenuItem3";
            this.layoutToolStripMenuItem3.Click += this.layoutToolStripMenuItem_Click;
            this.layoutStripTextBox3.Name = "layoutStripTextBox3";
            this.components.Add(this.layoutStripTextBox3);
            this.layoutStripTextBox3.TextChanged += this.layoutStripTextBox_TextChanged;
            this.layoutToolStripMenuItem4.DropDownItems.Add(this.layoutStripTextBox4);
            this.layoutToolStripMenuItem4.Name = "layoutToolStripMenuItem4";
            this.layoutToolStripMenuItem4.Click += this.layoutToolStripMenuItem_Click;
            this.layoutStripTextBox4.Name = "layoutStripTextBox4";
            this.components.Add(this.layoutStripTextBox4);
            this.layoutStripTextBox4.TextChanged += this.layoutStripTextBox_TextChanged;
            this.layoutToolStripMenuItem5.DropDownItems.Add(this.layoutStripTextBox5);
            this.layoutToolStripMenuItem5.Name = "layoutToolStripMenuItem5";
            this.layoutToolStripMenuItem5.Click += this.layoutToolStripMenuItem_Click;
            this.layoutStripTextBox5.Name = "layoutStripTextBox5";
            this.components.Add(this.layoutStripTextBox5);
            this.layoutStripTextBox5.TextChanged += this.layoutStripTextBox_TextChanged;
            this.layoutToolStripMenuItem6.DropDownItems.Add(this.layoutStripTextBox6);
            this.layoutToolStripMenuItem6.Name = "layoutToolStripMenuItem6";
            this.layoutToolStripMenuItem6.Click += this.layoutToolStripMenuItem_Click;
            this.layoutStripTextBox6.Name = "layoutStripTextBox6";
            this.components.Add(this.layoutStripTextBox6);
            this.layoutStripTextBox6.TextChanged += this.layoutStripTextBox_TextChanged;
            this.layoutToolStripMenuItem7.DropDownItems.Add(this.layoutStripTextBox7);
            this.layoutToolStripMenuItem7.Name = "layoutToolStripMenuItem7";
            this.layoutToolStripMenuItem7.Click += this.layoutToolStripMenuItem_Click;
            this.layoutStripTextBox7.Name = "layoutStripTextBox7";
            this.components.Add(this.layoutStripTextBox7);
            this.layoutStripTextBox7.TextChanged += this.layoutStripTextBox_TextChanged;
            this.layoutToolStripMenuItem8.DropDownItems.Add(this.layoutStripTextBox8);
            this.layoutToolStripMenuItem8.Name = "layoutToolStripMenuItem8";
            this.layoutToolStripMenuItem8.Click += this.layoutToolStripMenuItem_Click;
            this.layoutStripTextBox8.Name = "layoutStripTextBox8";
            this.components.Add(this.layoutStripTextBox8);
            this.layoutStripTextBox8.TextChanged += this.layoutStripTextBox_TextChanged;
            this.layoutToolStripMenuItem9.DropDownItems.Add(this.layoutStripTextBox9);
            this.layoutToolStripMenuItem9.Name = "layoutToolStripMenuItem9";
            this.layoutToolStripMenuItem9.Click += this.layoutToolStripMenuItem_Click;
            this.layoutStripTextBox9.Name = "layoutStripTextBox9";
            this.components.Add(this.layoutStripTextBox9);
            this.layoutStripTextBox9.TextChanged += this.layoutStripTextBox_TextChanged;
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.saveCurrentToolStripMenuItem.Name = "saveCurrentToolStripMenuItem";
            this.saveCurrentToolStripMenuItem.Text = "Save current";
            this.saveCurrentToolStripMenuItem.Click += this.saveCurrentToolStripMenuItem_Click;
            // utilitiesToolStripMenuItem
            this.utilitiesToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.editorDataToolStripMenuItem,
            this.toolStripSeparator9,
            this.textureReviewToolStripMenuItem,
            this.nameEditorToolStripMenuItem,
            this.exportTexturesFromKN5ToolStripMenuItem,
            this.materialToolsToolStripMenuItem,
            this.carPipelineToolStripMenuItem});
            this.utilitiesToolStripMenuItem.Name = "utilitiesToolStripMenuItem";
            this.utilitiesToolStripMenuItem.Text = "Utilities";
            this.editorDataToolStripMenuItem.Name = "editorDataToolStripMenuItem";
            this.editorDataToolStripMenuItem.Text = "Editor data";
            this.editorDataToolStripMenuItem.Click += this.editorDataToolStripMenuItem_Click;
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.textureReviewToolStripMenuItem.Name = "textureReviewToolStripMenuItem";
            this.textureReviewToolStripMenuItem.Text = "Texture review";
            this.textureReviewToolStripMenuItem.Visible = false;
            this.textureReviewToolStripMenuItem.Click += this.textureReviewToolStripMenuItem_Click;
            this.nameEditorToolStripMenuItem.Name = "nameEditorToolStripMenuItem";
            this.nameEditorToolStripMenuItem.Text = "Name editor";
            this.nameEditorToolStripMenuItem.Click += this.nameEditorToolStripMenuItem_Click;
            this.exportTexturesFromKN5ToolStripMenuItem.Name = "exportTexturesFromKN5ToolStripMenuItem";
            this.exportTexturesFromKN5ToolStripMenuItem.Text = "Export textures from KN5";
            this.exportTexturesFromKN5ToolStripMenuItem.Click += this.exportTexturesFromKN5ToolStripMenuItem_Click;
            this.materialToolsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
            this.copyMaterialToolStripMenuItem,
            this.pasteMaterialToolStripMenuItem});
            this.materialToolsToolStripMenuItem.Name = "materialToolsToolStripMenuItem";
            this.materialToolsToolStripMenuItem.Text = "Material tools";
            this.copyMaterialToolStripMenuItem.Name = "copyMaterialToolStripMenuItem";
            this.copyMaterialToolStripMenuItem.Text = "Copy material";
            this.copyMaterialToolStripMenuItem.Click += this.copyMaterialToolStripMenuItem_Click;
            this.pasteMaterialToolStripMenuItem.Name = "pasteMaterialToolStripMenuItem";
            this.pasteMaterialToolStripMenuItem.Text = "Paste material";
            this.pasteMaterialToolStripMenuItem.Click += this.pasteMaterialToolStripMenuItem_Click;
            this.carPipelineToolStripMenuItem.Name = "carPipelineToolStripMenuItem";
            this.carPipelineToolStripMenuItem.Text = "Car pipeline";
            this.carPipelineToolStripMenuItem.Click += this.carPipelineToolStripMenuItem_Click;
            // layPnlMain
            this.layPnlMain.ColumnCount = 2;
            this.layPnlMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 338F));
            this.layPnlMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.layPnlMain.Controls.Add(this.panTreeViews, 0, 0);
            this.layPnlMain.Controls.Add(this.layPnlViewPort, 1, 0);
            this.layPnlMain.Controls.Add(this.pnlBottom, 0, 1);
            this.layPnlMain.SetColumnSpan(this.pnlBottom, 2);
            this.layPnlMain.Dock = DockStyle.Fill;
            this.layPnlMain.Name = "layPnlMain";
            this.layPnlMain.RowCount = 2;
            this.layPnlMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.layPnlMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 250F));
            // panTreeViews
            this.panTreeViews.Controls.Add(this.tabMain);
            this.panTreeViews.Dock = DockStyle.Fill;
            this.panTreeViews.Name = "panTreeViews";
            // tabMain
            this.tabMain.Controls.Add(this.tpScene);
            this.tabMain.Controls.Add(this.tpMaterial);
            this.tabMain.Dock = DockStyle.Fill;
            this.tabMain.Name = "tabMain";
            // layPnlViewPort
            this.layPnlViewPort.ColumnCount = 1;
            this.layPnlViewPort.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.layPnlViewPort.Controls.Add(this.layViewPort, 0, 0);
            this.layPnlViewPort.Dock = DockStyle.Fill;
            this.layPnlViewPort.Name = "layPnlViewPort";
            this.layPnlViewPort.RowCount = 1;
            this.layPnlViewPort.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            // layViewPort
            this.layViewPort.Anchor = AnchorStyles.None;
            this.layViewPort.ColumnCount = 1;
            this.layViewPort.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.layViewPort.Controls.Add(this.panScene, 0, 0);
            this.layViewPort.Controls.Add(this.pnlButtons, 0, 1);
            this.layViewPort.Name = "layViewPort";
            this.layViewPort.RowCount = 2;
            this.layViewPort.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.layViewPort.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.layViewPort.Size = new System.Drawing.Size(930, 510);
            // panScene
            this.panScene.Dock = DockStyle.Fill;
            this.panScene.Name = "panScene";
            this.panScene.MouseClick += this.panScene_MouseClick;
            this.panScene.MouseDoubleClick += this.panScene_MouseDoubleClick;
            this.panScene.MouseDown += this.panScene_MouseDown;
            this.panScene.MouseEnter += this.panScene_MouseEnter;
            this.panScene.MouseLeave += this.panScene_MouseLeave;
            this.panScene.MouseHover += this.panScene_MouseHover;
            this.panScene.MouseMove += this.panScene_MouseMove;
            this.panScene.Resize += this.panScene_Resize;
            // pnlButtons
            this.pnlButtons.Controls.Add(this.label15);
            this.pnlButtons.Controls.Add(this.btnBlurred);
            this.pnlButtons.Controls.Add(this.btnCockpitHr);
            this.pnlButtons.Controls.Add(this.btnDamage);
            this.pnlButtons.Controls.Add(this.label16);
            this.pnlButtons.Controls.Add(this.btnSunW);
            this.pnlButtons.Controls.Add(this.btnSunE);
            this.pnlButtons.Controls.Add(this.label17);
            this.pnlButtons.Controls.Add(this.btnShowGrid);
            this.pnlButtons.Dock = DockStyle.Fill;
            this.pnlButtons.Name = "pnlButtons";
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(3, 6);
            this.label15.Name = "label15";
            this.label15.Text = "Car:";
            this.btnBlurred.Bounds = new System.Drawing.Rectangle(40, 2, 110, 23);
            this.btnBlurred.Name = "btnBlurred";
            this.btnBlurred.Text = "Blurred rims (F1)";
            this.btnBlurred.Click += this.btnBlurred_Click;
            this.btnCockpitHr.Bounds = new System.Drawing.Rectangle(153, 2, 110, 23);
            this.btnCockpitHr.Name = "btnCockpitHr";
            this.btnCockpitHr.Text = "Cockpit HR (F3)";
            this.btnCockpitHr.Click += this.btnCockpitHr_Click;
            this.btnDamage.Bounds = new System.Drawing.Rectangle(266, 2, 110, 23);
            this.btnDamage.Name = "btnDamage";
            this.btnDamage.Text = "Damage (F4)";
            this.btnDamage.Click += this.btnDamage_Click;
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(390, 6);
            this.label16.Name = "label16";
            this.label16.Text = "Sun:";
            this.btnSunW.Bounds = new System.Drawing.Rectangle(427, 2, 60, 23);
            this.btnSunW.Name = "btnSunW";
            this.btnSunW.Text = "Sun W";
            this.btnSunW.Click += this.btnSunW_Click;
            this.btnSunE.Bounds = new System.Drawing.Rectangle(490, 2, 60, 23);
            this.btnSunE.Name = "btnSunE";
            this.btnSunE.Text = "Sun E";
            this.btnSunE.Click += this.btnSunE_Click;
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(564, 6);
            this.label17.Name = "label17";
            this.label17.Text = "View:";
            this.btnShowGrid.Bounds = new System.Drawing.Rectangle(605, 2, 80, 23);
            this.btnShowGrid.Name = "btnShowGrid";
            this.btnShowGrid.Text = "Show grid";
            this.btnShowGrid.Click += this.btnShowGrid_Click;
            // pnlBottom
            this.pnlBottom.Controls.Add(this.tabBottom);
            this.pnlBottom.Dock = DockStyle.Fill;
            this.pnlBottom.Name = "pnlBottom";
            // tabBottom
            this.tabBottom.Controls.Add(this.tpB_Object);
            this.tabBottom.Controls.Add(this.tpB_Materials);
            this.tabBottom.Controls.Add(this.tpB_Cameras);
            this.tabBottom.Controls.Add(this.tpB_Illumination);
            this.tabBottom.Controls.Add(this.tpB_Track);
            this.tabBottom.Controls.Add(this.tpB_TrackCameras);
            this.tabBottom.Controls.Add(this.tpB_Animation);
            this.tabBottom.Controls.Add(this.tpB_Batch);
            this.tabBottom.Controls.Add(this.tpB_AI);
            this.tabBottom.Controls.Add(this.tpB_CarAnimation);
            this.tabBottom.Controls.Add(this.tpB_CameraSpline);
            this.tabBottom.Controls.Add(this.tpB_CubeMapRender);
            this.tabBottom.Controls.Add(this.tpB_DLC);
            this.tabBottom.Controls.Add(this.tpB_Scripts);
            this.tabBottom.Dock = DockStyle.Fill;
            this.tabBottom.Name = "tabBottom";
            // tpScene
            this.tpScene.Controls.Add(this.layPnlScene);
            this.tpScene.Name = "tpScene";
            this.tpScene.Text = "Scene";
            // layPnlScene
            this.layPnlScene.ColumnCount = 4;
            this.layPnlScene.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.layPnlScene.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.layPnlScene.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.layPnlScene.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.layPnlScene.Controls.Add(this.pnlSearch, 0, 0);
            this.layPnlScene.Controls.Add(this.treeView1, 0, 1);
            this.layPnlScene.Controls.Add(this.button1, 0, 2);
            this.layPnlScene.Controls.Add(this.button2, 1, 2);
            this.layPnlScene.Controls.Add(this.collapseButton, 2, 2);
            this.layPnlScene.Controls.Add(this.butReorder, 3, 2);
            this.layPnlScene.Controls.Add(this.propertyGrid1, 0, 3);
            this.layPnlScene.SetColumnSpan(this.pnlSearch, 4);
            this.layPnlScene.SetColumnSpan(this.treeView1, 4);
            this.layPnlScene.SetColumnSpan(this.propertyGrid1, 4);
            this.layPnlScene.Dock = DockStyle.Fill;
            this.layPnlScene.Name = "layPnlScene";
            this.layPnlScene.RowCount = 4;
            this.layPnlScene.RowStyles.Add(new RowStyle(SizeType.Absolute, 52F));
            this.layPnlScene.RowStyles.Add(new RowStyle(SizeType.Percent, 55F));
            this.layPnlScene.RowStyles.Add(new RowStyle(SizeType.Absolute, 29F));
            this.layPnlScene.RowStyles.Add(new RowStyle(SizeType.Percent, 45F));
            // pnlSearch
            this.pnlSearch.Controls.Add(this.txtSceneSearch);
            this.pnlSearch.Controls.Add(this.btnSearchPrev);
            this.pnlSearch.Controls.Add(this.btnSearchNext);
            this.pnlSearch.Controls.Add(this.btnSearchClear);
            this.pnlSearch.Controls.Add(this.lblSearchCS);
            this.pnlSearch.Controls.Add(this.picNull);
            this.pnlSearch.Controls.Add(this.picMesh);
            this.pnlSearch.Controls.Add(this.picMeshParent);
            this.pnlSearch.Controls.Add(this.picSMeshParent);
            this.pnlSearch.Controls.Add(this.picSMesh);
            this.pnlSearch.Dock = DockStyle.Fill;
            this.pnlSearch.Name = "pnlSearch";
            this.txtSceneSearch.Bounds = new System.Drawing.Rectangle(3, 3, 170, 20);
            this.txtSceneSearch.Name = "txtSceneSearch";
            this.txtSceneSearch.TextChanged += this.txtSceneSearch_TextChanged;
            this.btnSearchPrev.Bounds = new System.Drawing.Rectangle(176, 2, 30, 23);
            this.btnSearchPrev.Name = "btnSearchPrev";
            this.btnSearchPrev.Text = "<";
            this.btnSearchPrev.Click += this.btnSearchPrev_Click;
            this.btnSearchNext.Bounds = new System.Drawing.Rectangle(209, 2, 30, 23);
            this.btnSearchNext.Name = "btnSearchNext";
            this.btnSearchNext.Text = ">";
            this.btnSearchNext.Click += this.btnSearchNext_Click;
            this.btnSearchClear.Bounds = new System.Drawing.Rectangle(242, 2, 30, 23);
            this.btnSearchClear.Name = "btnSearchClear";
            this.btnSearchClear.Text = "X";
            this.btnSearchClear.Click += this.btnSearchClear_Click;
            this.lblSearchCS.Bounds = new System.Drawing.Rectangle(278, 4, 26, 18);
            this.lblSearchCS.Name = "lblSearchCS";
            this.lblSearchCS.Text = "Aa";
            this.lblSearchCS.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSearchCS.Click += this.lblSearchCS_Click;
            this.picNull.BorderStyle = BorderStyle.FixedSingle;
            this.picNull.Image = global::brineRex.Properties.Resources.NullNode;
            this.picNull.Bounds = new System.Drawing.Rectangle(3, 28, 20, 20);
            this.picNull.Name = "picNull";
            this.picNull.SizeMode = PictureBoxSizeMode.Zoom;
            this.picNull.Click += this.pic_Click;
            this.picMesh.BorderStyle = BorderStyle.FixedSingle;
            this.picMesh.Image = global::brineRex.Properties.Resources.MeshNode;
            this.picMesh.Bounds = new System.Drawing.Rectangle(27, 28, 20, 20);
            this.picMesh.Name = "picMesh";
            this.picMesh.SizeMode = PictureBoxSizeMode.Zoom;
            this.picMesh.Click += this.pic_Click;
            this.picMeshParent.BorderStyle = BorderStyle.FixedSingle;
            this.picMeshParent.Image = global::brineRex.Properties.Resources.MeshParent;
            this.picMeshParent.Bounds = new System.Drawing.Rectangle(51, 28, 20, 20);
            this.picMeshParent.Name = "picMeshParent";
            this.picMeshParent.SizeMode = PictureBoxSizeMode.Zoom;
            this.picMeshParent.Click += this.pic_Click;
            this.picSMeshParent.BorderStyle = BorderStyle.FixedSingle;
            this.picSMeshParent.Image = global::brineRex.Properties.Resources.SMeshParent;
            this.picSMeshParent.Bounds = new System.Drawing.Rectangle(75, 28, 20, 20);
            this.picSMeshParent.Name = "picSMeshParent";
            this.picSMeshParent.SizeMode = PictureBoxSizeMode.Zoom;
            this.picSMeshParent.Click += this.pic_Click;
            this.picSMesh.BorderStyle = BorderStyle.FixedSingle;
            this.picSMesh.Image = global::brineRex.Properties.Resources.SMeshNode;
            this.picSMesh.Bounds = new System.Drawing.Rectangle(99, 28, 20, 20);
            this.picSMesh.Name = "picSMesh";
            this.picSMesh.SizeMode = PictureBoxSizeMode.Zoom;
            this.picSMesh.Click += this.pic_Click;
            // treeView1
            this.treeView1.Dock = DockStyle.Fill;
            this.treeView1.Name = "treeView1";
            this.treeView1.DrawNode += this.treeView1_DrawNode;
            this.treeView1.AfterSelect += this.treeView1_AfterSelect;
            this.treeView1.DoubleClick += this.treeView1_DoubleSelection;
            this.button1.Dock = DockStyle.Fill;
            this.button1.Name = "button1";
            this.button1.Text = "Rotate +5";
            this.button1.Click += this.button1_Click;
            this.button2.Dock = DockStyle.Fill;
            this.button2.Name = "button2";
            this.button2.Text = "Rotate -5";
            this.button2.Click += this.button2_Click;
            this.collapseButton.Dock = DockStyle.Fill;
            this.collapseButton.Name = "collapseButton";
            this.collapseButton.Text = "Collapse";
            this.collapseButton.Click += this.collapseButton_Click;
            this.butReorder.Dock = DockStyle.Fill;
            this.butReorder.Name = "butReorder";
            this.butReorder.Text = "Reorder";
            this.butReorder.Click += this.butReorder_Click;
            this.propertyGrid1.Dock = DockStyle.Fill;
            this.propertyGrid1.Name = "propertyGrid1";
            // tpMaterial
            this.tpMaterial.Controls.Add(this.layPnlMaterial);
            this.tpMaterial.Name = "tpMaterial";
            this.tpMaterial.Text = "Materials";
            // layPnlMaterial
            this.layPnlMaterial.ColumnCount = 2;
            this.layPnlMaterial.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.layPnlMaterial.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
            this.layPnlMaterial.Controls.Add(this.trMaterials, 0, 0);
            this.layPnlMaterial.Controls.Add(this.cmbShader, 0, 1);
            this.layPnlMaterial.Controls.Add(this.shaderHelpButton, 1, 1);
            this.layPnlMaterial.Controls.Add(this.lblSelectedMaterial, 0, 2);
            this.layPnlMaterial.Controls.Add(this.pgMaterials, 0, 3);
            this.layPnlMaterial.Controls.Add(this.panVars, 0, 4);
            this.layPnlMaterial.SetColumnSpan(this.trMaterials, 2);
            this.layPnlMaterial.SetColumnSpan(this.lblSelectedMaterial, 2);
            this.layPnlMaterial.SetColumnSpan(this.pgMaterials, 2);
            this.layPnlMaterial.SetColumnSpan(this.panVars, 2);
            this.layPnlMaterial.Dock = DockStyle.Fill;
            this.layPnlMaterial.Name = "layPnlMaterial";
            this.layPnlMaterial.RowCount = 5;
            this.layPnlMaterial.RowStyles.Add(new RowStyle(SizeType.Percent, 40F));
            this.layPnlMaterial.RowStyles.Add(new RowStyle(SizeType.Absolute, 29F));
            this.layPnlMaterial.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.layPnlMaterial.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.layPnlMaterial.RowStyles.Add(new RowStyle(SizeType.Percent, 35F));
            this.trMaterials.Dock = DockStyle.Fill;
            this.trMaterials.Name = "trMaterials";
            this.trMaterials.AfterSelect += this.trMaterials_AfterSelect;
            this.cmbShader.Dock = DockStyle.Fill;
            this.cmbShader.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbShader.Name = "cmbShader";
            this.cmbShader.SelectedIndexChanged += this.cmbShader_SelectedIndexChanged;
            this.cmbShader.MouseClick += this.cmbShader_MouseClick;
            this.shaderHelpButton.Dock = DockStyle.Fill;
            this.shaderHelpButton.Name = "shaderHelpButton";
            this.shaderHelpButton.Text = "?";
            this.shaderHelpButton.Click += this.shaderHelpButton_Click;
            this.lblSelectedMaterial.Dock = DockStyle.Fill;
            this.lblSelectedMaterial.Name = "lblSelectedMaterial";
            this.lblSelectedMaterial.Text = "No material selected";
            this.pgMaterials.Dock = DockStyle.Fill;
            this.pgMaterials.Name = "pgMaterials";
            this.pgMaterials.Click += this.pgMaterials_Click;
            this.panVars.AutoScroll = true;
            this.panVars.Dock = DockStyle.Fill;
            this.panVars.Name = "panVars";
            // tpB_Object
            this.tpB_Object.Controls.Add(this.layB_Object);
            this.tpB_Object.Name = "tpB_Object";
            this.tpB_Object.Text = "Object";
            this.layB_Object.ColumnCount = 2;
            this.layB_Object.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.layB_Object.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.layB_Object.Controls.Add(this.panel3, 0, 0);
            this.layB_Object.Controls.Add(this.panel4, 1, 0);
            this.layB_Object.Dock = DockStyle.Fill;
            this.layB_Object.Name = "layB_Object";
            this.layB_Object.RowCount = 1;
            this.layB_Object.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.panel3.Controls.Add(this.propertyGrid2);
            this.panel3.Dock = DockStyle.Fill;
            this.panel3.Name = "panel3";
            this.propertyGrid2.Dock = DockStyle.Fill;
            this.propertyGrid2.Name = "propertyGrid2";
            this.panel4.Controls.Add(this.label22);
            this.panel4.Controls.Add(this.tbPosition);
            this.panel4.Controls.Add(this.label24);
            this.panel4.Controls.Add(this.tbDirection);
            this.panel4.Dock = DockStyle.Fill;
            this.panel4.Name = "panel4";
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(3, 6);
            this.label22.Name = "label22";
            this.label22.Text = "Camera position";
            this.tbPosition.Bounds = new System.Drawing.Rectangle(110, 3, 300, 20);
            this.tbPosition.Name = "tbPosition";
            this.tbPosition.ReadOnly = true;
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(3, 32);
            this.label24.Name = "label24";
            this.label24.Text = "Camera direction";
            this.tbDirection.Bounds = new System.Drawing.Rectangle(110, 29, 300, 20);
            this.tbDirection.Name = "tbDirection";
            this.tbDirection.ReadOnly = true;
            // tpB_Materials
            this.tpB_Materials.Controls.Add(this.layB_Materials);
            this.tpB_Materials.Name = "tpB_Materials";
            this.tpB_Materials.Text = "Materials";
            this.layB_Materials.ColumnCount = 1;
            this.layB_Materials.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.layB_Materials.Controls.Add(this.panel5, 0, 0);
            this.layB_Materials.Dock = DockStyle.Fill;
            this.layB_Materials.Name = "layB_Materials";
            this.layB_Materials.RowCount = 1;
            this.layB_Materials.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.panel5.Controls.Add(this.butMatTransON);
            this.panel5.Controls.Add(this.button8);
            this.panel5.Controls.Add(this.button10);
            this.panel5.Controls.Add(this.butMatCastShwON);
            this.panel5.Controls.Add(this.butMatCastShwOFF);
            this.panel5.Controls.Add(this.button11);
            this.panel5.Dock = DockStyle.Fill;
            this.panel5.Name = "panel5";
            this.butMatTransON.Bounds = new System.Drawing.Rectangle(3, 3, 150, 23);
            this.butMatTransON.Name = "butMatTransON";
            this.butMatTransON.Text = "Transparent ON";
            this.butMatTransON.Click += this.butMatTransON_Click;
            this.button8.Bounds = new System.Drawing.Rectangle(156, 3, 150, 23);
            this.button8.Name = "button8";
            this.button8.Text = "Transparent OFF";
            this.button8.Click += this.button8_Click;
            this.button10.Bounds = new System.Drawing.Rectangle(309, 3, 150, 23);
            this.button10.Name = "button10";
            this.button10.Text = "All transparent OFF";
            this.button10.Click += this.button10_Click;
            this.butMatCastShwON.Bounds = new System.Drawing.Rectangle(3, 32, 150, 23);
            this.butMatCastShwON.Name = "butMatCastShwON";
            this.butMatCastShwON.Text = "Cast shadow ON";
            this.butMatCastShwON.Click += this.butMatCastShwON_Click;
            this.butMatCastShwOFF.Bounds = new System.Drawing.Rectangle(156, 32, 150, 23);
            this.butMatCastShwOFF.Name = "butMatCastShwOFF";
            this.butMatCastShwOFF.Text = "Cast shadow OFF";
            this.butMatCastShwOFF.Click += this.butMatCastShwOFF_Click;
            this.button11.Bounds = new System.Drawing.Rectangle(309, 32, 150, 23);
            this.button11.Name = "button11";
            this.button11.Text = "All cast shadow OFF";
            this.button11.Click += this.button11_Click;
            // tpB_Cameras
            this.tpB_Cameras.Controls.Add(this.layB_Cameras);
            this.tpB_Cameras.Name = "tpB_Cameras";
            this.tpB_Cameras.Text = "Cameras";
            this.layB_Cameras.ColumnCount = 2;
            this.layB_Cameras.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60F));
            this.layB_Cameras.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
            this.layB_Cameras.Controls.Add(this.panel6, 0, 0);
            this.layB_Cameras.Controls.Add(this.panel19, 1, 0);
            this.layB_Cameras.Dock = DockStyle.Fill;
            this.layB_Cameras.Name = "layB_Cameras";
            this.layB_Cameras.RowCount = 1;
            this.layB_Cameras.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.panel6.Controls.Add(this.pgCamera);
            this.panel6.Controls.Add(this.lstCameras);
            this.panel6.Dock = DockStyle.Fill;
            this.panel6.Name = "panel6";
            this.pgCamera.Dock = DockStyle.Fill;
            this.pgCamera.Name = "pgCamera";
            this.lstCameras.Dock = DockStyle.Left;
            this.lstCameras.Name = "lstCameras";
            this.lstCameras.Size = new System.Drawing.Size(150, 200);
            this.lstCameras.SelectedIndexChanged += this.lstCameras_SelectedIndexChanged;
            this.panel19.Controls.Add(this.lblFOV);
            this.panel19.Controls.Add(this.label20);
            this.panel19.Controls.Add(this.trkNearPlane);
            this.panel19.Controls.Add(this.label21);
            this.panel19.Controls.Add(this.trkMouseSpeed);
            this.panel19.Dock = DockStyle.Fill;
            this.panel19.Name = "panel19";
            this.lblFOV.AutoSize = true;
            this.lblFOV.Location = new System.Drawing.Point(3, 6);
            this.lblFOV.Name = "lblFOV";
            this.lblFOV.Text = "FOV:";
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(3, 36);
            this.label20.Name = "label20";
            this.label20.Text = "Near plane";
            this.trkNearPlane.LargeChange = 1;
            this.trkNearPlane.Bounds = new System.Drawing.Rectangle(90, 30, 120, 45);
            this.trkNearPlane.Maximum = 1;
            this.trkNearPlane.Minimum = -1;
            this.trkNearPlane.Name = "trkNearPlane";
            this.trkNearPlane.ValueChanged += this.trkNearPlane_ValueChanged;
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(3, 86);
            this.label21.Name = "label21";
            this.label21.Text = "Mouse speed";
            this.trkMouseSpeed.LargeChange = 1;
            this.trkMouseSpeed.Bounds = new System.Drawing.Rectangle(90, 80, 120, 45);
            this.trkMouseSpeed.Maximum = 0;
            this.trkMouseSpeed.Minimum = -4;
            this.trkMouseSpeed.Name = "trkMouseSpeed";
            this.trkMouseSpeed.ValueChanged += this.trkMouseSpeed_ValueChanged;
            // tpB_Illumination
            this.tpB_Illumination.Controls.Add(this.layB_Illumination);
            this.tpB_Illumination.Name = "tpB_Illumination";
            this.tpB_Illumination.Text = "Illumination";
            this.layB_Illumination.ColumnCount = 3;
            this.layB_Illumination.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 235F));
            this.layB_Illumination.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 235F));
            this.layB_Illumination.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.layB_Illumination.Controls.Add(this.panel1, 0, 0);
            this.layB_Illumination.Controls.Add(this.panel2, 1, 0);
            this.layB_Illumination.Controls.Add(this.pgIllumination, 2, 0);
            this.layB_Illumination.Dock = DockStyle.Fill;
            this.layB_Illumination.Name = "layB_Illumination";
            this.layB_Illumination.RowCount = 1;
            this.layB_Illumination.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.panel1.Controls.Add(this.lblSunAngle);
            this.panel1.Controls.Add(this.trSunHeight);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.txtShadowBias0);
            this.panel1.Controls.Add(this.txtShadowBias1);
            this.panel1.Controls.Add(this.txtShadowBias2);
            this.panel1.Controls.Add(this.butSaveColors);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Name = "panel1";
            this.lblSunAngle.AutoSize = true;
            this.lblSunAngle.Location = new System.Drawing.Point(3, 6);
            this.lblSunAngle.Name = "lblSunAngle";
            this.lblSunAngle.Text = "angle:0";
            this.trSunHeight.Bounds = new System.Drawing.Rectangle(3, 24, 225, 45);
            this.trSunHeight.Maximum = 90;
            this.trSunHeight.Name = "trSunHeight";
            this.trSunHeight.TickFrequency = 5;
            this.trSunHeight.Scroll += this.trSunHeight_Scroll;
            this.trSunHeight.ValueChanged += this.trSunHeight_ValueChanged;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 78);
            this.label2.Name = "label2";
            this.label2.Text = "Shadow bias";
            this.txtShadowBias0.Bounds = new System.Drawing.Rectangle(3, 96, 70, 20);
            this.txtShadowBias0.Name = "txtShadowBias0";
            this.txtShadowBias0.TextChanged += this.txtShadowBias_TextChanged;
            this.txtShadowBias1.Bounds = new System.Drawing.Rectangle(79, 96, 70, 20);
            this.txtShadowBias1.Name = "txtShadowBias1";
            this.txtShadowBias1.TextChanged += this.txtShadowBias_TextChanged;
            this.txtShadowBias2.Bounds = new System.Drawing.Rectangle(155, 96, 70, 20);
            this.txtShadowBias2.Name = "txtShadowBias2";
            this.txtShadowBias2.TextChanged += this.txtShadowBias_TextChanged;
            this.butSaveColors.Bounds = new System.Drawing.Rectangle(3, 126, 120, 23);
            this.butSaveColors.Name = "butSaveColors";
            this.butSaveColors.Text = "Save colors";
            this.butSaveColors.Click += this.butSaveColors_Click;
            this.panel2.Controls.Add(this.label18);
            this.panel2.Controls.Add(this.cmbWeather);
            this.panel2.Controls.Add(this.btnLoadWeather);
            this.panel2.Controls.Add(this.label19);
            this.panel2.Controls.Add(this.cmbPPfx);
            this.panel2.Controls.Add(this.butPPLoadfx);
            this.panel2.Dock = DockStyle.Fill;
            this.panel2.Name = "panel2";
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(3, 6);
            this.label18.Name = "label18";
            this.label18.Text = "Weather";
            this.cmbWeather.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbWeather.Bounds = new System.Drawing.Rectangle(3, 24, 225, 21);
            this.cmbWeather.Name = "cmbWeather";
            this.btnLoadWeather.Bounds = new System.Drawing.Rectangle(3, 50, 120, 23);
            this.btnLoadWeather.Name = "btnLoadWeather";
            this.btnLoadWeather.Text = "Load weather";
            this.btnLoadWeather.Click += this.btnLoadWeather_Click;
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(3, 84);
            this.label19.Name = "label19";
            this.label19.Text = "Post-processing filter";
            this.cmbPPfx.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPPfx.Bounds = new System.Drawing.Rectangle(3, 102, 225, 21);
            this.cmbPPfx.Name = "cmbPPfx";
            this.butPPLoadfx.Bounds = new System.Drawing.Rectangle(3, 128, 120, 23);
            this.butPPLoadfx.Name = "butPPLoadfx";
            this.butPPLoadfx.Text = "Load filter";
            this.butPPLoadfx.Click += this.butPPLoadfx_Click;
            this.pgIllumination.Dock = DockStyle.Fill;
            this.pgIllumination.Name = "pgIllumination";
            this.pgIllumination.PropertyValueChanged += this.pgIllumination_PropertyValueChanged;
            // tpB_Track
            this.tpB_Track.Controls.Add(this.layB_Track);
            this.tpB_Track.Name = "tpB_Track";
            this.tpB_Track.Text = "Track";
            this.layB_Track.ColumnCount = 1;
            this.layB_Track.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.layB_Track.Controls.Add(this.panel7, 0, 0);
            this.layB_Track.Dock = DockStyle.Fill;
            this.layB_Track.Name = "layB_Track";
            this.layB_Track.RowCount = 1;
            this.layB_Track.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.panel7.Controls.Add(this.lstStartPoints);
            this.panel7.Dock = DockStyle.Fill;
            this.panel7.Name = "panel7";
            this.lstStartPoints.Dock = DockStyle.Fill;
            this.lstStartPoints.Name = "lstStartPoints";
            // tpB_TrackCameras
            this.tpB_TrackCameras.Controls.Add(this.layB_TrackCameras);
            this.tpB_TrackCameras.Name = "tpB_TrackCameras";
            this.tpB_TrackCameras.Text = "Track Cameras";
            this.layB_TrackCameras.ColumnCount = 3;
            this.layB_TrackCameras.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
            this.layB_TrackCameras.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 255F));
            this.layB_TrackCameras.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.layB_TrackCameras.Controls.Add(this.lstTrackCameras, 0, 0);
            this.layB_TrackCameras.Controls.Add(this.panel8, 1, 0);
            this.layB_TrackCameras.Controls.Add(this.pgTrackCamera, 2, 0);
            this.layB_TrackCameras.Dock = DockStyle.Fill;
            this.layB_TrackCameras.Name = "layB_TrackCameras";
            this.layB_TrackCameras.RowCount = 1;
            this.layB_TrackCameras.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.lstTrackCameras.Dock = DockStyle.Fill;
            this.lstTrackCameras.Name = "lstTrackCameras";
            this.lstTrackCameras.SelectedIndexChanged += this.lstTrackCameras_SelectedIndexChanged;
            this.lstTrackCameras.DoubleClick += this.lstTrackCameras_DoubleClick;
            this.panel8.Controls.Add(this.butAddCamera);
            this.panel8.Controls.Add(this.butRefreshTrackCameras);
            this.panel8.Controls.Add(this.butSetFromHere);
            this.panel8.Controls.Add(this.butSetIn);
            this.panel8.Controls.Add(this.butSetOut);
            this.panel8.Controls.Add(this.txtSetCurrent);
            this.panel8.Controls.Add(this.butSetCurrentPoint);
            this.panel8.Dock = DockStyle.Fill;
            this.panel8.Name = "panel8";
            this.butAddCamera.Bounds = new System.Drawing.Rectangle(3, 3, 120, 23);
            this.butAddCamera.Name = "butAddCamera";
            this.butAddCamera.Text = "Add camera";
            this.butAddCamera.Click += this.butAddCamera_Click;
            this.butRefreshTrackCameras.Bounds = new System.Drawing.Rectangle(126, 3, 120, 23);
            this.butRefreshTrackCameras.Name = "butRefreshTrackCameras";
            this.butRefreshTrackCameras.Text = "Refresh";
            this.butRefreshTrackCameras.Click += this.butRefreshTrackCameras_Click;
            this.butSetFromHere.Bounds = new System.Drawing.Rectangle(3, 32, 120, 23);
            this.butSetFromHere.Name = "butSetFromHere";
            this.butSetFromHere.Text = "Set from here";
            this.butSetFromHere.Click += this.butSetFromHere_Click;
            this.butSetIn.Bounds = new System.Drawing.Rectangle(3, 61, 120, 23);
            this.butSetIn.Name = "butSetIn";
            this.butSetIn.Text = "Set IN";
            this.butSetIn.Click += this.butSetIn_Click;
            this.butSetOut.Bounds = new System.Drawing.Rectangle(126, 61, 120, 23);
            this.butSetOut.Name = "butSetOut";
            this.butSetOut.Text = "Set OUT";
            this.butSetOut.Click += this.butSetOut_Click;
            this.txtSetCurrent.Bounds = new System.Drawing.Rectangle(3, 92, 120, 20);
            this.txtSetCurrent.Name = "txtSetCurrent";
            this.txtSetCurrent.TextChanged += this.txtSetCurrent_TextChanged;
            this.butSetCurrentPoint.Bounds = new System.Drawing.Rectangle(126, 90, 120, 23);
            this.butSetCurrentPoint.Name = "butSetCurrentPoint";
            this.butSetCurrentPoint.Text = "Set current point";
            this.butSetCurrentPoint.Click += this.butSetCurrentPoint_Click;
            this.pgTrackCamera.Dock = DockStyle.Fill;
            this.pgTrackCamera.Name = "pgTrackCamera";
            this.pgTrackCamera.PropertyValueChanged += this.pgTrackCamera_PropertyValueChanged;
            // tpB_Animation
            this.tpB_Animation.Controls.Add(this.layB_Animation);
            this.tpB_Animation.Name = "tpB_Animation";
            this.tpB_Animation.Text = "Animation";
            this.layB_Animation.ColumnCount = 1;
            this.layB_Animation.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.layB_Animation.Controls.Add(this.txtAnimationSpeed, 0, 0);
            this.layB_Animation.Dock = DockStyle.Fill;
            this.layB_Animation.Name = "layB_Animation";
            this.layB_Animation.RowCount = 2;
            this.layB_Animation.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            this.layB_Animation.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.txtAnimationSpeed.Dock = DockStyle.Fill;
            this.txtAnimationSpeed.Maximum = 2000;
            this.txtAnimationSpeed.Name = "txtAnimationSpeed";
            this.txtAnimationSpeed.TickFrequency = 100;
            this.txtAnimationSpeed.Value = 1000;
            this.txtAnimationSpeed.Scroll += this.txtAnimationSpeed_Scroll;
            // tpB_Batch
            this.tpB_Batch.Controls.Add(this.layB_Batch);
            this.tpB_Batch.Name = "tpB_Batch";
            this.tpB_Batch.Text = "Batch";
            this.layB_Batch.ColumnCount = 3;
            this.layB_Batch.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 230F));
            this.layB_Batch.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.layB_Batch.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 320F));
            this.layB_Batch.Controls.Add(this.panel10, 0, 0);
            this.layB_Batch.Controls.Add(this.lstSelectedNodes, 1, 0);
            this.layB_Batch.Controls.Add(this.panel9, 2, 0);
            this.layB_Batch.Dock = DockStyle.Fill;
            this.layB_Batch.Name = "layB_Batch";
            this.layB_Batch.RowCount = 1;
            this.layB_Batch.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.panel10.Controls.Add(this.txtFilter);
            this.panel10.Controls.Add(this.butFilter);
            this.panel10.Controls.Add(this.txtSetLodIN);
            this.panel10.Controls.Add(this.txtSetLodOUT);
            this.panel10.Controls.Add(this.butSetLOD);
            this.panel10.Controls.Add(this.txtSetPriority);
            this.panel10.Controls.Add(this.butSetPriority);
            this.panel10.Dock = DockStyle.Fill;
            this.panel10.Name = "panel10";
            this.txtFilter.Bounds = new System.Drawing.Rectangle(3, 5, 110, 20);
            this.txtFilter.Name = "txtFilter";
            this.butFilter.Bounds = new System.Drawing.Rectangle(116, 3, 105, 23);
            this.butFilter.Name = "butFilter";
            this.butFilter.Text = "Filter";
            this.butFilter.Click += this.butFilter_Click;
            this.txtSetLodIN.Bounds = new System.Drawing.Rectangle(3, 34, 53, 20);
            this.txtSetLodIN.Name = "txtSetLodIN";
            this.txtSetLodOUT.Bounds = new System.Drawing.Rectangle(60, 34, 53, 20);
            this.txtSetLodOUT.Name = "txtSetLodOUT";
            this.butSetLOD.Bounds = new System.Drawing.Rectangle(116, 32, 105, 23);
            this.butSetLOD.Name = "butSetLOD";
            this.butSetLOD.Text = "Set LOD in/out";
            this.butSetLOD.Click += this.butSetLOD_Click;
            this.txtSetPriority.Bounds = new System.Drawing.Rectangle(3, 63, 110, 20);
            this.txtSetPriority.Name = "txtSetPriority";
            this.butSetPriority.Bounds = new System.Drawing.Rectangle(116, 61, 105, 23);
            this.butSetPriority.Name = "butSetPriority";
            this.butSetPriority.Text = "Set priority";
            this.butSetPriority.Click += this.butSetPriority_Click;
            this.lstSelectedNodes.Dock = DockStyle.Fill;
            this.lstSelectedNodes.Name = "lstSelectedNodes";
            this.panel9.Controls.Add(this.butCastOff);
            this.panel9.Controls.Add(this.button3);
            this.panel9.Controls.Add(this.butTransparentOff);
            this.panel9.Controls.Add(this.butTransparentOn);
            this.panel9.Controls.Add(this.butRenderableOff);
            this.panel9.Controls.Add(this.butRenderableOn);
            this.panel9.Controls.Add(this.butActiveOff);
            this.panel9.Controls.Add(this.button4);
            this.panel9.Dock = DockStyle.Fill;
            this.panel9.Name = "panel9";
            this.butCastOff.Bounds = new System.Drawing.Rectangle(3, 3, 150, 23);
            this.butCastOff.Name = "butCastOff";
            this.butCastOff.Text = "Cast shadow OFF";
            this.butCastOff.Click += this.butCastOff_Click;
            this.button3.Bounds = new System.Drawing.Rectangle(156, 3, 150, 23);
            this.button3.Name = "button3";
            this.button3.Text = "Cast shadow ON";
            this.button3.Click += this.button3_Click;
            this.butTransparentOff.Bounds = new System.Drawing.Rectangle(3, 32, 150, 23);
            this.butTransparentOff.Name = "butTransparentOff";
            this.butTransparentOff.Text = "Transparent OFF";
            this.butTransparentOff.Click += this.butTransparentOff_Click;
            this.butTransparentOn.Bounds = new System.Drawing.Rectangle(156, 32, 150, 23);
            this.butTransparentOn.Name = "butTransparentOn";
            this.butTransparentOn.Text = "Transparent ON";
            this.butTransparentOn.Click += this.butTransparentOn_Click;
            this.butRenderableOff.Bounds = new System.Drawing.Rectangle(3, 61, 150, 23);
            this.butRenderableOff.Name = "butRenderableOff";
            this.butRenderableOff.Text = "Renderable OFF";
            this.butRenderableOff.Click += this.butRenderableOff_Click;
            this.butRenderableOn.Bounds = new System.Drawing.Rectangle(156, 61, 150, 23);
            this.butRenderableOn.Name = "butRenderableOn";
            this.butRenderableOn.Text = "Renderable ON";
            this.butRenderableOn.Click += this.butRenderableOn_Click;
            this.butActiveOff.Bounds = new System.Drawing.Rectangle(3, 90, 150, 23);
            this.butActiveOff.Name = "butActiveOff";
            this.butActiveOff.Text = "Active OFF";
            this.butActiveOff.Click += this.butActiveOff_Click;
            this.button4.Bounds = new System.Drawing.Rectangle(156, 90, 150, 23);
            this.button4.Name = "button4";
            this.button4.Text = "Active ON";
            this.button4.Click += this.button4_Click;
            // tpB_AI
            this.tpB_AI.Controls.Add(this.layB_AI);
            this.tpB_AI.Name = "tpB_AI";
            this.tpB_AI.Text = "AI";
            this.layB_AI.ColumnCount = 4;
            this.layB_AI.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 255F));
            this.layB_AI.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 255F));
            this.layB_AI.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.layB_AI.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.layB_AI.Controls.Add(this.panel11, 0, 0);
            this.layB_AI.Controls.Add(this.panel12, 1, 0);
            this.layB_AI.Controls.Add(this.label11, 2, 0);
            this.layB_AI.Controls.Add(this.label13, 3, 0);
            this.layB_AI.Controls.Add(this.pgWaypoint, 2, 1);
            this.layB_AI.Controls.Add(this.pgWaypointAdd, 3, 1);
            this.layB_AI.SetRowSpan(this.panel11, 2);
            this.layB_AI.SetRowSpan(this.panel12, 2);
            this.layB_AI.Dock = DockStyle.Fill;
            this.layB_AI.Name = "layB_AI";
            this.layB_AI.RowCount = 2;
            this.layB_AI.RowStyles.Add(new RowStyle(SizeType.Absolute, 18F));
            this.layB_AI.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.panel11.Controls.Add(this.butAIBack2);
            this.panel11.Controls.Add(this.butAIBack1);
            this.panel11.Controls.Add(this.butAIForward1);
            this.panel11.Controls.Add(this.butAIForward2);
            this.panel11.Controls.Add(this.label9);
            this.panel11.Controls.Add(this.numRadius);
            this.panel11.Controls.Add(this.butCalcRadius);
            this.panel11.Controls.Add(this.label10);
            this.panel11.Controls.Add(this.numSampler);
            this.panel11.Controls.Add(this.btResample);
            this.panel11.Controls.Add(this.lblNumberOfSamples);
            this.panel11.Controls.Add(this.label12);
            this.panel11.Controls.Add(this.txtCarGrip);
            this.panel11.Controls.Add(this.label14);
            this.panel11.Controls.Add(this.labProjSpeed);
            this.panel11.Dock = DockStyle.Fill;
            this.panel11.Name = "panel11";
            this.butAIBack2.Bounds = new System.Drawing.Rectangle(3, 3, 45, 23);
            this.butAIBack2.Name = "butAIBack2";
            this.butAIBack2.Text = "<<";
            this.butAIBack2.Click += this.butAIBack2_Click;
            this.butAIBack1.Bounds = new System.Drawing.Rectangle(51, 3, 45, 23);
            this.butAIBack1.Name = "butAIBack1";
            this.butAIBack1.Text = "<";
            this.butAIBack1.Click += this.butAIBack1_Click;
            this.butAIForward1.Bounds = new System.Drawing.Rectangle(99, 3, 45, 23);
            this.butAIForward1.Name = "butAIForward1";
            this.butAIForward1.Text = ">";
            this.butAIForward1.Click += this.butAIForward1_Click;
            this.butAIForward2.Bounds = new System.Drawing.Rectangle(147, 3, 45, 23);
            this.butAIForward2.Name = "butAIForward2";
            this.butAIForward2.Text = ">>";
            this.butAIForward2.Click += this.butAIForward2_Click;
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(3, 36);
            this.label9.Name = "label9";
            this.label9.Text = "Radius";
            this.numRadius.Bounds = new System.Drawing.Rectangle(75, 33, 60, 20);
            this.numRadius.Maximum = 1000;
            this.numRadius.Minimum = 1;
            this.numRadius.Name = "numRadius";
            this.butCalcRadius.Bounds = new System.Drawing.Rectangle(141, 31, 105, 23);
            this.butCalcRadius.Name = "butCalcRadius";
            this.butCalcRadius.Text = "Calc radius";
            this.butCalcRadius.Click += this.butCalcRadius_Click;
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(3, 65);
            this.label10.Name = "label10";
            this.label10.Text = "Samples";
            this.numSampler.Bounds = new System.Drawing.Rectangle(75, 62, 60, 20);
            this.numSampler.Maximum = 1000;
            this.numSampler.Minimum = 1;
            this.numSampler.Name = "numSampler";
            this.btResample.Bounds = new System.Drawing.Rectangle(141, 60, 105, 23);
            this.btResample.Name = "btResample";
            this.btResample.Text = "Resample";
            this.btResample.Click += this.btResample_Click;
            this.lblNumberOfSamples.AutoSize = true;
            this.lblNumberOfSamples.Location = new System.Drawing.Point(75, 88);
            this.lblNumberOfSamples.Name = "lblNumberOfSamples";
            this.lblNumberOfSamples.Text = "0";
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(3, 114);
            this.label12.Name = "label12";
            this.label12.Text = "Car grip";
            this.txtCarGrip.Bounds = new System.Drawing.Rectangle(75, 111, 60, 20);
            this.txtCarGrip.Name = "txtCarGrip";
            this.txtCarGrip.Text = "1";
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(3, 140);
            this.label14.Name = "label14";
            this.label14.Text = "Proj. speed";
            this.labProjSpeed.AutoSize = true;
            this.labProjSpeed.Location = new System.Drawing.Point(75, 140);
            this.labProjSpeed.Name = "labProjSpeed";
            this.labProjSpeed.Text = "0";
            this.panel12.Controls.Add(this.cbSplineLeft);
            this.panel12.Controls.Add(this.cbSplineRight);
            this.panel12.Controls.Add(this.cbCamber);
            this.panel12.Controls.Add(this.cbAllowSplineEdit);
            this.panel12.Controls.Add(this.cbShowInterpolation);
            this.panel12.Controls.Add(this.butRefreshSplines);
            this.panel12.Controls.Add(this.btEditSpline);
            this.panel12.Controls.Add(this.button6);
            this.panel12.Controls.Add(this.btInvertCamber);
            this.panel12.Controls.Add(this.button7);
            this.panel12.Controls.Add(this.button9);
            this.panel12.Dock = DockStyle.Fill;
            this.panel12.Name = "panel12";
            this.cbSplineLeft.AutoSize = true;
            this.cbSplineLeft.Location = new System.Drawing.Point(3, 5);
            this.cbSplineLeft.Name = "cbSplineLeft";
            this.cbSplineLeft.Text = "Left";
            this.cbSplineLeft.MouseDown += this.cbSplineLeft_MouseDown;
            this.cbSplineRight.AutoSize = true;
            this.cbSplineRight.Location = new System.Drawing.Point(80, 5);
            this.cbSplineRight.Name = "cbSplineRight";
            this.cbSplineRight.Text = "Right";
            this.cbSplineRight.MouseDown += this.cbSplineRight_MouseDown;
            this.cbCamber.AutoSize = true;
            this.cbCamber.Location = new System.Drawing.Point(160, 5);
            this.cbCamber.Name = "cbCamber";
            this.cbCamber.Text = "Camber";
            this.cbCamber.MouseDown += this.cbCamber_MouseDown;
            this.cbAllowSplineEdit.AutoSize = true;
            this.cbAllowSplineEdit.Location = new System.Drawing.Point(3, 28);
            this.cbAllowSplineEdit.Name = "cbAllowSplineEdit";
            this.cbAllowSplineEdit.Text = "Allow spline edit";
            this.cbAllowSplineEdit.MouseDown += this.cbUnlockSplineEditClicked;
            this.cbShowInterpolation.AutoSize = true;
            this.cbShowInterpolation.Location = new System.Drawing.Point(3, 51);
            this.cbShowInterpolation.Name = "cbShowInterpolation";
            this.cbShowInterpolation.Text = "Show interpolation";
            this.cbShowInterpolation.MouseDown += this.cbShowInterpolation_MouseDown;
            this.butRefreshSplines.Bounds = new System.Drawing.Rectangle(3, 76, 120, 23);
            this.butRefreshSplines.Name = "butRefreshSplines";
            this.butRefreshSplines.Text = "Refresh splines";
            this.butRefreshSplines.Click += this.butRefreshSplines_Click;
            this.btEditSpline.Bounds = new System.Drawing.Rectangle(126, 76, 120, 23);
            this.btEditSpline.Name = "btEditSpline";
            this.btEditSpline.Text = "edit spline";
            this.btEditSpline.Click += this.btEditSpline_Click;
            this.button6.Bounds = new System.Drawing.Rectangle(3, 105, 120, 23);
            this.button6.Name = "button6";
            this.button6.Text = "Cancel editing";
            this.button6.Click += this.button6_Click;
            this.btInvertCamber.Bounds = new System.Drawing.Rectangle(126, 105, 120, 23);
            this.btInvertCamber.Name = "btInvertCamber";
            this.btInvertCamber.Text = "Invert camber";
            this.btInvertCamber.Click += this.btInvertCamber_Click;
            this.button7.Bounds = new System.Drawing.Rectangle(3, 134, 120, 23);
            this.button7.Name = "button7";
            this.button7.Text = "Commit waypoint";
            this.button7.Click += this.btCommitWaypointInfo_Click;
            this.button9.Bounds = new System.Drawing.Rectangle(126, 134, 120, 23);
            this.button9.Name = "button9";
            this.button9.Text = "Reset to default";
            this.button9.Click += this.btResetToDefault_Click;
            this.label11.AutoSize = true;
            this.label11.Name = "label11";
            this.label11.Text = "Waypoint";
            this.label13.AutoSize = true;
            this.label13.Name = "label13";
            this.label13.Text = "Waypoint to add";
            this.pgWaypoint.Dock = DockStyle.Fill;
            this.pgWaypoint.Name = "pgWaypoint";
            // Mono's grid raises SelectedObjectsChanged again whenever the form is disabled (by any
            // modal dialog), and evalProjSpeed needs a waypoint then.
            this.pgWaypoint.SelectedObject = new norveRix.ksWaypoinInfo();
            this.pgWaypoint.SelectedObjectsChanged += this.pgWaypoint_SelectedObjectsChanged;
            this.pgWaypointAdd.Dock = DockStyle.Fill;
            this.pgWaypointAdd.Name = "pgWaypointAdd";
            // tpB_CarAnimation
            this.tpB_CarAnimation.Controls.Add(this.layB_CarAnimation);
            this.tpB_CarAnimation.Name = "tpB_CarAnimation";
            this.tpB_CarAnimation.Text = "Car Animation";
            this.layB_CarAnimation.ColumnCount = 2;
            this.layB_CarAnimation.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 300F));
            this.layB_CarAnimation.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.layB_CarAnimation.Controls.Add(this.panel13, 0, 0);
            this.layB_CarAnimation.Controls.Add(this.panel14, 1, 0);
            this.layB_CarAnimation.Dock = DockStyle.Fill;
            this.layB_CarAnimation.Name = "layB_CarAnimation";
            this.layB_CarAnimation.RowCount = 1;
            this.layB_CarAnimation.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.panel13.Controls.Add(this.button5);
            this.panel13.Controls.Add(this.label4);
            this.panel13.Controls.Add(this.trWheelSpeed);
            this.panel13.Controls.Add(this.label5);
            this.panel13.Controls.Add(this.trSteer);
            this.panel13.Dock = DockStyle.Fill;
            this.panel13.Name = "panel13";
            this.button5.Bounds = new System.Drawing.Rectangle(3, 3, 180, 23);
            this.button5.Name = "button5";
            this.button5.Text = "Load car animations";
            this.button5.Click += this.button5_Click;
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 40);
            this.label4.Name = "label4";
            this.label4.Text = "Wheel speed";
            this.trWheelSpeed.Bounds = new System.Drawing.Rectangle(80, 34, 210, 45);
            this.trWheelSpeed.Maximum = 100;
            this.trWheelSpeed.Name = "trWheelSpeed";
            this.trWheelSpeed.TickFrequency = 10;
            this.trWheelSpeed.ValueChanged += this.trWheelSpeed_ValueChanged;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 92);
            this.label5.Name = "label5";
            this.label5.Text = "Steer";
            this.trSteer.Bounds = new System.Drawing.Rectangle(80, 86, 210, 45);
            this.trSteer.Maximum = 45;
            this.trSteer.Minimum = -45;
            this.trSteer.Name = "trSteer";
            this.trSteer.TickFrequency = 5;
            this.trSteer.ValueChanged += this.carAnimationSliders_ValueChanged;
            this.trSteer.ValueChanged += this.trSteer_ValueChanged;
            this.panel14.Controls.Add(this.groupBox1);
            this.panel14.Dock = DockStyle.Fill;
            this.panel14.Name = "panel14";
            this.groupBox1.Controls.Add(this.trSusLF);
            this.groupBox1.Controls.Add(this.trSusRF);
            this.groupBox1.Controls.Add(this.trSusLR);
            this.groupBox1.Controls.Add(this.trSusRR);
            this.groupBox1.Bounds = new System.Drawing.Rectangle(3, 3, 430, 125);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Text = "Suspension (LF RF / LR RR)";
            this.trSusLF.Bounds = new System.Drawing.Rectangle(6, 19, 200, 45);
            this.trSusLF.Minimum = -10;
            this.trSusLF.Name = "trSusLF";
            this.trSusLF.ValueChanged += this.carAnimationSliders_ValueChanged;
            this.trSusRF.Bounds = new System.Drawing.Rectangle(220, 19, 200, 45);
            this.trSusRF.Minimum = -10;
            this.trSusRF.Name = "trSusRF";
            this.trSusRF.ValueChanged += this.carAnimationSliders_ValueChanged;
            this.trSusLR.Bounds = new System.Drawing.Rectangle(6, 70, 200, 45);
            this.trSusLR.Minimum = -10;
            this.trSusLR.Name = "trSusLR";
            this.trSusLR.ValueChanged += this.carAnimationSliders_ValueChanged;
            this.trSusRR.Bounds = new System.Drawing.Rectangle(220, 70, 200, 45);
            this.trSusRR.Minimum = -10;
            this.trSusRR.Name = "trSusRR";
            this.trSusRR.ValueChanged += this.carAnimationSliders_ValueChanged;
            // tpB_CameraSpline
            this.tpB_CameraSpline.Controls.Add(this.layB_CameraSpline);
            this.tpB_CameraSpline.Name = "tpB_CameraSpline";
            this.tpB_CameraSpline.Text = "Camera Spline";
            this.layB_CameraSpline.ColumnCount = 2;
            this.layB_CameraSpline.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 360F));
            this.layB_CameraSpline.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.layB_CameraSpline.Controls.Add(this.panel15, 0, 0);
            this.layB_CameraSpline.Controls.Add(this.panel16, 1, 0);
            this.layB_CameraSpline.Dock = DockStyle.Fill;
            this.layB_CameraSpline.Name = "layB_CameraSpline";
            this.layB_CameraSpline.RowCount = 1;
            this.layB_CameraSpline.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.panel15.Controls.Add(this.but_browseSplineFile);
            this.panel15.Controls.Add(this.lab_cameraSplineCurrentlySelectedFile);
            this.panel15.Controls.Add(this.but_playSpline);
            this.panel15.Controls.Add(this.but_pauseSpline);
            this.panel15.Controls.Add(this.but_stopSpline);
            this.panel15.Dock = DockStyle.Fill;
            this.panel15.Name = "panel15";
            this.but_browseSplineFile.Bounds = new System.Drawing.Rectangle(3, 3, 120, 23);
            this.but_browseSplineFile.Name = "but_browseSplineFile";
            this.but_browseSplineFile.Text = "Browse spline file";
            this.but_browseSplineFile.Click += this.but_browseSplineFile_Click;
            this.lab_cameraSplineCurrentlySelectedFile.AutoSize = true;
            this.lab_cameraSplineCurrentlySelectedFile.Location = new System.Drawing.Point(3, 32);
            this.lab_cameraSplineCurrentlySelectedFile.Name = "lab_cameraSplineCurrentlySelectedFile";
            this.lab_cameraSplineCurrentlySelectedFile.Text = "No spline selected";
            this.but_playSpline.Location = new System.Drawing.Point(3, 55);
            this.but_playSpline.Name = "but_playSpline";
            this.but_playSpline.Text = "Play";
            this.but_playSpline.Click += this.but_playSpline_Click;
            this.but_pauseSpline.Location = new System.Drawing.Point(84, 55);
            this.but_pauseSpline.Name = "but_pauseSpline";
            this.but_pauseSpline.Text = "Pause";
            this.but_pauseSpline.Click += this.but_pauseSpline_Click;
            this.but_stopSpline.Location = new System.Drawing.Point(165, 55);
            this.but_stopSpline.Name = "but_stopSpline";
            this.but_stopSpline.Text = "Stop";
            this.but_stopSpline.Click += this.but_stopSpline_Click;
            this.panel16.Controls.Add(this.label7);
            this.panel16.Controls.Add(this.trackbar_speed);
            this.panel16.Controls.Add(this.lab_speedms);
            this.panel16.Controls.Add(this.label6);
            this.panel16.Controls.Add(this.track_lookAhead);
            this.panel16.Controls.Add(this.lab_lookahead);
            this.panel16.Controls.Add(this.label8);
            this.panel16.Controls.Add(this.tb_splinePosition);
            this.panel16.Dock = DockStyle.Fill;
            this.panel16.Name = "panel16";
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(3, 9);
            this.label7.Name = "label7";
            this.label7.Text = "Speed";
            this.trackbar_speed.Bounds = new System.Drawing.Rectangle(80, 3, 250, 45);
            this.trackbar_speed.Maximum = 100;
            this.trackbar_speed.Name = "trackbar_speed";
            this.trackbar_speed.TickFrequency = 5;
            this.trackbar_speed.Scroll += this.trackbar_speed_Scroll;
            this.lab_speedms.AutoSize = true;
            this.lab_speedms.Location = new System.Drawing.Point(336, 9);
            this.lab_speedms.Name = "lab_speedms";
            this.lab_speedms.Text = "0.5 m/s";
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 59);
            this.label6.Name = "label6";
            this.label6.Text = "Look ahead";
            this.track_lookAhead.Bounds = new System.Drawing.Rectangle(80, 53, 250, 45);
            this.track_lookAhead.Maximum = 50;
            this.track_lookAhead.Name = "track_lookAhead";
            this.track_lookAhead.TickFrequency = 5;
            this.track_lookAhead.Scroll += this.track_lookAhead_Scroll;
            this.lab_lookahead.AutoSize = true;
            this.lab_lookahead.Location = new System.Drawing.Point(336, 59);
            this.lab_lookahead.Name = "lab_lookahead";
            this.lab_lookahead.Text = "0 m";
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(3, 109);
            this.label8.Name = "label8";
            this.label8.Text = "Position";
            this.tb_splinePosition.Bounds = new System.Drawing.Rectangle(80, 103, 250, 45);
            this.tb_splinePosition.Maximum = 1000;
            this.tb_splinePosition.Name = "tb_splinePosition";
            this.tb_splinePosition.TickFrequency = 50;
            this.tb_splinePosition.Scroll += this.tb_splinePosition_Scroll;
            this.tb_splinePosition.MouseDown += this.tb_cameraSplinePositionMouseDown;
            // tpB_CubeMapRender
            this.tpB_CubeMapRender.Controls.Add(this.layB_CubeMapRender);
            this.tpB_CubeMapRender.Name = "tpB_CubeMapRender";
            this.tpB_CubeMapRender.Text = "Cube Map";
            this.layB_CubeMapRender.ColumnCount = 2;
            this.layB_CubeMapRender.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 250F));
            this.layB_CubeMapRender.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.layB_CubeMapRender.Controls.Add(this.clbCubeMap, 0, 0);
            this.layB_CubeMapRender.Controls.Add(this.panel17, 1, 0);
            this.layB_CubeMapRender.Dock = DockStyle.Fill;
            this.layB_CubeMapRender.Name = "layB_CubeMapRender";
            this.layB_CubeMapRender.RowCount = 1;
            this.layB_CubeMapRender.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.clbCubeMap.CheckOnClick = true;
            this.clbCubeMap.Dock = DockStyle.Fill;
            this.clbCubeMap.Name = "clbCubeMap";
            this.clbCubeMap.ItemCheck += this.clbCubeMap_ItemCheckedChanged;
            this.panel17.Controls.Add(this.btnCubeMapListRefresh);
            this.panel17.Controls.Add(this.refreshCubeMapRenderer);
            this.panel17.Controls.Add(this.label1);
            this.panel17.Controls.Add(this.tb_zenithAngle);
            this.panel17.Controls.Add(this.label3);
            this.panel17.Controls.Add(this.tb_azimuthAngle);
            this.panel17.Dock = DockStyle.Fill;
            this.panel17.Name = "panel17";
            this.btnCubeMapListRefresh.Bounds = new System.Drawing.Rectangle(3, 3, 120, 23);
            this.btnCubeMapListRefresh.Name = "btnCubeMapListRefresh";
            this.btnCubeMapListRefresh.Text = "Refresh list";
            this.btnCubeMapListRefresh.Click += this.btnCubeMapListRefresh_Click;
            this.refreshCubeMapRenderer.Bounds = new System.Drawing.Rectangle(126, 3, 150, 23);
            this.refreshCubeMapRenderer.Name = "refreshCubeMapRenderer";
            this.refreshCubeMapRenderer.Text = "Refresh cube map renderer";
            this.refreshCubeMapRenderer.Click += this.refreshCubeMapRenderer_Click;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 42);
            this.label1.Name = "label1";
            this.label1.Text = "Zenith";
            this.tb_zenithAngle.Bounds = new System.Drawing.Rectangle(80, 36, 300, 45);
            this.tb_zenithAngle.Maximum = 180;
            this.tb_zenithAngle.Name = "tb_zenithAngle";
            this.tb_zenithAngle.TickFrequency = 10;
            this.tb_zenithAngle.Value = 90;
            this.tb_zenithAngle.Scroll += this.tb_zenithAngle_Scroll;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 92);
            this.label3.Name = "label3";
            this.label3.Text = "Azimuth";
            this.tb_azimuthAngle.Bounds = new System.Drawing.Rectangle(80, 86, 300, 45);
            this.tb_azimuthAngle.Maximum = 360;
            this.tb_azimuthAngle.Name = "tb_azimuthAngle";
            this.tb_azimuthAngle.TickFrequency = 20;
            this.tb_azimuthAngle.Value = 180;
            this.tb_azimuthAngle.Scroll += this.tb_azimuthAngle_Scroll;
            // tpB_DLC
            this.tpB_DLC.Controls.Add(this.layB_DLC);
            this.tpB_DLC.Name = "tpB_DLC";
            this.tpB_DLC.Text = "DLC";
            this.layB_DLC.ColumnCount = 1;
            this.layB_DLC.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.layB_DLC.Controls.Add(this.panel18, 0, 0);
            this.layB_DLC.Dock = DockStyle.Fill;
            this.layB_DLC.Name = "layB_DLC";
            this.layB_DLC.RowCount = 1;
            this.layB_DLC.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.panel18.Controls.Add(this.numDLC_Key);
            this.panel18.Dock = DockStyle.Fill;
            this.panel18.Name = "panel18";
            this.numDLC_Key.Bounds = new System.Drawing.Rectangle(3, 3, 150, 20);
            this.numDLC_Key.Maximum = uint.MaxValue;
            this.numDLC_Key.Name = "numDLC_Key";
            // tpB_Scripts
            this.tpB_Scripts.Controls.Add(this.layB_Dashboard);
            this.tpB_Scripts.Name = "tpB_Scripts";
            this.tpB_Scripts.Text = "Scripts";
            this.layB_Dashboard.ColumnCount = 2;
            this.layB_Dashboard.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 250F));
            this.layB_Dashboard.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.layB_Dashboard.Controls.Add(this.pnlDashboardControls, 0, 0);
            this.layB_Dashboard.Controls.Add(this.pnlDashboardTarget, 1, 0);
            this.layB_Dashboard.Dock = DockStyle.Fill;
            this.layB_Dashboard.Name = "layB_Dashboard";
            this.layB_Dashboard.RowCount = 1;
            this.layB_Dashboard.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.pnlDashboardControls.Controls.Add(this.cbDataScript);
            this.pnlDashboardControls.Controls.Add(this.btnDashboardCopyToClipboard);
            this.pnlDashboardControls.Dock = DockStyle.Fill;
            this.pnlDashboardControls.Name = "pnlDashboardControls";
            this.cbDataScript.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbDataScript.Items.AddRange(new object[] {
            "Analogic - Water Temp",
            "Analogic - Oil Temp",
            "Analogic - Speed",
            "Analogic - RPM",
            "Analogic - Fuel",
            "Analogic - Fuel Lut",
            "Analogic - Turbo",
            "Brakes"});
            this.cbDataScript.Bounds = new System.Drawing.Rectangle(3, 3, 240, 21);
            this.cbDataScript.Name = "cbDataScript";
            this.cbDataScript.SelectedIndexChanged += this.cbDataScript_SelectedIndexChanged;
            this.btnDashboardCopyToClipboard.Bounds = new System.Drawing.Rectangle(3, 30, 150, 23);
            this.btnDashboardCopyToClipboard.Name = "btnDashboardCopyToClipboard";
            this.btnDashboardCopyToClipboard.Text = "Copy to clipboard";
            this.btnDashboardCopyToClipboard.Click += this.btnDashboardCopyToClipboard_Click;
            this.pnlDashboardTarget.Dock = DockStyle.Fill;
            this.pnlDashboardTarget.Name = "pnlDashboardTarget";
            // Form1
            this.ClientSize = new System.Drawing.Size(1280, 800);
            this.Controls.Add(this.layPnlMain);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "brineRex";
            this.FormClosed += this.Form1_FormClosed;
            this.Load += this.Form1_Load;
            this.ResizeEnd += this.Form1_ResizeEnd;
            this.SizeChanged += this.Form1_SizeChanged;
            this.Resize += this.Form1_Resize;
            this.menuStrip1.ResumeLayout(false);
            this.tabMain.ResumeLayout(false);
            this.tabBottom.ResumeLayout(false);
            this.layViewPort.ResumeLayout(false);
            this.layPnlViewPort.ResumeLayout(false);
            this.layPnlScene.ResumeLayout(false);
            this.layPnlMaterial.ResumeLayout(false);
            this.layPnlMain.ResumeLayout(false);
            this.layB_Object.ResumeLayout(false);
            this.layB_Materials.ResumeLayout(false);
            this.layB_Cameras.ResumeLayout(false);
            this.layB_Illumination.ResumeLayout(false);
            this.layB_Track.ResumeLayout(false);
            this.layB_TrackCameras.ResumeLayout(false);
            this.layB_Animation.ResumeLayout(false);
            this.layB_Batch.ResumeLayout(false);
            this.layB_AI.ResumeLayout(false);
            this.layB_CarAnimation.ResumeLayout(false);
            this.layB_CameraSpline.ResumeLayout(false);
            this.layB_CubeMapRender.ResumeLayout(false);
            this.layB_DLC.ResumeLayout(false);
            this.layB_Dashboard.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
