/*
 * Wraps a ksGraphics built on a window handle. The constructor pushes the camera values from
 * Form1.us into the engine, and each setter can be called again after those settings change.
 * onIdle advances the engine by the real time since the previous call and draws one frame. The two
 * refresh methods rebuild WinForms trees from engine objects, storing each object in its
 * TreeNode's Tag so that selection handlers can reach it again.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using norveRix;

namespace brineRex
{
    /// <summary>
    /// Joins the main window to the graphics engine: it owns the ksGraphics of the scene panel,
    /// fills the scene and material trees from it and applies the user's camera settings.
    /// </summary>
    public class Editor
    {
        public ksGraphics ksGraphics;

        /// <summary>
        /// The clock starts at construction, so the first onIdle's dt covers all the time since the
        /// Editor was built.
        /// </summary>
        private readonly Stopwatch clock = Stopwatch.StartNew();

        /// <summary>
        /// The three setters run after ksGraphics exists because each one calls into it. They read
        /// Form1.us, so those settings must be in place before an Editor is created.
        /// </summary>
        public Editor(IntPtr handle, Form1 form)
        {
            ksGraphics = new ksGraphics(handle);
            setMouseSpeedSteps();
            setCameraPrecision();
            setCameraSpeed();
        }

        /// <summary>
        /// The material count is whatever the engine's loadFBX returns.
        /// </summary>
        public void loadFBX(string file, out uint numMaterials)
        {
            numMaterials = ksGraphics.loadFBX(file);
        }

        /// <summary>
        /// The success flag and dlcKey come straight from the engine.
        /// </summary>
        public bool loadPersistence(string file, string modelNodeName, out uint dlcKey)
        {
            return ksGraphics.loadPersistence(file, modelNodeName, out dlcKey);
        }

        public void onIdle(bool controlsActive, kNode selectedNode)
        {
            // Reading the elapsed time and then restarting makes dt the gap between two calls. For
            // example, at 60 calls a second dt is about 0.0167.
            float dt = (float)clock.Elapsed.TotalSeconds;
            clock.Restart();
            // update runs before render, so the frame that is drawn already shows the state
            // advanced by dt.
            ksGraphics.update(dt);
            ksGraphics.render();
        }

        public void setMouseSpeedSteps()
        {
            ksGraphics.setMoveSpeedSteps(Convert.ToSingle(Form1.us.CameraSpeedFilter_Shift), Convert.ToSingle(Form1.us.CameraSpeedFilter_Ctrl));
        }

        public void setCameraPrecision()
        {
            ksGraphics.setCameraPrecision(Convert.ToSingle(Form1.us.CameraPrecision));
        }

        public void setCameraSpeed()
        {
            ksGraphics.setCameraSpeedMult(Convert.ToSingle(Form1.us.CameraSpeed));
        }

        /// <summary>
        /// The scene root first, then one entry per loaded model, then each model's nodes, with the
        /// icon of their kind.
        /// </summary>
        public void refreshTree(TreeView tree)
        {
            // BeginUpdate and EndUpdate stop the control from redrawing once per added node during
            // the rebuild.
            tree.BeginUpdate();
            tree.Nodes.Clear();
            // addNode builds the whole hierarchy recursively. Only the root is expanded, so deeper
            // levels start collapsed.
            TreeNode root = addNode(tree.Nodes, ksGraphics.getRoot());
            root.Expand();
            tree.EndUpdate();
        }

        private TreeNode addNode(TreeNodeCollection nodes, kNode node)
        {
            // The name is both key and text. A key lookup finds the first entry with that name.
            TreeNode t = nodes.Add(node.Name, node.Name);
            t.Tag = node;
            // Both indexes are set to the same icon, so it does not change when the node is
            // selected.
            t.ImageIndex = t.SelectedImageIndex = getIcon(node);
            for (int i = 0; i < node.getChildNodesCount(); i++)
            {
                addNode(t.Nodes, node.getChildNodeAt(i));
            }
            return t;
        }

        private static int getIcon(kNode node)
        {
            if (node is kMesh)
                return Form1.MESH_NODE;
            if (node is kSkinnedMesh)
                return Form1.SKINNED_MESH_NODE;
            // Only direct children are checked. A skinned-mesh child returns at once, while a mesh
            // child only sets MESH_PARENT, which a later skinned child still overrides. For
            // example, [mesh, skinned] gives SKINNED_MESH_PARENT, [mesh, null] gives MESH_PARENT,
            // and no mesh children gives NULL_NODE.
            int icon = Form1.NULL_NODE;
            for (int i = 0; i < node.getChildNodesCount(); i++)
            {
                kNode child = node.getChildNodeAt(i);
                if (child is kSkinnedMesh)
                    return Form1.SKINNED_MESH_PARENT;
                if (child is kMesh)
                    icon = Form1.MESH_PARENT;
            }
            return icon;
        }

        /// <summary>
        /// First root: the materials. Second root: the textures as "slot::file", each with the
        /// materials that use it beneath.
        /// </summary>
        public void refreshMaterialList(TreeView tree)
        {
            tree.BeginUpdate();
            tree.Nodes.Clear();
            TreeNode materials = tree.Nodes.Add("Materials");
            TreeNode textures = tree.Nodes.Add("Textures");
            foreach (kMaterial mat in ksGraphics.getMaterialList().materials)
            {
                materials.Nodes.Add(mat.Name, mat.Name).Tag = mat;
                for (int i = 0; i < mat.getResourcesCount(); i++)
                {
                    kMaterialResource res = mat.getResource(i);
                    string key = res.getName() + "::" + res.getTexture();
                    // The key lookup merges equal "slot::file" pairs, so a texture used by two
                    // materials appears once with both beneath it.
                    TreeNode tex = textures.Nodes.ContainsKey(key) ? textures.Nodes[key] : textures.Nodes.Add(key, key);
                    tex.Nodes.Add(mat.Name, mat.Name).Tag = mat;
                }
            }
            // Only Materials is expanded; Textures starts collapsed.
            materials.Expand();
            tree.EndUpdate();
        }
    }
}
