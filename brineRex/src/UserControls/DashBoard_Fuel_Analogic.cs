namespace brineRex.UserControls
{
    /// <summary>
    /// The fuel needle (FUEL); it has no engine test.
    /// </summary>
    public class DashBoard_Fuel_Analogic : AnalogicGauge
    {
        public DashBoard_Fuel_Analogic(Form1 form) : base(form, "FUEL", null)
        {
        }
    }
}
