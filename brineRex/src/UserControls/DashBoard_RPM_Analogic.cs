namespace brineRex.UserControls
{
    /// <summary>
    /// The RPM needle (RPM); its test value turns the node through the engine.
    /// </summary>
    public class DashBoard_RPM_Analogic : AnalogicGauge
    {
        public DashBoard_RPM_Analogic(Form1 form) : base(form, "RPM", form.changeRPMAnalogic)
        {
        }
    }
}
