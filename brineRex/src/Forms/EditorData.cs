/*
 * Builds the settings dialog in code. Each row is a label, a control and an optional third-column
 * control, added to a three-column TableLayoutPanel. Every control takes its starting value from
 * Form1.us in the constructor. Nothing is written back until the Save handler copies each control
 * into Form1.us, persists it and closes with OK. Cancel closes through DialogResult without
 * touching Form1.us.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace brineRex.Forms
{
    /// <summary>
    /// The user settings the editor reads (Form1.us): folders, user name, background colour, the
    /// camera values the Editor applies, unselected-inactive and the chosen weather and PP filter.
    /// Save writes and keeps them; Cancel leaves them as they were.
    /// </summary>
    public class EditorData : Form
    {
        /// <summary>
        /// AutoSize on both the panel and the form lets the dialog grow to fit each row that is
        /// added.
        /// </summary>
        TableLayoutPanel layData = new TableLayoutPanel() { Name = "layData", ColumnCount = 3, AutoSize = true, Location = new Point(8, 8) };
        TextBox txtFBXFolder, txtKN5Folder, txtBKupFolder, txtUserName;
        Button btnBackGroundColor;
        NumericUpDown numSpeedFilterShift, numSpeedFilterCtrl, numCameraSpeed, numCameraPrecision;
        CheckBox cbSetUnselectedUnactive;
        ComboBox cmbWeather, cmbPPfx;

        /// <summary>
        /// The caller's weather and PP filter items are copied in order, so a selected index here
        /// means the same entry as in the caller's lists.
        /// </summary>
        public EditorData(ComboBox.ObjectCollection weathers, ComboBox.ObjectCollection ppFilters)
        {
            Text = "Editor data";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(layData);
            // The order of these calls is the order of the rows from top to bottom.
            txtFBXFolder = addFolder("txtFBXFolder", "FBX folder", Form1.us.FBX_Folder);
            txtKN5Folder = addFolder("txtKN5Folder", "KN5 folder", Form1.us.KN5_Folder);
            txtBKupFolder = addFolder("txtBKupFolder", "Backup folder", Form1.us.BKup_Folder);
            txtUserName = addRow("User name", new TextBox() { Name = "txtUserName", Width = 250, Text = Form1.us.UserName });
            // The colour is stored as an ARGB int. The button's BackColor holds the working value
            // until Save.
            btnBackGroundColor = addRow("Background colour", new Button() { Name = "btnBackGroundColor", FlatStyle = FlatStyle.Flat, BackColor = Color.FromArgb(Form1.us.BackGroundColor) });
            btnBackGroundColor.Click += btnBackGroundColor_Click;
            numSpeedFilterShift = addNumber("numSpeedFilterShift", "Camera speed filter (Shift)", Form1.us.CameraSpeedFilter_Shift);
            numSpeedFilterCtrl = addNumber("numSpeedFilterCtrl", "Camera speed filter (Ctrl)", Form1.us.CameraSpeedFilter_Ctrl);
            numCameraSpeed = addNumber("numCameraSpeed", "Camera speed", Form1.us.CameraSpeed);
            numCameraPrecision = addNumber("numCameraPrecision", "Camera precision", Form1.us.CameraPrecision);
            // The label is empty because the check box shows its own text.
            cbSetUnselectedUnactive = addRow("", new CheckBox() { Name = "cbSetUnselectedUnactive", Text = "Set unselected models inactive", AutoSize = true, Checked = Form1.us.SetUnselectedUnactive });
            cmbWeather = addCombo("cmbWeather", "Weather", weathers, Form1.us.SelectedWeatherIndex);
            cmbPPfx = addCombo("cmbPPfx", "PP filter", ppFilters, Form1.us.SelectedPPfxIndex);
            Button btnSave = new Button() { Name = "btnSave", Text = "Save" };
            btnSave.Click += btnSave_Click;
            // A button with DialogResult.Cancel closes a modal dialog without a handler, and
            // CancelButton maps Escape to it. Save instead sets DialogResult in its handler, after
            // writing.
            Button btnCancel = new Button() { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
            addRow("", btnSave, btnCancel);
            CancelButton = btnCancel;
        }

        T addRow<T>(string label, T c, Control extra = null) where T : Control
        {
            // RowCount++ yields the old count, so the first row lands at index 0 and each call
            // adds one row.
            int row = layData.RowCount++;
            layData.Controls.Add(new Label() { Name = "lbl_" + c.Name, Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
            layData.Controls.Add(c, 1, row);
            if (extra != null)
                layData.Controls.Add(extra, 2, row);
            return c;
        }

        TextBox addFolder(string name, string label, string folder)
        {
            TextBox txt = new TextBox() { Name = name, Width = 250, Text = folder };
            // The button name is the text box name without its first three characters, so
            // "txtFBXFolder" gives "btnFBXFolder". Tag holds the text box, which lets one handler
            // serve all three folders.
            Button btn = new Button() { Name = "btn" + name.Substring(3), Text = "...", Width = 30, Tag = txt };
            btn.Click += btnFolder_Click;
            addRow(label, txt, btn);
            return txt;
        }

        /// <summary>
        /// The stored value is brought into the box's range, so an odd saved value cannot stop the
        /// window from opening.
        /// </summary>
        NumericUpDown addNumber(string name, string label, decimal value)
        {
            NumericUpDown num = new NumericUpDown() { Name = name, DecimalPlaces = 3, Increment = 0.1m, Minimum = 0, Maximum = 1000 };
            // For example, a saved 1500 shows as 1000 and -2 shows as 0. The clamped value is what
            // Save later writes back.
            num.Value = Math.Min(Math.Max(value, num.Minimum), num.Maximum);
            return addRow(label, num);
        }

        ComboBox addCombo(string name, string label, ComboBox.ObjectCollection items, int index)
        {
            ComboBox cmb = new ComboBox() { Name = name, DropDownStyle = ComboBoxStyle.DropDownList, Width = 250 };
            foreach (object o in items)
                cmb.Items.Add(o);
            // An index past the end leaves nothing selected. Save treats that as keeping the
            // stored index.
            if (index < cmb.Items.Count)
                cmb.SelectedIndex = index;
            return addRow(label, cmb);
        }

        /// <summary>
        /// Only a path to an existing folder is taken.
        /// </summary>
        private void btnFolder_Click(object sender, EventArgs e)
        {
            // The sender's Tag identifies which folder box this button belongs to.
            TextBox txt = (TextBox)((Button)sender).Tag;
            var dlg = new FolderBrowserDialog() { SelectedPath = txt.Text };
            if (dlg.ShowDialog() == DialogResult.OK && Directory.Exists(dlg.SelectedPath))
                txt.Text = dlg.SelectedPath;
        }

        private void btnBackGroundColor_Click(object sender, EventArgs e)
        {
            // The dialog starts from the current colour. Cancelling it keeps that colour.
            var dlg = new ColorDialog() { Color = btnBackGroundColor.BackColor };
            if (dlg.ShowDialog() == DialogResult.OK)
                btnBackGroundColor.BackColor = dlg.Color;
        }

        /// <summary>
        /// An empty weather or PP filter list keeps the saved choice.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            Form1.us.FBX_Folder = txtFBXFolder.Text;
            Form1.us.KN5_Folder = txtKN5Folder.Text;
            Form1.us.BKup_Folder = txtBKupFolder.Text;
            Form1.us.UserName = txtUserName.Text;
            // ToArgb is the inverse of the Color.FromArgb used in the constructor.
            Form1.us.BackGroundColor = btnBackGroundColor.BackColor.ToArgb();
            // The decimal values are stored as they are; the Editor converts them to float when
            // applying them.
            Form1.us.CameraSpeedFilter_Shift = numSpeedFilterShift.Value;
            Form1.us.CameraSpeedFilter_Ctrl = numSpeedFilterCtrl.Value;
            Form1.us.CameraSpeed = numCameraSpeed.Value;
            Form1.us.CameraPrecision = numCameraPrecision.Value;
            Form1.us.SetUnselectedUnactive = cbSetUnselectedUnactive.Checked;
            if (cmbWeather.SelectedIndex >= 0)
                Form1.us.SelectedWeatherIndex = cmbWeather.SelectedIndex;
            if (cmbPPfx.SelectedIndex >= 0)
                Form1.us.SelectedPPfxIndex = cmbPPfx.SelectedIndex;
            // The Editor's camera setters read Form1.us when called, so the engine sees new camera
            // values once those run again.
            Form1.us.Save();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
