using KunosSim;

using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

namespace brineRex
{
    public partial class Form1 : KunosSim.GameForm, IMaterialOptionListener
    {
        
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
			norveRix.kMaterial mat = (norveRix.kMaterial)this.trMaterials.SelectedNode.Tag;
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
			norveRix.kMaterial mat = (norveRix.kMaterial)this.trMaterials.SelectedNode.Tag;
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
    }
}
