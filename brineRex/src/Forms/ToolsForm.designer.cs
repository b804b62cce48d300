using System.Drawing;

namespace brineRex.Forms {
    partial class ToolsForm {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();

            //
            // ToolsForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(171, 168, 166);
            ClientSize = new System.Drawing.Size(707, 381);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            Name = "ToolsForm";
            StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            Text = "Tools";
            TopMost = true;
            FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ToolsForm_FormClosed);
            ResizeEnd += new System.EventHandler(this.ToolsForm_ResizeEnd);
            Move += new System.EventHandler(this.ToolsForm_Move);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
