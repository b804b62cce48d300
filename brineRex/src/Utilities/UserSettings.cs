/*
 * Keeps per-user editor settings in the .NET ApplicationSettingsBase store: each property reads
 * and writes the base indexer under a key equal to its own name and casts the stored object back
 * to its declared type. When no saved value exists, the DefaultSettingValue string is converted to
 * the property's type. Changes stay in memory until Save is called on the instance, so nothing
 * here writes to disk by itself.
 */
using System.Configuration;

namespace brineRex.Utilities
{
    /// <summary>
    /// The editor data the user sets in the Editor data window: folders, user name, view colour
    /// and the camera values the Editor applies.
    /// </summary>
    public class UserSettings : ApplicationSettingsBase
    {
        /// <summary>
        /// The indexer key must match the property name exactly. A misspelt key makes the settings
        /// store throw on first access instead of falling back to the default.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string FBX_Folder
        {
            get { return (string)this["FBX_Folder"]; }
            set { this["FBX_Folder"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string KN5_Folder
        {
            get { return (string)this["KN5_Folder"]; }
            set { this["KN5_Folder"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string BKup_Folder
        {
            get { return (string)this["BKup_Folder"]; }
            set { this["BKup_Folder"] = value; }
        }

        /// <summary>
        /// Like the three folder settings above, this defaults to an empty string, not null, until
        /// a value is stored.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UserName
        {
            get { return (string)this["UserName"]; }
            set { this["UserName"] = value; }
        }

        /// <summary>
        /// ARGB value of the panels' background colour.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("-5527386")]
        public int BackGroundColor
        {
            // The colour is held as one signed int, so a colour with a high alpha byte has a
            // negative value, as the default does.
            get { return (int)this["BackGroundColor"]; }
            set { this["BackGroundColor"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("10")]
        public decimal CameraSpeedFilter_Shift
        {
            get { return (decimal)this["CameraSpeedFilter_Shift"]; }
            set { this["CameraSpeedFilter_Shift"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0.1")]
        public decimal CameraSpeedFilter_Ctrl
        {
            get { return (decimal)this["CameraSpeedFilter_Ctrl"]; }
            set { this["CameraSpeedFilter_Ctrl"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public decimal CameraSpeed
        {
            get { return (decimal)this["CameraSpeed"]; }
            set { this["CameraSpeed"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public decimal CameraPrecision
        {
            get { return (decimal)this["CameraPrecision"]; }
            set { this["CameraPrecision"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool SetUnselectedUnactive
        {
            get { return (bool)this["SetUnselectedUnactive"]; }
            set { this["SetUnselectedUnactive"] = value; }
        }

        /// <summary>
        /// Both index settings are plain integers defaulting to 0, and nothing here checks them
        /// against the list they select from.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int SelectedWeatherIndex
        {
            get { return (int)this["SelectedWeatherIndex"]; }
            set { this["SelectedWeatherIndex"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int SelectedPPfxIndex
        {
            get { return (int)this["SelectedPPfxIndex"]; }
            set { this["SelectedPPfxIndex"] = value; }
        }
    }
}
