using System;
using System.Windows.Forms;

namespace brineRex.UserControls
{
    /// <summary>
    /// The brake disc meshes (those using ksBrakeDisc) to check; each checked one becomes a
    /// BRAKE_DISC section, numbered from 0 in list order.
    /// </summary>
    public class Brakes_Script : UserControl, IDashBoardObject
    {
        Form1 form;
        CheckedListBox clbBrakes = new CheckedListBox() { Name = "clbBrakes", Dock = DockStyle.Fill, CheckOnClick = true };

        public Brakes_Script(Form1 form)
        {
            this.form = form;
            Button btnRefresh = new Button() { Name = "btnRefresh", Text = "Refresh", Dock = DockStyle.Top };
            btnRefresh.Click += btnRefresh_Click;
            Controls.Add(clbBrakes);
            Controls.Add(btnRefresh);
        }

        /// <summary>
        /// Filled on demand: the list needs a loaded scene tree.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            clbBrakes.Items.Clear();
            clbBrakes.Items.AddRange(form.getBrakesNames().ToArray());
        }

        /// <summary>
        /// With nothing checked the clipboard is left as it is.
        /// </summary>
        public void copyToClipboard()
        {
            string script = "";
            for (int i = 0; i < clbBrakes.CheckedItems.Count; i++)
                script += "[BRAKE_DISC_" + i + "]\r\nNAME=" + clbBrakes.CheckedItems[i] + "\r\n";
            if (script != "")
                Clipboard.SetText(script);
        }
    }
}
