using System;
using System.Windows.Forms;

namespace BeldelixSim
{
    /// <summary>
    /// A form that runs a game-style loop: once started, onIdle is called whenever the
    /// application has no messages left to process. A frame timer wakes the message loop, so the
    /// loop goes on while no input arrives.
    /// </summary>
    public class GameForm : Form
    {
        private readonly Timer frameTimer = new Timer() { Interval = 16 };

        public virtual void onIdle()
        {
        }

        public void startOnIdleHandler()
        {
            Application.Idle += application_Idle;
            frameTimer.Start();
            FormClosed += (s, e) =>
            {
                frameTimer.Dispose();
                Application.Idle -= application_Idle;
            };
        }

        private void application_Idle(object sender, EventArgs e)
        {
            onIdle();
        }
    }
}
