using System;
using System.IO;

namespace brineRex.Helpers
{
    /// <summary>
    /// Copies a file into the backup folder before it is overwritten.
    /// </summary>
    public static class BackUp
    {
        public enum SaveType { Persistance, KN5, Project }

        /// <summary>
        /// Copies file into folder as "&lt;time&gt;_&lt;type&gt;_&lt;name&gt;". Returns an empty string on
        /// success, else the reason it failed.
        /// </summary>
        public static string save(SaveType type, string folder, string file, string name, bool overwrite)
        {
            if (!Directory.Exists(folder))
                return "Backup folder not found: " + folder;
            try
            {
                File.Copy(file, Path.Combine(folder, DateTime.Now.ToString("yyyyMMdd_HHmmss") + "_" + type + "_" + name), overwrite);
                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
    }
}
