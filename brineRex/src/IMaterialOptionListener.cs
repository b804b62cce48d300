using norveRix;

namespace brineRex
{
    /// <summary>
    /// What the main window offers the material variable and texture controls.
    /// </summary>
    public interface IMaterialOptionListener
    {
        MaterialList getMaterialList();

        void onMaterialResourceChanged();

        void onMaterialOptionChanged(kMaterial material);
    }
}
