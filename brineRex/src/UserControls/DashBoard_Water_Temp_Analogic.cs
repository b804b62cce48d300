namespace brineRex.UserControls
{
    /// <summary>
    /// The water temperature needle (WATER_TEMP); its test value turns the node through the engine.
    /// </summary>
    public class DashBoard_Water_Temp_Analogic : AnalogicGauge
    {
        public DashBoard_Water_Temp_Analogic(Form1 form) : base(form, "WATER_TEMP", form.changeWaterTempAnalogic)
        {
        }
    }
}
