using System.IO;
using System.Windows.Forms;

namespace brineRex.UserControls
{
    /// <summary>
    /// The fuel needle read through a LUT file (FUEL with LUT=); it has no engine test.
    /// </summary>
    public class DashBoard_Fuel_Lut_Analogic : AnalogicGauge
    {
        TextBox txtLut = new TextBox() { Name = "txtLut", Width = 200 };

        public DashBoard_Fuel_Lut_Analogic(Form1 form) : base(form, "FUEL", null)
        {
            Button btnLut = new Button() { Name = "btnLut", Text = "...", Width = 30 };
            btnLut.Click += btnLut_Click;
            addRow("LUT file", txtLut, btnLut);
        }

        /// <summary>
        /// Only the bare file name is kept, as the car's data folder holds the LUT.
        /// </summary>
        private void btnLut_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog() { Filter = "LUT Files (*.lut)|*.lut" };
            if (dlg.ShowDialog() == DialogResult.OK)
                txtLut.Text = Path.GetFileName(dlg.FileName);
        }

        protected override string extraLines()
        {
            return "LUT=" + txtLut.Text + "\r\n";
        }
    }
}
