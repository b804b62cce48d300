using System.Windows.Forms;

namespace brineRex.UserControls
{
    /// <summary>
    /// The turbo boost needle (TURBO with MAX_BOOST=); it has no engine test.
    /// </summary>
    public class DashBoard_Turbo_Analogic : AnalogicGauge
    {
        NumericUpDown numMaxBoost;

        public DashBoard_Turbo_Analogic(Form1 form) : base(form, "TURBO", null)
        {
            numMaxBoost = addNumber("numMaxBoost", "Max boost", 2, 1);
        }

        protected override string extraLines()
        {
            return "MAX_BOOST=" + text(numMaxBoost.Value) + "\r\n";
        }
    }
}
