/*
 * Shows a TabControl in its own top-most window and asks the main form to take it back when the
 * window closes. Moving or resizing the window saves its location and size in the main form's
 * layout model under the LayoutModel.TOOLS slot.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using brineRex.Models;

namespace brineRex.Forms {
    public partial class ToolsForm : Form {
        public const int WIDTH = 723;
        public const int HEIGHT = 420;
        
        private Form1 _mainForm;
        private TabControl _tab;

        public ToolsForm(Form1 mainForm, TabControl tab, Point point, Size size) {
            InitializeComponent();
            _mainForm = mainForm;
            _tab = tab;
            // A control has one parent, so adding the tab here takes it out of its previous
            // container.
            Controls.Add(tab);
            setLocationSize(point, size);
        }

        public void setLocationSize(Point point, Size size) {
            Size = size;
            Location = point;
        }

        private void ToolsForm_FormClosed(object sender, FormClosedEventArgs e) {
            _mainForm.getToolsBack();
        }

        private void ToolsForm_ResizeEnd(object sender, EventArgs e) {
            LayoutModel layout = _mainForm.getLayout();
            // Unlike ExtForm, the width is not clamped, so both dimensions are saved as the user
            // left them.
            layout.forms[LayoutModel.TOOLS].size = Size;
        }

        private void ToolsForm_Move(object sender, EventArgs e) {
            LayoutModel layout = _mainForm.getLayout();
            layout.forms[LayoutModel.TOOLS].location = Location;
        }
    }
}
