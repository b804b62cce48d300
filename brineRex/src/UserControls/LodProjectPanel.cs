/*
 * Edits one LOD entry of a car project: FBX and KN5 file names, three flags, notes and a scale
 * multiplier. setLod copies a Lod into the controls, and getLod builds a new Lod from them;
 * CarProjectForm calls these when it opens and when it saves. The browse buttons pick a file and
 * keep only its name, starting in a folder from Form1.us when that folder exists.
 */
using System;
using System.IO;
using System.Windows.Forms;
using brineRex.Models;
using static brineRex.Models.CarProjectModel;

namespace brineRex.UserControls
{
    public partial class LodProjectPanel : UserControl
    {
        /// <summary>
        /// Set from the constructor argument, 1 to 4 as CarProjectForm creates the panels.
        /// </summary>
        int _lodNumber=0;
        public LodProjectPanel(int number)
        {
            _lodNumber = number;
            
            InitializeComponent();
        }


        private void btnFBXFilename_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog()
            {
                DefaultExt = ".fbx",
                Multiselect = false,
                Filter = "FBX Files (*.fbx)|*.fbx",
            };
            // The folder is used only when it is set and still exists; otherwise the dialog opens
            // in its own default place.
            if (Form1.us.FBX_Folder != String.Empty)
            {
                if (Directory.Exists(Form1.us.FBX_Folder))
                {
                    dlg.InitialDirectory = Form1.us.FBX_Folder;
                }
            }
            var result = dlg.ShowDialog();
            if (result != DialogResult.Cancel)
            {
                if (dlg.CheckPathExists)
                {
                    FileInfo f = new FileInfo(dlg.FileName);
                    // Only the file name is kept, so a picked path ending in car.fbx becomes
                    // car.fbx and the folder part is dropped.
                    this.txtLodFBX.Text = f.Name;
                }
            }
        }

        private void btnOutputFilename_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog()
            {
                DefaultExt = ".kn5",
                Multiselect = false,
                Filter = "KN5 Files (*.kn5)|*.kn5",
            };
            // Same rule as the FBX button, using the KN5 folder setting instead.
            if (Form1.us.KN5_Folder != String.Empty)
            {
                if (Directory.Exists(Form1.us.KN5_Folder))
                {
                    dlg.InitialDirectory = Form1.us.KN5_Folder;
                }
            }
            var result = dlg.ShowDialog();
            if (result != DialogResult.Cancel)
            {
                if (dlg.CheckPathExists)
                {
                    FileInfo f = new FileInfo(dlg.FileName);
                    this.txtLodKN5.Text = f.Name;
                }
            }
        }
        public CarProjectModel.Lod getLod()
        {
            // Line breaks in notes are stored as "||", so "a\r\nb" becomes "a||b" and the notes
            // fit in one value; setLod turns them back. ScaleMult is the label text of the checked
            // button, such as "1".
            return new Lod()
            {
                FBXName = this.txtLodFBX.Text,
                KN5Name = this.txtLodKN5.Text,
                NoTexture = this.cbIgnoreTextures.CheckState == CheckState.Checked,
                Experimental  = this.cbExperimental.CheckState == CheckState.Checked,
                Notes = this.txtNotes.Text.Replace(Environment.NewLine, "||"),
                Warning = this.cbWarning.CheckState == CheckState.Checked,
                ScaleMult = getScaleMult()
            };
        }
        public void setLod(CarProjectModel.Lod lod)
        {
            this.txtLodFBX.Text = lod.FBXName;
            this.txtLodKN5.Text =lod.KN5Name;
            this.cbIgnoreTextures.CheckState = lod.NoTexture == true? CheckState.Checked: CheckState.Unchecked ;
            this.cbExperimental.CheckState =    lod.Experimental == true ? CheckState.Checked : CheckState.Unchecked;
            // Reverses getLod's encoding, so any "||" in the stored notes comes back as a line
            // break.
            this.txtNotes.Text = lod.Notes.Replace("||", Environment.NewLine);
            this.cbWarning.CheckState = lod.Warning == true ? CheckState.Checked : CheckState.Unchecked;
            setScaleMult(lod.ScaleMult);
        }
        /// <summary>
        /// Scans the hidden group in its Controls order and returns the text of the first checked
        /// button. rbSM_1 starts checked, so the result is "1" unless setLod chose another button.
        /// Returns empty if no button is checked.
        /// </summary>
        string getScaleMult()
        {
            foreach (Control c in gbScaleMult.Controls)
            {
                if (c is RadioButton)
                {
                    if (((RadioButton)c).Checked)
                    {
                        return ((RadioButton)c).Text;
                    }
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Compares with the button text exactly, for example "00.1", and a value matching no
        /// button leaves the current choice. Checking one radio button unchecks the others in the
        /// same group.
        /// </summary>
        void setScaleMult(string scaleMult)
        {
            foreach (Control c in gbScaleMult.Controls)
            {
                if (c is RadioButton)
                {
                    if (((RadioButton)c).Text == scaleMult)
                    {
                        ((RadioButton)c).Checked= true;
                    }
                }
            }
        }
    }



}
