/*
 * Moves a tab page's contents into a separate top-most window and hands them back to the main form
 * when the window closes. The constructor removes the page from its TabControl and moves the
 * page's first control, a TableLayoutPanel, into this form. Closing passes the panel, page, tab
 * control and index to the main form's getExtBack. The resize and move handlers write the current
 * size and location into the main form's layout model, in the slot given by the index.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using brineRex.Models;

namespace brineRex.Forms {
    public partial class ExtForm : Form {
        public const int WIDTH = 334;
        public const int HEIGHT = 543;

        private Form1 _mainForm;
        private TabPage _page;
        private TabControl _tab;
        private TableLayoutPanel _layoutTable;
        private int _index;

        public ExtForm(Form1 mainForm, TabPage page, int index, Point point, Size size) {
            InitializeComponent();
            _mainForm = mainForm;
            _page = page;
            Text = page.Text;
            // Read Parent before the page is removed below, because removal clears it; the page
            // must already sit in a TabControl or the cast fails.
            _tab = ((TabControl)(page.Parent));
            _index = index;
            setLocationSize(point, size);

            _tab.Controls.Remove(page);
            // Mono leaves the page now selected hidden until the selection changes.
            if (_tab.SelectedTab != null)
                _tab.SelectedTab.Show();

            // Assumes the page's first control is the TableLayoutPanel; any other control type
            // makes this cast throw.
            _layoutTable = (TableLayoutPanel)(page.Controls[0]);
            page.Controls.RemoveAt(0);
            Controls.Add(_layoutTable);
        }

        public void setLocationSize(Point point, Size size) {
            Size = size;
            Location = point;
        }

        private void ExtForm_FormClosed(object sender, FormClosedEventArgs e) {
            _mainForm.getExtBack(_layoutTable, _page, _tab, _index);
        }

        private void ExtForm_ResizeEnd(object sender, EventArgs e) {
            // Width is forced back to WIDTH after each user resize, so only height changes stick
            // and the stored size always has this width.
            Width = ExtForm.WIDTH;
            LayoutModel layout = _mainForm.getLayout();
            // _index must be a valid slot in layout.forms, the same one passed back on close.
            layout.forms[_index].size = Size;
        }

        private void ExtForm_Move(object sender, EventArgs e) {
            LayoutModel layout = _mainForm.getLayout();
            layout.forms[_index].location = Location;
        }

    }
}
