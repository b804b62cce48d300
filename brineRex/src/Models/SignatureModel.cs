using System;
using System.Runtime.InteropServices;

namespace brineRex.Models
{
    /// <summary>
    /// Signs a written file (a project or a persistence .ini) with the user's name and the time.
    /// </summary>
    public static class SignatureModel
    {
        public static string SEC_SIGNATURE = "SIGNATURE";

        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        public static void write(string user, string file)
        {
            WritePrivateProfileString(SEC_SIGNATURE, "USER", user, file);
            WritePrivateProfileString(SEC_SIGNATURE, "DATE", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), file);
        }
    }
}
