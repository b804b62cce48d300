/*
 * Flattens the nodes under every model entry into a list box, keeping a parallel list of
 * TreeNodes. A list index therefore maps to its TreeNode, and through Tag to the engine node. Both
 * lists are filled once in the constructor, so nodes added to the main tree later do not appear
 * here.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using norveRix;

namespace brineRex.Forms
{
    /// <summary>
    /// The names of every node under the models' tree entries. Choosing one selects it in the
    /// main window; Rename gives the engine node and its tree entry the typed name.
    /// </summary>
    public class ObjectNames : Form
    {
        Form1 mainForm;
        /// <summary>
        /// nodes[i] always matches lstNames.Items[i]; the rename handler keeps the two in step.
        /// </summary>
        List<TreeNode> nodes = new List<TreeNode>();
        ListBox lstNames = new ListBox() { Name = "lstNames", Dock = DockStyle.Fill, IntegralHeight = false };
        TextBox txtName = new TextBox() { Name = "txtName", Dock = DockStyle.Fill };

        public ObjectNames(Form1 mainForm, TreeNodeCollection models)
        {
            this.mainForm = mainForm;
            Text = "Name editor";
            ClientSize = new Size(300, 500);
            // The model entries themselves are not listed, only what lies beneath them.
            foreach (TreeNode model in models)
                addNodes(model.Nodes);
            foreach (TreeNode n in nodes)
                lstNames.Items.Add(n.Text);
            lstNames.SelectedIndexChanged += lstNames_SelectedIndexChanged;
            Button butRename = new Button() { Name = "butRename", Text = "Rename", Dock = DockStyle.Right };
            butRename.Click += butRename_Click;
            Panel pnlRename = new Panel() { Name = "pnlRename", Dock = DockStyle.Bottom, Height = 26 };
            pnlRename.Controls.Add(txtName);
            pnlRename.Controls.Add(butRename);
            Controls.Add(lstNames);
            Controls.Add(pnlRename);
        }

        /// <summary>
        /// Each parent comes before its children. For a model holding X (with child Y) and Z, the
        /// order is X, Y, Z.
        /// </summary>
        void addNodes(TreeNodeCollection c)
        {
            foreach (TreeNode n in c)
            {
                nodes.Add(n);
                addNodes(n.Nodes);
            }
        }

        private void lstNames_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstNames.SelectedIndex < 0)
                return;
            TreeNode node = nodes[lstNames.SelectedIndex];
            txtName.Text = node.Text;
            // Tag holds the kNode that Editor.addNode stored.
            mainForm.selectNode((kNode)node.Tag);
        }

        /// <summary>
        /// An empty name is not given.
        /// </summary>
        private void butRename_Click(object sender, EventArgs e)
        {
            int i = lstNames.SelectedIndex;
            if (i < 0 || txtName.Text == "")
                return;
            TreeNode node = nodes[i];
            ((kNode)node.Tag).Name = node.Text = node.Name = txtName.Text;
            // Replacing the item in place updates the shown text without disturbing the index
            // mapping.
            lstNames.Items[i] = txtName.Text;
        }
    }
}
