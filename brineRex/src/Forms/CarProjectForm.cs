/*
 * Edits a car project: its name, its KN5 output folder and four LOD entries, each entry in its own
 * LodProjectPanel on a tab. The constructor copies a given model into the controls. Save rebuilds
 * the model from the controls and writes it to a file the user chooses.
 */
using brineRex.Models;
using brineRex.UserControls;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace brineRex.Forms
{
    public partial class CarProjectForm : Form
    {
        /// <summary>
        /// Model that Save fills; it stays null until Save creates one when the form was opened
        /// without a model.
        /// </summary>
        CarProjectModel currentModel;
        /// <summary>
        /// Panels in LOD order: index 0 holds the panel for LOD 1 on tpLod1, and index 3 holds the
        /// panel for LOD 4 on tpLod4.
        /// </summary>
        List<LodProjectPanel> lodPnls = new List<LodProjectPanel>();
        public CarProjectForm(ref CarProjectModel model)
        {
            InitializeComponent();
            currentModel = model;
            LodProjectPanel lPnl = new LodProjectPanel(1);
            lPnl.Dock = DockStyle.Fill;
            lodPnls.Add(lPnl);
            this.tpLod1.Controls.Add(lPnl);
            lPnl = new LodProjectPanel(2);
            lPnl.Dock = DockStyle.Fill;
            lodPnls.Add(lPnl);
            this.tpLod2.Controls.Add(lPnl);
            lPnl = new LodProjectPanel(3);
            lPnl.Dock = DockStyle.Fill;
            lodPnls.Add(lPnl);
            this.tpLod3.Controls.Add(lPnl);
            lPnl = new LodProjectPanel(4);
            lPnl.Dock = DockStyle.Fill;
            lodPnls.Add(lPnl);
            this.tpLod4.Controls.Add(lPnl);
            if (model != null)
            {
                this.txtName.Text = model.Name;
                txtKN5Folder.Text = model.Kn5OutputPath;
                // Model LODs are matched to panels by position, so Lods[0] fills the LOD 1 tab and
                // Lods[1] the LOD 2 tab.
                for(int i=0; i < model.Lods.Count;i++)
                {
                    lodPnls[i].setLod(model.Lods[i]);
                }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog()
            {
                Filter= "Car Project Files (" + CarProjectModel.CPROJ_EXT + ")|*." + CarProjectModel.CPROJ_EXT,
                InitialDirectory=Form1.us.FBX_Folder,
                DefaultExt = CarProjectModel.CPROJ_EXT
            };
            var result = dlg.ShowDialog();
            // Cancel leaves both the model and the disk untouched.
            if (result!= DialogResult.Cancel)
            {
                if (currentModel == null)
                {
                    this.currentModel = new CarProjectModel();
                }
                this.currentModel.Name = this.txtName.Text;
                this.currentModel.Kn5OutputPath = this.txtKN5Folder.Text;

                // Lods is rebuilt from scratch with exactly four entries, one per panel in tab
                // order, whatever the model held before.
                this.currentModel.Lods.Clear();
                for (int i = 0; i < 4; i++)
                {
                    this.currentModel.Lods.Add(lodPnls[i].getLod());
                }
                FileInfo fi = new FileInfo(dlg.FileName);
                // An existing file is removed first, so the write starts at an empty path.
                if(fi.Exists)
                {
                    File.Delete(dlg.FileName);
                }

                this.currentModel.write(dlg.FileName);
                // The signature is written after the project, for the same path, with the user
                // name from Form1.us.
                SignatureModel.write(Form1.us.UserName, dlg.FileName);
            }
        }

        private void btnKN5Folder_Click(object sender, EventArgs e)
        {
            var dlg = new FolderBrowserDialog();
            dlg.ShowDialog();
            // An empty path means nothing was picked, and a non-empty path must still exist as a
            // folder before it replaces the text.
            if (!String.IsNullOrEmpty(dlg.SelectedPath))
            {
                if (System.IO.Directory.Exists(dlg.SelectedPath))
                {
                    txtKN5Folder.Text = dlg.SelectedPath;
                }
            }
        }
    }
}
