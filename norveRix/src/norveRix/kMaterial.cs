/*
 * Wraps native materials, their shader variables and their texture slots by handle. kMaterial
 * fetches the native material again on every call and hands out fresh kMaterialVar and
 * kMaterialResource wrappers. MaterialList gathers a kMaterial for each material under a node.
 */
using System.Collections.Generic;
using NativeModule = b.ThisModule;

namespace norveRix
{
    public class kMaterial
    {
        public int material;

        public kMaterial(int handle)
        {
            material = handle;
        }

        public string Name
        {
            get { return NativeModule.getMaterial(material).name; }
        }

        /// <summary>
        /// Setting the shader makes the variables and texture slots follow the shader table.
        /// </summary>
        public string Shader
        {
            get { return NativeModule.getMaterial(material).shader; }
            set { NativeModule.setMaterialShader(NativeModule.getMaterial(material), value); }
        }

        public int getVarsCount()
        {
            // Counts and indexes follow the material's current shader, so after a Shader change
            // the counts must be read again before indexing.
            return NativeModule.getMaterial(material).vars.Count;
        }

        public kMaterialVar getVar(int index)
        {
            return new kMaterialVar(NativeModule.getMaterial(material).vars[index]);
        }

        public int getResourcesCount()
        {
            return NativeModule.getMaterial(material).resources.Count;
        }

        public kMaterialResource getResource(int index)
        {
            return new kMaterialResource(NativeModule.getMaterial(material).resources[index]);
        }

        public override string ToString()
        {
            return Name;
        }
    } // end of class: kMaterial

    public class kMaterialVar
    {
        internal b.Engine.EngineVar var;

        internal kMaterialVar(b.Engine.EngineVar v)
        {
            var = v;
        }

        public string getName()
        {
            return var.name;
        }

        public float[] getValue()
        {
            // Returns a copy, so editing the array changes nothing until setValue is called.
            // ksMaterialVar.apply edits this copy and then writes it back.
            return (float[])var.value.Clone();
        }

        public void setValue(float x, float y, float z, float w)
        {
            // Always stores a new four-element array, whatever the length of the previous one.
            var.value = new float[] { x, y, z, w };
        }
    } // end of class: kMaterialVar

    public class kMaterialResource
    {
        internal b.Engine.EngineResource resource;

        internal kMaterialResource(b.Engine.EngineResource r)
        {
            resource = r;
        }

        public string getName()
        {
            return resource.slot;
        }

        public string getTexture()
        {
            return resource.texture;
        }

        /// <summary>
        /// The material keeps the file name; the texture is looked for beside the model.
        /// </summary>
        public void setTexture(string filePath)
        {
            // Any folder part is dropped: a path ending in texture/body.dds is stored as body.dds.
            resource.texture = System.IO.Path.GetFileName(filePath);
        }
    } // end of class: kMaterialResource

    public class MaterialList
    {
        public List<kMaterial> materials = new List<kMaterial>();

        public MaterialList(int handle)
        {
            // Makes one wrapper per material, in the order collectMaterials returns them for the
            // node with this handle.
            foreach (b.Engine.EngineMaterial m in NativeModule.collectMaterials(NativeModule.getNode(handle)))
            {
                materials.Add(new kMaterial(m.handle));
            }
        }
    } // end of class: MaterialList
} // end of namespace: norveRix
