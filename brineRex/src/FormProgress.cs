using System.Drawing;
using System.Windows.Forms;

namespace brineRex
{
    /// <summary>
    /// A small window with a progress bar and the current step, shown while a model loads or a
    /// project exports.
    /// </summary>
    public class FormProgress : Form
    {
        private readonly ProgressBar bar = new ProgressBar() { Dock = DockStyle.Bottom };
        private readonly Label message = new Label() { Dock = DockStyle.Fill };

        public FormProgress()
        {
            Text = "Progress";
            ClientSize = new Size(420, 60);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(message);
            Controls.Add(bar);
        }

        public void setMinMax(int min, int max)
        {
            bar.Minimum = min;
            bar.Maximum = max;
        }

        /// <summary>
        /// progress runs from 0 to 1 over the bar's range.
        /// </summary>
        public void onProgress(float progress, string text)
        {
            bar.Value = bar.Minimum + (int)(progress * (bar.Maximum - bar.Minimum));
            message.Text = text;
            Refresh();
        }
    }
}
