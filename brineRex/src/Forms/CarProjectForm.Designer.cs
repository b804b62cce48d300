namespace brineRex.Forms
{
    partial class CarProjectForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CarProjectForm));
            this.tabProjects = new System.Windows.Forms.TabControl();
            this.tpLod1 = new System.Windows.Forms.TabPage();
            this.tpLod2 = new System.Windows.Forms.TabPage();
            this.tpLod3 = new System.Windows.Forms.TabPage();
            this.tpLod4 = new System.Windows.Forms.TabPage();
            this.btnSave = new System.Windows.Forms.Button();
            this.txtName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnKN5Folder = new System.Windows.Forms.Button();
            this.txtKN5Folder = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tabProjects.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabProjects
            // 
            this.tabProjects.Controls.Add(this.tpLod1);
            this.tabProjects.Controls.Add(this.tpLod2);
            this.tabProjects.Controls.Add(this.tpLod3);
            this.tabProjects.Controls.Add(this.tpLod4);
            this.tabProjects.Location = new System.Drawing.Point(15, 32);
            this.tabProjects.Name = "tabProjects";
            this.tabProjects.SelectedIndex = 0;
            this.tabProjects.Size = new System.Drawing.Size(494, 287);
            this.tabProjects.TabIndex = 5;
            // 
            // tpLod1
            // 
            this.tpLod1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(168)))), ((int)(((byte)(166)))));
            this.tpLod1.Location = new System.Drawing.Point(4, 22);
            this.tpLod1.Name = "tpLod1";
            this.tpLod1.Padding = new System.Windows.Forms.Padding(3);
            this.tpLod1.Size = new System.Drawing.Size(486, 261);
            this.tpLod1.TabIndex = 0;
            this.tpLod1.Text = "Lod #1";
            // 
            // tpLod2
            // 
            this.tpLod2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(168)))), ((int)(((byte)(166)))));
            this.tpLod2.Location = new System.Drawing.Point(4, 22);
            this.tpLod2.Name = "tpLod2";
            this.tpLod2.Padding = new System.Windows.Forms.Padding(3);
            this.tpLod2.Size = new System.Drawing.Size(486, 261);
            this.tpLod2.TabIndex = 1;
            this.tpLod2.Text = "Lod #2";
            // 
            // tpLod3
            // 
            this.tpLod3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(168)))), ((int)(((byte)(166)))));
            this.tpLod3.Location = new System.Drawing.Point(4, 22);
            this.tpLod3.Name = "tpLod3";
            this.tpLod3.Padding = new System.Windows.Forms.Padding(3);
            this.tpLod3.Size = new System.Drawing.Size(486, 261);
            this.tpLod3.TabIndex = 2;
            this.tpLod3.Text = "Lod #3";
            // 
            // tpLod4
            // 
            this.tpLod4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(168)))), ((int)(((byte)(166)))));
            this.tpLod4.Location = new System.Drawing.Point(4, 22);
            this.tpLod4.Name = "tpLod4";
            this.tpLod4.Padding = new System.Windows.Forms.Padding(3);
            this.tpLod4.Size = new System.Drawing.Size(486, 261);
            this.tpLod4.TabIndex = 3;
            this.tpLod4.Text = "Lod #4";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(408, 6);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(101, 20);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "Save Project";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(96, 6);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(306, 20);
            this.txtName.TabIndex = 7;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Project Name:";
            // 
            // btnKN5Folder
            // 
            this.btnKN5Folder.Location = new System.Drawing.Point(489, 334);
            this.btnKN5Folder.Name = "btnKN5Folder";
            this.btnKN5Folder.Size = new System.Drawing.Size(20, 21);
            this.btnKN5Folder.TabIndex = 21;
            this.btnKN5Folder.Text = "...";
            this.btnKN5Folder.UseVisualStyleBackColor = true;
            this.btnKN5Folder.Click += new System.EventHandler(this.btnKN5Folder_Click);
            // 
            // txtKN5Folder
            // 
            this.txtKN5Folder.Location = new System.Drawing.Point(120, 334);
            this.txtKN5Folder.Name = "txtKN5Folder";
            this.txtKN5Folder.Size = new System.Drawing.Size(363, 20);
            this.txtKN5Folder.TabIndex = 20;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 337);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(98, 13);
            this.label2.TabIndex = 19;
            this.label2.Text = "KN5 Output Folder:";
            // 
            // CarProjectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(168)))), ((int)(((byte)(166)))));
            this.ClientSize = new System.Drawing.Size(521, 363);
            this.Controls.Add(this.btnKN5Folder);
            this.Controls.Add(this.txtKN5Folder);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.tabProjects);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CarProjectForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Car Project";
            this.tabProjects.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TabControl tabProjects;
        private System.Windows.Forms.TabPage tpLod2;
        private System.Windows.Forms.TabPage tpLod3;
        private System.Windows.Forms.TabPage tpLod4;
        private System.Windows.Forms.TabPage tpLod1;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnKN5Folder;
        private System.Windows.Forms.TextBox txtKN5Folder;
        private System.Windows.Forms.Label label2;
    }
}
