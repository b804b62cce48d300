namespace brineRex.UserControls
{
    /// <summary>
    /// The speed needle (SPEED); its test value turns the node through the engine.
    /// </summary>
    public class DashBoard_Speed_Analogic : AnalogicGauge
    {
        public DashBoard_Speed_Analogic(Form1 form) : base(form, "SPEED", form.changeSpeedAnalogic)
        {
        }
    }
}
