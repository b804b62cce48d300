using System;
using System.Windows.Forms;

namespace BeldelixSim
{
    /// <summary>
    /// A form that runs a game-style loop: once started, onIdle is called whenever the
    /// application has no messages left to process.
    /// </summary>
    public class GameForm : Form
    {
        public virtual void onIdle()
        {
        }

        public void startOnIdleHandler()
        {
            Application.Idle += application_Idle;
            FormClosed += (s, e) => Application.Idle -= application_Idle;
        }

        private void application_Idle(object sender, EventArgs e)
        {
            onIdle();
        }
    }
}
