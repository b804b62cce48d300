using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using brineRex.Models;

namespace brineRex.Forms
{
    /// <summary>
    /// Each texture of the material list ("slot::file"), the materials that use it and whether
    /// its file is found in the "texture" folder beside the model or project file, or beside
    /// that file itself.
    /// </summary>
    public class TextureReport : Form
    {
        ListView lvTextures = new ListView() { Name = "lvTextures", View = View.Details, Dock = DockStyle.Fill, FullRowSelect = true };

        public TextureReport(TreeNodeCollection textures, CarProjectModel project) : this(textures, folders(project.ProjectPathFilename))
        {
        }

        public TextureReport(TreeNodeCollection textures, string modelFile) : this(textures, folders(modelFile))
        {
        }

        TextureReport(TreeNodeCollection textures, string[] folders)
        {
            Text = "Texture review";
            ClientSize = new Size(700, 400);
            lvTextures.Columns.Add("Texture", 260);
            lvTextures.Columns.Add("Materials", 340);
            lvTextures.Columns.Add("Found", 60);
            foreach (TreeNode t in textures)
            {
                string file = t.Text.Split(new string[] { "::" }, StringSplitOptions.None).Last();
                bool found = file != "" && folders.Any(d => File.Exists(Path.Combine(d, file)));
                string materials = string.Join(", ", t.Nodes.Cast<TreeNode>().Select(m => m.Text));
                lvTextures.Items.Add(new ListViewItem(new string[] { t.Text, materials, found ? "yes" : "no" }) { Name = t.Text });
            }
            Controls.Add(lvTextures);
        }

        /// <summary>
        /// The folders searched for a file's textures; none when there is no file name.
        /// </summary>
        static string[] folders(string file)
        {
            if (string.IsNullOrEmpty(file))
                return new string[0];
            string dir = Path.GetDirectoryName(Path.GetFullPath(file));
            return new string[] { Path.Combine(dir, "texture"), dir };
        }
    }
}
