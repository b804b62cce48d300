/*
 * Holds a car project's name, KN5 output folder and up to four LOD entries, and moves them to and
 * from an INI-style file. read loads the MAIN section and then the sections SEC_LOD_1 to SEC_LOD_4
 * through the INI reader. write saves the same keys through the Windows WritePrivateProfileString
 * call. Flags are stored as "1" or "0" text, and both methods set ProjectPathFilename to the file
 * they touch.
 */
using System.Collections.Generic;

namespace brineRex.Models
{
    public class CarProjectModel
    {
        public static string CPROJ_EXT = "kscp";

        public static string SEC_MAIN = "MAIN";
        public static string NAME = "NAME";
        public static string KN5_OUTPUT_FOLDER = "KN5_OUTPUT_FOLDER";

        /// <summary>
        /// Section prefix; the LOD number is appended, so the first LOD lives in the section
        /// "SEC_LOD_1".
        /// </summary>
        public static string SEC_LOD_ = "SEC_LOD_";
        public static string FBX_NAME = "FBX_NAME";
        public static string KN5_NAME = "KN5_NAME";
        public static string NO_TEXTURE = "NO_TEXTURE";
        public static string EXPERIMENTAL = "EXPERIMENTAL";
        public static string NOTES = "NOTES";
        public static string WARNING = "WARNING";
        public static string SCALE_MULT = "SCALE_MULT";

        public struct Lod
        {
            public string FBXName { get; set; }
            public string KN5Name { get; set; }
            public bool NoTexture { get; set; }
            public bool Experimental { get; set; }
            public string Notes { get; set; }
            public bool Warning { get; set; }
            public string ScaleMult { get; set; }
        }

        public string Name { get; set; }
        public List<Lod> Lods { get; set; }

        public string ProjectPathFilename{ get; set; }
        public string Kn5OutputPath { get; set; }

        public CarProjectModel()
        {
            // Starting with an empty list means Lods.Count in write and Lods.Clear in read work
            // before any file has been read.
            Lods = new List<Lod>();
        }

        public void read(string file)
        {
            ProjectPathFilename = file;

            BeldelixSim.Utils.INIReader r = new BeldelixSim.Utils.INIReader(file);

            Name = r.getString(SEC_MAIN, NAME);
            Kn5OutputPath = r.getString(SEC_MAIN, KN5_OUTPUT_FOLDER);
            Lods.Clear();
            // Slots are numbered 1 to 4, and a slot with an empty FBX_NAME is skipped. So LODs
            // found in sections 1 and 3 become list items 0 and 1, and a later write saves them as
            // sections 1 and 2.
            for (int i = 1; i <= 4; i++)
            {
                string fbx = r.getString(SEC_LOD_ + i, FBX_NAME);
                if (!string.IsNullOrEmpty(fbx))
                {
                    Lod lod = default(Lod);
                    lod.FBXName = r.getString(SEC_LOD_ + i, FBX_NAME);
                    lod.KN5Name = r.getString(SEC_LOD_ + i, KN5_NAME);
                    // A flag is true only when the stored integer is exactly 1; any other value
                    // reads as false.
                    lod.NoTexture = r.getInt(SEC_LOD_ + i, NO_TEXTURE) == 1;
                    lod.Experimental = r.getInt(SEC_LOD_ + i, EXPERIMENTAL) == 1;
                    lod.Notes = r.getString(SEC_LOD_ + i, NOTES);
                    lod.Warning = r.getInt(SEC_LOD_ + i, WARNING) == 1;
                    lod.ScaleMult = r.getString(SEC_LOD_ + i, SCALE_MULT);
                    Lods.Add(lod);
                }
            }
        }

        /// <summary>
        /// Windows API that sets one key in a section of an INI file; passing a null key removes
        /// the whole section.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32")]
      
        private static extern long WritePrivateProfileString(string section, string key,
                string val, string filePath);

        public void write(string file)
        {
            ProjectPathFilename = file;

            WritePrivateProfileString(SEC_MAIN, NAME, Name, file);
            WritePrivateProfileString(SEC_MAIN, KN5_OUTPUT_FOLDER, Kn5OutputPath, file);
            // List item i-1 is written to section i, so the numbering always restarts at 1 with no
            // gaps.
            for (int i = 1; i <= Lods.Count; i++)
            {
                WritePrivateProfileString(SEC_LOD_ + i, FBX_NAME, (Lods[i-1]).FBXName, file);
                WritePrivateProfileString(SEC_LOD_ + i, KN5_NAME, (Lods[i-1]).KN5Name, file);
                WritePrivateProfileString(SEC_LOD_ + i, NO_TEXTURE, (Lods[i-1]).NoTexture ? "1" : "0", file);
                WritePrivateProfileString(SEC_LOD_ + i, EXPERIMENTAL, (Lods[i-1]).Experimental ? "1" : "0", file);
                WritePrivateProfileString(SEC_LOD_ + i, NOTES, (Lods[i-1]).Notes, file);
                WritePrivateProfileString(SEC_LOD_ + i, WARNING, (Lods[i-1]).Warning ? "1" : "0", file);
                WritePrivateProfileString(SEC_LOD_ + i, SCALE_MULT, (Lods[i-1]).ScaleMult.ToString(), file);
            }
            // Sections of LODs that the file held before and the list no longer has are removed.
            for (int i = Lods.Count + 1; i <= 4; i++)
                WritePrivateProfileString(SEC_LOD_ + i, null, null, file);
         }

    }
}
