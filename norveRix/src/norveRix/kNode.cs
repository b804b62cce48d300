/*
 * Wraps native scene nodes by integer handle. Every property fetches the node again through
 * NativeModule.getNode, so a wrapper holds no state beyond its handle. Equality and hashing use
 * that handle, so two wrappers made for one node compare equal. kNode.create picks the wrapper
 * type from the native kind, which lets callers cast to kMesh or kSkinnedMesh.
 */
using NativeModule = b.ThisModule;

namespace norveRix
{
    public class kVector3f
    {
        public float X { get; set; }

        public float Y { get; set; }

        public float Z { get; set; }

        public float Radius { get; set; }

        public override string ToString()
        {
            // Radius is left out, and the numbers use the current culture: X 1.5, Y 0, Z -2 prints
            // as 1.5; 0; -2.
            return X + "; " + Y + "; " + Z;
        }
    } // end of class: kVector3f

    public class kNode
    {
        internal int node;

        public kNode(int handle)
        {
            node = handle;
        }

        /// <summary>
        /// Mesh nodes come back as kMesh or kSkinnedMesh, every other node as kNode.
        /// </summary>
        internal static kNode create(int handle)
        {
            // Child lookups go through this method, so every node met while walking the tree gets
            // its most specific wrapper.
            switch(NativeModule.getNode(handle).kind)
            {
                case b.Engine.EngineNode.MeshKind:
                    return new kMesh(handle);
                case b.Engine.EngineNode.SkinnedMeshKind:
                    return new kSkinnedMesh(handle);
            }
            return new kNode(handle);
        }

        public string Name
        {
            get { return NativeModule.getNode(node).name; }
            set { NativeModule.getNode(node).name = value; }
        }

        public kVector3f Position
        {
            get
            {
                float[] m = NativeModule.getNode(node).matrix;
                // Elements 12, 13 and 14 of the node's matrix are read as the position; no other
                // part of the matrix is used.
                return new kVector3f { X = m[12], Y = m[13], Z = m[14] };
            }
        }

        public bool IsActive
        {
            get { return NativeModule.getNode(node).active; }
            set { NativeModule.getNode(node).active = value; }
        }

        public int Priority
        {
            get { return NativeModule.getNode(node).priority; }
            set { NativeModule.getNode(node).priority = value; }
        }

        public void rotateY(float degrees)
        {
            b.Engine.EngineNode n = NativeModule.getNode(node);
            // The rotation is multiplied in front of the current matrix. The order of the two
            // factors decides the result and must not be swapped.
            n.matrix = b.Engine.Matrix.Multiply(b.Engine.Matrix.Rotation(1, degrees), n.matrix);
        }

        public int getChildNodesCount()
        {
            return NativeModule.getNode(node).children.Count;
        }

        public kNode getChildNodeAt(int index)
        {
            return create(NativeModule.getNode(node).children[index].handle);
        }

        public override string ToString()
        {
            return Name;
        }

        public override bool Equals(object obj)
        {
            kNode other = obj as kNode;
            // Each child or material lookup makes a new wrapper, so comparing handles is what lets
            // two lookups of one node match in lists or dictionaries.
            return other != null && other.node == node;
        }

        public override int GetHashCode()
        {
            return node;
        }
    } // end of class: kNode

    public class kMesh : kNode
    {
        public kMesh(int handle) : base(handle)
        {
        }

        /// <summary>
        /// The bounds in world space: their centre and radius.
        /// </summary>
        public kVector3f Center
        {
            get
            {
                float[] c = NativeModule.getNode(node).Bounds();
                // Bounds returns four floats: the first three are read as the centre and the
                // fourth as the radius.
                return new kVector3f { X = c[0], Y = c[1], Z = c[2], Radius = c[3] };
            }
        }

        public kMaterial Material
        {
            // Each read builds a new kMaterial on the node's material handle, and the kSkinnedMesh
            // property does the same.
            get { return new kMaterial(NativeModule.getNode(node).material.handle); }
        }

        public bool CastShadow
        {
            get { return NativeModule.getNode(node).castShadows; }
            set { NativeModule.getNode(node).castShadows = value; }
        }

        public bool IsTransparent
        {
            get { return NativeModule.getNode(node).transparent; }
            set { NativeModule.getNode(node).transparent = value; }
        }

        public bool IsRenderable
        {
            get { return NativeModule.getNode(node).renderable; }
            set { NativeModule.getNode(node).renderable = value; }
        }

        public int LodIN
        {
            get { return NativeModule.getNode(node).lodIn; }
            set { NativeModule.getNode(node).lodIn = value; }
        }

        public int LodOUT
        {
            get { return NativeModule.getNode(node).lodOut; }
            set { NativeModule.getNode(node).lodOut = value; }
        }
    } // end of class: kMesh

    public class kSkinnedMesh : kNode
    {
        public kSkinnedMesh(int handle) : base(handle)
        {
        }

        public kMaterial Material
        {
            get { return new kMaterial(NativeModule.getNode(node).material.handle); }
        }
    } // end of class: kSkinnedMesh
} // end of namespace: norveRix
