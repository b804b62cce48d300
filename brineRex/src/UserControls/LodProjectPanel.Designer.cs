namespace brineRex.UserControls
{
    partial class LodProjectPanel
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
            this.btnKN5Filename = new System.Windows.Forms.Button();
            this.btnFBXFilename = new System.Windows.Forms.Button();
            this.txtLodKN5 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtLodFBX = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbIgnoreTextures = new System.Windows.Forms.CheckBox();
            this.cbExperimental = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtNotes = new System.Windows.Forms.TextBox();
            this.cbWarning = new System.Windows.Forms.CheckBox();
            this.gbScaleMult = new System.Windows.Forms.GroupBox();
            this.rbSM_1000 = new System.Windows.Forms.RadioButton();
            this.rbSM_100 = new System.Windows.Forms.RadioButton();
            this.rbSM_0001 = new System.Windows.Forms.RadioButton();
            this.rbSM_001 = new System.Windows.Forms.RadioButton();
            this.rbSM_01 = new System.Windows.Forms.RadioButton();
            this.rbSM_10 = new System.Windows.Forms.RadioButton();
            this.rbSM_1 = new System.Windows.Forms.RadioButton();
            this.gbScaleMult.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnKN5Filename
            // 
            this.btnKN5Filename.Location = new System.Drawing.Point(350, 31);
            this.btnKN5Filename.Name = "btnKN5Filename";
            this.btnKN5Filename.Size = new System.Drawing.Size(20, 21);
            this.btnKN5Filename.TabIndex = 18;
            this.btnKN5Filename.Text = "...";
            this.btnKN5Filename.UseVisualStyleBackColor = true;
            this.btnKN5Filename.Click += new System.EventHandler(this.btnOutputFilename_Click);
            // 
            // btnFBXFilename
            // 
            this.btnFBXFilename.Location = new System.Drawing.Point(350, 5);
            this.btnFBXFilename.Name = "btnFBXFilename";
            this.btnFBXFilename.Size = new System.Drawing.Size(20, 21);
            this.btnFBXFilename.TabIndex = 17;
            this.btnFBXFilename.Text = "...";
            this.btnFBXFilename.UseVisualStyleBackColor = true;
            this.btnFBXFilename.Click += new System.EventHandler(this.btnFBXFilename_Click);
            // 
            // txtLodKN5
            // 
            this.txtLodKN5.Location = new System.Drawing.Point(92, 32);
            this.txtLodKN5.Name = "txtLodKN5";
            this.txtLodKN5.Size = new System.Drawing.Size(252, 20);
            this.txtLodKN5.TabIndex = 15;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 35);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(76, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "KN5 Filename:";
            // 
            // txtLodFBX
            // 
            this.txtLodFBX.Location = new System.Drawing.Point(91, 6);
            this.txtLodFBX.Name = "txtLodFBX";
            this.txtLodFBX.Size = new System.Drawing.Size(253, 20);
            this.txtLodFBX.TabIndex = 16;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(75, 13);
            this.label2.TabIndex = 14;
            this.label2.Text = "FBX Filename:";
            // 
            // cbIgnoreTextures
            // 
            this.cbIgnoreTextures.AutoSize = true;
            this.cbIgnoreTextures.Location = new System.Drawing.Point(92, 58);
            this.cbIgnoreTextures.Name = "cbIgnoreTextures";
            this.cbIgnoreTextures.Size = new System.Drawing.Size(100, 17);
            this.cbIgnoreTextures.TabIndex = 19;
            this.cbIgnoreTextures.Text = "Ignore Textures";
            this.cbIgnoreTextures.UseVisualStyleBackColor = true;
            // 
            // cbExperimental
            // 
            this.cbExperimental.AutoSize = true;
            this.cbExperimental.Location = new System.Drawing.Point(198, 58);
            this.cbExperimental.Name = "cbExperimental";
            this.cbExperimental.Size = new System.Drawing.Size(86, 17);
            this.cbExperimental.TabIndex = 20;
            this.cbExperimental.Text = "Experimental";
            this.cbExperimental.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 84);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 21;
            this.label1.Text = "Notes:";
            // 
            // txtNotes
            // 
            this.txtNotes.Location = new System.Drawing.Point(92, 81);
            this.txtNotes.Multiline = true;
            this.txtNotes.Name = "txtNotes";
            this.txtNotes.Size = new System.Drawing.Size(252, 45);
            this.txtNotes.TabIndex = 22;
            // 
            // cbWarning
            // 
            this.cbWarning.AutoSize = true;
            this.cbWarning.Location = new System.Drawing.Point(241, 132);
            this.cbWarning.Name = "cbWarning";
            this.cbWarning.Size = new System.Drawing.Size(103, 17);
            this.cbWarning.TabIndex = 23;
            this.cbWarning.Text = "Display Warning";
            this.cbWarning.UseVisualStyleBackColor = true;
            // 
            // gbScaleMult
            // 
            this.gbScaleMult.Controls.Add(this.rbSM_1000);
            this.gbScaleMult.Controls.Add(this.rbSM_100);
            this.gbScaleMult.Controls.Add(this.rbSM_0001);
            this.gbScaleMult.Controls.Add(this.rbSM_001);
            this.gbScaleMult.Controls.Add(this.rbSM_01);
            this.gbScaleMult.Controls.Add(this.rbSM_10);
            this.gbScaleMult.Controls.Add(this.rbSM_1);
            this.gbScaleMult.Location = new System.Drawing.Point(13, 155);
            this.gbScaleMult.Name = "gbScaleMult";
            this.gbScaleMult.Size = new System.Drawing.Size(356, 48);
            this.gbScaleMult.TabIndex = 24;
            this.gbScaleMult.TabStop = false;
            this.gbScaleMult.Text = "Scale Multipler";
            this.gbScaleMult.Visible = false;
            // 
            // rbSM_1000
            // 
            this.rbSM_1000.AutoSize = true;
            this.rbSM_1000.Location = new System.Drawing.Point(301, 19);
            this.rbSM_1000.Name = "rbSM_1000";
            this.rbSM_1000.Size = new System.Drawing.Size(49, 17);
            this.rbSM_1000.TabIndex = 0;
            this.rbSM_1000.Text = "1000";
            this.rbSM_1000.UseVisualStyleBackColor = true;
            // 
            // rbSM_100
            // 
            this.rbSM_100.AutoSize = true;
            this.rbSM_100.Location = new System.Drawing.Point(252, 19);
            this.rbSM_100.Name = "rbSM_100";
            this.rbSM_100.Size = new System.Drawing.Size(43, 17);
            this.rbSM_100.TabIndex = 0;
            this.rbSM_100.Text = "100";
            this.rbSM_100.UseVisualStyleBackColor = true;
            // 
            // rbSM_0001
            // 
            this.rbSM_0001.AutoSize = true;
            this.rbSM_0001.Location = new System.Drawing.Point(6, 19);
            this.rbSM_0001.Name = "rbSM_0001";
            this.rbSM_0001.Size = new System.Drawing.Size(52, 17);
            this.rbSM_0001.TabIndex = 0;
            this.rbSM_0001.Text = "000.1";
            this.rbSM_0001.UseVisualStyleBackColor = true;
            // 
            // rbSM_001
            // 
            this.rbSM_001.AutoSize = true;
            this.rbSM_001.Location = new System.Drawing.Point(64, 19);
            this.rbSM_001.Name = "rbSM_001";
            this.rbSM_001.Size = new System.Drawing.Size(46, 17);
            this.rbSM_001.TabIndex = 0;
            this.rbSM_001.Text = "00.1";
            this.rbSM_001.UseVisualStyleBackColor = true;
            // 
            // rbSM_01
            // 
            this.rbSM_01.AutoSize = true;
            this.rbSM_01.Location = new System.Drawing.Point(116, 19);
            this.rbSM_01.Name = "rbSM_01";
            this.rbSM_01.Size = new System.Drawing.Size(40, 17);
            this.rbSM_01.TabIndex = 0;
            this.rbSM_01.Text = "0.1";
            this.rbSM_01.UseVisualStyleBackColor = true;
            // 
            // rbSM_10
            // 
            this.rbSM_10.AutoSize = true;
            this.rbSM_10.Location = new System.Drawing.Point(209, 19);
            this.rbSM_10.Name = "rbSM_10";
            this.rbSM_10.Size = new System.Drawing.Size(37, 17);
            this.rbSM_10.TabIndex = 0;
            this.rbSM_10.Text = "10";
            this.rbSM_10.UseVisualStyleBackColor = true;
            // 
            // rbSM_1
            // 
            this.rbSM_1.AutoSize = true;
            this.rbSM_1.Checked = true;
            this.rbSM_1.Location = new System.Drawing.Point(165, 19);
            this.rbSM_1.Name = "rbSM_1";
            this.rbSM_1.Size = new System.Drawing.Size(31, 17);
            this.rbSM_1.TabIndex = 0;
            this.rbSM_1.TabStop = true;
            this.rbSM_1.Text = "1";
            this.rbSM_1.UseVisualStyleBackColor = true;
            // 
            // LodProjectPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(168)))), ((int)(((byte)(166)))));
            this.Controls.Add(this.gbScaleMult);
            this.Controls.Add(this.cbWarning);
            this.Controls.Add(this.txtNotes);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbExperimental);
            this.Controls.Add(this.cbIgnoreTextures);
            this.Controls.Add(this.btnKN5Filename);
            this.Controls.Add(this.btnFBXFilename);
            this.Controls.Add(this.txtLodKN5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtLodFBX);
            this.Controls.Add(this.label2);
            this.Name = "LodProjectPanel";
            this.Size = new System.Drawing.Size(379, 215);
            this.gbScaleMult.ResumeLayout(false);
            this.gbScaleMult.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnKN5Filename;
        private System.Windows.Forms.Button btnFBXFilename;
        private System.Windows.Forms.TextBox txtLodKN5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtLodFBX;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox cbIgnoreTextures;
        private System.Windows.Forms.CheckBox cbExperimental;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtNotes;
        private System.Windows.Forms.CheckBox cbWarning;
        private System.Windows.Forms.GroupBox gbScaleMult;
        private System.Windows.Forms.RadioButton rbSM_1000;
        private System.Windows.Forms.RadioButton rbSM_100;
        private System.Windows.Forms.RadioButton rbSM_0001;
        private System.Windows.Forms.RadioButton rbSM_001;
        private System.Windows.Forms.RadioButton rbSM_01;
        private System.Windows.Forms.RadioButton rbSM_10;
        private System.Windows.Forms.RadioButton rbSM_1;
    }
}
