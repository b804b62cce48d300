/*
 * Holds one layout in plain fields. load fills them from the INI through INIReader, and save
 * writes each key separately through the Win32 WritePrivateProfileString, both under the section
 * "LAYOUT_<index>". load resets to defaults first and stops there when the section has no NAME.
 * Once NAME is present, every other key is read, and a missing one becomes 0.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace brineRex.Models
{
    /// <summary>
    /// One of the ten window layouts: the main window's place and, for the Scene, Material and
    /// Tools panels, whether each floats in its own window and where. Layouts are kept in
    /// layouts.ini in the user's application data folder.
    /// </summary>
    public class LayoutModel
    {
        /// <summary>
        /// These indexes pick the slot in forms and the digit in the FREE_, X_, Y_, W_ and H_ keys.
        /// </summary>
        public const int SCENE = 0;
        public const int MATERIALS = 1;
        public const int TOOLS = 2;
        /// <summary>
        /// Layouts are numbered 0 to COUNT - 1.
        /// </summary>
        public const int COUNT = 10;

        public class FormLayout
        {
            public bool isFree;
            public Point location;
            public Size size;
        }

        /// <summary>
        /// setDefault fills all three slots, so none is null after construction.
        /// </summary>
        public FormLayout[] forms = new FormLayout[3];
        public Point mainLocation;
        public Size mainSize;
        public FormWindowState mainState;
        public string name;

        public static string FilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "brineRex", "layouts.ini");

        /// <summary>
        /// This writes one key at a time and creates the file if it does not exist. Its return
        /// value is not checked.
        /// </summary>
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        public LayoutModel()
        {
            setDefault();
        }

        public void setDefault()
        {
            mainLocation = new Point(0, 0);
            mainSize = new Size(1280, 800);
            mainState = FormWindowState.Normal;
            // Default panels are docked (isFree false) at (0,0), and only their sizes are set.
            forms[SCENE] = new FormLayout() { size = new Size(Forms.ExtForm.WIDTH, Forms.ExtForm.HEIGHT) };
            forms[MATERIALS] = new FormLayout() { size = new Size(Forms.ExtForm.WIDTH, Forms.ExtForm.HEIGHT) };
            forms[TOOLS] = new FormLayout() { size = new Size(Forms.ToolsForm.WIDTH, Forms.ToolsForm.HEIGHT) };
        }

        /// <summary>
        /// A layout that was never saved loads as the default one.
        /// </summary>
        public void load(int index)
        {
            // The reset is needed because getLayouts reuses one instance, and a previous layout's
            // values must not carry over into a default one.
            setDefault();
            BeldelixSim.Utils.INIReader r = new BeldelixSim.Utils.INIReader(FilePath);
            string section = "LAYOUT_" + index;
            name = r.getString(section, "NAME");
            if (string.IsNullOrEmpty(name))
            {
                name = "Layout " + index;
                return;
            }
            mainLocation = new Point(r.getInt(section, "MAIN_X"), r.getInt(section, "MAIN_Y"));
            mainSize = new Size(r.getInt(section, "MAIN_W"), r.getInt(section, "MAIN_H"));
            // The stored number is cast straight to the enum: 0 is Normal, 1 Minimized and 2
            // Maximized.
            mainState = (FormWindowState)r.getInt(section, "MAIN_STATE");
            for (int i = 0; i < forms.Length; i++)
            {
                // Only "1" means floating; any other or missing value reads as docked.
                forms[i].isFree = r.getInt(section, "FREE_" + i) == 1;
                forms[i].location = new Point(r.getInt(section, "X_" + i), r.getInt(section, "Y_" + i));
                forms[i].size = new Size(r.getInt(section, "W_" + i), r.getInt(section, "H_" + i));
            }
        }

        public void save(int index)
        {
            // The folder is created first because the Win32 call does not create directories.
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            string section = "LAYOUT_" + index;
            // A null name makes the Win32 call delete the NAME key, and that layout then loads as
            // the default.
            WritePrivateProfileString(section, "NAME", name, FilePath);
            WritePrivateProfileString(section, "MAIN_X", mainLocation.X.ToString(), FilePath);
            WritePrivateProfileString(section, "MAIN_Y", mainLocation.Y.ToString(), FilePath);
            WritePrivateProfileString(section, "MAIN_W", mainSize.Width.ToString(), FilePath);
            WritePrivateProfileString(section, "MAIN_H", mainSize.Height.ToString(), FilePath);
            WritePrivateProfileString(section, "MAIN_STATE", ((int)mainState).ToString(), FilePath);
            for (int i = 0; i < forms.Length; i++)
            {
                WritePrivateProfileString(section, "FREE_" + i, forms[i].isFree ? "1" : "0", FilePath);
                WritePrivateProfileString(section, "X_" + i, forms[i].location.X.ToString(), FilePath);
                WritePrivateProfileString(section, "Y_" + i, forms[i].location.Y.ToString(), FilePath);
                WritePrivateProfileString(section, "W_" + i, forms[i].size.Width.ToString(), FilePath);
                WritePrivateProfileString(section, "H_" + i, forms[i].size.Height.ToString(), FilePath);
            }
        }

        /// <summary>
        /// The names of the ten layouts, saved or default.
        /// </summary>
        public List<string> getLayouts()
        {
            List<string> names = new List<string>();
            // A separate instance keeps this object's fields unchanged. Each load builds a new
            // INIReader, so the file is read ten times.
            LayoutModel l = new LayoutModel();
            for (int i = 0; i < COUNT; i++)
            {
                l.load(i);
                names.Add(l.name);
            }
            return names;
        }
    }
}
