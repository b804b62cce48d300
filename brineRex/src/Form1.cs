/*
 * Editor window that builds its controls, prunes its menus and tabs, and opens a car project at
 * start-up when asked to. The constructor loads the saved window layout before the controls exist,
 * then trims the menus and one tab, reloads user settings and fills the recent-file menus. Panels
 * moved out onto separate forms return through getExtBack and getToolsBack. These put the controls
 * back, restore the left column width or the bottom row height, and mark the matching layout entry
 * as no longer free. Recent-file menus come from application settings after refreshRecent prunes
 * them, and each generated item hands its own text to a loader as the file path.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Linq;
using System.IO.Compression;
using System.Runtime.InteropServices;
using BeldelixSim;
using norveRix;
using brineRex.Models;
using brineRex.Utilities;
using brineRex.Forms;
using static System.Windows.Forms.ListBox;



namespace brineRex
{
    public partial class Form1 : GameForm, IMaterialOptionListener
    {
         
         /// <summary>
         /// Width in pixels that column 0 of the tab control's grandparent table is reset to when a
         /// tab page comes back in getExtBack.
         /// </summary>
         private const float LEFT_COLUMN_WIDTH = 338F;
        /// <summary>
        /// Height in pixels given to row 1 of the bottom panel's parent table when the bottom tab
        /// control comes back in getToolsBack.
        /// </summary>
        private const float BOTTOM_ROW_HEIGHT = 250F;
        private const string PERSISTENCE_SAVED = "Persistence saved";

        private bool react = true;
        private bool isEditingSpline;
        private FileStream fs;
         private kACCamera currentTrackCamera;
         private bool controlsActive;
         private float vpRatio;
         /// <summary>
         /// Cleared at the start of openKN5ToolStripMenuItem_Click and set to true only after the
         /// chosen file has loaded and the scene and material trees have been refreshed, so a
         /// cancelled dialog leaves it false.
         /// </summary>
         private bool isKN5;
         /// <summary>
         /// Holds the per-panel layout entries; getExtBack and getToolsBack clear the isFree flag
         /// of an entry when its panel returns to this window.
         /// </summary>
         private LayoutModel layout;
         private ToolsForm toolsForm;
         private ExtForm sceneForm;
         private ExtForm materialsForm;

         List<System.IO.FileSystemWatcher> watchers = new List<System.IO.FileSystemWatcher>();
         List<System.Collections.Generic.KeyValuePair<string, string>> clipMatVars = new List<System.Collections.Generic.KeyValuePair<string, string>>();
         List<string> matBrakesNames = new List<string>();
         /// <summary>
         /// Win32 call that writes one key and value into a section of an INI file; the file is
         /// created if it does not exist.
         /// </summary>
         [DllImport("kernel32")]
                private static extern long WritePrivateProfileString(string section,string key,string val,string filePath);



                   #region CarEditor
                        CarProjectModel carProjectModel;
                   #region Variables

                  #endregion
                  #endregion // endof CarEditor

                  /// <summary>
                  /// Static, so the one settings instance created and reloaded in the constructor
                  /// is shared by every Form1 instance.
                  /// </summary>
                  public static UserSettings us;
                         internal Editor editor;
                         FormProgress formProgress = null;
                         bool areGlassesBrokenShowed = false;

                         System.Collections.Generic.List<TreeNode> foundNodes = null;
                         int lastSearchedNodeIndex = 0;

 private static Func<TreeNode, bool> nodeMatchesSearch;

        private IContainer components;
        private Panel panTreeViews;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private OpenFileDialog openFileDialog1;
        private Panel panScene;
        private TabControl tabBottom;
        private TabPage tpB_Object;
        private TabPage tpB_Materials;
        private ToolStripMenuItem openFBXToolStripMenuItem;
        private TabPage tpB_Cameras;
        private PropertyGrid pgCamera;
        private ListBox lstCameras;
        private TabPage tpB_Illumination;
        private PropertyGrid pgIllumination;
        private ColorDialog colorDialog1;
        private Label label2;
        private Panel panel1;
        private Panel panel2;
        private PropertyGrid propertyGrid2;
        private TrackBar trSunHeight;
        private Button butSaveColors;
        private ToolStripMenuItem saveKN5TextToolStripMenuItem;
        private ToolStripMenuItem savePersistenceToolStripMenuItem;
        private TabControl tabMain;
        private TabPage tpScene;
        private TreeView treeView1;
        private TabPage tpMaterial;
        private ComboBox cmbShader;
        private Panel panVars;
        private Label lblSelectedMaterial;
        private PropertyGrid pgMaterials;
        private PropertyGrid propertyGrid1;
        private TabPage tpB_Track;
        private ListBox lstStartPoints;
        private Label lblSunAngle;
        private TextBox txtShadowBias2;
        private TextBox txtShadowBias1;
        private TextBox txtShadowBias0;
        private ToolStripMenuItem carToolStripMenuItem;
        private ToolStripMenuItem trackToolStripMenuItem;
        private TabPage tpB_TrackCameras;
        private PropertyGrid pgTrackCamera;
        private Button butAddCamera;
        private ListBox lstTrackCameras;
        private Button butRefreshTrackCameras;
        private Button butSetFromHere;
        private ToolStripMenuItem trackCamerasToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem mergeToolStripMenuItem;
        private ToolStripMenuItem trackV2ToolStripMenuItem;
        private Button button1;
        private Button button2;
        private TreeView trMaterials;
        private ToolStripMenuItem splineToolStripMenuItem;
        private ToolStripMenuItem loadToolStripMenuItem;
        private Button butSetOut;
        private Button butSetIn;
        private Button butSetCurrentPoint;
        private TextBox txtSetCurrent;
        private ToolStripMenuItem openFBXAnimationToolStripMenuItem;
        private TabPage tpB_Animation;
        private TrackBar txtAnimationSpeed;
        private TabPage tpB_Batch;
        private ListBox lstSelectedNodes;
        private Button butFilter;
        private TextBox txtFilter;
        private Button butCastOff;
        private Button button3;
        private TextBox txtSetLodOUT;
        private TextBox txtSetLodIN;
        private Button butSetLOD;
        private Button button4;
        private Button butActiveOff;
        private Button butTransparentOff;
        private Button butTransparentOn;
        private TabPage tpB_AI;
        private PropertyGrid pgWaypoint;
        private Button butAIBack1;
        private Button butAIBack2;
        private Button butAIForward2;
        private Button butAIForward1;
        private Button butCalcRadius;
        private NumericUpDown numRadius;
        private ToolStripMenuItem saveToolStripMenuItem1;
        private Button butRenderableOn;
        private Button butRenderableOff;
        private ToolStripMenuItem saveHierarchyToolStripMenuItem;
        private ToolStripMenuItem loadDriverBasePosToolStripMenuItem;
        private Button butReorder;
        private ToolStripMenuItem carNoTexturesToolStripMenuItem;
        private ToolStripMenuItem viewToolStripMenuItem;
        private ToolStripMenuItem viewAxisMenuItem;
        private TabPage tpB_CarAnimation;
        private Button button5;
        private GroupBox groupBox1;
        private TrackBar trSusRR;
        private TrackBar trSusLR;
        private TrackBar trSusRF;
        private TrackBar trSusLF;
        private TrackBar trSteer;
        private Label label5;
        private TrackBar trWheelSpeed;
        private Label label4;
        private Button collapseButton;
        private TabPage tpB_CameraSpline;
        private Button but_browseSplineFile;
        private TrackBar trackbar_speed;
        private Button but_stopSpline;
        private Button but_playSpline;
        private Label lab_cameraSplineCurrentlySelectedFile;
        private Label label7;
        private TrackBar track_lookAhead;
        private Label label6;
        private Label lab_lookahead;
        private TrackBar tb_splinePosition;
        private Label label8;
        private Label lab_speedms;
        private Button shaderHelpButton;
        private ToolStripMenuItem loadPersistenceToolStripMenuItem;
        private OpenFileDialog oFileDialogPersistence;
        private TabPage tpB_CubeMapRender;
        private CheckedListBox clbCubeMap;
        private Button btnCubeMapListRefresh;
        private Button refreshCubeMapRenderer;
        private TrackBar tb_azimuthAngle;
        private TrackBar tb_zenithAngle;
        private Label label3;
        private Label label1;
        private Button but_pauseSpline;
        private CheckBox cbCamber;
        private CheckBox cbSplineRight;
        private CheckBox cbSplineLeft;
        private CheckBox cbAllowSplineEdit;
        private Button butRefreshSplines;
        private Label label9;
        private Button btResample;
        private NumericUpDown numSampler;
        private Label lblNumberOfSamples;
        private Label label10;
        private CheckBox cbShowInterpolation;
        private Button btEditSpline;
        private Button button6;
        private Button button7;
        private Button btInvertCamber;
        private Button button9;
        private Label label13;
        private PropertyGrid pgWaypointAdd;
        private Label label11;
        private ToolStripMenuItem carExperimentalToolStripMenuItem;
        private TabPage tpB_DLC;
        private NumericUpDown numDLC_Key;
        private Button butMatTransON;
        private Button button8;
        private Button button10;
        private Label label12;
        private Label label14;
        private TextBox txtCarGrip;
        private Label labProjSpeed;
        private ToolStripMenuItem utilitiesToolStripMenuItem;
        private ToolStripMenuItem editorDataToolStripMenuItem;
        private ToolStripMenuItem editProjectToolStripMenuItem;
        private ToolStripMenuItem openCarProjectToolStripMenuItem;
        private ToolStripMenuItem openProjectToolStripMenuItem;
        private ToolStripMenuItem saveProjectAsKN5ToolStripMenuItem;
        private ToolStripMenuItem recentProjectsToolStripMenuItem;
        private ToolStripMenuItem recentFBXFilesToolStripMenuItem;
        private ToolStripMenuItem recentFBXAnimFilesToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem loadLod1ToolStripMenuItem;
        private ToolStripMenuItem loadLod2ToolStripMenuItem;
        private ToolStripMenuItem loadLod3ToolStripMenuItem;
        private ToolStripMenuItem loadLod4ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem restartEditorToolStripMenuItem;
        private TableLayoutPanel layViewPort;
        private Button btnCockpitHr;
        private TableLayoutPanel layPnlViewPort;
        private Panel pnlButtons;
        private Button btnDamage;
        private Button btnBlurred;
        private Button btnSunE;
        private Button btnSunW;
        private Button btnShowGrid;
        private Label label17;
        private Label label16;
        private Label label15;
        private TableLayoutPanel layPnlScene;
        private Panel pnlSearch;
        private TextBox txtSceneSearch;
        private Button btnSearchPrev;
        private Button btnSearchNext;
        private PictureBox picMeshParent;
        private PictureBox picSMeshParent;
        private PictureBox picNull;
        private PictureBox picMesh;
        private Button btnSearchClear;
        private Label lblSearchCS;
        private PictureBox picSMesh;
        private ToolStripMenuItem textureReviewToolStripMenuItem;
        private ToolStripMenuItem sceneOnFormToolStripMenuItem;
        private ToolStripMenuItem materialOnFormToolStripMenuItem;
        private TableLayoutPanel layPnlMaterial;
        private TableLayoutPanel layPnlMain;
        private Panel pnlBottom;
        private Panel panel3;
        private Panel panel4;
        private TableLayoutPanel layB_Object;
        private Panel panel5;
        private TableLayoutPanel layB_Materials;
        private Panel panel6;
        private TableLayoutPanel layB_Cameras;
        private TableLayoutPanel layB_Illumination;
        private Panel panel7;
        private TableLayoutPanel layB_Track;
        private TableLayoutPanel layB_TrackCameras;
        private Panel panel8;
        private TableLayoutPanel layB_Animation;
        private TableLayoutPanel layB_Batch;
        private Panel panel10;
        private Panel panel9;
        private TableLayoutPanel layB_AI;
        private Panel panel11;
        private Panel panel12;
        private TableLayoutPanel layB_CarAnimation;
        private Panel panel13;
        private Panel panel14;
        private TableLayoutPanel layB_CameraSpline;
        private Panel panel15;
        private Panel panel16;
        private TableLayoutPanel layB_CubeMapRender;
        private Panel panel17;
        private TableLayoutPanel layB_DLC;
        private Panel panel18;
        private ToolStripMenuItem toolsOnFormToolStripMenuItem;
        private ToolStripMenuItem layoutsToolStripMenuItem;
        private ToolStripTextBox layoutStripTextBox0;
        private ToolStripMenuItem layoutToolStripMenuItem0;
        private ToolStripTextBox layoutStripTextBox1;
        private ToolStripMenuItem layoutToolStripMenuItem2;
        private ToolStripTextBox layoutStripTextBox2;
        private ToolStripMenuItem layoutToolStripMenuItem3;
        private ToolStripTextBox layoutStripTextBox3;
        private ToolStripMenuItem layoutToolStripMenuItem4;
        private ToolStripTextBox layoutStripTextBox4;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem saveCurrentToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem layoutToolStripMenuItem5;
        private ToolStripTextBox layoutStripTextBox5;
        private ToolStripMenuItem layoutToolStripMenuItem6;
        private ToolStripTextBox layoutStripTextBox6;
        private ToolStripMenuItem layoutToolStripMenuItem7;
        private ToolStripTextBox layoutStripTextBox7;
        private ToolStripMenuItem layoutToolStripMenuItem8;
        private ToolStripTextBox layoutStripTextBox8;
        private ToolStripMenuItem layoutToolStripMenuItem9;
        private ToolStripTextBox layoutStripTextBox9;
        private ToolStripMenuItem layoutToolStripMenuItem1;
        private Label label18;
        private ComboBox cmbWeather;
        private Button btnLoadWeather;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem topMostFormsToolStripMenuItem;
        private ComboBox cmbPPfx;
        private Button butPPLoadfx;
        private Label label19;
        private Button butSetPriority;
        private TextBox txtSetPriority;
        private TabPage tpB_Scripts;
        private TableLayoutPanel layB_Dashboard;
        private Panel pnlDashboardTarget;
        private Panel pnlDashboardControls;
        private ComboBox cbDataScript;
        private Button btnDashboardCopyToClipboard;
        private Panel panel19;
        private Label lblFOV;
        private Label label20;
        private TrackBar trkNearPlane;
        private Label label21;
        private TrackBar trkMouseSpeed;
        private Label label24;
        private TextBox tbDirection;
        private TextBox tbPosition;
        private Label label22;
        private ToolStripMenuItem nameEditorToolStripMenuItem;
        private ToolStripMenuItem exportTexturesFromKN5ToolStripMenuItem;
        private ToolStripMenuItem materialToolsToolStripMenuItem;
        private ToolStripMenuItem copyMaterialToolStripMenuItem;
        private ToolStripMenuItem pasteMaterialToolStripMenuItem;
        private ToolStripMenuItem carPipelineToolStripMenuItem;
        private Button button11;
        private Button butMatCastShwON;
        private Button butMatCastShwOFF;

    #region Form1
        /// <summary>
        /// Builds the window. The filename argument is used only when proj is Projects.Car, where
        /// it is opened as a car project; Empty and Track start with nothing loaded.
        /// </summary>
        public Form1(string filename, Projects proj)
        {

            // Clears the restart flag on Program so that a new window starts with it false.
            Program.restart = false;

            // The layout is loaded before InitializeComponent, so the layout entries already exist
            // when any later code reads them.
            layout = new LayoutModel();
            layout.load(brineRex.Properties.Settings.Default.CurrentLayout);

            InitializeComponent();

            // Key previews on the scene panel are routed to panScene_PreviewKeyDown.
            panScene.PreviewKeyDown += new PreviewKeyDownEventHandler(panScene_PreviewKeyDown);

            // Assumes the data-script combo box holds at least one item from the designer, because
            // index 0 would be out of range on an empty list.
            this.cbDataScript.SelectedIndex = 0;
            fillLayouts();
            // The saved CurrentLayout setting is used directly as an index into the Layouts
            // drop-down, so it must lie within that list's range or this cast and lookup fails.
            updateLayoutMenu((ToolStripMenuItem)this.layoutsToolStripMenuItem.DropDownItems[brineRex.Properties.Settings.Default.CurrentLayout]);
            // Icon order fixes the image indices the scene tree nodes use: 0 null node, 1 mesh, 2
            // SMesh parent, 3 mesh parent, 4 SMesh node. Changing the order changes which icon
            // each node shows.
            sceneIconList.Images.Add(Properties.Resources.NullNode);
            sceneIconList.Images.Add(Properties.Resources.MeshNode);
            sceneIconList.Images.Add(Properties.Resources.SMeshParent);
            sceneIconList.Images.Add(Properties.Resources.MeshParent);
            sceneIconList.Images.Add(Properties.Resources.SMeshNode);
            treeView1.ImageList = sceneIconList;
            this.Text = "brineRex Public";
            // The Track V2 entry is taken out of the save menu, so it is never offered in this
            // window.
            this.saveKN5TextToolStripMenuItem.DropDownItems.Remove(this.trackV2ToolStripMenuItem);
            int i;
            // Searches by page name, ignoring case, and removes only the first match. The loop
            // breaks straight away because RemoveAt shifts the later pages down and i would then
            // skip one.
            for (i = 0; i < this.tabBottom.TabPages.Count; i++)
            {
                if (this.tabBottom.TabPages[i].Name.Equals("tpB_DLC", StringComparison.OrdinalIgnoreCase))
                {
                    this.tabBottom.TabPages.RemoveAt(i);
                    break;
                }
            }
            // The texture export entry is removed from Utilities, and the car pipeline entry is
            // only hidden, so it still exists in the menu.
            this.utilitiesToolStripMenuItem.DropDownItems.Remove(exportTexturesFromKN5ToolStripMenuItem);
            this.carPipelineToolStripMenuItem.Visible = false;


            // The settings are reloaded before the recent menus are built.
            us = new UserSettings();
            us.Reload();

            // Rebuilds all three recent lists (projects, FBX and FBX animation), pruning missing
            // files and saving the settings.
            loadRecentMenu(true, true, true);

            // Makes sure a logs folder exists under the user's documents folder; CreateDirectory
            // does nothing when the folder is already there.
            Directory.CreateDirectory(Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"/Assetto Corsa/logs/");
            panScene.MouseWheel += new MouseEventHandler(panScene_MouseWheel);
            // Keeps the selected scene node highlighted while the tree does not have focus.
            treeView1.HideSelection = false;
            // With OwnerDrawText the tree raises DrawNode for each node's text, so the text
            // drawing is done by the form's handler rather than by the control.
            treeView1.DrawMode = TreeViewDrawMode.OwnerDrawText;

            // Gives the add-waypoint property grid a fresh ksWaypoinInfo to edit.
            pgWaypointAdd.SelectedObject = new ksWaypoinInfo();

                        // Only Projects.Car loads anything here. It passes false as the second
                        // argument, while the recent-projects menu passes true for the same call.
                        switch (proj)
                        {
                            case (Projects.Empty):
                                break;
                            case (Projects.Car):
                                openCarProject(filename, false);
                                break;
                            case (Projects.Track):
                                break;
                            default:
                                break;
                        }

                 }
                 #endregion

                        #region ToolsForm
                                  /// <summary>
                                  /// Re-docks a panel that was shown on a separate form. The index
                                  /// is both the tab position and the index into layout.forms, so
                                  /// the LayoutModel constants double as tab positions. If the
                                  /// index is past the end, the page is appended: with 2 pages and
                                  /// index 3, the page ends up at position 2.
                                  /// </summary>
                                  public void getExtBack(TableLayoutPanel panel, TabPage tp, TabControl tc, int index)
                                  {
                                      tp.Controls.Add(panel);
                                      if (index >= tc.TabPages.Count)
                                          tc.TabPages.Add(tp);
                                      else
                                          tc.TabPages.Insert(index, tp);
                                      // Mono leaves the selected page hidden, or another page
                                      // shown, until the selection changes.
                                      foreach (TabPage p in tc.TabPages)
                                      {
                                          // Leaves exactly one page visible, the tab control's
                                          // selected tab, and hides the rest.
                                          if (p == tc.SelectedTab)
                                              p.Show();
                                          else
                                              p.Hide();
                                      }

                                      // The tab control's grandparent is cast to a
                                      // TableLayoutPanel, so this works only while that nesting
                                      // holds. Its first column is widened back to
                                      // LEFT_COLUMN_WIDTH and the viewport is refreshed.
                                      if (tabMain.TabPages.Count >= 0)
                                      {
                                          TableLayoutPanel t = (TableLayoutPanel)tc.Parent.Parent;
                                          t.ColumnStyles[0].Width = LEFT_COLUMN_WIDTH;
                                          refreshViewPort();
                                      }

                                     // The flag is cleared only after the controls have been put
                                     // back, marking the panel as docked in this window again.
                                     layout.forms[index].isFree = false;

                                      // Unchecks the menu item that shows the scene panel or the
                                      // material panel on its own form, so the menu matches the
                                      // docked state.
                                      if (index == LayoutModel.SCENE)
                                          sceneOnFormToolStripMenuItem.CheckState = CheckState.Unchecked;
                                      if (index == LayoutModel.MATERIALS)
                                          materialOnFormToolStripMenuItem.CheckState = CheckState.Unchecked;
                                  }
                                  /// <summary>
                                  /// Puts the bottom tab control back into pnlBottom and restores
                                  /// that row's height, which assumes pnlBottom sits directly in a
                                  /// TableLayoutPanel. It then refreshes the viewport and marks the
                                  /// tools layout entry as docked.
                                  /// </summary>
                                  public void getToolsBack()
                                  {
                                      pnlBottom.Controls.Add(tabBottom);
                                      ((TableLayoutPanel)pnlBottom.Parent).RowStyles[1].Height = BOTTOM_ROW_HEIGHT;

                                      refreshViewPort();

                                     layout.forms[LayoutModel.TOOLS].isFree = false;
                                      toolsOnFormToolStripMenuItem.CheckState = CheckState.Unchecked;
                                  }

                        #endregion
                                  /// <summary>
                                  /// Each flag rebuilds one recent menu. The settings list is
                                  /// pruned first and the drop-down is cleared. The parent item
                                  /// stays hidden unless the pruned list has at least one entry.
                                  /// Each item's text is the full path its click handler opens.
                                  /// Settings are saved even when all three flags are false.
                                  /// </summary>
                                  private void loadRecentMenu(bool projects, bool fbx, bool fbx_anim)
                                  {
                                      ToolStripMenuItem menuItem = null;

                                      if (projects)
                                      {
                                          // The pruned list is written back to the setting, and
                                          // refreshRecent may return a new empty collection when
                                          // the setting was null.
                                          brineRex.Properties.Settings.Default.OpenProject = refreshRecent(brineRex.Properties.Settings.Default.OpenProject);
                                          this.recentProjectsToolStripMenuItem.DropDownItems.Clear();
                                          this.recentProjectsToolStripMenuItem.Visible = false;
                                          foreach (string s in brineRex.Properties.Settings.Default.OpenProject)
                                          {
                                              this.recentProjectsToolStripMenuItem.Visible = true;
                                              menuItem = new ToolStripMenuItem(s);
                                              menuItem.Click += new EventHandler(recentOpenProject_Click);
                                              this.recentProjectsToolStripMenuItem.DropDownItems.Add(menuItem);
                                              
                                          }
                                      }

                                      if (fbx)
                                      {
                                          brineRex.Properties.Settings.Default.OpenFBX = refreshRecent(brineRex.Properties.Settings.Default.OpenFBX);
                                          this.recentFBXFilesToolStripMenuItem.DropDownItems.Clear();
                                          this.recentFBXFilesToolStripMenuItem.Visible = false;
                                          foreach (string s in brineRex.Properties.Settings.Default.OpenFBX)
                                          {
                                              this.recentFBXFilesToolStripMenuItem.Visible = true;
                                              menuItem = new ToolStripMenuItem(s);
                                              menuItem.Click += new EventHandler(recentOpenFBX_Click);
                                              this.recentFBXFilesToolStripMenuItem.DropDownItems.Add(menuItem);
                                          }
                                }

                                      if (fbx_anim)
                                      {
                                          brineRex.Properties.Settings.Default.OpenFBX_Anim = refreshRecent(brineRex.Properties.Settings.Default.OpenFBX_Anim);
                                          this.recentFBXAnimFilesToolStripMenuItem.DropDownItems.Clear();
                                          this.recentFBXAnimFilesToolStripMenuItem.Visible = false;
                                          foreach (string s in brineRex.Properties.Settings.Default.OpenFBX_Anim)
                                          {
                                              this.recentFBXAnimFilesToolStripMenuItem.Visible = true;
                                              menuItem = new ToolStripMenuItem(s);
                                              menuItem.Click += new EventHandler(recentOpenFBXAnim_Click);
                                              this.recentFBXAnimFilesToolStripMenuItem.DropDownItems.Add(menuItem);
                                      }
                              }
                                      brineRex.Properties.Settings.Default.Save();
                                  }

                         
                         /// <summary>
                         /// Prunes the list in place and returns it, or returns a new empty
                         /// collection for null. It walks backwards so each RemoveAt shifts only
                         /// entries already checked. Example: 12 entries with entry 3 missing on
                         /// disk gives removal of 11, 10 and then 3, leaving 9.
                         /// </summary>
                         private StringCollection refreshRecent(StringCollection sc)
                         {
                             if (sc != null)
                             {
                                 for (int i = sc.Count - 1; i >= 0; i--)
                                 {
                                     bool remove = true;
                                     if (!string.IsNullOrWhiteSpace(sc[i]))
                                     {
                                         remove = false;
                                         // A non-blank entry is kept only if the file still exists
                                         // at check time.
                                         if (!File.Exists(sc[i]))
                                             remove = true;
                                     }
                                     // Remove empty or missing files and entries beyond the tenth
                                     if (remove || i > 9)
                                         sc.RemoveAt(i);
                                 }
                             }
                             else
                                 sc = new System.Collections.Specialized.StringCollection();
                             return sc;
                         }

                      

                               /// <summary>
                               /// Ensures a texture subfolder and a NULL.dds file exist under the
                               /// given folder. The file is written from an embedded resource only
                               /// when it is absent, so an existing NULL.dds is never overwritten.
                               /// </summary>
                               private void checkNullDds(string fbxpath)
                               {
                                   if (!Directory.Exists(Path.Combine(fbxpath, "texture")))
                                       Directory.CreateDirectory(Path.Combine(fbxpath, "texture"));

                                   string fileName = Path.Combine(fbxpath, "texture", "NULL.dds");

                                   if (!File.Exists(fileName))
                                       File.WriteAllBytes(fileName, Properties.Resources.NULLdds);
                               }

                               #region recentMenuClicks
                                                          /// <summary>
                                                          /// The menu item's text is the stored full path, so
                                                          /// clicking reopens that file; true is passed where
                                                          /// the constructor passes false.
                                                          /// </summary>
                                                          private void recentOpenProject_Click(Object sender, EventArgs e)
                                                          {
                                                              ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
                                                              this.openCarProject(menuItem.Text, true);
                                                          }
                                                          private void recentOpenFBX_Click(Object sender, EventArgs e)
                                                          {
                                                              ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
                                                              // Passes the stored path straight to loadFBXFile
                                                              // with true as the second argument.
                                                              loadFBXFile(menuItem.Text, true);
                                                          }

                                                          private void recentOpenFBXAnim_Click(Object sender, EventArgs e)
                                                          {
                                                              ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
                                                              // Relies on editor having been assigned before any
                                                              // recent animation item is clicked; the path goes
                                                              // straight to the graphics loader.
                                                              editor.ksGraphics.loadFBXAnimation(menuItem.Text);
                                                          }
                                #endregion
                                                          /// <summary>
                                                          /// Opens a KN5 file chosen in a dialog. Topmost is
                                                          /// turned off on the extra forms while the dialog is
                                                          /// up and set back from the saved setting afterwards,
                                                          /// whether or not a file was chosen.
                                                          /// </summary>
                                                          private void openKN5ToolStripMenuItem_Click(object sender, EventArgs e)
                                                          {

                                                              isKN5 = false;
                                                              formsTopMost(false);
                                                              // The filter shows only .kn5 files in the dialog.
                                                              this.openFileDialog1.Filter = "KN5 Files (*.kn5)|*.kn5";
                                                              if (openFileDialog1.ShowDialog() == DialogResult.OK)
                                                              {
                                                                  // The scene tree and the material tree are rebuilt
                                                                  // only after the load returns, and isKN5 becomes
                                                                  // true only after both refreshes.
                                                                  editor.ksGraphics.loadKN5(openFileDialog1.FileName);
                                                                  editor.refreshTree(this.treeView1);
                                                                  editor.refreshMaterialList(this.trMaterials);
                                                                  isKN5 = true;
                                                              }
                                                              formsTopMost(brineRex.Properties.Settings.Default.CurrentTopMostForm);
                                                          }

                                 /// <summary>
                                 /// Draws a red outline just inside the area being repainted. The
                                 /// width and height are reduced by one because DrawRectangle
                                 /// covers one extra pixel on the right and bottom edges. When only
                                 /// part of the panel is invalidated, the outline follows that part
                                 /// rather than the panel's border.
                                 /// </summary>
                                 private void panScene_backgroundPaint(object sender, PaintEventArgs e)
                                 {
                                     Graphics g = e.Graphics;
                                     g.DrawRectangle(Pens.Red, e.ClipRectangle.Left, e.ClipRectangle.Top, e.ClipRectangle.Width - 1, e.ClipRectangle.Height - 1);
                                     base.OnPaint(e);
                                 }
    }
}
