using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using norveRix;

namespace brineRex
{
    /// <summary>
    /// One shader variable of the selected material: its name and its four values, edited as text
    /// ("x, y, z, w") and applied to the material when the box is left or Enter is pressed.
    /// </summary>
    public class ksMaterialVar : UserControl
    {
        private readonly kMaterialVar var;
        private readonly TextBox txtValue = new TextBox() { Name = "txtValue", Left = 130, Width = 170 };

        public ksMaterialVar(kMaterialVar materialVar)
        {
            var = materialVar;
            Height = 24;
            Width = 310;
            Controls.Add(new Label() { Text = var.getName(), Width = 125, Top = 3 });
            Controls.Add(txtValue);
            txtValue.Text = string.Join(", ", var.getValue().Select(v => v.ToString(CultureInfo.InvariantCulture)));
            txtValue.Leave += (s, e) => apply();
            txtValue.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) apply(); };
        }

        public string getName()
        {
            return var.getName();
        }

        public string getValue()
        {
            return txtValue.Text;
        }

        public void setValue(string value)
        {
            txtValue.Text = value;
            apply();
        }

        /// <summary>
        /// Missing or unreadable values keep the variable's current ones.
        /// </summary>
        private void apply()
        {
            float[] v = var.getValue();
            string[] parts = txtValue.Text.Split(',');
            for (int i = 0; i < v.Length && i < parts.Length; i++)
            {
                float f;
                if (float.TryParse(parts[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out f))
                    v[i] = f;
            }
            var.setValue(v[0], v[1], v[2], v[3]);
        }
    }

    /// <summary>
    /// One texture slot of the selected material: the slot, its texture file and a button that
    /// picks another file.
    /// </summary>
    public class ksMaterialResourceControl : UserControl
    {
        private readonly kMaterialResource resource;
        private readonly OpenFileDialog dialog;
        private readonly IMaterialOptionListener listener;
        private readonly string folder;

        public ksMaterialResourceControl(kMaterialResource res, OpenFileDialog openFileDialog, IMaterialOptionListener optionListener, string modelFolder)
        {
            resource = res;
            dialog = openFileDialog;
            listener = optionListener;
            folder = modelFolder;
            Height = 24;
            Width = 310;
            Controls.Add(new Label() { Text = res.getName(), Width = 125, Top = 3 });
            Controls.Add(new TextBox() { Name = "txtTexture", Text = res.getTexture(), ReadOnly = true, Left = 130, Width = 140 });
            Button browse = new Button() { Name = "butTexture", Text = "...", Left = 275, Width = 25, Height = 21 };
            browse.Click += (s, e) => browse_Click();
            Controls.Add(browse);
        }

        private void browse_Click()
        {
            dialog.Filter = "Textures (*.dds;*.png;*.jpg;*.tga)|*.dds;*.png;*.jpg;*.tga|All files (*.*)|*.*";
            dialog.InitialDirectory = System.IO.Path.Combine(folder, "texture");
            if (dialog.ShowDialog() == DialogResult.OK)
                setTexture(dialog.FileName);
        }

        public void setTexture(string file)
        {
            resource.setTexture(file);
            listener.onMaterialResourceChanged();
        }
    }
}
