namespace brineRex.UserControls
{
    /// <summary>
    /// The oil temperature needle (OIL_TEMP); its test value turns the node through the engine.
    /// </summary>
    public class DashBoard_Oil_Temp_Analogic : AnalogicGauge
    {
        public DashBoard_Oil_Temp_Analogic(Form1 form) : base(form, "OIL_TEMP", form.changeOilTempAnalogic)
        {
        }
    }
}
